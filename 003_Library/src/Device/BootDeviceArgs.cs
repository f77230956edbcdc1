/*
 * Adds the bootloader command fields to the base args. A password, erase page, flash address and
 * data bytes go in, and the adapter's status and version byte come back out on the same object.
 */
namespace Protocol.Device {
    using Protocol.Device.Base;
    using Protocol.Enumerations;
    using System;
    using System.Windows;

    public class BootDeviceArgs : BaseDeviceArgs {
        public BootDeviceArgs() {
        }

        public BootDeviceArgs(Frequency freq, BaseDeviceArgs.TransmitCompleteHandler handler) : base(freq, handler) {
        }

        public BootDeviceArgs(string sender, Frequency freq, BaseDeviceArgs.TransmitCompleteHandler handler, RoutedEvent e) : base(sender, freq, handler, e) {
        }

        public uint BootPassword { get; set; }

        public uint ErasePage { get; set; }

        public uint FlashAddress { get; set; }

        public BootDelimiter Status { get; set; }

        public byte Version { get; set; }

        public byte[] WriteData { get; set; }
    }
}
