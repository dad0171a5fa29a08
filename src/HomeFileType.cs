namespace Wizard
{
    /// <summary>
    /// Which home program the Wizard writes; the value is kept in the HOME_FILE_TYPE parameter.
    /// </summary>
    public enum HomeFileType
    {
        /// <summary>
        /// The home program built from the axis settings.
        /// </summary>
        Default = 0,
        /// <summary>
        /// A home program written by hand, left as it is.
        /// </summary>
        Custom = 1,
        /// <summary>
        /// The home program for paired axes with automatic squaring.
        /// </summary>
        PairedAxesAutoSquaring = 2,
        /// <summary>
        /// The home program for ClearPath motors that home to a hard stop.
        /// </summary>
        ClearPathHardStop = 3
    }
}
