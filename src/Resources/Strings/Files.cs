namespace Wizard.Resources.Strings
{
    /// <summary>
    /// Names of files in the CNC12 folder
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// Lock file, deleted while the Wizard runs and created when it closes
        /// </summary>
        public const string ClientLock = "clientlock";

        /// <summary>
        /// PLC configuration of a mill
        /// </summary>
        public const string MillPLC = "PlcTableMill.xml";

        /// <summary>
        /// PLC configuration of a lathe
        /// </summary>
        public const string LathePLC = "PlcTableLathe.xml";

        /// <summary>
        /// PLC configuration of a router
        /// </summary>
        public const string RouterPLC = "PlcTableRouter.xml";

        /// <summary>
        /// PLC configuration of a plasma machine
        /// </summary>
        public const string PlasmaPLC = "PlcTablePlasma.xml";
    }
}
