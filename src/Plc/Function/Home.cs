namespace Wizard.Plc.Function
{
    /// <summary>
    /// A home switch input.
    /// </summary>
    public class Home : Boundary
    {
    }
}
