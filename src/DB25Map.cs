using System.Collections.Generic;

namespace Wizard
{
    /// <summary>
    /// Mapping of the output signals of the Acorn's DB25 port to its pins. Each signal's pin is kept in
    /// its own CNC12 parameter, 801 for the first signal and on in signal order; a pin carries at most one signal.
    /// </summary>
    public class DB25Map
    {
        const int firstParamNumber = 801;

        // The signals in their order, with their default pins
        static readonly string[] signalNames = { "Axis 1 Step", "Axis 1 Direction", "Axis 2 Step", "Axis 2 Direction", "Axis 3 Step", "Axis 3 Direction", "Axis 4 Step", "Axis 4 Direction", "Output 1", "Spindle PWM", "Charge Pump", "Output 2" };
        static readonly int[] defaultPins = { 2, 3, 4, 5, 6, 7, 8, 9, 1, 14, 16, 17 };

        /// <summary>
        /// Creates the map with the default pins.
        /// </summary>
        public DB25Map()
        {
            outMap = DefaultMap;
        }

        /// <summary>
        /// A new list of the signals on their default pins.
        /// </summary>
        public static List<DB25Pin> DefaultMap
        {
            get
            {
                List<DB25Pin> map = new List<DB25Pin>();
                for (int i = 0; i < signalNames.Length; i++)
                {
                    map.Add(new DB25Pin(signalNames[i], firstParamNumber + i, defaultPins[i]));
                }
                return map;
            }
        }

        /// <summary>
        /// 1 when the custom pin mapping is enabled, otherwise 0.
        /// </summary>
        public int mapEnable { get; set; }

        /// <summary>
        /// The output signals, in signal order.
        /// </summary>
        public List<DB25Pin> outMap { get; private set; }

        /// <summary>
        /// Maps a signal to a pin, taking the pin from the signal that had it.
        /// </summary>
        /// <param name="pinNumber">The pin</param>
        /// <param name="signalIndex">Index of the signal in outMap</param>
        public void SetPinMap(int pinNumber, int signalIndex)
        {
            ClearPin(pinNumber);
            outMap[signalIndex].PinNumber = pinNumber;
        }

        /// <summary>
        /// Leaves a pin without a signal.
        /// </summary>
        /// <param name="pinNumber">The pin</param>
        public void ClearPin(int pinNumber)
        {
            foreach (DB25Pin signal in outMap)
            {
                if (signal.PinNumber == pinNumber)
                {
                    signal.PinNumber = 0;
                }
            }
        }

        /// <summary>
        /// Replaces the mapping.
        /// </summary>
        /// <param name="map">The signals with their pins, in signal order</param>
        public void SetOutMap(List<DB25Pin> map)
        {
            outMap = map;
        }
    }
}
