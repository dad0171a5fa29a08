namespace Wizard
{
    /// <summary>
    /// Where the wizard's window opens, in the order of the Wizard Preferences page's list.
    /// </summary>
    public enum StartLocation
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
