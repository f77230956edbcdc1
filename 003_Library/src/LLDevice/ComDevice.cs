using Library.Enumeration;
using Protocol.Device;
using Protocol.Device.Base;
using Protocol.Enumerations;
using Protocol.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LLDevice
{
    /// <summary>
    /// The program's door to the gauge. Initialize creates the device class that speaks the protocol,
    /// with a DataBase that holds what it reads; everything else goes through the device's interfaces.
    /// A read queues the interface reads with one-shot args, waits for their TransmitComplete and copies
    /// the DataBase fields into the struct; a write puts the struct's value into the args and calls the
    /// interface's write. A device that lacks the interface answers false.
    /// </summary>
    public static class ComDevice
    {
        // stored value = value * scale (the device classes' precisions)
        private const float LevelScale = 1000, TempScale = 10000, TempPositionScale = 1000, TempCorrectScale = 1e6f;
        private const float AlarmScale = 100, AnalogScale = 1000, DampingScale = 10, RevisionScale = 100;
        private const int Sensors = 16;

        private static BaseDevice Device;
        private static DataBase Data = new DataBase();
        private static Action<Frequency, SettingsType, byte, byte, bool, bool> StartDevice;
        private static float GradientScale, DeltaScale;     // differ between the HART and the serial devices
        private static int Address;
        private static Frequency Rate = Frequency.FREQ_1S_CYCLE;
        private static byte Magnets, Temperatures;

        // one field of a struct: the interface calls that read and write it, and where the device stores it
        private class Item
        {
            public Type Of;
            public string Read, Write, Field;
            public DataField Db;
            public float Scale;
        }

        // Read<op>/Write<op> of interface I; op null: the field is filled by another item's read; write "": not written
        private static Item It<I>(string op, DataField db, string field = null, float scale = 1, string write = null)
        {
            return new Item
            {
                Of = typeof(I),
                Read = (null == op) ? null : "Read" + op,
                Write = write ?? ((null == op) ? null : "Write" + op),
                Field = field ?? op,
                Db = db,
                Scale = scale
            };
        }

        #region Device
        public static bool Initialize(DeviceProtocol protocol, string port, int address)
        {
            DeInitialize();
            Data = new DataBase();
            GradientScale = 1e5f;
            DeltaScale = 10;
            switch (protocol)
            {
                case DeviceProtocol.LP3MBS: { var d = new ModbusDevice(Data); Device = d; StartDevice = d.StartDevice; break; }
                case DeviceProtocol.LP3AAS: { var d = new DDADevice(Data); Device = d; StartDevice = d.StartDevice; break; }
                case DeviceProtocol.LP3ACSTCP: { var d = new USTDDevice(Data); Device = d; StartDevice = d.StartDevice; break; }
                case DeviceProtocol.LP3B02S: { var d = new HartDevice(Data); Device = d; StartDevice = d.StartDevice; GradientScale = 1e11f; DeltaScale = 1000; break; }
                case DeviceProtocol.LP3B07S: { var d = new SILDevice(Data); Device = d; StartDevice = d.StartDevice; GradientScale = 1e11f; DeltaScale = 1000; break; }
                case DeviceProtocol.LP3ACS: { var d = new DemoDevice(Data); Device = d; StartDevice = d.StartDevice; break; }
                default: Device = new BootDevice(Data); StartDevice = null; break;
            }
            Address = address;
            return Device.Initialize(port, address);
        }

        // stops the device's thread and closes its port
        public static void DeInitialize()
        {
            BaseDevice device = Device;
            Device = null;
            if (null != device)
            {
                device.Shutdown();
                device.DeInitialize(true);
            }
        }

        public static bool IsAlive()
        {
            return null != Device && Device.IsAlive();
        }

        public static void SetAddress(int address)
        {
            Address = address;
            Device?.SetAddress(address);
        }

        public static bool EnterProgramMode()
        {
            return null != Device && Device.EnterProgramMode();
        }

        public static bool ExitProgramMode()
        {
            return null != Device && Device.ExitProgramMode();
        }
        #endregion

        #region Continuous reads (the device's own periodic reads)
        // fills the structs from what the device has stored and takes from them what the periodic reads need
        public static bool InitializeContinuous(ref PositionData position, ref TemperatureData temperature, ref VolumeData volume,
            ref CurrentData current, ref FaultData faults, ref AlarmData alarms)
        {
            uint value;
            Select(ref position, PositionItems());
            Select(ref temperature, TemperatureCount());
            Select(ref temperature, TemperatureItems(temperature.Number));
            Select(ref volume, VolumeItems());
            Select(ref current, CurrentItems());
            Select(ref faults, FaultItems());
            Select(ref alarms, AlarmItems());
            Magnets = (byte)new[] { DataField.PRODUCT, DataField.INTERFACE, DataField.ROOF }.Count(f => Get(f, out value));
            Temperatures = (byte)Math.Min(temperature.Number, Sensors);
            return null != StartDevice;
        }

        public static void ContinuousReadSetRate(int milliseconds)
        {
            Rate = (Frequency)Math.Max(1, milliseconds / 20);      // the device's table is walked every 20 ms
        }

        public static bool ContinuousReadStart()
        {
            BaseDevice device = Device;
            if (null == device || null == StartDevice)
            {
                return false;
            }
            device.StartProcess();
            StartDevice(Rate, SettingsType.None, Magnets, Temperatures, device is IVolume, 0 < Temperatures);
            return true;
        }

        // removes the periodic reads from the device's table
        public static bool ContinuousReadStop()
        {
            BaseDevice device = Device;
            device?.Clear();
            return null != device;
        }
        #endregion

        #region Live data
        public static bool ReadPositionData(ref PositionData data)
        {
            return Read(ref data, PositionItems());
        }

        public static bool ReadTemperatureData(ref TemperatureData data)
        {
            bool ok = Read(ref data, TemperatureCount());
            return Read(ref data, TemperatureItems(data.Number)) & ok;
        }

        public static bool ReadVolumeData(ref VolumeData data)
        {
            return Read(ref data, VolumeItems());
        }

        public static bool ReadCurrentData(ref CurrentData data)
        {
            return Read(ref data, CurrentItems());
        }

        public static bool ReadFaults(ref FaultData data)
        {
            return Read(ref data, FaultItems());
        }

        public static bool ReadAlarms(ref AlarmData data)
        {
            return Read(ref data, AlarmItems());
        }

        // the read that every device answers comes last (see Transact)
        private static Item[] PositionItems()
        {
            return new[] { It<IPosition>("Roof", DataField.ROOF, scale: LevelScale), It<IPosition>("Interface", DataField.INTERFACE, scale: LevelScale),
                It<IPosition>("LengthUnits", DataField.LEN_UNIT, "Units"), It<IPosition>("Product", DataField.PRODUCT, scale: LevelScale) };
        }

        private static Item[] TemperatureCount()
        {
            return new[] { It<ITemperature>("TemperatureUnits", DataField.TEMP_UNIT, "Units"), It<ITemperature>("NumberSensors", DataField.NUM_TEMPS, "Number") };
        }

        // the sensors up to number, and the average
        private static IEnumerable<Item> TemperatureItems(uint number)
        {
            return Numbered(number, n => new[] { It<ITemperature>("Temperature" + n, DataField.TEMP_1 + (n - 1), scale: TempScale) })
                .Concat(new[] { It<ITemperature>("TemperatureAverage", DataField.TEMP_AVG, "Average", TempScale) });
        }

        private static Item[] VolumeItems()
        {
            return new[] { It<IVolume>("GOVI", DataField.GOVI), It<IVolume>("GOVT", DataField.GOVT), It<IVolume>("GOVU", DataField.GOVU),
                It<IVolume>("NSVP", DataField.NSVP), It<IVolume>("Mass", DataField.MASS), It<IVolume>("VolumeUnits", DataField.VOL_UNIT),
                It<IVolume>("MassUnits", DataField.MASS_UNIT), It<IVolume>("GOVP", DataField.GOVP) };
        }

        // the loop reads store the current in LOOP_n_LRV and the percent of range in LOOP_n_URV
        private static Item[] CurrentItems()
        {
            return new[] { It<ICurrent>("Loop1", DataField.LOOP_1_LRV, "LoopCurrent1", AnalogScale), It<ICurrent>(null, DataField.LOOP_1_URV, "LoopPercent1", AnalogScale),
                It<ICurrent>("Loop2", DataField.LOOP_2_LRV, "LoopCurrent2", AnalogScale), It<ICurrent>(null, DataField.LOOP_2_URV, "LoopPercent2", AnalogScale) };
        }

        private static Item[] FaultItems()
        {
            return new[] { It<IFault>("Faults", DataField.FAULTS, "Flags") };
        }

        private static Item[] AlarmItems()
        {
            return new[] { It<IAlarm>("Alarms", DataField.ALARMS, "Flags") };
        }
        #endregion

        #region Settings
        public static bool ReadConfigurationData(ref ConfigurationData data)
        {
            bool ok = Read(ref data, ConfigurationItems());
            data.Address = (uint)Address;
            return ok;
        }

        // the baud rate and the address change the link: each is written only when it differs from the link's
        public static bool WriteConfigurationData(ref ConfigurationData data)
        {
            uint baud;
            bool ok = Write(data, ConfigurationItems());
            if (Get(DataField.BAUD_RATE, out baud) && baud != data.Baud)
            {
                ok &= Put(Op(typeof(IBaud), "WriteBaudRate"), data.Baud);
            }
            if (Address != data.Address && (ok &= Put(Op(typeof(IConfiguration), "WriteAddress"), data.Address)))
            {
                SetAddress((int)data.Address);
            }
            return ok;
        }

        private static Item[] ConfigurationItems()
        {
            return new[] { It<IConfiguration>("SWRevision", DataField.SW_REVISION, scale: RevisionScale, write: ""), It<IConfiguration>("SerialNumber", DataField.SERIAL_NUM),
                It<IBaud>(null, DataField.BAUD_RATE, "Baud"), It<IConfiguration>("Configuration", DataField.CONFIGURATION) };
        }

        public static bool ReadLevelData(ref LevelData data)
        {
            return Read(ref data, LevelItems());
        }

        // the offsets (Mode 0) or calibrations (Mode 1) whose bit is set in WriteOffsets
        public static bool WriteLevelData(ref LevelData data)
        {
            LevelData d = data;
            return WriteUnitsFirst(data, data.WriteUnits, LevelItems().Where(x =>
                !OffsetBits.ContainsKey(x.Field) || ((OffsetBits[x.Field] >> 4) == d.Mode && 0 != (d.WriteOffsets & OffsetBits[x.Field] & 7))));
        }

        private static readonly Dictionary<string, uint> OffsetBits = new Dictionary<string, uint>
        {
            { "Level1Offset", 0x01 }, { "Level2Offset", 0x02 }, { "Level3Offset", 0x04 },
            { "RoofCalibration", 0x11 }, { "ProductCalibration", 0x12 }, { "InterfaceCalibration", 0x14 }
        };

        private static Item[] LevelItems()
        {
            return new[] {
                It<IAlarm>("ProductHigh", DataField.PRODUCT_HIGH, "ProductHighAlarm", AlarmScale), It<IAlarm>("ProductLow", DataField.PRODUCT_LOW, "ProductLowAlarm", AlarmScale),
                It<IAlarm>("InterfaceHigh", DataField.INTERFACE_HIGH, "InterfaceHighAlarm", AlarmScale), It<IAlarm>("InterfaceLow", DataField.INTERFACE_LOW, "InterfaceLowAlarm", AlarmScale),
                It<IAlarm>("RoofHigh", DataField.ROOF_HIGH, "RoofHighAlarm", AlarmScale), It<IAlarm>("RoofLow", DataField.ROOF_LOW, "RoofLowAlarm", AlarmScale),
                It<IAlarm>(null, DataField.ALARM_UNITS, "AlarmUnits"),
                It<IConfiguration>("PositionDelta0", DataField.POS_DELTA_0, "Level1Delta", DeltaScale), It<IConfiguration>("PositionDelta1", DataField.POS_DELTA_1, "Level2Delta", DeltaScale),
                It<IConfiguration>("PositionDelta2", DataField.POS_DELTA_2, "Level3Delta", DeltaScale),
                It<IConfiguration>("Offset0", DataField.OFFSET_0, "Level1Offset", LevelScale), It<IConfiguration>("Offset1", DataField.OFFSET_1, "Level2Offset", LevelScale),
                It<IConfiguration>("Offset2", DataField.OFFSET_2, "Level3Offset", LevelScale),
                It<IConfiguration>("ProductCalibration", DataField.PRODUCT_CAL, scale: LevelScale), It<IConfiguration>("InterfaceCalibration", DataField.INTERFACE_CAL, scale: LevelScale),
                It<IConfiguration>("RoofCalibration", DataField.ROOF_CAL, scale: LevelScale),
                It<IConfiguration>("NumberReadings", DataField.NUM_READINGS, "Averages"), It<IPosition>("LengthUnits", DataField.LEN_UNIT, "Units") };
        }

        public static bool ReadSignalData(ref SignalData data)
        {
            return Read(ref data, SignalItems());
        }

        public static bool WriteSignalData(ref SignalData data)
        {
            return Write(data, SignalItems());
        }

        private static Item[] SignalItems()
        {
            return new[] { It<IConfiguration>("Gradient", DataField.GRADIENT, scale: GradientScale), It<IConfiguration>("MinTrigger", DataField.MIN_TRIG),
                It<IConfiguration>("SaraBlanking", DataField.SARA_BLANKING), It<IConfiguration>("MagnetBlanking", DataField.MAG_BLANKING),
                It<IConfiguration>("BlankingReference", DataField.BLANKING_REF, "ReferenceMagnet"), It<IConfiguration>("ThresholdDelta", DataField.THRESH_DELTA),
                It<IConfiguration>("ThresholdPercentage", DataField.THRESH_PERCENT, "TriggerPercent"), It<IConfiguration>("Gain", DataField.SIGNAL_GAIN) };
        }

        public static bool ReadTempSettingsData(ref TempSettingsData data)
        {
            bool ok = Read(ref data, TempSettingsHeader());
            return (0 == data.Number || Read(ref data, TempSettingsItems(data.Number))) & ok;
        }

        public static bool WriteTempSettingsData(ref TempSettingsData data)
        {
            return WriteUnitsFirst(data, data.WriteUnits, TempSettingsHeader().Concat(TempSettingsItems(data.Number)));
        }

        private static Item[] TempSettingsHeader()
        {
            return new[] { It<ITemperature>("TemperatureUnits", DataField.TEMP_UNIT, "Units"), It<ITemperature>("NumberTempAvgs", DataField.NUM_TEMP_AVGS, "NumberAverages"),
                    It<IAlarm>("TemperatureHigh", DataField.TEMP_HIGH, "AvgTempHighAlarm", AlarmScale), It<IAlarm>("TemperatureLow", DataField.TEMP_LOW, "AvgTempLowAlarm", AlarmScale),
                It<ITemperature>("NumberSensors", DataField.NUM_TEMPS, "Number") };
        }

        // each sensor's position, slope and intercept up to number
        private static IEnumerable<Item> TempSettingsItems(uint number)
        {
            return Numbered(number, n => new[] {
                It<ITemperature>("TempPosition" + n, DataField.TEMP_POS_1 + (n - 1), "Position" + n, TempPositionScale),
                It<ITemperature>("TempSlope" + n, DataField.TEMP_SLP_1 + (n - 1), "Slope" + n, TempCorrectScale),
                It<ITemperature>("TempIntercept" + n, DataField.TEMP_INT_1 + (n - 1), "Intercept" + n, TempCorrectScale) });
        }

        public static bool ReadVolumeConfigData(ref VolumeConfigData data)
        {
            return Read(ref data, VolumeConfigItems());
        }

        public static bool WriteVolumeConfigData(ref VolumeConfigData data)
        {
            return WriteUnitsFirst(data, data.WriteUnits, VolumeConfigItems());
        }

        private static Item[] VolumeConfigItems()
        {
            return new[] { It<IVolume>("VolumeUnits", DataField.VOL_UNIT), It<IVolume>("DensityUnits", DataField.DEN_UNIT), It<IVolume>("MassUnits", DataField.MASS_UNIT),
                It<IVolume>("TempCorrectionMethod", DataField.CORRECT_METH, "CorrectMethod"), It<IVolume>("APIGravity", DataField.API_GRAVITY, scale: 100),
                It<IVolume>("WorkingCapacity", DataField.WORKING_CAP), It<IVolume>("TEC", DataField.TEC, scale: 1e7f), It<IVolume>("Density", DataField.DENSITY, scale: 100),
                It<IVolume>("ReferenceTemp", DataField.REF_TEMP, scale: 10), It<IVolume>("SphereRadius", DataField.SPHERE_RADIUS, scale: 10),
                It<IVolume>("SphereOffset", DataField.SPHERE_OFFSET, scale: 10), It<IVolume>("CalcMode", DataField.CALC_MODE) };
        }

        public static unsafe bool ReadVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
            uint value;
            IVolume volume = Device as IVolume;
            bool ok = Read(ref data, new[] { It<IVolume>("NumStrapEntries", DataField.NUM_STRAP_ENTRIES, "Number") });
            int number = (int)Math.Min(data.Number, VolumeStrappingTableData.MaxEntries);
            if (null != volume && 0 < number)
            {
                // position and volume of each entry, args.Index = entry
                ok &= Transact(Enumerable.Range(0, 2 * number).Select(i => (0 == i % 2) ? (Func<object, bool>)volume.ReadStrapPosition : volume.ReadStrapVolume).ToList(),
                    i => (uint)(i / 2));
            }
            fixed (double* position = data.Position, entryVolume = data.Volume)
            {
                for (int i = 0; i < number; i++)
                {
                    if (Get(DataField.STRAP_POSITION1 + i, out value)) position[i] = (int)value / (double)LevelScale;
                    if (Get(DataField.STRAP_VOLUME1 + i, out value)) entryVolume[i] = (int)value;
                }
            }
            return ok;
        }

        // the number of entries, and the entries when WriteTable is set
        public static unsafe bool WriteVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
            Func<object, bool> writePosition = Op(typeof(IVolume), "WriteStrapPosition"), writeVolume = Op(typeof(IVolume), "WriteStrapVolume");
            bool ok = Put(Op(typeof(IVolume), "WriteNumStrapEntries"), data.Number);
            if (0 != data.WriteTable)
            {
                fixed (double* position = data.Position, entryVolume = data.Volume)
                {
                    for (uint i = 0; i < Math.Min(data.Number, VolumeStrappingTableData.MaxEntries); i++)
                    {
                        ok &= Put(writePosition, Raw(position[i], LevelScale), i) & Put(writeVolume, Raw(entryVolume[i], 1), i);
                    }
                }
            }
            return ok;
        }

        public static bool ReadCurrentConfigData(ref CurrentConfigData data)
        {
            return Read(ref data, CurrentConfigItems());
        }

        // the three assignments go in one write: PV, SV, TV in the high bytes
        public static bool WriteCurrentConfigData(ref CurrentConfigData data)
        {
            bool ok = Write(data, CurrentConfigItems());
            return Put(Op(typeof(ICurrent), "WriteDVAssignments"), (data.PrimaryVariable << 24) | (data.SecondaryVariable << 16) | (data.TertiaryVariable << 8)) & ok;
        }

        private static Item[] CurrentConfigItems()
        {
            return new[] {
                It<ICurrent>("DVAssignments", DataField.PV_ASSIGNMENT, "PrimaryVariable", write: ""), It<ICurrent>(null, DataField.SV_ASSIGNMENT, "SecondaryVariable"),
                It<ICurrent>(null, DataField.TV_ASSIGNMENT, "TertiaryVariable"),
                It<ICurrent>("ProductTrimPoints", DataField.PRODUCT_ZERO, "ProductZero", LevelScale, "WriteProductZero"),
                It<ICurrent>(null, DataField.PRODUCT_SPAN, "ProductSpan", LevelScale, "WriteProductSpan"),
                It<ICurrent>("InterfaceTrimPoints", DataField.INTERFACE_ZERO, "InterfaceZero", LevelScale, "WriteInterfaceZero"),
                It<ICurrent>(null, DataField.INTERFACE_SPAN, "InterfaceSpan", LevelScale, "WriteInterfaceSpan"),
                It<ICurrent>("TemperatureTrimPoints", DataField.TEMP_ZERO, "TemperatureZero", LevelScale, "WriteTemperatureZero"),
                It<ICurrent>(null, DataField.TEMP_SPAN, "TemperatureSpan", LevelScale, "WriteTemperatureSpan"),
                It<ICurrent>("ProductDamping", DataField.PRODUCT_DAMPING, scale: DampingScale), It<ICurrent>("InterfaceDamping", DataField.INTERFACE_DAMPING, scale: DampingScale),
                It<ICurrent>("TemperatureDamping", DataField.TEMP_DAMPING, scale: DampingScale),
                It<ITemperature>("TemperatureUnits", DataField.TEMP_UNIT, "TemperatureUnits", write: ""), It<IPosition>(null, DataField.LEN_UNIT, "InterfaceUnits"),
                It<IPosition>("LengthUnits", DataField.LEN_UNIT, "ProductUnits", write: "") };
        }
        #endregion

        #region Memory and boot loader
        public static bool WriteGaugeType(ref float value, int timeout) { return Memory("WriteGaugeType", ref value, timeout); }

        public static bool WriteDefault(ref float value, int timeout) { return Memory("WriteDefault", ref value, timeout); }

        public static bool WriteBackup(ref float value, int timeout) { return Memory("WriteBackup", ref value, timeout); }

        public static bool WriteRestore(ref float value, int timeout) { return Memory("WriteRestore", ref value, timeout); }

        public static bool WriteCRC(ref float value, int timeout) { return Memory("WriteCRC", ref value, timeout); }

        public static bool WriteReboot(ref float value, int timeout) { return Memory("WriteReboot", ref value, timeout); }

        // value: written, then what the device answered
        private static bool Memory(string name, ref float value, int timeout)
        {
            BaseDeviceArgs args = Device?.GetArgs();
            if (null == args)
            {
                return false;
            }
            args.Value = (uint)value;
            bool ok = Run(Op(typeof(IMemory), name), args, timeout) && DataStatus.InValid != args.CommandStatus;
            value = args.Value;
            return ok;
        }

        public static bool WritePassword(uint password, int timeout)
        {
            return Boot("WritePassword", a => a.BootPassword = password, timeout);
        }

        public static bool EraseApplication(int timeout)
        {
            return Boot("EraseApplication", a => { }, timeout);
        }

        public static bool WriteData(uint address, ref byte[] data, uint length, int timeout)
        {
            byte[] bytes = data.Take((int)length).ToArray();
            return Boot("WriteData", a => { a.FlashAddress = address; a.WriteData = bytes; }, timeout);
        }

        private static bool Boot(string name, Action<BootDeviceArgs> set, int timeout)
        {
            BootDeviceArgs args = Device?.GetArgs() as BootDeviceArgs;
            if (null == args)
            {
                return false;
            }
            set(args);
            return Run(Op(typeof(IBoot), name), args, timeout) && BootDelimiter.ACK == args.Status;
        }
        #endregion

        #region Helpers
        // the interface method name of the current device, null when the device lacks the interface or the method
        private static Func<object, bool> Op(Type of, string name)
        {
            BaseDevice device = Device;
            var method = (null == name || !of.IsInstanceOfType(device)) ? null : of.GetMethod(name);
            return (null == method) ? null : (Func<object, bool>)Delegate.CreateDelegate(typeof(Func<object, bool>), device, method);
        }

        private static IEnumerable<Item> Numbered(uint number, Func<int, Item[]> items)
        {
            // highest first: the first sensor, which every device answers, comes last
            return Enumerable.Range(1, (int)Math.Min(number, Sensors)).Reverse().SelectMany(items);
        }

        private static bool Read<T>(ref T data, IEnumerable<Item> items)
        {
            List<Item> list = items.ToList();
            bool ok = Transact(list.Select(x => Op(x.Of, x.Read)).Where(x => null != x).Distinct().ToList());
            Select(ref data, list);
            return ok;
        }

        // Queues the reads with one-shot args and waits for the last one's TransmitComplete. A device answers
        // its table in the order the reads were queued, so when the last has answered, every read before it
        // has answered too or was never queued (a register the device lacks). True when a read came back valid.
        private static bool Transact(IList<Func<object, bool>> reads, Func<int, uint> index = null)
        {
            BaseDevice device = Device;
            var answered = new ManualResetEvent(false);
            var args = new List<BaseDeviceArgs>();
            for (int i = 0; null != device && i < reads.Count; i++)
            {
                BaseDeviceArgs a = device.GetArgs();
                a.Index = (null == index) ? 0 : index(i);
                if (reads.Count - 1 == i)
                {
                    a.TransmitComplete += x => answered.Set();
                }
                args.Add(a);
                reads[i](a);
            }
            answered.WaitOne(0 < args.Count ? 2000 + 500 * args.Count : 0);
            return args.Any(a => DataStatus.Valid == a.CommandStatus);
        }

        // copies the fields the device has stored, in the struct's types
        private static void Select<T>(ref T data, IEnumerable<Item> items)
        {
            uint value;
            object box = data;
            foreach (Item x in items)
            {
                var field = typeof(T).GetField(x.Field);
                if (Get(x.Db, out value))
                {
                    field.SetValue(box, (typeof(uint) == field.FieldType) ? value : Convert.ChangeType((int)value / (double)x.Scale, field.FieldType));
                }
            }
            data = (T)box;
        }

        private static bool Get(DataField field, out uint value)
        {
            var args = new DataBaseArgs { field = field };
            bool ok = Data.Select(ref args);
            value = args.value;
            return ok;
        }

        // the units first when writeUnits is set (the other values are in the new units), then the rest
        private static bool WriteUnitsFirst<T>(T data, uint writeUnits, IEnumerable<Item> items)
        {
            List<Item> list = items.ToList();
            bool ok = 0 == writeUnits || Write(data, list.Where(x => x.Field.EndsWith("Units")));
            return Write(data, list.Where(x => !x.Field.EndsWith("Units"))) & ok;
        }

        // writes each field the device can write; true when there was one and all were accepted
        private static bool Write<T>(T data, IEnumerable<Item> items)
        {
            bool ok = true, any = false;
            foreach (Item x in items)
            {
                Func<object, bool> write = Op(x.Of, x.Write);
                if (null != write)
                {
                    object value = typeof(T).GetField(x.Field).GetValue(data);
                    ok &= Put(write, (value is uint) ? (uint)value : Raw(Convert.ToDouble(value), x.Scale));
                    any = true;
                }
            }
            return any && ok;
        }

        private static uint Raw(double value, float scale)
        {
            return (uint)(long)Math.Round(value * scale);
        }

        private static bool Put(Func<object, bool> write, uint value, uint index = 0)
        {
            BaseDeviceArgs args = Device?.GetArgs();
            if (null == write || null == args)
            {
                return false;
            }
            args.Value = value;
            args.Index = index;
            return write(args) && DataStatus.InValid != args.CommandStatus;
        }

        // a call the device makes at once, given up after timeout
        private static bool Run(Func<object, bool> call, BaseDeviceArgs args, int timeout)
        {
            if (null == call)
            {
                return false;
            }
            Task<bool> task = Task.Run(() => call(args));
            return task.Wait(timeout) && task.Result;
        }
        #endregion
    }
}
