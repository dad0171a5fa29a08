namespace Wizard
{
    /// <summary>
    /// USB MPG types, in the order of the MPG page.
    /// </summary>
    public enum UsbMpgType
    {
        /// <summary>
        /// No USB MPG.
        /// </summary>
        None = 0,
        /// <summary>
        /// CWP-4.
        /// </summary>
        CWP4 = 1,
        /// <summary>
        /// WMPG-4.
        /// </summary>
        WMP4 = 2,
        /// <summary>
        /// WMPG-6.
        /// </summary>
        WMP6 = 3,
        /// <summary>
        /// WMPG-4 for plasma.
        /// </summary>
        WMP4PLASMA = 4
    }
}
