namespace Wizard.Resources.Strings
{
    /// <summary>
    /// Names and texts shown in the Wizard's window and written into CNC12 files
    /// </summary>
    public static class PageText
    {
        /// <summary>
        /// Process name of the Wizard
        /// </summary>
        public const string WizardProcessName = "CNCWizard";

        /// <summary>
        /// Name of the CNC software
        /// </summary>
        public const string CNCSoftwareVersionName = "CNC12";

        /// <summary>
        /// Name of the thread that keeps the connection to CNC12
        /// </summary>
        public const string SkinningConnect = "SkinningConnection";

        /// <summary>
        /// Connection state shown while CNC12 answers
        /// </summary>
        public const string Connected = "Connected";

        /// <summary>
        /// Connection state shown while CNC12 does not answer
        /// </summary>
        public const string Disconnected = "Disconnected";

        /// <summary>
        /// Prefix of the window title in developer mode
        /// </summary>
        public const string Develop = "[Developer] ";

        /// <summary>
        /// CNC12 program of a mill
        /// </summary>
        public const string MillProgramName = "cncm.exe";

        /// <summary>
        /// CNC12 program of a lathe
        /// </summary>
        public const string LatheProgramName = "cnct.exe";

        /// <summary>
        /// CNC12 program of a router
        /// </summary>
        public const string RouterProgramName = "cncr.exe";

        /// <summary>
        /// CNC12 program of a plasma machine
        /// </summary>
        public const string PlasmaProgramName = "cncp.exe";

        /// <summary>
        /// Window title for a mill
        /// </summary>
        public const string MillTitle = "CNC12 Mill Wizard";

        /// <summary>
        /// Window title for a lathe
        /// </summary>
        public const string LatheTitle = "CNC12 Lathe Wizard";

        /// <summary>
        /// Window title for a router
        /// </summary>
        public const string RouterTitle = "CNC12 Router Wizard";

        /// <summary>
        /// Window title for a plasma machine
        /// </summary>
        public const string PlasmaTitle = "CNC12 Plasma Wizard";

        /// <summary>
        /// Comment line written into the homing file when axes are paired
        /// </summary>
        public const string AxesPairedMessage = ";Paired axes: the slave axis homes together with its master axis";
    }
}
