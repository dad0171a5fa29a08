namespace Wizard
{
    /// <summary>
    /// USB operator control; the value is kept in the JOG_PANEL_DISPLAY_OPTIONS_PARM parameter.
    /// </summary>
    public enum USBOperatorControl
    {
        /// <summary>
        /// The PC keyboard.
        /// </summary>
        PCKeyboard = 0,
        /// <summary>
        /// The virtual control panel.
        /// </summary>
        VirtualControlPanel = 1,
        /// <summary>
        /// A USB pendant.
        /// </summary>
        Pendant = 2
    }
}
