using System.Collections.Generic;

namespace Wizard.Plc.Function
{
    /// <summary>
    /// A function that the PLC can give to one of the board's inputs or outputs.
    /// </summary>
    public abstract class PlcFunction
    {
        /// <summary>
        /// Name of the function, as the code and the PLC configuration know it.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name shown to the user: the name without its "_I" or "_O" suffix.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (Name != null && (Name.EndsWith("_I") || Name.EndsWith("_O")))
                {
                    return Name.Substring(0, Name.Length - 2);
                }
                return Name;
            }
        }

        /// <summary>
        /// Line written into the machine's PLC configuration when the function is assigned;
        /// "{0}" stands for the input or output number.
        /// </summary>
        public string ConfigLine { get; set; }

        /// <summary>
        /// The function must be assigned before the configuration can be saved.
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// The function belongs to the machine's safety circuit.
        /// </summary>
        public bool Safety { get; set; }

        /// <summary>
        /// The function is not offered in the definition lists.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// The function is free for the user's own PLC logic.
        /// </summary>
        public bool IsCustom { get; set; }

        /// <summary>
        /// The function belongs to an automatic tool changer.
        /// </summary>
        public bool IsATC { get; set; }

        /// <summary>
        /// The machine types the function applies to.
        /// </summary>
        public List<MachineType> Machine { get; set; } = new List<MachineType>();

        /// <summary>
        /// Memory bit of the PLC that the function uses (0 = none).
        /// </summary>
        public int MemBit { get; set; }

        /// <summary>
        /// Position of the function in the lists ("most common" first).
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Text that tells the user what the function does.
        /// </summary>
        public string Tooltip { get; set; }

        /// <summary>
        /// The only input or output numbers the function may be assigned to (empty = any).
        /// </summary>
        public List<int> RestrictedTo { get; set; } = new List<int>();
    }
}
