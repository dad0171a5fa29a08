namespace Wizard.Resources.Strings
{
    /// <summary>
    /// Tool tips of the pages' controls
    /// </summary>
    public static class ToolTips
    {
        #region Probing

        /// <summary>
        /// Probe PLC input box
        /// </summary>
        public const string Probing_TextboxProbePLCInputToolTip = "The PLC input the probe is wired to, as assigned on the Input Definitions page.";

        /// <summary>
        /// Probe type box
        /// </summary>
        public const string Probing_ProbeTypeComboBoxToolTip = "The kind of probe: mechanical, conductive, DP-4 or KP-3.";

        /// <summary>
        /// Probe input normally open box
        /// </summary>
        public const string Probing_CheckBoxProbeInputTypeToolTip = "Check when the probe input is normally open.";

        /// <summary>
        /// Probe tool number box
        /// </summary>
        public const string Probing_TextboxProbeToolNumToolTip = "The tool number that holds the probe.";

        /// <summary>
        /// Fast probe rate box
        /// </summary>
        public const string Probing_FastProbeRateInputToolTip = "Feed rate of the first, fast probing move.";

        /// <summary>
        /// Slow probe rate box
        /// </summary>
        public const string Probing_SlowProbeRateInputToolTip = "Feed rate of the second, slow probing move.";

        /// <summary>
        /// Recovery distance box
        /// </summary>
        public const string Probing_TextBoxRecoveryDistanceToolTip = "How far the probe backs off after it trips.";

        /// <summary>
        /// Maximum probing distance box
        /// </summary>
        public const string Probing_ProbingDistanceTextBoxToolTip = "The longest distance a probing move searches before it stops.";

        #endregion
    }
}
