/*
 * Drives one addressed gauge on a serial port through a DDAAdapter, keeping the shared Data store
 * in step with the device. Public ReadX methods only queue a DeviceTableEntry that pairs the
 * caller's args with a private TransmitHandler. That handler sends a register read, parses the
 * text reply and writes the scaled values into the database through DatabaseInsert. WriteX methods
 * talk to the port at once through WriteParameter, which retries up to ten times, and most then
 * cache the written value. A reply is either one number (DecodeSingleValue) or a colon-separated
 * list (DecodeMultipleValue) that fills several consecutive fields, with decimals turned into
 * unsigned integers by the PRECISION constants. Writes that change one member of such a list
 * rebuild the whole list from cached values, so the matching reads must have filled the database
 * first, and Initialize must succeed before QueueMessage or WriteParameter will do any work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Security;
using System.IO.Ports;
using Protocol.Enumerations;
using Protocol.Device.Base;
using Protocol.Interface;
namespace Protocol.Device
{
    /// <summary>
    /// Builds the configuration, position, temperature, fault and memory operations on BaseDevice.
    /// The methods here rely on its DeviceAddress, Adapter, Data, Table and IsInitialized members.
    /// Every Object args parameter is cast to DDADeviceArgs, so callers must pass that type or the
    /// cast throws.
    /// </summary>
    public class USTDDevice : BaseDevice, IConfiguration, IPosition, ITemperature, IFault, IMemory
    {
        #region Constructors
        /// <summary>
        /// No device I/O happens here; the port is opened only by Initialize.
        /// </summary>
        public USTDDevice(DataBase data) : base(data) { }
        #endregion

        #region Public Methods
        #region Initialize
        /// <summary>
        /// Opens the port and starts the device only on the first call. A later call skips straight
        /// to returning the current IsInitialized, so the port and address passed then are ignored.
        /// Returns false if the port could not be opened, and in that case no processing or
        /// heartbeat is started.
        /// </summary>
        public override bool Initialize(String port, int address)
        {
            DDADeviceArgs args = new DDADeviceArgs();

            if (false == IsInitialized)
            {
                DeviceAddress = address;
                // A new adapter is created on each first-time initialization. Every handler below
                // casts Adapter back to DDAAdapter, so it must stay that type.
                Adapter = new Protocol.Adapter.DDAAdapter();
                IsInitialized = Adapter.OpenComm(port);
                // The database is prepared whether or not the port opened.
                InitializeDatabase();

                if (true == IsInitialized)
                {
                    // Processing is started before the heartbeat is queued. The heartbeat is a
                    // configuration read with a one-second cycle frequency, and its reply
                    // refreshes the CONFIGURATION field that IsAlive inspects.
                    StartProcess();
                    args.Freq = Frequency.FREQ_1S_CYCLE;
                    StartHeartBeat(args);
                }
            }
            // The result tells only whether the port is open. No register has been read yet at
            // this point.
            return IsInitialized;
        }
        /// <summary>
        /// Stops processing first and then closes the port. The device is left uninitialized, so
        /// QueueMessage and WriteParameter refuse further work until Initialize runs again.
        /// </summary>
        public override void DeInitialize()
        {
            StopProcess();
            Adapter.CloseComm();
            IsInitialized = false;
        }
        /// <summary>
        /// With kill set, only IsRunning is cleared and StopProcess is not called. The port is
        /// closed and the device marked uninitialized in both cases.
        /// </summary>
        public override void DeInitialize(bool kill = false)
        {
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
        /// Returns a fresh DDADeviceArgs, the argument type that every handler in this class casts
        /// its Object parameter to.
        /// </summary>
        public override Protocol.Device.Base.BaseDeviceArgs GetArgs()
        {
            return new DDADeviceArgs();
        }
        /// <summary>
        /// Reads the whole device state in one pass on the calling thread. Processing is stopped,
        /// each TransmitHandler is called directly instead of being queued, and processing is
        /// restarted at the end.
        /// </summary>
        public override void LearnDevice()
        {
            // One args object is shared by every read below, so each handler overwrites its Value
            // and Status in turn. After the call only the last reply is left in it, while the
            // database keeps every field.
            DDADeviceArgs args = new DDADeviceArgs(Frequency.FREQ_0_CYCLE, null);
            StopProcess();
            ReadSWRevisionTransmitHandler(args);
            ReadHWRevisionTransmitHandler(args);
            ReadSerialNumberTransmitHandler(args);
            ReadConfigurationTransmitHandler(args);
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
            // These four calls, and ReadTemperatureUnits further down, go to the public queuing
            // methods rather than to handlers. With processing stopped they are only placed in the
            // table here, carrying the same shared args.
            ReadPositionDelta0(args);
            ReadPositionDelta1(args);
            ReadPositionDelta2(args);
            ReadNumberReadings(args);
            ReadProductTransmitHandler(args);
            ReadInterfaceTransmitHandler(args);
            ReadRoofTransmitHandler(args);
            ReadLengthUnitsTransmitHandler(args);
            ReadTemperature1TransmitHandler(args);
            ReadTemperatureAverageTransmitHandler(args);
            ReadNumberTempAvgsTransmitHandler(args);
            ReadTempSubmergedDeltaTransmitHandler(args);
            ReadTemperatureUnits(args);
            ReadTempPosition1TransmitHandler(args);
            ReadFaultsTransmitHandler(args);
            // Processing is restarted even if any read above failed, because the handlers report
            // failure only through return values, which are ignored here.
            StartProcess();
        }
        #endregion

        #region IDevice Methods
        /// <summary>
        /// Blocks for five seconds and then treats the device as alive only if the cached
        /// CONFIGURATION field can be fetched and is non-zero. It sends nothing itself and depends
        /// on the heartbeat, or another configuration read, having refreshed that field.
        /// </summary>
        public override bool IsAlive()
        {
            Thread.Sleep((int)uint.Parse("5000"));
            bool IsAlive = false;
            uint config = 0;
            if (GetField(DataField.CONFIGURATION, ref config))
            {
                // A zero configuration counts as not alive. Because
                // ReadConfigurationTransmitHandler clears bit 4, a reply of 16 is cached as 0 and
                // reads as not alive here.
                if (config != 0)
                {
                    IsAlive = true;
                }
            }
            return IsAlive;
        }
        /// <summary>
        /// The heartbeat is a configuration read queued with the caller's args, so its repeat
        /// behaviour is set by the Freq in those args. Initialize passes a one-second frequency.
        /// </summary>
        public override bool StartHeartBeat(Object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }
        /// <summary>
        /// Sends a fixed numeric key to the program-mode register with zero-cycle args. Success is
        /// judged from the status left in args after the write.
        /// </summary>
        public override bool EnterProgramMode()
        {
            bool IsSuccessful = false;
            DDADeviceArgs args = new DDADeviceArgs();
            // The key is sent as its decimal text, because WriteSingleParameter formats Value with
            // ToString.
            args.Value = uint.Parse("1196380752");
            args.Freq = Frequency.FREQ_0_CYCLE;
            this.WriteProgramMode(args);
            // WriteParameter updates Status on every attempt, so DDA_ERR_NONE here means one of
            // its tries was acknowledged.
            if(DDAStatus.DDA_ERR_NONE == args.Status)
            {
                IsSuccessful = true;
            }
            return IsSuccessful;                        
        }
        /// <summary>
        /// Same sequence as EnterProgramMode, but a different key value is sent to the same
        /// program-mode register.
        /// </summary>
        public override bool EnterFactoryMode()
        {
            bool IsSuccessful = false;
            DDADeviceArgs args = new DDADeviceArgs();
            args.Value = uint.Parse("559109197");
            args.Freq = Frequency.FREQ_0_CYCLE;
            this.WriteFactoryMode(args);
            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                IsSuccessful = true;
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Leaving program mode takes two writes in order. The CRC command goes first and its
        /// outcome is not checked; then a zero goes to the program-mode register, and only that
        /// second write decides the result.
        /// </summary>
        public override bool ExitProgramMode()
        {
            bool IsSuccessful = false;
            {
                DDADeviceArgs args = new DDADeviceArgs();
                args.Freq = Frequency.FREQ_0_CYCLE;
                // A separate args object keeps the CRC write's status apart from the status tested
                // below.
                this.WriteCRC(args);
            }
            DDADeviceArgs args2 = new DDADeviceArgs();
            // Zero is sent as the text "0" to the program-mode register.
            args2.Value = 0;
            args2.Freq = Frequency.FREQ_0_CYCLE;
            this.WriteExitProgramMode(args2);
            if (DDAStatus.DDA_ERR_NONE == args2.Status)
            {
                IsSuccessful = true;
            }
            return IsSuccessful;            
        }
       #endregion
        
        #region Device Firmware Setting by Index
        /// <summary>
        /// Every public read follows this pattern. It queues its TransmitHandler with the caller's
        /// args and returns only whether queuing happened; the handler does the register read and
        /// the database update.
        /// </summary>
        public bool ReadSWRevision(Object args)
        {
            return QueueMessage(args, ReadSWRevisionTransmitHandler);
        }
        /// <summary>
        /// Fetches the software revision text and stores it multiplied by 100, so a reply of "3.25"
        /// is cached as 325.
        /// </summary>
        bool ReadSWRevisionTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_SOFTWARE_VERSION, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.SW_REVISION, 100, response);
        }
        public bool ReadHWRevision(Object args)
        {
            return QueueMessage(args, ReadHWRevisionTransmitHandler);
        }
        bool ReadHWRevisionTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_HARDWARE_VERSION, RESP_BYTES);
            // With precision 1 only the integer part is kept: a reply of "4.7" is cached as 4,
            // because the uint cast truncates the float.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.HW_REVISION, 1, response);
        }
        public bool ReadSerialNumber(Object args)
        {
           return QueueMessage(args, ReadSerialNumberTransmitHandler);
        }
        /// <summary>
        /// Takes the serial number from a fixed slice of the reply, not from the whole text. The
        /// other reads parse the entire reply instead.
        /// </summary>
        bool ReadSerialNumberTransmitHandler(Object args)
        {
            uint serialNum = 0;
            bool IsSuccessful = false;
            // The reply must hold at least 33 bytes, because the serial number is read from bytes
            // 25 to 32.
            byte[] serial = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_SERIALNUM_SOFT_VER, RESP_BYTES);
            if (null == serial)
            {
                ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NACK;                
            }
            else if(serial.Length < 33)
            {
                ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {                                
                // Eight bytes from offset 25 are decoded as UTF-8.
                String snr = Encoding.UTF8.GetString(serial, 25, 8).ToString();
                // The text is cut at the first NUL, so a shorter serial padded with zero bytes
                // still parses. For example, "1234" followed by four NUL bytes gives 1234.
                int end = snr.IndexOf('\0');
                if (end >= 0 && end < 8)
                {
                    snr = snr.Substring(0, end);
                }
                // Non-numeric text, or an empty string left when the first byte is NUL, fails
                // uint.TryParse and is handled as a NACK.
                if (uint.TryParse(snr, out serialNum))
                {
                    ((DDADeviceArgs)args).Value = serialNum;
                    ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NONE;
                    // On a good parse the serial is cached as valid through the normal
                    // DatabaseInsert path.
                    IsSuccessful = DatabaseInsert(DataField.SERIAL_NUM, (DDADeviceArgs)args);
                }
                else
                {
                    ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NACK;
                }
            }
            // On any failure the serial field is still written, as 0 with status DDA_ERR_NONE. The
            // database therefore holds 0 marked valid rather than an invalid entry, and the
            // handler still returns false.
            if (!IsSuccessful)
            {
                ((DDADeviceArgs)args).Status = DDAStatus.DDA_ERR_NONE;
                ((DDADeviceArgs)args).Value = 0;
                DatabaseInsert(DataField.SERIAL_NUM, (DDADeviceArgs)args);
            }
            return IsSuccessful;
            
        }
        public bool ReadConfiguration(Object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }
        /// <summary>
        /// Reads the configuration flags as one number, masks one bit out and caches the result
        /// through ConfigurationInsert instead of DatabaseInsert.
        /// </summary>
        bool ReadConfigurationTransmitHandler(Object args)
        {
            bool IsSuccessful = false;
            
            float value = 0;
            DDADeviceArgs ddaArgs = (DDADeviceArgs)args;
            // A null reply leaves the field untouched and sets NACK, and nothing is notified on
            // that path.
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_CONFIG_FLAGS, RESP_BYTES);
            if (null == response)
            {
                ddaArgs.Status = DDAStatus.DDA_ERR_NACK;                
            }
            else
            {
                // The whole reply is parsed as a float, and float.TryParse follows the current
                // culture's number format.
                String StrValue = Encoding.UTF8.GetString(response).ToString();
                if (float.TryParse(StrValue, out value))
                {
                    // Bit 4 (value 16) is cleared before the value is stored. A reply of "31"
                    // becomes 15, and "16" becomes 0, which IsAlive then treats as not alive.
                    ddaArgs.Value = (uint)value & 0xFFFFFFEF;
                    ddaArgs.Status = DDAStatus.DDA_ERR_NONE;
                    // Configuration goes through Data.UpdateConfiguration rather than the generic
                    // field update.
                    IsSuccessful = ConfigurationInsert(ddaArgs);
                }
                else
                {
                    ddaArgs.Status = DDAStatus.DDA_ERR_NACK;
                }
            }
            return IsSuccessful;
        }
        public bool ReadTriggerLevel0(Object args)
        {
            return QueueMessage(args, ReadTriggerLevel0TransmitHandler);
        }
        /// <summary>
        /// The trigger-level wrappers pass the level index 0 to 3. The reply carries all four
        /// levels, so any one of them refreshes every level field.
        /// </summary>
        bool ReadTriggerLevel0TransmitHandler(Object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadTriggerLevel1(Object args)
        {
            return QueueMessage(args, ReadTriggerLevel1TransmitHandler);
        }
        bool ReadTriggerLevel1TransmitHandler(Object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadTriggerLevel2(Object args)
        {
            return QueueMessage(args, ReadTriggerLevel2TransmitHandler);
        }
        bool ReadTriggerLevel2TransmitHandler(Object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadTriggerLevel3(Object args)
        {
            return QueueMessage(args, ReadTriggerLevel3TransmitHandler);
        }
        bool ReadTriggerLevel3TransmitHandler(Object args)
        {
            return ReadTriggerLevelsTransmitHandler((DDADeviceArgs)args, 3);
        }
        /// <summary>
        /// Reads all four trigger levels from one colon-separated reply and stores them in
        /// TRIG_LVL_0 to TRIG_LVL_3 in order. The level chosen by index is left in args.Value; for
        /// example, "100:200:300:400" with index 2 stores all four and leaves 300 in Value.
        /// </summary>
        private bool ReadTriggerLevelsTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_TRIGGER_LEVELS, RESP_BYTES);
            // A null reply gives null and a NACK status, so nothing is stored and false is
            // returned.
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                // The first level is stored whenever it is present. Each later level is stored
                // only if the insert before it succeeded, so one failed insert stops the rest.
                if (0 < decodeValue.Length)
                {
                    // Levels are stored unscaled, so any fraction in the reply is dropped by the
                    // cast.
                    args.Value = (uint)decodeValue[0];
                    if (0 == index)
                    {
                        value = args.Value;
                    }
                    IsSuccessful = DatabaseInsert(DataField.TRIG_LVL_0, args);
                }
                if (1 < decodeValue.Length)
                {
                    if(IsSuccessful)
                    {
                        args.Value = (uint)decodeValue[1];
                        if (1 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.TRIG_LVL_1, args);
                    }
                }
                if (2 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)decodeValue[2];
                        if (2 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.TRIG_LVL_2, args);
                    }
                }
                if (3 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)decodeValue[3];
                        if (3 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.TRIG_LVL_3, args);
                    }
                }
                // Value is reset to the selected level, because the inserts above overwrote it. If
                // that element was missing or never reached, the caller sees 0.
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadGradient(Object args)
        {
            return QueueMessage(args, ReadGradientTransmitHandler);
        }
        bool ReadGradientTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_GRADIENT, RESP_BYTES);
            // The gradient is cached multiplied by 100000, so "0.5" becomes 50000. WriteGradient
            // divides by the same constant before sending.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.GRADIENT, GRADIENT_PRECISION, response);
        }
        public bool ReadGain(Object args)
        {
            return QueueMessage(args, ReadGainTransmitHandler);
        }
        /// <summary>
        /// Reads the hardware control code and keeps only its gain character.
        /// </summary>
        bool ReadGainTransmitHandler(Object args)
        {
            bool IsSuccessful = false;
            DDADeviceArgs ddaArgs = (DDADeviceArgs)args;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_HWR_CONTROL_CODE, RESP_BYTES);
            if (null == response)
            {
                ddaArgs.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {                
                // Only the first reply byte is used. It is read as a character and mapped by
                // ConvertCharToGain to the upper bound of its gain band, so '3' becomes 48.
                ddaArgs.Value = ConvertCharToGain((Char)response[0]);                
                ddaArgs.Status = DDAStatus.DDA_ERR_NONE;
                IsSuccessful = DatabaseInsert(DataField.SIGNAL_GAIN, ddaArgs);
            }
            return IsSuccessful;
        }
        public bool ReadMinTrigger(Object args)
        {
            return QueueMessage(args, ReadMinTriggerTransmitHandler);
        }
        /// <summary>
        /// The minimum trigger, both blanking values, the blanking reference and both thresholds
        /// are read as single whole numbers with precision 1, so any decimals in the reply are
        /// truncated.
        /// </summary>
        bool ReadMinTriggerTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_MIN_TRIGGER_LEVEL, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.MIN_TRIG, 1, response);
        }
        public bool ReadSaraBlanking(Object args)
        {
            return QueueMessage(args, ReadSaraBlankingTransmitHandler);
        }
        bool ReadSaraBlankingTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_SARA_BLANKING_WINDOW, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.SARA_BLANKING, 1, response);
        }
        public bool ReadMagnetBlanking(Object args)
        {
            return QueueMessage(args, ReadMagnetBlankingTransmitHandler);
        }
        bool ReadMagnetBlankingTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_MAGNET_BLANKING_TIME, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.MAG_BLANKING, 1, response);
        }
        public bool ReadOffset0(Object args)
        {
            return QueueMessage(args, ReadOffset0TransmitHandler);
        }
        /// <summary>
        /// The offset wrappers pass index 0 to 3 into one handler that stores every offset in the
        /// reply.
        /// </summary>
        bool ReadOffset0TransmitHandler(Object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadOffset1(Object args)
        {
            return QueueMessage(args, ReadOffset1TransmitHandler);
        }
        bool ReadOffset1TransmitHandler(Object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadOffset2(Object args)
        {
            return QueueMessage(args, ReadOffset2TransmitHandler);
        }
        bool ReadOffset2TransmitHandler(Object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadOffset3(Object args)
        {
            return QueueMessage(args, ReadOffset3TransmitHandler);
        }
        bool ReadOffset3TransmitHandler(Object args)
        {
            return ReadOffsetTransmitHandler((DDADeviceArgs)args, 3);
        }
        /// <summary>
        /// Uses the same chained layout as the trigger levels, but each offset is multiplied by
        /// OFFSET_PRECISION. For example, "1.25:0:2" stores OFFSET_0 = 1250, OFFSET_1 = 0 and
        /// OFFSET_2 = 2000.
        /// </summary>
        private bool ReadOffsetTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_ZERO_POS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                if (0 < decodeValue.Length)
                {
                    // The float is scaled before the uint cast, so three decimal places survive
                    // and anything finer is truncated.
                    args.Value = (uint)(decodeValue[0] * OFFSET_PRECISION);
                    if (0 == index)
                    {
                        value = args.Value;
                    }
                    IsSuccessful = DatabaseInsert(DataField.OFFSET_0, args);
                }
                if (1 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[1] * OFFSET_PRECISION);
                        if (1 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.OFFSET_1, args);
                    }
                }
                if (2 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[2] * OFFSET_PRECISION);
                        if (2 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.OFFSET_2, args);
                    }
                }
                if (3 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[3] * OFFSET_PRECISION);
                        if (3 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.OFFSET_3, args);
                    }
                }
                // Value ends as the offset chosen by index, or 0 if the reply did not reach that
                // element.
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadPositionDelta0(Object args)
        {
            return QueueMessage(args, ReadPositionDelta0TransmitHandler);
        }
        bool ReadPositionDelta0TransmitHandler(Object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadPositionDelta1(Object args)
        {
            return QueueMessage(args, ReadPositionDelta1TransmitHandler);
        }
        bool ReadPositionDelta1TransmitHandler(Object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadPositionDelta2(Object args)
        {
            return QueueMessage(args, ReadPositionDelta2TransmitHandler);
        }
        bool ReadPositionDelta2TransmitHandler(Object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadPositionDelta3(Object args)
        {
            return QueueMessage(args, ReadPositionDelta3TransmitHandler);
        }
        bool ReadPositionDelta3TransmitHandler(Object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool ReadNumberReadings(Object args)
        {
            return QueueMessage(args, ReadNumberReadingsTransmitHandler);
        }
        bool ReadNumberReadingsTransmitHandler(Object args)
        {
            return ReadPositionDeltaTransmitHandler((DDADeviceArgs)args, 3);
        }
        /// <summary>
        /// Reads the noise-reduction list, whose element 0 is not stored. Element 1 goes to
        /// NUM_READINGS, and elements 2 to 5, multiplied by 10, go to POS_DELTA_0 to POS_DELTA_3.
        /// For example, "1:5:2.5:3:4:6" stores 5, 25, 30, 40 and 60.
        /// </summary>
        private bool ReadPositionDeltaTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_NOISE_REDUCTION_PARAMETERS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                if (1 < decodeValue.Length)
                {
                    args.Value = (uint)decodeValue[1];
                    if (0 == index)
                    {
                        value = args.Value;
                    }
                    IsSuccessful = DatabaseInsert(DataField.NUM_READINGS, args);
                }
                // POS_DELTA_0 is stored without looking at the NUM_READINGS insert, while deltas 1
                // to 3 each need the insert before them to have succeeded.
                if (2 < decodeValue.Length)
                {
                    args.Value = (uint)(decodeValue[2] * DELTA_PRECISION);
                    if (0 == index)
                    {
                        value = args.Value;
                    }
                    IsSuccessful = DatabaseInsert(DataField.POS_DELTA_0, args);
                }
                if (3 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[3] * DELTA_PRECISION);
                        if (1 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.POS_DELTA_1, args);
                    }
                }
                if (4 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[4] * DELTA_PRECISION);
                        if (2 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.POS_DELTA_2, args);
                    }
                }
                if (5 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)(decodeValue[5] * DELTA_PRECISION);
                        if (3 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.POS_DELTA_3, args);
                    }
                }
                // Value ends as the delta chosen by index, or 0 if that element was missing or
                // skipped.
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadBlankingReference(Object args)
        {
            return QueueMessage(args, ReadBlankingReferenceTransmitHandler);
        }
        bool ReadBlankingReferenceTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_BLANKING_REF, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.BLANKING_REF, 1, response);
        }
        public bool ReadThresholdDelta(Object args)
        {
            return QueueMessage(args, ReadThresholdDeltaTransmitHandler);
        }
        bool ReadThresholdDeltaTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_THRESH_DELTA, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.THRESH_DELTA, 1, response);
        }
        public bool ReadThresholdPercentage(Object args)
        {
            return QueueMessage(args, ReadThresholdPercentageTransmitHandler);
        }
        bool ReadThresholdPercentageTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_TRIGGER_PERCENT, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.THRESH_PERCENT, 1, response);
        }
        /// <summary>
        /// Single-value writes share one shape. args.Value is sent as decimal text through
        /// WriteSingleParameter, and only when the device acknowledges is the same Value copied
        /// into the matching database field.
        /// </summary>
        public bool WriteConfiguration(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_CONFIG_FLAGS, DataField.CONFIGURATION, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.CONFIGURATION, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Offsets are cached multiplied by 1000 but sent as decimals with a 1-based slot number in
        /// front. WriteOffset0 with Value 1250 sends "1:1.25" to the zero register.
        /// </summary>
        public bool WriteOffset0(Object args)
        {
            bool IsSuccessful = false;
            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;
            IsSuccessful = WriteDoubleParameter((byte)DeviceAddress, 1, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_0, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.OFFSET_0, (DDADeviceArgs)args);
            }            
            return IsSuccessful;
        }
        public bool WriteOffset1(Object args)
        {
            bool IsSuccessful = false;
            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;
            // WriteOffset1 and WriteOffset2 use slots 2 and 3 of the same register.
            IsSuccessful = WriteDoubleParameter((byte)DeviceAddress, 2, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_1, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.OFFSET_1, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteOffset2(Object args)
        {
            bool IsSuccessful = false;
            float value = (float)((DDADeviceArgs)args).Value / OFFSET_PRECISION;
            IsSuccessful = WriteDoubleParameter((byte)DeviceAddress, 3, value, DDARegister.CMD_SET_ZERO, DataField.OFFSET_2, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.OFFSET_2, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Calibration fetches the magnet number cached under PRODUCT_MAG and calibrates against
        /// it. Nothing is sent if that field cannot be selected.
        /// </summary>
        public bool WriteProductCalibration(Object args)
        {
            bool IsSuccessful = false;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.PRODUCT_MAG;
            if(Data.Select(ref dbArgs))
            {
                IsSuccessful = WriteCalibration(dbArgs.value, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Same as WriteProductCalibration, but with the magnet number cached under INTERFACE_MAG.
        /// </summary>
        public bool WriteInterfaceCalibration(Object args)
        {
            bool IsSuccessful = false;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.INTERFACE_MAG;
            if (Data.Select(ref dbArgs))
            {
                IsSuccessful = WriteCalibration(dbArgs.value, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Same as WriteProductCalibration, but with the magnet number cached under ROOF_MAG.
        /// </summary>
        public bool WriteRoofCalibration(Object args)
        {
            bool IsSuccessful = false;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.ROOF_MAG;
            if (Data.Select(ref dbArgs))
            {
                IsSuccessful = WriteCalibration(dbArgs.value, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Sends "magnet+1:percent" to the calibrate register, with the percent taken as Value
        /// divided by 1000. For example, magnet 0 and Value 50000 send "1:50".
        /// </summary>
        bool WriteCalibration(uint mag, DDADeviceArgs args)
        {
            float pct = (float)args.Value / OFFSET_PRECISION;
            // LAST_FIELD ties no database field to this write, and WriteParameter marks its
            // CommandStatus valid even if the device refuses.
            bool IsSuccessful = WriteDoubleParameter((byte)DeviceAddress, mag + 1, pct, DDARegister.CMD_CALIBRATE, DataField.LAST_FIELD, args);
            // The thread then waits ten seconds whether or not the write succeeded, so every
            // calibration call blocks for at least that long.
            Thread.Sleep((int)uint.Parse("10000"));
            return IsSuccessful;
        }
        public bool WriteGradient(Object args)
        {
            bool IsSuccessful = false;
            // The cached integer gradient is turned back into decimal text, so Value 50000 sends
            // "0.5". Formatting follows the current culture.
            String value = ((float)((DDADeviceArgs)args).Value / GRADIENT_PRECISION).ToString();
            IsSuccessful = WriteParameter((byte)DeviceAddress, value, DDARegister.CMD_SET_GRADIENT, DataField.GRADIENT, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.GRADIENT, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteGain(Object args)
        {
            bool IsSuccessful = false;
            // Gain is sent as one band character followed by five zeros. Value 20 falls in the
            // 17–32 band and sends "200000"; reading it back then gives 32, the band's upper
            // bound. Value is cast to byte first, so numbers above 255 wrap around.
            String value = ConvertGainToChar((byte)((DDADeviceArgs)args).Value) + "00000";
            IsSuccessful = WriteParameter((byte)DeviceAddress, value, DDARegister.CMD_SET_HWR_CONTROL_CODE, DataField.SIGNAL_GAIN, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.SIGNAL_GAIN, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Blanking, reference, minimum-trigger and threshold writes below all follow the
        /// single-value pattern of WriteConfiguration.
        /// </summary>
        public bool WriteSaraBlanking(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_SARA_BLANKING_WINDOW, DataField.SARA_BLANKING, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.SARA_BLANKING, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteMagnetBlanking(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_MAGNET_BLANKING_TIME, DataField.MAG_BLANKING, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.MAG_BLANKING, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteBlankingReference(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_BLANKING_REF, DataField.BLANKING_REF, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.BLANKING_REF, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Changing one trigger level rewrites all four. The new level comes from args, the other
        /// three come from the cached TRIG_LVL_SET fields, and the full list is sent in one
        /// message.
        /// </summary>
        public bool WriteTriggerLevel0(Object args)
        {
            bool IsSuccessful = false;
            uint lvl0 = 0;
            uint lvl1 = 0;
            uint lvl2 = 0;
            uint lvl3 = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            lvl0 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.TRIG_LVL_SET_1;
            // Each Select reassigns IsSuccessful, so the write goes ahead when the last lookup
            // succeeds. A level whose own lookup failed is sent as 0.
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl1 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl2 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl3 = dbArgs.value;
            }            
            if (IsSuccessful)
            {
                // On success only the changed SET field is cached, with the new level from args.
                IsSuccessful = WriteTriggerLevels(lvl0, lvl1, lvl2, lvl3, DataField.TRIG_LVL_SET_0, args);
            }
            return IsSuccessful;
        }
        public bool WriteTriggerLevel1(Object args)
        {
            bool IsSuccessful = false;
            uint lvl0 = 0;
            uint lvl1 = 0;
            uint lvl2 = 0;
            uint lvl3 = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            // WriteTriggerLevel1 to WriteTriggerLevel3 repeat this layout and take a different
            // slot from args each time.
            lvl1 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl0 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl2 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WriteTriggerLevels(lvl0, lvl1, lvl2, lvl3, DataField.TRIG_LVL_SET_1, args);
            }
            return IsSuccessful;
        }
        public bool WriteTriggerLevel2(Object args)
        {
            bool IsSuccessful = false;
            uint lvl0 = 0;
            uint lvl1 = 0;
            uint lvl2 = 0;
            uint lvl3 = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            lvl2 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl0 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl1 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WriteTriggerLevels(lvl0, lvl1, lvl2, lvl3, DataField.TRIG_LVL_SET_2, args);
            }
            return IsSuccessful;
        }
        public bool WriteTriggerLevel3(Object args)
        {
            bool IsSuccessful = false;
            uint lvl0 = 0;
            uint lvl1 = 0;
            uint lvl2 = 0;
            uint lvl3 = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            lvl3 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl0 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl1 = dbArgs.value;
            }
            dbArgs.field = DataField.TRIG_LVL_SET_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                lvl2 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WriteTriggerLevels(lvl0, lvl1, lvl2, lvl3, DataField.TRIG_LVL_SET_3, args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// The levels arrive as uints widened to float and are joined as "a:b:c:d". For example,
        /// 100, 200, 300 and 400 give "100:200:300:400".
        /// </summary>
        private bool WriteTriggerLevels(float value1, float value2, float value3, float value4, DataField field, Object args)
        {
            bool IsSuccessful = false;
            String param = value1.ToString() + ":" + value2.ToString() + ":" + value3.ToString() + ":" + value4.ToString();
            IsSuccessful = WriteParameter((byte)DeviceAddress, param, DDARegister.CMD_SET_TRIGGER_LEVELS, field, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                // The named SET field receives args.Value, not the whole list.
                DatabaseInsert(field, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteMinTrigger(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_MIN_TRIGGER_LEVEL, DataField.MIN_TRIG, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.MIN_TRIG, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteThresholdPercentage(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_TRIGGER_PERCENT, DataField.THRESH_PERCENT, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.THRESH_PERCENT, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool WriteThresholdDelta(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_THRESH_DELTA, DataField.THRESH_DELTA, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.THRESH_DELTA, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// The program-mode, factory-mode and exit-mode writes all target the same register with
        /// LAST_FIELD. Their CommandStatus is therefore valid even on refusal, and nothing is
        /// cached.
        /// </summary>
        public bool WriteProgramMode(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }
        public bool WriteFactoryMode(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }
        public bool WriteExitProgramMode(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_PROGMODE, DataField.LAST_FIELD, (DDADeviceArgs)args);
        }
        /// <summary>
        /// Sends the new address to the device, which is still reached at the current address.
        /// </summary>
        public bool WriteAddress(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_CHANGE_ADDRESS, DataField.ADDRESS, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                // After an acknowledged change, DeviceAddress switches to the new value, so every
                // later read and write goes to that address. The database is not updated.
                DeviceAddress = (byte)((DDADeviceArgs)args).Value;
            }
            return IsSuccessful;

        }
        /// <summary>
        /// The serial number is sent but, unlike most writes, not copied into the database. The
        /// cached value changes only when ReadSerialNumber runs again.
        /// </summary>
        public bool WriteSerialNumber(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_SERIALNUM_SOFTREV, DataField.SERIAL_NUM, (DDADeviceArgs)args);
        }
        /// <summary>
        /// Position-delta writes follow the trigger-level pattern. The changed delta comes from
        /// args, NUM_READINGS and the other three deltas come from the database, and the full
        /// noise-reduction list is sent.
        /// </summary>
        public bool WritePositionDelta0(Object args)
        {
            bool IsSuccessful = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint num = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            delta0 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.NUM_READINGS;
            // As with the trigger levels, each Select reassigns IsSuccessful, so only the last
            // lookup decides whether the list is sent.
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                num = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta1 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta2 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WritePositionDeltas(num, delta0, delta1, delta2, delta3, DataField.POS_DELTA_0, args);
            }
            return IsSuccessful;

        }
        public bool WritePositionDelta1(Object args)
        {
            bool IsSuccessful = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint num = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            delta1 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.NUM_READINGS;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                num = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta0 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta2 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WritePositionDeltas(num, delta0, delta1, delta2, delta3, DataField.POS_DELTA_1, args);
            }
            return IsSuccessful;

        }
        public bool WritePositionDelta2(Object args)
        {
            bool IsSuccessful = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint num = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            delta2 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.NUM_READINGS;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                num = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta0 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta1 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WritePositionDeltas(num, delta0, delta1, delta2, delta3, DataField.POS_DELTA_2, args);
            }
            return IsSuccessful;

        }
        public bool WritePositionDelta3(Object args)
        {
            bool IsSuccessful = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint num = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            delta3 = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.NUM_READINGS;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                num = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta0 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta1 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta2 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WritePositionDeltas(num, delta0, delta1, delta2, delta3, DataField.POS_DELTA_3, args);
            }
            return IsSuccessful;

        }
        /// <summary>
        /// Changing the number of readings also resends all four cached deltas, because they share
        /// one register.
        /// </summary>
        public bool WriteNumberReadings(Object args)
        {
            bool IsSuccessful = false;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;
            uint num = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            num = ((DDADeviceArgs)args).Value;
            dbArgs.field = DataField.POS_DELTA_0;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta0 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_1;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta1 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_2;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta2 = dbArgs.value;
            }
            dbArgs.field = DataField.POS_DELTA_3;
            if (IsSuccessful = Data.Select(ref dbArgs))
            {
                delta3 = dbArgs.value;
            }
            if (IsSuccessful)
            {
                IsSuccessful = WritePositionDeltas(num, delta0, delta1, delta2, delta3, DataField.NUM_READINGS, args);
            }

            return IsSuccessful;

        }
        /// <summary>
        /// Builds "1:num:d0:d1:d2:d3" with each delta divided by 10. For example, num 5 and deltas
        /// 25, 30, 40 and 60 give "1:5:2.5:3:4:6", the same shape that
        /// ReadPositionDeltaTransmitHandler parses.
        /// </summary>
        private bool WritePositionDeltas(float value1, float value2, float value3, float value4, float value5, DataField field, Object args)
        {
            bool IsSuccessful = false;
            String param = "1:" + value1.ToString() + ":"
                + (value2 / DELTA_PRECISION).ToString() + ":"
                + (value3 / DELTA_PRECISION).ToString() + ":"
                + (value4 / DELTA_PRECISION).ToString() + ":"
                + (value5 / DELTA_PRECISION).ToString();
            IsSuccessful = WriteParameter((byte)DeviceAddress, param, DDARegister.CMD_SET_NOISE_REDUCTION_PARAMETERS, field, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                // On success only the changed field is written, with args.Value.
                DatabaseInsert(field, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        public bool ReadProduct(Object args)
        {
            return QueueMessage(args, ReadProductTransmitHandler);
        }
        bool ReadProductTransmitHandler(Object args)
        {
            // Product and interface levels are read with three decimals and cached multiplied by
            // 1000, so "12.5" becomes 12500.
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_LEVEL1_3DECIMALS, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.PRODUCT, LEVEL_PRECISION, response);
        }
        public bool ReadInterface(Object args)
        {
            return QueueMessage(args, ReadInterfaceTransmitHandler);
        }
        bool ReadInterfaceTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_LEVEL2_3DECIMALS, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.INTERFACE, LEVEL_PRECISION, response);
        }
        public bool ReadRoof(Object args)
        {
            return QueueMessage(args, ReadRoofTransmitHandler);
        }
        bool ReadRoofTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_LEVEL2_3DECIMALS, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.ROOF, LEVEL_PRECISION, response);
        }
        public bool ReadLengthUnits(Object args)
        {
            return QueueMessage(args, ReadLengthUnitsTransmitHandler);
        }
        bool ReadLengthUnitsTransmitHandler(Object args)
        {
            return ReadControlCodeTransmitHandler((DDADeviceArgs)args, 1);
        }
        /// <summary>
        /// Decodes two single-digit codes from the firmware control-code text. The character at
        /// position 2 becomes TEMP_UNIT with 0 mapped to 1 and any other digit to 0. The character
        /// at position 4 becomes LEN_UNIT with 0 and 4 swapped. For example, "00100" stores
        /// TEMP_UNIT 0 and LEN_UNIT 4.
        /// </summary>
        private bool ReadControlCodeTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint code = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_FIRMWARE_CONTROL_CODE, RESP_BYTES);
            if (null != response)
            {
                // A reply of three or four characters updates only the temperature unit. A null
                // reply changes nothing and returns false.
                if (2 < response.Length)
                {
                    String temp = ((Char)response[2]).ToString();
                    if (uint.TryParse(temp, out code))
                    {
                        code = (0 != code) ? (uint)0 : (uint)1;
                        args.Value = code;
                        IsSuccessful = DatabaseInsert(DataField.TEMP_UNIT, args);
                    }
                }
                // Length codes other than 0 and 4 are stored unchanged. The return value is that
                // of the last insert made, so a bad length digit after a good unit digit still
                // returns true.
                if (4 < response.Length)
                {
                    String unit = ((Char)response[4]).ToString();
                    if (uint.TryParse(unit, out code))
                    {
                        if (0 == code)
                        {
                            code = 4;
                        }
                        else if (4 == code)
                        {
                            code = 0;
                        }
                        args.Value = code;
                        IsSuccessful = DatabaseInsert(DataField.LEN_UNIT, args);
                    }
                }
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Writes the length unit by rebuilding the whole control code from the cached temperature
        /// unit. The read-side swaps are undone, so the digits land at positions 2 and 4, where
        /// ReadControlCodeTransmitHandler decodes them.
        /// </summary>
        public bool WriteLengthUnits(Object args)
        {
            bool IsSuccessful = false;
            uint length = ((DDADeviceArgs)args).Value;
            uint init = length;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_UNIT;
            // If TEMP_UNIT has not been cached, nothing is sent and false is returned.
            if (Data.Select(ref dbArgs))
            {
                // The cached temperature unit goes back to device form: 0 becomes 1 and anything
                // else becomes 0.
                dbArgs.value = (0 != dbArgs.value) ? (uint)0 : (uint)1;
                // Length codes 0 and 4 swap back. Value 4 with cached TEMP_UNIT 0 therefore sends
                // "00100".
                if (0 == length)
                {
                    length = 4;
                }
                else if (4 == length)
                {
                    length = 0;
                }
                ((DDADeviceArgs)args).Value = length;
                // Single-digit values keep the five-character layout; a value of two or more
                // digits would shift the later digits to other positions.
                String regValue = "00" + ((byte)dbArgs.value).ToString() + "0" + ((byte)((DDADeviceArgs)args).Value).ToString() + "0";
                IsSuccessful = WriteParameter((byte)DeviceAddress, regValue, DDARegister.CMD_SET_FIRMWARE_CONTROL_CODE, DataField.LEN_UNIT, (DDADeviceArgs)args);
                if (IsSuccessful)
                {
                    ((DDADeviceArgs)args).Value = init;
                    // The caller's original unit, not the swapped device code, is restored to
                    // Value and cached.
                    DatabaseInsert(DataField.LEN_UNIT, (DDADeviceArgs)args);
                }
            }
            return IsSuccessful;
        }
        public bool ReadTemperature1(Object args)
        {
            return QueueMessage(args, ReadTemperature1TransmitHandler);
        }
        /// <summary>
        /// The temperature wrappers pass a 0-based sensor index, so ReadTemperature1 uses 0 and
        /// ReadTemperature25 uses 24. The reply carries every sensor, so any wrapper refreshes all
        /// sensor fields.
        /// </summary>
        bool ReadTemperature1TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadTemperature2(Object args)
        {
            return QueueMessage(args, ReadTemperature2TransmitHandler);
        }
        bool ReadTemperature2TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadTemperature3(Object args)
        {
            return QueueMessage(args, ReadTemperature3TransmitHandler);
        }
        bool ReadTemperature3TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadTemperature4(Object args)
        {
            return QueueMessage(args, ReadTemperature4TransmitHandler);
        }
        bool ReadTemperature4TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool ReadTemperature5(Object args)
        {
            return QueueMessage(args, ReadTemperature5TransmitHandler);
        }
        bool ReadTemperature5TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool ReadTemperature6(Object args)
        {
            return QueueMessage(args, ReadTemperature6TransmitHandler);
        }
        bool ReadTemperature6TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool ReadTemperature7(Object args)
        {
            return QueueMessage(args, ReadTemperature7TransmitHandler);
        }
        bool ReadTemperature7TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool ReadTemperature8(Object args)
        {
            return QueueMessage(args, ReadTemperature8TransmitHandler);
        }
        bool ReadTemperature8TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool ReadTemperature9(Object args)
        {
            return QueueMessage(args, ReadTemperature9TransmitHandler);
        }
        bool ReadTemperature9TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool ReadTemperature10(Object args)
        {
            return QueueMessage(args, ReadTemperature10TransmitHandler);
        }
        bool ReadTemperature10TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool ReadTemperature11(Object args)
        {
            return QueueMessage(args, ReadTemperature11TransmitHandler);
        }
        bool ReadTemperature11TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool ReadTemperature12(Object args)
        {
            return QueueMessage(args, ReadTemperature12TransmitHandler);
        }
        bool ReadTemperature12TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool ReadTemperature13(Object args)
        {
            return QueueMessage(args, ReadTemperature13TransmitHandler);
        }
        bool ReadTemperature13TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool ReadTemperature14(Object args)
        {
            return QueueMessage(args, ReadTemperature14TransmitHandler);
        }
        bool ReadTemperature14TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool ReadTemperature15(Object args)
        {
            return QueueMessage(args, ReadTemperature15TransmitHandler);
        }
        bool ReadTemperature15TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool ReadTemperature16(Object args)
        {
            return QueueMessage(args, ReadTemperature16TransmitHandler);
        }
        bool ReadTemperature16TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool ReadTemperature17(Object args)
        {
            return QueueMessage(args, ReadTemperature17TransmitHandler);
        }
        bool ReadTemperature17TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool ReadTemperature18(Object args)
        {
            return QueueMessage(args, ReadTemperature18TransmitHandler);
        }
        bool ReadTemperature18TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool ReadTemperature19(Object args)
        {
            return QueueMessage(args, ReadTemperature19TransmitHandler);
        }
        bool ReadTemperature19TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool ReadTemperature20(Object args)
        {
            return QueueMessage(args, ReadTemperature20TransmitHandler);
        }
        bool ReadTemperature20TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool ReadTemperature21(Object args)
        {
            return QueueMessage(args, ReadTemperature21TransmitHandler);
        }
        bool ReadTemperature21TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool ReadTemperature22(Object args)
        {
            return QueueMessage(args, ReadTemperature22TransmitHandler);
        }
        bool ReadTemperature22TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool ReadTemperature23(Object args)
        {
            return QueueMessage(args, ReadTemperature23TransmitHandler);
        }
        bool ReadTemperature23TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool ReadTemperature24(Object args)
        {
            return QueueMessage(args, ReadTemperature24TransmitHandler);
        }
        bool ReadTemperature24TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool ReadTemperature25(Object args)
        {
            return QueueMessage(args, ReadTemperature25TransmitHandler);
        }
        bool ReadTemperature25TransmitHandler(Object args)
        {
            return ReadTemperatureTransmitHandler((DDADeviceArgs)args, 24);
        }
        /// <summary>
        /// Stores each element of the colon-separated temperature list in consecutive fields
        /// starting at TEMP_1, multiplied by 10000. For example, "21.5:22" stores 215000 and 220000
        /// and, for index 1, leaves 220000 in args.Value.
        /// </summary>
        private bool ReadTemperatureTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint idx = 0;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_INDVTEMP_0_PT_02_DEGREE, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                // There is no chaining: every element is inserted, and the result of the last
                // insert is returned.
                foreach (float temp in decodeValue)
                {
                    args.Value = (uint)(decodeValue[idx] * TEMP_PRECISION);
                    if (idx == index)
                    {
                        value = args.Value;
                    }
                    // The field is found by adding the position to TEMP_1, so TEMP_1 and the
                    // fields after it must be consecutive DataField members. idx is advanced here,
                    // after the field is chosen.
                    IsSuccessful = DatabaseInsert((DataField)(DataField.TEMP_1 + (byte)idx++), args);
                }
                // If index is past the end of the list, Value is left at 0.
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadTemperatureAverage(Object args)
        {
            return QueueMessage(args, ReadTemperatureAverageTransmitHandler);
        }
        bool ReadTemperatureAverageTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_AVGTEMP_0_PT_02_DEGREE, RESP_BYTES);
            // The average temperature uses the same multiply-by-10000 scale as the individual
            // sensors.
            return DecodeSingleValue((DDADeviceArgs)args, DataField.TEMP_AVG, TEMP_PRECISION, response);
        }
        public bool ReadNumberSensors(Object args)
        {
            return QueueMessage(args, ReadNumberSensorsTransmitHandler);
        }
        /// <summary>
        /// Element 0 goes to NUM_FLOATS and element 1 to NUM_TEMPS, each stored on its own without
        /// chaining. The return value is that of the last insert made.
        /// </summary>
        bool ReadNumberSensorsTransmitHandler(Object args)
        {
            bool IsSuccessful = false;
            DDADeviceArgs ddaArgs = (DDADeviceArgs)args;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_NUM_FLOATS_RTDS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(ddaArgs, response);
            if (null != decodeValue)
            {
                if (0 < decodeValue.Length)
                {
                    ddaArgs.Value = (uint)decodeValue[0];
                    IsSuccessful = DatabaseInsert(DataField.NUM_FLOATS, ddaArgs);
                }
                if (1 < decodeValue.Length)
                {
                    ddaArgs.Value = (uint)decodeValue[1];
                    IsSuccessful = DatabaseInsert(DataField.NUM_TEMPS, ddaArgs);
                }
            }
            return IsSuccessful;
        }
        public bool ReadNumberTempAvgs(Object args)
        {
            return QueueMessage(args, ReadNumberTempAvgsTransmitHandler);
        }
        /// <summary>
        /// The number of temperature averages is read as a whole number.
        /// </summary>
        bool ReadNumberTempAvgsTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_NUM_TEMPERATURE_AVERAGES, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.NUM_TEMP_AVGS, 1, response);
        }
        public bool ReadTempI2CDelay(Object args)
        {
            return QueueMessage(args, ReadTempI2CDelayTransmitHandler);
        }
        bool ReadTempI2CDelayTransmitHandler(Object args)
        {
            // Index 2 picks the I2C delay and index 1 the submerged delta from the same settings
            // reply.
            return ReadTempSettingsTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadTempSubmergedDelta(Object args)
        {
            return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler);
        }
        bool ReadTempSubmergedDeltaTransmitHandler(Object args)
        {
            return ReadTempSettingsTransmitHandler((DDADeviceArgs)args, 1);
        }
        /// <summary>
        /// Temperature settings arrive as "averages:submergedDelta:i2cDelay" and are stored in
        /// NUM_TEMP_AVGS, TEMP_SUB_DELTA and TEMP_I2C_DELAY. Each later field needs the insert
        /// before it to have succeeded. WriteTempSubmergedDelta sends the same three-part layout
        /// back.
        /// </summary>
        private bool ReadTempSettingsTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_TEMP_SETTINGS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                if (0 < decodeValue.Length)
                {
                    args.Value = (uint)decodeValue[0];
                    if (0 == index)
                    {
                        value = args.Value;
                    }
                    IsSuccessful = DatabaseInsert(DataField.NUM_TEMP_AVGS, args);
                }
                if (1 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)decodeValue[1];
                        if (1 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.TEMP_SUB_DELTA, args);
                    }
                }
                if (2 < decodeValue.Length)
                {
                    if (IsSuccessful)
                    {
                        args.Value = (uint)decodeValue[2];
                        if (2 == index)
                        {
                            value = args.Value;
                        }
                        IsSuccessful = DatabaseInsert(DataField.TEMP_I2C_DELAY, args);
                    }
                }
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadTemperatureUnits(Object args)
        {
            return QueueMessage(args, ReadTemperatureUnitsTransmitHandler);
        }
        /// <summary>
        /// Temperature and length units come from the same control-code reply, so reading either
        /// one refreshes both fields.
        /// </summary>
        bool ReadTemperatureUnitsTransmitHandler(Object args)
        {
            return ReadControlCodeTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadTempPosition1(Object args)
        {
            return QueueMessage(args, ReadTempPosition1TransmitHandler);
        }
        /// <summary>
        /// The sensor-position wrappers use the same 0-based index scheme as the temperature
        /// wrappers.
        /// </summary>
        bool ReadTempPosition1TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadTempPosition2(Object args)
        {
            return QueueMessage(args, ReadTempPosition2TransmitHandler);
        }
        bool ReadTempPosition2TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadTempPosition3(Object args)
        {
            return QueueMessage(args, ReadTempPosition3TransmitHandler);
        }
        bool ReadTempPosition3TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadTempPosition4(Object args)
        {
            return QueueMessage(args, ReadTempPosition4TransmitHandler);
        }
        bool ReadTempPosition4TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool ReadTempPosition5(Object args)
        {
            return QueueMessage(args, ReadTempPosition5TransmitHandler);
        }
        bool ReadTempPosition5TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool ReadTempPosition6(Object args)
        {
            return QueueMessage(args, ReadTempPosition6TransmitHandler);
        }
        bool ReadTempPosition6TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool ReadTempPosition7(Object args)
        {
            return QueueMessage(args, ReadTempPosition7TransmitHandler);
        }
        bool ReadTempPosition7TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool ReadTempPosition8(Object args)
        {
            return QueueMessage(args, ReadTempPosition8TransmitHandler);
        }
        bool ReadTempPosition8TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool ReadTempPosition9(Object args)
        {
            return QueueMessage(args, ReadTempPosition9TransmitHandler);
        }
        bool ReadTempPosition9TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool ReadTempPosition10(Object args)
        {
            return QueueMessage(args, ReadTempPosition10TransmitHandler);
        }
        bool ReadTempPosition10TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool ReadTempPosition11(Object args)
        {
            return QueueMessage(args, ReadTempPosition11TransmitHandler);
        }
        bool ReadTempPosition11TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool ReadTempPosition12(Object args)
        {
            return QueueMessage(args, ReadTempPosition12TransmitHandler);
        }
        bool ReadTempPosition12TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool ReadTempPosition13(Object args)
        {
            return QueueMessage(args, ReadTempPosition13TransmitHandler);
        }
        bool ReadTempPosition13TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool ReadTempPosition14(Object args)
        {
            return QueueMessage(args, ReadTempPosition14TransmitHandler);
        }
        bool ReadTempPosition14TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool ReadTempPosition15(Object args)
        {
            return QueueMessage(args, ReadTempPosition15TransmitHandler);
        }
        bool ReadTempPosition15TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool ReadTempPosition16(Object args)
        {
            return QueueMessage(args, ReadTempPosition16TransmitHandler);
        }
        bool ReadTempPosition16TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool ReadTempPosition17(Object args)
        {
            return QueueMessage(args, ReadTempPosition17TransmitHandler);
        }
        bool ReadTempPosition17TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool ReadTempPosition18(Object args)
        {
            return QueueMessage(args, ReadTempPosition18TransmitHandler);
        }
        bool ReadTempPosition18TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool ReadTempPosition19(Object args)
        {
            return QueueMessage(args, ReadTempPosition19TransmitHandler);
        }
        bool ReadTempPosition19TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool ReadTempPosition20(Object args)
        {
            return QueueMessage(args, ReadTempPosition20TransmitHandler);
        }
        bool ReadTempPosition20TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool ReadTempPosition21(Object args)
        {
            return QueueMessage(args, ReadTempPosition21TransmitHandler);
        }
        bool ReadTempPosition21TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool ReadTempPosition22(Object args)
        {
            return QueueMessage(args, ReadTempPosition22TransmitHandler);
        }
        bool ReadTempPosition22TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool ReadTempPosition23(Object args)
        {
            return QueueMessage(args, ReadTempPosition23TransmitHandler);
        }
        bool ReadTempPosition23TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool ReadTempPosition24(Object args)
        {
            return QueueMessage(args, ReadTempPosition24TransmitHandler);
        }
        bool ReadTempPosition24TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool ReadTempPosition25(Object args)
        {
            return QueueMessage(args, ReadTempPosition25TransmitHandler);
        }
        bool ReadTempPosition25TransmitHandler(Object args)
        {
            return ReadTempPositionTransmitHandler((DDADeviceArgs)args, 24);
        }
        /// <summary>
        /// Uses the same per-element storage as the temperatures, into fields from TEMP_POS_1
        /// onward, with positions multiplied by 1000. For example, "0.5:1.25" stores 500 and 1250.
        /// </summary>
        private bool ReadTempPositionTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint idx = 0;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_RTD_POSITIONS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                foreach (float temp in decodeValue)
                {
                    args.Value = (uint)(decodeValue[idx] * TEMP_POS_PRECISION);
                    if (idx == index)
                    {
                        value = args.Value;
                    }
                    // TEMP_POS_1 and the fields after it must be consecutive DataField members for
                    // this addition to reach the right field.
                    IsSuccessful = DatabaseInsert((DataField)(DataField.TEMP_POS_1 + (byte)idx++), args);
                }
                args.Value = value;
            }
            return IsSuccessful;
        }
        public bool ReadTempSlope1(Object args)
        {
            return QueueMessage(args, ReadTempSlope1TransmitHandler);
        }
        /// <summary>
        /// The slope wrappers pass 0 to 24, and the intercept wrappers pass 25 to 49 into the same
        /// handler, which uses that offset to tell the two apart.
        /// </summary>
        bool ReadTempSlope1TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool ReadTempSlope2(Object args)
        {
            return QueueMessage(args, ReadTempSlope2TransmitHandler);
        }
        bool ReadTempSlope2TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool ReadTempSlope3(Object args)
        {
            return QueueMessage(args, ReadTempSlope3TransmitHandler);
        }
        bool ReadTempSlope3TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool ReadTempSlope4(Object args)
        {
            return QueueMessage(args, ReadTempSlope4TransmitHandler);
        }
        bool ReadTempSlope4TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool ReadTempSlope5(Object args)
        {
            return QueueMessage(args, ReadTempSlope5TransmitHandler);
        }
        bool ReadTempSlope5TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool ReadTempSlope6(Object args)
        {
            return QueueMessage(args, ReadTempSlope6TransmitHandler);
        }
        bool ReadTempSlope6TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool ReadTempSlope7(Object args)
        {
            return QueueMessage(args, ReadTempSlope7TransmitHandler);
        }
        bool ReadTempSlope7TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool ReadTempSlope8(Object args)
        {
            return QueueMessage(args, ReadTempSlope8TransmitHandler);
        }
        bool ReadTempSlope8TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool ReadTempSlope9(Object args)
        {
            return QueueMessage(args, ReadTempSlope9TransmitHandler);
        }
        bool ReadTempSlope9TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool ReadTempSlope10(Object args)
        {
            return QueueMessage(args, ReadTempSlope10TransmitHandler);
        }
        bool ReadTempSlope10TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool ReadTempSlope11(Object args)
        {
            return QueueMessage(args, ReadTempSlope11TransmitHandler);
        }
        bool ReadTempSlope11TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool ReadTempSlope12(Object args)
        {
            return QueueMessage(args, ReadTempSlope12TransmitHandler);
        }
        bool ReadTempSlope12TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool ReadTempSlope13(Object args)
        {
            return QueueMessage(args, ReadTempSlope13TransmitHandler);
        }

        bool ReadTempSlope13TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool ReadTempSlope14(Object args)
        {
            return QueueMessage(args, ReadTempSlope14TransmitHandler);
        }
        bool ReadTempSlope14TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool ReadTempSlope15(Object args)
        {
            return QueueMessage(args, ReadTempSlope15TransmitHandler);
        }
        bool ReadTempSlope15TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool ReadTempSlope16(Object args)
        {
            return QueueMessage(args, ReadTempSlope16TransmitHandler);
        }
        bool ReadTempSlope16TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool ReadTempSlope17(Object args)
        {
            return QueueMessage(args, ReadTempSlope17TransmitHandler);
        }
        bool ReadTempSlope17TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool ReadTempSlope18(Object args)
        {
            return QueueMessage(args, ReadTempSlope18TransmitHandler);
        }
        bool ReadTempSlope18TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool ReadTempSlope19(Object args)
        {
            return QueueMessage(args, ReadTempSlope19TransmitHandler);
        }
        bool ReadTempSlope19TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool ReadTempSlope20(Object args)
        {
            return QueueMessage(args, ReadTempSlope20TransmitHandler);
        }
        bool ReadTempSlope20TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool ReadTempSlope21(Object args)
        {
            return QueueMessage(args, ReadTempSlope21TransmitHandler);
        }
        bool ReadTempSlope21TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool ReadTempSlope22(Object args)
        {
            return QueueMessage(args, ReadTempSlope22TransmitHandler);
        }
        bool ReadTempSlope22TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool ReadTempSlope23(Object args)
        {
            return QueueMessage(args, ReadTempSlope23TransmitHandler);
        }
        bool ReadTempSlope23TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool ReadTempSlope24(Object args)
        {
            return QueueMessage(args, ReadTempSlope24TransmitHandler);
        }
        bool ReadTempSlope24TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool ReadTempSlope25(Object args)
        {
            return QueueMessage(args, ReadTempSlope25TransmitHandler);
        }
        bool ReadTempSlope25TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 24);
        }
        public bool ReadTempIntercept1(Object args)
        {
            return QueueMessage(args, ReadTempIntercept1TransmitHandler);
        }
        /// <summary>
        /// ReadTempIntercept1 passes 25, the first intercept index. The reply holds both series, so
        /// any wrapper refreshes every slope and intercept field.
        /// </summary>
        bool ReadTempIntercept1TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 25);
        }
        public bool ReadTempIntercept2(Object args)
        {
            return QueueMessage(args, ReadTempIntercept2TransmitHandler);
        }
        bool ReadTempIntercept2TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 26);
        }
        public bool ReadTempIntercept3(Object args)
        {
            return QueueMessage(args, ReadTempIntercept3TransmitHandler);
        }
        bool ReadTempIntercept3TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 27);
        }
        public bool ReadTempIntercept4(Object args)
        {
            return QueueMessage(args, ReadTempIntercept4TransmitHandler);
        }
        bool ReadTempIntercept4TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 28);
        }
        public bool ReadTempIntercept5(Object args)
        {
            return QueueMessage(args, ReadTempIntercept5TransmitHandler);
        }
        bool ReadTempIntercept5TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 29);
        }
        public bool ReadTempIntercept6(Object args)
        {
            return QueueMessage(args, ReadTempIntercept6TransmitHandler);
        }
        bool ReadTempIntercept6TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 30);
        }
        public bool ReadTempIntercept7(Object args)
        {
            return QueueMessage(args, ReadTempIntercept7TransmitHandler);
        }
        bool ReadTempIntercept7TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 31);
        }
        public bool ReadTempIntercept8(Object args)
        {
            return QueueMessage(args, ReadTempIntercept8TransmitHandler);
        }
        bool ReadTempIntercept8TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 32);
        }
        public bool ReadTempIntercept9(Object args)
        {
            return QueueMessage(args, ReadTempIntercept9TransmitHandler);
        }
        bool ReadTempIntercept9TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 33);
        }
        public bool ReadTempIntercept10(Object args)
        {
            return QueueMessage(args, ReadTempIntercept10TransmitHandler);
        }
        bool ReadTempIntercept10TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 34);
        }
        public bool ReadTempIntercept11(Object args)
        {
            return QueueMessage(args, ReadTempIntercept11TransmitHandler);
        }
        bool ReadTempIntercept11TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 35);
        }
        public bool ReadTempIntercept12(Object args)
        {
            return QueueMessage(args, ReadTempIntercept12TransmitHandler);
        }
        bool ReadTempIntercept12TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 36);
        }
        public bool ReadTempIntercept13(Object args)
        {
            return QueueMessage(args, ReadTempIntercept13TransmitHandler);
        }
        bool ReadTempIntercept13TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 37);
        }
        public bool ReadTempIntercept14(Object args)
        {
            return QueueMessage(args, ReadTempIntercept14TransmitHandler);
        }
        bool ReadTempIntercept14TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 38);
        }
        public bool ReadTempIntercept15(Object args)
        {
            return QueueMessage(args, ReadTempIntercept15TransmitHandler);
        }
        bool ReadTempIntercept15TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 39);
        }
        public bool ReadTempIntercept16(Object args)
        {
            return QueueMessage(args, ReadTempIntercept16TransmitHandler);
        }
        bool ReadTempIntercept16TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 40);
        }
        public bool ReadTempIntercept17(Object args)
        {
            return QueueMessage(args, ReadTempIntercept17TransmitHandler);
        }
        bool ReadTempIntercept17TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 41);
        }
        public bool ReadTempIntercept18(Object args)
        {
            return QueueMessage(args, ReadTempIntercept18TransmitHandler);
        }
        bool ReadTempIntercept18TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 42);
        }
        public bool ReadTempIntercept19(Object args)
        {
            return QueueMessage(args, ReadTempIntercept19TransmitHandler);
        }
        bool ReadTempIntercept19TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 43);
        }
        public bool ReadTempIntercept20(Object args)
        {
            return QueueMessage(args, ReadTempIntercept20TransmitHandler);
        }
        bool ReadTempIntercept20TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 44);
        }
        public bool ReadTempIntercept21(Object args)
        {
            return QueueMessage(args, ReadTempIntercept21TransmitHandler);
        }
        bool ReadTempIntercept21TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 45);
        }
        public bool ReadTempIntercept22(Object args)
        {
            return QueueMessage(args, ReadTempIntercept22TransmitHandler);
        }
        bool ReadTempIntercept22TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 46);
        }
        public bool ReadTempIntercept23(Object args)
        {
            return QueueMessage(args, ReadTempIntercept23TransmitHandler);
        }
        bool ReadTempIntercept23TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 47);
        }
        public bool ReadTempIntercept24(Object args)
        {
            return QueueMessage(args, ReadTempIntercept24TransmitHandler);
        }
        bool ReadTempIntercept24TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 48);
        }
        public bool ReadTempIntercept25(Object args)
        {
            return QueueMessage(args, ReadTempIntercept25TransmitHandler);
        }
        bool ReadTempIntercept25TransmitHandler(Object args)
        {
            return ReadTempCorrectionTransmitHandler((DDADeviceArgs)args, 49);
        }
        /// <summary>
        /// The correction reply is a flat list of intercept-and-slope pairs. Even positions are
        /// intercepts for TEMP_INT_1 onward, odd positions are slopes for TEMP_SLP_1 onward, and
        /// all are multiplied by 1000000. Position 4 is the third intercept, chosen by index 27,
        /// and position 5 is the third slope, chosen by index 2.
        /// </summary>
        private bool ReadTempCorrectionTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            DataField field;
            uint interceptIdx = 0;
            uint slopeIdx = 0;
            uint value = 0;
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_TEMP_CORRECTION_FACTORS, RESP_BYTES);
            float[] decodeValue = DecodeMultipleValue(args, response);
            if (null != decodeValue)
            {
                for(int i = 0; i < decodeValue.Length; i++)
                {
                    // A value such as 0.0125 is cached as 12500. Float precision limits how many
                    // of the six decimal places survive.
                    args.Value = (uint)(decodeValue[i] * TEMP_CORRECT_PRECISION);
                    if (0 == (i % 2))
                    {
                        if (index == (i >> 1) + 25)
                        {
                            value = args.Value;
                        }
                        // Intercept and slope counters advance separately, so each pair fills one
                        // field of each series.
                        field = (DataField)(DataField.TEMP_INT_1 + (byte)interceptIdx++);
                    }
                    else
                    {
                        if (index == (i >> 1))
                        {
                            value = args.Value;
                        }
                        field = (DataField)(DataField.TEMP_SLP_1 + (byte)slopeIdx++);
                    }
                    IsSuccessful =  DatabaseInsert(field, args);
                }
                // Value ends as the chosen factor, or 0 if the reply had no element for that
                // index.
                args.Value = value;
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Mirrors WriteLengthUnits. The temperature unit comes from args and the length unit from
        /// the database; both are turned into device codes and sent as one control code.
        /// </summary>
        public bool WriteTemperatureUnits(Object args)
        {
            bool IsSuccessful = false;
            uint tempUnit = 0;
            uint init = ((DDADeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;
            // Without a cached LEN_UNIT nothing is sent and false is returned.
            if (Data.Select(ref dbArgs))
            {
                // Value 0 becomes device code 1 and any non-zero value becomes 0, the inverse of
                // the read.
                tempUnit = (0 != init) ? (uint)0 : (uint)1;
                // Cached length codes 0 and 4 swap back. Value 1 with cached LEN_UNIT 4 therefore
                // sends "00000".
                if (0 == dbArgs.value)
                {
                    dbArgs.value = 4;
                }
                else if (4 == dbArgs.value)
                {
                    dbArgs.value = 0;
                }
                ((DDADeviceArgs)args).Value = tempUnit;
                String regValue = "00" + ((byte)((DDADeviceArgs)args).Value).ToString() + "0" + ((byte)dbArgs.value).ToString() + "0";
                IsSuccessful = WriteParameter((byte)DeviceAddress, regValue, DDARegister.CMD_SET_FIRMWARE_CONTROL_CODE, DataField.TEMP_UNIT, (DDADeviceArgs)args);
                if(IsSuccessful)
                {
                    ((DDADeviceArgs)args).Value = init;
                    // The caller's requested unit is restored before caching, because Value held
                    // the device code during the write.
                    DatabaseInsert(DataField.TEMP_UNIT, (DDADeviceArgs)args);
                }
            }

            return IsSuccessful;
        }
        
        /// <summary>
        /// Sends "floats:sensors" using the cached NUM_FLOATS; for example, 2 floats and 8 sensors
        /// send "2:8". Only NUM_TEMPS is cached afterwards.
        /// </summary>
        public bool WriteNumberSensors(Object args)
        {
            bool IsSuccessful = false;
            uint rtds = ((DDADeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.NUM_FLOATS;
            if (Data.Select(ref dbArgs))
            {                                                
                IsSuccessful = WriteDoubleParameter((byte)DeviceAddress, dbArgs.value, rtds, DDARegister.CMD_SET_NUMRTD_AND_FLOATS, DataField.NUM_TEMPS, (DDADeviceArgs)args);
                if (IsSuccessful)
                {
                    ((DDADeviceArgs)args).Value = rtds;
                    DatabaseInsert(DataField.NUM_TEMPS, (DDADeviceArgs)args);
                }
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Uses the single-value pattern. A submerged-delta write later reads this cached count
        /// back.
        /// </summary>
        public bool WriteNumberTempAvgs(Object args)
        {
            bool IsSuccessful = WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_NUM_TEMPERATURE_AVERAGES, DataField.NUM_TEMP_AVGS, (DDADeviceArgs)args);
            if (IsSuccessful)
            {
                DatabaseInsert(DataField.NUM_TEMP_AVGS, (DDADeviceArgs)args);
            }
            return IsSuccessful;
        }
        
        /// <summary>
        /// Rebuilds "averages:delta:i2cDelay" from the two cached settings and the new delta, so 4,
        /// 3 and 10 send "4:3:10". Nothing is sent unless both NUM_TEMP_AVGS and TEMP_I2C_DELAY can
        /// be selected.
        /// </summary>
        public bool WriteTempSubmergedDelta(Object args)
        {
            bool IsSuccessful = false;
            uint avgs = 0;
            uint delta = ((DDADeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.NUM_TEMP_AVGS;
            if (Data.Select(ref dbArgs))
            {
                avgs = dbArgs.value;
                dbArgs.field = DataField.TEMP_I2C_DELAY;
                if (Data.Select(ref dbArgs))
                {
                    IsSuccessful = WriteTripleParameter((byte)DeviceAddress, avgs, delta, dbArgs.value, DDARegister.CMD_SET_TEMP_SETTINGS, DataField.TEMP_SUB_DELTA, (DDADeviceArgs)args);
                    if (IsSuccessful)
                    {
                        ((DDADeviceArgs)args).Value = delta;
                        DatabaseInsert(DataField.TEMP_SUB_DELTA, (DDADeviceArgs)args);
                    }
                }
            }
            return IsSuccessful;
        }
        /// <summary>
        /// The position write wrappers pass a 0-based index, which becomes a 1-based slot in the
        /// message.
        /// </summary>
        public bool WriteTempPosition1(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool WriteTempPosition2(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool WriteTempPosition3(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool WriteTempPosition4(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool WriteTempPosition5(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool WriteTempPosition6(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool WriteTempPosition7(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool WriteTempPosition8(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool WriteTempPosition9(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool WriteTempPosition10(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool WriteTempPosition11(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool WriteTempPosition12(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool WriteTempPosition13(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool WriteTempPosition14(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool WriteTempPosition15(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool WriteTempPosition16(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool WriteTempPosition17(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool WriteTempPosition18(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool WriteTempPosition19(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool WriteTempPosition20(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool WriteTempPosition21(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool WriteTempPosition22(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool WriteTempPosition23(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool WriteTempPosition24(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool WriteTempPosition25(Object args)
        {
            return WriteTempPositionTransmitHandler((DDADeviceArgs)args, 24);
        }
        private bool WriteTempPositionTransmitHandler(DDADeviceArgs args, byte index)
        {
            // Sends "slot:position" with the position divided by 1000, so index 0 and Value 2500
            // send "1:2.5". Nothing is cached here, so the stored position stays as it was until
            // it is read again.
            return WriteDoubleParameter((byte)DeviceAddress, (byte)(index + 1), (float)args.Value / TEMP_POS_PRECISION, DDARegister.CMD_SET_RTD_POSITIONS, (DataField)(DataField.TEMP_POS_1 + index), args);
        }
        /// <summary>
        /// The slope write wrappers pass a 0-based sensor index.
        /// </summary>
        public bool WriteTempSlope1(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool WriteTempSlope2(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool WriteTempSlope3(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool WriteTempSlope4(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool WriteTempSlope5(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool WriteTempSlope6(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool WriteTempSlope7(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool WriteTempSlope8(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool WriteTempSlope9(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool WriteTempSlope10(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool WriteTempSlope11(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool WriteTempSlope12(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool WriteTempSlope13(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool WriteTempSlope14(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool WriteTempSlope15(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool WriteTempSlope16(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool WriteTempSlope17(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool WriteTempSlope18(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool WriteTempSlope19(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool WriteTempSlope20(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool WriteTempSlope21(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool WriteTempSlope22(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool WriteTempSlope23(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool WriteTempSlope24(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool WriteTempSlope25(Object args)
        {
            return WriteTempSlopeTransmitHandler((DDADeviceArgs)args, 24);
        }
        /// <summary>
        /// A slope is sent together with the cached intercept of the same sensor as
        /// "slot:intercept:slope", both divided by 1000000. For example, index 0, cached intercept
        /// 500000 and Value 12500 send "1:0.5:0.0125".
        /// </summary>
        private bool WriteTempSlopeTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value1 = 0;
            uint value2 = args.Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = (DataField)(DataField.TEMP_INT_1 + index);
            // Without a cached intercept nothing is sent and false is returned.
            if (Data.Select(ref dbArgs))
            {
                value1 = dbArgs.value;
                IsSuccessful = WriteTripleParameter((byte)DeviceAddress, (byte)(index + 1), (float)value1 / TEMP_CORRECT_PRECISION, (float)value2 / TEMP_CORRECT_PRECISION, DDARegister.CMD_SET_TEMP_CORRECTION_FACTOR, (DataField)(DataField.TEMP_SLP_1 + index), args);
                if (IsSuccessful)
                {
                    args.Value = value2;
                    // Only the slope field is cached on success.
                    DatabaseInsert((DataField)(DataField.TEMP_SLP_1 + index), args);
                }
            }
            return IsSuccessful;
        }
        /// <summary>
        /// The intercept write wrappers pass a 0-based sensor index.
        /// </summary>
        public bool WriteTempIntercept1(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 0);
        }
        public bool WriteTempIntercept2(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 1);
        }
        public bool WriteTempIntercept3(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 2);
        }
        public bool WriteTempIntercept4(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 3);
        }
        public bool WriteTempIntercept5(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 4);
        }
        public bool WriteTempIntercept6(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 5);
        }
        public bool WriteTempIntercept7(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 6);
        }
        public bool WriteTempIntercept8(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 7);
        }
        public bool WriteTempIntercept9(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 8);
        }
        public bool WriteTempIntercept10(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 9);
        }
        public bool WriteTempIntercept11(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 10);
        }
        public bool WriteTempIntercept12(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 11);
        }
        public bool WriteTempIntercept13(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 12);
        }
        public bool WriteTempIntercept14(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 13);
        }
        public bool WriteTempIntercept15(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 14);
        }
        public bool WriteTempIntercept16(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 15);
        }
        public bool WriteTempIntercept17(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 16);
        }
        public bool WriteTempIntercept18(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 17);
        }
        public bool WriteTempIntercept19(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 18);
        }
        public bool WriteTempIntercept20(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 19);
        }
        public bool WriteTempIntercept21(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 20);
        }
        public bool WriteTempIntercept22(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 21);
        }
        public bool WriteTempIntercept23(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 22);
        }
        public bool WriteTempIntercept24(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 23);
        }
        public bool WriteTempIntercept25(Object args)
        {
            return WriteTempInterceptTransmitHandler((DDADeviceArgs)args, 24);
        }
        /// <summary>
        /// Intercept writes send the same "slot:intercept:slope" order, taking the new intercept
        /// from args and the slope from the cache, so the device always receives a full pair.
        /// </summary>
        private bool WriteTempInterceptTransmitHandler(DDADeviceArgs args, byte index)
        {
            bool IsSuccessful = false;
            uint value1 = 0;
            uint value2 = args.Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = (DataField)(DataField.TEMP_SLP_1 + index);
            if (Data.Select(ref dbArgs))
            {
                value1 = dbArgs.value;
                IsSuccessful = WriteTripleParameter((byte)DeviceAddress, (byte)(index + 1), (float)value2 / TEMP_CORRECT_PRECISION, (float)value1 / TEMP_CORRECT_PRECISION, DDARegister.CMD_SET_TEMP_CORRECTION_FACTOR, (DataField)(DataField.TEMP_INT_1 + index), args);
                if (IsSuccessful)
                {
                    args.Value = value2;
                    DatabaseInsert((DataField)(DataField.TEMP_INT_1 + index), args);
                }
            }
            return IsSuccessful;
        }
        public bool ReadFaults(Object args)
        {
            return QueueMessage(args, ReadFaultsTransmitHandler);
        }
        /// <summary>
        /// The fault flags are read as one whole number with precision 1.
        /// </summary>
        bool ReadFaultsTransmitHandler(Object args)
        {
            byte[] response = ((Protocol.Adapter.DDAAdapter)Adapter).ReadRegister((Byte)DeviceAddress, DDARegister.CMD_GET_FAULT_FLAGS, RESP_BYTES);
            return DecodeSingleValue((DDADeviceArgs)args, DataField.FAULTS, 1, response);
        }
        #endregion

        #region Save Device Functions
        /// <summary>
        /// Resets and reloads the readings a view needs. Clear runs first, then the reads for the
        /// chosen settings group are queued with a 20 ms frequency, and then the common status
        /// reads are queued with the caller's frequency.
        /// </summary>
        public void StartDevice(Frequency freq, Library.Enumeration.SettingsType type, byte mags, byte sensors, Boolean IsVolume, Boolean IsTemp)
        {
            this.Clear();
            StartSettings(type);
            this.ReadConfiguration(new DDADeviceArgs(freq));
            this.ReadTriggerLevel0(new DDADeviceArgs(freq));
            this.ReadOffset0(new DDADeviceArgs(freq));
            this.ReadFaults(new DDADeviceArgs(freq));
            this.ReadProduct(new DDADeviceArgs(freq));
            this.ReadInterface(new DDADeviceArgs(freq));
            this.ReadRoof(new DDADeviceArgs(freq));
            this.ReadLengthUnits(new DDADeviceArgs(freq));
            this.ReadNumberSensors(new DDADeviceArgs(freq));
            // Temperature reads are queued only when IsTemp is set. The first-sensor read is added
            // only if at least one sensor is expected, and its reply fills every sensor field.
            if (IsTemp)
            {
                this.ReadTemperatureAverage(new DDADeviceArgs(freq));
                if (0 < sensors)
                {
                    this.ReadTemperature1(new DDADeviceArgs(freq));
                }
            }
        }
        /// <summary>
        /// Queues the reads one settings group needs. The Volume group queues nothing, and any
        /// value not listed does nothing.
        /// </summary>
        public void StartSettings(Library.Enumeration.SettingsType type)
        {
            switch (type)
            {
                case Library.Enumeration.SettingsType.Configuration:
                    StartConfigSettings();
                    break;
                case Library.Enumeration.SettingsType.Level:
                    StartLevelSettings();
                    break;
                case Library.Enumeration.SettingsType.Signal:
                    StartSignalSettings();
                    break;
                case Library.Enumeration.SettingsType.Temperature:
                    StartTempSettings();
                    break;
                case Library.Enumeration.SettingsType.Volume:
                    StartVolumeSettings();
                    break;
            }
        }
        /// <summary>
        /// The configuration group needs only the configuration flags.
        /// </summary>
        public void StartConfigSettings()
        {
            this.ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }
        /// <summary>
        /// Level settings need the configuration, the offsets and the units; the offset read stores
        /// every offset in the reply.
        /// </summary>
        public void StartLevelSettings()
        {
            this.ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadOffset0(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadLengthUnits(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }
        /// <summary>
        /// Reads the sensor count, the temperature units and the submerged delta. The units reply
        /// also refreshes the length unit, and the submerged-delta reply also refreshes the
        /// averages count and the I2C delay.
        /// </summary>
        public void StartTempSettings()
        {
            this.ReadNumberSensors(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadTemperatureUnits(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadTempSubmergedDelta(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }
        /// <summary>
        /// Signal settings need the configuration plus every single-value signal parameter, each
        /// queued as its own entry.
        /// </summary>
        public void StartSignalSettings()
        {
            this.ReadConfiguration(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadGradient(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadGain(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadSaraBlanking(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadMagnetBlanking(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadBlankingReference(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadThresholdDelta(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadThresholdPercentage(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
            this.ReadMinTrigger(new DDADeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }
        public void StartVolumeSettings()
        {
        }
        #endregion

        #region Operational Commands
        /// <summary>
        /// Operational commands send args.Value to a command register and cache nothing. WriteCRC
        /// is also the first step of ExitProgramMode.
        /// </summary>
        public bool WriteCRC(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_EEPROM_RESET, DataField.CRC, (DDADeviceArgs)args);
        }
        /// <summary>
        /// Backup, default, reboot and restore each send Value to their own register in the same
        /// way.
        /// </summary>
        public bool WriteBackup(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_BACKUP, DataField.BACKUP, (DDADeviceArgs)args);
        }
        public bool WriteDefault(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_DEFAULT_RESET, DataField.DEFAULT, (DDADeviceArgs)args);
        }
        public bool WriteReboot(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_REBOOT, DataField.REBOOT, (DDADeviceArgs)args);
        }
        public bool WriteRestore(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_FACTORY_RESET, DataField.RESTORE, (DDADeviceArgs)args);
        }
        public bool WriteGaugeType(Object args)
        {
            return WriteSingleParameter((byte)DeviceAddress, DDARegister.CMD_SET_GAUGE_TYPE, DataField.CRC, (DDADeviceArgs)args);
        }
        #endregion
        #endregion

        #region Private Methods
        #region Database Helpers
        /// <summary>
        /// Shared tail of the configuration read. On success the value and its time go to
        /// Data.UpdateConfiguration; otherwise only the field's status is set invalid. Either way
        /// CommandStatus is set and NotifyTransmitComplete is called.
        /// </summary>
        bool ConfigurationInsert(DDADeviceArgs args)
        {
            bool IsSuccessful = false;
            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                Data.UpdateConfiguration(args.Value, DataStatus.Valid, args.Time);
                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();
                IsSuccessful = true;
            }
            else
            {
                Data.UpdateStatus(DataField.CONFIGURATION, DataStatus.InValid);
                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Each decode and each cached write ends here. With Status DDA_ERR_NONE the value and its
        /// time are written as valid; otherwise only the field's status is set invalid.
        /// </summary>
        bool DatabaseInsert(DataField field, DDADeviceArgs args)
        {
            bool IsSuccessful = false;
            if (DDAStatus.DDA_ERR_NONE == args.Status)
            {
                Data.Update(field, args.Value, DataStatus.Valid, args.Time);
                args.CommandStatus = DataStatus.Valid;
                // NotifyTransmitComplete runs on every insert, so a handler that fills several
                // fields from one reply signals completion once per field.
                args.NotifyTransmitComplete();
                IsSuccessful = true;
            }
            else
            {
                Data.UpdateStatus(field, DataStatus.InValid);
                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }
            return IsSuccessful;
        }
        #endregion
        #region Process Queue Commands
        /// <summary>
        /// Returns true once the entry is in the table, which says nothing about whether the device
        /// read later succeeds. When the device is not initialized nothing is queued and false is
        /// returned.
        /// </summary>
        bool QueueMessage(Object args, DeviceTableEntry.TransmitHandler handle)
        {
            bool IsSuccessful = false;

            if (IsInitialized)
            {
                // args must be a BaseDeviceArgs, or this cast throws.
                DeviceTableEntry entry = new DeviceTableEntry((BaseDeviceArgs)args,handle);
                Table.Insert(entry);
                IsSuccessful = true;
            }
            return IsSuccessful;
        }
        #endregion
        #region Protocol Handling
        private bool WriteSingleParameter(byte address, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // Sends Value as plain decimal text, so 250 becomes "250".
            return WriteParameter(address, ((DDADeviceArgs)args).Value.ToString(), reg, field, (DDADeviceArgs)args);

        }
        private bool WriteDoubleParameter(byte address, float value1, float value2, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // Joins two numbers with a colon. Floats print in the current culture, and whole
            // numbers appear without decimals, so 2 and 8 give "2:8".
            String param = value1.ToString() + ':' + value2.ToString();
            return WriteParameter(address, param, reg, field, (DDADeviceArgs)args);
        }
        private bool WriteTripleParameter(byte address, float value1, float value2, float value3, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            // Same as WriteDoubleParameter with a third value appended after a second colon.
            String param = value1.ToString() + ':' + value2.ToString() + ':' + value3.ToString();
            return WriteParameter(address, param, reg, field, (DDADeviceArgs)args);
        }
        /// <summary>
        /// Sends the text as UTF-8 bytes to a register and retries until the adapter reports
        /// DDA_ERR_NONE or ten attempts are used. Status and CommandStatus reflect the last
        /// attempt.
        /// </summary>
        private bool WriteParameter(byte address, String strValue, DDARegister reg, DataField field, DDADeviceArgs args)
        {
            bool IsSuccessful = false;
            byte retry = 10;
            byte[] requestFrame = Encoding.UTF8.GetBytes(strValue);
            // When the device is not initialized nothing is sent, args is untouched and false is
            // returned.
            if(IsInitialized)
            {
                // Status is preset to NACK so the loop runs at least once, whatever status args
                // carried in.
                args.Status = DDAStatus.DDA_ERR_NACK;
                while ((DDAStatus.DDA_ERR_NONE != args.Status) && (0 < retry))
                {
                    args.Status = ((Protocol.Adapter.DDAAdapter)Adapter).WriteRegister((Byte)DeviceAddress, reg, RESP_BYTES, ref requestFrame);
                    // For fields other than LAST_FIELD a failed attempt is marked invalid.
                    // LAST_FIELD, used for mode changes and calibration, is marked valid whatever
                    // the device answers.
                    if ((DDAStatus.DDA_ERR_NONE != args.Status) && (DataField.LAST_FIELD != field))
                    {
                        args.CommandStatus = DataStatus.InValid;
                    }
                    else
                    {
                        args.CommandStatus = DataStatus.Valid;
                    }
                    retry--;
                }
                // Completion is signalled once, after the last attempt.
                args.NotifyTransmitComplete();
                IsSuccessful = (DDAStatus.DDA_ERR_NONE == args.Status);
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Turns a whole text reply into one scaled unsigned value and caches it. A null reply or
        /// unparsable text sets NACK and stores nothing; otherwise Value is the parsed number times
        /// precision, truncated to uint, so "7.25" with precision 100 gives 725.
        /// </summary>
        private bool DecodeSingleValue(DDADeviceArgs args, DataField field, float precision, Byte[] frame)
        {
            bool IsSuccessful = false;
            float decodeValue = 0;
            if(null == frame)
            {
                args.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                // The entire reply is decoded, so it must parse as a single float in the current
                // culture.
                String StrValue = System.Text.Encoding.UTF8.GetString(frame).ToString();
                if (float.TryParse(StrValue, out decodeValue))
                {
                    args.Value = (uint)(decodeValue * precision);
                    args.Status = DDAStatus.DDA_ERR_NONE;
                    IsSuccessful = DatabaseInsert(field, args);
                }
                else
                {
                    args.Status = DDAStatus.DDA_ERR_NACK;
                }
            }
            return IsSuccessful;
        }
        /// <summary>
        /// Splits a text reply on colons into floats. Parts that do not parse become 0 instead of
        /// failing, and Status is set to DDA_ERR_NONE for any non-null reply. For example,
        /// "1.5::x:4" gives 1.5, 0, 0 and 4.
        /// </summary>
        private float[] DecodeMultipleValue(DDADeviceArgs args, Byte[] frame)
        {
            uint count = 0;
            float[] decodeValue = null;
            if (null == frame)
            {
                args.Status = DDAStatus.DDA_ERR_NACK;
            }
            else
            {
                String StrValue = System.Text.Encoding.UTF8.GetString(frame).ToString();
                String[] strValues = StrValue.Split(':');
                // An empty reply still gives one element, because Split returns the whole string;
                // that element decodes as 0.
                decodeValue = new float[strValues.Length];
                foreach (String strValue in strValues)
                {
                    // float.TryParse writes 0 into the slot when a part does not parse, and count
                    // advances either way, so positions stay aligned with the reply.
                    float.TryParse(strValue, out decodeValue[count++]);
                }
                args.Status = DDAStatus.DDA_ERR_NONE;
            }
            return decodeValue;
        }
        /// <summary>
        /// Maps a gain to its band character: up to 5 gives '0' and 6 to 16 gives '1'. Each further
        /// band of 16, up to 240, gives '2' to 'F', and anything above 240 gives 'G'. For example,
        /// 100 falls in 97–112 and gives '7'.
        /// </summary>
        private char ConvertGainToChar(byte gain)
        {
            char gainPos = '0';
            if (5 >= gain)
            {
                gainPos = '0';
            }
            else if (16 >= gain)
            {
                gainPos = '1';
            }
            else if (32 >= gain)
            {
                gainPos = '2';
            }
            else if (48 >= gain)
            {
                gainPos = '3';
            }
            else if (64 >= gain)
            {
                gainPos = '4';
            }
            else if (80 >= gain)
            {
                gainPos = '5';
            }
            else if (96 >= gain)
            {
                gainPos = '6';
            }
            else if (112 >= gain)
            {
                gainPos = '7';
            }
            else if (128 >= gain)
            {
                gainPos = '8';
            }
            else if (144 >= gain)
            {
                gainPos = '9';
            }
            else if (160 >= gain)
            {
                gainPos = 'A';
            }
            else if (176 >= gain)
            {
                gainPos = 'B';
            }
            else if (192 >= gain)
            {
                gainPos = 'C';
            }
            else if (208 >= gain)
            {
                gainPos = 'D';
            }
            else if (224 >= gain)
            {
                gainPos = 'E';
            }
            else if (240 >= gain)
            {
                gainPos = 'F';
            }
            else
            {
                gainPos = 'G';
            }
            return gainPos;
        }
        /// <summary>
        /// Inverse of ConvertGainToChar, returning the upper bound of each band. '0' gives 5, and
        /// '1' to 'F' give 16 to 240 in steps of 16.
        /// </summary>
        private byte ConvertCharToGain(char gain)
        {
            byte Hexgain = 0xff;
            if ('0' == gain)
            {
                Hexgain = 5;
            }
            else  if ('1' == gain)
            {
                Hexgain = 16;
            }
            else  if ('2' == gain)
            {
                Hexgain = 32;
            }
            else  if ('3' == gain)
            {
                Hexgain = 48;
            }
            else  if ('4' == gain)
            {
                Hexgain = 64;
            }
            else  if ('5' == gain)
            {
                Hexgain = 80;
            }
            else  if ('6' == gain)
            {
                Hexgain = 96;
            }
            else  if ('7' == gain)
            {
                Hexgain = 112;
            }
            else  if ('8' == gain)
            {
                Hexgain = 128;
            }
            else  if ('9' == gain)
            {
                Hexgain = 144;
            }
            else  if ('A' == gain)
            {
                Hexgain = 160;
            }
            else  if ('B' == gain)
            {
                Hexgain = 176;
            }
            else  if ('C' == gain)
            {
                Hexgain = 192;
            }
            else  if ('D' == gain)
            {
                Hexgain = 208;
            }
            else  if ('E' == gain)
            {
                Hexgain = 224;
            }
            else  if ('F' == gain)
            {
                Hexgain = 240;
            }
            else
            {
                // Any other character, including 'G' and lowercase letters, gives 255.
                Hexgain = 255;
            }
            return Hexgain;
        }
        #endregion
        #region Constants
        /// <summary>
        /// Reply size passed to every ReadRegister and WriteRegister call.
        /// </summary>
        const UInt32 RESP_BYTES = 500;
        const float TRIGGER_PRECISION = 1000;
        /// <summary>
        /// Scale for offsets, also used as the divisor for offset and calibration writes.
        /// </summary>
        const float OFFSET_PRECISION = 1000;
        /// <summary>
        /// Position deltas are cached in tenths.
        /// </summary>
        const float DELTA_PRECISION = 10;
        /// <summary>
        /// Product and interface levels are cached in thousandths.
        /// </summary>
        const float LEVEL_PRECISION = 1000;
        /// <summary>
        /// Individual temperatures and their average are cached multiplied by 10000.
        /// </summary>
        const float TEMP_PRECISION = 10000;
        /// <summary>
        /// Correction slopes and intercepts are cached multiplied by 1000000.
        /// </summary>
        const float TEMP_CORRECT_PRECISION = 1000000;
        /// <summary>
        /// Gradient is cached multiplied by 100000, both when read and when written.
        /// </summary>
        const float GRADIENT_PRECISION = 100000;
        /// <summary>
        /// Sensor positions are cached in thousandths for both reads and writes.
        /// </summary>
        const float TEMP_POS_PRECISION = 1000;        
        #endregion
        #endregion
    }
}
