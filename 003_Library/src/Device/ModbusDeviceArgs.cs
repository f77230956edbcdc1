/*
 * Adds Modbus command, register and status to the base device arguments; constructors either set
 * the frequency after the parameterless base runs or hand it to a base overload.
 */
using Protocol.Enumerations;
using Protocol.Device.Base;
using System.Windows;

namespace Protocol.Device
{
    public class ModbusDeviceArgs : BaseDeviceArgs
    {
        public ModbusCommand Command { get; set; }
        public ModbusRegister Register { get; set; }
        public ModbusStatus Status { get; set; }

        public ModbusDeviceArgs() : base()
        {
            // Assigned after base(), so it overrides any default the base sets.
            this.Freq = Frequency.FREQ_0_CYCLE;
        }

        public ModbusDeviceArgs(Frequency freq) : base()
        {
            this.Freq = freq;
        }

        public ModbusDeviceArgs(Frequency freq, TransmitCompleteHandler handler) : base(freq, handler) {}

        public ModbusDeviceArgs(string sender, Frequency freq, TransmitCompleteHandler handler, RoutedEvent e) 
            : base(sender, freq, handler, e) {}
    }
}
