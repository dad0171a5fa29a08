namespace Wizard
{
    /// <summary>
    /// Probe types, in the order of the Probing page; the value is kept in the PROBE_TYPE parameter.
    /// </summary>
    public enum ProbeType
    {
        /// <summary>
        /// Mechanical probe.
        /// </summary>
        Mechanical = 0,
        /// <summary>
        /// Conductive probe.
        /// </summary>
        Conductive = 1,
        /// <summary>
        /// DP-4 probe.
        /// </summary>
        DP4 = 2,
        /// <summary>
        /// KP-3 probe.
        /// </summary>
        KP3 = 3
    }
}
