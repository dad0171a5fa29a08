namespace Wizard
{
    /// <summary>
    /// State of a PLC input when it is not active.
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// Normally open.
        /// </summary>
        normallyOpen = 0,
        /// <summary>
        /// Normally closed.
        /// </summary>
        normallyClosed = 1
    }
}
