namespace Wizard
{
    /// <summary>
    /// One bin of a rack-mount tool changer.
    /// </summary>
    public class RackMountBin
    {
        /// <summary>
        /// Number of the bin.
        /// </summary>
        public int BinNumber { get; set; }

        /// <summary>
        /// Machine X position of the bin.
        /// </summary>
        public double XPosition { get; set; }

        /// <summary>
        /// Machine Y position of the bin.
        /// </summary>
        public double YPosition { get; set; }

        /// <summary>
        /// Distance along the clearing axis that clears the tool from the bin.
        /// </summary>
        public double DistancetoClear { get; set; }

        /// <summary>
        /// Axis along which the tool leaves the bin: 1 = X, 2 = Y, any other = none.
        /// </summary>
        public int ClearingAxis { get; set; }

        /// <summary>
        /// Machine Z height of the bin.
        /// </summary>
        public double ZHeight { get; set; }
    }
}
