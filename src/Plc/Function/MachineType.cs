namespace Wizard.Plc.Function
{
    /// <summary>
    /// The machine types a PLC function applies to.
    /// </summary>
    public enum MachineType
    {
        Mill,
        Lathe,
        Router,
        Plasma,
        All
    }
}
