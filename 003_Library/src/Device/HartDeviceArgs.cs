using System.Windows;
using Protocol.Device.Base;
using Protocol.Enumerations;

namespace Protocol.Device {
    /// <summary>
    /// Class represents arguments that are passed into HART device
    /// </summary>
    public class HartDeviceArgs : Protocol.Device.Base.BaseDeviceArgs {
        /// <summary>
        /// Gets or sets device command
        /// </summary>
        public HartCommand Register {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets status of device
        /// </summary>
        public HartResponse Status {
            get;
            set;
        }
        /// <summary>
        /// Overloaded constructor
        /// </summary>
        public HartDeviceArgs() {
            // Arguments created without a frequency default to FREQ_0_CYCLE, overwriting whatever
            // the parameterless base constructor sets.
            Freq = Protocol.Enumerations.Frequency.FREQ_0_CYCLE;
        }
        /// <summary>
        /// Overloaded constructor that takes parameters
        /// </summary>
        public HartDeviceArgs(Frequency freq) {
            // Only the frequency is assigned here; no transmit-complete handler reaches the base,
            // so callers that need completion notification use the handler overloads.
            Freq = freq;
        }
        /// <summary>
        /// Overloaded constructor that takes parameters
        /// </summary>
        public HartDeviceArgs(Frequency freq, TransmitCompleteHandler handler)
            : base(freq, handler) {
        }
        /// <summary>
        /// Overloaded constructor that takes parameters
        /// </summary>
        public HartDeviceArgs(string sender, Frequency freq, TransmitCompleteHandler handler, RoutedEvent e)
            : base(sender, freq, handler, e) {
        }
    }
}
