namespace Wizard
{
    /// <summary>
    /// The size the wizard's window opens with, in the order of the Wizard Preferences page's list.
    /// </summary>
    public enum StartupSize
    {
        MatchCNC,
        Normal,
        Maximized
    }
}
