namespace Wizard
{
    // Each member is a CNC12 machine-parameter number.
    // Documented by Centroid: 34 to 37 (spindle encoder, rigid tapping, spindle deceleration).
    // Fixed by the program itself: 140 (jogging options), 150 (run-time graphics), 197 (Aux10 key),
    // and with it 188 to 203 for the Aux1 to Aux16 keys; the literal parameters 1, 59 and 404 and the
    // DB25 pin parameters 801 and up are left free.
    // All other numbers are the program's own assignment, to be checked against CNC12: each is distinct,
    // INPUT_INVERSION_START_PARM is followed by the four parameters of inputs 17 to 80 and TOOL_BIT_D1 by
    // the parameters of bins 2 to 100.
    /// <summary>
    /// CNC12 machine parameters, each by its number.
    /// </summary>
    public enum CNC12Parameters
    {
        /// <summary>Axis 1 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_BASE_PARM = 205,
        /// <summary>Axis 2 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_2 = 206,
        /// <summary>Axis 3 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_3 = 207,
        /// <summary>Axis 4 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_4 = 208,
        /// <summary>Axis 5 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_BASE_PARM2 = 209,
        /// <summary>Axis 6 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_6 = 210,
        /// <summary>Axis 7 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_7 = 211,
        /// <summary>Axis 8 properties; bit 0 = rotary.</summary>
        AXIS_PROPERTY_AXIS_8 = 212,
        /// <summary>Step and direction output inversion; bit n = axis n + 1.</summary>
        AXIS_INVERSION_PARM = 213,
        /// <summary>Step pulse frequency of the drives (kHz).</summary>
        STEP_FREQUENCY_PARM = 214,
        /// <summary>Time a drive fault input may be active before it faults the control (s).</summary>
        DRIVE_FAULT_DELAY_PARM = 215,
        /// <summary>E-stop input, as minus its input number.</summary>
        ESTOP_INPUT_PARM = 216,
        /// <summary>Input inversion of inputs 1-16, one bit each; the next four parameters hold inputs 17-80.</summary>
        INPUT_INVERSION_START_PARM = 217,
        /// <summary>Limit inputs among inputs 1-8, one bit each.</summary>
        ACORN_LIMITS = 222,
        /// <summary>Limit inputs among inputs 33-48, one bit each.</summary>
        ETHER1616_LIMITS_1 = 223,
        /// <summary>Limit inputs among inputs 49-64, one bit each.</summary>
        ETHER1616_LIMITS_2 = 224,
        /// <summary>Limit inputs among inputs 65-80, one bit each.</summary>
        ETHER1616_LIMITS_3 = 225,
        /// <summary>Limit inputs among inputs 81-96, one bit each.</summary>
        ETHER1616_LIMITS_4 = 226,
        /// <summary>Number of Ether1616 expansion boards.</summary>
        ETHER1616_COUNT_PARM = 227,
        /// <summary>Rack-mount ATC: how the tools are held.</summary>
        RTC_RACK_MOUNT_HOLDING_CONFIG = 228,
        /// <summary>Rack-mount ATC: tool-length method (a RackMountToolLengthMethod value).</summary>
        RTC_RACK_MOUNT_TOOL_LENGTH_METHOD = 229,
        /// <summary>ATC type: 0 none, 1 carousel, 2 counter turret, 3 grey code 2, 4 grey code 1, 5 time turret, 6 axis-driven turret, 7 rack mount.</summary>
        ATC_TYPE = 230,
        /// <summary>Turret: delay before the turret starts.</summary>
        TIME_DELAY_TO_START = 231,
        /// <summary>Turret: delay before it reverses.</summary>
        TIME_DELAY_BEFORE_REVERSE = 232,
        /// <summary>Time turret: time per tool position.</summary>
        TIME_PER_TOOL_POSITION = 233,
        /// <summary>Grey-code turret: time before a fault.</summary>
        TIME_TO_FAULT = 234,
        /// <summary>Grey-code turret: reverse time.</summary>
        TIME_TO_REVERSE = 235,
        /// <summary>Carousel: skip the first count on reversal.</summary>
        SKIP_FIRST_COUNT_CAROUSEL_REVERSAL = 236,
        /// <summary>Number of ATC bins.</summary>
        ATC_MAX_BINS_PARM = 237,
        /// <summary>Tool bits of bin 1; the bits of bins 2-100 follow it.</summary>
        TOOL_BIT_D1 = 238,
        /// <summary>Tool changer installed.</summary>
        TOOL_CHANGER_INSTALLED_PARM = 338,
        /// <summary>Enhanced ATC.</summary>
        ENHANCED_ATC_PARM = 339,
        /// <summary>Aux1 key function; Aux2 to Aux16 follow it.</summary>
        AUX_KEY_FUNC_BASE_PARM = 188,
        /// <summary>Aux2 key function.</summary>
        AUX_2_KEY_FUNC_PARM = 189,
        /// <summary>Aux3 key function.</summary>
        AUX_3_KEY_FUNC_PARM = 190,
        /// <summary>Aux4 key function.</summary>
        AUX_4_KEY_FUNC_PARM = 191,
        /// <summary>Aux5 key function.</summary>
        AUX_5_KEY_FUNC_PARM = 192,
        /// <summary>Aux6 key function.</summary>
        AUX_6_KEY_FUNC_PARM = 193,
        /// <summary>Aux7 key function.</summary>
        AUX_7_KEY_FUNC_PARM = 194,
        /// <summary>Aux8 key function.</summary>
        AUX_8_KEY_FUNC_PARM = 195,
        /// <summary>Aux9 key function.</summary>
        AUX_9_KEY_FUNC_PARM = 196,
        /// <summary>Aux10 key function.</summary>
        AUX_10_KEY_FUNC_PARM = 197,
        /// <summary>Aux11 key function.</summary>
        AUX_11_KEY_FUNC_PARM = 198,
        /// <summary>Aux12 key function.</summary>
        AUX_12_KEY_FUNC_PARM = 199,
        /// <summary>Aux13 key function.</summary>
        AUX_13_KEY_FUNC_PARM = 200,
        /// <summary>Aux14 key function.</summary>
        AUX_14_KEY_FUNC_PARM = 201,
        /// <summary>Aux15 key function.</summary>
        AUX_15_KEY_FUNC_PARM = 202,
        /// <summary>Aux16 key function.</summary>
        AUX_16_KEY_FUNC_PARM = 203,
        /// <summary>Park button function.</summary>
        PARK_BUTTON_FUNC_PARM = 340,
        /// <summary>Home file type (a HomeFileType value).</summary>
        HOME_FILE_TYPE = 341,
        /// <summary>Home and WCS options: bit 0 = no home used, bit 3 = use G28.</summary>
        HOME_AND_WCS_PARM = 342,
        /// <summary>Rotary jog increment.</summary>
        ROTARY_JOG_INCREMENT_PARM = 343,
        /// <summary>Drive power-on delay.</summary>
        DRIVE_POWER_ON_DELAY_PARM = 344,
        /// <summary>Linear jog increment.</summary>
        BASIC_JOG_INCREMENT_PARM = 345,
        /// <summary>Charge pump frequency.</summary>
        CHARGE_PUMP_PARM = 346,
        /// <summary>DB25 custom pin mapping enabled; the signals' pins are parameters 801 and up.</summary>
        ACORN_DB25_MAP_ENABLE_PARAM = 347,
        /// <summary>Output header: 0 = screw terminal, 1 = DB25 port.</summary>
        ACORN_DB25_HEADER_SELECTION_PARM = 348,
        /// <summary>Hardwired MPG 1 encoder input: 1 = on, 15 = off.</summary>
        MPG_1_ENCODER_INPUT = 349,
        /// <summary>Hardwired MPG 2 encoder input: 2 = on, 0 = off.</summary>
        MPG_2_ENCODER_INPUT = 350,
        /// <summary>Hardwired MPG 3 encoder input: 3 = on, 0 = off.</summary>
        MPG_3_ENCODER_INPUT = 351,
        /// <summary>MPG 1 detents per revolution.</summary>
        MPG_1_MPG_DETENTS = 352,
        /// <summary>MPG 2 detents per revolution.</summary>
        MPG_2_MPG_DETENTS = 353,
        /// <summary>MPG 3 detents per revolution.</summary>
        MPG_3_MPG_DETENTS = 354,
        /// <summary>MPG 1 counts per revolution.</summary>
        MPG_1_MPG_COUNTS = 355,
        /// <summary>MPG 2 counts per revolution.</summary>
        MPG_2_MPG_COUNTS = 356,
        /// <summary>MPG 3 counts per revolution.</summary>
        MPG_3_MPG_COUNTS = 357,
        /// <summary>Axis of hardwired MPG 1; 0 = none.</summary>
        HARDWIRED_MPG_1_AXIS = 358,
        /// <summary>Axis of hardwired MPG 2; 0 = none.</summary>
        HARDWIRED_MPG_2_AXIS = 359,
        /// <summary>Axis of hardwired MPG 3; 0 = none.</summary>
        HARDWIRED_MPG_3_AXIS = 360,
        /// <summary>PWM options: bit 0 = inverse, bit 1 = velocity 100 %, bit 2 = floor set.</summary>
        ACORN_PWM_OPTIONS_PARM = 361,
        /// <summary>PWM frequency (Hz); 0 = off.</summary>
        ACORN_PWM_FREQUENCY_PARM = 362,
        /// <summary>PWM floor.</summary>
        ACORN_PWM_FLOOR_PARM = 363,
        /// <summary>Lube pump.</summary>
        LUBE_PUMP_PARM = 364,
        /// <summary>Scale display; bit n = axis index n.</summary>
        SCALE_DISPLAY_PARAM = 365,
        /// <summary>Scribe X offset.</summary>
        SCRIBE_X_OFFSET = 366,
        /// <summary>Scribe Y offset.</summary>
        SCRIBE_Y_OFFSET = 367,
        /// <summary>Scribe delay.</summary>
        SCRIBE_DELAY = 368,
        /// <summary>Second spindle enabled.</summary>
        SECOND_SPINDLE_ENABLE_PARM = 369,
        /// <summary>Second spindle maximum speed.</summary>
        SECOND_SPINDLE_MAX_SPEED_PARM = 370,
        /// <summary>Second spindle minimum speed.</summary>
        SECOND_SPINDLE_MIN_SPEED_PARM = 371,
        /// <summary>Second spindle encoder counts.</summary>
        SECOND_SPINDLE_ENCODER_COUNTS_PARM = 372,
        /// <summary>Spindle options: bit 0 = spindle encoder, bit 3 = second spindle encoder.</summary>
        SPINDLE_PARM = 373,
        /// <summary>Spindle encoder counts per revolution.</summary>
        SPINDLE_COUNTS_REV_PARM = 34,
        /// <summary>Encoder input of the spindle encoder; 5 (8 on AcornSix/Hickory) when the encoder is used, otherwise 0.</summary>
        SPINDLE_AXIS_PARM = 35,
        /// <summary>Rigid tapping: bit 0 = enable, bit 1 = do not wait for the index pulse, bit 2 = allow spindle override.</summary>
        RIGID_TAPPING_PARM = 36,
        /// <summary>Spindle deceleration time (s).</summary>
        SPINDLE_DECEL_TIME_PARM = 37,
        /// <summary>Spindle encoder port.</summary>
        AXIS_8_ENCODER_INDEX_PARM = 374,
        /// <summary>Spindle analog output: 0-5 V on Acorn, the spindle range on AcornSix and Hickory.</summary>
        PLC_ANALOG_PARM = 375,
        /// <summary>M-function run at the bottom of G84.</summary>
        SPIN_CCW_MFUN_PARM = 376,
        /// <summary>M-function run at the bottom of G74.</summary>
        SPIN_CW_MFUN_PARM = 377,
        /// <summary>Rigid tapping: slow spindle speed.</summary>
        RT_SLOW_SPINDLE_SPEED_PARM = 378,
        /// <summary>Rigid tapping: slow spindle time.</summary>
        RT_SLOW_SPINDLE_TIME_PARM = 379,
        /// <summary>Rigid tapping: spindle cutoff drift.</summary>
        RT_SPINDLE_CUTOFF_DRIFT_PARM = 380,
        /// <summary>Threading and tapping acceleration/deceleration distance.</summary>
        THREADING_AND_TAPPING_ACCEL_DECEL_DISTANCE_PARM = 381,
        /// <summary>Threading and tapping acceleration/deceleration rotation step (degrees).</summary>
        THREADING_AND_TAPPING_ACCEL_DECEL_ROT_DEG_STEP_AMT_PARM = 382,
        /// <summary>Low gear ratio.</summary>
        LOW_GEAR_RATIO_PARM = 383,
        /// <summary>Medium-low gear ratio.</summary>
        MED_LOW_GEAR_RATIO_PARM = 384,
        /// <summary>Gang tooling; bit 0.</summary>
        GANG_TOOL_PARM = 385,
        /// <summary>Lathe orientation: bit 0 = tool orientation, bit 1 = reverse direction, bits 2-3 = machine orientation.</summary>
        X_ORIENTATION_PARM = 386,
        /// <summary>Spindle display in the run-time graphics.</summary>
        RTG_SPINDLE_DISPLAY_PARM = 387,
        /// <summary>Spindle OK delay.</summary>
        SPINDLE_OK_DELAY_PARM = 388,
        /// <summary>Spindle cooling fan delay.</summary>
        SPINDLE_COOLING_FAN_DELAY_TIMER = 389,
        /// <summary>Tool and torch touch-off input type (an InputType value).</summary>
        TOOL_TOUCH_OFF_INPUT_TYPE = 390,
        /// <summary>Torch height control options: bit 4 = float head and torch tip.</summary>
        ACORN_THC_OPTIONS_PARM = 391,
        /// <summary>Touch-off detector height; negative for the torch before/after option.</summary>
        PART_SETUP_DETECTOR_HEIGHT_PARM = 392,
        /// <summary>Plasma ohmic offset.</summary>
        ACORN_PLASMA_OHMIC_OFFSET = 393,
        /// <summary>Jogging options: bit 0 = continuous jog at start, bit 1 = fast jog at start.</summary>
        JOGGING_OPTIONS = 140,
        /// <summary>Jogging options: bit 2 = USB jog panel on startup.</summary>
        MISC_JOGGING_OPTIONS = 394,
        /// <summary>Wizard password enabled.</summary>
        WIZARD_PASSWORD_PARM = 395,
        /// <summary>Configuration password: 54 = none, P.P = password P, 0 = default.</summary>
        CONFIG_PASSWORD_PARM = 396,
        /// <summary>DRO options: bit 3 = distance to go, bit 6 = machine coordinates.</summary>
        DRO_PROPERTIES_PARM = 397,
        /// <summary>Active G-codes display (a DisplayActiveGCodes value).</summary>
        ACTIVE_G_CODES_DISPLAY_PARM = 398,
        /// <summary>Clean filter message.</summary>
        CLEAN_FILTER_MESSAGE_PARAM = 399,
        /// <summary>PLC diagnostics view; 0 = simple.</summary>
        DEFAULT_SIMPLE_PLC_DIAGNOSTICS_PARAM = 400,
        /// <summary>Feedrate override knob maximum.</summary>
        FEEDRATE_KNOB_MAX_PARM = 401,
        /// <summary>Minimum override before feed hold.</summary>
        MIN_OVERRIDE_FEED_HOLD_PARM = 402,
        /// <summary>Run-time graphics; bit 0.</summary>
        RUN_TIME_GRAPHICS_PARM = 150,
        /// <summary>Remember the last job; 0 = forget.</summary>
        STICKY_LAST_JOB_STATE = 403,
        /// <summary>Cycle start allowed in the run menu.</summary>
        RUN_MENU_PARAMETERS_CYCLE_START_ENABLED = 405,
        /// <summary>Keyboard jogging legend; 0 = shown.</summary>
        DISABLE_KEYBOARD_JOGGING_LEGEND_PARM = 406,
        /// <summary>Enter key as cycle start; 1 = on.</summary>
        ENTER_AS_CYCLE_START = 407,
        /// <summary>PLC output features: bit 0 = work light, bit 1 = poppet.</summary>
        PLC_OUTPUT_FEATURE_PARM = 408,
        /// <summary>Torch height control arc diameter.</summary>
        ACORN_THC_ARC_DIAMETER_PARM = 409,
        /// <summary>G-code preview.</summary>
        PREVIEW_GCODE = 410,
        /// <summary>Unhome after E-stop.</summary>
        UNHOME_AFTER_ESTOP_PARAM = 411,
        /// <summary>DRO precision; 0 = 4 places.</summary>
        DRO_DISPLAY_PRECISION_PARAM = 412,
        /// <summary>Back gear mode; 0 or 1.</summary>
        BACKGEAR_MODE_PARM = 413,
        /// <summary>Home-all input number.</summary>
        ACORN_HOME_ALL_INPUT = 414,
        /// <summary>Probe inhibit: 0 = none, 1 = probe and tool touch-off, 2 = tool touch-off only, 3 = probe only.</summary>
        PROBE_INHIBIT_PARM = 415,
        /// <summary>Probe detect input: 50000 + input number, or 0.</summary>
        PROBE_DETECT_PARM = 416,
        /// <summary>Probe input: 50000 + input number, or 0.</summary>
        PROBE_NUMBER_AND_STATE_PARM = 417,
        /// <summary>Tool touch-off detect input: 50000 + input number, or 0.</summary>
        TT1_DETECT_INPUT = 418,
        /// <summary>Probe warning display.</summary>
        DISPLAY_PROBE_WARNING_PARAM = 419,
        /// <summary>USB operator control (a USBOperatorControl value).</summary>
        JOG_PANEL_DISPLAY_OPTIONS_PARM = 420,
        /// <summary>Virtual control panel enabled.</summary>
        OLD_CNC10_BISS_ENABLE_HEX_FILE = 421,
        /// <summary>Touch screen.</summary>
        TOUCH_SCREEN_OPTIONS_PARM = 422,
        /// <summary>Laser X offset.</summary>
        LASER_X_OFFSET = 423,
        /// <summary>Laser Y offset.</summary>
        LASER_Y_OFFSET = 424,
        /// <summary>Axis pairing mode.</summary>
        ACORN_AXIS_PAIRING_MODE_ENABLED_PARM = 425,
        /// <summary>Automatic or manual squaring.</summary>
        ACORN_AXES_SQUARING_AUTO_OR_MAN_PARM = 426,
        /// <summary>Squaring distance.</summary>
        ACORN_AXES_SQUARING_DISTANCE_PARM = 427,
        /// <summary>Squaring feedrate.</summary>
        ACORN_AXES_SQUARING_FEEDRATE_PARM = 428,
        /// <summary>Squaring deadband.</summary>
        ACORN_AXES_SQUARING_DEADBAND_PARM = 429,
        /// <summary>Squaring slave input.</summary>
        ACORN_AXES_SQUARING_SLAVE_INPUT = 430,
        /// <summary>Squaring master input.</summary>
        ACORN_AXES_SQUARING_MASTER_INPUT = 431,
        /// <summary>Axis pairing on AcornSix and Hickory: bits 0-1 = axis of the 4th axis, bits 4-6 = axis of the 5th axis.</summary>
        AXIS_PAIRING_PARM = 432,
        /// <summary>Axis the 4th axis is paired to on Acorn; negative = reversed.</summary>
        ACORN_PAIRING_4_PARM = 433,
        /// <summary>Squaring master axis.</summary>
        ACORN_AXES_SQUARING_MASTER_AXIS_VALUE = 434,
        /// <summary>Slave home pair: the slave home input shifted by 8, plus the master home input.</summary>
        ACORN_SLAVE_HOME_PAIR = 435,
        /// <summary>Squaring slave axis; negative = reversed.</summary>
        ACORN_AXES_SQUARING_SLAVE_AXIS_VALUE = 436,
        /// <summary>Probe input type (an InputType value).</summary>
        PROBE_INPUT_TYPE = 437,
        /// <summary>Probe type (a ProbeType value).</summary>
        PROBE_TYPE = 438,
        /// <summary>Slow probing rate.</summary>
        SLOW_PROBING_RATE_PARM = 439,
        /// <summary>Fast probing rate.</summary>
        FAST_PROBING_RATE_PARM = 440,
        /// <summary>Maximum probing search distance.</summary>
        PROBING_MAX_SEARCH_DISTANCE_PARM = 441,
        /// <summary>Probe tool number.</summary>
        PROBE_TOOL_NUMBER_PARM = 442,
        /// <summary>Probing recovery distance.</summary>
        PROBING_RECOVERY_DISTANCE_PARM = 443,
        /// <summary>Probe protection.</summary>
        PROBE_PROTECTION_PARM = 444,
        /// <summary>Tool touch-off type.</summary>
        TOOL_TOUCH_OFF_TYPE = 445,
        /// <summary>Tool detector reference point: 3 = fixed, 0 = none.</summary>
        DETECTOR_REF_NUM_PARM = 446,
        /// <summary>USB MPG options: bit 1 = lock out Z x100, bit 3 = macro 1 as torch on.</summary>
        MPG_ENABLE_PARM = 447,
        /// <summary>USB MPG axes, one bit each; 0 = no USB MPG.</summary>
        OLD_CNC10_BISS_VELOCITY_PARM = 448,
        /// <summary>USB MPG type: 0 = CWP4, 1 = WMP4, 2 = WMP6, 3 = WMP4 plasma.</summary>
        MPG_TYPE_PARM = 449,
        /// <summary>USB MPG response (a UsbMpgPerformance value).</summary>
        MPG_PERFORMANCE_MODE_PARAM = 450
    }
}
