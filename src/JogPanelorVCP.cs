namespace Wizard
{
    /// <summary>
    /// Which operator controls are used.
    /// </summary>
    public enum JogPanelorVCP
    {
        /// <summary>
        /// The virtual control panel only.
        /// </summary>
        VCPOnly,
        /// <summary>
        /// The jog panel only.
        /// </summary>
        JogPanelOnly,
        /// <summary>
        /// The virtual control panel and the jog panel.
        /// </summary>
        Both
    }
}
