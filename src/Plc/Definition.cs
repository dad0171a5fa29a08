using System;
using Wizard.Plc.Function;

namespace Wizard.Plc
{
    /// <summary>
    /// A PLC function and the input or output it is assigned to.
    /// </summary>
    public class Definition : IComparable<Definition>
    {
        /// <summary>
        /// Creates the definition of a function, not assigned.
        /// </summary>
        public Definition(PlcFunction function)
        {
            Function = function;
        }

        /// <summary>
        /// The function.
        /// </summary>
        public PlcFunction Function { get; }

        /// <summary>
        /// The 1-based input or output number the function is assigned to (0 = none).
        /// </summary>
        public int IONumber { get; set; }

        /// <summary>
        /// Normally open or normally closed (inputs).
        /// </summary>
        public InputType State { get; set; }

        /// <summary>
        /// The function is assigned to an input or output.
        /// </summary>
        public bool IsSelected => IONumber != 0;

        /// <summary>
        /// Orders the definitions by their functions' order, then by name.
        /// </summary>
        public int CompareTo(Definition other)
        {
            int order = Function.Order.CompareTo(other.Function.Order);
            return order != 0 ? order : string.Compare(Function.DisplayName, other.Function.DisplayName, StringComparison.Ordinal);
        }

        /// <summary>
        /// The name shown in the lists.
        /// </summary>
        public override string ToString()
        {
            return Function.DisplayName;
        }
    }
}
