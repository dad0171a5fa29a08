namespace Wizard.Plc.Function
{
    /// <summary>
    /// A general purpose input function; the base of every input function.
    /// </summary>
    public class Input : PlcFunction
    {
    }
}
