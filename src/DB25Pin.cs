namespace Wizard
{
    /// <summary>
    /// An output signal of the DB25 port and the pin it is mapped to.
    /// </summary>
    public class DB25Pin
    {
        /// <summary>
        /// Creates the signal.
        /// </summary>
        /// <param name="name">Name of the signal</param>
        /// <param name="paramNumber">CNC12 parameter that holds the signal's pin</param>
        /// <param name="pinNumber">Pin of the signal, 0 for none</param>
        public DB25Pin(string name, int paramNumber, int pinNumber)
        {
            Name = name;
            ParamNumber = paramNumber;
            PinNumber = pinNumber;
        }

        /// <summary>
        /// Name of the signal.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// CNC12 parameter that holds the signal's pin.
        /// </summary>
        public int ParamNumber { get; }

        /// <summary>
        /// Pin of the signal, 0 for none.
        /// </summary>
        public int PinNumber { get; set; }
    }
}
