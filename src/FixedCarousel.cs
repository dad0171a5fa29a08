namespace Wizard
{
    /// <summary>
    /// Settings of a fixed carousel tool changer, where the spindle moves to the carousel.
    /// </summary>
    public class FixedCarousel
    {
        /// <summary>
        /// The carousel is fixed.
        /// </summary>
        public bool IsFixedCarousel { get; set; }

        /// <summary>
        /// Distance along the clearing axis that clears the tool from the carousel.
        /// </summary>
        public double DistanceToClear { get; set; }

        /// <summary>
        /// Axis along which the tool leaves the carousel: 1 = X, 2 = Y, any other = none.
        /// </summary>
        public int ClearingAxis { get; set; }
    }
}
