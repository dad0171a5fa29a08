namespace Wizard.Resources.Strings
{
    /// <summary>
    /// Texts of the message boxes and error messages the Wizard shows
    /// </summary>
    public static class Messages
    {
        #region Message box titles

        /// <summary>
        /// Title of information and question message boxes
        /// </summary>
        public const string MessageboxTitle = "CNC12 Wizard";

        /// <summary>
        /// Title of error message boxes
        /// </summary>
        public const string MessageboxTitleError = "CNC12 Wizard - Error";

        /// <summary>
        /// Title of warning message boxes
        /// </summary>
        public const string MessageboxTitleWarning = "CNC12 Wizard - Warning";

        #endregion

        #region Connection and start

        /// <summary>
        /// CNC12 could not be reached at start; the Wizard closes
        /// </summary>
        public const string CantConnect = "Could not connect to CNC12. The Wizard will close.";

        /// <summary>
        /// Logged when the connection to CNC12 could not be made again
        /// </summary>
        public const string CantReconnect = "Could not reconnect to CNC12.";

        /// <summary>
        /// Logged when the client lock file could not be created or deleted
        /// </summary>
        public const string CantCreateClientLock = "Could not create or delete the client lock file.";

        /// <summary>
        /// CNC12 did not answer in time; Yes keeps waiting, No closes the Wizard
        /// </summary>
        public const string WizardHasTimedOut = "CNC12 is not answering.\n\nKeep waiting? Choose No to close the Wizard.";

        #endregion

        #region Saving

        /// <summary>
        /// Asks before everything is written to CNC12
        /// </summary>
        public const string AskSave = "Save all changes to CNC12?";

        /// <summary>
        /// Save was pressed while CNC12 is not connected
        /// </summary>
        public const string SaveSkinningDisconnected = "Cannot save: CNC12 is not connected.";

        /// <summary>
        /// Some settings could not be written
        /// </summary>
        public const string SaveFailed = "Save failed. Some settings were not written to CNC12.";

        /// <summary>
        /// Logged when saving to CNC12 failed
        /// </summary>
        public const string FailedtoSave = "Failed to save the configuration to CNC12.";

        /// <summary>
        /// Everything was saved
        /// </summary>
        public const string SaveComplete = "Save complete.";

        /// <summary>
        /// CNC12 is closed so that the new PLC configuration can be written
        /// </summary>
        public const string ShutdownWarning = "CNC12 will now close so that the new PLC configuration can be written.";

        /// <summary>
        /// Asks for a power cycle after the PLC configuration was written; OK restarts CNC12
        /// </summary>
        public const string AskForPowerCycle = "The new PLC configuration has been written.\n\nTurn the control off and on again, then click OK to restart CNC12.";

        /// <summary>
        /// The homing file could not be written (the reason follows)
        /// </summary>
        public const string SavingHomeError = "The homing file could not be saved.";

        /// <summary>
        /// Reading a machine parameter failed: {0} parameter, {1} value, {2} return code
        /// </summary>
        public const string GettingParamFailed = "Could not read machine parameter {0} from CNC12 (value {1}, return code {2}).";

        /// <summary>
        /// Writing a machine parameter failed
        /// </summary>
        public const string SettingParamFailed = "Could not write a machine parameter to CNC12.";

        #endregion

        #region PLC

        /// <summary>
        /// The PLC configuration was updated
        /// </summary>
        public const string UpdateSuccess = "The PLC configuration has been updated.";

        /// <summary>
        /// The PLC configuration could not be updated
        /// </summary>
        public const string PLCUpdateFailed = "The PLC configuration could not be updated.";

        /// <summary>
        /// A PLC function type the editor does not know
        /// </summary>
        public const string PLCnotImplemented = "This PLC function type is not implemented.";

        /// <summary>
        /// An input number outside 1 to 80
        /// </summary>
        public const string Valuenot180 = "Enter a value from 1 to 80.";

        /// <summary>
        /// The value is already in the list
        /// </summary>
        public const string ValueAdded = "This value has already been added.";

        /// <summary>
        /// An RPM sensor input and a spindle encoder are both selected
        /// </summary>
        public const string RPMandEncoderError = "An RPM sensor input and a spindle encoder cannot be used together. Turn one of them off before saving.";

        #endregion

        #region Navigation

        /// <summary>
        /// Offers to open the Probe Setup page
        /// </summary>
        public const string AskToNavigateProbeSetup = "Go to the Probe Setup page now?";

        /// <summary>
        /// Offers to open the Tool Touch Off page
        /// </summary>
        public const string AskToNavigateToolTouchOff = "Go to the Tool Touch Off page now?";

        #endregion

        #region Values

        /// <summary>
        /// A jog rate above the axis' maximum rate: {0} "fast" or "slow", {1} axis number
        /// </summary>
        public const string MaxRateisLess = "The {0} jog rate is higher than the maximum rate of axis {1}. Lower the jog rate or raise the maximum rate.";

        /// <summary>
        /// A value outside its limits: {0} lowest, {1} highest value
        /// </summary>
        public const string CheckLimit = "The value must be between {0} and {1}.";

        /// <summary>
        /// A value that is not a number
        /// </summary>
        public const string InvalidValue = "The value entered is not valid.";

        /// <summary>
        /// A bit must be 0 or 1
        /// </summary>
        public const string BitMessage = "Enter 0 or 1.";

        /// <summary>
        /// A number is needed
        /// </summary>
        public const string DoubleMessage = "Enter a number.";

        /// <summary>
        /// A number of 0 or more is needed
        /// </summary>
        public const string PositiveDouble = "Enter a positive number or 0.";

        /// <summary>
        /// A number of 0 or less is needed
        /// </summary>
        public const string NegativeDouble = "Enter a negative number or 0.";

        /// <summary>
        /// A whole number of 0 or more is needed
        /// </summary>
        public const string IsInterger = "Enter a whole number of 0 or more.";

        /// <summary>
        /// An axis number is needed
        /// </summary>
        public const string IsAxisNumber = "Enter an axis number from 1 to 6.";

        /// <summary>
        /// Two lists of different types
        /// </summary>
        public const string DirNotMatch = "The source and destination lists are not of the same type.";

        #endregion

        #region Axis calculator

        /// <summary>
        /// Step angle or microstepping is 0
        /// </summary>
        public const string StepRevError = "The motor step angle and the driver microstepping must not be 0.";

        /// <summary>
        /// The lead screw pitch is 0 (metric)
        /// </summary>
        public const string OverallTurnMetricError = "The lead screw pitch (mm) must not be 0.";

        /// <summary>
        /// The lead screw threads per inch are 0 (imperial)
        /// </summary>
        public const string OverallTurnImperialError = "The lead screw threads per inch must not be 0.";

        /// <summary>
        /// A field of the calculator is empty
        /// </summary>
        public const string CalculateError = "Fill in every field before calculating.";

        #endregion

        #region Drives

        /// <summary>
        /// The new drive has no name
        /// </summary>
        public const string EmptyName = "Enter a name for the drive.";

        /// <summary>
        /// The drive could not be saved (the reason follows)
        /// </summary>
        public const string SaveDriveTypeError = "The drive could not be saved.";

        #endregion

        #region Pages

        /// <summary>
        /// Turning custom pin mapping off restores the default pinout; Yes goes on
        /// </summary>
        public const string PinoutChangeWarning = "Turning off custom pin mapping restores the default DB25 pinout.\n\nContinue?";

        /// <summary>
        /// An MPG macro could not be opened: {0} macro number
        /// </summary>
        public const string FailedOpenMPGMacro = "Could not open MPG macro {0} for editing.";

        /// <summary>
        /// Scale inputs need a Pro license
        /// </summary>
        public const string ScalesLicense = "Scale inputs need a CNC12 Pro license.";

        /// <summary>
        /// A USB MPG or control panel needs a Pro license
        /// </summary>
        public const string WMPGLicense = "A USB MPG or operator control panel needs a CNC12 Pro license.";

        /// <summary>
        /// The automatic tool changer needs a Pro license
        /// </summary>
        public const string ATCProLicense = "The automatic tool changer needs a CNC12 Pro license.";

        #endregion
    }
}
