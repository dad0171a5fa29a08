namespace Wizard
{
    // Each member is a CNC12 machine-parameter number; the numbers are the program's own assignment,
    // distinct from those of CNC12Parameters, to be checked against CNC12.
    /// <summary>
    /// CNC12 machine parameters of the lathe software, each by its number.
    /// </summary>
    public enum CNC12LatheParameters
    {
        /// <summary>Active G-codes display (a DisplayActiveGCodes value).</summary>
        ACTIVE_G_CODES_DISPLAY_PARM = 453,
        /// <summary>Default G98 (feed per minute) or G99 (feed per revolution); boolean.</summary>
        G98_OR_G99_DEFAULT_PARM = 454,
        /// <summary>Tool touch-off input: 50000 + input number, or 0.</summary>
        TT1_NUMBER_AND_STATE = 455,
        /// <summary>Tool touch-off auto-measure safety clearance.</summary>
        TT_AUTO_MEASURE_SAFETY_CLEARANCE_AMOUNT_PARM = 456,
        /// <summary>Tool touch-off stylus width.</summary>
        TT_STYLUS_WIDTH_PARM = 457,
        /// <summary>Tool touch-off stylus thickness.</summary>
        TT_STYLUS_THICKNESS_PARM = 458
    }
}
