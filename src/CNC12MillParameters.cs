namespace Wizard
{
    // Each member is a CNC12 machine-parameter number; the numbers are the program's own assignment,
    // distinct from those of CNC12Parameters, to be checked against CNC12.
    /// <summary>
    /// CNC12 machine parameters of the mill software, each by its number.
    /// </summary>
    public enum CNC12MillParameters
    {
        /// <summary>Tool measurement: bit 0 = use the tool touch-off device for the Z reference, bit 1 = subtract the device height.</summary>
        TOOL_MEASURE_PROPERTIES_PARM = 451,
        /// <summary>Tool touch-off input: 50000 + input number, or 0.</summary>
        TT1_NUMBER_AND_STATE = 452
    }
}
