namespace Wizard
{
    /// <summary>
    /// Motion of an axis.
    /// </summary>
    public enum AxisMotionType
    {
        /// <summary>
        /// Linear axis.
        /// </summary>
        Linear = 0,
        /// <summary>
        /// Rotary axis (bit 0 of the axis properties).
        /// </summary>
        Rotary = 1
    }
}
