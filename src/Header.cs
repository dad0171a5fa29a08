namespace Wizard
{
    /// <summary>
    /// Output header of the Acorn; the value is kept in the ACORN_DB25_HEADER_SELECTION_PARM parameter.
    /// </summary>
    public enum Header
    {
        /// <summary>
        /// The Acorn screw terminals.
        /// </summary>
        Acorn = 0,
        /// <summary>
        /// The Acorn screw terminals (the same as Acorn).
        /// </summary>
        ScrewTerminal = Acorn,
        /// <summary>
        /// The DB25 port.
        /// </summary>
        Evo = 1
    }
}
