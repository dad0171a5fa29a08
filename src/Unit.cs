namespace Wizard
{
    /// <summary>
    /// Units of measure.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// Inches.
        /// </summary>
        Imperial = 0,
        /// <summary>
        /// Millimetres.
        /// </summary>
        Metric = 1
    }
}
