using Wizard.Utility;

namespace Wizard.CncSystem
{
    /// <summary>
    /// The control's hardware as CNC12 reports it.
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// Reads the hardware from CNC12.
        /// </summary>
        public Manager()
        {
            NumEther1616 = (int)GeneralUtils.GetParameterValue(CNC12Parameters.ETHER1616_COUNT_PARM);
        }

        /// <summary>
        /// Number of Ether1616 expansion boards.
        /// </summary>
        public int NumEther1616 { get; }
    }
}
