namespace Wizard
{
    /// <summary>
    /// CNC12 reference points; the value plus one is the reference number.
    /// </summary>
    public enum ReferncePoints
    {
        /// <summary>
        /// The G28 reference point.
        /// </summary>
        G28
    }
}
