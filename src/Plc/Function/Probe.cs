namespace Wizard.Plc.Function
{
    /// <summary>
    /// An input function of a probe or a tool touch-off device.
    /// </summary>
    public class Probe : Input
    {
    }
}
