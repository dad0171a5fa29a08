namespace Wizard
{
    /// <summary>
    /// Direction of travel along an axis; the value is the column offset in the home/limit table.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Towards the plus end.
        /// </summary>
        Plus = 0,
        /// <summary>
        /// Towards the minus end.
        /// </summary>
        Minus = 1
    }
}
