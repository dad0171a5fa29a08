namespace Wizard
{
    /// <summary>
    /// Display of the active G-codes on the DRO; the value is kept in its parameter.
    /// </summary>
    public enum DisplayActiveGCodes
    {
        /// <summary>
        /// Not shown.
        /// </summary>
        Hide = 0,
        /// <summary>
        /// Shown.
        /// </summary>
        Show = 1
    }
}
