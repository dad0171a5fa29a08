namespace Wizard.Plc.Function
{
    /// <summary>
    /// A limit switch input.
    /// </summary>
    public class Limit : Boundary
    {
    }
}
