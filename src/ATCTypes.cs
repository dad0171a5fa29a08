namespace Wizard
{
    /// <summary>
    /// Automatic tool changer types; the value is the ATC_TYPE parameter value.
    /// </summary>
    public enum ATCTypes
    {
        /// <summary>
        /// No tool changer.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Carousel.
        /// </summary>
        Carousel = 1,
        /// <summary>
        /// Counter turret.
        /// </summary>
        CounterTurret = 2,
        /// <summary>
        /// Grey-code turret, second kind.
        /// </summary>
        GreyCode2 = 3,
        /// <summary>
        /// Grey-code turret, first kind.
        /// </summary>
        GreyCode1 = 4,
        /// <summary>
        /// Timed turret.
        /// </summary>
        TimeTurret = 5,
        /// <summary>
        /// Axis-driven turret.
        /// </summary>
        AxisDrivenTurret = 6,
        /// <summary>
        /// Rack mount.
        /// </summary>
        RackMount = 7
    }
}
