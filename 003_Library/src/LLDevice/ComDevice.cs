/*
 * A static front between the program's settings and live-data structs and whichever protocol
 * device is open. Each struct field is described by an Item that names the field, its DataBase
 * slot, its scale and the interface calls that read or write it. Reads queue calls through
 * Transact, wait, and let Select copy the stored raw values into the struct by reflection. Writes
 * take field values by reflection, scale them with Raw and hand them to the device one by one
 * through Put. The static Device, Data, scales and Address are set by Initialize, so it must run
 * before anything else, and InitializeContinuous must run before ContinuousReadStart.
 */
using Library.Enumeration;
using Protocol.Device;
using Protocol.Device.Base;
using Protocol.Enumerations;
using Protocol.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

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
        /// <summary>
        /// With LevelScale 1000, a level of 12.345 travels as 12345; Select divides the stored
        /// value back, and Raw multiplies on the way out.
        /// </summary>
        private const float AlarmScale = 100, AnalogScale = 1000, DampingScale = 10, RevisionScale = 100;
        /// <summary>
        /// Caps the sensor count, so that the 16-entry call arrays below are never indexed past n =
        /// 16, and limits Temperatures to the same bound.
        /// </summary>
        private const int Sensors = 16;

        /// <summary>
        /// Null before the first Initialize and after DeInitialize; public methods copy it to a
        /// local or go through Op and Put, which turn a null device into false.
        /// </summary>
        private static BaseDevice Device;
        /// <summary>
        /// Shared with the device class created in Initialize, which stores into it while this
        /// class only selects from it; each Initialize replaces it, so no value from an earlier
        /// device remains.
        /// </summary>
        private static DataBase Data = new DataBase();
        /// <summary>
        /// Bound to the concrete device's StartDevice in Initialize; stays null for the boot
        /// device, which makes InitializeContinuous and ContinuousReadStart report false.
        /// </summary>
        private static Action<Frequency, SettingsType, byte, byte, bool, bool> StartDevice;
        private static float GradientScale, DeltaScale;     // differ between the HART and the serial devices
        /// <summary>
        /// The address the program talks to, kept here rather than read from the device;
        /// ReadConfigurationData reports it and WriteConfigurationData compares against it.
        /// </summary>
        private static int Address;
        /// <summary>
        /// Count of 20 ms table passes between periodic reads; ContinuousReadSetRate changes it.
        /// </summary>
        private static Frequency Rate = Frequency.FREQ_1S_CYCLE;
        /// <summary>
        /// Taken from the stored data by InitializeContinuous and handed to StartDevice, so
        /// ContinuousReadStart uses whatever the last InitializeContinuous found.
        /// </summary>
        private static byte Magnets, Temperatures;

        // one field of a struct: the interface calls that read and write it on the current device, and where the device stores it
        private class Item
        {
            /// <summary>
            /// Deferred calls: each runs Op when invoked, so it binds to the device that is current
            /// at that moment, not when the Item was built, and yields null when there is no call
            /// or the device lacks the interface.
            /// </summary>
            public Func<Func<object, bool>> Read, Write;
            /// <summary>
            /// Must be the name of a public field of the struct passed to Read or Write, since
            /// Select and Write look it up with GetField.
            /// </summary>
            public string Field;
            /// <summary>
            /// The DataBase slot that Select copies from; several items may share one slot, as the
            /// two length-unit items in CurrentConfigItems do.
            /// </summary>
            public DataField Db;
            /// <summary>
            /// Divisor when copying into a non-uint field and multiplier in Raw on write; uint
            /// fields are copied raw and ignore it.
            /// </summary>
            public float Scale;
        }

        // a read and a write of interface I; read null: the field is filled by another item's read; write null: not written
        private static Item It<I>(Func<I, Func<object, bool>> read, Func<I, Func<object, bool>> write, DataField db, string field, float scale = 1)
        {
            // A null read or write function makes Op return null, so Read filters the item out of
            // the queued reads and Write skips it, while Select still copies its slot.
            return new Item
            {
                Read = () => Op(read),
                Write = () => Op(write),
                Field = field,
                Db = db,
                Scale = scale
            };
        }

        // the sensors' calls, sensor n at n - 1
        private static readonly Func<ITemperature, Func<object, bool>>[]
            ReadTemperature = { d => d.ReadTemperature1, d => d.ReadTemperature2, d => d.ReadTemperature3, d => d.ReadTemperature4, d => d.ReadTemperature5, d => d.ReadTemperature6,
                d => d.ReadTemperature7, d => d.ReadTemperature8, d => d.ReadTemperature9, d => d.ReadTemperature10, d => d.ReadTemperature11,
                d => d.ReadTemperature12, d => d.ReadTemperature13, d => d.ReadTemperature14, d => d.ReadTemperature15, d => d.ReadTemperature16 },
            ReadPosition = { d => d.ReadTempPosition1, d => d.ReadTempPosition2, d => d.ReadTempPosition3, d => d.ReadTempPosition4, d => d.ReadTempPosition5, d => d.ReadTempPosition6,
                d => d.ReadTempPosition7, d => d.ReadTempPosition8, d => d.ReadTempPosition9, d => d.ReadTempPosition10, d => d.ReadTempPosition11,
                d => d.ReadTempPosition12, d => d.ReadTempPosition13, d => d.ReadTempPosition14, d => d.ReadTempPosition15, d => d.ReadTempPosition16 },
            WritePosition = { d => d.WriteTempPosition1, d => d.WriteTempPosition2, d => d.WriteTempPosition3, d => d.WriteTempPosition4, d => d.WriteTempPosition5, d => d.WriteTempPosition6,
                d => d.WriteTempPosition7, d => d.WriteTempPosition8, d => d.WriteTempPosition9, d => d.WriteTempPosition10, d => d.WriteTempPosition11,
                d => d.WriteTempPosition12, d => d.WriteTempPosition13, d => d.WriteTempPosition14, d => d.WriteTempPosition15, d => d.WriteTempPosition16 },
            ReadSlope = { d => d.ReadTempSlope1, d => d.ReadTempSlope2, d => d.ReadTempSlope3, d => d.ReadTempSlope4, d => d.ReadTempSlope5, d => d.ReadTempSlope6,
                d => d.ReadTempSlope7, d => d.ReadTempSlope8, d => d.ReadTempSlope9, d => d.ReadTempSlope10, d => d.ReadTempSlope11,
                d => d.ReadTempSlope12, d => d.ReadTempSlope13, d => d.ReadTempSlope14, d => d.ReadTempSlope15, d => d.ReadTempSlope16 },
            WriteSlope = { d => d.WriteTempSlope1, d => d.WriteTempSlope2, d => d.WriteTempSlope3, d => d.WriteTempSlope4, d => d.WriteTempSlope5, d => d.WriteTempSlope6,
                d => d.WriteTempSlope7, d => d.WriteTempSlope8, d => d.WriteTempSlope9, d => d.WriteTempSlope10, d => d.WriteTempSlope11,
                d => d.WriteTempSlope12, d => d.WriteTempSlope13, d => d.WriteTempSlope14, d => d.WriteTempSlope15, d => d.WriteTempSlope16 },
            ReadIntercept = { d => d.ReadTempIntercept1, d => d.ReadTempIntercept2, d => d.ReadTempIntercept3, d => d.ReadTempIntercept4, d => d.ReadTempIntercept5, d => d.ReadTempIntercept6,
                d => d.ReadTempIntercept7, d => d.ReadTempIntercept8, d => d.ReadTempIntercept9, d => d.ReadTempIntercept10, d => d.ReadTempIntercept11,
                d => d.ReadTempIntercept12, d => d.ReadTempIntercept13, d => d.ReadTempIntercept14, d => d.ReadTempIntercept15, d => d.ReadTempIntercept16 },
            WriteIntercept = { d => d.WriteTempIntercept1, d => d.WriteTempIntercept2, d => d.WriteTempIntercept3, d => d.WriteTempIntercept4, d => d.WriteTempIntercept5, d => d.WriteTempIntercept6,
                d => d.WriteTempIntercept7, d => d.WriteTempIntercept8, d => d.WriteTempIntercept9, d => d.WriteTempIntercept10, d => d.WriteTempIntercept11,
                d => d.WriteTempIntercept12, d => d.WriteTempIntercept13, d => d.WriteTempIntercept14, d => d.WriteTempIntercept15, d => d.WriteTempIntercept16 };

        #region Device
        /// <summary>
        /// Replaces any open device with a new one for protocol and returns that device's own
        /// Initialize result; Device stays set even when that result is false.
        /// </summary>
        public static bool Initialize(DeviceProtocol protocol, string port, int address)
        {
            // Releases the old device's thread and port before the new device opens the port.
            DeInitialize();
            // A fresh store, so fields of the previous gauge read as invalid until the new device
            // fills them.
            Data = new DataBase();
            // Defaults for the serial devices; the LP3B02S and LP3B07S cases override both scales
            // below.
            GradientScale = 1e5f;
            DeltaScale = 10;
            // Any protocol that isn't listed gets the boot device, which supports the boot-loader
            // calls but no continuous reads.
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
            // Recorded before the port is opened, so ReadConfigurationData reports it even if
            // Initialize fails.
            Address = address;
            return Device.Initialize(port, address);
        }

        // stops the device's thread and closes its port
        public static void DeInitialize()
        {
            // Device is cleared before shutdown, so calls made meanwhile find no device and don't
            // queue work on the one being torn down.
            BaseDevice device = Device;
            Device = null;
            if (null != device)
            {
                device.Shutdown();
                device.DeInitialize(true);
            }
        }

        /// <summary>
        /// False when no device is open, otherwise whatever the device reports.
        /// </summary>
        public static bool IsAlive()
        {
            return null != Device && Device.IsAlive();
        }

        /// <summary>
        /// Keeps the recorded address and the open device's address in step; with no device only
        /// the record changes.
        /// </summary>
        public static void SetAddress(int address)
        {
            Address = address;
            Device?.SetAddress(address);
        }

        /// <summary>
        /// Both program-mode calls are forwarded to the device and answer false without one.
        /// </summary>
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
            // Only receives the value from Get; the magnet count needs nothing but whether each
            // field is valid.
            uint value;
            // Select, not Read: nothing is sent; the structs get what the device has already
            // stored.
            Select(ref position, PositionItems());
            // The count goes first, because temperature.Number, once filled, bounds the sensor
            // items on the next line.
            Select(ref temperature, TemperatureCount());
            Select(ref temperature, TemperatureItems(temperature.Number));
            Select(ref volume, VolumeItems());
            Select(ref current, CurrentItems());
            Select(ref faults, FaultItems());
            Select(ref alarms, AlarmItems());
            // Counts the valid level fields among product, interface and roof: with product and
            // interface valid and roof invalid, Magnets is 2.
            Magnets = (byte)new[] { DataField.PRODUCT, DataField.INTERFACE, DataField.ROOF }.Count(f => Get(f, out value));
            // A stored count of 20 sensors becomes 16.
            Temperatures = (byte)Math.Min(temperature.Number, Sensors);
            return null != StartDevice;
        }

        public static void ContinuousReadSetRate(int milliseconds)
        {
            // 1000 ms gives 50 passes; 10 ms gives 0, raised to 1.
            Rate = (Frequency)Math.Max(1, milliseconds / 20);      // the device's table is walked every 20 ms
        }

        public static bool ContinuousReadStart()
        {
            BaseDevice device = Device;
            if (null == device || null == StartDevice)
            {
                return false;
            }
            // The device's process is started before its periodic reads are set up.
            device.StartProcess();
            // The volume reads are asked for only when the device implements IVolume, and the
            // temperature reads only when at least one sensor was found.
            StartDevice(Rate, SettingsType.None, Magnets, Temperatures, device is IVolume, 0 < Temperatures);
            return true;
        }

        // removes the periodic reads from the device's table
        public static bool ContinuousReadStop()
        {
            // False when no device is open, true otherwise, whatever Clear did.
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
            // The count is read first so data.Number bounds the sensor reads; the single & makes
            // the second read run even when the first failed.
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
            // Roof and interface are only read here; the length-units write is the only write this
            // list offers.
            return new[] { It<IPosition>(d => d.ReadRoof, null, DataField.ROOF, nameof(PositionData.Roof), LevelScale),
                It<IPosition>(d => d.ReadInterface, null, DataField.INTERFACE, nameof(PositionData.Interface), LevelScale),
                It<IPosition>(d => d.ReadLengthUnits, d => d.WriteLengthUnits, DataField.LEN_UNIT, nameof(PositionData.Units)),
                It<IPosition>(d => d.ReadProduct, null, DataField.PRODUCT, nameof(PositionData.Product), LevelScale) };
        }

        private static Item[] TemperatureCount()
        {
            return new[] { It<ITemperature>(d => d.ReadTemperatureUnits, d => d.WriteTemperatureUnits, DataField.TEMP_UNIT, nameof(TemperatureData.Units)),
                It<ITemperature>(d => d.ReadNumberSensors, d => d.WriteNumberSensors, DataField.NUM_TEMPS, nameof(TemperatureData.Number)) };
        }

        // the sensors up to number, and the average
        private static IEnumerable<Item> TemperatureItems(uint number)
        {
            // For n = 3 the item reads through ReadTemperature[2] into TEMP_3 and the field named
            // Temperature3; the average is appended after all sensors.
            return Numbered(number, n => new[] { It(ReadTemperature[n - 1], null, DataField.TEMP_1 + (n - 1), "Temperature" + n, TempScale) })
                .Concat(new[] { It<ITemperature>(d => d.ReadTemperatureAverage, null, DataField.TEMP_AVG, nameof(TemperatureData.Average), TempScale) });
        }

        private static Item[] VolumeItems()
        {
            // No scale is given, so the stored values come back only reinterpreted as signed and
            // divided by 1.
            return new[] { It<IVolume>(d => d.ReadGOVI, null, DataField.GOVI, nameof(VolumeData.GOVI)), It<IVolume>(d => d.ReadGOVT, null, DataField.GOVT, nameof(VolumeData.GOVT)),
                It<IVolume>(d => d.ReadGOVU, null, DataField.GOVU, nameof(VolumeData.GOVU)), It<IVolume>(d => d.ReadNSVP, null, DataField.NSVP, nameof(VolumeData.NSVP)),
                It<IVolume>(d => d.ReadMass, null, DataField.MASS, nameof(VolumeData.Mass)),
                It<IVolume>(d => d.ReadVolumeUnits, d => d.WriteVolumeUnits, DataField.VOL_UNIT, nameof(VolumeData.VolumeUnits)),
                It<IVolume>(d => d.ReadMassUnits, d => d.WriteMassUnits, DataField.MASS_UNIT, nameof(VolumeData.MassUnits)),
                It<IVolume>(d => d.ReadGOVP, null, DataField.GOVP, nameof(VolumeData.GOVP)) };
        }

        // the loop reads store the current in LOOP_n_LRV and the percent of range in LOOP_n_URV
        private static Item[] CurrentItems()
        {
            // The two percent items have no read: the ReadLoop1 and ReadLoop2 calls fill their
            // slots, so Select still copies them.
            return new[] { It<ICurrent>(d => d.ReadLoop1, null, DataField.LOOP_1_LRV, nameof(CurrentData.LoopCurrent1), AnalogScale),
                It<ICurrent>(null, null, DataField.LOOP_1_URV, nameof(CurrentData.LoopPercent1), AnalogScale),
                It<ICurrent>(d => d.ReadLoop2, null, DataField.LOOP_2_LRV, nameof(CurrentData.LoopCurrent2), AnalogScale),
                It<ICurrent>(null, null, DataField.LOOP_2_URV, nameof(CurrentData.LoopPercent2), AnalogScale) };
        }

        private static Item[] FaultItems()
        {
            // Flags is copied raw when the struct field is a uint.
            return new[] { It<IFault>(d => d.ReadFaults, null, DataField.FAULTS, nameof(FaultData.Flags)) };
        }

        private static Item[] AlarmItems()
        {
            return new[] { It<IAlarm>(d => d.ReadAlarms, null, DataField.ALARMS, nameof(AlarmData.Flags)) };
        }
        #endregion

        #region Settings
        public static bool ReadConfigurationData(ref ConfigurationData data)
        {
            // The address comes from this class's record, not from the gauge.
            bool ok = Read(ref data, ConfigurationItems());
            data.Address = (uint)Address;
            return ok;
        }

        // the baud rate and the address change the link: each is written only when it differs from the link's
        public static bool WriteConfigurationData(ref ConfigurationData data)
        {
            uint baud;
            // The baud item has no write, and the address isn't in the list, so both are left for
            // the steps below.
            bool ok = Write(data, ConfigurationItems());
            // When the stored baud is not valid nothing is compared and the baud isn't written.
            if (Get(DataField.BAUD_RATE, out baud) && baud != data.Baud)
            {
                ok &= Put(Op<IBaud>(d => d.WriteBaudRate), data.Baud);
            }
            // Only after the gauge accepts the new address does the link switch to it, so later
            // frames go to the address the gauge now answers on.
            if (Address != data.Address && Put(Op<IConfiguration>(d => d.WriteAddress), data.Address))
            {
                SetAddress((int)data.Address);
            }
            else if (Address != data.Address)
            {
                // A differing address whose write failed makes the whole call false.
                ok = false;
            }
            return ok;
        }

        private static Item[] ConfigurationItems()
        {
            // With RevisionScale 100 a stored revision of 123 reads as 1.23.
            return new[] { It<IConfiguration>(d => d.ReadSWRevision, null, DataField.SW_REVISION, nameof(ConfigurationData.SWRevision), RevisionScale),
                It<IConfiguration>(d => d.ReadSerialNumber, d => d.WriteSerialNumber, DataField.SERIAL_NUM, nameof(ConfigurationData.SerialNumber)),
                It<IBaud>(null, null, DataField.BAUD_RATE, nameof(ConfigurationData.Baud)),
                It<IConfiguration>(d => d.ReadConfiguration, d => d.WriteConfiguration, DataField.CONFIGURATION, nameof(ConfigurationData.Configuration)) };
        }

        public static bool ReadLevelData(ref LevelData data)
        {
            return Read(ref data, LevelItems());
        }

        // the offsets (Mode 0) or calibrations (Mode 1) whose bit is set in WriteOffsets
        public static bool WriteLevelData(ref LevelData data)
        {
            // A ref parameter can't be captured by the lambda below, so a copy is filtered on.
            LevelData d = data;
            // Items outside OffsetBits always pass. With Mode 1 and WriteOffsets 2,
            // ProductCalibration (0x12) passes, since 0x12 >> 4 is 1 and 2 & 0x12 & 7 is 2, while
            // Level2Offset (0x02) fails because 0x02 >> 4 is 0.
            return WriteUnitsFirst(data, data.WriteUnits, LevelItems().Where(x =>
                !OffsetBits.ContainsKey(x.Field) || ((OffsetBits[x.Field] >> 4) == d.Mode && 0 != (d.WriteOffsets & OffsetBits[x.Field] & 7))));
        }

        /// <summary>
        /// High nibble is the LevelData.Mode an entry belongs to; the low three bits are its bit in
        /// WriteOffsets.
        /// </summary>
        private static readonly Dictionary<string, uint> OffsetBits = new Dictionary<string, uint>
        {
            { nameof(LevelData.Level1Offset), 0x01 }, { nameof(LevelData.Level2Offset), 0x02 }, { nameof(LevelData.Level3Offset), 0x04 },
            { nameof(LevelData.RoofCalibration), 0x11 }, { nameof(LevelData.ProductCalibration), 0x12 }, { nameof(LevelData.InterfaceCalibration), 0x14 }
        };

        private static Item[] LevelItems()
        {
            // The three calibrations have no read, and ALARM_UNITS has neither a read nor a write,
            // so on a read they get only what is already stored in their slots.
            return new[] {
                It<IAlarm>(d => d.ReadProductHigh, d => d.WriteProductHigh, DataField.PRODUCT_HIGH, nameof(LevelData.ProductHighAlarm), AlarmScale),
                It<IAlarm>(d => d.ReadProductLow, d => d.WriteProductLow, DataField.PRODUCT_LOW, nameof(LevelData.ProductLowAlarm), AlarmScale),
                It<IAlarm>(d => d.ReadInterfaceHigh, d => d.WriteInterfaceHigh, DataField.INTERFACE_HIGH, nameof(LevelData.InterfaceHighAlarm), AlarmScale),
                It<IAlarm>(d => d.ReadInterfaceLow, d => d.WriteInterfaceLow, DataField.INTERFACE_LOW, nameof(LevelData.InterfaceLowAlarm), AlarmScale),
                It<IAlarm>(d => d.ReadRoofHigh, d => d.WriteRoofHigh, DataField.ROOF_HIGH, nameof(LevelData.RoofHighAlarm), AlarmScale),
                It<IAlarm>(d => d.ReadRoofLow, d => d.WriteRoofLow, DataField.ROOF_LOW, nameof(LevelData.RoofLowAlarm), AlarmScale),
                It<IAlarm>(null, null, DataField.ALARM_UNITS, nameof(LevelData.AlarmUnits)),
                It<IConfiguration>(d => d.ReadPositionDelta0, d => d.WritePositionDelta0, DataField.POS_DELTA_0, nameof(LevelData.Level1Delta), DeltaScale),
                It<IConfiguration>(d => d.ReadPositionDelta1, d => d.WritePositionDelta1, DataField.POS_DELTA_1, nameof(LevelData.Level2Delta), DeltaScale),
                It<IConfiguration>(d => d.ReadPositionDelta2, d => d.WritePositionDelta2, DataField.POS_DELTA_2, nameof(LevelData.Level3Delta), DeltaScale),
                It<IConfiguration>(d => d.ReadOffset0, d => d.WriteOffset0, DataField.OFFSET_0, nameof(LevelData.Level1Offset), LevelScale),
                It<IConfiguration>(d => d.ReadOffset1, d => d.WriteOffset1, DataField.OFFSET_1, nameof(LevelData.Level2Offset), LevelScale),
                It<IConfiguration>(d => d.ReadOffset2, d => d.WriteOffset2, DataField.OFFSET_2, nameof(LevelData.Level3Offset), LevelScale),
                It<IConfiguration>(null, d => d.WriteProductCalibration, DataField.PRODUCT_CAL, nameof(LevelData.ProductCalibration), LevelScale),
                It<IConfiguration>(null, d => d.WriteInterfaceCalibration, DataField.INTERFACE_CAL, nameof(LevelData.InterfaceCalibration), LevelScale),
                It<IConfiguration>(null, d => d.WriteRoofCalibration, DataField.ROOF_CAL, nameof(LevelData.RoofCalibration), LevelScale),
                It<IConfiguration>(d => d.ReadNumberReadings, d => d.WriteNumberReadings, DataField.NUM_READINGS, nameof(LevelData.Averages)),
                It<IPosition>(d => d.ReadLengthUnits, d => d.WriteLengthUnits, DataField.LEN_UNIT, nameof(LevelData.Units)) };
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
            // The gradient's scale is the one Initialize chose for the protocol.
            return new[] { It<IConfiguration>(d => d.ReadGradient, d => d.WriteGradient, DataField.GRADIENT, nameof(SignalData.Gradient), GradientScale),
                It<IConfiguration>(d => d.ReadMinTrigger, d => d.WriteMinTrigger, DataField.MIN_TRIG, nameof(SignalData.MinTrigger)),
                It<IConfiguration>(d => d.ReadSaraBlanking, d => d.WriteSaraBlanking, DataField.SARA_BLANKING, nameof(SignalData.SaraBlanking)),
                It<IConfiguration>(d => d.ReadMagnetBlanking, d => d.WriteMagnetBlanking, DataField.MAG_BLANKING, nameof(SignalData.MagnetBlanking)),
                It<IConfiguration>(d => d.ReadBlankingReference, d => d.WriteBlankingReference, DataField.BLANKING_REF, nameof(SignalData.ReferenceMagnet)),
                It<IConfiguration>(d => d.ReadThresholdDelta, d => d.WriteThresholdDelta, DataField.THRESH_DELTA, nameof(SignalData.ThresholdDelta)),
                It<IConfiguration>(d => d.ReadThresholdPercentage, d => d.WriteThresholdPercentage, DataField.THRESH_PERCENT, nameof(SignalData.TriggerPercent)),
                It<IConfiguration>(d => d.ReadGain, d => d.WriteGain, DataField.SIGNAL_GAIN, nameof(SignalData.Gain)) };
        }

        public static bool ReadTempSettingsData(ref TempSettingsData data)
        {
            // The header includes the sensor count, so data.Number is current before it bounds the
            // per-sensor reads.
            bool ok = Read(ref data, TempSettingsHeader());
            // With zero sensors the per-sensor part counts as done and the header's result
            // decides.
            return (0 == data.Number || Read(ref data, TempSettingsItems(data.Number))) & ok;
        }

        public static bool WriteTempSettingsData(ref TempSettingsData data)
        {
            // The sensor items follow the count in data as it is about to be written, not the
            // gauge's current count.
            return WriteUnitsFirst(data, data.WriteUnits, TempSettingsHeader().Concat(TempSettingsItems(data.Number)));
        }

        private static Item[] TempSettingsHeader()
        {
            return new[] { It<ITemperature>(d => d.ReadTemperatureUnits, d => d.WriteTemperatureUnits, DataField.TEMP_UNIT, nameof(TempSettingsData.Units)),
                It<ITemperature>(d => d.ReadNumberTempAvgs, d => d.WriteNumberTempAvgs, DataField.NUM_TEMP_AVGS, nameof(TempSettingsData.NumberAverages)),
                    It<IAlarm>(d => d.ReadTemperatureHigh, d => d.WriteTemperatureHigh, DataField.TEMP_HIGH, nameof(TempSettingsData.AvgTempHighAlarm), AlarmScale),
                    It<IAlarm>(d => d.ReadTemperatureLow, d => d.WriteTemperatureLow, DataField.TEMP_LOW, nameof(TempSettingsData.AvgTempLowAlarm), AlarmScale),
                It<ITemperature>(d => d.ReadNumberSensors, d => d.WriteNumberSensors, DataField.NUM_TEMPS, nameof(TempSettingsData.Number)) };
        }

        // each sensor's position, slope and intercept up to number
        private static IEnumerable<Item> TempSettingsItems(uint number)
        {
            // For n = 2 the items use index 1 of each call array, the slots TEMP_POS_2, TEMP_SLP_2
            // and TEMP_INT_2 and the fields Position2, Slope2 and Intercept2.
            return Numbered(number, n => new[] {
                It(ReadPosition[n - 1], WritePosition[n - 1], DataField.TEMP_POS_1 + (n - 1), "Position" + n, TempPositionScale),
                It(ReadSlope[n - 1], WriteSlope[n - 1], DataField.TEMP_SLP_1 + (n - 1), "Slope" + n, TempCorrectScale),
                It(ReadIntercept[n - 1], WriteIntercept[n - 1], DataField.TEMP_INT_1 + (n - 1), "Intercept" + n, TempCorrectScale) });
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
            // The three unit items end in Units, so WriteUnitsFirst writes them before the values
            // that depend on them.
            return new[] { It<IVolume>(d => d.ReadVolumeUnits, d => d.WriteVolumeUnits, DataField.VOL_UNIT, nameof(VolumeConfigData.VolumeUnits)),
                It<IVolume>(d => d.ReadDensityUnits, d => d.WriteDensityUnits, DataField.DEN_UNIT, nameof(VolumeConfigData.DensityUnits)),
                It<IVolume>(d => d.ReadMassUnits, d => d.WriteMassUnits, DataField.MASS_UNIT, nameof(VolumeConfigData.MassUnits)),
                It<IVolume>(d => d.ReadTempCorrectionMethod, d => d.WriteTempCorrectionMethod, DataField.CORRECT_METH, nameof(VolumeConfigData.CorrectMethod)),
                It<IVolume>(d => d.ReadAPIGravity, d => d.WriteAPIGravity, DataField.API_GRAVITY, nameof(VolumeConfigData.APIGravity), 100),
                It<IVolume>(d => d.ReadWorkingCapacity, d => d.WriteWorkingCapacity, DataField.WORKING_CAP, nameof(VolumeConfigData.WorkingCapacity)),
                It<IVolume>(d => d.ReadTEC, d => d.WriteTEC, DataField.TEC, nameof(VolumeConfigData.TEC), 1e7f),
                It<IVolume>(d => d.ReadDensity, d => d.WriteDensity, DataField.DENSITY, nameof(VolumeConfigData.Density), 100),
                It<IVolume>(d => d.ReadReferenceTemp, d => d.WriteReferenceTemp, DataField.REF_TEMP, nameof(VolumeConfigData.ReferenceTemp), 10),
                It<IVolume>(d => d.ReadSphereRadius, d => d.WriteSphereRadius, DataField.SPHERE_RADIUS, nameof(VolumeConfigData.SphereRadius), 10),
                It<IVolume>(d => d.ReadSphereOffset, d => d.WriteSphereOffset, DataField.SPHERE_OFFSET, nameof(VolumeConfigData.SphereOffset), 10),
                It<IVolume>(d => d.ReadCalcMode, d => d.WriteCalcMode, DataField.CALC_MODE, nameof(VolumeConfigData.CalcMode)) };
        }

        /// <summary>
        /// Unsafe only for the fixed statement below, which pins the struct's Position and Volume
        /// arrays.
        /// </summary>
        public static unsafe bool ReadVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
            uint value;
            // Null when the device has no volume interface; then only the entry count is tried and
            // no entries are read.
            IVolume volume = Device as IVolume;
            bool ok = Read(ref data, new[] { It<IVolume>(d => d.ReadNumStrapEntries, d => d.WriteNumStrapEntries, DataField.NUM_STRAP_ENTRIES, nameof(VolumeStrappingTableData.Number)) });
            // Entries past MaxEntries are neither read nor copied.
            int number = (int)Math.Min(data.Number, VolumeStrappingTableData.MaxEntries);
            if (null != volume && 0 < number)
            {
                // position and volume of each entry, args.Index = entry
                ok &= Transact(Enumerable.Range(0, 2 * number).Select(i => (0 == i % 2) ? (Func<object, bool>)volume.ReadStrapPosition : volume.ReadStrapVolume).ToList(),
                    i => (uint)(i / 2));
            }
            // Only the first number entries are overwritten; the rest keep their earlier values,
            // as do entries whose slots are not valid.
            fixed (double* position = data.Position, entryVolume = data.Volume)
            {
                for (int i = 0; i < number; i++)
                {
                    // Positions are reinterpreted as signed and scaled by LevelScale, volumes only
                    // reinterpreted as signed.
                    if (Get(DataField.STRAP_POSITION1 + i, out value)) position[i] = (int)value / (double)LevelScale;
                    if (Get(DataField.STRAP_VOLUME1 + i, out value)) entryVolume[i] = (int)value;
                }
            }
            return ok;
        }

        // the number of entries, and the entries when WriteTable is set
        public static unsafe bool WriteVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
            // Either call is null when the device lacks IVolume, and Put then answers false.
            Func<object, bool> writePosition = Op<IVolume>(d => d.WriteStrapPosition), writeVolume = Op<IVolume>(d => d.WriteStrapVolume);
            // The count is written even when WriteTable is zero.
            bool ok = Put(Op<IVolume>(d => d.WriteNumStrapEntries), data.Number);
            if (0 != data.WriteTable)
            {
                fixed (double* position = data.Position, entryVolume = data.Volume)
                {
                    for (uint i = 0; i < Math.Min(data.Number, VolumeStrappingTableData.MaxEntries); i++)
                    {
                        // The single & makes the volume write run even when the position write
                        // failed; both carry the entry number as their index.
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
            // PrimaryVariable 1, SecondaryVariable 2 and TertiaryVariable 3 go out as 0x01020300,
            // with the low byte zero.
            return Put(Op<ICurrent>(d => d.WriteDVAssignments), (data.PrimaryVariable << 24) | (data.SecondaryVariable << 16) | (data.TertiaryVariable << 8)) & ok;
        }

        private static Item[] CurrentConfigItems()
        {
            // One read fills a group: ReadDVAssignments fills all three assignment slots, and each
            // trim-point read fills its zero and span, which is why the span and secondary items
            // have no read.
            return new[] {
                It<ICurrent>(d => d.ReadDVAssignments, null, DataField.PV_ASSIGNMENT, nameof(CurrentConfigData.PrimaryVariable)),
                It<ICurrent>(null, null, DataField.SV_ASSIGNMENT, nameof(CurrentConfigData.SecondaryVariable)),
                It<ICurrent>(null, null, DataField.TV_ASSIGNMENT, nameof(CurrentConfigData.TertiaryVariable)),
                It<ICurrent>(d => d.ReadProductTrimPoints, d => d.WriteProductZero, DataField.PRODUCT_ZERO, nameof(CurrentConfigData.ProductZero), LevelScale),
                It<ICurrent>(null, d => d.WriteProductSpan, DataField.PRODUCT_SPAN, nameof(CurrentConfigData.ProductSpan), LevelScale),
                It<ICurrent>(d => d.ReadInterfaceTrimPoints, d => d.WriteInterfaceZero, DataField.INTERFACE_ZERO, nameof(CurrentConfigData.InterfaceZero), LevelScale),
                It<ICurrent>(null, d => d.WriteInterfaceSpan, DataField.INTERFACE_SPAN, nameof(CurrentConfigData.InterfaceSpan), LevelScale),
                It<ICurrent>(d => d.ReadTemperatureTrimPoints, d => d.WriteTemperatureZero, DataField.TEMP_ZERO, nameof(CurrentConfigData.TemperatureZero), LevelScale),
                It<ICurrent>(null, d => d.WriteTemperatureSpan, DataField.TEMP_SPAN, nameof(CurrentConfigData.TemperatureSpan), LevelScale),
                It<ICurrent>(d => d.ReadProductDamping, d => d.WriteProductDamping, DataField.PRODUCT_DAMPING, nameof(CurrentConfigData.ProductDamping), DampingScale),
                It<ICurrent>(d => d.ReadInterfaceDamping, d => d.WriteInterfaceDamping, DataField.INTERFACE_DAMPING, nameof(CurrentConfigData.InterfaceDamping), DampingScale),
                It<ICurrent>(d => d.ReadTemperatureDamping, d => d.WriteTemperatureDamping, DataField.TEMP_DAMPING, nameof(CurrentConfigData.TemperatureDamping), DampingScale),
                It<ITemperature>(d => d.ReadTemperatureUnits, null, DataField.TEMP_UNIT, nameof(CurrentConfigData.TemperatureUnits)),
                It<IPosition>(null, null, DataField.LEN_UNIT, nameof(CurrentConfigData.InterfaceUnits)),
                It<IPosition>(d => d.ReadLengthUnits, null, DataField.LEN_UNIT, nameof(CurrentConfigData.ProductUnits)) };
        }
        #endregion

        #region Memory and boot loader
        public static bool WriteGaugeType(ref float value, int timeout) { return Memory(d => d.WriteGaugeType, ref value, timeout); }

        public static bool WriteDefault(ref float value, int timeout) { return Memory(d => d.WriteDefault, ref value, timeout); }

        public static bool WriteBackup(ref float value, int timeout) { return Memory(d => d.WriteBackup, ref value, timeout); }

        public static bool WriteRestore(ref float value, int timeout) { return Memory(d => d.WriteRestore, ref value, timeout); }

        public static bool WriteCRC(ref float value, int timeout) { return Memory(d => d.WriteCRC, ref value, timeout); }

        public static bool WriteReboot(ref float value, int timeout) { return Memory(d => d.WriteReboot, ref value, timeout); }

        // value: written, then what the device answered
        private static bool Memory(Func<IMemory, Func<object, bool>> call, ref float value, int timeout)
        {
            // Null when no device is open, which ends the call with false.
            BaseDeviceArgs args = Device?.GetArgs();
            if (null == args)
            {
                return false;
            }
            args.Value = (uint)value;
            // The call counts as done only when it returned true and the device did not mark the
            // command invalid.
            bool ok = Run(Op(call), args, timeout) && DataStatus.InValid != args.CommandStatus;
            value = args.Value;
            return ok;
        }

        public static bool WritePassword(uint password, int timeout)
        {
            return Boot(d => d.WritePassword, a => a.BootPassword = password, timeout);
        }

        public static bool EraseApplication(int timeout)
        {
            return Boot(d => d.EraseApplication, a => { }, timeout);
        }

        public static bool WriteData(uint address, ref byte[] data, uint length, int timeout)
        {
            // Only the first length bytes are sent; a shorter array sends all it has.
            byte[] bytes = data.Take((int)length).ToArray();
            return Boot(d => d.WriteData, a => { a.FlashAddress = address; a.WriteData = bytes; }, timeout);
        }

        private static bool Boot(Func<IBoot, Func<object, bool>> call, Action<BootDeviceArgs> set, int timeout)
        {
            // A device whose args aren't BootDeviceArgs, or no device at all, ends the call with
            // false.
            BootDeviceArgs args = Device?.GetArgs() as BootDeviceArgs;
            if (null == args)
            {
                return false;
            }
            set(args);
            // Success needs the call to return true and the device to report an ACK.
            return Run(Op(call), args, timeout) && BootDelimiter.ACK == args.Status;
        }
        #endregion

        #region Helpers
        // the interface call of the current device, null when the device lacks the interface or there is no call
        private static Func<object, bool> Op<I>(Func<I, Func<object, bool>> call)
        {
            // Pattern matching tests and casts the current device in one step.
            return (null != call && Device is I device) ? call(device) : null;
        }

        /// <summary>
        /// Number 3 gives items for 3, 2 and 1 in that order, 0 gives none, and anything above 16
        /// is cut to 16.
        /// </summary>
        private static IEnumerable<Item> Numbered(uint number, Func<int, Item[]> items)
        {
            // highest first: the first sensor, which every device answers, comes last
            return Enumerable.Range(1, (int)Math.Min(number, Sensors)).Reverse().SelectMany(items);
        }

        private static bool Read<T>(ref T data, IEnumerable<Item> items)
        {
            // The items are used twice, for the reads and for Select, so they are listed once.
            List<Item> list = items.ToList();
            // Delegates compare equal when they wrap the same method on the same object, so a call
            // shared by several items is queued once.
            bool ok = Transact(list.Select(x => x.Read()).Where(x => null != x).Distinct().ToList());
            // Runs even when no read came back valid, so the struct gets whatever valid values are
            // stored.
            Select(ref data, list);
            return ok;
        }

        // Queues the reads with one-shot args and waits until the device's thread has stamped the last one's
        // Time, which it does when the read's handler has returned (a handler can store several fields, each
        // with its own TransmitComplete). A device runs its table in the order the reads were queued, so every
        // read before it has been handled too or was never queued (a register the device lacks). Each read is
        // bounded by its adapter's wait (DDA's 700 ms the longest). True when a read came back valid.
        private static bool Transact(IList<Func<object, bool>> reads, Func<int, uint> index = null)
        {
            BaseDevice device = Device;
            var args = new List<BaseDeviceArgs>();
            for (int i = 0; null != device && i < reads.Count; i++)
            {
                // Each read gets its own args; Time -1 marks it as not yet handled, which is what
                // the wait below watches.
                BaseDeviceArgs a = device.GetArgs();
                // Without an index function every args has Index 0; the strapping table passes one
                // to give each entry its number.
                a.Index = (null == index) ? 0 : index(i);
                a.Time = -1;
                args.Add(a);
                reads[i](a);
            }
            // With 3 reads the wait is at most 5000 ms; with none the condition already holds, so
            // there is no wait.
            SpinWait.SpinUntil(() => 0 == args.Count || 0 <= args.Last().Time, 2000 + 1000 * args.Count);
            return args.Any(a => DataStatus.Valid == a.CommandStatus);
        }

        // copies the fields the device has stored, in the struct's types
        private static void Select<T>(ref T data, IEnumerable<Item> items)
        {
            uint value;
            // Reflection's SetValue on a struct needs a boxed copy; the box is copied back into
            // data at the end.
            object box = data;
            foreach (Item x in items)
            {
                var field = typeof(T).GetField(x.Field);
                if (Get(x.Db, out value))
                {
                    // Any other field type sees the value as signed: a stored 0xFFFFFC18 with
                    // LevelScale 1000 becomes -1000 / 1000 = -1, converted to the field's type.
                    field.SetValue(box, (typeof(uint) == field.FieldType) ? value : Convert.ChangeType((int)value / (double)x.Scale, field.FieldType));
                }
            }
            data = (T)box;
        }

        private static bool Get(DataField field, out uint value)
        {
            var args = new DataBaseArgs { field = field };
            // Value is handed back even when the slot is not valid; only the return says whether
            // to use it.
            bool ok = Data.Select(ref args);
            value = args.value;
            return ok;
        }

        // the units first when writeUnits is set (the other values are in the new units), then the rest
        private static bool WriteUnitsFirst<T>(T data, uint writeUnits, IEnumerable<Item> items)
        {
            List<Item> list = items.ToList();
            // With writeUnits zero the unit fields are skipped and count as done.
            bool ok = 0 == writeUnits || Write(data, list.Where(x => x.Field.EndsWith("Units")));
            // The single & makes the remaining fields be written even when a units write failed.
            return Write(data, list.Where(x => !x.Field.EndsWith("Units"))) & ok;
        }

        // writes each field the device can write; true when there was one and all were accepted
        private static bool Write<T>(T data, IEnumerable<Item> items)
        {
            bool ok = true, any = false;
            foreach (Item x in items)
            {
                Func<object, bool> write = x.Write();
                if (null != write)
                {
                    object value = typeof(T).GetField(x.Field).GetValue(data);
                    // A uint field is sent as is; any other field type is turned into a double and
                    // scaled.
                    ok &= Put(write, (value is uint) ? (uint)value : Raw(Convert.ToDouble(value), x.Scale));
                    any = true;
                }
            }
            return any && ok;
        }

        private static uint Raw(double value, float scale)
        {
            // Going through long lets negative values wrap: -1.0 with scale 1000 is -1000, sent as
            // 0xFFFFFC18, which Select's int cast turns back into -1000.
            return (uint)(long)Math.Round(value * scale);
        }

        private static bool Put(Func<object, bool> write, uint value, uint index = 0)
        {
            // Every write gets fresh args from the device, carrying one value and its index.
            BaseDeviceArgs args = Device?.GetArgs();
            if (null == write || null == args)
            {
                return false;
            }
            args.Value = value;
            args.Index = index;
            // Success needs the write call to return true and the device not to mark the command
            // invalid.
            return write(args) && DataStatus.InValid != args.CommandStatus;
        }

        // a call the device makes at once; its adapter bounds the wait, so it runs to its end, not cut off at timeout
        private static bool Run(Func<object, bool> call, BaseDeviceArgs args, int timeout)
        {
            // A null call means the device lacks the interface, and the request ends with false.
            if (null == call)
            {
                return false;
            }
            return call(args);
        }
        #endregion
    }
}
