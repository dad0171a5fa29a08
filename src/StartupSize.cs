namespace Wizard
{
    /// <summary>
    /// The size the wizard's window opens with, in the order of the Wizard Preferences page's list.
    /// </summary>
    public enum StartupSize
    {
        /// <summary>
        /// The size and place of CNC12's window.
        /// </summary>
        MatchCNC,
        /// <summary>
        /// The normal size.
        /// </summary>
        Normal,
        /// <summary>
        /// Filling the screen.
        /// </summary>
        Maximized
    }
}
