namespace Wizard
{
    /// <summary>
    /// How a rack-mount tool changer measures tool lengths; the value is kept in its parameter.
    /// </summary>
    public enum RackMountToolLengthMethod
    {
        /// <summary>
        /// No measurement.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// A tool touch-off device at a fixed position.
        /// </summary>
        FixedTTPOS = 1,
        /// <summary>
        /// A surface plate.
        /// </summary>
        SurfacePlate = 2
    }
}
