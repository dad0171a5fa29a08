namespace Wizard.Plc.Function
{
    /// <summary>
    /// An input function that marks the end of an axis's travel.
    /// </summary>
    public abstract class Boundary : Input
    {
        /// <summary>
        /// The axis, 1-based (0 = every axis).
        /// </summary>
        public int Axis { get; set; }

        /// <summary>
        /// The end of the axis's travel.
        /// </summary>
        public Direction Direction { get; set; }
    }
}
