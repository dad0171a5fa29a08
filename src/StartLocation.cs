namespace Wizard
{
    /// <summary>
    /// Where the wizard's window opens, in the order of the Wizard Preferences page's list.
    /// </summary>
    public enum StartLocation
    {
        /// <summary>
        /// Top left corner of the screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Top right corner of the screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Bottom left corner of the screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Bottom right corner of the screen.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Centre of the screen.
        /// </summary>
        Center
    }
}
