using LP_FieldSetup.Controls;
using LP_FieldSetup.Resources;
using LLDevice;
using Library;
using Library.Interface;
using Library.Enumeration;
using Protocol;
using Protocol.Enumerations;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Linq;

namespace LP_FieldSetup
{
    /// <summary>
    /// Static orchestrator between the views and the device. Request methods set flags on the
    /// ModelContext and call HandleState. Device methods move data between ComDevice, the shared
    /// DeviceDataModel and the user controls. Initialize must run before any other member, because
    /// Context, view and the controls stay null until then.
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Application flash runs from 0x08005000 to 0x08040000 inclusive, which is 0x3B000
        /// (241664) bytes. Only the start address of a flash is checked against this range.
        /// </summary>
        public const UInt32 MinFlashAddress = 0x08005000;       // lowest application flash address
        public const UInt32 MaxFlashAddress = 0x08040000;       // highest application flash address
        /// <summary>
        /// Data flash spans 0x2000 (8192) bytes. A flash that starts here is written without an
        /// erase.
        /// </summary>
        public const UInt32 MinDataAddress = 0x08080000;        // lowest data flash address
        public const UInt32 MaxDataAddress = 0x08082000;        // highest data flash address

        // constants
        const UInt32 NUM_RETRIES = 3;               // number of retries on read or write operation failures

        // general data objects
        static private List<RestoreItem> ExportDataList = new List<RestoreItem>();
        /// <summary>
        /// These hold the list references last passed to RequestExport and RequestStrappingExport.
        /// The export methods write whatever those lists contain when they run, not a copy taken at
        /// request time.
        /// </summary>
        static private List<StrappingTableEntry> ExportStrappingList = new List<StrappingTableEntry>();
        static private Boolean Initialized = false;                             // initialized flag indicator
        /// <summary>
        /// The instance serves only GetController; all state and members are static.
        /// </summary>
        static private readonly Controller controller = new Controller();       // controller object
        static private DeviceDataModel dataModel = new DeviceDataModel();       // create all-encompassing datamodel
        /// <summary>
        /// Null until Initialize runs, so every Request method and HandleState depend on Initialize
        /// having been called.
        /// </summary>
        static private ModelContext Context;                                    // create schedule context object
        static private Library.Interface.IView view;                            // reference to the main information display window
        /// <summary>
        /// Every successful device read is pushed to these controls, in the order Initialize added
        /// them.
        /// </summary>
        static private List<IDataControl> dataControls = new List<IDataControl>();

        /// <summary>
        /// Set only by SetFactoryMode and never cleared.
        /// </summary>
        static private Boolean IsFactoryMode = false;

        static private PositionControl positionControl;              // USER CONTROL STRUCTURES
        static private TriggerControl triggerControl;                // USER CONTROL STRUCTURES
        static private VolumeControl volumeControl;                  // USER CONTROL STRUCTURES
        static private TemperatureControl temperatureControl;        // USER CONTROL STRUCTURES
        static private CurrentControl currentControl;                // USER CONTROL STRUCTURES
        static private SettingsControl settingsControl;              // USER CONTROL STRUCTURES
        static private SettingsConfigControl settingsConfigControl;  // USER CONTROL STRUCTURES
        static private SettingsLevelControl settingsLevelControl;    // USER CONTROL STRUCTURES
        static private SettingsSignalControl settingsSignalControl;  // USER CONTROL STRUCTURES
        static private SettingsTempControl settingsTempControl;      // USER CONTROL STRUCTURES
        static private SettingsVolumeControl settingsVolumeControl;  // USER CONTROL STRUCTURES
        static private SettingsMemoryControl settingsMemoryControl;  // USER CONTROL STRUCTURES
        static private SettingsAnalogControl settingsAnalogControl;  // USER CONTROL STRUCTURES
        static private SettingsBackupControl settingsBackupControl;  // USER CONTROL STRUCTURES
        static private StatusControl statusControl;                  // USER CONTROL STRUCTURES

        static private EventManager manager;

        // device data access
        static private Boolean IsStarted = false;

        #region PUBLIC INTERFACE METHODS
        /* GetController
         * Returns the controller instance
         */
        static public Controller GetController()
        {
            return controller;
        }

        /* Initialize
         * Initializes the orchestration module and creates all user interface controls
         */
        static public void Initialize(MainWindow element)
        {
            // Repeat calls return early, so each control is added to dataControls only once.
            if (Initialized)
            {
                return;
            }
            positionControl = PositionControl.GetControl();
            dataControls.Add(positionControl);
            triggerControl = TriggerControl.GetControl();
            dataControls.Add(triggerControl);
            volumeControl = VolumeControl.GetControl();
            dataControls.Add(volumeControl);
            temperatureControl = TemperatureControl.GetControl();
            dataControls.Add(temperatureControl);
            currentControl = CurrentControl.GetControl();
            dataControls.Add(currentControl);
            settingsControl = SettingsControl.GetControl();
            dataControls.Add(settingsControl);
            settingsConfigControl = SettingsConfigControl.GetControl();
            dataControls.Add(settingsConfigControl);
            settingsLevelControl = SettingsLevelControl.GetControl();
            dataControls.Add(settingsLevelControl);
            settingsTempControl = SettingsTempControl.GetControl();
            dataControls.Add(settingsTempControl);
            settingsVolumeControl = SettingsVolumeControl.GetControl();
            dataControls.Add(settingsVolumeControl);
            settingsSignalControl = SettingsSignalControl.GetControl();
            dataControls.Add(settingsSignalControl);
            settingsMemoryControl = SettingsMemoryControl.GetControl();
            settingsAnalogControl = SettingsAnalogControl.GetControl();
            dataControls.Add(settingsAnalogControl);
            settingsBackupControl = SettingsBackupControl.GetControl();
            dataControls.Add(settingsBackupControl);
            statusControl = StatusControl.GetControl();
            dataControls.Add(statusControl);
            //initialize configuration-based (dynamic) layouts
            settingsConfigControl.InitializeAddress((ProtocolType)AppSettings.Default.DeviceProtocol, AppSettings.Default.DeviceAddress);
            manager = EventManager.GetManager();
            view = element;
            // Context is created after the controls and before Initialized is set. HandleState
            // runs last, so the first request already has the view and every control in place.
            Context = new ModelContext();
            Initialized = true;
            HandleState();
        }

        /* Shutdown
         * Shuts down the orchestration module and all controls
         */
        static public void Shutdown()
        {
            // Shutdown and Complete are set before the device is released, so any DialogWait loop
            // ends within about a second.
            Context.Shutdown = true;           
            MessageControl.Complete = true;
            ComDevice.DeInitialize();
            positionControl.Shutdown();
            temperatureControl.Shutdown();
            volumeControl.Shutdown();
            currentControl.Shutdown();
            settingsBackupControl.Shutdown();
            // HandleState runs after the flags are set, so the context sees Shutdown on this call.
            HandleState();
        }

        /* DialogWait
         * Wait for the dialog to close or complete signal is sent
         */
        static public void DialogWait()
        {
            // Blocks the calling thread, polling once per second, so the return can lag behind
            // Complete by up to a second.
            while (!MessageControl.Complete)
            {
                // sleep for a designated amount of time
                Thread.Sleep(1000);
            }
        }
        #endregion

        #region CONTROLLER HANDLER ENTRY POINT
        /* HandleState
           Update UI and perform data methods based on request
         */
        static public void HandleState()
        {
            // Each Request method sets its flags before calling this, so the context sees them on
            // this call.
            Context.Request(null);
        }
        #endregion

        #region EVENT-DRIVEN HANDLERS
        /* GetFactoryMode
         * Gets the flag indicating whether the tool is running in factory mode */
        static public Boolean GetFactoryMode()
        {
            return IsFactoryMode;
        }

        /* SetFactoryMode
         * Sets the flag indicating whether the tool is running in factory mode */
        static public void SetFactoryMode(String arg)
        {
            // Exact, case-sensitive match. Any other argument leaves the flag as it was.
            if ("/F:1" == arg)
            {
                IsFactoryMode = true;
            }
        }

        /* RequestConfigure
         * Sets the request flag for serial port configuration   */
        static public void RequestConfigure(String port, Int32 address, ProtocolType type)
        {
            // OpenDevice later reads the port, address and type from Context.
            Context.ReqConfigure = true;
            Context.PortName = port;
            Context.Address = address;
            Context.ConnectionType = type;
            HandleState();
        }

        /* RequestShowsettings
         * Sets the request flag for displaying a user control for device settings
         */
        static public void RequestShowSettings()
        {
            Context.ReqShowSettings = true;
            HandleState();
        }


        /* RequestSettingsChange
         * Sets the request flag for a change in the device settings panel display
         */
        static public void RequestSettingsChange(SettingsType type)
        {
            Context.ReqDisplaySettings = type;
            HandleState();
        }

        /* RequestProgramUpdate
         * Sets the request flag for firmware programming
         */
        static public void RequestDeviceUpdate()
        {
            // Device operations set ReqUpdate together with their own flag. The display, boot,
            // import and export requests set only their own flag.
            Context.ReqUpdate = true;
            HandleState();
        }

        /* RequestChangeDeviceTypeToModbus
         * Sets the request flag for changing device type
         */
        static public void RequestChangeDeviceTypeToModbus()
        {
            Context.ReqUpdate = true;
            Context.ReqChangeDeviceTypeToModbus = true;
            HandleState();
        }

        /* RequestChangeDeviceTypeToDDA
         * Sets the request flag for changing device type
         */
        static public void RequestChangeDeviceTypeToDDA()
        {
            Context.ReqUpdate = true;
            Context.ReqChangeDeviceTypeToDDA = true;
            HandleState();
        }

        /* RequestChangeDeviceTypeToUSTD
         * Sets the request flag for changing device type
         */
        static public void RequestChangeDeviceTypeToUSTD()
        {
            Context.ReqUpdate = true;
            Context.ReqChangeDeviceTypeToUSTD = true;
            HandleState();
        }

        /* RequestSetDefaultValues
         * Sets the request flag for restoring default settings
         */
        static public void RequestSetDefaultValues()
        {
            Context.ReqUpdate = true;
            Context.ReqSetDefaultValues = true;
            HandleState();
        }

        /* RequestSaveFactoryValues
         * Sets the request flag for saving factory settings
         */
        static public void RequestSaveFactoryValues()
        {
            Context.ReqUpdate = true;
            Context.ReqSaveFactoryValues = true;
            HandleState();
        }

        /* RequestSetFactoryValues
         * Sets the request flag for restoring factory settings
         */
        static public void RequestSetFactoryValues()
        {
            Context.ReqUpdate = true;
            Context.ReqSetFactoryValues = true;
            HandleState();
        }

        /* RequestSetCRC
         * Sets the request flag for setting the CRC
         */
        static public void RequestSetCRC()
        {
            Context.ReqUpdate = true;
            Context.ReqSetCRC = true;
            HandleState();
        }

        /* RequestReset
         * Sets the request flag for resetting the device
         */
        static public void RequestReset()
        {
            Context.ReqUpdate = true;
            Context.ReqReset = true;
            HandleState();
        }
        /* RequestReadAllSettings
         * Sets the request flag for reading all device settings
         */
        static public void RequestReadAllSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadAllSettings = true;
            HandleState();
        }

        /* RequestWriteAllSettings
         * Sets the request flag for writing all device settings
         */
        static public void RequestWriteAllSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteAllSettings = true;
            HandleState();
        }


        /* RequestDeviceReadAnalogSettings
         * Sets the request flag for reading analog device settings
         */
        static public void RequestDeviceReadAnalogSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadAnalogSettings = true;
            HandleState();
        }

        /* RequestDeviceReadConfigSettings
         * Sets the request flag for reading configuration device settings
         */
        static public void RequestDeviceReadConfigSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadConfigSettings = true;
            HandleState();
        }

        /* RequestDeviceReadLevelSettings
         * Sets the request flag for reading level device settings
         */
        static public void RequestDeviceReadLevelSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadLevelSettings = true;
            HandleState();
        }


        /* RequestDeviceReadSignalSettings
         * Sets the request flag for reading signal device settings
         */
        static public void RequestDeviceReadSignalSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadSignalSettings = true;
            HandleState();
        }


        /* RequestDeviceReadTempSettings
         * Sets the request flag for reading temperature device settings
         */
        static public void RequestDeviceReadTempSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadTempSettings = true;
            HandleState();
        }

        /* RequestDeviceReadVolumeSettings
         * Sets the request flag for reading volume device settings
         */
        static public void RequestDeviceReadVolumeSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqReadVolumeSettings = true;
            HandleState();
        }

        /* RequestDeviceWriteAnalogSettings
         * Sets the request flag for writing analog device settings
         */
        static public void RequestDeviceWriteAnalogSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteAnalogSettings = true;
            HandleState();
        }


        /* RequestDeviceWriteConfigSettings
         * Sets the request flag for writing configuration device settings
         */
        static public void RequestDeviceWriteConfigSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteConfigSettings = true;
            HandleState();
        }


        /* RequestDeviceWriteLevelSettings
         * Sets the request flag for writing level device settings
         */
        static public void RequestDeviceWriteLevelSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteLevelSettings = true;
            HandleState();
        }


        /* RequestDeviceWriteSignalSettings
         * Sets the request flag for writing signal device settings
         */
        static public void RequestDeviceWriteSignalSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteSignalSettings = true;
            HandleState();
        }


        /* RequestDeviceWriteTempSettings
         * Sets the request flag for writing temperature device settings
         */
        static public void RequestDeviceWriteTempSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteTempSettings = true;
            HandleState();
        }

        /* RequestDeviceWriteVolumeSettings
         * Sets the request flag for writing volume device settings
         */
        static public void RequestDeviceWriteVolumeSettings()
        {
            Context.ReqUpdate = true;
            Context.ReqWriteVolumeSettings = true;
            HandleState();
        }

        /* RequestExport
         * Set the request flag for designated backup settings
         */
        static public void RequestExport(List<RestoreItem> list)
        {
            // Only the reference is stored, so later changes to the caller's list appear in the
            // exported file.
            ExportDataList = list;
            Context.ReqExport = true;
            HandleState();
        }

        /* RequestImport
         * Set the request flag for overwrite backup settings
         */
        static public void RequestImport()
        {
            Context.ReqImport = true;
            HandleState();
        }

        /* RequestBootBack
         * Set the request flag for bootloading back
         */
        static public void RequestBootBack()
        {
            Context.ReqFlashBack = true;
            HandleState();
        }
        /* RequestBootNext
         * Set the request flag for bootloading next
         */
        static public void RequestBootNext()
        {
            Context.ReqFlashNext = true;
            HandleState();
        }
        /* RequestBootCancel
         * Set the request flag for cancelling bootloading
         */
        static public void RequestBootCancel()
        {
            Context.ReqFlashCancel = true;
            HandleState();
        }

        /* RequestBootAuthentication
         * Set the request flag for bootloading next and authentication
         */
        static public void RequestBootAuthentication(UInt32 password)
        {
            // The password is stored before RequestBootNext calls HandleState, so the next boot
            // step can use it.
            Context.BootPassword = password;
            RequestBootNext();
        }

        /* RequestBootFlash
         * Set the request flag for bootloading next and file flash
         */
        static public void RequestBootFlash(String path, UInt32 address)
        {
            // Path and start address are stored before HandleState runs; BootFlash reads both from
            // Context.
            Context.BootFilePath = path;
            Context.BootAddress = address;
            RequestBootNext();
        }

        /* RequestStrappingImport
         * Set the request flag for strapping table import
         */
        static public void RequestStrappingImport()
        {
            Context.ReqStrappingImport = true;
            HandleState();
        }

        /* RequestStrappingExport
         * Set the request flag for strapping table export
         */
        static public void RequestStrappingExport(List<StrappingTableEntry> list)
        {
            ExportStrappingList = list;
            Context.ReqStrappingExport = true;
            HandleState();
        }

        /* IsCommError
         * Indicates if there is a communication error
         */
        static public Boolean IsCommError()
        {
            return false;
        }
        #endregion

        #region FILE I/O SUPPORT
        /*
         * ExportSettings
         *      Exports control backup data
         */
        static public Boolean ExportSettings(String path)
        {
            return FileManager.SaveRestorationFile(path, ExportDataList);
        }

        /*
         * ExportStrappingSettings
         *      Exports strapping table data
         */
        static public Boolean ExportStrappingSettings(String path)
        {
            return FileManager.ExportStrappingTableFile(path, ExportStrappingList);
        }

        /*
         * ImportSettings
         *      Imports control settings data
         */
        static public Boolean ImportSettings(String path)
        {
            List<RestoreItem> list = FileManager.ImportRestorationFile(path);
            // Always returns true. The imported list goes straight to the backup control.
            settingsBackupControl.ImportData(list);
            return true;
        }

        /*
         * ImportStrappingTable
         *      Imports control settings data strapping table
         */
        static public Boolean ImportStrappingTable(String path)
        {
            List<StrappingTableEntry> list = FileManager.ImportStrappingTableFile(path);
            settingsVolumeControl.ImportData(list);
            return true;
        }
        #endregion

        #region ASYNCHRONOUS IO METHODS (RUNS ON DEDICATED DEVICE THREAD)
        // MODBUS REGISTERS 

        static public void ChangeDeviceTypeToModbus()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = ('0');
            // The char literal converts implicitly to its character code, so 48 is written here;
            // '1' gives 49 and '3' gives 51.
            ComDevice.WriteGaugeType(ref writeValue, 5000);
        }

        static public void ChangeDeviceTypeToDDA()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = ('1');
            ComDevice.WriteGaugeType(ref writeValue, 5000);
        }

        static public void ChangeDeviceTypeToUSTD()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = (float)('3');
            ComDevice.WriteGaugeType(ref writeValue, 5000);
        }

        static public void SetDefaultValues()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = 0;
            ComDevice.WriteDefault(ref writeValue, 5000);
        }

        static public void SaveFactoryValues()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = 0;
            ComDevice.WriteBackup(ref writeValue, 5000);
        }

        static public void SetFactoryValues()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = 0;
            ComDevice.WriteRestore(ref writeValue, 5000);
        }

        static public void SetCRC()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = 0;
            ComDevice.WriteCRC(ref writeValue, 5000);
        }

        static public void ResetDevice()
        {
            // Write value (value read will have whole number part for the type)
            Single writeValue = 0;
            ComDevice.WriteReboot(ref writeValue, 5000);
        }
        #endregion

        #region DEVICE DATA ACCESS

        /*
         * GetSerialPorts
         *      Returns an array of port names on the machine (if communication is initialized)
         */
        static public String[] GetSerialPorts()
        {
            if (false == Initialized)
            {
                // Returns null, not an empty array, before Initialize, so callers must check for
                // null.
                return null;
            }
            return SerialPort.GetPortNames();
        }

        /*
         * IsDeviceAlive
         *      Detects if the firmware is running which is indicative of whether the port is correct
         */
        static public Boolean IsDeviceAlive()
        {
            return ComDevice.IsAlive();
        }

        /*
         * SetDeviceAddress
         *      Sets the device address on the serial port
         */
        static public void SetDeviceAddress(Int32 address)
        {
            ComDevice.SetAddress(address);
        }

        /*
         * LearnDevice
         *      Retrieves all settings from the gauge
         */
        static public void LearnDevice()
        {
            // Program mode is entered before any settings read, with a 200 ms pause between
            // groups. The strapping table is read here but not in ReadAllSettings.
            EnterProgramMode();
            Thread.Sleep(200);
            ReadAnalog();
            Thread.Sleep(200);
            ReadConfiguration();
            Thread.Sleep(200);
            ReadLevel();
            Thread.Sleep(200);
            ReadSignal();
            Thread.Sleep(200);
            ReadTempSettings();
            Thread.Sleep(200);
            ReadVolumeSettings();
            Thread.Sleep(200);
            ReadVolumeStrappingTable();
            Thread.Sleep(200);
            // Runs last so the monitoring controls initialize from the configuration just read.
            InitializeControls();
        }

        /* InitializeControls
         * Populates control data once configuration is acquired
         */
        static public void InitializeControls()
        {
            positionControl.Initialize();
            triggerControl.Initialize();
            volumeControl.Initialize();
            temperatureControl.Initialize();
            // Only the settings control takes the connection type here.
            settingsControl.Initialize(Context.ConnectionType);
        }

        /*
         * StartDevice
         *      Start continuous reads of the device
         */
        static public void StartDevice()
        {
            if (!IsStarted)
            {
                // The continuous reader is bound by ref to the shared data model fields, the same
                // structs the single reads fill.
                ComDevice.InitializeContinuous(
                    ref dataModel.positionData,
                    ref dataModel.temperatureData,
                    ref dataModel.volumeData,
                    ref dataModel.currentData,
                    ref dataModel.faultData,
                    ref dataModel.alarmData
                    );
                ComDevice.ContinuousReadSetRate(500);   // set rate before continuous start
                ComDevice.ContinuousReadStart();
                IsStarted = true;
                // Labels are chosen only when reading starts. A later change of
                // workingGaugeArraySize takes effect only after StopDevice and another
                // StartDevice.
                if (Context.workingGaugeArraySize == 1)
                {
                    positionControl.DisableLabels();
                    temperatureControl.DisableLabels();
                    volumeControl.DisableLabels();
                }
                else
                {
                    positionControl.EnableLabels();
                    temperatureControl.EnableLabels();
                    volumeControl.EnableLabels();
                }
            }
        }

        /*
         * StopDevice
         *      Stop continuous reads of the device
         */
        static public void StopDevice()
        {
            if (IsStarted)
            {
                ComDevice.ContinuousReadStop();
                // Clearing the flag lets the next StartDevice rebind and restart continuous reads.
                IsStarted = false;
            }
        }

        /*
         * EnterProgramMode
         *      Place the device in programming mode
         */
        static public void EnterProgramMode()
        {
            ComDevice.EnterProgramMode();
        }

        /*
         * ExitProgramMode
         *      Exit programming mode at the device
         */
        static public void ExitProgramMode()
        {
            ComDevice.ExitProgramMode();
        }

        /*
         * ReadPosition
         *      Get the device position data
         */
        static public Boolean ReadPosition()
        {

            // read position
            Boolean blSuccess = ComDevice.ReadPositionData(ref dataModel.positionData);


            // Controls are updated only on success; a failed read leaves them showing their
            // previous values.
            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetPositionData(ref dataModel.positionData));
                
            }

            return blSuccess;
        }

        /*
         * ReadTemperature
         *      Get the device temperature data
         */
        static public Boolean ReadTemperature()
        {

            // read temperature
            Boolean blSuccess = ComDevice.ReadTemperatureData(ref dataModel.temperatureData);

            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetTemperatureData(ref dataModel.temperatureData));
                // Temperature, configuration, volume settings and strapping table reads also pass
                // their data to the context.
                Context.SetTemperatureData(ref dataModel.temperatureData);
            }

            return blSuccess;
        }

        /*
         * ReadCurrent
         *      Get the device current data
         */
        static public Boolean ReadCurrent()
        {

            // read current data
            Boolean blSuccess = ComDevice.ReadCurrentData(ref dataModel.currentData);


            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetCurrentData(ref dataModel.currentData));
            }

            return blSuccess;
        }

        /*
         * ReadVolume
         *      Get the device volume data
         */
        static public Boolean ReadVolume()
        {
            // read volume data
            Boolean blSuccess = ComDevice.ReadVolumeData(ref dataModel.volumeData);



            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetVolumeData(ref dataModel.volumeData));
            }

            return blSuccess;
        }

        /*
         * ReadFault
         *      Get the device fault data
         */
        static public Boolean ReadFault()
        {

            // read fault
            Boolean blSuccess = ComDevice.ReadFaults(ref dataModel.faultData);


            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetFaultData(ref dataModel.faultData));
            }

            return blSuccess;
        }

        /*
         * ReadAlarm
         *      Get the device alarm data
         */
        static public Boolean ReadAlarm()
        {

            // read alarm
            Boolean blSuccess = ComDevice.ReadAlarms(ref dataModel.alarmData);


            if (blSuccess)
            {
                dataControls.ForEach((c) => c.SetAlarmData(ref dataModel.alarmData));
            }

            return blSuccess;
        }

        /*
         * ReadAllSettings
         *      Get all device settings
         */
        static public void ReadAllSettings()
        {
            // These reads run back to back, without entering program mode and without reading the
            // strapping table. Each reader still pauses 200 ms after a success.
            ReadAnalog();
            ReadConfiguration();
            ReadLevel();
            ReadSignal();
            ReadTempSettings();
            ReadVolumeSettings();
        }

        /*
         * WriteAllSettings
         *      Set all device settings
         */
        static public void WriteAllSettings()
        {
            // level - metric first
            settingsBackupControl.GetLevelData(ref dataModel.levelData);
            // Level, temperature and volume are sent here with WriteUnits 1, before the analog and
            // configuration writes. They are sent again with WriteUnits 0 afterwards, so each of
            // these groups goes out twice.
            dataModel.levelData.WriteUnits = 1;
            ComDevice.WriteLevelData(ref dataModel.levelData);
            // temp - metric first
            settingsBackupControl.GetTempSettingsData(ref dataModel.tempSettingsData);
            dataModel.tempSettingsData.WriteUnits = 1;
            ComDevice.WriteTempSettingsData(ref dataModel.tempSettingsData);
            // volume - metric first
            settingsBackupControl.GetVolumeConfigData(ref dataModel.volumeConfigData);
            dataModel.volumeConfigData.WriteUnits = 1;
            ComDevice.WriteVolumeConfigData(ref dataModel.volumeConfigData);

            // analog data - analog settings before configuration
            settingsBackupControl.GetCurrentConfigData(ref dataModel.currentConfigData);
            // Each write in this method is attempted once. The read that follows refreshes
            // dataModel and every control in dataControls, settingsBackupControl included, before
            // the next group is taken from it.
            ComDevice.WriteCurrentConfigData(ref dataModel.currentConfigData);
            ReadAnalog();
            // configuration
            settingsBackupControl.GetConfigurationData(ref dataModel.configurationData);
            ComDevice.WriteConfigurationData(ref dataModel.configurationData);
            ReadConfiguration();
            // level - info imperial next - separated during configuration switch
            settingsBackupControl.GetLevelData(ref dataModel.levelData);
            dataModel.levelData.WriteUnits = 0;
            // Only this second level write sets WriteOffsets, and it sets it to 7.
            dataModel.levelData.WriteOffsets = 7;
            ComDevice.WriteLevelData(ref dataModel.levelData);
            ReadLevel();
            // signal
            settingsBackupControl.GetSignalData(ref dataModel.signalData);
            ComDevice.WriteSignalData(ref dataModel.signalData);
            ReadSignal();
            // temp
            settingsBackupControl.GetTempSettingsData(ref dataModel.tempSettingsData);
            dataModel.tempSettingsData.WriteUnits = 0;
            ComDevice.WriteTempSettingsData(ref dataModel.tempSettingsData);
            ReadTempSettings();
            // volume
            settingsBackupControl.GetVolumeConfigData(ref dataModel.volumeConfigData);
            dataModel.volumeConfigData.WriteUnits = 0; ;
            ComDevice.WriteVolumeConfigData(ref dataModel.volumeConfigData);
            ReadVolumeSettings();
        }

        /*
         * ReadAnalog
         *      Read analog settings data
         */
        static public Boolean ReadAnalog()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            // At most NUM_RETRIES attempts: retries is compared before it is incremented, so with
            // 3 the reads for retries 0, 1 and 2 run. The 200 ms pause follows a success only, so
            // a failed attempt retries at once.
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read analog configuration data
                blRet = ComDevice.ReadCurrentConfigData(ref dataModel.currentConfigData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetCurrentConfigData(ref dataModel.currentConfigData));
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteAnalog
         *      Write analog settings data
         */
        static public Boolean WriteAnalog()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            // The values come from the analog settings control, not from the device.
            settingsAnalogControl.GetCurrentConfigData(ref dataModel.currentConfigData);
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                blRet = ComDevice.WriteCurrentConfigData(ref dataModel.currentConfigData);
                Thread.Sleep(200);
            }
            // Read-back runs whether or not the write succeeded, so the controls show the device's
            // values. The return value reports the write alone.
            ReadAnalog();
            return blRet;
        }

        /*
         * GetLevelData
         *          Get the level data
         *      Return:
         *          levelData - level data configuration
         */
        static public LevelData GetLevelData()
        {
            // Overwrites the shared level data with the control's values, replacing what the last
            // device read stored.
            settingsLevelControl.GetLevelData(ref dataModel.levelData);
            return dataModel.levelData;
        }

        /* GetPositionData
         *          Returns the position data
         *      Return:
         *          positionData - position data configuration
         */
        static public PositionData GetPositionData()
        {
            return dataModel.positionData;
        }

        /* GetDeviceConfiguration
         * Get the current device configuration
         */
        static public DeviceConfiguration GetDeviceConfiguration()
        {
            // Builds a new object on each call from the last configuration read or written.
            return new DeviceConfiguration(dataModel.configurationData.Configuration);
        }

        /*
         * ReadConfiguration
         *      Read configuration settings data
         */
        static public Boolean ReadConfiguration()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read configuration data
                blRet = ComDevice.ReadConfigurationData(ref dataModel.configurationData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetConfigurationData(ref dataModel.configurationData));
                    Context.SetConfigurationData(ref dataModel.configurationData);
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteConfiguration
         *      Write configuration settings data
         */
        static public Boolean WriteConfiguration()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            settingsConfigControl.GetConfigurationData(ref dataModel.configurationData);
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                blRet = ComDevice.WriteConfigurationData(ref dataModel.configurationData);
                Thread.Sleep(200);
            }
            // The read-back also passes the device's configuration to the context.
            ReadConfiguration();
            return blRet;
        }

        /*
         * ReadLevel
         *      Read the level settings
         */
        static public Boolean ReadLevel()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read level data
                blRet = ComDevice.ReadLevelData(ref dataModel.levelData);

                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetLevelData(ref dataModel.levelData));
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteLevel
         *      Write the level settings
         */
        static public Boolean WriteLevel()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            settingsLevelControl.GetLevelData(ref dataModel.levelData);
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                // No pause follows each attempt in this loop.
                blRet = ComDevice.WriteLevelData(ref dataModel.levelData);
            }
            ReadLevel();
            return blRet;
        }

        /*
         * ReadSignal
         *      Read the signal settings
         */
        static public Boolean ReadSignal()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read signal data
                blRet = ComDevice.ReadSignalData(ref dataModel.signalData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetSignalData(ref dataModel.signalData));
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteSignal
         *      Write the signal settings
         */
        static public Boolean WriteSignal()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            settingsSignalControl.GetSignalData(ref dataModel.signalData);
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                blRet = ComDevice.WriteSignalData(ref dataModel.signalData);
                Thread.Sleep(200);
            }
            ReadSignal();
            return blRet;
        }

        /*
         * ReadTempSettings
         *      Read the temperature settings
         */
        static public Boolean ReadTempSettings()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read temperature settings data
                blRet = ComDevice.ReadTempSettingsData(ref dataModel.tempSettingsData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetTempSettingsData(ref dataModel.tempSettingsData));
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteTempSettings
         *      Write the temperature settings
         */
        static public Boolean WriteTempSettings()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            settingsTempControl.GetTempSettingsData(ref dataModel.tempSettingsData);
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                blRet = ComDevice.WriteTempSettingsData(ref dataModel.tempSettingsData);
                Thread.Sleep(200);
            }
            ReadTempSettings();
            return blRet;
        }

        /*
         * ReadVolumeSettings
         *      Read the volume settings
         */
        static public Boolean ReadVolumeSettings()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read volume configuration data
                blRet = ComDevice.ReadVolumeConfigData(ref dataModel.volumeConfigData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetVolumeConfigData(ref dataModel.volumeConfigData));
                    Context.SetVolumeConfigData(ref dataModel.volumeConfigData);
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteVolumeSettings
         *      Write the volume settings
         */
        static public Boolean WriteVolumeSettings()
        {
            Boolean blRet = false;
            UInt32 retries = 0;
            // Taken from the control before the volume data, then passed on to the strapping table
            // write.
            Boolean blStrapUpdate = settingsVolumeControl.GetWriteStrappingTable();

            settingsVolumeControl.GetVolumeConfigData(ref dataModel.volumeConfigData);
            // The strapping table is written only when WriteUnits is 0, and before the volume
            // configuration.
            if(dataModel.volumeConfigData.WriteUnits == 0)
            {
                WriteVolumeStrappingTable(blStrapUpdate);
            }
            while (!blRet && retries++ < NUM_RETRIES)
            {
                blRet = ComDevice.WriteVolumeConfigData(ref dataModel.volumeConfigData);
                Thread.Sleep(200);
            } 
            ReadVolumeSettings();
            
            return blRet;
        }

        /*
         * ReadVolumeStrappingTable
         *      Read the volume settings Strapping Table
         */
        static public Boolean ReadVolumeStrappingTable()
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            while (!blRet && retries++ < NUM_RETRIES)
            {
                // read strapping table data
                blRet = ComDevice.ReadVolumeStrappingTableData(ref dataModel.volumeStrappingTableData);


                if (blRet)
                {
                    dataControls.ForEach((c) => c.SetVolumeStrappingTableData(ref dataModel.volumeStrappingTableData));
                    Context.SetVolumeStrappingTableData(ref dataModel.volumeStrappingTableData);
                    Thread.Sleep(200);
                }
            }
            return blRet;
        }

        /*
         * WriteVolumeStrappingTable
         *      Write the volume settings Strapping Table
         */
        static public Boolean WriteVolumeStrappingTable(bool strapUpdate)
        {

            Boolean blRet = false;
            UInt32 retries = 0;
            settingsVolumeControl.GetVolumeStrappingTableData(ref dataModel.volumeStrappingTableData);
            // WriteTable is set to 1 only on request; otherwise it keeps whatever value the
            // control supplied.
            if(strapUpdate)
            {
                dataModel.volumeStrappingTableData.WriteTable = 1;
            }
            while (!blRet && retries++ < NUM_RETRIES)                       // write
            {
                blRet = ComDevice.WriteVolumeStrappingTableData(ref dataModel.volumeStrappingTableData);
                Thread.Sleep(200);
            }
            ReadVolumeStrappingTable();
            return blRet;
        }
        #endregion
        #region PROCESS
        static public void PushProcess(ProgramEvent p)
        {
            EventManager.PushProcess(p);
        }
        #endregion

        #region DEVICE METHODS
        /*
         * OpenDevice
         *      Open a device based on the protocol type
         */
        static public Boolean OpenDevice(Protocol.Enumerations.ProtocolType type)
        {
            LLDevice.DeviceProtocol dataLinkProtocol;
            // Demo, DDA, Modbus, USTD, HART and SIL map to their own link protocols. Any other
            // type opens the default link and is recorded as Boot.
            if (ProtocolType.Demo.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3ACS;
                Context.ConnectionType = type;
            }
            else if (ProtocolType.DDA.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3AAS;
                Context.ConnectionType = type;
            }
            else if (ProtocolType.Modbus.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3MBS;
                Context.ConnectionType = type;
            }
            else if (ProtocolType.USTD.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3ACSTCP;
                Context.ConnectionType = type;
            }
            else if (ProtocolType.HART.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3B02S;
                Context.ConnectionType = type;
            }
            else if (ProtocolType.SIL.Equals(type))
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.LP3B07S;
                Context.ConnectionType = type;
            }
            else
            {
                dataLinkProtocol = LLDevice.DeviceProtocol.DEFAULT;
                Context.ConnectionType = ProtocolType.Boot;
            }
            // Controls are reconfigured for the connection type before the link opens, so their
            // layout changes even when ComDevice.Initialize fails. Control addresses come from
            // AppSettings, while the link uses Context.Address.
            settingsConfigControl.InitializeAddress(Context.ConnectionType, AppSettings.Default.DeviceAddress);
            settingsBackupControl.InitializeAddress(AppSettings.Default.DeviceAddress);
            statusControl.InitializeControls(Context.ConnectionType);
            settingsLevelControl.InitializeControls(Context.ConnectionType);
            settingsTempControl.InitializeControls(Context.ConnectionType);
            settingsConfigControl.InitializeControls(Context.ConnectionType);
            settingsSignalControl.InitializeControls(Context.ConnectionType);
            settingsMemoryControl.InitializeControls(Context.ConnectionType);
            settingsBackupControl.InitializeControls(Context.ConnectionType);
            settingsControl.InitializeControls(Context.ConnectionType);
            triggerControl.InitializeControls(Context.ConnectionType);            temperatureControl.InitializeControls(Context.ConnectionType);
            settingsAnalogControl.InitializeControls(Context.ConnectionType);
            // Port and address come from the last RequestConfigure.
            return ComDevice.Initialize(dataLinkProtocol, Context.PortName, Context.Address);
        }

        /*
         * CloseDevice
         *      Close connection to a device
         */
        static public void CloseDevice()
        {
            ComDevice.DeInitialize();
        }

        /*
         * BootAuthenticate
         *      Write authenticaiton for the boot program
         */
        static public Boolean BootAuthenticate(UInt32 password)
        {
            // Uses a timeout of 1000, shorter than the 5000 passed by the other boot and command
            // writes.
            return ComDevice.WritePassword(password, 1000);
        }

        /*
         * BootFlash
         *      Flash the loaded file
         */
        static public Boolean BootFlash()
        {
            Boolean success = false;
            Boolean adequate = false;

            // The whole file is loaded, then copied into a list that is consumed from the front.
            Byte[] bytes = FileManager.GetFileBytes(Context.BootFilePath);
            List<Byte> data = bytes.ToList();
            UInt32 address = Context.BootAddress;
            Int32 size = data.Count;
            DateTime startTime = DateTime.Now;
            // Only the start address is checked against the two ranges.
            if (IsValidApplicationAddress(address) || IsValidDataAddress(address))
            {
                // Application flash is erased before writing; data flash is written without an
                // erase.
                if (IsValidApplicationAddress(address))
                {
                    view.SetBootOperation(AppSettings.Default.BootEraseString);
                   
                    adequate = ComDevice.EraseApplication(5000);
                }
                else
                {
                    adequate = true;
                }
                if (adequate)
                {
                    view.SetBootFileSize(size);
                    view.SetBootOperation(AppSettings.Default.BootFlashStartString);
                    // Writes 128-byte chunks until the data runs out, a write fails, or
                    // Context.IsFlashing is cleared, so a cancel takes effect between chunks.
                    // Example: a 300-byte file at 0x08005000 goes out as 128 bytes at 0x08005000,
                    // 128 bytes at 0x08005080 and 44 bytes at 0x08005100.
                    while (data.Count > 0 && Context.IsFlashing && adequate)
                    {
                        if (data.Count > 128)
                        {
                            bytes = data.GetRange(0, 128).ToArray();
                            data.RemoveRange(0, 128);
                        }
                        else
                        {
                            bytes = data.ToArray();
                            data.RemoveRange(0, data.Count);
                        }
                        view.SetBootOperation("Writing to address " + address.ToString("X") + ".");
                        view.SetBootStatus(size, data.Count);
                        view.SetBootTime(DateTime.Now.Subtract(startTime));
                        // Progress counts bytes taken from the list before they are written. After
                        // the first chunk of a 300-byte file this gives (300 - 172) / 300 * 100 =
                        // 42.7.
                        view.SetBootProgress(((Double)(size - data.Count) / (Double)size) * 100.0);
                        adequate = ComDevice.WriteData(address, ref bytes, (UInt32)bytes.Length, 5000); 
                        address += (UInt32)bytes.Length;
                    }
                    // Cancel is tested first, so a cancel that coincides with a failed write is
                    // reported as cancelled. An empty file skips the loop and, unless flashing was
                    // cancelled, is reported as successful.
                    if (!Context.IsFlashing)
                    {
                        view.SetBootOperation("Flash cancelled.");
                    }
                    else if (adequate)
                    {
                        view.SetBootOperation("Flash successful.");
                        success = true;
                    }
                    else
                    {
                        view.SetBootOperation("Flash failed.");
                    }
                }
            }
            return success;
        }

        /*
         * IsValidApplicationAddress
         *      Checks if the address is a valid and within the
         *      data range of the flash address
         */
        static private Boolean IsValidApplicationAddress(UInt32 address)
        {
            Boolean success = false;
            // Both bounds are inclusive: 0x08040000 passes and 0x08040001 fails.
            if (address >= MinFlashAddress && address <= MaxFlashAddress)
            {
                success = true;
            }
            return success;
        }

        /*
         * IsValidDataAddress
         *      Checks if the address is a valid and within the
         *      data range of the data flash address
         */
        static private Boolean IsValidDataAddress(UInt32 address)
        {
            Boolean success = false;
            if (address >= MinDataAddress && address <= MaxDataAddress)
            {
                success = true;
            }
            return success;
        }
        #endregion

        // VIEW INTERFACE

        #region VIEW INTERFACE
        /*
         * UpdateView
         *      Update the user interface view
         */
        static public void UpdateView()
        {
            // Requires Initialize, since view and Context are used directly.
            view.ShowRunningState(Context.IsRunning);
            if (Context.IsSettingsShown)
            {
                view.ShowSettings();
            }
            else
            {
                view.HideSettingsPanel();
            }

            // Position is always shown. The analog service is shown only for HART and SIL
            // connections.
            view.ShowServiceState(true, Context.Configuration.TemperatureEnabled, Context.Configuration.VolumeEnabled, (Context.ConnectionType == ProtocolType.HART || Context.ConnectionType == ProtocolType.SIL) ? true : false);
            view.ShowSettingsPanel(Context.ActiveDisplaySettings);
            view.ShowUpdate(Context.IsUpdatePending);
            // The view panel and the settings control both follow ActiveDisplaySettings, so they
            // switch together.
            settingsControl.SetVisibleControl(Context.ActiveDisplaySettings);
            ShowControls();
            // Boot controls follow the flashing flag on every view update.
            view.SetBootControls(Context.IsFlashing);
        }

        /*
         * ShowControls
         *      Show device monitoring controls
         */
        static public void ShowControls()
        {
            view.ShowControls();
        }

        /*
         * ShowPortDialog
         *      Show the port dialog control
         */
        static public void ShowPortDialog(String message)
        {
            view.ShowPortDialog(message);
        }

        /*
         * HidePortDialog
         *      Hide the port dialog control
         */
        static public void HidePortDialog()
        {
            view.HidePortDialog();
        }

        /*
         * ShowDialog
         *      Show the general message dialog control
         */
        static public void ShowDialog(String message, ModalDlgContent content = ModalDlgContent.OkOnly)
        {
            view.ShowDialog(message, content);
        }

        /*
         * HideDialog
         *      Hide the general message dialog control
         */
        static public void HideDialog()
        {
            view.HideDialog();
        }
        #endregion
    }
}
