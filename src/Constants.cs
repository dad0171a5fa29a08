namespace Wizard
{
    /// <summary>
    /// Fixed numbers the Wizard is built around
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Number of axes the Wizard configures
        /// </summary>
        public const int NumAxes = 6;

        /// <summary>
        /// Number of bins of a rack mount tool changer
        /// </summary>
        public const int RackMountBins = 100;

        /// <summary>
        /// Time in milliseconds to wait for CNC12 to answer before asking the user
        /// </summary>
        public const int ConnectionTimeoutTime = 30000;
    }
}
