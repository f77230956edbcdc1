using Protocol.Device.Base;

namespace Protocol.Device
{
    // One queued message of a device: its args and the handler that sends it.
    // DownCount counts the table's passes left before the next send (0 = send now).
    public class DeviceTableEntry
    {
        /// <summary>
        /// Handlers take the args as object and cast them back themselves; true means the send and
        /// decode both succeeded.
        /// </summary>
        public delegate bool TransmitHandler(object args);

        private TransmitHandler Handler;

        public DeviceTableEntry(BaseDeviceArgs args, TransmitHandler handler)
        {
            this.Args = args;
            this.Handler = handler;
        }

        public BaseDeviceArgs Args { get; private set; }

        public uint DownCount { get; set; }

        /// <summary>
        /// Always passes this entry's own Args, so one handler method can serve many entries.
        /// </summary>
        public bool Transmit()
        {
            return this.Handler(this.Args);
        }
    }
}
