namespace Wizard
{
    /// <summary>
    /// USB MPG response; the value is kept in the MPG_PERFORMANCE_MODE_PARAM parameter.
    /// </summary>
    public enum UsbMpgPerformance
    {
        /// <summary>
        /// Smooth response.
        /// </summary>
        Smooth = 0,
        /// <summary>
        /// Balanced response.
        /// </summary>
        Balanced = 1,
        /// <summary>
        /// Quick response.
        /// </summary>
        Quick = 2
    }
}
