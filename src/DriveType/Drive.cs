namespace Wizard.DriveType
{
    /// <summary>
    /// A drive type: the drive settings of a machine, kept in a drive file of the drive library.
    /// </summary>
    public class Drive
    {
        /// <summary>
        /// Name of the drive, unique in the library.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name of the drive's file in its folder of the library.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The drive is a custom drive rather than one shipped with the Wizard.
        /// </summary>
        public bool IsCustom { get; set; }

        /// <summary>
        /// Step pulse frequency (kHz).
        /// </summary>
        public double StepRate { get; set; }

        /// <summary>
        /// Time a drive fault input may be active before it faults the control (s).
        /// </summary>
        public double DriveFaultDelay { get; set; }

        /// <summary>
        /// Output header the drives are wired to.
        /// </summary>
        public Header HeaderType { get; set; }

        /// <summary>
        /// Step and direction output inversion; bit n belongs to axis n + 1.
        /// </summary>
        public int AxisInversion { get; set; }

        /// <summary>
        /// The drive's name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
