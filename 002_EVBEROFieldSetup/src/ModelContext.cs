/*
 * Holds the shared model for the field-setup program: connection details, request and status
 * flags, and device configuration values taken from device data. It follows the State pattern
 * through the Context base: Request hands control to the current State's Handle, and the default
 * constructor starts in Unconfigured. Each Set...Data method stores a device value only when it
 * differs from the current one and passes its checks. It then marks IsConfigurationChanged and
 * calls Request, so the active state runs again with the new value.
 */
using Protocol.Enumerations;
using Library;
using Library.Enumeration;

namespace LP_FieldSetup
{
    public class ModelContext : Context
    {
        public string PortName;
        public int Address;
        public bool IsCommActive = false;
        public bool IsConfigured = false;
        public bool IsSettingsActive = false;
        public bool IsSettingsShown = false;
        public bool IsUpdatePending = false;
        public bool IsRunning = false;
        public bool IsFlashing = false;
        public bool IsSearching = false;
        public bool IsCommError = false;
        public bool ReqConfigure = false;
        public bool ReqUnconfigure = false;
        public bool ReqUpdate = false;
        public bool ReqReadAnalogSettings = false;
        public bool ReqReadConfigSettings = false;
        public bool ReqReadLevelSettings = false;
        public bool ReqReadSignalSettings = false;
        public bool ReqReadTempSettings = false;
        public bool ReqReadVolumeSettings = false;
        public bool ReqWriteAnalogSettings = false;
        public bool ReqWriteConfigSettings = false;
        public bool ReqWriteLevelSettings = false;
        public bool ReqWriteSignalSettings = false;
        public bool ReqWriteTempSettings = false;
        public bool ReqWriteVolumeSettings = false;
        public bool ReqReadAllSettings = false;
        public bool ReqWriteAllSettings = false;
        public bool ReqChangeDeviceTypeToModbus = false;
        public bool ReqChangeDeviceTypeToDDA = false;
        public bool ReqChangeDeviceTypeToUSTD = false;
        public bool ReqSetDefaultValues = false;
        public bool ReqSaveFactoryValues = false;
        public bool ReqSetFactoryValues = false;
        public bool ReqSetCRC = false;
        public bool ReqReset = false;
        public bool ReqExport = false;
        public bool ReqImport = false;
        public bool ReqFlashBack = false;
        public bool ReqFlashNext = false;
        public bool ReqFlashCancel = false;
        public bool ReqFlashStart = false;
        public bool ReqStrappingImport = false;
        public bool ReqStrappingExport = false;
        public bool Shutdown = false;
        public int SearchEnd = 0;
        public ProtocolType ConnectionType = ProtocolType.None;
        public SettingsType ReqDisplaySettings = SettingsType.None;
        public SettingsType ActiveDisplaySettings = SettingsType.None;
        public bool ReqShowSettings = false;


        /// <summary>
        /// Set to true by each Set...Data method when a value changes; nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool IsConfigurationChanged = false;
        // Device configuration variables
        public uint NumSensors = 0;
        /// <summary>
        /// Derived by EvaluateNumberMagnets from the roof, product and interface flags, so it
        /// ranges from 0 to 3.
        /// </summary>
        public uint NumMagnets = 0;
        public int workingGaugeArraySize = 1;   // gauges worked at once: one per connection

        public VolumeMode VolCalcMode = VolumeMode.INCH;

        /// <summary>
        /// Accepted only up to LLDevice.VolumeStrappingTableData.MaxEntries.
        /// </summary>
        public uint NumStrapEntries = 0;

        /// <summary>
        /// Starts from a configuration word of 0 and is replaced whole whenever the device reports
        /// a different word.
        /// </summary>
        public DeviceConfiguration Configuration = new DeviceConfiguration(0);

        public uint BootPassword = 0;
        public string BootFilePath = "";
        public uint BootAddress = 0;



        public ModelContext() : base()
        {
            this.State = new Unconfigured(this);
        }

        /// <summary>
        /// Starts in the given state instead of Unconfigured.
        /// </summary>
        public ModelContext(Library.State state) : base(state) { }

        /// <summary>
        /// Compares raw configuration words. On a change it rebuilds Configuration and recounts
        /// magnets before calling Request, so the state handler already sees the new count. The
        /// data is passed by ref but only read.
        /// </summary>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            if (Configuration.Word != data.Configuration)
            {
                IsConfigurationChanged = true;
                Configuration = new DeviceConfiguration(data.Configuration);

                EvaluateNumberMagnets();

                Request(null);
            }
        }

        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
            if (NumSensors != data.Number)
            {
                IsConfigurationChanged = true;
                NumSensors = data.Number;
                Request(null);
            }
        }

        /// <summary>
        /// Ignores a calc mode of 2 or more, so VolCalcMode only ever takes the values cast from 0
        /// or 1; an out-of-range mode leaves the mode and IsConfigurationChanged unchanged.
        /// </summary>
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
            if (VolCalcMode != (VolumeMode)data.CalcMode)
            {
                if (data.CalcMode < 2)
                {
                    IsConfigurationChanged = true;
                    VolCalcMode = (VolumeMode)data.CalcMode;
                    Request(null);
                }
            }
        }

        /// <summary>
        /// A count above MaxEntries is ignored, and the old count is kept.
        /// </summary>
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
            if (NumStrapEntries != data.Number)
            {
                if (data.Number <= LLDevice.VolumeStrappingTableData.MaxEntries)
                {
                    IsConfigurationChanged = true;
                    NumStrapEntries = data.Number;
                    
                    Request(null);
                }
            }
        }


        /// <summary>
        /// The argument is ignored; every call runs the current state's Handle with this context.
        /// </summary>
        public override void Request(object obj)
        {
            State.Handle(this);
        }

        /// <summary>
        /// Resets only the configure, update, settings-display, flashing, import and export
        /// requests; the read, write, device-type, default, factory, CRC and reset requests are
        /// left as they are.
        /// </summary>
        public void ClearFlags()
        {
            ReqConfigure = false;
            ReqUnconfigure = false;
            ReqUpdate = false;
            ReqDisplaySettings = SettingsType.None;
            ReqShowSettings = false;
            ReqFlashBack = false;
            ReqFlashCancel = false;
            ReqFlashNext = false;
            ReqFlashStart = false;
            ReqExport = false;
            ReqImport = false;
            ReqStrappingExport = false;
            ReqStrappingImport = false;
        }

        /// <summary>
        /// Counts the enabled magnet positions; for example, roof and product enabled with
        /// interface disabled gives NumMagnets = 2.
        /// </summary>
        private void EvaluateNumberMagnets()
        {
            uint numMagnets = 0;
            if (Configuration.RoofEnabled)
                numMagnets++;

            if (Configuration.ProductEnabled)
                numMagnets++;

            if (Configuration.InterfaceEnabled)
                numMagnets++;

            NumMagnets = numMagnets;
        }


    }
}
