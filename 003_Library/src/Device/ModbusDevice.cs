using System;
using System.Threading;
using Protocol.Adapter;
using Protocol.Enumerations;
using SerialPorts;
using Library.Enumeration;

namespace Protocol.Device
{
	/// <summary>
	/// The ultrasonic IOdevice class implements all the Modbus
	/// requests specified in the device's Modbus guide, it implements the
	/// following interfaces: IPosition, IConfiguration, IAlarm, ITemperature,
	/// IFault, IVolume, IMemory, IBaud.
	/// Besides the interface it implements the start device methods, that set up the
	/// device for normal operation, and settings recovery methods, used to obtain
	/// device states from other methods.
	/// </summary>
	public class ModbusDevice : Base.BaseDevice, Interface.IConfiguration, Interface.IPosition,
		Interface.IVolume, Interface.ITemperature, Interface.IFault, Interface.IAlarm, Interface.IMemory, Interface.IBaud
	{
		//----------fine tuning per device behavior on the serial port-----------------------
		private Parity[] Parities = {Parity.NONE, Parity.NONE, Parity.EVEN, Parity.EVEN, Parity.NONE, Parity.EVEN};
		/// <summary>
		/// Bauds and Parities are parallel tables read at the same SettingsIndex, giving six port
		/// settings: 0 is 4800 with no parity, 1 is 9600 none, 2 is 4800 even, 3 is 9600 even, 4 is
		/// 19200 none and 5 is 19200 even. IsAlive bounds its walk by Bauds.Length while Initialize
		/// indexes both arrays, so the two must stay the same length and in step; an entry added to
		/// one only would make Initialize throw IndexOutOfRangeException or pair a baud with the
		/// wrong parity.
		/// </summary>
		private SerialBaudRate[] Bauds = { SerialBaudRate.BR4800, SerialBaudRate.BR9600, SerialBaudRate.BR4800, 
		 SerialBaudRate.BR9600, SerialBaudRate.BR19200, SerialBaudRate.BR19200  };
		/// <summary>
		/// Index into Bauds and Parities that the next Initialize call opens the port with. It
		/// starts at 0, is assigned only by IsAlive, and survives DeInitialize, so a reconnect
		/// reuses the last setting IsAlive left here; the same index is what IsAlive stores in the
		/// BAUD_RATE field.
		/// </summary>
		private byte SettingsIndex = 0;
		//-----------------------------------------------------------------------------------

		//---------maximum number of strapping points in modbus------------------------------
		private const byte MaxStrapEntries = 200;

		//--------port and address------------
		private string DevicePort = "";

		/// <summary>
		/// Only hands the data store to the base class; no adapter exists and no port is opened
		/// until Initialize succeeds, and until then QueueMessage and WriteParameter refuse every
		/// request.
		/// </summary>
		public ModbusDevice(DataBase data) : base(data) { }

		/// <summary>
		/// Opens the port with the baud and parity at SettingsIndex and, if that works, starts the
		/// table process and queues the configuration heartbeat. When IsInitialized is already true
		/// the call changes nothing, ignores the new port and address, and returns true, so moving
		/// to another port needs DeInitialize first.
		/// </summary>
		public override bool Initialize(string port, int address)
		{
			// Created before the guard but used only for the heartbeat; its Freq is set just
			// before StartHeartBeat so the heartbeat entry carries the one second cycle frequency.
			var args = new ModbusDeviceArgs();
			if (IsInitialized == false)
			{
				// Address and port are kept on the object so IsAlive can reopen the same port at
				// each new baud setting without the caller passing them again.
				DeviceAddress = address;
				DevicePort = port;
				// Each pass through the guard builds a new adapter; DeInitialize only closes the
				// old one and does not replace it.
				Adapter = new Adapter.ModbusAdapter();
				// IsInitialized takes the open result directly, so a port that fails to open
				// leaves the object uninitialized and the next Initialize call starts over with
				// another new adapter.
				IsInitialized = Adapter.OpenComm(port, Bauds[SettingsIndex], Parities[SettingsIndex]);
				// Runs whether or not the port opened, so the data store is prepared even when the
				// open fails.
				InitializeDatabase();
				if (IsInitialized)
				{
					// IsInitialized is already true at this point, which StartHeartBeat depends
					// on: it queues through QueueMessage, and QueueMessage drops any entry while
					// IsInitialized is false.
					StartProcess();
					args.Freq = Frequency.FREQ_1S_CYCLE;
					StartHeartBeat(args);
				}
			}
			// True means the port is open and the process and heartbeat were started, either by
			// this call or by an earlier one.
			return IsInitialized;
		}

		/// <summary>
		/// Order is process first, then port, then flag; once IsInitialized is false, every Read
		/// wrapper and every Write method returns false until Initialize runs again.
		/// </summary>
		public override void DeInitialize()
		{
			StopProcess();
			Adapter.CloseComm();
			IsInitialized = false;
		}

		/// <summary>
		/// With kill true only IsRunning is cleared instead of calling StopProcess, then the port
		/// is closed and IsInitialized cleared as in the parameterless overload; with kill false it
		/// does the same as that overload.
		/// </summary>
		public override void DeInitialize(bool kill = false)
		{
			if (kill != false)
				IsRunning = false;
			else
				StopProcess();
			Adapter.CloseComm();
			IsInitialized = false;
		}

		/// <summary>
		/// This method is used for inheritance manejement on the conductor class.
		/// </summary>
		/// <returns></returns>
		public override Protocol.Device.Base.BaseDeviceArgs GetArgs()
		{
			// A fresh ModbusDeviceArgs on each call, so callers that fill it in and pass it to a
			// Read or Write method never share Value, Status or Index with another request.
			return new ModbusDeviceArgs();
		}

		/// <summary>
		/// This method launches all the Modbus commands that read all the response registers
		/// in memory, and leaves only the heartbeat cycle running.
		/// </summary>
		public override void LearnDevice()
		{
			// i receives whatever ReadNumStrapEntriesTransmitHandler leaves in args.Value, which
			// is 0 whenever the device reports more than 200 entries.
			int i = 0;
			// One args object is shared by every read below: each handler overwrites its Status
			// and Value, so a result has to be taken out of args right after the handler that
			// produced it, as is done for the strap count.
			var args = new ModbusDeviceArgs(Frequency.FREQ_0_CYCLE, null);

			// The process stays stopped for the whole pass and is restarted by the StartProcess
			// call at the end; the handlers below are called directly rather than queued, so each
			// register read finishes on this thread before the next begins.
			StopProcess();
			// Each TransmitHandler performs one ReadRegister call and then stores the result
			// through DatabaseInsert or ConfigurationInsert; a failed read only marks args
			// invalid, leaves the earlier stored value untouched, and the pass carries on with the
			// next register.
			ReadSWRevisionTransmitHandler(args);
			ReadHWRevisionTransmitHandler(args);
			ReadSerialNumberTransmitHandler(args);
			ReadConfigurationTransmitHandler(args);
			ReadTriggerLevel0TransmitHandler(args);
			ReadTriggerLevel1TransmitHandler(args);
			ReadTriggerLevel2TransmitHandler(args);
			ReadTriggerLevel3TransmitHandler(args);
			ReadGradientTransmitHandler(args);
			ReadGainTransmitHandler(args);
			ReadMinTriggerTransmitHandler(args);
			ReadSaraBlankingTransmitHandler(args);
			ReadMagnetBlankingTransmitHandler(args);
			ReadOffset0TransmitHandler(args);
			ReadOffset1TransmitHandler(args);
			ReadOffset2TransmitHandler(args);
			ReadBlankingReferenceTransmitHandler(args);
			ReadThresholdDeltaTransmitHandler(args);
			ReadThresholdPercentageTransmitHandler(args);
			ReadPositionDelta0(args);
			ReadPositionDelta1(args);
			ReadPositionDelta2(args);
			ReadNumberReadings(args);
			ReadProductTransmitHandler(args);
			ReadInterfaceTransmitHandler(args);
			ReadRoofTransmitHandler(args);
			ReadLengthUnitsTransmitHandler(args);
			ReadGOVPTransmitHandler(args);
			ReadGOVTTransmitHandler(args);
			ReadGOVITransmitHandler(args);
			ReadGOVUTransmitHandler(args);
			ReadNSVPTransmitHandler(args);
			ReadMassTransmitHandler(args);
			ReadTempCorrectionMethodTransmitHandler(args);
			ReadAPIGravityTransmitHandler(args);
			ReadWorkingCapacityTransmitHandler(args);
			ReadTECTransmitHandler(args);
			ReadDensityTransmitHandler(args);
			ReadReferenceTempTransmitHandler(args);
			ReadSphereRadiusTransmitHandler(args);
			ReadSphereOffsetTransmitHandler(args);
			ReadCalcModeTransmitHandler(args);
			ReadDensityUnitsTransmitHandler(args);
			ReadMassUnitsTransmitHandler(args);
			ReadVolumeUnitsTransmitHandler(args);
			// Must stay directly before the assignment to i: the handler puts the count, or 0 when
			// the device reports more than 200, into args.Value, and any handler run in between
			// would overwrite it.
			ReadNumStrapEntriesTransmitHandler(args);

			i = (int)args.Value;
			// Reads one position and one volume for each strap index from 0 to count - 1; a count
			// of 3 gives six reads at indices 0, 1 and 2, and a count of 0 skips the loop
			// entirely.
			for (int n = 0; n < i; n++)
			{
				// The strap handlers take their entry number from args.Index and derive both the
				// register and the DataField from it, so Index has to be set before each pair of
				// calls.
				args.Index = (uint)n;
				ReadStrapPositionTransmitHandler(args);
				ReadStrapVolumeTransmitHandler(args);
			}

			// Only sensor slots 1 to 16 are read in this pass, followed by the positions,
			// intercepts and slopes of those same sixteen slots.
			ReadTemperature1TransmitHandler(args);
			ReadTemperature2TransmitHandler(args);
			ReadTemperature3TransmitHandler(args);
			ReadTemperature4TransmitHandler(args);
			ReadTemperature5TransmitHandler(args);
			ReadTemperature6TransmitHandler(args);
			ReadTemperature7TransmitHandler(args);
			ReadTemperature8TransmitHandler(args);
			ReadTemperature9TransmitHandler(args);
			ReadTemperature10TransmitHandler(args);
			ReadTemperature11TransmitHandler(args);
			ReadTemperature12TransmitHandler(args);
			ReadTemperature13TransmitHandler(args);
			ReadTemperature14TransmitHandler(args);
			ReadTemperature15TransmitHandler(args);
			ReadTemperature16TransmitHandler(args);
			ReadTemperatureAverageTransmitHandler(args);
			ReadNumberTempAvgsTransmitHandler(args);
			ReadTempSubmergedDeltaTransmitHandler(args);
			ReadTemperatureUnits(args);
			ReadTempPosition1TransmitHandler(args);
			ReadTempPosition2TransmitHandler(args);
			ReadTempPosition3TransmitHandler(args);
			ReadTempPosition4TransmitHandler(args);
			ReadTempPosition5TransmitHandler(args);
			ReadTempPosition6TransmitHandler(args);
			ReadTempPosition7TransmitHandler(args);
			ReadTempPosition8TransmitHandler(args);
			ReadTempPosition9TransmitHandler(args);
			ReadTempPosition10TransmitHandler(args);
			ReadTempPosition11TransmitHandler(args);
			ReadTempPosition12TransmitHandler(args);
			ReadTempPosition13TransmitHandler(args);
			ReadTempPosition14TransmitHandler(args);
			ReadTempPosition15TransmitHandler(args);
			ReadTempPosition16TransmitHandler(args);
			ReadTempIntercept1TransmitHandler(args);
			ReadTempIntercept2TransmitHandler(args);
			ReadTempIntercept3TransmitHandler(args);
			ReadTempIntercept4TransmitHandler(args);
			ReadTempIntercept5TransmitHandler(args);
			ReadTempIntercept6TransmitHandler(args);
			ReadTempIntercept7TransmitHandler(args);
			ReadTempIntercept8TransmitHandler(args);
			ReadTempIntercept9TransmitHandler(args);
			ReadTempIntercept10TransmitHandler(args);
			ReadTempIntercept11TransmitHandler(args);
			ReadTempIntercept12TransmitHandler(args);
			ReadTempIntercept13TransmitHandler(args);
			ReadTempIntercept14TransmitHandler(args);
			ReadTempIntercept15TransmitHandler(args);
			ReadTempIntercept16TransmitHandler(args);
			ReadTempSlope1TransmitHandler(args);
			ReadTempSlope2TransmitHandler(args);
			ReadTempSlope3TransmitHandler(args);
			ReadTempSlope4TransmitHandler(args);
			ReadTempSlope5TransmitHandler(args);
			ReadTempSlope6TransmitHandler(args);
			ReadTempSlope7TransmitHandler(args);
			ReadTempSlope8TransmitHandler(args);
			ReadTempSlope9TransmitHandler(args);
			ReadTempSlope10TransmitHandler(args);
			ReadTempSlope11TransmitHandler(args);
			ReadTempSlope12TransmitHandler(args);
			ReadTempSlope13TransmitHandler(args);
			ReadTempSlope14TransmitHandler(args);
			ReadTempSlope15TransmitHandler(args);
			ReadTempSlope16TransmitHandler(args);
			// Fault and alarm flag words come last, followed by the high and low alarm thresholds
			// for product, interface, roof and average temperature.
			ReadFaultsTransmitHandler(args);
			ReadAlarmsTransmitHandler(args);
			ReadProductHighTransmitHandler(args);
			ReadProductLowTransmitHandler(args);
			ReadInterfaceHighTransmitHandler(args);
			ReadInterfaceLowTransmitHandler(args);
			ReadRoofHighTransmitHandler(args);
			ReadRoofLowTransmitHandler(args);
			ReadTemperatureHighTransmitHandler(args);
			ReadTemperatureLowTransmitHandler(args);
			// Restarts the process stopped at the beginning of the pass.
			StartProcess();
		}

		/// <summary>
		/// This method tests if there is a valid and operational device connected on the serial
		/// port, independently of the baud rate.
		/// </summary>
		/// <returns></returns>
		public override bool IsAlive()
		{
			// Value receives the configuration word through GetField; a nonzero word after
			// reconnecting is what counts as proof that a device answered at the current settings.
			uint Value = 0;
			bool success = false;
			// Probing always starts from index 0 (4800 baud, no parity), whatever setting was in
			// use before.
			SettingsIndex = 0;
			do
			{
				// Each attempt closes the port and reopens it with the next Bauds/Parities pair;
				// Initialize only does work when IsInitialized is false, which the preceding
				// DeInitialize guarantees.
				DeInitialize();
				// The address is narrowed to a byte before being passed on, so only its low eight
				// bits survive; an address of 300 would come back as 44.
				Initialize(DevicePort, (byte)DeviceAddress);
				// Blocks two seconds per attempt so the heartbeat that Initialize queued can read
				// the configuration register into the store before it is checked; when no setting
				// works the method blocks about twelve seconds over six attempts.
				Thread.Sleep(2000);
				// Both a successful read from the store and a nonzero value are required; a zero
				// configuration word counts as no device, and the loop moves on to the next index.
				if (GetField(DataField.CONFIGURATION, ref Value) == true && Value != 0)
				{
					success = true;
					// Stores the winning table index, not the baud rate itself: a device found at
					// index 3 records 3, which stands for 9600 baud with even parity.
					Data.Update(DataField.BAUD_RATE, SettingsIndex, DataStatus.Valid, 0);
				}
				else
					SettingsIndex++;
			}
			while (SettingsIndex < this.Bauds.Length && success == false );
			// When every setting fails the index goes back to 0 so the next Initialize starts from
			// the first entry; the last Initialize inside the loop used the final table entry.
			if (success == false)
				SettingsIndex = 0;
				
			// True once a configuration read succeeded; the port then stays open at the working
			// setting with the heartbeat queued.
			return success;
		}

		/// <summary>
		/// The heartbeat is a queued ReadConfigurationTransmitHandler, so it also keeps the
		/// configuration flags in the store current; args must be a ModbusDeviceArgs because
		/// QueueMessage casts it to BaseDeviceArgs and the handler casts it to ModbusDeviceArgs.
		/// </summary>
		public override bool StartHeartBeat(object args)
		{
			return QueueMessage(args, ReadConfigurationTransmitHandler);
		}

		#region /*Program and Factory Mode*/
		/// <summary>
		/// Writes the program-mode key to REG_BEGIN_FACTORY_PROGRAM; WriteParameter runs on the
		/// calling thread, so args.Status already holds the last attempt's result when the check
		/// below runs.
		/// </summary>
		public override bool EnterProgramMode()
		{
			bool success = false;
			ModbusDeviceArgs args = new ModbusDeviceArgs();
			args.Value = 0x474F5250; // "GORP"
			// WriteParameter never reads Freq, so this setting has no effect on the write itself.
			args.Freq = Frequency.FREQ_0_CYCLE;
			// Passes LAST_FIELD, so no real store field is updated; up to ten attempts are made
			// before giving up.
			WriteProgramMode(args);
			// Success is judged from the final attempt only; failed attempts that were later
			// retried successfully do not matter.
			if (args.Status == ModbusStatus.MODBUS_ERR_NONE)
				success = true;
			return success;
		}

		/// <summary>
		/// Same sequence as EnterProgramMode, with the factory-mode key written to
		/// REG_BEGIN_FACTORY_MODE instead.
		/// </summary>
		public override bool EnterFactoryMode()
		{
			bool success = false;
			ModbusDeviceArgs args = new ModbusDeviceArgs();
			args.Value = 0x2153544D; // "!STM"
			args.Freq = Frequency.FREQ_0_CYCLE;
			WriteFactoryMode(args);
			if (args.Status == ModbusStatus.MODBUS_ERR_NONE)
				success = true;
			return success;
		}

		/// <summary>
		/// Leaving program mode is two writes in a fixed order: first a write to REG_EEPROM_RESET
		/// through WriteCRC, then the program-mode key to REG_END_FACTORY_PROGRAM.
		/// </summary>
		public override bool ExitProgramMode()
		{
			bool success = false;
			ModbusDeviceArgs args = new ModbusDeviceArgs();
			args.Freq = Frequency.FREQ_0_CYCLE;
			// The CRC write sends whatever Value a newly built ModbusDeviceArgs carries, and its
			// outcome is not checked; only the second write decides the return value.
			WriteCRC(args);
			// A fresh args object is used so the CRC write's Status and Value cannot carry over
			// into the exit request.
			args = new ModbusDeviceArgs();
			args.Value = 0x474F5250; // "GORP"
			args.Freq = Frequency.FREQ_0_CYCLE;
			// Same key value as EnterProgramMode, written this time to the end-of-program
			// register.
			WriteExitProgramMode(args);
			if (args.Status == ModbusStatus.MODBUS_ERR_NONE)
				success = true;
			return success;
		}
		#endregion
		#region /*Header*/
		/// <summary>
		/// Public read wrappers like this one never touch the port: they only add a table entry
		/// pairing args with the private handler, and return false without queuing when the device
		/// is not initialized. The read result arrives later, through args and the data store.
		/// </summary>
		public bool ReadSWRevision(object args) { return QueueMessage(args, ReadSWRevisionTransmitHandler); }
		/// <summary>
		/// Pattern shared by every single-register read handler below: one ReadRegister call at the
		/// current DeviceAddress, Status and the 32-bit value copied into args, then DatabaseInsert
		/// stores it under one DataField and signals completion.
		/// </summary>
		private bool ReadSWRevisionTransmitHandler(object args)
		{
			// Starting at 0 means args.Value is 0 after a read that leaves value untouched;
			// DatabaseInsert only stores it when Status is MODBUS_ERR_NONE.
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SOFTWARE_REV_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			// Returns true only when the read succeeded and the store was updated.
			return DatabaseInsert(DataField.SW_REVISION, (ModbusDeviceArgs)args);
		}

		public bool ReadHWRevision(object args) { return QueueMessage(args, ReadHWRevisionTransmitHandler); }
		private bool ReadHWRevisionTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_HARDWARE_REV_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.HW_REVISION, (ModbusDeviceArgs)args);
		}

		public bool ReadSerialNumber(object args) { return QueueMessage(args, ReadSerialNumberTransmitHandler); }
		private bool ReadSerialNumberTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SERIAL_NUM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.SERIAL_NUM, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The heartbeat and IsAlive both rely on this read. Unlike the other handlers it stores
		/// through ConfigurationInsert, which passes the whole flag word to
		/// Data.UpdateConfiguration instead of updating one field.
		/// </summary>
		public bool ReadConfiguration(object args) { return QueueMessage(args, ReadConfigurationTransmitHandler); }
		private bool ReadConfigurationTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_CONFIG_FLAGS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return ConfigurationInsert((ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Trigger levels 0 to 3 map to REG_PEAK_DETECT_LEVEL_0 to _3 with the same numbering;
		/// StartDevice queues levels 1 and 2 only when more than one or two magnets are configured.
		/// </summary>
		public bool ReadTriggerLevel0(object args) { return QueueMessage(args, ReadTriggerLevel0TransmitHandler); }
		private bool ReadTriggerLevel0TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_0, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TRIG_LVL_0, (ModbusDeviceArgs)args);
		}

		public bool ReadTriggerLevel1(object args) { return QueueMessage(args, ReadTriggerLevel1TransmitHandler); }
		private bool ReadTriggerLevel1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_1, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TRIG_LVL_1, (ModbusDeviceArgs)args);
		}

		public bool ReadTriggerLevel2(object args) { return QueueMessage(args, ReadTriggerLevel2TransmitHandler); }
		private bool ReadTriggerLevel2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_2, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TRIG_LVL_2, (ModbusDeviceArgs)args);
		}

		public bool ReadTriggerLevel3(object args) { return QueueMessage(args, ReadTriggerLevel3TransmitHandler); }
		private bool ReadTriggerLevel3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_3, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TRIG_LVL_3, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Gradient, gain, minimum trigger and the blanking and threshold values in this group are
		/// the same registers that StartSignalSettings polls and that the matching Write methods
		/// set.
		/// </summary>
		public bool ReadGradient(object args) { return QueueMessage(args, ReadGradientTransmitHandler); }
		private bool ReadGradientTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_GRADIENT_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.GRADIENT, (ModbusDeviceArgs)args);
		}

		public bool ReadGain(object args) { return QueueMessage(args, ReadGainTransmitHandler); }
		private bool ReadGainTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SIGNAL_GAIN_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.SIGNAL_GAIN, (ModbusDeviceArgs)args);
		}

		public bool ReadMinTrigger(object args) { return QueueMessage(args, ReadMinTriggerTransmitHandler); }
		private bool ReadMinTriggerTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_MIN_TRIGGER_LEVEL_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.MIN_TRIG, (ModbusDeviceArgs)args);
		}

		public bool ReadSaraBlanking(object args) { return QueueMessage(args, ReadSaraBlankingTransmitHandler); }
		private bool ReadSaraBlankingTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SARA_BLANKING_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.SARA_BLANKING, (ModbusDeviceArgs)args);
		}

		public bool ReadMagnetBlanking(object args) { return QueueMessage(args, ReadMagnetBlankingTransmitHandler); }
		private bool ReadMagnetBlankingTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_MAGNET_BLANKING_WINDOW, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.MAG_BLANKING, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Offset numbering is shifted by one between store and device: OFFSET_0 comes from
		/// REG_OFFSET_LEVEL1_HIGH, OFFSET_1 from LEVEL2, and so on up to OFFSET_3 from LEVEL4.
		/// </summary>
		public bool ReadOffset0(object args) { return QueueMessage(args, ReadOffset0TransmitHandler); }
		private bool ReadOffset0TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.OFFSET_0, (ModbusDeviceArgs)args);
		}

		public bool ReadOffset1(object args) { return QueueMessage(args, ReadOffset1TransmitHandler); }
		private bool ReadOffset1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.OFFSET_1, (ModbusDeviceArgs)args);
		}

		public bool ReadOffset2(object args) { return QueueMessage(args, ReadOffset2TransmitHandler); }
		private bool ReadOffset2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.OFFSET_2, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// OFFSET_3 is read only on request; LearnDevice and StartLevelSettings both stop at offset
		/// 2.
		/// </summary>
		public bool ReadOffset3(object args) { return QueueMessage(args, ReadOffset3TransmitHandler); }
		private bool ReadOffset3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.OFFSET_3, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Position deltas use the same shift as offsets: POS_DELTA_0 is
		/// REG_DELTA_READING_LEVEL1_HIGH, through POS_DELTA_3 at LEVEL4.
		/// </summary>
		public bool ReadPositionDelta0(object args) { return QueueMessage(args, ReadPositionDelta0TransmitHandler); }
		private bool ReadPositionDelta0TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.POS_DELTA_0, (ModbusDeviceArgs)args);
		}

		public bool ReadPositionDelta1(object args) { return QueueMessage(args, ReadPositionDelta1TransmitHandler); }
		private bool ReadPositionDelta1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.POS_DELTA_1, (ModbusDeviceArgs)args);
		}

		public bool ReadPositionDelta2(object args) { return QueueMessage(args, ReadPositionDelta2TransmitHandler); }
		private bool ReadPositionDelta2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.POS_DELTA_2, (ModbusDeviceArgs)args);
		}

		public bool ReadPositionDelta3(object args) { return QueueMessage(args, ReadPositionDelta3TransmitHandler); }
		private bool ReadPositionDelta3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.POS_DELTA_3, (ModbusDeviceArgs)args);
		}

		public bool ReadBlankingReference(object args) { return QueueMessage(args, ReadBlankingReferenceTransmitHandler); }
		private bool ReadBlankingReferenceTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SET_MAGNET_BLANKING_REFERNCE, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.BLANKING_REF, (ModbusDeviceArgs)args);
		}

		public bool ReadThresholdDelta(object args) { return QueueMessage(args, ReadThresholdDeltaTransmitHandler); }
		private bool ReadThresholdDeltaTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_THRESHOLD_DELTA_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.THRESH_DELTA, (ModbusDeviceArgs)args);
		}

		public bool ReadThresholdPercentage(object args) { return QueueMessage(args, ReadThresholdPercentageTransmitHandler); }
		private bool ReadThresholdPercentageTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_THRESHOLD_PERCENTAGE, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.THRESH_PERCENT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// NUM_READINGS is backed by REG_MAXIMUM_REPORTABLE_MAGNET_DELTA_HIGH, and
		/// WriteNumberReadings writes that same register.
		/// </summary>
		public bool ReadNumberReadings(object args) { return QueueMessage(args, ReadNumberReadingsTransmitHandler); }
		private bool ReadNumberReadingsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_MAXIMUM_REPORTABLE_MAGNET_DELTA_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.NUM_READINGS, (ModbusDeviceArgs)args);
		}
		#endregion
		#region /*Configuration*/
		/// <summary>
		/// Write methods, unlike reads, run synchronously through WriteParameter on the caller's
		/// thread and bypass the table. On success the written value is stored under the same field
		/// the matching read uses, so the store reflects the write without waiting for the next
		/// poll.
		/// </summary>
		public bool WriteConfiguration(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_CONFIG_FLAGS_HIGH, DataField.CONFIGURATION, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Offset writes use the same shifted mapping as the reads: OFFSET_0 goes to
		/// REG_OFFSET_LEVEL1_HIGH.
		/// </summary>
		public bool WriteOffset0(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL1_HIGH, DataField.OFFSET_0, (ModbusDeviceArgs)args);
		}

		public bool WriteOffset1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL2_HIGH, DataField.OFFSET_1, (ModbusDeviceArgs)args);
		}

		public bool WriteOffset2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_OFFSET_LEVEL3_HIGH, DataField.OFFSET_2, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Calibration commands store nothing (LAST_FIELD), and the caller is then blocked for ten
		/// seconds after WriteParameter returns.
		/// </summary>
		public bool WriteProductCalibration(object args)
		{
			bool success;
			// With LAST_FIELD a failed attempt still passes through DatabaseInsert, which marks
			// args invalid and notifies; the loop then retries up to ten times.
			success = WriteParameter((byte)DeviceAddress, ModbusRegister.REG_CALIBRATE_BY_PRODUCT_LEVEL_HIGH, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
			// The pause is unconditional, so a failed calibration still costs ten seconds on top
			// of the retry time.
			Thread.Sleep(10000);
			return success;
		}

		/// <summary>
		/// Same as WriteProductCalibration, with the interface-level calibration register.
		/// </summary>
		public bool WriteInterfaceCalibration(object args)
		{
			bool success;
			success = WriteParameter((byte)DeviceAddress, ModbusRegister.REG_CALIBRATE_BY_INTERFACE_LEVEL_HIGH, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
			Thread.Sleep(10000);
			return success;
		}

		/// <summary>
		/// Same pattern again, for the roof-level calibration register.
		/// </summary>
		public bool WriteRoofCalibration(object args)
		{
			bool success;
			success = WriteParameter((byte)DeviceAddress, ModbusRegister.REG_CALIBRATE_BY_ROOF_LEVEL_HIGH, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
			Thread.Sleep(10000);
			return success;
		}

		public bool WriteGradient(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_GRADIENT_HIGH, DataField.GRADIENT, (ModbusDeviceArgs)args);
		}

		public bool WriteGain(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_SIGNAL_GAIN_HIGH, DataField.SIGNAL_GAIN, (ModbusDeviceArgs)args);
		}

		public bool WriteSaraBlanking(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_SARA_BLANKING_HIGH, DataField.SARA_BLANKING, (ModbusDeviceArgs)args);
		}

		public bool WriteMagnetBlanking(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_MAGNET_BLANKING_WINDOW, DataField.MAG_BLANKING, (ModbusDeviceArgs)args);
		}

		public bool WriteBlankingReference(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_SET_MAGNET_BLANKING_REFERNCE, DataField.BLANKING_REF, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Trigger level writes mirror the reads' numbering: TRIG_LVL_0 goes to
		/// REG_PEAK_DETECT_LEVEL_0, and so on.
		/// </summary>
		public bool WriteTriggerLevel0(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_0, DataField.TRIG_LVL_0, (ModbusDeviceArgs)args);
		}

		public bool WriteTriggerLevel1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_1, DataField.TRIG_LVL_1, (ModbusDeviceArgs)args);
		}

		public bool WriteTriggerLevel2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_2, DataField.TRIG_LVL_2, (ModbusDeviceArgs)args);
		}

		public bool WriteTriggerLevel3(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PEAK_DETECT_LEVEL_3, DataField.TRIG_LVL_3, (ModbusDeviceArgs)args);
			
		}

		public bool WriteMinTrigger(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_MIN_TRIGGER_LEVEL_HIGH, DataField.MIN_TRIG, (ModbusDeviceArgs)args);
		}

		public bool WriteThresholdPercentage(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_THRESHOLD_PERCENTAGE, DataField.THRESH_PERCENT, (ModbusDeviceArgs)args);
		}

		public bool WriteThresholdDelta(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_THRESHOLD_DELTA_HIGH, DataField.THRESH_DELTA, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Mode commands store nothing; EnterProgramMode, EnterFactoryMode and ExitProgramMode
		/// supply the key value and check the resulting Status.
		/// </summary>
		public bool WriteProgramMode(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_BEGIN_FACTORY_PROGRAM, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}

		public bool WriteFactoryMode(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_BEGIN_FACTORY_MODE, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}

		public bool WriteExitProgramMode(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_END_FACTORY_PROGRAM, DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Changes the device's bus address: the write itself still goes to the old DeviceAddress,
		/// and only when it succeeds does this object switch to the new one, so every later request
		/// follows the device to its new address.
		/// </summary>
		public bool WriteAddress(object args)
		{
			bool success = WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DEVICE_ADDRESS, DataField.ADDRESS, (ModbusDeviceArgs)args);
			// Only the low byte of Value is kept: a Value of 261 would set DeviceAddress to 5. A
			// failed write leaves the old address in place.
			if(success == true)
				DeviceAddress = (byte)((ModbusDeviceArgs)args).Value;
			return success;
		}

		/// <summary>
		/// Writes the same register ReadSerialNumber reads and stores the result under SERIAL_NUM.
		/// </summary>
		public bool WriteSerialNumber(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_SERIAL_NUM_HIGH, DataField.SERIAL_NUM, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Position delta writes use the shifted mapping: POS_DELTA_0 goes to
		/// REG_DELTA_READING_LEVEL1_HIGH.
		/// </summary>
		public bool WritePositionDelta0(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL1_HIGH, DataField.POS_DELTA_0, (ModbusDeviceArgs)args);
		}

		public bool WritePositionDelta1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL2_HIGH, DataField.POS_DELTA_1, (ModbusDeviceArgs)args);
		}

		public bool WritePositionDelta2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL3_HIGH, DataField.POS_DELTA_2, (ModbusDeviceArgs)args);
		}

		public bool WritePositionDelta3(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DELTA_READING_LEVEL4_HIGH, DataField.POS_DELTA_3, (ModbusDeviceArgs)args);
		}

		public bool WriteNumberReadings(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_MAXIMUM_REPORTABLE_MAGNET_DELTA_HIGH, DataField.NUM_READINGS, (ModbusDeviceArgs)args);
		}

		#endregion
		#region /*Volume*/
		/// <summary>
		/// Product, interface and roof levels are read-only in this class; the only related writes
		/// are the calibration commands and the alarm thresholds.
		/// </summary>
		public bool ReadProduct(object args) { return QueueMessage(args, ReadProductTransmitHandler); }
		private bool ReadProductTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PRODUCT_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.PRODUCT, (ModbusDeviceArgs)args);
		}

		public bool ReadInterface(object args) { return QueueMessage(args, ReadInterfaceTransmitHandler); }
		private bool ReadInterfaceTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_INTERFACE_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.INTERFACE, (ModbusDeviceArgs)args);
		}

		public bool ReadRoof(object args) { return QueueMessage(args, ReadRoofTransmitHandler); }
		private bool ReadRoofTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_ROOF_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.ROOF, (ModbusDeviceArgs)args);
		}

		public bool ReadLengthUnits(object args) { return QueueMessage(args, ReadLengthUnitsTransmitHandler); }
		private bool ReadLengthUnitsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_LENGTH_UNITS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.LEN_UNIT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Length units serve both the level and the volume views; StartDevice, StartLevelSettings
		/// and StartVolumeSettings all queue the matching read.
		/// </summary>
		public bool WriteLengthUnits(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_LENGTH_UNITS_HIGH, DataField.LEN_UNIT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The four GOV reads, NSVP and mass are queued by StartDevice only when IsVolume is true.
		/// </summary>
		public bool ReadGOVP(object args) { return QueueMessage(args, ReadGOVPTransmitHandler); }
		private bool ReadGOVPTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_GOVP_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.GOVP, (ModbusDeviceArgs)args);
		}

		public bool ReadGOVI(object args) { return QueueMessage(args, ReadGOVITransmitHandler); }
		private bool ReadGOVITransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_GOVI_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.GOVI, (ModbusDeviceArgs)args);
		}

		public bool ReadGOVT(object args) { return QueueMessage(args, ReadGOVTTransmitHandler); }
		private bool ReadGOVTTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_GOVT_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.GOVT, (ModbusDeviceArgs)args);
		}

		public bool ReadGOVU(object args) { return QueueMessage(args, ReadGOVUTransmitHandler); }
		private bool ReadGOVUTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_GOVU_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.GOVU, (ModbusDeviceArgs)args);
		}

		public bool ReadMass(object args) { return QueueMessage(args, ReadMassTransmitHandler); }
		private bool ReadMassTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_MASS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.MASS, (ModbusDeviceArgs)args);
		}

		public bool ReadNSVP(object args) { return QueueMessage(args, ReadNSVPTransmitHandler); }
		private bool ReadNSVPTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_NSVP_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.NSVP, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Temperature correction method, API gravity, working capacity, TEC, density, reference
		/// temperature, sphere radius, sphere offset and calculation mode each have a read here and
		/// a write further down, and StartVolumeSettings polls all of them.
		/// </summary>
		public bool ReadTempCorrectionMethod(object args) { return QueueMessage(args, ReadTempCorrectionMethodTransmitHandler); }
		private bool ReadTempCorrectionMethodTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP_CORRECTION_MTHD_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.CORRECT_METH, (ModbusDeviceArgs)args);
		}

		public bool ReadAPIGravity(object args) { return QueueMessage(args, ReadAPIGravityTransmitHandler); }
		private bool ReadAPIGravityTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_API_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.API_GRAVITY, (ModbusDeviceArgs)args);
		}

		public bool ReadWorkingCapacity(object args) { return QueueMessage(args, ReadWorkingCapacityTransmitHandler); }
		private bool ReadWorkingCapacityTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_WORKING_CAP_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.WORKING_CAP, (ModbusDeviceArgs)args);
		}

		public bool ReadTEC(object args) { return QueueMessage(args, ReadTECTransmitHandler); }
		private bool ReadTECTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEC_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEC, (ModbusDeviceArgs)args);
		}

		public bool ReadDensity(object args) { return QueueMessage(args, ReadDensityTransmitHandler); }
		private bool ReadDensityTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DENSITY_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.DENSITY, (ModbusDeviceArgs)args);
		}

		public bool ReadReferenceTemp(object args) { return QueueMessage(args, ReadReferenceTempTransmitHandler); }
		private bool ReadReferenceTempTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_REF_TEMP_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.REF_TEMP, (ModbusDeviceArgs)args);
		}

		public bool ReadSphereRadius(object args) { return QueueMessage(args, ReadSphereRadiusTransmitHandler); }
		private bool ReadSphereRadiusTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SPHERE_RADIUS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.SPHERE_RADIUS, (ModbusDeviceArgs)args);
		}

		public bool ReadSphereOffset(object args) { return QueueMessage(args, ReadSphereOffsetTransmitHandler); }
		private bool ReadSphereOffsetTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_SPHERE_OFFSET_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.SPHERE_OFFSET, (ModbusDeviceArgs)args);
		}

		public bool ReadCalcMode(object args) { return QueueMessage(args, ReadCalcModeTransmitHandler); }
		private bool ReadCalcModeTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_CALCULATION_MODE_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.CALC_MODE, (ModbusDeviceArgs)args);
		}

		//----------table strap--------------------
		public bool ReadAverageInterval(object args) { return QueueMessage(args, ReadAverageIntervalTransmitHandler); }
		/// <summary>
		/// Average interval has no write method and is not read by LearnDevice or by any Start
		/// method; it is fetched only through ReadAverageInterval.
		/// </summary>
		private bool ReadAverageIntervalTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_AVG_INTERVAL_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.AVERAGE_INTERVAL, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Volume, density and mass units are queued by StartDevice under IsVolume and by
		/// StartVolumeSettings.
		/// </summary>
		public bool ReadVolumeUnits(object args) { return QueueMessage(args, ReadVolumeUnitsTransmitHandler); }
		private bool ReadVolumeUnitsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_VOLUME_UNITS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.VOL_UNIT, (ModbusDeviceArgs)args);
		}

		public bool ReadDensityUnits(object args) { return QueueMessage(args, ReadDensityUnitsTransmitHandler); }
		private bool ReadDensityUnitsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DENSITY_UNITS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.DEN_UNIT, (ModbusDeviceArgs)args);
		}

		public bool ReadMassUnits(object args) { return QueueMessage(args, ReadMassUnitsTransmitHandler); }
		private bool ReadMassUnitsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_MASS_UNITS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.MASS_UNIT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The entry count bounds every strap loop: LearnDevice reads this many position and volume
		/// pairs.
		/// </summary>
		public bool ReadNumStrapEntries(object args) { return QueueMessage(args, ReadNumStrapEntriesTransmitHandler); }
		private bool ReadNumStrapEntriesTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_NUMBER_STRAP_ENTRIES_HIGH, ref value);
			// Counts above MaxStrapEntries (200) are treated as no table at all: 200 is kept, 201
			// becomes 0. 200 entries cover indices 0 to 199, which fill the two register banks
			// split at index 100.
			if(value <= MaxStrapEntries)
				((ModbusDeviceArgs)args).Value = value;
			else
				((ModbusDeviceArgs)args).Value = 0;
			// The stored NUM_STRAP_ENTRIES is the clamped value, not the raw one from the device.
			return DatabaseInsert(DataField.NUM_STRAP_ENTRIES, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Strap entries are addressed by args.Index, counted from 0, rather than by one method per
		/// register.
		/// </summary>
		public bool ReadStrapPosition(object args) { return QueueMessage(args, ReadStrapPositionTransmitHandler); }
		private bool ReadStrapPositionTransmitHandler(object args)
		{
			uint value = 0;
			ModbusRegister reg;
			// Index is held in args as a uint and truncated to 16 bits here; values from 0 to 199
			// pass unchanged.
			UInt16 index = (UInt16)((ModbusDeviceArgs)args).Index;

			// Each entry takes two registers, so the offset from the bank base is index * 2, and
			// entries from index 100 on come from a second bank: index 5 reads
			// REG_STRAP_LEVEL1_HIGH + 10, and index 137 reads REG_STRAP_LEVEL101_HIGH + 74.
			if (index < 100)
				reg = ModbusRegister.REG_STRAP_LEVEL1_HIGH + (index * 2);
			else
				reg = ModbusRegister.REG_STRAP_LEVEL101_HIGH + ((index - 100) * 2);
			
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, reg, ref value);
			((ModbusDeviceArgs)args).Value = value;
			// The field is derived the same way, STRAP_POSITION1 + index, so index 0 lands in
			// STRAP_POSITION1 and index 199 in the field 199 places after it; the DataField enum
			// has to keep these fields contiguous.
			return DatabaseInsert((DataField)(DataField.STRAP_POSITION1 + index), (ModbusDeviceArgs)args);
		}

		public bool ReadStrapVolume(object args) { return QueueMessage(args, ReadStrapVolumeTransmitHandler); }
		/// <summary>
		/// Volume twin of ReadStrapPositionTransmitHandler, using the STRAP_VOLUME register banks
		/// and fields.
		/// </summary>
		private bool ReadStrapVolumeTransmitHandler(object args)
		{
			uint value = 0;
			ModbusRegister reg;
			UInt16 index = (UInt16)((ModbusDeviceArgs)args).Index;

			// Same split at index 100 as for positions: index 100 maps to REG_STRAP_VOLUME101_HIGH
			// itself.
			if (index < 100)
				reg = ModbusRegister.REG_STRAP_VOLUME1_HIGH + (index * 2);
			else
				reg = ModbusRegister.REG_STRAP_VOLUME101_HIGH + ((index - 100) * 2);
			
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, reg, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert((DataField)(DataField.STRAP_VOLUME1 + index), (ModbusDeviceArgs)args);
		}


		/// <summary>
		/// Unit writes store into the same fields the unit reads use, so a successful write is
		/// visible before the next poll.
		/// </summary>
		public bool WriteVolumeUnits(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_VOLUME_UNITS_HIGH, DataField.VOL_UNIT, (ModbusDeviceArgs)args);
		}

		public bool WriteDensityUnits(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DENSITY_UNITS_HIGH, DataField.DEN_UNIT, (ModbusDeviceArgs)args);
		}

		public bool WriteMassUnits(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_MASS_UNITS_HIGH, DataField.MASS_UNIT, (ModbusDeviceArgs)args);
		}

		public bool WriteTempCorrectionMethod(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_TEMP_CORRECTION_MTHD_HIGH, DataField.CORRECT_METH, (ModbusDeviceArgs)args);
		}

		public bool WriteAPIGravity(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_API_HIGH, DataField.API_GRAVITY, (ModbusDeviceArgs)args);
		}

		public bool WriteWorkingCapacity(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_WORKING_CAP_HIGH, DataField.WORKING_CAP, (ModbusDeviceArgs)args);
		}

		public bool WriteTEC(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_TEC_HIGH, DataField.TEC, (ModbusDeviceArgs)args);
		}

		public bool WriteDensity(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DENSITY_HIGH, DataField.DENSITY, (ModbusDeviceArgs)args);
		}

		public bool WriteReferenceTemp(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_REF_TEMP_HIGH, DataField.REF_TEMP, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The write goes to REG_DUP_SPHERE_RADIUS_HIGH while ReadSphereRadius reads
		/// REG_SPHERE_RADIUS_HIGH; both results end up in SPHERE_RADIUS.
		/// </summary>
		public bool WriteSphereRadius(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DUP_SPHERE_RADIUS_HIGH, DataField.SPHERE_RADIUS, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Same split as for the radius: written to REG_DUP_SPHERE_OFFSET_HIGH, read from
		/// REG_SPHERE_OFFSET_HIGH, stored as SPHERE_OFFSET.
		/// </summary>
		public bool WriteSphereOffset(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DUP_SPHERE_OFFSET_HIGH, DataField.SPHERE_OFFSET, (ModbusDeviceArgs)args);
		}

		public bool WriteCalcMode(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_CALCULATION_MODE_HIGH, DataField.CALC_MODE, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// No range check is made here; a count above 200 written to the device would read back as
		/// 0 through ReadNumStrapEntriesTransmitHandler.
		/// </summary>
		public bool WriteNumStrapEntries(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_NUMBER_STRAP_ENTRIES_HIGH, DataField.NUM_STRAP_ENTRIES, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Writes one strap level using the same index-to-register and index-to-field mapping as
		/// the read, so a read and a write of the same index meet the same register.
		/// </summary>
		public bool WriteStrapPosition(object args)
		{
			ModbusRegister reg;
			UInt16 index = (UInt16)((ModbusDeviceArgs)args).Index;

			if (index < 100)
				reg = ModbusRegister.REG_STRAP_LEVEL1_HIGH + (index * 2);
			else
				reg = ModbusRegister.REG_STRAP_LEVEL101_HIGH + ((index - 100) * 2);
			
			// On success the written value is also stored at STRAP_POSITION1 + index.
			return WriteParameter((Byte)DeviceAddress, reg, (DataField)(DataField.STRAP_POSITION1 + index), (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Volume counterpart of WriteStrapPosition; set args.Index and args.Value before calling.
		/// </summary>
		public bool WriteStrapVolume(object args)
		{
			ModbusRegister reg;
			UInt16 index = (UInt16)((ModbusDeviceArgs)args).Index;

			if (index < 100)
				reg = ModbusRegister.REG_STRAP_VOLUME1_HIGH + (index * 2);
			else
				reg = ModbusRegister.REG_STRAP_VOLUME101_HIGH + ((index - 100) * 2);
			
			return WriteParameter((Byte)DeviceAddress, reg, (DataField)(DataField.STRAP_VOLUME1 + index), (ModbusDeviceArgs)args);
		}
		#endregion
		#region /*Temperatures*/
		/// <summary>
		/// Sensor slots map one to one onto the fields TEMP_1 to TEMP_25; StartDevice queues slot n
		/// only when sensors is at least n.
		/// </summary>
		public bool ReadTemperature1(object args) { return QueueMessage(args, ReadTemperature1TransmitHandler); }
		private bool ReadTemperature1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_1, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature2(object args) { return QueueMessage(args, ReadTemperature2TransmitHandler); }
		private bool ReadTemperature2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_2, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature3(object args) { return QueueMessage(args, ReadTemperature3TransmitHandler); }
		private bool ReadTemperature3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_3, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature4(object args) { return QueueMessage(args, ReadTemperature4TransmitHandler); }
		private bool ReadTemperature4TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_4, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature5(object args) { return QueueMessage(args, ReadTemperature5TransmitHandler); }
		private bool ReadTemperature5TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP5_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_5, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// From slot 6 on the registers are the REG_DUP_TEMPn_HIGH names, while slots 1 to 5 use
		/// REG_TEMPn_HIGH; the store fields keep the plain TEMP_n names throughout.
		/// </summary>
		public bool ReadTemperature6(object args) { return QueueMessage(args, ReadTemperature6TransmitHandler); }
		private bool ReadTemperature6TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP6_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_6, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature7(object args) { return QueueMessage(args, ReadTemperature7TransmitHandler); }
		private bool ReadTemperature7TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP7_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_7, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature8(object args) { return QueueMessage(args, ReadTemperature8TransmitHandler); }
		private bool ReadTemperature8TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP8_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_8, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature9(object args) { return QueueMessage(args, ReadTemperature9TransmitHandler); }
		private bool ReadTemperature9TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP9_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_9, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature10(object args) { return QueueMessage(args, ReadTemperature10TransmitHandler); }
		private bool ReadTemperature10TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP10_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_10, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature11(object args) { return QueueMessage(args, ReadTemperature11TransmitHandler); }
		private bool ReadTemperature11TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP11_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_11, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature12(object args) { return QueueMessage(args, ReadTemperature12TransmitHandler); }
		private bool ReadTemperature12TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP12_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_12, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature13(object args) { return QueueMessage(args, ReadTemperature13TransmitHandler); }
		private bool ReadTemperature13TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP13_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_13, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature14(object args) { return QueueMessage(args, ReadTemperature14TransmitHandler); }
		private bool ReadTemperature14TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP14_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_14, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature15(object args) { return QueueMessage(args, ReadTemperature15TransmitHandler); }
		private bool ReadTemperature15TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP15_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_15, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature16(object args) { return QueueMessage(args, ReadTemperature16TransmitHandler); }
		private bool ReadTemperature16TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP16_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_16, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Slots 17 to 25 are reachable only through these public methods; StartDevice and
		/// LearnDevice stop at slot 16.
		/// </summary>
		public bool ReadTemperature17(object args) { return QueueMessage(args, ReadTemperature17TransmitHandler); }
		private bool ReadTemperature17TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP17_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_17, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature18(object args) { return QueueMessage(args, ReadTemperature18TransmitHandler); }
		private bool ReadTemperature18TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP18_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_18, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature19(object args) { return QueueMessage(args, ReadTemperature19TransmitHandler); }
		private bool ReadTemperature19TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP19_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_19, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature20(object args) { return QueueMessage(args, ReadTemperature20TransmitHandler); }
		private bool ReadTemperature20TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP20_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_20, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature21(object args) { return QueueMessage(args, ReadTemperature21TransmitHandler); }
		private bool ReadTemperature21TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP21_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_21, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature22(object args) { return QueueMessage(args, ReadTemperature22TransmitHandler); }
		private bool ReadTemperature22TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP22_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_22, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature23(object args) { return QueueMessage(args, ReadTemperature23TransmitHandler); }
		private bool ReadTemperature23TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP23_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_23, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature24(object args) { return QueueMessage(args, ReadTemperature24TransmitHandler); }
		private bool ReadTemperature24TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP24_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_24, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperature25(object args) { return QueueMessage(args, ReadTemperature25TransmitHandler); }
		private bool ReadTemperature25TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DUP_TEMP25_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_25, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Average temperature is queued by StartDevice whenever IsTemp is true, whatever the
		/// sensor count.
		/// </summary>
		public bool ReadTemperatureAverage(object args) { return QueueMessage(args, ReadTemperatureAverageTransmitHandler); }
		private bool ReadTemperatureAverageTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_AVGTEMP_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_AVG, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// NUM_TEMPS is queued by StartDevice even when IsTemp is false, and also by
		/// StartTempSettings.
		/// </summary>
		public bool ReadNumberSensors(object args) { return QueueMessage(args, ReadNumberSensorsTransmitHandler); }
		private bool ReadNumberSensorsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_NUM_TEMPS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.NUM_TEMPS, (ModbusDeviceArgs)args);
		}

		public bool ReadNumberTempAvgs(object args) { return QueueMessage(args, ReadNumberTempAvgsTransmitHandler); }
		private bool ReadNumberTempAvgsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_NUM_TEMP_AVERAGES_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.NUM_TEMP_AVGS, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The I2C delay value is read only on request and has no write method.
		/// </summary>
		public bool ReadTempI2CDelay(object args) { return QueueMessage(args, ReadTempI2CDelayTransmitHandler); }
		private bool ReadTempI2CDelayTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP_I2C_DELAY, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_I2C_DELAY, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Stored as TEMP_SUB_DELTA from REG_TEMP_SUBMERGED_BAND; WriteTempSubmergedDelta targets
		/// that same register.
		/// </summary>
		public bool ReadTempSubmergedDelta(object args) { return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler); }
		private bool ReadTempSubmergedDeltaTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMP_SUBMERGED_BAND, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SUB_DELTA, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Temperature units are polled by StartDevice under IsTemp and by both the temperature and
		/// the volume settings groups.
		/// </summary>
		public bool ReadTemperatureUnits(object args) { return QueueMessage(args, ReadTemperatureUnitsTransmitHandler); }
		private bool ReadTemperatureUnitsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_TEMPERATURE_UNITS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_UNIT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Position, slope and intercept of sensor n use the same n in both register and field
		/// names (TEMP_POS_n, TEMP_SLP_n, TEMP_INT_n).
		/// </summary>
		public bool ReadTempPosition1(object args) { return QueueMessage(args, ReadTempPosition1TransmitHandler); }
		private bool ReadTempPosition1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_1, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition2(object args) { return QueueMessage(args, ReadTempPosition2TransmitHandler); }
		private bool ReadTempPosition2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_2, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition3(object args) { return QueueMessage(args, ReadTempPosition3TransmitHandler); }
		private bool ReadTempPosition3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_3, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition4(object args) { return QueueMessage(args, ReadTempPosition4TransmitHandler); }
		private bool ReadTempPosition4TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_4, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition5(object args) { return QueueMessage(args, ReadTempPosition5TransmitHandler); }
		private bool ReadTempPosition5TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_5_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_5, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition6(object args) { return QueueMessage(args, ReadTempPosition6TransmitHandler); }
		private bool ReadTempPosition6TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_6_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_6, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition7(object args) { return QueueMessage(args, ReadTempPosition7TransmitHandler); }
		private bool ReadTempPosition7TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_7_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_7, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition8(object args) { return QueueMessage(args, ReadTempPosition8TransmitHandler); }
		private bool ReadTempPosition8TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_8_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_8, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition9(object args) { return QueueMessage(args, ReadTempPosition9TransmitHandler); }
		private bool ReadTempPosition9TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_9_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_9, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition10(object args) { return QueueMessage(args, ReadTempPosition10TransmitHandler); }
		private bool ReadTempPosition10TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_10_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_10, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition11(object args) { return QueueMessage(args, ReadTempPosition11TransmitHandler); }
		private bool ReadTempPosition11TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_11_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_11, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition12(object args) { return QueueMessage(args, ReadTempPosition12TransmitHandler); }
		private bool ReadTempPosition12TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_12_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_12, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition13(object args) { return QueueMessage(args, ReadTempPosition13TransmitHandler); }
		private bool ReadTempPosition13TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_13_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_13, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition14(object args) { return QueueMessage(args, ReadTempPosition14TransmitHandler); }
		private bool ReadTempPosition14TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_14_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_14, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition15(object args) { return QueueMessage(args, ReadTempPosition15TransmitHandler); }
		private bool ReadTempPosition15TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_15_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_15, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition16(object args) { return QueueMessage(args, ReadTempPosition16TransmitHandler); }
		private bool ReadTempPosition16TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_16_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_16, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Positions 17 to 25 can be read, but write methods exist only for positions 1 to 16.
		/// </summary>
		public bool ReadTempPosition17(object args) { return QueueMessage(args, ReadTempPosition17TransmitHandler); }
		private bool ReadTempPosition17TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_17_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_17, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition18(object args) { return QueueMessage(args, ReadTempPosition18TransmitHandler); }
		private bool ReadTempPosition18TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_18_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_18, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition19(object args) { return QueueMessage(args, ReadTempPosition19TransmitHandler); }
		private bool ReadTempPosition19TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_19_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_19, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition20(object args) { return QueueMessage(args, ReadTempPosition20TransmitHandler); }
		private bool ReadTempPosition20TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_20_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_20, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition21(object args) { return QueueMessage(args, ReadTempPosition21TransmitHandler); }
		private bool ReadTempPosition21TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_21_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_21, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition22(object args) { return QueueMessage(args, ReadTempPosition22TransmitHandler); }
		private bool ReadTempPosition22TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_22_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_22, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition23(object args) { return QueueMessage(args, ReadTempPosition23TransmitHandler); }
		private bool ReadTempPosition23TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_23_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_23, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition24(object args) { return QueueMessage(args, ReadTempPosition24TransmitHandler); }
		private bool ReadTempPosition24TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_24_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_24, (ModbusDeviceArgs)args);
		}

		public bool ReadTempPosition25(object args) { return QueueMessage(args, ReadTempPosition25TransmitHandler); }
		private bool ReadTempPosition25TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_25_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_POS_25, (ModbusDeviceArgs)args);
		}


		/// <summary>
		/// Slopes come from REG_DIGITAL_TEMP_SLOPE_n_HIGH and are stored as TEMP_SLP_n.
		/// </summary>
		public bool ReadTempSlope1(object args) { return QueueMessage(args, ReadTempSlope1TransmitHandler); }
		private bool ReadTempSlope1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_1, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope2(object args) { return QueueMessage(args, ReadTempSlope2TransmitHandler); }
		private bool ReadTempSlope2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_2, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope3(object args) { return QueueMessage(args, ReadTempSlope3TransmitHandler); }
		private bool ReadTempSlope3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_3, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope4(object args) { return QueueMessage(args, ReadTempSlope4TransmitHandler); }
		private bool ReadTempSlope4TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_4, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope5(object args) { return QueueMessage(args, ReadTempSlope5TransmitHandler); }
		private bool ReadTempSlope5TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_5_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_5, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope6(object args) { return QueueMessage(args, ReadTempSlope6TransmitHandler); }
		private bool ReadTempSlope6TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_6_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_6, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope7(object args) { return QueueMessage(args, ReadTempSlope7TransmitHandler); }
		private bool ReadTempSlope7TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_7_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_7, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope8(object args) { return QueueMessage(args, ReadTempSlope8TransmitHandler); }
		private bool ReadTempSlope8TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_8_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_8, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope9(object args) { return QueueMessage(args, ReadTempSlope9TransmitHandler); }
		private bool ReadTempSlope9TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_9_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_9, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope10(object args) { return QueueMessage(args, ReadTempSlope10TransmitHandler); }
		private bool ReadTempSlope10TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_10_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_10, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope11(object args) { return QueueMessage(args, ReadTempSlope11TransmitHandler); }
		private bool ReadTempSlope11TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_11_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_11, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope12(object args) { return QueueMessage(args, ReadTempSlope12TransmitHandler); }
		private bool ReadTempSlope12TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_12_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_12, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope13(object args) { return QueueMessage(args, ReadTempSlope13TransmitHandler); }
		private bool ReadTempSlope13TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_13_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_13, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope14(object args) { return QueueMessage(args, ReadTempSlope14TransmitHandler); }
		private bool ReadTempSlope14TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_14_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_14, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope15(object args) { return QueueMessage(args, ReadTempSlope15TransmitHandler); }
		private bool ReadTempSlope15TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_15_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_15, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope16(object args) { return QueueMessage(args, ReadTempSlope16TransmitHandler); }
		private bool ReadTempSlope16TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_16_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_16, (ModbusDeviceArgs)args);
		}


		/// <summary>
		/// Slopes 17 to 25 are read-only from this class.
		/// </summary>
		public bool ReadTempSlope17(object args) { return QueueMessage(args, ReadTempSlope17TransmitHandler); }
		private bool ReadTempSlope17TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_17_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_17, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope18(object args) { return QueueMessage(args, ReadTempSlope18TransmitHandler); }
		private bool ReadTempSlope18TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_18_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_18, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope19(object args) { return QueueMessage(args, ReadTempSlope19TransmitHandler); }
		private bool ReadTempSlope19TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_19_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_19, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope20(object args) { return QueueMessage(args, ReadTempSlope20TransmitHandler); }
		private bool ReadTempSlope20TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_20_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_20, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope21(object args) { return QueueMessage(args, ReadTempSlope21TransmitHandler); }
		private bool ReadTempSlope21TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_21_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_21, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope22(object args) { return QueueMessage(args, ReadTempSlope22TransmitHandler); }
		private bool ReadTempSlope22TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_22_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_22, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope23(object args) { return QueueMessage(args, ReadTempSlope23TransmitHandler); }
		private bool ReadTempSlope23TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_23_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_23, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope24(object args) { return QueueMessage(args, ReadTempSlope24TransmitHandler); }
		private bool ReadTempSlope24TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_24_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_24, (ModbusDeviceArgs)args);
		}

		public bool ReadTempSlope25(object args) { return QueueMessage(args, ReadTempSlope25TransmitHandler); }
		private bool ReadTempSlope25TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_25_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_SLP_25, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Intercepts follow the same numbering: REG_DIGITAL_TEMP_INTERCEPT_n_HIGH into TEMP_INT_n.
		/// </summary>
		public bool ReadTempIntercept1(object args) { return QueueMessage(args, ReadTempIntercept1TransmitHandler); }
		private bool ReadTempIntercept1TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_1_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_1, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept2(object args) { return QueueMessage(args, ReadTempIntercept2TransmitHandler); }
		private bool ReadTempIntercept2TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_2_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_2, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept3(object args) { return QueueMessage(args, ReadTempIntercept3TransmitHandler); }
		private bool ReadTempIntercept3TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_3_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_3, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept4(object args) { return QueueMessage(args, ReadTempIntercept4TransmitHandler); }
		private bool ReadTempIntercept4TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_4_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_4, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept5(object args) { return QueueMessage(args, ReadTempIntercept5TransmitHandler); }
		private bool ReadTempIntercept5TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_5_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_5, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept6(object args) { return QueueMessage(args, ReadTempIntercept6TransmitHandler); }
		private bool ReadTempIntercept6TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_6_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_6, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept7(object args) { return QueueMessage(args, ReadTempIntercept7TransmitHandler); }
		private bool ReadTempIntercept7TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_7_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_7, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept8(object args) { return QueueMessage(args, ReadTempIntercept8TransmitHandler); }
		private bool ReadTempIntercept8TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_8_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_8, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept9(object args) { return QueueMessage(args, ReadTempIntercept9TransmitHandler); }
		private bool ReadTempIntercept9TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_9_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_9, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept10(object args) { return QueueMessage(args, ReadTempIntercept10TransmitHandler); }
		private bool ReadTempIntercept10TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_10_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_10, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept11(object args) { return QueueMessage(args, ReadTempIntercept11TransmitHandler); }
		private bool ReadTempIntercept11TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_11_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_11, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept12(object args) { return QueueMessage(args, ReadTempIntercept12TransmitHandler); }
		private bool ReadTempIntercept12TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_12_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_12, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept13(object args) { return QueueMessage(args, ReadTempIntercept13TransmitHandler); }
		private bool ReadTempIntercept13TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_13_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_13, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept14(object args) { return QueueMessage(args, ReadTempIntercept14TransmitHandler); }
		private bool ReadTempIntercept14TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_14_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_14, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept15(object args) { return QueueMessage(args, ReadTempIntercept15TransmitHandler); }
		private bool ReadTempIntercept15TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_15_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_15, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept16(object args) { return QueueMessage(args, ReadTempIntercept16TransmitHandler); }
		private bool ReadTempIntercept16TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_16_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_16, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Intercepts 17 to 25 are read-only from this class and not part of LearnDevice.
		/// </summary>
		public bool ReadTempIntercept17(object args) { return QueueMessage(args, ReadTempIntercept17TransmitHandler); }
		private bool ReadTempIntercept17TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_17_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_17, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept18(object args) { return QueueMessage(args, ReadTempIntercept18TransmitHandler); }
		private bool ReadTempIntercept18TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_18_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_18, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept19(object args) { return QueueMessage(args, ReadTempIntercept19TransmitHandler); }
		private bool ReadTempIntercept19TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_19_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_19, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept20(object args) { return QueueMessage(args, ReadTempIntercept20TransmitHandler); }
		private bool ReadTempIntercept20TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_20_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_20, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept21(object args) { return QueueMessage(args, ReadTempIntercept21TransmitHandler); }
		private bool ReadTempIntercept21TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_21_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_21, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept22(object args) { return QueueMessage(args, ReadTempIntercept22TransmitHandler); }
		private bool ReadTempIntercept22TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_22_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_22, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept23(object args) { return QueueMessage(args, ReadTempIntercept23TransmitHandler); }
		private bool ReadTempIntercept23TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_23_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_23, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept24(object args) { return QueueMessage(args, ReadTempIntercept24TransmitHandler); }
		private bool ReadTempIntercept24TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_24_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_24, (ModbusDeviceArgs)args);
		}

		public bool ReadTempIntercept25(object args) { return QueueMessage(args, ReadTempIntercept25TransmitHandler); }
		private bool ReadTempIntercept25TransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_25_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_INT_25, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Temperature writes store into the same fields as their reads; positions, slopes and
		/// intercepts can be written for sensors 1 to 16.
		/// </summary>
		public bool WriteTemperatureUnits(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_TEMPERATURE_UNITS_HIGH, DataField.TEMP_UNIT, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Writes the sensor count register that ReadNumberSensors reads; StartDevice takes its
		/// sensor count as a parameter instead of reading this field.
		/// </summary>
		public bool WriteNumberSensors(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_NUM_TEMPS_HIGH, DataField.NUM_TEMPS, (ModbusDeviceArgs)args);
		}

		public bool WriteNumberTempAvgs(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_NUM_TEMP_AVERAGES_HIGH, DataField.NUM_TEMP_AVGS, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSubmergedDelta(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_TEMP_SUBMERGED_BAND, DataField.TEMP_SUB_DELTA, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Position writes go to the same REG_DIGITAL_TEMP_POSITION_n_HIGH register the matching
		/// read uses.
		/// </summary>
		public bool WriteTempPosition1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_1_HIGH, DataField.TEMP_POS_1, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_2_HIGH, DataField.TEMP_POS_2, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition3(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_3_HIGH, DataField.TEMP_POS_3, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition4(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_4_HIGH, DataField.TEMP_POS_4, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition5(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_5_HIGH, DataField.TEMP_POS_5, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition6(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_6_HIGH, DataField.TEMP_POS_6, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition7(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_7_HIGH, DataField.TEMP_POS_7, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition8(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_8_HIGH, DataField.TEMP_POS_8, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition9(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_9_HIGH, DataField.TEMP_POS_9, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition10(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_10_HIGH, DataField.TEMP_POS_10, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition11(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_11_HIGH, DataField.TEMP_POS_11, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition12(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_12_HIGH, DataField.TEMP_POS_12, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition13(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_13_HIGH, DataField.TEMP_POS_13, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition14(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_14_HIGH, DataField.TEMP_POS_14, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition15(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_15_HIGH, DataField.TEMP_POS_15, (ModbusDeviceArgs)args);
		}

		public bool WriteTempPosition16(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_POSITION_16_HIGH, DataField.TEMP_POS_16, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Slope writes use REG_DIGITAL_TEMP_SLOPE_n_HIGH and update TEMP_SLP_n on success.
		/// </summary>
		public bool WriteTempSlope1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_1_HIGH, DataField.TEMP_SLP_1, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_2_HIGH, DataField.TEMP_SLP_2, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope3(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_3_HIGH, DataField.TEMP_SLP_3, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope4(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_4_HIGH, DataField.TEMP_SLP_4, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope5(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_5_HIGH, DataField.TEMP_SLP_5, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope6(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_6_HIGH, DataField.TEMP_SLP_6, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope7(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_7_HIGH, DataField.TEMP_SLP_7, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope8(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_8_HIGH, DataField.TEMP_SLP_8, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope9(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_9_HIGH, DataField.TEMP_SLP_9, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope10(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_10_HIGH, DataField.TEMP_SLP_10, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope11(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_11_HIGH, DataField.TEMP_SLP_11, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope12(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_12_HIGH, DataField.TEMP_SLP_12, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope13(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_13_HIGH, DataField.TEMP_SLP_13, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope14(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_14_HIGH, DataField.TEMP_SLP_14, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope15(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_15_HIGH, DataField.TEMP_SLP_15, (ModbusDeviceArgs)args);
		}

		public bool WriteTempSlope16(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_SLOPE_16_HIGH, DataField.TEMP_SLP_16, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Intercept writes use REG_DIGITAL_TEMP_INTERCEPT_n_HIGH and update TEMP_INT_n on success.
		/// </summary>
		public bool WriteTempIntercept1(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_1_HIGH, DataField.TEMP_INT_1, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept2(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_2_HIGH, DataField.TEMP_INT_2, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept3(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_3_HIGH, DataField.TEMP_INT_3, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept4(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_4_HIGH, DataField.TEMP_INT_4, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept5(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_5_HIGH, DataField.TEMP_INT_5, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept6(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_6_HIGH, DataField.TEMP_INT_6, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept7(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_7_HIGH, DataField.TEMP_INT_7, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept8(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_8_HIGH, DataField.TEMP_INT_8, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept9(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_9_HIGH, DataField.TEMP_INT_9, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept10(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_10_HIGH, DataField.TEMP_INT_10, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept11(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_11_HIGH, DataField.TEMP_INT_11, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept12(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_12_HIGH, DataField.TEMP_INT_12, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept13(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_13_HIGH, DataField.TEMP_INT_13, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept14(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_14_HIGH, DataField.TEMP_INT_14, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept15(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_15_HIGH, DataField.TEMP_INT_15, (ModbusDeviceArgs)args);
		}

		public bool WriteTempIntercept16(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_DIGITAL_TEMP_INTERCEPT_16_HIGH, DataField.TEMP_INT_16, (ModbusDeviceArgs)args);
		}
		#endregion
		#region /*Fault and Alarm*/
		/// <summary>
		/// FAULTS holds the raw fault flag word; StartDevice polls it regardless of the other
		/// options.
		/// </summary>
		public bool ReadFaults(object args) { return QueueMessage(args, ReadFaultsTransmitHandler); }
		private bool ReadFaultsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_FAULT_FLAGS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.FAULTS, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// ALARMS holds the raw alarm status word, polled alongside FAULTS by StartDevice.
		/// </summary>
		public bool ReadAlarms(object args) { return QueueMessage(args, ReadAlarmsTransmitHandler); }
		private bool ReadAlarmsTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_ALARM_STATUS_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.ALARMS, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Alarm thresholds come in high and low pairs for product, interface, roof and average
		/// temperature, each with a read here and a write below on the same register.
		/// </summary>
		public bool ReadProductHigh(object args) { return QueueMessage(args, ReadProductHighTransmitHandler); }
		private bool ReadProductHighTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PRODUCT_HIGH_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.PRODUCT_HIGH, (ModbusDeviceArgs)args);
		}

		public bool ReadProductLow(object args) { return QueueMessage(args, ReadProductLowTransmitHandler); }
		private bool ReadProductLowTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_PRODUCT_LOW_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.PRODUCT_LOW, (ModbusDeviceArgs)args);
		}

		public bool ReadInterfaceHigh(object args) { return QueueMessage(args, ReadInterfaceHighTransmitHandler); }
		private bool ReadInterfaceHighTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_INTERFACE_HIGH_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.INTERFACE_HIGH, (ModbusDeviceArgs)args);
		}

		public bool ReadInterfaceLow(object args) { return QueueMessage(args, ReadInterfaceLowTransmitHandler); }
		private bool ReadInterfaceLowTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_INTERFACE_LOW_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.INTERFACE_LOW, (ModbusDeviceArgs)args);
		}

		public bool ReadRoofHigh(object args) { return QueueMessage(args, ReadRoofHighTransmitHandler); }
		private bool ReadRoofHighTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_ROOF_HIGH_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.ROOF_HIGH, (ModbusDeviceArgs)args);
		}

		public bool ReadRoofLow(object args) { return QueueMessage(args, ReadRoofLowTransmitHandler); }
		private bool ReadRoofLowTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_ROOF_LOW_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.ROOF_LOW, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// The temperature thresholds use the average temperature registers (REG_AVG_TEMP_...), not
		/// any single sensor's.
		/// </summary>
		public bool ReadTemperatureHigh(object args) { return QueueMessage(args, ReadTemperatureHighTransmitHandler); }
		private bool ReadTemperatureHighTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_AVG_TEMP_HIGH_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_HIGH, (ModbusDeviceArgs)args);
		}

		public bool ReadTemperatureLow(object args) { return QueueMessage(args, ReadTemperatureLowTransmitHandler); }
		private bool ReadTemperatureLowTransmitHandler(object args)
		{
			uint value = 0;
			((ModbusDeviceArgs)args).Status = ((ModbusAdapter)Adapter).ReadRegister((Byte)DeviceAddress, ModbusRegister.REG_AVG_TEMP_LOW_ALARM_HIGH, ref value);
			((ModbusDeviceArgs)args).Value = value;
			return DatabaseInsert(DataField.TEMP_LOW, (ModbusDeviceArgs)args);
		}

		/// <summary>
		/// Threshold writes update the same fields that the threshold reads fill.
		/// </summary>
		public bool WriteProductHigh(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PRODUCT_HIGH_ALARM_HIGH, DataField.PRODUCT_HIGH, (ModbusDeviceArgs)args);
		}

		public bool WriteProductLow(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_PRODUCT_LOW_ALARM_HIGH, DataField.PRODUCT_LOW, (ModbusDeviceArgs)args);
		}

		public bool WriteInterfaceHigh(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_INTERFACE_HIGH_ALARM_HIGH, DataField.INTERFACE_HIGH, (ModbusDeviceArgs)args);
		}

		public bool WriteInterfaceLow(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_INTERFACE_LOW_ALARM_HIGH, DataField.INTERFACE_LOW, (ModbusDeviceArgs)args);
		}

		public bool WriteRoofHigh(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_ROOF_HIGH_ALARM_HIGH, DataField.ROOF_HIGH, (ModbusDeviceArgs)args);
		}

		public bool WriteRoofLow(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_ROOF_LOW_ALARM_HIGH, DataField.ROOF_LOW, (ModbusDeviceArgs)args);
		}

		public bool WriteTemperatureHigh(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_AVG_TEMP_HIGH_ALARM_HIGH, DataField.TEMP_HIGH, (ModbusDeviceArgs)args);
		}

		public bool WriteTemperatureLow(object args)
		{
			return WriteParameter((Byte)DeviceAddress, ModbusRegister.REG_AVG_TEMP_LOW_ALARM_HIGH, DataField.TEMP_LOW , (ModbusDeviceArgs)args);
		}
		#endregion
		
		#region /*General setup*/
		/// <summary>
		/// Sets up the polling table for normal operation: after Clear it queues the settings group
		/// chosen by type at 20 ms, then the measurement reads at freq, each with its own args
		/// object so every queued entry keeps its own Status and Value. mags and sensors limit
		/// which trigger levels and temperature slots are queued, and IsVolume and IsTemp switch
		/// the volume and temperature groups on or off. Nothing is queued when the device is not
		/// initialized, because every Read call then returns false and those results are ignored.
		/// </summary>
		public void StartDevice(Frequency freq, 
			SettingsType type, byte mags, byte sensors, bool IsVolume, bool IsTemp)
		{
			// Clear is called before anything new is queued, so its effect comes before both the
			// settings group and the reads below.
			Clear();
			// The settings reads are queued ahead of the header reads.
			StartSettings(type);
			//-------HEADER-------
			ReadConfiguration(new ModbusDeviceArgs(freq));
			// Trigger level 0 is always queued; level 1 needs mags of 2 or more and level 2 needs
			// 3 or more. With mags = 1 only level 0 is polled, and level 3 is never queued here.
			ReadTriggerLevel0(new ModbusDeviceArgs(freq));
			if (mags > 1)
				ReadTriggerLevel1(new ModbusDeviceArgs(freq));
			if(mags > 2)
				ReadTriggerLevel2(new ModbusDeviceArgs(freq));
			// Only offset 0 is polled in normal operation; offsets 1 and 2 come from
			// StartLevelSettings.
			ReadOffset0(new ModbusDeviceArgs(freq));
			ReadFaults(new ModbusDeviceArgs(freq));
            ReadAlarms(new ModbusDeviceArgs(freq));
			// Product, interface, roof and length units are always polled.
			ReadProduct(new ModbusDeviceArgs(freq));
			ReadInterface(new ModbusDeviceArgs(freq));
			ReadRoof(new ModbusDeviceArgs(freq));
			ReadLengthUnits(new ModbusDeviceArgs(freq));
			// Nine volume-related reads are queued only when IsVolume is true.
			if (IsVolume != false)
			{
				ReadGOVP(new ModbusDeviceArgs(freq));
				ReadGOVI(new ModbusDeviceArgs(freq));
				ReadGOVT(new ModbusDeviceArgs(freq));
				ReadGOVU(new ModbusDeviceArgs(freq));
				ReadNSVP(new ModbusDeviceArgs(freq));
				ReadMass(new ModbusDeviceArgs(freq));
				ReadMassUnits(new ModbusDeviceArgs(freq));
				ReadDensityUnits(new ModbusDeviceArgs(freq));
				ReadVolumeUnits(new ModbusDeviceArgs(freq));
			}
			// Queued outside the IsTemp block, so the sensor count register is polled even when
			// temperatures are not.
			ReadNumberSensors(new ModbusDeviceArgs(freq));
			// IsTemp gates the average temperature, the units and every individual sensor slot.
			if (IsTemp != false)
			{
				ReadTemperatureAverage(new ModbusDeviceArgs(freq));
				ReadTemperatureUnits(new ModbusDeviceArgs(freq));
				// Slot n is queued when sensors exceeds n - 1: sensors = 4 queues slots 1 to 4,
				// sensors = 0 queues none, and any value above 16 still stops at slot 16.
				if(sensors > 0)
					ReadTemperature1(new ModbusDeviceArgs(freq));
				if(sensors > 1)
					ReadTemperature2(new ModbusDeviceArgs(freq));
				if(sensors > 2)
					ReadTemperature3(new ModbusDeviceArgs(freq));
				if(sensors > 3)
					ReadTemperature4(new ModbusDeviceArgs(freq));
				if(sensors > 4)
					ReadTemperature5(new ModbusDeviceArgs(freq));
				if(sensors > 5)
					ReadTemperature6(new ModbusDeviceArgs(freq));
				if (sensors > 6)
					ReadTemperature7(new ModbusDeviceArgs(freq));
				if (sensors > 7)
					ReadTemperature8(new ModbusDeviceArgs(freq));
				if (sensors > 8)
					ReadTemperature9(new ModbusDeviceArgs(freq));
				if (sensors > 9)
					ReadTemperature10(new ModbusDeviceArgs(freq));
				if (sensors > 10)
					ReadTemperature11(new ModbusDeviceArgs(freq));
				if (sensors > 11)
					ReadTemperature12(new ModbusDeviceArgs(freq));
				if (sensors > 12)
					ReadTemperature13(new ModbusDeviceArgs(freq));
				if (sensors > 13)
					ReadTemperature14(new ModbusDeviceArgs(freq));
				if (sensors > 14)
					ReadTemperature15(new ModbusDeviceArgs(freq));
				if (sensors > 15)
					ReadTemperature16(new ModbusDeviceArgs(freq));
			}
		}

		/// <summary>
		/// Queues one group of settings reads at FREQ_20MS_CYCLE according to type.
		/// </summary>
		public void StartSettings(SettingsType type)
		{
			switch (type)
			{
				case SettingsType.Configuration:
					StartConfigSettings();
					break;
				case SettingsType.Level:
					StartLevelSettings();
					break;
				case SettingsType.Signal:
					StartSignalSettings();
					break;
				case SettingsType.Temperature:
					StartTempSettings();
					break;
				case SettingsType.Volume:
					StartVolumeSettings();
					break;
				// Any other type queues nothing.
				default:
					break;
			}
		}

		/// <summary>
		/// The configuration group is the flag word alone.
		/// </summary>
		public void StartConfigSettings()
		{
			ReadConfiguration(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
		}

		/// <summary>
		/// Level group: configuration flags, offsets 0 to 2 and length units.
		/// </summary>
		public void StartLevelSettings()
		{
			ReadConfiguration(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadOffset0(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadOffset1(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadOffset2(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadLengthUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
		}

		/// <summary>
		/// Temperature group: sensor count, units, averaging count and submerged band; the
		/// configuration flags are not included.
		/// </summary>
		public void StartTempSettings()
		{
			
			ReadNumberSensors(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadTemperatureUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadNumberTempAvgs(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadTempSubmergedDelta(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
		}

		/// <summary>
		/// Signal group: the configuration flags plus the signal parameters that the Write methods
		/// in the Configuration region set.
		/// </summary>
		public void StartSignalSettings()
		{
			ReadConfiguration(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadGradient(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadGain(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadSaraBlanking(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadMagnetBlanking(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadBlankingReference(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadThresholdDelta(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadThresholdPercentage(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadMinTrigger(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
		}

		/// <summary>
		/// Volume group: every unit register plus the volume, mass and correction parameters,
		/// fourteen reads in total.
		/// </summary>
		public void StartVolumeSettings()
		{
			ReadLengthUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadTemperatureUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadMassUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadDensityUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadVolumeUnits(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadTempCorrectionMethod(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadAPIGravity(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadWorkingCapacity(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadTEC(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadDensity(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadReferenceTemp(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadSphereRadius(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadSphereOffset(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
			ReadCalcMode(new ModbusDeviceArgs(Frequency.FREQ_20MS_CYCLE));
		}
		#endregion

		#region /*Factory methods*/
		/// <summary>
		/// Factory commands write args.Value to a command register and store nothing (LAST_FIELD);
		/// ExitProgramMode calls this one before leaving program mode.
		/// </summary>
		public bool WriteCRC(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_EEPROM_RESET, Protocol.Enumerations.DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Command write to REG_BACKUP; the outcome is reported only through args and the return
		/// value.
		/// </summary>
		public bool WriteBackup(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_BACKUP, Protocol.Enumerations.DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Command write to REG_DEFAULT_RESET with no store update.
		/// </summary>
		public bool WriteDefault(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_DEFAULT_RESET, Protocol.Enumerations.DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Command write to REG_REBOOT; the port stays open, and nothing here waits for the device
		/// to answer again.
		/// </summary>
		public bool WriteReboot(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_REBOOT, Protocol.Enumerations.DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Command write to REG_FACTORY_RESET with no store update.
		/// </summary>
		public bool WriteRestore(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_FACTORY_RESET, Protocol.Enumerations.DataField.LAST_FIELD, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Unlike the other factory commands, this one stores the written value under DataField.CRC
		/// on success instead of storing nothing.
		/// </summary>
		public bool WriteGaugeType(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_RESET_TO_DDA_GAUGE, Protocol.Enumerations.DataField.CRC, (ModbusDeviceArgs)args);
		}
		
		/// <summary>
		/// Writes the baud setting to the device and stores it under BAUD_RATE, the same field
		/// IsAlive fills with a table index; the local port keeps its current Bauds/Parities entry
		/// until Initialize runs again with another SettingsIndex.
		/// </summary>
		public bool WriteBaudRate(object args)
		{
			return WriteParameter((byte)DeviceAddress, ModbusRegister.REG_SET_BAUD_RATE, Protocol.Enumerations.DataField.BAUD_RATE, (ModbusDeviceArgs)args);
		}
		#endregion

		#region /*Communication layer*/
		//writes on the database all the configuration flags.
		private bool ConfigurationInsert(ModbusDeviceArgs args)
		{
			// Both branches set CommandStatus and call NotifyTransmitComplete, so anyone waiting
			// on args is released whether the read worked or not; only a successful read reaches
			// the store.
			bool success = false;
			if (args.Status == Enumerations.ModbusStatus.MODBUS_ERR_NONE)
			{
				// The whole configuration word is handed over in one call, together with
				// args.Time.
				Data.UpdateConfiguration(args.Value, Enumerations.DataStatus.Valid, args.Time);
				args.CommandStatus = Enumerations.DataStatus.Valid;
				args.NotifyTransmitComplete();
				success = true;
			}
			else
			{
				// A failed read leaves the stored configuration as it was.
				args.CommandStatus = Enumerations.DataStatus.InValid;
				args.NotifyTransmitComplete();
			}
			return success;
		}
		//inserts in the database the @field variable with the status contained in 
		//args, and the value read from the device.
		private bool DatabaseInsert(DataField field, ModbusDeviceArgs args)
		{
			// Same contract as ConfigurationInsert for a single field: store on MODBUS_ERR_NONE,
			// otherwise only mark args invalid; completion is signalled in both cases, and the
			// return value is true only when the result was stored.
			bool success = false;
			if (args.Status == Enumerations.ModbusStatus.MODBUS_ERR_NONE)
			{
				// When WriteParameter passes LAST_FIELD for a command register, this still calls
				// Data.Update with that field.
				Data.Update(field, args.Value, DataStatus.Valid, args.Time);
				args.CommandStatus = Enumerations.DataStatus.Valid;
				args.NotifyTransmitComplete();
				success = true;
			}
			else
			{
				// Any status other than MODBUS_ERR_NONE, a NACK included, counts as invalid, and
				// the previously stored value stays.
				args.CommandStatus = Enumerations.DataStatus.InValid;
				args.NotifyTransmitComplete();
			}
			return success;
		}

		//table manager
		private bool QueueMessage(object args, DeviceTableEntry.TransmitHandler handle)
		{
			// Returns false without queuing and without notifying args when the device is not
			// initialized, so a caller waiting for completion is not released.
			bool success = false;
			if (IsInitialized == true)
			{
				// The entry binds this args object to the handler, and the handler later writes
				// its Status and Value into that same object, so one args instance must not be
				// reused for a second queued request.
				DeviceTableEntry Entry = new DeviceTableEntry((Base.BaseDeviceArgs)args, handle);
				// When and in what order the entry runs is up to Table; this method only reports
				// that the entry was added.
				Table.Insert(Entry);
				success = true;
			}
			return success;
		}

		//----------universal write parameter--------
		private bool WriteParameter(byte address, ModbusRegister reg, DataField field, ModbusDeviceArgs args)
		{
			// Writes args.Value to reg synchronously, retrying until the adapter reports
			// MODBUS_ERR_NONE, and signals args on every attempt.
			bool success = false;
			//retries when there are error responses
			Byte k = 10;
			// Copied out because WriteRegister takes it by ref; whatever value the adapter leaves
			// there is what gets stored.
			uint value = args.Value;
			// When not initialized nothing is sent, args is left unchanged and no completion is
			// signalled.
			if (IsInitialized == true)
			{
				// Seeding Status with a non-success code forces the loop body to run at least
				// once.
				args.Status = ModbusStatus.MODBUS_ERR_NACK;
				// k counts down from 10, so at most ten writes are sent: if the first two fail and
				// the third succeeds, three writes go out, with two invalid notifications and one
				// valid one.
				for (; args.Status != ModbusStatus.MODBUS_ERR_NONE && k > 0; k--)
				{
					// Each attempt overwrites Status, so only the last attempt's status is kept.
					args.Status = ((ModbusAdapter)Adapter).WriteRegister((Byte)DeviceAddress, reg, ref value);
					// For a real field, a failed attempt just reports invalid and retries. For
					// LAST_FIELD a failure falls into the else branch: args.Value takes the
					// adapter's value, and DatabaseInsert then sees the failed Status, marks args
					// invalid and notifies.
					if (args.Status != ModbusStatus.MODBUS_ERR_NONE && DataField.LAST_FIELD != field)
					{
						args.CommandStatus = DataStatus.InValid;
						args.NotifyTransmitComplete();
					}
					else
					{
						// On success args.Value becomes the value the adapter returned, which is
						// then stored under field.
						args.Value = value;
						args.CommandStatus = DataStatus.Valid;
						// DatabaseInsert both stores the value and signals completion; its return
						// value is not used here.
						DatabaseInsert(field, args);
					}
				}
				// Success reflects only the final attempt, so ten failures return false while a
				// late success returns true.
				success = (args.Status == ModbusStatus.MODBUS_ERR_NONE);
			}
			return success;
		}
		#endregion
	}
}
