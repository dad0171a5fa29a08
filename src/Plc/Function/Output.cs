namespace Wizard.Plc.Function
{
    /// <summary>
    /// An output function.
    /// </summary>
    public class Output : PlcFunction
    {
    }
}
