/*
 * Drives a device through its bootloader by passing each command to a BootAdapter. Initialize
 * creates the adapter and opens the port. Every command method then takes one path: check
 * IsInitialized, cast the argument to BootDeviceArgs, call the adapter and store the reported
 * BootDelimiter in Status. The boolean results only tell whether a command was issued, so callers
 * read Status for the device's answer. DeInitialize closes the port, and only after it will
 * Initialize open a new one.
 */
namespace Protocol.Device {
    using Protocol.Adapter;
    using Protocol.Device.Base;
    using Protocol.Enumerations;
    using Protocol.Interface;
    using System;
    using System.Threading;

    public class BootDevice : BaseDevice, IBoot {
        public BootDevice(DataBase data) : base(data) {
        }

        /// <summary>
        /// Both overloads close the port and clear IsInitialized, so a later Initialize builds a
        /// fresh adapter.
        /// </summary>
        public override void DeInitialize() {
            this.Adapter.CloseComm();
            IsInitialized = false;
        }

        public override void DeInitialize(bool kill) {
            this.Adapter.CloseComm();
            IsInitialized = false;
        }

        /// <summary>
        /// Mode changes send nothing to the device here and simply report success.
        /// </summary>
        public override bool EnterFactoryMode() {
            return true;
        }

        public override bool EnterProgramMode() {
            return true;
        }

        /// <summary>
        /// Returns false and leaves args untouched when the port is not open; otherwise returns
        /// true, with the adapter's answer in Status.
        /// </summary>
        public bool EraseApplication(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.EraseApplicationTransmitHandler(args);
            }
            return ret;
        }

        /// <summary>
        /// Args must be a BootDeviceArgs and the adapter a BootAdapter, or the cast throws.
        /// </summary>
        private bool EraseApplicationTransmitHandler(object args) {
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).SetEraseGlobal();
            return true;
        }

        public bool ErasePage(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.ErasePageTransmitHandler(args);
            }
            return ret;
        }

        private bool ErasePageTransmitHandler(object args) {
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).SetErase(((BootDeviceArgs) args).ErasePage);
            return true;
        }

        public override bool ExitProgramMode() {
            return true;
        }

        public override BaseDeviceArgs GetArgs() {
            return new BootDeviceArgs();
        }

        /// <summary>
        /// Only the first call after construction or DeInitialize creates and opens an adapter;
        /// later calls just return the stored state.
        /// </summary>
        public override bool Initialize(string port, int address) {
            if (!IsInitialized) {
                this.Adapter = new BootAdapter();
                IsInitialized = this.Adapter.OpenComm(port);
            }
            return IsInitialized;
        }

        /// <summary>
        /// Waits 0x1388 ms (5000 ms) before pinging. Ping's return value is ignored, so the result
        /// is true only when the adapter reported ACK in Status.
        /// </summary>
        public override bool IsAlive() {
            Thread.Sleep(0x1388);
            bool flag = false;
            BootDeviceArgs args = new BootDeviceArgs(Frequency.FREQ_0_CYCLE, null);
            this.Ping(args);
            if (BootDelimiter.ACK == args.Status) {
                flag = true;
            }
            return flag;
        }

        public override void LearnDevice() {
        }

        public bool Ping(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.PingTransmitHandler(args);
            }
            return ret;
        }

        private bool PingTransmitHandler(object args) {
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).GetAck();
            return true;
        }

        public bool ReadVersion(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.ReadVersionTransmitHandler(args);
            }
            return ret;
        }

        /// <summary>
        /// Version stays 0 unless GetVersion writes it through the ref argument.
        /// </summary>
        private bool ReadVersionTransmitHandler(object args) {
            byte version = 0;
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).GetVersion(ref version);
            ((BootDeviceArgs) args).Version = version;
            return true;
        }

        /// <summary>
        /// The heartbeat is a single ping, so true means the ping was issued, not that ACK arrived.
        /// </summary>
        public override bool StartHeartBeat(object args) {
            return this.Ping(args);
        }

        public bool WriteData(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.WriteDataTransmitHandler(args);
            }
            return ret;
        }

        /// <summary>
        /// FlashAddress and WriteData must both be set on args before the call.
        /// </summary>
        private bool WriteDataTransmitHandler(object args) {
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).SetData(((BootDeviceArgs) args).FlashAddress, ((BootDeviceArgs) args).WriteData);
            return true;
        }

        public bool WritePassword(object args) {
            bool ret = false;
            if (IsInitialized) {
                ret = this.WritePasswordTransmitHandler(args);
            }
            return ret;
        }

        private bool WritePasswordTransmitHandler(object args) {
            ((BootDeviceArgs) args).Status = ((BootAdapter) this.Adapter).SetPassword(((BootDeviceArgs) args).BootPassword);
            return true;
        }
    }
}
