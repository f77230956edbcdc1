/*
 * Drives one addressed device over a serial link through DDAAdapter. Each setting or reading
 * becomes an ASCII register exchange, and the decoded result is cached in the shared Data store.
 * Every public ReadX method only queues a DeviceTableEntry that pairs the caller's args with a
 * private transmit handler. That handler later calls ReadRegister, parses the reply text (one
 * number, or several separated by ':'), scales it by a precision constant into a uint and stores
 * it through DatabaseInsert, which also sets CommandStatus and fires NotifyTransmitComplete.
 * WriteX methods run synchronously through WriteParameter, with up to ten attempts. Several writes
 * rebuild a multi-field register from sibling values already held in Data, so what they send
 * depends on what was read before.
 */
using System;
using System.Linq;
using System.Threading;
using Protocol.Device.Base;
using Protocol.Device;
using Protocol.Adapter;
using Protocol.Enumerations;
using Library.Enumeration;

namespace Protocol.Device
{
    /// <summary>
    ///  Device implementation for Deep Discrimination Algorithm.
    ///  Will be used internally with the input of a COM object from the UI.
    /// </summary>
    public class DDADevice : BaseDevice, Interface.IConfiguration, Interface.IPosition, Interface.ITemperature, Interface.IFault, Interface.IMemory
    {
        #region User Defined Constants

        /// <summary>
        /// Response size limit handed to every ReadRegister and WriteRegister call in this class.
        /// Every register exchange, single-value or multi-value, uses this one limit.
        /// </summary>
        private const uint RESP_BYTES = 500;

        private const float TRIGGER_PRECISION = 1000;
        /// <summary>
        /// Offsets and calibration values travel as decimal text but are kept as uint thousandths.
        /// Reads multiply by this factor and writes divide by it, so a device reply of "0.5" is
        /// stored as 500 and a stored 12345 goes out as "12.345".
        /// </summary>
        private const float OFFSET_PRECISION = 1000;

        /// <summary>
        /// Position deltas are kept in tenths: a reply element of "2.5" is stored as 25, and
        /// WritePositionDeltas divides by 10 again before sending.
        /// </summary>
        private const float DELTA_PRECISION = 10;
        /// <summary>
        /// Product, interface and roof readings are kept in thousandths, so a reply of "12.345" is
        /// stored as 12345.
        /// </summary>
        private const float LEVEL_PRECISION = 1000;

        /// <summary>
        /// Individual and average temperatures are kept in units of 1/10000: a reply of "21.5" is
        /// stored as 215000.
        /// </summary>
        private const float TEMP_PRECISION = 10000;
        /// <summary>
        /// Temperature correction slopes and intercepts are kept in millionths in both directions:
        /// "0.25" is stored as 250000, and a stored 1500000 is sent as "1.5".
        /// </summary>
        private const float TEMP_CORRECT_PRECISION = 1000000;

        /// <summary>
        /// Gradient is kept in units of 1/100000: a stored 150000 is written as "1.5", and a reply
        /// of "1.5" is read back as 150000.
        /// </summary>
        private const float GRADIENT_PRECISION = 100000;
        /// <summary>
        /// Sensor positions are kept in thousandths: a reply of "2.345" is stored as 2345, and
        /// writes divide by 1000 before sending.
        /// </summary>
        private const float TEMP_POS_PRECISION = 1000;

        #endregion //User Defined Constants

        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public DDADevice(DataBase data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes the specified port.
        /// Initializes the thread and comm port necessary to work
        /// with the device.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="address"></param>
        /// <returns></returns>
		public override bool Initialize(string port, int address)
        {
            // This args object starts with default settings and only becomes the heartbeat's args
            // when the port opens. On the other paths it is discarded.
            DDADeviceArgs args = new DDADeviceArgs();
            // A second call on an already initialized instance skips all setup and returns true.
            // DeInitialize has to run before the port or address can be changed.
            if (!IsInitialized)
            {
                DeviceAddress = address;
                // A new adapter is built on every first-time initialize. IsInitialized takes
                // OpenComm's result, so every later QueueMessage and WriteParameter call is gated
                // on the port having opened.
                Adapter = new DDAAdapter();
                IsInitialized = Adapter.OpenComm(port);

                // The database is set up whether or not the port opened, so store lookups are
                // usable even after a failed initialize.
                InitializeDatabase();

                // Processing and the heartbeat start only when the port opened. The heartbeat is a
                // configuration read queued through QueueMessage like any other read.
                if (IsInitialized)
                {
                    StartProcess();

                    // The heartbeat's args carry the one-second frequency. IsAlive later relies on
                    // this repeated configuration read having stored a non-zero value.
                    args.Freq = Frequency.FREQ_1S_CYCLE;

                    StartHeartBeat(args);
                }
            }

            return IsInitialized;
        }

        /// <summary>
        /// De-initializes this instance.
        /// Stops all threads and closes comm port.
        /// </summary>
		public override void DeInitialize()
        {
            // StopProcess runs before CloseComm. IsInitialized is cleared last, so later
            // QueueMessage and WriteParameter calls return false until Initialize runs again.
            StopProcess();
            Adapter.CloseComm();
            IsInitialized = false;
        }

        public override void DeInitialize(bool kill = false)
        {
            // With kill set, StopProcess is skipped and only IsRunning is cleared. In both
            // branches the port closes and IsInitialized resets.
            if (kill)
            {
                IsRunning = false;
            }
            else
            {
                StopProcess();
            }

            Adapter.CloseComm();
            IsInitialized = false;
        }

        /// <summary>
        /// Returns the args type that every handler here casts to. Passing any other BaseDeviceArgs
        /// subtype into these methods would fail at the cast.
        /// </summary>
        public override BaseDeviceArgs GetArgs()
        {
            return new DDADeviceArgs();
        }

        /// <summary>
        /// Indicates to the device to start a learn process to obtain all the data required 
        /// from a device.
        /// </summary>
        public override void LearnDevice()
        {
            // One args object with zero frequency and no callback data is shared by all the direct
            // handler calls below.
            DDADeviceArgs args = new DDADeviceArgs(Frequency.FREQ_0_CYCLE, null);

            // The handlers below are called directly, not queued. They run one after another on
            // the caller's thread between StopProcess and StartProcess, and each one blocks for
            // its register exchange.
            StopProcess();

            // Because every handler writes into the same args, each read overwrites the Value and
            // Status left by the one before. Only the store keeps every result.
            ReadSWRevisionTransmitHandler(args);
            ReadHWRevisionTransmitHandler(args);
            ReadSerialNumberTransmitHandler(args);
            ReadConfigurationTransmitHandler(args);

            // Reading only the level-0 variant is enough: each grouped handler stores every
            // element of its multi-value reply, so this call fills all TRIG_LVL fields and the
            // offset call fills all OFFSET fields.
            ReadTriggerLevel0TransmitHandler(args);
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
            // Unlike the lines around them, these four call the public queueing methods. They add
            // table entries instead of reading at once.
            ReadPositionDelta0(args);
            ReadPositionDelta1(args);
            ReadPositionDelta2(args);
            ReadNumberReadings(args);
            ReadProductTransmitHandler(args);
            ReadInterfaceTransmitHandler(args);
            ReadRoofTransmitHandler(args);
            ReadLengthUnitsTransmitHandler(args);
            // The temperature and position handlers store the whole reply array, so the sensor-1
            // call fills every sensor's field.
            ReadTemperature1TransmitHandler(args);
            ReadTemperatureAverageTransmitHandler(args);
            ReadNumberTempAvgsTransmitHandler(args);
            ReadTempSubmergedDeltaTransmitHandler(args);
            // This is also a queueing call rather than a direct handler call.
            ReadTemperatureUnits(args);
            ReadTempPosition1TransmitHandler(args);
            ReadFaultsTransmitHandler(args);

            // Restarts processing once every direct read above has finished.
            StartProcess();
        }

        /// <summary>
        /// Determines whether this instance is alive.
        /// </summary>
        /// <returns></returns>
        public override bool IsAlive()
        {
            // Blocks the caller for five seconds before looking at the store, which spans several
            // one-second heartbeat cycles.
            Thread.Sleep(5000);

            bool retVal = false;
            uint value = 0;

            // Alive means the CONFIGURATION field can be fetched and is non-zero. A zero value or
            // a failed GetField both give false.
            if (GetField(DataField.CONFIGURATION, ref value))
            {
                if (0 != value)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Driving force behind updates
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool StartHeartBeat(object args)
        {
            // Queues a configuration read with the given args. A caller-supplied frequency
            // controls the heartbeat's rate, and false comes back when the device is not
            // initialized.
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        #region IPrograming Members

        public override bool EnterProgramMode()
        {
            bool retVal = false;

            // Note 0x474F5250 = "GORP"
            DDADeviceArgs args = new DDADeviceArgs();
            // Each character's byte is scaled into one byte of the uint, first character highest:
            // 'G' fills bits 24–31 and 'P' fills bits 0–7. WriteSingleParameter then sends this
            // number as decimal text, not as the four characters.
            args.Value = ((uint)(byte)'G' * 0x1000000) + 
                              ((uint)(byte)'O' * 0x10000) + 
                              ((uint)(byte)'R' * 0x100) + 
                              (uint)(byte)'P';
            args.Freq = Frequency.FREQ_0_CYCLE;

            // Runs synchronously. LAST_FIELD keeps CommandStatus Valid even when every attempt
            // fails, so args.Status is the only success signal, and it is checked next.
            WriteProgramMode(args);

            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                retVal = true;
            }

            return retVal;
        }

        public override bool EnterFactoryMode()
        {
            bool retVal = false;

            // Note 0x2153544D = "!STM"
            DDADeviceArgs args = new DDADeviceArgs();
            // Same packing as EnterProgramMode with different characters; '!' fills the top byte
            // and 'M' the bottom one.
            args.Value = ((uint)(byte)'!' * 0x1000000) + 
                            ((uint)(byte)'S' * 0x10000) + 
                            ((uint)(byte)'T' * 0x100) + 
                            (uint)(byte)'M';
            args.Freq = Frequency.FREQ_0_CYCLE;

            // Goes to the same program-mode register as EnterProgramMode; only the packed value
            // differs.
            WriteFactoryMode(args);

            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                retVal = true;
            }

            return retVal;
        }

        public override bool ExitProgramMode()
        {
            bool retVal = false;

            DDADeviceArgs args = new DDADeviceArgs();
            args.Freq = Frequency.FREQ_0_CYCLE;

            // WriteCRC goes first, to the EEPROM-reset register. Its result is not checked, and
            // this method's result depends only on the exit write that follows.
            WriteCRC(args);

            args = new DDADeviceArgs();
            // A value of 0 on the program-mode register is the exit request, sent as the text "0".
            // The fresh args keeps the CRC write's Value out of it.
            args.Value = 0;
            args.Freq = Frequency.FREQ_0_CYCLE;

            WriteExitProgramMode(args);

            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                retVal = true;
            }

            return retVal;
        }
        #endregion

        #region IConfiguration Members

        public bool ReadSWRevision(object args)
        {
            // Only queues the read and returns false without queuing when not initialized. The
            // handler later fills the args' Value, Status and CommandStatus, then calls
            // NotifyTransmitComplete.
            return QueueMessage(args, ReadSWRevisionTransmitHandler);
        }

        private bool ReadSWRevisionTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_SOFTWARE_VERSION, RESP_BYTES);

            // A precision of 100 turns a reply like "2.5" into a stored 250. The float result is
            // truncated toward zero when cast to uint.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.SW_REVISION, 100, frame);
        }

        public bool ReadHWRevision(object args)
        {
            return QueueMessage(args, ReadHWRevisionTransmitHandler);
        }

        private bool ReadHWRevisionTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_HARDWARE_VERSION, RESP_BYTES);

            // A precision of 1 stores the whole-number part only: a reply of "3.7" is stored as 3.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.HW_REVISION, 1, frame);
        }

        public bool ReadSerialNumber(object args)
        {
            return QueueMessage(args, ReadSerialNumberTransmitHandler);
        }

        private bool ReadSerialNumberTransmitHandler(object args)
        {
            uint value = 0;
            bool retVal = false;

            // The reply must be plain whole-number text: uint.TryParse rejects decimals, signs and
            // anything above uint.MaxValue.
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_SERIALNUM_SOFT_VER, RESP_BYTES);

            if (null == frame)
            {
                ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                string text = System.Text.Encoding.UTF8.GetString(frame).ToString();
                if (uint.TryParse(text, out value))
                {
                    ((DDADeviceArgs)args).Value = value;
                    ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NONE;
                    // Status is set to DDA_ERR_NONE just before this, and DatabaseInsert only
                    // fails on a non-NONE status, so this insert succeeds whenever parsing did.
                    retVal = DatabaseInsert(DataField.SERIAL_NUM, (DDADeviceArgs)args);
                }
                else
                {
                    ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NACK;
                }
            }

            // This branch therefore runs exactly when the frame was null or not a number. Status
            // is forced to DDA_ERR_NONE, so 0 is stored as a Valid serial number and notified,
            // while the method still returns false.
            if (!retVal)
            {
                ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NONE;
                ((DDADeviceArgs)args).Value = 0;
                DatabaseInsert(DataField.SERIAL_NUM, (DDADeviceArgs)args);
            }


            return retVal;
        }

        public bool ReadConfiguration(object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        private bool ReadConfigurationTransmitHandler(object args)
        {
            bool retVal = false;
            float value = 0;
            DDADeviceArgs argItems = (DDADeviceArgs)args;

            // The heartbeat queues this handler as well, so it runs again on every heartbeat entry
            // as well as on explicit configuration reads.
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_CONFIG_FLAGS, RESP_BYTES);

            if (null == frame)
            {
                // On a missing frame the store and the notification are left untouched; only
                // Status marks the failure.
                argItems.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                string text = System.Text.Encoding.UTF8.GetString(frame).ToString();
                // The reply is parsed as float and then cast, so "53" and "53.0" both give 53.
                if (float.TryParse(text, out value))
                {
                    argItems.Value = (uint)value;
                    // The mask clears bit 4 (value 16): a reply of 53 (0x35) is stored as 37
                    // (0x25). Every configuration value held in the store has that bit cleared.
                    argItems.Value = argItems.Value & 0xFFFFFFEF;
                    argItems.Status = DDAStatus.DDA_ERR_NONE;
                    // Configuration goes through ConfigurationInsert and Data.UpdateConfiguration
                    // rather than the generic field update.
                    retVal = ConfigurationInsert(argItems);
                }
                else
                {
                    argItems.Status = DDAStatus.DDA_ERR_NACK;
                }
            }

            return retVal;
        }

        #endregion

        #region IPosition Members

        public bool ReadTriggerLevel0(object args)
        {
            // Only queues the read. Whichever level variant is queued, the handler refreshes all
            // four trigger-level fields.
            return QueueMessage(args, ReadTriggerLevel0TransmitHandler);
        }

        private bool ReadTriggerLevel0TransmitHandler(object args)
        {
            // The level-n wrappers differ only in the index, which picks the value left in args
            // after the shared read.
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadTriggerLevel1(object args)
        {
            return QueueMessage(args, ReadTriggerLevel1TransmitHandler);
        }

        private bool ReadTriggerLevel1TransmitHandler(object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadTriggerLevel2(object args)
        {
            return QueueMessage(args, ReadTriggerLevel2TransmitHandler);
        }

        private bool ReadTriggerLevel2TransmitHandler(object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadTriggerLevel3(object args)
        {
            return QueueMessage(args, ReadTriggerLevel3TransmitHandler);
        }

        private bool ReadTriggerLevel3TransmitHandler(object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 3);
        }

        /// <summary>
        /// One CMD_GET_TRIGGER_LEVELS reply holds every level, separated by ':'. The elements are
        /// stored in order into TRIG_LVL_0..3.
        /// </summary>
        private bool ReadTriggerLevelsTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_TRIGGER_LEVELS, RESP_BYTES);

            // DecodeMultipleValue returns null only for a missing frame. In that case nothing is
            // stored or notified, and false comes back with Status set to NACK.
            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                if (0 < value.Length)
                {
                    // Levels are stored as truncated integers without precision scaling: an
                    // element of "100.7" is stored as 100.
                    args.Value = (uint)value[0];
                    if (0 == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert(DataField.TRIG_LVL_0, args);
                }

                if (1 < value.Length)
                {
                    // Each later level is stored only while the previous insert succeeded.
                    // DecodeMultipleValue has already set DDA_ERR_NONE, so in practice every
                    // element present is stored.
                    if (retVal)
                    {
                        args.Value = (uint)value[1];
                        if (1 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.TRIG_LVL_1, args);
                    }
                }

                if (2 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)value[2];
                        if (2 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.TRIG_LVL_2, args);
                    }
                }

                if (3 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)value[3];
                        if (3 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.TRIG_LVL_3, args);
                    }
                }

                // Each insert notified with the element it had just stored. Afterwards Value is
                // set to the element chosen by index: a reply of "100:200:300:400" with index 2
                // leaves 300. A reply too short for the index leaves 0.
                args.Value = curValue;
            }

            return retVal;
        }

        public bool ReadGradient(object args)
        {
            return QueueMessage(args, ReadGradientTransmitHandler);
        }

        private bool ReadGradientTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_GRADIENT, RESP_BYTES);

            // A reply of "1.5" is stored as 150000 through GRADIENT_PRECISION.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.GRADIENT, GRADIENT_PRECISION, frame);
        }

        public bool ReadGain(object args)
        {
            return QueueMessage(args, ReadGainTransmitHandler);
        }

        private bool ReadGainTransmitHandler(object args)
        {
            bool retVal = false;
            DDADeviceArgs argItems = (DDADeviceArgs)args;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_HWR_CONTROL_CODE, RESP_BYTES);

            if (null == frame)
            {
                argItems.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                // Only the first byte of the reply is used, through ConvertCharToGain: '3' becomes
                // 48, and any character outside '0'–'9' and 'A'–'F' becomes 255. The rest of the
                // frame is ignored.
                argItems.Value = ConvertCharToGain((char)frame[0]);

                argItems.Status = DDAStatus.DDA_ERR_NONE;
                retVal = DatabaseInsert(DataField.SIGNAL_GAIN, argItems);
            }

            return retVal;
        }

        public bool ReadMinTrigger(object args)
        {
            return QueueMessage(args, ReadMinTriggerTransmitHandler);
        }

        private bool ReadMinTriggerTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_MIN_TRIGGER_LEVEL, RESP_BYTES);

            // The minimum trigger level is stored unscaled and truncated. The blanking, threshold
            // and fault reads below follow the same pattern.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.MIN_TRIG, 1, frame);
        }

        public bool ReadSaraBlanking(object args)
        {
            return QueueMessage(args, ReadSaraBlankingTransmitHandler);
        }

        private bool ReadSaraBlankingTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_SARA_BLANKING_WINDOW, RESP_BYTES);

            return DecodeSingleValue((DDADeviceArgs)args, DataField.SARA_BLANKING, 1, frame);
        }

        public bool ReadMagnetBlanking(object args)
        {
            return QueueMessage(args, ReadMagnetBlankingTransmitHandler);
        }

        private bool ReadMagnetBlankingTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_MAGNET_BLANKING_TIME, RESP_BYTES);

            return DecodeSingleValue((DDADeviceArgs)args, DataField.MAG_BLANKING, 1, frame);
        }

        public bool ReadOffset0(object args)
        {
            return QueueMessage(args, ReadOffset0TransmitHandler);
        }

        private bool ReadOffset0TransmitHandler(object args)
        {
            // Each offset wrapper passes its own index. The shared read refreshes every offset
            // present in the reply regardless of the index.
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadOffset1(object args)
        {
            return QueueMessage(args, ReadOffset1TransmitHandler);
        }

        private bool ReadOffset1TransmitHandler(object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadOffset2(object args)
        {
            return QueueMessage(args, ReadOffset2TransmitHandler);
        }

        private bool ReadOffset2TransmitHandler(object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadOffset3(object args)
        {
            return QueueMessage(args, ReadOffset3TransmitHandler);
        }

        private bool ReadOffset3TransmitHandler(object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 3);
        }

        /// <summary>
        /// CMD_GET_ZERO_POS returns every offset separated by ':'. Each element is scaled by 1000
        /// and stored in order into OFFSET_0..3.
        /// </summary>
        private bool ReadOffsetTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_ZERO_POS, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                if (0 < value.Length)
                {
                    // A reply of "0.5:1.25:2:3" stores 500, 1250, 2000 and 3000.
                    args.Value = (uint)(value[0] * OFFSET_PRECISION);
                    if (0 == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert(DataField.OFFSET_0, args);
                }

                if (1 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)(value[1] * OFFSET_PRECISION);
                        if (1 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.OFFSET_1, args);
                    }
                }

                if (2 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)(value[2] * OFFSET_PRECISION);
                        if (2 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.OFFSET_2, args);
                    }
                }

                if (3 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)(value[3] * OFFSET_PRECISION);
                        if (3 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.OFFSET_3, args);
                    }
                }

                // As with trigger levels, each insert notified with its own element. The final
                // Value is the offset picked by index, or 0 when the reply was too short.
                args.Value = curValue;
            }


            return retVal;
        }

        public bool ReadPositionDelta0(object args)
        {
            return QueueMessage(args, ReadPositionDelta0TransmitHandler);
        }

        private bool ReadPositionDelta0TransmitHandler(object args)
        {
            // Index 0 here makes the value left in args the first delta, which replaces the
            // reading count picked up earlier (see the handler).
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadPositionDelta1(object args)
        {
            return QueueMessage(args, ReadPositionDelta1TransmitHandler);
        }

        private bool ReadPositionDelta1TransmitHandler(object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadPositionDelta2(object args)
        {
            return QueueMessage(args, ReadPositionDelta2TransmitHandler);
        }

        private bool ReadPositionDelta2TransmitHandler(object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadPositionDelta3(object args)
        {
            return QueueMessage(args, ReadPositionDelta3TransmitHandler);
        }

        private bool ReadPositionDelta3TransmitHandler(object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool ReadNumberReadings(object args)
        {
            return QueueMessage(args, ReadNumberReadingsTransmitHandler);
        }

        private bool ReadNumberReadingsTransmitHandler(object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 3);
        }

        /// <summary>
        /// CMD_GET_NOISE_REDUCTION_PARAMETERS returns up to six ':'-separated elements; this
        /// handler maps them onto the reading count and four deltas.
        /// </summary>
        private bool ReadPositionDeltaTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_NOISE_REDUCTION_PARAMETERS, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                // Element 0 is not stored. Element 1 is NUM_READINGS unscaled, and elements 2–5
                // are POS_DELTA_0..3 scaled by 10. A reply of "1:5:2.5:3:4:6" stores 5, 25, 30, 40
                // and 60, the same layout WritePositionDeltas sends.
                if (1 < value.Length)
                {
                    args.Value = (uint)value[1];
                    if (0 == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert(DataField.NUM_READINGS, args);
                }

                if (2 < value.Length)
                {
                    args.Value = (uint)(value[2] * DELTA_PRECISION);
                    // With index 0, Value first takes the reading count and is then replaced by
                    // POS_DELTA_0 when that element exists.
                    if (0 == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert(DataField.POS_DELTA_0, args);
                }

                if (3 < value.Length)
                {
                    // The first two inserts run unconditionally; from POS_DELTA_1 on, each one
                    // needs the previous insert to have succeeded.
                    if (retVal)
                    {
                        args.Value = (uint)(value[3] * DELTA_PRECISION);
                        if (1 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.POS_DELTA_1, args);
                    }
                }

                if (4 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)(value[4] * DELTA_PRECISION);
                        if (2 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.POS_DELTA_2, args);
                    }
                }

                if (5 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)(value[5] * DELTA_PRECISION);
                        if (3 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.POS_DELTA_3, args);
                    }
                }

                // The final Value is the element picked by index. A reply with fewer than three
                // elements leaves 0 for every index.
                args.Value = curValue;
            }

            return retVal;
        }

        public bool ReadBlankingReference(object args)
        {
            return QueueMessage(args, ReadBlankingReferenceTransmitHandler);
        }

        private bool ReadBlankingReferenceTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_BLANKING_REF, RESP_BYTES);

            // The blanking reference and both threshold reads store the reply unscaled, truncated
            // to a whole number.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.BLANKING_REF, 1, frame);
        }

        public bool ReadThresholdDelta(object args)
        {
            return QueueMessage(args, ReadThresholdDeltaTransmitHandler);
        }

        private bool ReadThresholdDeltaTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_THRESH_DELTA, RESP_BYTES);

            return DecodeSingleValue((DDADeviceArgs)args, DataField.THRESH_DELTA, 1, frame);
        }

        public bool ReadThresholdPercentage(object args)
        {
            return QueueMessage(args, ReadThresholdPercentageTransmitHandler);
        }

        private bool ReadThresholdPercentageTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_TRIGGER_PERCENT, RESP_BYTES);

            return DecodeSingleValue((DDADeviceArgs)args, DataField.THRESH_PERCENT, 1, frame);
        }

        #endregion

        #region Write Handlers

        public bool WriteConfiguration(object args)
        {
            // Sends Value as decimal text (37 becomes "37"). On success the value is copied into
            // CONFIGURATION, and DatabaseInsert fires NotifyTransmitComplete a second time after
            // WriteParameter's.
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_CONFIG_FLAGS, DataField.CONFIGURATION, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.CONFIGURATION, (DDADeviceArgs)args);
            }
            return retVal;
        }

        public bool WriteOffset0(object args)
        {
            bool retVal = false;

            // A Value of 12345 becomes 12.345 and the text "1:12.345". The leading 1, 2 or 3
            // selects which offset CMD_SET_ZERO changes, in the order OFFSET_0, OFFSET_1,
            // OFFSET_2.
            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;

            retVal = WriteDoubleParameter((byte)DeviceAddress, 1f, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_0, (DDADeviceArgs)args);

            if (retVal)
            {
                // The stored offset keeps the scaled uint from args, not the divided float, so a
                // later read of "12.345" stores the same 12345.
                DatabaseInsert(DataField.OFFSET_0, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteOffset1(object args)
        {
            bool retVal = false;

            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;

            retVal = WriteDoubleParameter((byte)DeviceAddress, 2f, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_1, (DDADeviceArgs)args);

            if (retVal)
            {
                DatabaseInsert(DataField.OFFSET_1, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteOffset2(object args)
        {
            bool retVal = false;

            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;

            retVal = WriteDoubleParameter((byte)DeviceAddress, 3f, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_2, (DDADeviceArgs)args);

            if (retVal)
            {
                DatabaseInsert(DataField.OFFSET_2, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteProductCalibration(object args)
        {
            bool retVal = false;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = DataField.PRODUCT_MAG;

            // The stored PRODUCT_MAG value picks the calibration target. If it can't be selected,
            // nothing is sent, no notification fires and false is returned. The interface and roof
            // variants below work the same way with their own fields.
            if (Data.Select(ref dataBaseArgs))
            {
                retVal = WriteCalibration(dataBaseArgs.value, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteInterfaceCalibration(object args)
        {
            bool retVal = false;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = DataField.INTERFACE_MAG;

            if (Data.Select(ref dataBaseArgs))
            {
                retVal = WriteCalibration(dataBaseArgs.value, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteRoofCalibration(object args)
        {
            bool retVal = false;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = DataField.ROOF_MAG;

            if (Data.Select(ref dataBaseArgs))
            {
                retVal = WriteCalibration(dataBaseArgs.value, (DDADeviceArgs)args);
            }

            return retVal;
        }

        /// <summary>
        /// WriteCalibration
        /// </summary>
        /// <param name="mag"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool WriteCalibration(uint mag, DDADeviceArgs args)
        {
            // With mag 0 and Value 1250, the text sent is "1:1.25". LAST_FIELD keeps CommandStatus
            // Valid through failed attempts, so only the return value reports failure.
            float value = (float)(args.Value) / OFFSET_PRECISION;
            bool retVal = WriteDoubleParameter((byte)DeviceAddress, (mag + 1), value, DDARegister.CMD_CALIBRATE, DataField.LAST_FIELD, args);
            // Blocks the calling thread for ten seconds after the write, whether or not it
            // succeeded. No calibration value is copied into the store.
            Thread.Sleep(10000);

            return retVal;
        }

        /// <summary>
        /// Sets the parameters for the DDA Gradient of the device.
        /// </summary>
        /// <param name="args">The arguments.</param> 
        /// <returns></returns>
        public bool WriteGradient(object args)
        {
            bool retVal = false;

            // A Value of 150000 becomes the text "1.5". The float's default ToString is used, so
            // the decimal separator follows the current thread culture.
            string text = ((float)((DDADeviceArgs)args).Value / GRADIENT_PRECISION).ToString();

            retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_GRADIENT, DataField.GRADIENT, (DDADeviceArgs)args);

            if (retVal)
            {
                DatabaseInsert(DataField.GRADIENT, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteGain(object args)
        {
            bool retVal = false;

            //need to add the terminator to the end of the string
            string text = ConvertGainToChar((byte)((DDADeviceArgs)args).Value).ToString() + "00000";

            retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_HWR_CONTROL_CODE, DataField.SIGNAL_GAIN, (DDADeviceArgs)args);

            if (retVal)
            {
                DatabaseInsert(DataField.SIGNAL_GAIN, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteSaraBlanking(object args)
        {
            // Single-value writes send Value as decimal text and copy it into the matching store
            // field only on success. The blanking, trigger and threshold writes below follow the
            // same pattern.
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_SARA_BLANKING_WINDOW, DataField.SARA_BLANKING, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.SARA_BLANKING, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteMagnetBlanking(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_MAGNET_BLANKING_TIME, DataField.MAG_BLANKING, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.MAG_BLANKING, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteBlankingReference(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_BLANKING_REF, DataField.BLANKING_REF, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.BLANKING_REF, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteTriggerLevel0(object args)
        {
            bool retVal = false;
            uint value0 = 0;
            uint value1 = 0;
            uint value2 = 0;
            uint value3 = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The register takes all four levels at once. The caller's value fills slot 0, and the
            // other three come from TRIG_LVL_SET_1..3 in Data; every level is sent unscaled.
            value0 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.TRIG_LVL_SET_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value2 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value3 = dataBaseArgs.value;
            }

            // Each Select overwrites retVal, so only the last lookup decides whether the write
            // happens. A level whose Select failed earlier is sent as 0.
            if (retVal)
            {
                // The four values become "v0:v1:v2:v3", and only TRIG_LVL_SET_0 is updated in the
                // store on success.
                retVal = WriteTriggerLevels((float)value0, (float)value1, (float)value2, (float)value3, DataField.TRIG_LVL_SET_0, args);
            }

            return retVal;
        }
        public bool WriteTriggerLevel1(object args)
        {
            bool retVal = false;
            uint value0 = 0;
            uint value1 = 0;
            uint value2 = 0;
            uint value3 = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // Same rebuild as level 0, with the caller's value in slot 1 and the others taken from
            // TRIG_LVL_SET_0, 2 and 3.
            value1 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.TRIG_LVL_SET_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value2 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value3 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WriteTriggerLevels((float)value0, (float)value1, (float)value2, (float)value3, DataField.TRIG_LVL_SET_1, args);
            }

            return retVal;
        }
        public bool WriteTriggerLevel2(object args)
        {
            bool retVal = false;
            uint value0 = 0;
            uint value1 = 0;
            uint value2 = 0;
            uint value3 = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The caller's value fills slot 2; slots 0, 1 and 3 come from the store.
            value2 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.TRIG_LVL_SET_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value3 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WriteTriggerLevels((float)value0, (float)value1, (float)value2, (float)value3, DataField.TRIG_LVL_SET_2, args);
            }

            return retVal;
        }
        public bool WriteTriggerLevel3(object args)
        {
            bool retVal = false;
            uint value0 = 0;
            uint value1 = 0;
            uint value2 = 0;
            uint value3 = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The caller's value fills slot 3; the other three come from TRIG_LVL_SET_0..2.
            value3 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.TRIG_LVL_SET_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.TRIG_LVL_SET_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                value2 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WriteTriggerLevels((float)value0, (float)value1, (float)value2, (float)value3, DataField.TRIG_LVL_SET_3, args);
            }

            return retVal;
        }
        private bool WriteTriggerLevels(float value1, float value2, float value3, float value4, DataField field, object args)
        {
            bool retVal = false;

            // Levels 100, 200, 300 and 400 produce "100:200:300:400". Whole floats print without a
            // decimal part.
            string text = value1.ToString() + ":" +
                        value2.ToString() + ":" +
                        value3.ToString() + ":" +
                        value4.ToString();

            retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_TRIGGER_LEVELS, field, (DDADeviceArgs)args);

            if (retVal)
            {
                // Only the field passed in is updated, so the three sibling TRIG_LVL_SET values in
                // the store are left as they were.
                DatabaseInsert(field, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteMinTrigger(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_MIN_TRIGGER_LEVEL, DataField.MIN_TRIG, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.MIN_TRIG, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteThresholdPercentage(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_TRIGGER_PERCENT, DataField.THRESH_PERCENT, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.THRESH_PERCENT, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteThresholdDelta(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_THRESH_DELTA, DataField.THRESH_DELTA, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.THRESH_DELTA, (DDADeviceArgs)args);
            }

            return retVal;
        }

        /// <summary>
        /// Version of write for entering program mode.  
        /// required to check for status immediately after entering mode
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool WriteProgramMode(object args)
        {
            // Entering program mode, entering factory mode and exiting all use CMD_SET_PROGMODE.
            // LAST_FIELD suppresses the Invalid CommandStatus on failure.
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }

        public bool WriteFactoryMode(object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }

        public bool WriteExitProgramMode(object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }

        public bool WriteAddress(object args)
        {
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_CHANGE_ADDRESS, DataField.ADDRESS, (DDADeviceArgs)args);
            if (retVal)
            {
                // DeviceAddress changes only after the device acknowledged at its old address.
                // Every later frame then goes to the new one, cut to its low byte.
                DeviceAddress = (byte)(((DDADeviceArgs)args).Value);
            }

            return retVal;
        }

        public bool WriteSerialNumber(object args)
        {
            // The serial number is sent as decimal text; nothing is copied into the store here.
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_SERIALNUM_SOFTREV, DataField.SERIAL_NUM, (DDADeviceArgs)args);
        }

        public bool WritePositionDelta0(object args)
        {
            bool retVal = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint numReadings = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The caller's value becomes delta 0. The reading count and deltas 1–3 are taken from
            // the store, and all of them are sent together.
            delta0 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.NUM_READINGS;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                numReadings = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta1= dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta2 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta3 = dataBaseArgs.value;
            }

            // Only the last Select's result gates the write. A field whose earlier Select failed
            // is sent as 0.
            if (retVal)
            {
                // Arguments go in as (reading count, delta0..delta3), so WritePositionDeltas'
                // first parameter carries the reading count whatever its name.
                retVal = WritePositionDeltas((float)numReadings, (float)delta0, (float)delta1, (float)delta2, (float)delta3, DataField.POS_DELTA_0, args);
            }

            return retVal;
        }

        public bool WritePositionDelta1(object args)
        {
            bool retVal = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint numReadings = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // Same rebuild, with the caller's value as delta 1 and the rest taken from the store.
            delta1 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.NUM_READINGS;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                numReadings = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta2 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta3 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WritePositionDeltas((float)numReadings, (float)delta0, (float)delta1, (float)delta2, (float)delta3, DataField.POS_DELTA_1, args);
            }

            return retVal;
        }

        public bool WritePositionDelta2(object args)
        {
            bool retVal = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint numReadings = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The caller's value is delta 2; the count and deltas 0, 1 and 3 come from the store.
            delta2 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.NUM_READINGS;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                numReadings = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta3 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WritePositionDeltas((float)numReadings, (float)delta0, (float)delta1, (float)delta2, (float)delta3, DataField.POS_DELTA_2, args);
            }

            return retVal;
        }

        public bool WritePositionDelta3(object args)
        {
            bool retVal = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint numReadings = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // The caller's value is delta 3; the count and deltas 0–2 come from the store.
            delta3 = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.NUM_READINGS;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                numReadings = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta2 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WritePositionDeltas((float)numReadings, (float)delta0, (float)delta1, (float)delta2, (float)delta3, DataField.POS_DELTA_3, args);
            }

            return retVal;
        }

        public bool WriteNumberReadings(object args)
        {
            bool retVal = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint numReadings = 0;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            // Here the caller's value is the reading count, and all four deltas come from the
            // store.
            numReadings = ((DDADeviceArgs)args).Value;

            dataBaseArgs.field = DataField.POS_DELTA_0;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta0 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_1;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta1 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_2;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta2 = dataBaseArgs.value;
            }

            dataBaseArgs.field = DataField.POS_DELTA_3;
            retVal = Data.Select(ref dataBaseArgs);
            if (retVal)
            {
                delta3 = dataBaseArgs.value;
            }

            if (retVal)
            {
                retVal = WritePositionDeltas((float)numReadings, (float)delta0, (float)delta1, (float)delta2, (float)delta3, DataField.NUM_READINGS, args);
            }

            return retVal;
        }

        /// <summary>
        /// The parameters are filled positionally, with the reading count first and the four deltas
        /// after it.
        /// </summary>
        private bool WritePositionDeltas(float delta1, float delta2, float delta3, float numReadings, float value5, DataField field, object args)
        {
            bool retVal = false;

            // The text is "1:", then the first argument as it is, then the other four divided by
            // 10. Arguments (5, 25, 30, 40, 60) give "1:5:2.5:3:4:6".
            string text = "1:" +
                        delta1.ToString() + ":" +
                        (delta2 / DELTA_PRECISION).ToString() + ":" +
                        (delta3 / DELTA_PRECISION).ToString() + ":" +
                        (numReadings / DELTA_PRECISION).ToString() + ":" +
                        (value5 / DELTA_PRECISION).ToString();

            retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_NOISE_REDUCTION_PARAMETERS, field, (DDADeviceArgs)args);

            if (retVal)
            {
                // On success only the field passed in is stored; the sibling fields that were sent
                // with it are left as they were.
                DatabaseInsert(field, (DDADeviceArgs)args);
            }

            return retVal;
        }

        #endregion

        #region ITemperature Members

        public bool ReadProduct(object args)
        {
            return QueueMessage(args, ReadProductTransmitHandler);
        }

        private bool ReadProductTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_LEVEL1_3DECIMALS, RESP_BYTES);

            // A reply of "12.345" is stored in PRODUCT as 12345.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.PRODUCT, LEVEL_PRECISION, frame);
        }

        public bool ReadInterface(object args)
        {
            return QueueMessage(args, ReadInterfaceTransmitHandler);
        }

        private bool ReadInterfaceTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_LEVEL2_3DECIMALS, RESP_BYTES);

            return DecodeSingleValue((DDADeviceArgs)args, DataField.INTERFACE, LEVEL_PRECISION, frame);
        }

        public bool ReadRoof(object args)
        {
            return QueueMessage(args, ReadRoofTransmitHandler);
        }

        private bool ReadRoofTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_LEVEL2_3DECIMALS, RESP_BYTES);

            // The reply is stored in ROOF with the same thousandths scaling.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.ROOF, LEVEL_PRECISION, frame);
        }

        public bool ReadLengthUnits(object args)
        {
            return QueueMessage(args, ReadLengthUnitsTransmitHandler);
        }

        private bool ReadLengthUnitsTransmitHandler(object args)
        {
            // Length units and temperature units share one firmware-control-code read, and each
            // read stores both fields.
            return ReadControlCodeTransmitHandler((DDADeviceArgs)args, 1);
        }

        private bool ReadControlCodeTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint value = 0;
            uint possibleVal = 0;

            // The reply is treated as a row of single-digit characters, addressed by position.
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_FIRMWARE_CONTROL_CODE, RESP_BYTES);

            if (null != frame)
            {
                if (2 < frame.Length)
                {
                    // Character 2 is the temperature-unit digit, stored inverted: '0' gives
                    // TEMP_UNIT 1 and any other digit gives 0. A non-digit stores nothing.
                    string text = (((char)frame[2]).ToString());
                    if (uint.TryParse(text, out possibleVal))
                    {
                        value = 0 != possibleVal ? 0u : 1u;
                        args.Value = value;
                        retVal = DatabaseInsert(DataField.TEMP_UNIT, args);
                    }
                }

                // Character 4 is the length unit, with 0 and 4 swapped and other digits kept. A
                // reply of "00104" stores TEMP_UNIT 0 and LEN_UNIT 0.
                if (4 < frame.Length)
                {
                    string text = (((char)frame[4]).ToString());
                    if (uint.TryParse(text, out possibleVal))
                    {
                        value = possibleVal;
                        if (0 == possibleVal)
                        {
                            value = 4;
                        }
                        else if (4 == possibleVal)
                        {
                            value = 0;
                        }
                        args.Value = value;
                        retVal = DatabaseInsert(DataField.LEN_UNIT, args);
                    }
                }
            }

            // The return value follows the last insert made. A frame of three or four bytes
            // returns the temperature-unit result.
            return retVal;
        }

        public bool WriteLengthUnits(object args)
        {
            bool retVal = false;
            uint value = ((DDADeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TEMP_UNIT;

            // The control code carries both units, so the current TEMP_UNIT must be selectable
            // first. Otherwise nothing is sent and false is returned.
            if (Data.Select(ref dbArgs))
            {
                // Undoes the inversion applied on read, so the device gets back the temperature
                // digit it reported.
                dbArgs.value = 0 != dbArgs.value ? 0u : 1u;

                // The same 0↔4 swap as on read converts the caller's unit into the device digit.
                if (0 == value)
                {
                    value = 4;
                }
                else if (4 == value)
                {
                    value = 0;
                }

                ((DDADeviceArgs)args).Value = value;

                // With a stored TEMP_UNIT of 1 and a requested unit of 0, the text is "00040".
                // Units above 9 would print more than one digit and shift the layout.
                string text = "00" +
                            ((byte)dbArgs.value).ToString() +
                            "0" +
                            ((byte)(((DDADeviceArgs)args).Value)).ToString() +
                            "0";

                retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_FIRMWARE_CONTROL_CODE, DataField.LEN_UNIT, (DDADeviceArgs)args);

                if (retVal)
                {
                    ((DDADeviceArgs)args).Value = (0 == value) ? 4u : ((4 == value) ? 0u : value);
                    DatabaseInsert(DataField.LEN_UNIT, (DDADeviceArgs)args);
                }
            }

            return retVal;
        }

        public bool ReadTemperature1(object args)
        {
            return QueueMessage(args, ReadTemperature1TransmitHandler);
        }

        private bool ReadTemperature1TransmitHandler(object args)
        {
            // The sensor wrappers pass indices 0–24 for sensors 1–25, and any of them refreshes
            // every temperature field in the reply.
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadTemperature2(object args)
        {
            return QueueMessage(args, ReadTemperature2TransmitHandler);
        }

        private bool ReadTemperature2TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadTemperature3(object args)
        {
            return QueueMessage(args, ReadTemperature3TransmitHandler);
        }

        private bool ReadTemperature3TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadTemperature4(object args)
        {
            return QueueMessage(args, ReadTemperature4TransmitHandler);
        }

        private bool ReadTemperature4TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool ReadTemperature5(object args)
        {
            return QueueMessage(args, ReadTemperature5TransmitHandler);
        }

        private bool ReadTemperature5TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool ReadTemperature6(object args)
        {
            return QueueMessage(args, ReadTemperature6TransmitHandler);
        }

        private bool ReadTemperature6TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool ReadTemperature7(object args)
        {
            return QueueMessage(args, ReadTemperature7TransmitHandler);
        }

        private bool ReadTemperature7TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool ReadTemperature8(object args)
        {
            return QueueMessage(args, ReadTemperature8TransmitHandler);
        }

        private bool ReadTemperature8TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool ReadTemperature9(object args)
        {
            return QueueMessage(args, ReadTemperature9TransmitHandler);
        }

        private bool ReadTemperature9TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool ReadTemperature10(object args)
        {
            return QueueMessage(args, ReadTemperature10TransmitHandler);
        }

        private bool ReadTemperature10TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool ReadTemperature11(object args)
        {
            return QueueMessage(args, ReadTemperature11TransmitHandler);
        }

        private bool ReadTemperature11TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool ReadTemperature12(object args)
        {
            return QueueMessage(args, ReadTemperature12TransmitHandler);
        }

        private bool ReadTemperature12TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool ReadTemperature13(object args)
        {
            return QueueMessage(args, ReadTemperature13TransmitHandler);
        }

        private bool ReadTemperature13TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool ReadTemperature14(object args)
        {
            return QueueMessage(args, ReadTemperature14TransmitHandler);
        }

        private bool ReadTemperature14TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool ReadTemperature15(object args)
        {
            return QueueMessage(args, ReadTemperature15TransmitHandler);
        }

        private bool ReadTemperature15TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool ReadTemperature16(object args)
        {
            return QueueMessage(args, ReadTemperature16TransmitHandler);
        }

        private bool ReadTemperature16TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool ReadTemperature17(object args)
        {
            return QueueMessage(args, ReadTemperature17TransmitHandler);
        }

        private bool ReadTemperature17TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool ReadTemperature18(object args)
        {
            return QueueMessage(args, ReadTemperature18TransmitHandler);
        }

        private bool ReadTemperature18TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool ReadTemperature19(object args)
        {
            return QueueMessage(args, ReadTemperature19TransmitHandler);
        }

        private bool ReadTemperature19TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool ReadTemperature20(object args)
        {
            return QueueMessage(args, ReadTemperature20TransmitHandler);
        }

        private bool ReadTemperature20TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool ReadTemperature21(object args)
        {
            return QueueMessage(args, ReadTemperature21TransmitHandler);
        }

        private bool ReadTemperature21TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool ReadTemperature22(object args)
        {
            return QueueMessage(args, ReadTemperature22TransmitHandler);
        }

        private bool ReadTemperature22TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool ReadTemperature23(object args)
        {
            return QueueMessage(args, ReadTemperature23TransmitHandler);
        }

        private bool ReadTemperature23TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool ReadTemperature24(object args)
        {
            return QueueMessage(args, ReadTemperature24TransmitHandler);
        }

        private bool ReadTemperature24TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool ReadTemperature25(object args)
        {
            return QueueMessage(args, ReadTemperature25TransmitHandler);
        }

        private bool ReadTemperature25TransmitHandler(object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 24);
        }

        /// <summary>
        /// CMD_GET_INDVTEMP_0_PT_02_DEGREE returns one ':'-separated value per sensor, and every
        /// element is stored.
        /// </summary>
        private bool ReadTemperatureTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint idx = 0;
            uint curValue = 0;
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_INDVTEMP_0_PT_02_DEGREE, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                foreach (float temp in value)
                {
                    // Each element is scaled by 10000 and stored in TEMP_1 plus its position: a
                    // reply of "21.5:22" stores 215000 in TEMP_1 and 220000 in TEMP_1 + 1.
                    args.Value = (uint)(value[idx] * TEMP_PRECISION);
                    if (idx == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert((DataField)((int)DataField.TEMP_1 + idx++), args);
                }

                // Value is left at the element picked by index, or at 0 when the reply holds fewer
                // sensors. The return value follows the last insert.
                args.Value = curValue;
            }

            return retVal;

        }

        public bool ReadTemperatureAverage(object args)
        {
            return QueueMessage(args, ReadTemperatureAverageTransmitHandler);
        }

        private bool ReadTemperatureAverageTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_AVGTEMP_0_PT_02_DEGREE, RESP_BYTES);

            // The average temperature uses the same 1/10000 scaling as the individual sensors.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.TEMP_AVG, TEMP_PRECISION, frame);
        }

        public bool ReadNumberSensors(object args)
        {
            return QueueMessage(args, ReadNumberSensorsTransmitHandler);
        }

        private bool ReadNumberSensorsTransmitHandler(object args)
        {
            bool retVal = false;
            DDADeviceArgs argItems = (DDADeviceArgs)args;
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_NUM_FLOATS_RTDS, RESP_BYTES);

            // Element 0 goes to NUM_FLOATS and element 1 to NUM_TEMPS, both unscaled. A reply of
            // "2:10" stores 2 and 10, and the return value reflects the last insert.
            float[] value = DecodeMultipleValue(argItems, frame);

            if (null != value)
            {
                if (0 < value.Length)
                {
                    argItems.Value = (uint)value[0];
                    retVal = DatabaseInsert(DataField.NUM_FLOATS, argItems);
                }

                if (1 < value.Length)
                {
                    argItems.Value = (uint)value[1];
                    retVal = DatabaseInsert(DataField.NUM_TEMPS, argItems);
                }
            }

            return retVal;
        }

        public bool ReadNumberTempAvgs(object args)
        {
            return QueueMessage(args, ReadNumberTempAvgsTransmitHandler);
        }

        private bool ReadNumberTempAvgsTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_NUM_TEMPERATURE_AVERAGES, RESP_BYTES);

            // Stored unscaled. ReadTempSettingsTransmitHandler also writes this same NUM_TEMP_AVGS
            // field from its first element.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.NUM_TEMP_AVGS, 1, frame);
        }

        public bool ReadTempI2CDelay(object args)
        {
            return QueueMessage(args, ReadTempI2CDelayTransmitHandler);
        }

        private bool ReadTempI2CDelayTransmitHandler(object args)
        {
            // Index 2 leaves the I2C delay in args; index 1 in the next wrapper leaves the
            // submerged delta.
            return ReadTempSettingsTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadTempSubmergedDelta(object args)
        {
            return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler);
        }

        private bool ReadTempSubmergedDeltaTransmitHandler(object args)
        {
            return ReadTempSettingsTransmitHandler((DDADeviceArgs)args, 1);
        }

        /// <summary>
        /// CMD_GET_TEMP_SETTINGS returns three elements in order: NUM_TEMP_AVGS, TEMP_SUB_DELTA and
        /// TEMP_I2C_DELAY, all unscaled. A reply of "8:3:50" stores 8, 3 and 50.
        /// </summary>
        private bool ReadTempSettingsTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_TEMP_SETTINGS, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                if (0 < value.Length)
                {
                    args.Value = (uint)value[0];
                    if (0 == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert(DataField.NUM_TEMP_AVGS, args);
                }

                // As in the other grouped reads, each later field is stored only while the
                // previous insert succeeded.
                if (1 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)value[1];
                        if (1 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.TEMP_SUB_DELTA, args);
                    }
                }

                if (2 < value.Length)
                {
                    if (retVal)
                    {
                        args.Value = (uint)value[2];
                        if (2 == index)
                        {
                            curValue = args.Value;
                        }
                        retVal = DatabaseInsert(DataField.TEMP_I2C_DELAY, args);
                    }
                }

                // Value is set to the element picked by index once all fields are stored.
                args.Value = curValue;
            }

            return retVal;
        }

        public bool ReadTemperatureUnits(object args)
        {
            return QueueMessage(args, ReadTemperatureUnitsTransmitHandler);
        }

        private bool ReadTemperatureUnitsTransmitHandler(object args)
        {
            // Index 0 with the shared control-code handler; the read still stores both TEMP_UNIT
            // and LEN_UNIT.
            return ReadControlCodeTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadTempPosition1(object args)
        {
            return QueueMessage(args, ReadTempPosition1TransmitHandler);
        }

        private bool ReadTempPosition1TransmitHandler(object args)
        {
            // The position wrappers pass indices 0–24 for sensors 1–25. Each call refreshes every
            // position in the reply.
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadTempPosition2(object args)
        {
            return QueueMessage(args, ReadTempPosition2TransmitHandler);
        }

        private bool ReadTempPosition2TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadTempPosition3(object args)
        {
            return QueueMessage(args, ReadTempPosition3TransmitHandler);
        }

        private bool ReadTempPosition3TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadTempPosition4(object args)
        {
            return QueueMessage(args, ReadTempPosition4TransmitHandler);
        }

        private bool ReadTempPosition4TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool ReadTempPosition5(object args)
        {
            return QueueMessage(args, ReadTempPosition5TransmitHandler);
        }

        private bool ReadTempPosition5TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool ReadTempPosition6(object args)
        {
            return QueueMessage(args, ReadTempPosition6TransmitHandler);
        }

        private bool ReadTempPosition6TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool ReadTempPosition7(object args)
        {
            return QueueMessage(args, ReadTempPosition7TransmitHandler);
        }

        private bool ReadTempPosition7TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool ReadTempPosition8(object args)
        {
            return QueueMessage(args, ReadTempPosition8TransmitHandler);
        }

        private bool ReadTempPosition8TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool ReadTempPosition9(object args)
        {
            return QueueMessage(args, ReadTempPosition9TransmitHandler);
        }

        private bool ReadTempPosition9TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool ReadTempPosition10(object args)
        {
            return QueueMessage(args, ReadTempPosition10TransmitHandler);
        }

        private bool ReadTempPosition10TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool ReadTempPosition11(object args)
        {
            return QueueMessage(args, ReadTempPosition11TransmitHandler);
        }

        private bool ReadTempPosition11TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool ReadTempPosition12(object args)
        {
            return QueueMessage(args, ReadTempPosition12TransmitHandler);
        }

        private bool ReadTempPosition12TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool ReadTempPosition13(object args)
        {
            return QueueMessage(args, ReadTempPosition13TransmitHandler);
        }

        private bool ReadTempPosition13TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool ReadTempPosition14(object args)
        {
            return QueueMessage(args, ReadTempPosition14TransmitHandler);
        }

        private bool ReadTempPosition14TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool ReadTempPosition15(object args)
        {
            return QueueMessage(args, ReadTempPosition15TransmitHandler);
        }

        private bool ReadTempPosition15TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool ReadTempPosition16(object args)
        {
            return QueueMessage(args, ReadTempPosition16TransmitHandler);
        }

        private bool ReadTempPosition16TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool ReadTempPosition17(object args)
        {
            return QueueMessage(args, ReadTempPosition17TransmitHandler);
        }

        private bool ReadTempPosition17TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool ReadTempPosition18(object args)
        {
            return QueueMessage(args, ReadTempPosition18TransmitHandler);
        }

        private bool ReadTempPosition18TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool ReadTempPosition19(object args)
        {
            return QueueMessage(args, ReadTempPosition19TransmitHandler);
        }

        private bool ReadTempPosition19TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool ReadTempPosition20(object args)
        {
            return QueueMessage(args, ReadTempPosition20TransmitHandler);
        }

        private bool ReadTempPosition20TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool ReadTempPosition21(object args)
        {
            return QueueMessage(args, ReadTempPosition21TransmitHandler);
        }

        private bool ReadTempPosition21TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool ReadTempPosition22(object args)
        {
            return QueueMessage(args, ReadTempPosition22TransmitHandler);
        }

        private bool ReadTempPosition22TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool ReadTempPosition23(object args)
        {
            return QueueMessage(args, ReadTempPosition23TransmitHandler);
        }

        private bool ReadTempPosition23TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool ReadTempPosition24(object args)
        {
            return QueueMessage(args, ReadTempPosition24TransmitHandler);
        }

        private bool ReadTempPosition24TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool ReadTempPosition25(object args)
        {
            return QueueMessage(args, ReadTempPosition25TransmitHandler);
        }

        private bool ReadTempPosition25TransmitHandler(object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 24);
        }

        /// <summary>
        /// CMD_GET_RTD_POSITIONS returns one position per sensor, and every element is stored.
        /// </summary>
        private bool ReadTempPositionTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint idx = 0;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_RTD_POSITIONS, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                foreach (float pos in value)
                {
                    // Each position is scaled by 1000 and stored in TEMP_POS_1 plus its place: a
                    // reply of "2.345:4.5" stores 2345 and 4500.
                    args.Value = (uint)(value[idx] * TEMP_POS_PRECISION);
                    if (idx == index)
                    {
                        curValue = args.Value;
                    }
                    retVal = DatabaseInsert((DataField)((int)DataField.TEMP_POS_1 + idx++), args);
                }


                // Value is left at the position picked by index, or at 0 if the reply was shorter.
                args.Value = curValue;
            }

            return retVal;
        }

        public bool ReadTempSlope1(object args)
        {
            return QueueMessage(args, ReadTempSlope1TransmitHandler);
        }

        private bool ReadTempSlope1TransmitHandler(object args)
        {
            // Slopes use indices 0–24 and intercepts use 25–49. Both go through one
            // correction-factor handler that stores every slope and intercept in the reply.
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool ReadTempSlope2(object args)
        {
            return QueueMessage(args, ReadTempSlope2TransmitHandler);
        }

        private bool ReadTempSlope2TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool ReadTempSlope3(object args)
        {
            return QueueMessage(args, ReadTempSlope3TransmitHandler);
        }

        private bool ReadTempSlope3TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool ReadTempSlope4(object args)
        {
            return QueueMessage(args, ReadTempSlope4TransmitHandler);
        }

        private bool ReadTempSlope4TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool ReadTempSlope5(object args)
        {
            return QueueMessage(args, ReadTempSlope5TransmitHandler);
        }

        private bool ReadTempSlope5TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool ReadTempSlope6(object args)
        {
            return QueueMessage(args, ReadTempSlope6TransmitHandler);
        }

        private bool ReadTempSlope6TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool ReadTempSlope7(object args)
        {
            return QueueMessage(args, ReadTempSlope7TransmitHandler);
        }

        private bool ReadTempSlope7TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool ReadTempSlope8(object args)
        {
            return QueueMessage(args, ReadTempSlope8TransmitHandler);
        }

        private bool ReadTempSlope8TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool ReadTempSlope9(object args)
        {
            return QueueMessage(args, ReadTempSlope9TransmitHandler);
        }

        private bool ReadTempSlope9TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool ReadTempSlope10(object args)
        {
            return QueueMessage(args, ReadTempSlope10TransmitHandler);
        }

        private bool ReadTempSlope10TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool ReadTempSlope11(object args)
        {
            return QueueMessage(args, ReadTempSlope11TransmitHandler);
        }

        private bool ReadTempSlope11TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool ReadTempSlope12(object args)
        {
            return QueueMessage(args, ReadTempSlope12TransmitHandler);
        }

        private bool ReadTempSlope12TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool ReadTempSlope13(object args)
        {
            return QueueMessage(args, ReadTempSlope13TransmitHandler);
        }

        private bool ReadTempSlope13TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool ReadTempSlope14(object args)
        {
            return QueueMessage(args, ReadTempSlope14TransmitHandler);
        }

        private bool ReadTempSlope14TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool ReadTempSlope15(object args)
        {
            return QueueMessage(args, ReadTempSlope15TransmitHandler);
        }

        private bool ReadTempSlope15TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool ReadTempSlope16(object args)
        {
            return QueueMessage(args, ReadTempSlope16TransmitHandler);
        }

        private bool ReadTempSlope16TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool ReadTempSlope17(object args)
        {
            return QueueMessage(args, ReadTempSlope17TransmitHandler);
        }

        private bool ReadTempSlope17TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool ReadTempSlope18(object args)
        {
            return QueueMessage(args, ReadTempSlope18TransmitHandler);
        }

        private bool ReadTempSlope18TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 17);
        }

        public bool ReadTempSlope19(object args)
        {
            return QueueMessage(args, ReadTempSlope19TransmitHandler);
        }

        private bool ReadTempSlope19TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool ReadTempSlope20(object args)
        {
            return QueueMessage(args, ReadTempSlope20TransmitHandler);
        }

        private bool ReadTempSlope20TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool ReadTempSlope21(object args)
        {
            return QueueMessage(args, ReadTempSlope21TransmitHandler);
        }

        private bool ReadTempSlope21TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool ReadTempSlope22(object args)
        {
            return QueueMessage(args, ReadTempSlope22TransmitHandler);
        }

        private bool ReadTempSlope22TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool ReadTempSlope23(object args)
        {
            return QueueMessage(args, ReadTempSlope23TransmitHandler);
        }

        private bool ReadTempSlope23TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool ReadTempSlope24(object args)
        {
            return QueueMessage(args, ReadTempSlope24TransmitHandler);
        }

        private bool ReadTempSlope24TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool ReadTempSlope25(object args)
        {
            return QueueMessage(args, ReadTempSlope25TransmitHandler);
        }

        private bool ReadTempSlope25TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 24);
        }

        public bool ReadTempIntercept1(object args)
        {
            return QueueMessage(args, ReadTempIntercept1TransmitHandler);
        }

        private bool ReadTempIntercept1TransmitHandler(object args)
        {
            // Index 25 for intercept 1; the handler subtracts nothing and adds 25 on its side
            // instead.
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 25);
        }

        public bool ReadTempIntercept2(object args)
        {
            return QueueMessage(args, ReadTempIntercept2TransmitHandler);
        }

        private bool ReadTempIntercept2TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 26);
        }

        public bool ReadTempIntercept3(object args)
        {
            return QueueMessage(args, ReadTempIntercept3TransmitHandler);
        }

        private bool ReadTempIntercept3TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 27);
        }

        public bool ReadTempIntercept4(object args)
        {
            return QueueMessage(args, ReadTempIntercept4TransmitHandler);
        }

        private bool ReadTempIntercept4TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 28);
        }

        public bool ReadTempIntercept5(object args)
        {
            return QueueMessage(args, ReadTempIntercept5TransmitHandler);
        }

        private bool ReadTempIntercept5TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 29);
        }

        public bool ReadTempIntercept6(object args)
        {
            return QueueMessage(args, ReadTempIntercept6TransmitHandler);
        }

        private bool ReadTempIntercept6TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 30);
        }

        public bool ReadTempIntercept7(object args)
        {
            return QueueMessage(args, ReadTempIntercept7TransmitHandler);
        }

        private bool ReadTempIntercept7TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 31);
        }

        public bool ReadTempIntercept8(object args)
        {
            return QueueMessage(args, ReadTempIntercept8TransmitHandler);
        }

        private bool ReadTempIntercept8TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 32);
        }

        public bool ReadTempIntercept9(object args)
        {
            return QueueMessage(args, ReadTempIntercept9TransmitHandler);
        }

        private bool ReadTempIntercept9TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 33);
        }

        public bool ReadTempIntercept10(object args)
        {
            return QueueMessage(args, ReadTempIntercept10TransmitHandler);
        }

        private bool ReadTempIntercept10TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 34);
        }

        public bool ReadTempIntercept11(object args)
        {
            return QueueMessage(args, ReadTempIntercept11TransmitHandler);
        }

        private bool ReadTempIntercept11TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 35);
        }

        public bool ReadTempIntercept12(object args)
        {
            return QueueMessage(args, ReadTempIntercept12TransmitHandler);
        }

        private bool ReadTempIntercept12TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 36);
        }

        public bool ReadTempIntercept13(object args)
        {
            return QueueMessage(args, ReadTempIntercept13TransmitHandler);
        }

        private bool ReadTempIntercept13TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 37);
        }

        public bool ReadTempIntercept14(object args)
        {
            return QueueMessage(args, ReadTempIntercept14TransmitHandler);
        }

        private bool ReadTempIntercept14TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 38);
        }

        public bool ReadTempIntercept15(object args)
        {
            return QueueMessage(args, ReadTempIntercept15TransmitHandler);
        }

        private bool ReadTempIntercept15TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 39);
        }

        public bool ReadTempIntercept16(object args)
        {
            return QueueMessage(args, ReadTempIntercept16TransmitHandler);
        }

        private bool ReadTempIntercept16TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 40);
        }

        public bool ReadTempIntercept17(object args)
        {
            return QueueMessage(args, ReadTempIntercept17TransmitHandler);
        }

        private bool ReadTempIntercept17TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 41);
        }

        public bool ReadTempIntercept18(object args)
        {
            return QueueMessage(args, ReadTempIntercept18TransmitHandler);
        }

        private bool ReadTempIntercept18TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 42);
        }

        public bool ReadTempIntercept19(object args)
        {
            return QueueMessage(args, ReadTempIntercept19TransmitHandler);
        }

        private bool ReadTempIntercept19TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 43);
        }

        public bool ReadTempIntercept20(object args)
        {
            return QueueMessage(args, ReadTempIntercept20TransmitHandler);
        }

        private bool ReadTempIntercept20TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 44);
        }

        public bool ReadTempIntercept21(object args)
        {
            return QueueMessage(args, ReadTempIntercept21TransmitHandler);
        }

        private bool ReadTempIntercept21TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 45);
        }

        public bool ReadTempIntercept22(object args)
        {
            return QueueMessage(args, ReadTempIntercept22TransmitHandler);
        }

        private bool ReadTempIntercept22TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 46);
        }

        public bool ReadTempIntercept23(object args)
        {
            return QueueMessage(args, ReadTempIntercept23TransmitHandler);
        }

        private bool ReadTempIntercept23TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 47);
        }

        public bool ReadTempIntercept24(object args)
        {
            return QueueMessage(args, ReadTempIntercept24TransmitHandler);
        }

        private bool ReadTempIntercept24TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 48);
        }

        public bool ReadTempIntercept25(object args)
        {
            return QueueMessage(args, ReadTempIntercept25TransmitHandler);
        }

        private bool ReadTempIntercept25TransmitHandler(object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 49);
        }

        /// <summary>
        /// CMD_GET_TEMP_CORRECTION_FACTORS returns pairs in sensor order, intercept then slope:
        /// "a0:s0:a1:s1:...".
        /// </summary>
        private bool ReadTempCorrectionTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            DataField curField;
            uint interceptIdx = 0;
            uint slopeIdx = 0;
            uint curValue = 0;

            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_TEMP_CORRECTION_FACTORS, RESP_BYTES);

            float[] value = DecodeMultipleValue(args, frame);

            if (null != value)
            {
                for (int idx = 0; idx < value.Length; idx++)
                {
                    // Each factor is scaled by one million: "1.5" becomes 1500000.
                    args.Value = (uint)(value[idx] * TEMP_CORRECT_PRECISION);
                    // Even positions are intercepts for sensor idx/2, matched against indices 25
                    // and up. A reply of "1.5:0.25" with index 25 selects 1500000, and with index
                    // 0 selects 250000.
                    if (0 == idx % 2)
                    {
                        // This is an intercept
                        if ((idx >> 1) + 25 == index)
                        {
                            curValue = args.Value;
                        }
                        // Separate counters walk TEMP_INT_1.. and TEMP_SLP_1.., so the n-th pair
                        // fills the n-th intercept and slope fields.
                        curField = (DataField)((int)DataField.TEMP_INT_1 + interceptIdx++);
                    }
                    else
                    {
                        // This is a slope
                        if ((idx >> 1) == index)
                        {
                            curValue = args.Value;
                        }
                        curField = (DataField)((int)DataField.TEMP_SLP_1 + slopeIdx++);
                    }
                    retVal = DatabaseInsert(curField, args);
                }

                // Value is left at the factor picked by index, or at 0 when the reply was too
                // short. The return value follows the last insert.
                args.Value = curValue;
            }

            return retVal;
        }

        public bool WriteTemperatureUnits(object args)
        {
            bool retVal = false;
            uint value = 0;
            uint possibleVal = ((DDADeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.LEN_UNIT;

            // The control code carries both units, so LEN_UNIT must be selectable first; without
            // it nothing is sent.
            if (Data.Select(ref dbArgs))
            {

                // The inverse of the read mapping: a caller value of 0 sends digit 1, and any
                // other value sends 0.
                value = 0 != possibleVal ? 0u : 1u;

                // The stored length unit is converted back to the device digit with the same 0↔4
                // swap used on read.
                if (0 == dbArgs.value)
                {
                    dbArgs.value = 4;
                }
                else if (4 == dbArgs.value)
                {
                    dbArgs.value = 0;
                }

                ((DDADeviceArgs)args).Value = value;

                // A caller unit of 1 with a stored LEN_UNIT of 0 gives "00040".
                string text = "00" +
                            ((byte)(((DDADeviceArgs)args).Value)).ToString() +
                            "0" +
                            ((byte)dbArgs.value).ToString() +
                            "0";

                retVal = WriteParameter((byte)DeviceAddress, text, DDARegister.CMD_SET_FIRMWARE_CONTROL_CODE, DataField.TEMP_UNIT, (DDADeviceArgs)args);

                if (retVal)
                {
                    ((DDADeviceArgs)args).Value = possibleVal;
                    DatabaseInsert(DataField.TEMP_UNIT, (DDADeviceArgs)args);
                }
            }

            return retVal;
        }

        public bool WriteNumberSensors(object args)
        {
            bool retVal = false;
            uint value = ((DDADeviceArgs)args).Value;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = DataField.NUM_FLOATS;

            // The device register takes both counts at once, so the stored float count is sent
            // with the new sensor count: 2 floats and 10 sensors give "2:10".
            if (Data.Select(ref dataBaseArgs))
            {

                retVal = WriteDoubleParameter((byte)DeviceAddress, (float)dataBaseArgs.value, (float)value, DDARegister.CMD_SET_NUMRTD_AND_FLOATS, DataField.NUM_TEMPS, (DDADeviceArgs)args);

                if (retVal)
                {
                    ((DDADeviceArgs)args).Value = value;
                    // Only NUM_TEMPS is updated in the store; NUM_FLOATS stays as it was.
                    DatabaseInsert(DataField.NUM_TEMPS, (DDADeviceArgs)args);
                }
            }

            return retVal;
        }

        public bool WriteNumberTempAvgs(object args)
        {
            // Sent as single decimal text. NUM_TEMP_AVGS is also the first element of the
            // temperature-settings register.
            bool retVal = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_NUM_TEMPERATURE_AVERAGES, DataField.NUM_TEMP_AVGS, (DDADeviceArgs)args);
            if (retVal)
            {
                DatabaseInsert(DataField.NUM_TEMP_AVGS, (DDADeviceArgs)args);
            }

            return retVal;
        }

        public bool WriteTempSubmergedDelta(object args)
        {
            bool retVal = false;
            uint value1 = 0;
            uint value2 = 0;
            uint value3 = ((DDADeviceArgs)args).Value;

            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = DataField.NUM_TEMP_AVGS;

            // Both stored siblings must be selectable, averages and then I2C delay, before
            // anything is sent.
            if (Data.Select(ref dataBaseArgs))
            {
                value1 = dataBaseArgs.value;

                dataBaseArgs.field = DataField.TEMP_I2C_DELAY;

                if (Data.Select(ref dataBaseArgs))
                {

                    value2 = dataBaseArgs.value;

                    // The argument order puts the new delta in the middle, matching the read
                    // order: averages 8, delta 3 and delay 50 give "8:3:50".
                    retVal = WriteTripleParameter((byte)DeviceAddress, (float)value1, (float)value3, (float)value2, DDARegister.CMD_SET_TEMP_SETTINGS, DataField.TEMP_SUB_DELTA, (DDADeviceArgs)args);
                    if (retVal)
                    {
                        ((DDADeviceArgs)args).Value = value3;
                        DatabaseInsert(DataField.TEMP_SUB_DELTA, (DDADeviceArgs)args);
                    }
                }
            }

            return retVal;
        }

        public bool WriteTempPosition1(object args)
        {
            // The position wrappers pass indices 0–24 for sensors 1–25 to one shared write.
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool WriteTempPosition2(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool WriteTempPosition3(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool WriteTempPosition4(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool WriteTempPosition5(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool WriteTempPosition6(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool WriteTempPosition7(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool WriteTempPosition8(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool WriteTempPosition9(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool WriteTempPosition10(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool WriteTempPosition11(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool WriteTempPosition12(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool WriteTempPosition13(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool WriteTempPosition14(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool WriteTempPosition15(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool WriteTempPosition16(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool WriteTempPosition17(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool WriteTempPosition18(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 17);
        }

        public bool WriteTempPosition19(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool WriteTempPosition20(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool WriteTempPosition21(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool WriteTempPosition22(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool WriteTempPosition23(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool WriteTempPosition24(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool WriteTempPosition25(object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 24);
        }

        private bool WriteTempPositionTransmitHandler(DDADeviceArgs args, byte index)
        {
            // Sends the one-based sensor number and the position in thousandths: index 0 with
            // Value 2345 gives "1:2.345". Unlike the slope and intercept writes, this path does
            // not update the local store itself.
            return WriteDoubleParameter((byte)DeviceAddress, (float)(index + 1), (float)args.Value / TEMP_POS_PRECISION, DDARegister.CMD_SET_RTD_POSITIONS, (DataField)((int)DataField.TEMP_POS_1 + index), args);
        }

        public bool WriteTempSlope1(object args)
        {
            // The slope wrappers pass indices 0–24 for sensors 1–25.
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool WriteTempSlope2(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool WriteTempSlope3(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool WriteTempSlope4(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool WriteTempSlope5(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool WriteTempSlope6(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool WriteTempSlope7(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool WriteTempSlope8(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool WriteTempSlope9(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool WriteTempSlope10(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool WriteTempSlope11(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool WriteTempSlope12(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool WriteTempSlope13(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool WriteTempSlope14(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool WriteTempSlope15(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool WriteTempSlope16(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool WriteTempSlope17(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool WriteTempSlope18(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 17);
        }

        public bool WriteTempSlope19(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool WriteTempSlope20(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool WriteTempSlope21(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool WriteTempSlope22(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool WriteTempSlope23(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool WriteTempSlope24(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool WriteTempSlope25(object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 24);
        }

        /// <summary>
        /// The device sets a sensor's intercept and slope together, so the stored intercept for the
        /// same sensor is sent alongside the new slope.
        /// </summary>
        private bool WriteTempSlopeTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint value1 = 0;
            uint value2 = args.Value;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = (DataField)((int)DataField.TEMP_INT_1 + index);

            // If the matching intercept can't be selected, nothing is sent and false is returned
            // without a notification.
            if (Data.Select(ref dataBaseArgs))
            {
                value1 = dataBaseArgs.value;

                // The order is sensor, intercept, slope: index 0 with a stored intercept of
                // 1500000 and Value 250000 gives "1:1.5:0.25".
                retVal = WriteTripleParameter((byte)DeviceAddress, (float)index + 1, (float)value1 / TEMP_CORRECT_PRECISION, (float)value2 / TEMP_CORRECT_PRECISION, DDARegister.CMD_SET_TEMP_CORRECTION_FACTOR, (DataField)((int)DataField.TEMP_SLP_1 + index), args);
                if (retVal)
                {
                    args.Value = value2;
                    // Only the slope field is updated; the intercept that was sent is left as
                    // stored.
                    DatabaseInsert((DataField)((int)DataField.TEMP_SLP_1 + index), args);
                }
            }
            return retVal;
        }

        public bool WriteTempIntercept1(object args)
        {
            // The intercept wrappers pass indices 0–24. Their handler is separate from the read
            // side's 25–49 numbering.
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 0);
        }

        public bool WriteTempIntercept2(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 1);
        }

        public bool WriteTempIntercept3(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 2);
        }

        public bool WriteTempIntercept4(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 3);
        }

        public bool WriteTempIntercept5(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 4);
        }

        public bool WriteTempIntercept6(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 5);
        }

        public bool WriteTempIntercept7(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 6);
        }

        public bool WriteTempIntercept8(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 7);
        }

        public bool WriteTempIntercept9(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 8);
        }

        public bool WriteTempIntercept10(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 9);
        }

        public bool WriteTempIntercept11(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 10);
        }

        public bool WriteTempIntercept12(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 11);
        }

        public bool WriteTempIntercept13(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 12);
        }

        public bool WriteTempIntercept14(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 13);
        }

        public bool WriteTempIntercept15(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 14);
        }

        public bool WriteTempIntercept16(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 15);
        }

        public bool WriteTempIntercept17(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 16);
        }

        public bool WriteTempIntercept18(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 17);
        }

        public bool WriteTempIntercept19(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 18);
        }

        public bool WriteTempIntercept20(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 19);
        }

        public bool WriteTempIntercept21(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 20);
        }

        public bool WriteTempIntercept22(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 21);
        }

        public bool WriteTempIntercept23(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 22);
        }

        public bool WriteTempIntercept24(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 23);
        }

        public bool WriteTempIntercept25(object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 24);
        }

        /// <summary>
        /// Mirrors the slope write: the stored slope for the same sensor is sent alongside the new
        /// intercept.
        /// </summary>
        private bool WriteTempInterceptTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool retVal = false;
            uint value1 = 0;
            uint value2 = args.Value;
            DataBaseArgs dataBaseArgs = new DataBaseArgs();

            dataBaseArgs.field = (DataField)((int)DataField.TEMP_SLP_1 + index);

            if (Data.Select(ref dataBaseArgs))
            {
                value1 = dataBaseArgs.value;

                // Intercept comes before slope here too: index 2 with Value 500000 and a stored
                // slope of 1000000 gives "3:0.5:1".
                retVal = WriteTripleParameter((byte)DeviceAddress, (float)index + 1, (float)value2 / TEMP_CORRECT_PRECISION, (float)value1 / TEMP_CORRECT_PRECISION, DDARegister.CMD_SET_TEMP_CORRECTION_FACTOR, (DataField)((int)DataField.TEMP_INT_1 + index), args);
                if (retVal)
                {
                    args.Value = value2;
                    DatabaseInsert((DataField)((int)DataField.TEMP_INT_1 + index), args);
                }
            }

            return retVal;
        }

        public bool ReadFaults(object args)
        {
            return QueueMessage(args, ReadFaultsTransmitHandler);
        }

        private bool ReadFaultsTransmitHandler(object args)
        {
            byte[] frame = ((DDAAdapter)Adapter).ReadRegister((byte)DeviceAddress, DDARegister.CMD_GET_FAULT_FLAGS, RESP_BYTES);

            // Fault flags are parsed as a number and stored unscaled, truncated to a whole number.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.FAULTS, 1, frame);
        }
        #endregion

        #region User Defined

        /// <summary>
        /// Defines the Starting point of the device, reads a predefined
        /// amount of commands to start the device, decides if it is a temperature sensor or not
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="type"></param>
        /// <param name="mags"></param>
        /// <param name="sensors"></param>
        /// <param name="IsVolume"></param>
        /// <param name="IsTemp"></param>
        public void StartDevice(Frequency freq, SettingsType type, byte mags, byte sensors, Boolean IsVolume, Boolean IsTemp)
        {
            // The store is cleared first, then the settings group for the chosen type is queued
            // ahead of the common reads below.
            Clear();
            StartSettings(type);

            // Every read below is queued with the caller's frequency, each with its own args, so
            // results don't overwrite each other.
            ReadConfiguration(new DDADeviceArgs(freq));
            ReadTriggerLevel0(new DDADeviceArgs(freq));
            ReadOffset0(new DDADeviceArgs(freq));
            ReadFaults(new DDADeviceArgs(freq));
            ReadProduct(new DDADeviceArgs(freq));
            ReadInterface(new DDADeviceArgs(freq));
            ReadRoof(new DDADeviceArgs(freq));
            ReadLengthUnits(new DDADeviceArgs(freq));
            ReadNumberSensors(new DDADeviceArgs(freq));
            // Temperature reads are added only for temperature gauges. The per-sensor read, which
            // stores all sensors, is queued only when at least one sensor is expected.
            if (IsTemp)
            {
                ReadTemperatureAverage(new DDADeviceArgs(freq));
                if (0 < sensors)
                {
                    ReadTemperature1(new DDADeviceArgs(freq));
                }
            }
        }

        /// <summary>
        /// Starts the parameters for calibration
        /// </summary>
        /// <param name="type"></param>
        public void StartSettings(SettingsType type)
        {
            // Each settings type queues its group of reads at the 20 ms frequency. A type without
            // a case queues nothing here.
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
            }
        }

        public void StartConfigSettings()
        {
            // Configuration settings need only the configuration read.
            ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        public void StartLevelSettings()
        {
            // Level settings need the configuration, the offsets and the units from the control
            // code.
            ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset0(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadLengthUnits(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        public void StartTempSettings()
        {
            // Temperature settings need sensor counts, units and the temperature-settings group.
            // The submerged-delta read also refreshes averages and I2C delay.
            ReadNumberSensors(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTemperatureUnits(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTempSubmergedDelta(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        public void StartSignalSettings()
        {
            // Signal settings queue every signal-related parameter, each with its own args.
            ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGradient(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGain(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadSaraBlanking(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadMagnetBlanking(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadBlankingReference(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadThresholdDelta(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadThresholdPercentage(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadMinTrigger(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        public void StartVolumeSettings()
        {
        }

        public bool WriteCRC(object args)
        {
            // The value is sent as decimal text to the EEPROM-reset register; ExitProgramMode
            // calls this before leaving program mode.
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_EEPROM_RESET, DataField.CRC, (DDADeviceArgs)args);
        }

        public bool WriteBackup(object args)
        {
            // Backup, default, reboot and restore each send Value as text to their own register
            // and do not update the store.
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_BACKUP, DataField.BACKUP, (DDADeviceArgs)args);
        }

        public bool WriteDefault(object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_DEFAULT_RESET, DataField.DEFAULT, (DDADeviceArgs)args);
        }

        public bool WriteReboot(object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_REBOOT, DataField.REBOOT, (DDADeviceArgs)args);
        }

        public bool WriteRestore(object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_FACTORY_RESET, DataField.RESTORE, (DDADeviceArgs)args);
        }

        public bool WriteGaugeType(object args)
        {
            // Gauge type is sent the same way, with the CRC field passed along for status
            // handling.
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_GAUGE_TYPE, DataField.CRC, (DDADeviceArgs)args);
        }
        #endregion

        #region Private

        /// <summary>
        /// Like DatabaseInsert, except that a good status goes through UpdateConfiguration. Both
        /// outcomes set CommandStatus and notify once.
        /// </summary>
        private bool ConfigurationInsert(DDADeviceArgs args)
        {
            bool retVal = false;

            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                Data.UpdateConfiguration(args.Value, DataStatus.Valid, args.Time);

                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();
                retVal = true;
            }
            else
            {
                Data.UpdateStatus(DataField.CONFIGURATION, DataStatus.InValid);

                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return retVal;
        }

        /// <summary>
        /// The single point where reads reach the store. DDA_ERR_NONE stores value, Valid and time;
        /// any other status only marks the field InValid. Either way the caller is notified, and
        /// multi-value reads notify once per element stored.
        /// </summary>
        private bool DatabaseInsert(DataField field, DDADeviceArgs args)
        {
            bool retVal = false;

            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                Data.Update(field, args.Value, DataStatus.Valid, args.Time);

                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();
                retVal = true;
            }
            else
            {
                Data.UpdateStatus(field, DataStatus.InValid);

                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return retVal;
        }

        /// <summary>
        /// The handler is not run here; it is wrapped with the args in a DeviceTableEntry and
        /// inserted into Table. When not initialized, nothing is queued and false is returned.
        /// </summary>
        private bool QueueMessage(object args, DeviceTableEntry.TransmitHandler handle)
        {
            bool retVal = false;

            if (IsInitialized)
            {

                DeviceTableEntry entry = new DeviceTableEntry((BaseDeviceArgs)args, handle);
                Table.Insert(entry);
                retVal = true;
            }

            return retVal;
        }

        private bool WriteSingleParameter(byte address, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // The uint is sent as plain decimal text, so 37 goes out as "37".
            return WriteParameter(address, args.Value.ToString(), reg, field, args);

        }

        private bool WriteDoubleParameter(byte address, float value1, float value2, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // Two numbers joined by ':': 1 and 12.345 give "1:12.345", using the current culture's
            // float formatting.
            string text = value1.ToString() + ':' + value2.ToString();

            return WriteParameter(address, text, reg, field, args);

        }

        private bool WriteTripleParameter(byte address, float value1, float value2, float value3, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // Three numbers joined by ':', in the order given.
            string text = value1.ToString() + ':' + value2.ToString() + ':' + value3.ToString();

            return WriteParameter(address, text, reg, field, args);

        }

        private bool WriteParameter(byte address, string strValue, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            bool retVal = false;
            // Up to ten attempts are made per write, stopping at the first acknowledged one.
            byte retries = 10;
            // The text is sent as UTF-8 bytes; WriteRegister receives the buffer by reference.
            byte[] value = System.Text.Encoding.UTF8.GetBytes(strValue);
            // When not initialized, nothing is sent, Status and CommandStatus are left as they
            // were, no notification fires and false is returned.
            if (IsInitialized)
            {
                // Status is forced to NACK so the loop always makes at least one attempt.
                args.Status = DDAStatus.DDA_ERR_NACK;
                while (DDAStatus.DDA_ERR_NONE != args.Status && 0 < retries)
                {
                    args.Status = ((DDAAdapter)Adapter).WriteRegister(address, reg, RESP_BYTES, ref value);

                    // A failed attempt marks CommandStatus InValid, except for LAST_FIELD writes,
                    // which stay Valid. Every acknowledged attempt sets Valid.
                    if (DDAStatus.DDA_ERR_NONE != args.Status && DataField.LAST_FIELD != field)
                    {
                        args.CommandStatus = DataStatus.InValid;
                    }
                    else
                    {
                        args.CommandStatus = DataStatus.Valid;
                    }

                    retries--;
                }
                // The caller is notified once, after the last attempt, with the final Status and
                // CommandStatus.
                args.NotifyTransmitComplete();
                // True only when the last attempt returned DDA_ERR_NONE. Ten NACKs leave false
                // with Status holding the last error.
                retVal = (DDAStatus.DDA_ERR_NONE == args.Status);
            }

            return retVal;
        }

        /// <summary>
        /// Decodes the single value from the read frame.
        /// Used for the DDA since the data is only a single value.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <returns></returns>
        private bool DecodeSingleValue(DDADeviceArgs args, DataField field, float precision, byte[] frame)
        {
            // Parses the reply as one float, scales it by precision and stores it under field. On
            // success it returns DatabaseInsert's result.
            bool retVal = false;
            float retValue = 0;

            if (null == frame)
            {
                // A missing frame only sets Status; there is no store update or notification.
                args.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                string text = System.Text.Encoding.UTF8.GetString(frame).ToString();
                // Text that doesn't parse as a float is treated like a NACK, with nothing stored
                // and no notification.
                if (float.TryParse(text, out retValue))
                {
                    // The scaled value is truncated by the uint cast: "2.5" at precision 100 gives
                    // 250.
                    args.Value = (uint)(retValue * precision);
                    args.Status = DDAStatus.DDA_ERR_NONE;
                    retVal = DatabaseInsert(field, args);
                }
                else
                {
                    args.Status = DDAStatus.DDA_ERR_NACK;
                }
            }

            return retVal;
        }

        private float[] DecodeMultipleValue(DDADeviceArgs args, byte[] frame)
        {
            uint index = 0;
            float[] retVal = null;
            if (null == frame)
            {
                args.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                string text = System.Text.Encoding.UTF8.GetString(frame).ToString();
                // Splitting on ':' gives one element per field: "100:200" gives two, and an empty
                // reply gives a single empty element.
                string[] values = text.Split(':');

                retVal = new float[values.Length];

                foreach (string val in values)
                {
                    // An element that fails to parse is left as 0 rather than rejected, so "1:x:3"
                    // decodes to 1, 0, 3.
                    float.TryParse(val, out retVal[index++]);
                }
                // Any non-null frame is reported as DDA_ERR_NONE, whatever its content.
                args.Status = DDAStatus.DDA_ERR_NONE;
            }

            return retVal;
        }

        private char ConvertGainToChar(byte gain)
        {
            char retVal = '0';
            // Gain bands map to one character each: up to 5 gives '0', 6–16 gives '1', and then
            // each 16-wide band steps up one, through 'F' for 225–240 and 'G' above that. For
            // example, 40 gives '3'.
            if (gain <= 5)
            {
                retVal = '0';
            }
            else if (gain <= 16)
            {
                retVal = '1';
            }
            else if (gain <= 32)
            {
                retVal = '2';
            }
            else if (gain <= 48)
            {
                retVal = '3';
            }
            else if (gain <= 64)
            {
                retVal = '4';
            }
            else if (gain <= 80)
            {
                retVal = '5';
            }
            else if (gain <= 96)
            {
                retVal = '6';
            }
            else if (gain <= 112)
            {
                retVal = '7';
            }
            else if (gain <= 128)
            {
                retVal = '8';
            }
            else if (gain <= 144)
            {
                retVal = '9';
            }
            else if (gain <= 160)
            {
                retVal = 'A';
            }
            else if (gain <= 176)
            {
                retVal = 'B';
            }
            else if (gain <= 192)
            {
                retVal = 'C';
            }
            else if (gain <= 208)
            {
                retVal = 'D';
            }
            else if (gain <= 224)
            {
                retVal = 'E';
            }
            else if (gain <= 240)
            {
                retVal = 'F';
            }
            else
            {
                retVal = 'G';
            }

            return retVal;
        }

        private byte ConvertCharToGain(char gain)
        {
            // Each known character returns the top of its band in ConvertGainToChar, so '3' gives
            // 48, and 48 maps back to '3'.
            byte retVal = 0xFF;

            if ('0' == gain)
            {
                retVal = 5;
            }
            else if ('1' == gain)
            {
                retVal = 16;
            }
            else if ('2' == gain)
            {
                retVal = 32;
            }
            else if ('3' == gain)
            {
                retVal = 48;
            }
            else if ('4' == gain)
            {
                retVal = 64;
            }
            else if ('5' == gain)
            {
                retVal = 80;
            }
            else if ('6' == gain)
            {
                retVal = 96;
            }
            else if ('7' == gain)
            {
                retVal = 112;
            }
            else if ('8' == gain)
            {
                retVal = 128;
            }
            else if ('9' == gain)
            {
                retVal = 144;
            }
            else if ('A' == gain)
            {
                retVal = 160;
            }
            else if ('B' == gain)
            {
                retVal = 176;
            }
            else if ('C' == gain)
            {
                retVal = 192;
            }
            else if ('D' == gain)
            {
                retVal = 208;
            }
            else if ('E' == gain)
            {
                retVal = 224;
            }
            else if ('F' == gain)
            {
                retVal = 240;
            }
            else
            {
                // Any other character, including 'G', gives 255.
                retVal = 255;
            }

            return retVal;
        }
        #endregion
    }
}
