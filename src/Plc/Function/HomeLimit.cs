namespace Wizard.Plc.Function
{
    /// <summary>
    /// A limit switch input that is also the home switch.
    /// </summary>
    public class HomeLimit : Boundary
    {
    }
}
