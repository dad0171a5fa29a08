namespace Wizard
{
    /// <summary>
    /// How the machine homes.
    /// </summary>
    public enum HomeType
    {
        /// <summary>
        /// Home to the home switches.
        /// </summary>
        Switch,
        /// <summary>
        /// Jog to home and set it by hand.
        /// </summary>
        Jog,
        /// <summary>
        /// Home to the encoder reference marks.
        /// </summary>
        RefMark_HS,
        /// <summary>
        /// Home each axis on its own, without the home program header.
        /// </summary>
        Independent
    }
}
