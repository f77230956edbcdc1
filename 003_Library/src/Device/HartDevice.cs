/*
 * Drives one field device over a HART serial link and mirrors its settings into the shared
 * DataBase passed to the constructor. Reads are queued: each public ReadX wraps its private
 * transmit handler in a DeviceTableEntry through QueueMessage. When that handler runs, it sends
 * one command through HartAdapter and passes the reply to a DecodeCommandN method, which validates
 * the frame, scales the values and stores them with DatabaseInsert. Most writes run at once on the
 * caller's thread: they gather the sibling values a multi-field command needs from the database,
 * pack a payload, send it through WriteParameter and decode the reply back into the database.
 * Every long-frame command is addressed with uid and NumPreambles, which only DecodeCommand0
 * changes, so those commands go out with uid 0 and five preambles until a command-0 reply has been
 * decoded.
 */
using System;
using System.Linq;
using System.Text;

using Protocol.Adapter;
using Protocol.Interface;
using Protocol.Device.Base;

using Protocol.Enumerations;

using System.Threading;

namespace Protocol.Device
{
    /// <summary>
    /// Each public method takes an object that must be a HartDeviceArgs; the casts throw
    /// InvalidCastException for any other type. Results reach callers through the args' Status,
    /// Value and CommandStatus and through the database. Return values only report whether queuing,
    /// sending or decoding succeeded.
    /// </summary>
    public class HartDevice : BaseDevice,
        IConfiguration,         //!> Configuration device methods
        IPosition,              //!> Position device methods
        ICurrent,               //!> Current device methods
        ITemperature,           //!> Temperature device methods
        IFault,                 //!> Fault device methods
        IMemory                 //!> Memory device methods
    {
        /// <summary>
        /// Passed unchanged as the response-size argument of every SendCommand and SendCommand0
        /// call, so changing it affects every request this class makes.
        /// </summary>
        private const uint RESP_BYTES = 500;

        /// <summary>
        /// The precision constants are scale factors between the device's IEEE floats and the uint
        /// values kept in the database. A read stores float × factor and a write sends value ÷
        /// factor. With 1e11, a gradient of 1e-8 on the wire is stored as 1000.
        /// </summary>
        private const float GRADIENT_PRECISION = 1e+11F;
        /// <summary>
        /// Used only for loop range values in DecodeCommand60: a 4.0 read from the device is stored
        /// as 4000.
        /// </summary>
        private const float ANALOG_PRECISION = 1000.0F;
        /// <summary>
        /// Used for product and interface levels, calibration readings and every trim point,
        /// including the temperature ones: 12500 in the database is 12.5 on the wire.
        /// </summary>
        private const float LEVEL_PRECISION = 1000.0F;
        /// <summary>
        /// Used only when DecodeCommand33 reads variable 1. A reading of 21.5 is stored as 215000,
        /// and no write path divides by this factor.
        /// </summary>
        private const float TEMP_PRECISION = 10000.0F;
        /// <summary>
        /// Applies to all four magnet offsets in both directions: 2500 is sent as 2.5.
        /// </summary>
        private const float OFFSET_PRECISION = 1000.0F;
        /// <summary>
        /// Scales the position float at byte 2 of the temperature-settings frame, so 1250 is 1.25.
        /// </summary>
        private const float TEMP_POS_PRECISION = 1000.0F;
        /// <summary>
        /// Scales the slope and intercept floats of the temperature-settings frame: 1500000 is 1.5.
        /// </summary>
        private const float TEMP_CORRECT_PRECISION = 1e+6F;
        /// <summary>
        /// Scales the four position deltas in both directions, with the same resolution as the
        /// offsets.
        /// </summary>
        private const float DELTA_PRECISION = 1000.0F;
        /// <summary>
        /// Damping values carry one decimal place: 25 in the database is 2.5 on the wire.
        /// </summary>
        private const float DAMPING_PRECISION = 10.0F;

        /// <summary>
        /// Three-byte unique ID taken from bytes 9–11 of a command-0 reply and sent with every
        /// long-frame command. It stays 0 until DecodeCommand0 accepts a reply, and nothing else in
        /// this class assigns it.
        /// </summary>
        private uint uid;
        /// <summary>
        /// Preamble count for long-frame commands. It starts at 5, and DecodeCommand0 lowers it to
        /// 4 once a command-0 reply passes validation.
        /// </summary>
        private ushort NumPreambles = 5;
        /// <summary>
        /// Passed alongside uid to every long-frame SendCommand call and never reassigned in this
        /// class.
        /// </summary>
        private uint did = 0x82F4EF;

        /// <summary>
        /// Hands the shared database to BaseDevice and sets the base class's MaxErrorsAllowed to 4.
        /// No port is opened and nothing is queued until Initialize runs.
        /// </summary>
        public HartDevice(DataBase data) : base(data)
        {
            MaxErrorsAllowed = 4;
        }

        #region BaseDevice Methods

        /// <summary>
        /// Opens the port once. While IsInitialized is false, it records the short address used by
        /// command 0, creates a fresh HartAdapter and opens it. A failed open leaves IsInitialized
        /// false, so a later call retries with another new adapter. A call after a successful open
        /// skips everything and returns true.
        /// </summary>
        public override bool Initialize(string port, int address)
        {
            // This args object is used only for the heartbeat, which receives the one-second
            // frequency below.
            HartDeviceArgs args = new HartDeviceArgs();
            if (!IsInitialized)
            {
                // DeviceAddress is the one-byte short address that the command-0 handlers send. It
                // is set only here, so a different address needs a fresh Initialize.
                DeviceAddress = address;

                //!> Initialize device comm port
                Adapter = new HartAdapter();
                // IsInitialized mirrors the open result. QueueMessage and WriteParameter refuse
                // all work while it is false.
                IsInitialized = Adapter.OpenComm(port);

                // Runs whether or not the port opened, so the database is prepared even when this
                // method returns false.
                InitializeDatabase();

                if (IsInitialized)
                {
                    // The heartbeat is queued only after StartProcess. Its command-0 replies keep
                    // SW_REVISION, HW_REVISION, SERIAL_NUM, uid and NumPreambles current, and
                    // IsAlive and every long-frame command depend on those values.
                    StartProcess();
                    args.Freq = Frequency.FREQ_1S_CYCLE;
                    StartHeartBeat(args);
                }
            }

            return IsInitialized;
        }

        /// <summary>
        /// Calls StopProcess before closing the port, then clears IsInitialized so that
        /// QueueMessage and WriteParameter refuse new work. A call with no arguments binds to this
        /// overload rather than the one with an optional parameter, because C# prefers the
        /// candidate that needs no default value filled in.
        /// </summary>
        public override void DeInitialize()
        {
            StopProcess();
            Adapter.CloseComm();
            IsInitialized = false;
        }

        /// <summary>
        /// With kill set, this only clears IsRunning instead of calling StopProcess. Either way the
        /// port is closed and IsInitialized is cleared, so queuing and writing stop being accepted.
        /// </summary>
        public override void DeInitialize(bool kill = false)
        {
            if (kill)
                IsRunning = false;
            else
                StopProcess();

            Adapter.CloseComm();
            IsInitialized = false;
        }

        /// <summary>
        /// Hands out a fresh default HartDeviceArgs for callers to fill. Every cast in this class
        /// requires that concrete type.
        /// </summary>
        public override BaseDeviceArgs GetArgs()
        {
            return (new HartDeviceArgs());
        }

        /// <summary>
        /// Reads the device's full parameter set into the database in one pass. Queued processing
        /// is stopped, program and factory mode are requested, each read runs in turn, and then
        /// StartProcess is called again. A single args object with FREQ_0_CYCLE is shared by every
        /// step, so its Value and Status are overwritten each time and afterwards reflect only the
        /// last step.
        /// </summary>
        public override void LearnDevice()
        {
            HartDeviceArgs args = new HartDeviceArgs(Frequency.FREQ_0_CYCLE);
            StopProcess();
            // Neither mode result is checked; the reads below run whatever the two requests
            // returned.
            EnterProgramMode();
            EnterFactoryMode();

            //!> All fields
            ReadSWRevisionTransmitHandler(args);
            ReadHWRevisionTransmitHandler(args);
            ReadSerialNumberTransmitHandler(args);
            // The configuration read comes early, so CONFIGURATION and NUM_READINGS are stored
            // before the trigger, gain and blanking reads.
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
            // ReadPositionDelta0–2 and ReadNumberReadings, like ReadTemperatureUnits further down,
            // are the public queuing wrappers rather than handlers. They only insert table entries
            // that carry this same args object, and QueueMessage accepts those entries only while
            // IsInitialized is true.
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
            ReadTempIntercept1TransmitHandler(args);
            ReadTempSlope1TransmitHandler(args);
            ReadFaultsTransmitHandler(args);
            ReadLoop1TransmitHandler(args);
            ReadLoop2TransmitHandler(args);
            ReadDVAssignmentsTransmitHandler(args);
            // The three trim-point reads send variable indices 0, 1 and 2. DecodeCommand80 turns
            // each index into an offset from PRODUCT_ZERO and PRODUCT_SPAN.
            ReadProductTrimPointsTransmitHandler(args);
            ReadTemperatureTrimPointsTransmitHandler(args);
            ReadInterfaceTrimPointsTransmitHandler(args);

            // Called even if some reads above failed, so queued work resumes whatever the outcome
            // of the learning pass.
            StartProcess();
        }

        /// <summary>
        /// Blocks the calling thread for five seconds, then judges the device alive from the
        /// SW_REVISION value stored by the heartbeat. DecodeCommand0 stores 0x100 plus byte 6 of
        /// the reply, so any decoded revision is at least 256. A false GetField or a stored 0 gives
        /// false.
        /// </summary>
        public override bool IsAlive()
        {    
            //!> Allow boot-up time
            Thread.Sleep(5000);

            bool result = false;
            uint revision = 0;

            if(GetField(DataField.SW_REVISION, ref revision))
                if (revision != 0)
                    result = true;

            return result;
        }

        /// <summary>
        /// Queues the command-0 read with the caller's args; Initialize passes FREQ_1S_CYCLE. The
        /// return value only says whether the entry was queued.
        /// </summary>
        public override bool StartHeartBeat(object args)
        {
            return (QueueMessage(args, ReadSWRevisionTransmitHandler));
        }

        /// <summary>
        /// Sends the fixed program-mode key directly rather than through the queue. Success means
        /// only that the adapter returned SUCCESS; the content of the reply does not affect the
        /// result.
        /// </summary>
        public override bool EnterProgramMode()
        {
            bool result = false;

            HartDeviceArgs args = new HartDeviceArgs();
            // WriteProgramModeTransmitHandler sends this key big-endian after a leading 0x00 byte.
            args.Value = 0x474F5250;
            args.Freq = Frequency.FREQ_0_CYCLE;

            WriteProgramModeTransmitHandler(args);
            if (args.Status == HartResponse.SUCCESS)
                result = true;

            return result;
        }

        /// <summary>
        /// Sends the fixed factory-mode key directly. The result comes from the adapter status
        /// alone; the byte-0 check inside DecodeCommand142 does not feed into it.
        /// </summary>
        public override bool EnterFactoryMode()
        {
            bool result = false;

            HartDeviceArgs args = new HartDeviceArgs();
            // WriteFactoryModeTransmitHandler sends this key as four big-endian bytes with no flag
            // byte.
            args.Value = 0x2153544D;
            args.Freq = Frequency.FREQ_0_CYCLE;

            WriteFactoryModeTransmitHandler(args);
            if (args.Status == HartResponse.SUCCESS)
                result = true;

            return result;
        }

        /// <summary>
        /// Leaves program mode by sending WRITE_CRC with an empty payload, not the 0x01 flag form
        /// that WriteExitProgramMode builds. The result is WriteParameter's success.
        /// </summary>
        public override bool ExitProgramMode()
        {
            HartDeviceArgs args = new HartDeviceArgs();
            args.Freq = Frequency.FREQ_0_CYCLE;
            return (WriteCRC(args));
        }
        #endregion

        #region General Methods
        
        /// <summary>
        /// The SW revision, HW revision and serial number are all read with the same command-0
        /// request, and DecodeCommand0 stores all three from one reply, so queuing any of these
        /// wrappers refreshes all of them.
        /// </summary>
        public bool ReadSWRevision(object args)
        {
            return (QueueMessage(args, ReadSWRevisionTransmitHandler));
        }

        /// <summary>
        /// Command 0 goes out with the one-byte short address from Initialize and takes neither uid
        /// nor preambles. The response variable starts as an empty array and is passed by ref, so
        /// the decoder reads whatever array the adapter leaves in it.
        /// </summary>
        private bool ReadSWRevisionTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand0(ref response, (byte)DeviceAddress, RESP_BYTES);

            // Decoding also sets NumPreambles and uid, which is why this handler serves as the
            // heartbeat.
            return (DecodeCommand0((HartDeviceArgs)args, response));
        }

        public bool ReadHWRevision(object args)
        {
            return (QueueMessage(args, ReadHWRevisionTransmitHandler));
        }

        /// <summary>
        /// Sends the same request and uses the same decode as ReadSWRevisionTransmitHandler, so its
        /// reply updates all three command-0 fields.
        /// </summary>
        private bool ReadHWRevisionTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand0(ref response, (byte)DeviceAddress, RESP_BYTES);

            return (DecodeCommand0((HartDeviceArgs)args, response));
        }

        public bool ReadSerialNumber(object args)
        {
            return (QueueMessage(args, ReadSerialNumberTransmitHandler));
        }

        /// <summary>
        /// Sends the same request and uses the same decode as the other two command-0 handlers; the
        /// serial number is bytes 9–11 of the reply.
        /// </summary>
        private bool ReadSerialNumberTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand0(ref response, (byte)DeviceAddress, RESP_BYTES);

            return (DecodeCommand0((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Queues READ_ADD_CONFIG. ReadNumberReadings sends the same command, and DecodeCommand169
        /// stores both CONFIGURATION and NUM_READINGS from either one.
        /// </summary>
        public bool ReadConfiguration(object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        /// <summary>
        /// Long-frame request with an empty body. The result is whatever DecodeCommand169 returns,
        /// which is false unless the adapter reported SUCCESS and at least five bytes came back.
        /// </summary>
        private bool ReadConfigurationTransmitHandler(object args)
        {
            bool status = false;
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_CONFIG, ref response, RESP_BYTES);

            status = DecodeCommand169((HartDeviceArgs)args, response);

            return status;
        }

        /// <summary>
        /// The four trigger-level reads, ReadMinTrigger, ReadThresholdDelta and
        /// ReadThresholdPercentage all send READ_TRIG_SETTINGS and decode the same 14-byte reply,
        /// so each one refreshes all seven trigger fields.
        /// </summary>
        public bool ReadTriggerLevel0(object args)
        {
            return QueueMessage(args, ReadTriggerLevel0TransmitHandler);
        }

        /// <summary>
        /// Empty request body. DecodeCommand156 needs at least 14 reply bytes before it stores
        /// anything.
        /// </summary>
        private bool ReadTriggerLevel0TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        public bool ReadTriggerLevel1(object args)
        {
            return QueueMessage(args, ReadTriggerLevel1TransmitHandler);
        }

        /// <summary>
        /// Same request and decode as the level-0 handler; trigger level 1 sits at reply offset 4.
        /// </summary>
        private bool ReadTriggerLevel1TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        public bool ReadTriggerLevel2(object args)
        {
            return QueueMessage(args, ReadTriggerLevel2TransmitHandler);
        }

        /// <summary>
        /// Same request and decode as the level-0 handler; trigger level 2 sits at reply offset 6.
        /// </summary>
        private bool ReadTriggerLevel2TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        public bool ReadTriggerLevel3(object args)
        {
            return QueueMessage(args, ReadTriggerLevel3TransmitHandler);
        }

        /// <summary>
        /// Same request and decode as the level-0 handler; trigger level 3 sits at reply offset 8
        /// and is stored last.
        /// </summary>
        private bool ReadTriggerLevel3TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Queues the READ_INSTRUMENT_CONFIG read. Only the gradient is kept from its reply; the
        /// configuration bytes at 0–1 are skipped.
        /// </summary>
        public bool ReadGradient(object args)
        {
            return QueueMessage(args, ReadGradientTransmitHandler);
        }

        /// <summary>
        /// DecodeCommand129 requires a reply of at least 15 bytes and reads the gradient float from
        /// bytes 2–5.
        /// </summary>
        private bool ReadGradientTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_INSTRUMENT_CONFIG, ref response, RESP_BYTES);

            return (DecodeCommand129((HartDeviceArgs)args, response));
        }

        public bool ReadGain(object args)
        {
            return QueueMessage(args, ReadGainTransmitHandler);
        }

        /// <summary>
        /// DecodeCommand150 stores reply byte 0 unchanged as SIGNAL_GAIN.
        /// </summary>
        private bool ReadGainTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_GAIN, ref response, RESP_BYTES);

            return (DecodeCommand150((HartDeviceArgs)args, response));
        }

        public bool ReadMinTrigger(object args)
        {
            return QueueMessage(args, ReadMinTriggerTransmitHandler);
        }

        /// <summary>
        /// The minimum trigger is read from offset 10 of the same trigger-settings reply.
        /// </summary>
        private bool ReadMinTriggerTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Both blanking wrappers send READ_BLANKING, and DecodeCommand144 stores SARA_BLANKING and
        /// MAG_BLANKING from the one 8-byte reply.
        /// </summary>
        public bool ReadSaraBlanking(object args)
        {
            return QueueMessage(args, ReadSaraBlankingTransmitHandler);
        }

        private bool ReadSaraBlankingTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_BLANKING, ref response, RESP_BYTES);

            return (DecodeCommand144((HartDeviceArgs)args, response));
        }

        public bool ReadMagnetBlanking(object args)
        {
            return QueueMessage(args, ReadMagnetBlankingTransmitHandler);
        }

        /// <summary>
        /// Same request and decode as ReadSaraBlankingTransmitHandler; the magnet value is the
        /// second 32-bit integer in the reply.
        /// </summary>
        private bool ReadMagnetBlankingTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_BLANKING, ref response, RESP_BYTES);

            return (DecodeCommand144((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// All four offset reads send READ_MAG_OFFSET, and DecodeCommand141 stores OFFSET_0–3 from
        /// one 17-byte reply, so any of them refreshes all four.
        /// </summary>
        public bool ReadOffset0(object args)
        {
            return QueueMessage(args, ReadOffset0TransmitHandler);
        }

        /// <summary>
        /// Empty request body. The reply's unit byte at 0 is not stored, and the offsets are read
        /// as floats at 1, 5, 9 and 13.
        /// </summary>
        private bool ReadOffset0TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref response, RESP_BYTES);

            return (DecodeCommand141((HartDeviceArgs)args, response));
        }

        public bool ReadOffset1(object args)
        {
            return QueueMessage(args, ReadOffset1TransmitHandler);
        }

        private bool ReadOffset1TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref response, RESP_BYTES);

            return (DecodeCommand141((HartDeviceArgs)args, response));
        }

        public bool ReadOffset2(object args)
        {
            return QueueMessage(args, ReadOffset2TransmitHandler);
        }

        private bool ReadOffset2TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref response, RESP_BYTES);

            return (DecodeCommand141((HartDeviceArgs)args, response));
        }

        public bool ReadOffset3(object args)
        {
            return QueueMessage(args, ReadOffset3TransmitHandler);
        }

        private bool ReadOffset3TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref response, RESP_BYTES);

            return (DecodeCommand141((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// All four position-delta reads send READ_MAG_DELTA and decode POS_DELTA_0–3 together from
        /// a 17-byte reply.
        /// </summary>
        public bool ReadPositionDelta0(object args)
        {
            return QueueMessage(args, ReadPositionDelta0TransmitHandler);
        }

        /// <summary>
        /// Same frame shape as the offset reply: a unit byte, then four big-endian floats scaled by
        /// DELTA_PRECISION.
        /// </summary>
        private bool ReadPositionDelta0TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref response, RESP_BYTES);

            return (DecodeCommand152((HartDeviceArgs)args, response));
        }

        public bool ReadPositionDelta1(object args)
        {
            return QueueMessage(args, ReadPositionDelta1TransmitHandler);
        }

        private bool ReadPositionDelta1TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref response, RESP_BYTES);

            return (DecodeCommand152((HartDeviceArgs)args, response));
        }

        public bool ReadPositionDelta2(object args)
        {
            return QueueMessage(args, ReadPositionDelta2TransmitHandler);
        }

        private bool ReadPositionDelta2TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref response, RESP_BYTES);

            return (DecodeCommand152((HartDeviceArgs)args, response));
        }

        public bool ReadPositionDelta3(object args)
        {
            return QueueMessage(args, ReadPositionDelta3TransmitHandler);
        }

        private bool ReadPositionDelta3TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref response, RESP_BYTES);

            return (DecodeCommand152((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Sends the same READ_ADD_CONFIG request as ReadConfiguration; byte 4 of the reply becomes
        /// NUM_READINGS.
        /// </summary>
        public bool ReadNumberReadings(object args)
        {
            return QueueMessage(args, ReadNumberReadingsTransmitHandler);
        }

        /// <summary>
        /// CONFIGURATION is also rewritten from bytes 0–3, so this read and ReadConfiguration are
        /// interchangeable.
        /// </summary>
        private bool ReadNumberReadingsTransmitHandler(object args)
        {
            bool status = false;
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_CONFIG, ref response, RESP_BYTES);

            status = DecodeCommand169((HartDeviceArgs)args, response);

            return status;
        }

        public bool ReadBlankingReference(object args)
        {
            return QueueMessage(args, ReadBlankingReferenceTransmitHandler);
        }

        private bool ReadBlankingReferenceTransmitHandler(object args)
        {
                return true;
        }

        /// <summary>
        /// The threshold delta is the first 16-bit value of the trigger-settings reply.
        /// </summary>
        public bool ReadThresholdDelta(object args)
        {
            return QueueMessage(args, ReadThresholdDeltaTransmitHandler);
        }

        private bool ReadThresholdDeltaTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        public bool ReadThresholdPercentage(object args)
        {
            return QueueMessage(args, ReadThresholdPercentageTransmitHandler);
        }

        /// <summary>
        /// The threshold percentage is the last 16-bit value of the reply, at offset 12.
        /// </summary>
        private bool ReadThresholdPercentageTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand156((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Writes the configuration word together with the stored reading count, because
        /// WRITE_ADD_CONFIG carries both values.
        /// </summary>
        public bool WriteConfiguration(object args)
        {
            bool status = false;
            // 15 bytes are allocated and only bytes 0–4 are filled below; the remaining bytes stay
            // 0 and are sent as they are.
            byte[] payload = new byte[15];
            uint numReadings = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            uint configuration = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.NUM_READINGS;

            // NUM_READINGS must already be in the database, for example from ReadConfiguration. If
            // Select fails, nothing is sent and false is returned.
            status = Data.Select(ref dbArgs);
            if (status)
            {
                numReadings = dbArgs.value;

                // The configuration goes low byte first: 0x00000108 becomes 08 01 00 00.
                payload[0] = (byte)(configuration);
                payload[1] = (byte)(configuration >> 8);
                payload[2] = (byte)(configuration >> 16);
                payload[3] = (byte)(configuration >> 24);

                // Only the low byte of the reading count fits, so a stored 260 would go out as 4.
                payload[4] = (byte)(numReadings);

                // payload is passed by ref. DecodeCommand168 reads whatever array the adapter
                // leaves in it, stores it back as CONFIGURATION and NUM_READINGS, and its result
                // becomes the return value.
                status = WriteParameter(HartCommand.WRITE_ADD_CONFIG, ref payload, (HartDeviceArgs)args);

                if (status)
                    status = DecodeCommand168((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// WRITE_MAG_OFFSET carries all four offsets and the length unit. Changing offset 0
        /// therefore first reads LEN_UNIT and OFFSET_1–3 from the database. The chain stops at the
        /// first failed Select and returns false without sending.
        /// </summary>
        public bool WriteOffset0(object args)
        {
            bool status = false;

            uint units = 0;
            uint offset0 = 0;
            uint offset1 = 0;
            uint offset2 = 0;
            uint offset3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // The new value comes from args. Every other value in the frame is the copy the
            // database currently holds.
            offset0 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.OFFSET_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset1 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset2 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset3 = dbArgs.value;

                // units is narrowed to a byte here and mapped to its wire code inside WriteOffset.
                status = WriteOffset((byte)units, offset0, offset1, offset2, offset3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering as WriteOffset0, with the new value placed in the second slot and
        /// OFFSET_0, 2 and 3 read from the database.
        /// </summary>
        public bool WriteOffset1(object args)
        {
            bool status = false;

            uint units = 0;
            uint offset0 = 0;
            uint offset1 = 0;
            uint offset2 = 0;
            uint offset3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            offset1 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.OFFSET_0;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset0 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset2 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset3 = dbArgs.value;

                status = WriteOffset((byte)units, offset0, offset1, offset2, offset3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value placed in the third slot and OFFSET_0, 1 and 3 read
        /// from the database.
        /// </summary>
        public bool WriteOffset2(object args)
        {
            bool status = false;

            uint units = 0;
            uint offset0 = 0;
            uint offset1 = 0;
            uint offset2 = 0;
            uint offset3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            offset2 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.OFFSET_0;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset0 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset1 = dbArgs.value;

                dbArgs.field = DataField.OFFSET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset3 = dbArgs.value;
                status = WriteOffset((byte)units, offset0, offset1, offset2, offset3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Builds the 17-byte frame: the unit code at 0, then four big-endian floats at 1, 5, 9 and
        /// 13, each value divided by 1000. An offset of 2500 goes out as 2.5, which is 40 20 00 00.
        /// </summary>
        private bool WriteOffset(byte units, uint offset0, uint offset1, uint offset2, uint offset3, HartDeviceArgs args)
        {
            bool result = false;
            byte[] payload = new byte[17];

            payload[0] = ConvertToUnits(units, Library.Enumeration.SettingsType.Level);
            OutputUintToFloat(ref payload, offset0, 1, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset1, 5, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset2, 9, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset3, 13, OFFSET_PRECISION);

            result = WriteParameter(HartCommand.WRITE_MAG_OFFSET, ref payload, args);

            // The reply is decoded back into OFFSET_0–3, but the return value is WriteParameter's,
            // not the decoder's.
            if (result)
                DecodeCommand140(args, payload);

            return result;
        }

        /// <summary>
        /// Sends one calibration reading for the magnet index stored in PRODUCT_MAG, using the
        /// current length unit. The interface and roof variants differ only in which magnet field
        /// they read.
        /// </summary>
        public bool WriteProductCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint mag = 0;
            uint reading = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            reading = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.PRODUCT_MAG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                mag = dbArgs.value;

                // Both stored values are narrowed to bytes. A magnet index above 255 keeps only
                // its low byte.
                status = WriteCalibration((byte)units, (byte)mag, reading, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same as the product calibration but takes the magnet index from INTERFACE_MAG.
        /// </summary>
        public bool WriteInterfaceCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint mag = 0;
            uint reading = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            reading = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.INTERFACE_MAG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                mag = dbArgs.value;

                status = WriteCalibration((byte)units, (byte)mag, reading, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same as the product calibration but takes the magnet index from ROOF_MAG.
        /// </summary>
        public bool WriteRoofCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint mag = 0;
            uint reading = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            reading = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = dbArgs.value;

                dbArgs.field = DataField.ROOF_MAG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                mag = dbArgs.value;

                status = WriteCalibration((byte)units, (byte)mag, reading, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Builds a 6-byte frame: the unit code, the magnet index, then the reading divided by 1000
        /// as a big-endian float at 2, so 1234 is sent as 1.234. DecodeCommand134 only
        /// length-checks the reply, and the return value is WriteParameter's.
        /// </summary>
        private bool WriteCalibration(byte units, byte mag, uint reading, HartDeviceArgs args)
        {
            bool result = false;
            byte[] payload = new byte[6];

            payload[0] = ConvertToUnits(units, Library.Enumeration.SettingsType.Level);
            payload[1] = mag;
            OutputUintToFloat(ref payload, reading, 2, LEVEL_PRECISION);

            result = WriteParameter(HartCommand.WRITE_MAG_CAL, ref payload, args);

            if (result)
                DecodeCommand134(args, payload);

            return result;
        }

        /// <summary>
        /// Reads CONFIGURATION from the database first, because WRITE_INSTRUMENT_CONFIG carries it
        /// alongside the gradient. A failed Select sends nothing.
        /// </summary>
        public bool WriteGradient(object args)
        {
            bool status = false;
            byte[] payload = new byte[15];
            ushort configuration = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            uint gradient = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.CONFIGURATION;

            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Only the low 16 bits of the stored configuration are kept; they are written low
                // byte first at 0 and 1.
                configuration = (ushort)dbArgs.value;

                payload[0] = (byte)(configuration);
                payload[1] = (byte)(configuration >> 8);
                // The gradient is divided by 1e11 and written as a big-endian float at 2–5, so
                // 1000 becomes 1e-8. Bytes 6–14 stay 0.
                OutputUintToFloat(ref payload, gradient, 2, GRADIENT_PRECISION);
                status = WriteParameter(HartCommand.WRITE_INSTRUMENT_CONFIG, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand128((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Sends a single-byte payload, so a value above 255 keeps only its low byte. The echoed
        /// byte is stored as SIGNAL_GAIN.
        /// </summary>
        public bool WriteGain(object args)
        {
            bool status = false;
            byte[] payload = new byte[1];

            payload[0] = (byte)((HartDeviceArgs)args).Value;
            status = WriteParameter(HartCommand.WRITE_GAIN, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand149((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// WRITE_BLANKING carries both blanking values. The magnet value is fetched from the
        /// database, and both are packed as big-endian 32-bit integers: this one at 0–3, the magnet
        /// one at 4–7. A value of 300 becomes 00 00 01 2C.
        /// </summary>
        public bool WriteSaraBlanking(object args)
        {
            bool status = false;
            byte[] payload = new byte[8];
            uint magBlanking = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            uint saraBlanking = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.MAG_BLANKING;

            status = Data.Select(ref dbArgs);
            if (status)
            {
                magBlanking = (ushort)dbArgs.value;

                payload[0] = (byte)(saraBlanking >> 24);
                payload[1] = (byte)(saraBlanking >> 16);
                payload[2] = (byte)(saraBlanking >> 8);
                payload[3] = (byte)(saraBlanking);

                payload[4] = (byte)(magBlanking >> 24);
                payload[5] = (byte)(magBlanking >> 16);
                payload[6] = (byte)(magBlanking >> 8);
                payload[7] = (byte)(magBlanking);

                status = WriteParameter(HartCommand.WRITE_BLANKING, ref payload, (HartDeviceArgs)args);
                // DecodeCommand143 reads both values back from the reply and stores them unscaled.
                if (status)
                    DecodeCommand143((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Mirror of WriteSaraBlanking: the new magnet value goes at 4–7 and the stored
        /// SARA_BLANKING value at 0–3.
        /// </summary>
        public bool WriteMagnetBlanking(object args)
        {
            bool status = false;
            byte[] payload = new byte[8];

            uint saraBlanking = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            uint magBlanking = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.SARA_BLANKING;

            status = Data.Select(ref dbArgs);
            if (status)
            {
                saraBlanking = (ushort)dbArgs.value;

                payload[0] = (byte)(saraBlanking >> 24);
                payload[1] = (byte)(saraBlanking >> 16);
                payload[2] = (byte)(saraBlanking >> 8);
                payload[3] = (byte)(saraBlanking);

                payload[4] = (byte)(magBlanking >> 24);
                payload[5] = (byte)(magBlanking >> 16);
                payload[6] = (byte)(magBlanking >> 8);
                payload[7] = (byte)(magBlanking);

                status = WriteParameter(HartCommand.WRITE_BLANKING, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand143((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Sends the reference magnet as one byte; the echoed byte is stored as BLANKING_REF.
        /// </summary>
        public bool WriteBlankingReference(object args)
        {
            bool status = false;
            byte[] payload = new byte[1];

            payload[0] = (byte)((HartDeviceArgs)args).Value;
            status = WriteParameter(HartCommand.WRITE_REF_MAG, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand137((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// WRITE_TRIG_SETTINGS replaces all seven trigger settings at once, so the new level 0 is
        /// combined with six values read from the database. Those are the TRIG_LVL_SET_1–3 fields,
        /// THRESH_DELTA, MIN_TRIG and THRESH_PERCENT. Every value is narrowed to 16 bits, and any
        /// failed Select aborts before sending.
        /// </summary>
        public bool WriteTriggerLevel0(object args)
        {
            bool status = false;

            ushort minTrig = 0;
            ushort percent = 0;
            ushort delta = 0;
            ushort trig2 = 0;
            ushort trig3 = 0;
            ushort trig4 = 0;

            //!< Current desired write value
            ushort trig1 = (ushort)((HartDeviceArgs)args).Value; ;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_1;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                // Arguments are passed in frame order, which differs from the order of the reads
                // above.
                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering as WriteTriggerLevel0, with the new value in the second trigger slot and
        /// TRIG_LVL_SET_0, 2 and 3 read from the database.
        /// </summary>
        public bool WriteTriggerLevel1(object args)
        {
            bool status = false;

            ushort minTrig = 0;
            ushort percent = 0;
            ushort delta = 0;
            ushort trig1 = 0;
            ushort trig3 = 0;
            ushort trig4 = 0;

            //!< Current desired write value
            ushort trig2 = (ushort)((HartDeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value in the third trigger slot and TRIG_LVL_SET_0, 1 and 3
        /// read from the database.
        /// </summary>
        public bool WriteTriggerLevel2(object args)
        {
            bool status = false;

            ushort minTrig = 0;
            ushort percent = 0;
            ushort delta = 0;
            ushort trig1 = 0;
            ushort trig2 = 0;
            ushort trig4 = 0;

            //!< Current desired write value
            ushort trig3 = (ushort)((HartDeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value in the fourth trigger slot and TRIG_LVL_SET_0–2 read
        /// from the database.
        /// </summary>
        public bool WriteTriggerLevel3(object args)
        {
            bool status = false;

            ushort minTrig = 0;
            ushort percent = 0;
            ushort delta = 0;
            ushort trig1 = 0;
            ushort trig2 = 0;
            ushort trig3 = 0;

            //!< Current desired write value
            ushort trig4 = (ushort)((HartDeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Packs seven big-endian 16-bit values into 14 bytes: the delta at 0, trigger levels at 2,
        /// 4, 6 and 8, the minimum trigger at 10 and the percentage at 12. A delta of 300 becomes
        /// 01 2C. DecodeCommand155 stores the reply into THRESH_DELTA, TRIG_LVL_0–3, MIN_TRIG and
        /// THRESH_PERCENT.
        /// </summary>
        private bool WriteTriggerLevels(ushort trig1, ushort trig2, ushort trig3, ushort trig4, ushort delta, ushort minTrig, ushort percent, HartDeviceArgs args)
        {
            bool status = false;
            byte[] payload = new byte[14];

            payload[0] = (byte)(delta >> 8);
            payload[1] = (byte)(delta);

            payload[2] = (byte)(trig1 >> 8);
            payload[3] = (byte)(trig1);
            payload[4] = (byte)(trig2 >> 8);
            payload[5] = (byte)(trig2);
            payload[6] = (byte)(trig3 >> 8);
            payload[7] = (byte)(trig3);
            payload[8] = (byte)(trig4 >> 8);
            payload[9] = (byte)(trig4);

            payload[10] = (byte)(minTrig >> 8);
            payload[11] = (byte)(minTrig);

            payload[12] = (byte)(percent >> 8);
            payload[13] = (byte)(percent);

            status = WriteParameter(HartCommand.WRITE_TRIG_SETTINGS, ref payload, args);
            // The decode result is discarded; the caller sees only WriteParameter's success.
            if (status)
                DecodeCommand155(args, payload);

            return status;
        }

        /// <summary>
        /// Places the new minimum trigger at offset 10 and reads the four trigger levels, delta and
        /// percentage from the database.
        /// </summary>
        public bool WriteMinTrigger(object args)
        {
            bool status = false;

            ushort minTrig = (ushort)((HartDeviceArgs)args).Value;
            ushort percent = 0;
            ushort delta = 0;
            ushort trig1 = 0;
            ushort trig2 = 0;
            ushort trig3 = 0;
            ushort trig4 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Places the new percentage at offset 12 and fetches the other six values. A percentage
        /// above 65535 keeps only its low 16 bits.
        /// </summary>
        public bool WriteThresholdPercentage(object args)
        {
            bool status = false;

            ushort percent = (ushort)((HartDeviceArgs)args).Value;
            ushort minTrig = 0;
            ushort delta = 0;
            ushort trig1 = 0;
            ushort trig2 = 0;
            ushort trig3 = 0;
            ushort trig4 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_DELTA;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Places the new delta at offset 0 and fetches the four levels, the minimum trigger and
        /// the percentage.
        /// </summary>
        public bool WriteThresholdDelta(object args)
        {
            bool status = false;

            ushort delta = (ushort)((HartDeviceArgs)args).Value;
            ushort percent = 0;
            ushort minTrig = 0;
            ushort trig1 = 0;
            ushort trig2 = 0;
            ushort trig3 = 0;
            ushort trig4 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                trig1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trig2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig3 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                trig4 = (ushort)dbArgs.value;

                dbArgs.field = DataField.MIN_TRIG;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                minTrig = (ushort)dbArgs.value;

                dbArgs.field = DataField.THRESH_PERCENT;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                percent = (ushort)dbArgs.value;

                status = WriteTriggerLevels(trig1, trig2, trig3, trig4, delta, minTrig, percent, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Unlike most writes, this one is queued; the key travels in args.Value.
        /// </summary>
        public bool WriteProgramMode(object args)
        {
            return (QueueMessage(args, WriteProgramModeTransmitHandler));
        }

        /// <summary>
        /// Builds a 5-byte frame: the flag byte 0x00, then the key big-endian at 1–4. It uses
        /// WriteParameter, so it sends only while IsInitialized is true and raises
        /// NotifyTransmitComplete itself.
        /// </summary>
        private bool WriteProgramModeTransmitHandler(object args)
        {
            bool status = false;
            byte[] payload = new byte[5];
            uint key = ((HartDeviceArgs)args).Value;

            payload[0] = 0x00;
            payload[1] = (byte)(key >> 24);
            payload[2] = (byte)(key >> 16);
            payload[3] = (byte)(key >> 8);
            payload[4] = (byte)(key);


            status = WriteParameter(HartCommand.ENABLE_WRITE_PROTECT, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand135((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Queued like WriteProgramMode; the key is taken from args.Value when the handler runs.
        /// </summary>
        public bool WriteFactoryMode(object args)
        {
            return (QueueMessage(args, WriteFactoryModeTransmitHandler));
        }

        /// <summary>
        /// Sends the key big-endian in four bytes. DecodeCommand142 additionally requires the
        /// reply's first byte to be 1, but only WriteParameter's result is returned.
        /// </summary>
        private bool WriteFactoryModeTransmitHandler(object args)
        {
            bool status = false;
            byte[] payload = new byte[4];
            uint key = ((HartDeviceArgs)args).Value;

            payload[0] = (byte)(key >> 24);
            payload[1] = (byte)(key >> 16);
            payload[2] = (byte)(key >> 8);
            payload[3] = (byte)(key);

            status = WriteParameter(HartCommand.ENABLE_FACTORY, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand142((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Uses the same command as program-mode entry with flag 0x01. The key follows low byte
        /// first at 1–4, and only its low 16 bits are taken from args.Value.
        /// </summary>
        public bool WriteExitProgramMode(object args)
        {
            bool status = false;
            byte[] payload = new byte[5];
            ushort key = (ushort)((HartDeviceArgs)args).Value;

            payload[0] = 0x01;
            payload[1] = (byte)(key);
            payload[2] = (byte)(key >> 8);
            payload[3] = (byte)(key >> 16);
            payload[4] = (byte)(key >> 24);

            status = WriteParameter(HartCommand.ENABLE_WRITE_PROTECT, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand135((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends the new polling address as one byte and stores the echoed byte as ADDRESS.
        /// DeviceAddress, which the command-0 requests use, is set only by Initialize.
        /// </summary>
        public bool WriteAddress(object args)
        {
            bool status = false;
            byte[] payload = new byte[1];

            payload[0] = (byte)((HartDeviceArgs)args).Value;

            status = WriteParameter(HartCommand.WRITE_POLL_ADDR_SIGNALING, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand6((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends the low 24 bits of args.Value big-endian, so 0x123456 becomes 12 34 56.
        /// DecodeCommand163 stores the echo as SERIAL_NUM. uid, which addresses every long-frame
        /// command, is refreshed only by DecodeCommand0.
        /// </summary>
        public bool WriteSerialNumber(object args)
        {
            bool status = false;
            byte[] payload = new byte[3];

            payload[2] = (byte)((HartDeviceArgs)args).Value;
            payload[1] = (byte)(((HartDeviceArgs)args).Value >> 8);
            payload[0] = (byte)(((HartDeviceArgs)args).Value >> 16);

            status = WriteParameter(HartCommand.WRITE_UNIQUE_ID, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand163((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Follows the same gather-then-send pattern as the offsets. WRITE_MAG_DELTA carries all
        /// four deltas, so LEN_UNIT and the other three deltas come from the database, and each
        /// delta is narrowed to 16 bits as it is read.
        /// </summary>
        public bool WritePositionDelta0(object args)
        {
            bool status = false;

            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta0 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta3 = (ushort)dbArgs.value;

                status = WritePositionDeltas(units, delta0, delta1, delta2, delta3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value in the second slot and POS_DELTA_0, 2 and 3 read from
        /// the database.
        /// </summary>
        public bool WritePositionDelta1(object args)
        {
            bool status = false;

            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta1 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_0;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta3 = (ushort)dbArgs.value;

                status = WritePositionDeltas(units, delta0, delta1, delta2, delta3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value in the third slot and POS_DELTA_0, 1 and 3 read from
        /// the database.
        /// </summary>
        public bool WritePositionDelta2(object args)
        {
            bool status = false;

            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta2 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_0;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_3;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta3 = (ushort)dbArgs.value;

                status = WritePositionDeltas(units, delta0, delta1, delta2, delta3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Same gathering, with the new value in the fourth slot and POS_DELTA_0–2 read from the
        /// database.
        /// </summary>
        public bool WritePositionDelta3(object args)
        {
            bool status = false;

            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta3 = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_0;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.POS_DELTA_2;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delta2 = (ushort)dbArgs.value;

                status = WritePositionDeltas(units, delta0, delta1, delta2, delta3, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Builds a frame identical in shape to WriteOffset's: the unit code, then four big-endian
        /// floats at 1, 5, 9 and 13, each value divided by 1000. The parameter names run 1–4 but
        /// carry deltas 0–3.
        /// </summary>
        private bool WritePositionDeltas(byte units, uint delta1, uint delta2, uint delta3, uint delta4, HartDeviceArgs args)
        {
            bool result = false;
            byte[] payload = new byte[17];

            payload[0] = ConvertToUnits(units, Library.Enumeration.SettingsType.Level);
            OutputUintToFloat(ref payload, delta1, 1, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta2, 5, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta3, 9, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta4, 13, DELTA_PRECISION);

            result = WriteParameter(HartCommand.WRITE_MAG_DELTA, ref payload, args);

            // DecodeCommand151 writes all four deltas back from the reply, and the return value is
            // WriteParameter's.
            if (result)
                DecodeCommand151(args, payload);

            return result;
        }

        /// <summary>
        /// Mirror of WriteConfiguration. The new reading count goes in byte 4, and the stored
        /// configuration fills bytes 0–3, low byte first.
        /// </summary>
        public bool WriteNumberReadings(object args)
        {
            bool status = false;
            byte[] payload = new byte[15];
            uint configuration = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            uint numReadings = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.CONFIGURATION;

            status = Data.Select(ref dbArgs);
            if (status)
            {
                configuration = dbArgs.value;

                payload[0] = (byte)(configuration);
                payload[1] = (byte)(configuration >> 8);
                payload[2] = (byte)(configuration >> 16);
                payload[3] = (byte)(configuration >> 24);

                payload[4] = (byte)(numReadings);

                status = WriteParameter(HartCommand.WRITE_ADD_CONFIG, ref payload, (HartDeviceArgs)args);

                // The decode result becomes the return value, so a short reply turns a successful
                // send into false.
                if (status)
                    status = DecodeCommand168((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// READ_DEVICE_VARS takes a one-byte variable index: the reads here use 0 for product, 2
        /// for interface and 1 for temperature. DecodeCommand33 picks its branch from the reply's
        /// first byte.
        /// </summary>
        public bool ReadProduct(object args)
        {
            return QueueMessage(args, ReadProductTransmitHandler);
        }

        /// <summary>
        /// The request byte goes in through the same variable the reply comes back in, since
        /// SendCommand takes it by ref.
        /// </summary>
        private bool ReadProductTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{0};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Index 2 makes DecodeCommand33 store LEN_UNIT and INTERFACE.
        /// </summary>
        public bool ReadInterface(object args)
        {
            return QueueMessage(args, ReadInterfaceTransmitHandler);
        }

        private bool ReadInterfaceTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 2 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        public bool ReadRoof(object args)
        {

            return false;
        }

        private bool ReadRoofTransmitHandler(object args)
        {

            return false;
        }

        /// <summary>
        /// Sends exactly the same request as ReadProduct, so it refreshes both LEN_UNIT and
        /// PRODUCT.
        /// </summary>
        public bool ReadLengthUnits(object args)
        {
            return QueueMessage(args, ReadLengthUnitsTransmitHandler);
        }

        private bool ReadLengthUnitsTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{0};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Product (index 0) and interface (index 2) share LEN_UNIT, so the same unit code is
        /// written to both variables in turn. The second write happens only if the first succeeded,
        /// and the result reflects the last write attempted. Local unit 1 is sent as code 48.
        /// </summary>
        public bool WriteLengthUnits(object args)
        {
            bool result = false;
            byte units = ConvertToUnits((byte)((HartDeviceArgs)args).Value, Library.Enumeration.SettingsType.Level);
            byte[] response;
            byte[] payload = new byte[2];
            // payload[0] stays 0 from array initialisation, which selects variable 0.
            payload[1] = units;

            response = payload;

            result = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref response, (HartDeviceArgs)args);

            if (result)
            {
                DecodeCommand53((HartDeviceArgs)args, response);

                // The second request is built from scratch with index 2, independent of whatever
                // the first reply left in response.
                payload = new byte[2];
                payload[0] = (2);
                payload[1] = units;
                response = payload;
                result = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref response, (HartDeviceArgs)args);

                if (result)
                    DecodeCommand53((HartDeviceArgs)args, response);
            }
            return result;
        }

        /// <summary>
        /// Sends the same index-1 request as ReadTemperatureAverage and ReadTemperatureUnits.
        /// DecodeCommand33 stores the one reading as both TEMP_AVG and TEMP_1.
        /// </summary>
        public bool ReadTemperature1(object args)
        {
            return QueueMessage(args, ReadTemperature1TransmitHandler);
        }

        private bool ReadTemperature1TransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{1};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        public bool ReadTemperature2(object args)
        {

            return false;
        }

        private bool ReadTemperature2TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature3(object args)
        {

            return false;
        }

        private bool ReadTemperature3TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature4(object args)
        {

            return false;
        }

        private bool ReadTemperature4TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature5(object args)
        {

            return false;
        }

        private bool ReadTemperature5TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature6(object args)
        {
            return false;
        }

        private bool ReadTemperature6TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature7(object args)
        {

            return false;
        }

        private bool ReadTemperature7TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature8(object args)
        {

            return false;
        }

        private bool ReadTemperature8TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature9(object args)
        {

            return false;
        }

        private bool ReadTemperature9TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature10(object args)
        {

            return false;
        }

        private bool ReadTemperature10TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature11(object args)
        {

            return false;
        }

        private bool ReadTemperature11TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature12(object args)
        {

            return false;
        }

        private bool ReadTemperature12TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature13(object args)
        {

            return false;
        }

        private bool ReadTemperature13TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature14(object args)
        {

            return false;
        }

        private bool ReadTemperature14TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature15(object args)
        {

            return false;
        }

        private bool ReadTemperature15TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature16(object args)
        {

            return false;
        }

        private bool ReadTemperature16TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature17(object args)
        {

            return false;
        }

        private bool ReadTemperature17TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature18(object args)
        {

            return false;
        }

        private bool ReadTemperature18TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature19(object args)
        {

            return false;
        }

        private bool ReadTemperature19TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature20(object args)
        {

            return false;
        }

        private bool ReadTemperature20TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature21(object args)
        {

            return false;
        }

        private bool ReadTemperature21TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature22(object args)
        {

            return false;
        }

        private bool ReadTemperature22TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature23(object args)
        {

            return false;
        }

        private bool ReadTemperature23TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature24(object args)
        {

            return false;
        }

        private bool ReadTemperature24TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTemperature25(object args)
        {

            return false;
        }

        private bool ReadTemperature25TransmitHandler(object args)
        {

            return false;
        }

        /// <summary>
        /// Identical on the wire to ReadTemperature1; both fields are written from the same float.
        /// </summary>
        public bool ReadTemperatureAverage(object args)
        {
            return QueueMessage(args, ReadTemperatureAverageTransmitHandler);
        }

        private bool ReadTemperatureAverageTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{1};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Runs from the queue like the other reads but never talks to the device; the sensor count
        /// is derived from the stored configuration.
        /// </summary>
        public bool ReadNumberSensors(object args)
        {
            return QueueMessage(args, ReadNumberSensorsTransmitHandler);
        }

        private bool ReadNumberSensorsTransmitHandler(object args)
        {
            uint value = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.CONFIGURATION;

            if (Data.Select(ref dbArgs))
            {
                // Bit 0x08 of CONFIGURATION decides the count: 0x0108 & 0x08 = 0x08 gives 1
                // sensor, while 0x0100 gives 0. A failed Select also gives 0.
                if (0x08 == (0x08 & dbArgs.value))
                    value = 1;
            }

            ((HartDeviceArgs)args).Value = value;

            // The count is stored as NUM_TEMPS through DatabaseInsert, subject to that method's
            // Status check.
            return DatabaseInsert(DataField.NUM_TEMPS, (HartDeviceArgs)args);
        }

        /// <summary>
        /// The three additional-temperature reads share READ_ADD_TEMP_SETTINGS, and
        /// DecodeCommand154 stores NUM_TEMP_AVGS, TEMP_SUB_DELTA and TEMP_I2C_DELAY from one reply.
        /// </summary>
        public bool ReadNumberTempAvgs(object args)
        {
            return QueueMessage(args, ReadNumberTempAvgsTransmitHandler);
        }

        private bool ReadNumberTempAvgsTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand154((HartDeviceArgs)args, response));
        }

        public bool ReadTempI2CDelay(object args)
        {
            return QueueMessage(args, ReadTempI2CDelayTransmitHandler);
        }

        /// <summary>
        /// Same request as the averages read; the delay is the big-endian 16-bit value at reply
        /// bytes 2–3.
        /// </summary>
        private bool ReadTempI2CDelayTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand154((HartDeviceArgs)args, response));
        }

        public bool ReadTempSubmergedDelta(object args)
        {
            return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler);
        }

        /// <summary>
        /// Same request again; the submerged delta is reply byte 1.
        /// </summary>
        private bool ReadTempSubmergedDeltaTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand154((HartDeviceArgs)args, response));
        }

        public bool ReadTemperatureUnits(object args)
        {
            return QueueMessage(args, ReadTemperatureUnitsTransmitHandler);
        }

        /// <summary>
        /// The index-1 request also stores the temperature reading, since DecodeCommand33 handles
        /// the unit and the value together.
        /// </summary>
        private bool ReadTemperatureUnitsTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{1};
            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref response, RESP_BYTES);

            return (DecodeCommand33((HartDeviceArgs)args, response));
        }

        public bool ReadTempPosition1(object args)
        {
            return QueueMessage(args, ReadTempPosition1TransmitHandler);
        }

        /// <summary>
        /// Sends index 0 with READ_TEMP_SETTINGS. DecodeCommand146 stores position, slope and
        /// intercept from the 14-byte reply.
        /// </summary>
        private bool ReadTempPosition1TransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{0};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand146((HartDeviceArgs)args, response));
        }

        public bool ReadTempPosition2(object args)
        {
            return false;
        }

        private bool ReadTempPosition2TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition3(object args)
        {
            return false;
        }

        private bool ReadTempPosition3TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition4(object args)
        {
            return false;
        }

        private bool ReadTempPosition4TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition5(object args)
        {
            return false;
        }

        private bool ReadTempPosition5TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition6(object args)
        {
            return false;
        }

        private bool ReadTempPosition6TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition7(object args)
        {
            return false;
        }

        private bool ReadTempPosition7TransmitHandler(object args)
        {
            return false;
        }

        public bool ReadTempPosition8(object args)
        {
            return false;
        }

        private bool ReadTempPosition8TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition9(object args)
        {
            return false;
        }

        private bool ReadTempPosition9TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition10(object args)
        {
            return false;
        }

        private bool ReadTempPosition10TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition11(object args)
        {
            return false;
        }

        private bool ReadTempPosition11TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition12(object args)
        {
            return false;
        }

        private bool ReadTempPosition12TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition13(object args)
        {
            return false;
        }

        private bool ReadTempPosition13TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition14(object args)
        {
            return false;
        }

        private bool ReadTempPosition14TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition15(object args)
        {
            return false;
        }

        private bool ReadTempPosition15TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition16(object args)
        {
            return false;
        }

        private bool ReadTempPosition16TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition17(object args)
        {
            return false;
        }

        private bool ReadTempPosition17TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition18(object args)
        {
            return false;
        }

        private bool ReadTempPosition18TransmitHandler(object args)
        {
            return false;
        }

        public bool ReadTempPosition19(object args)
        {
            return false;
        }

        private bool ReadTempPosition19TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition20(object args)
        {
            return false;
        }

        private bool ReadTempPosition20TransmitHandler(object args)
        {
            return false;
        }

        public bool ReadTempPosition21(object args)
        {
            return false;
        }

        private bool ReadTempPosition21TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition22(object args)
        {
            return false;
        }

        private bool ReadTempPosition22TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition23(object args)
        {
            return false;
        }

        private bool ReadTempPosition23TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition24(object args)
        {
            return false;
        }

        private bool ReadTempPosition24TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempPosition25(object args)
        {
            return false;
        }

        private bool ReadTempPosition25TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope1(object args)
        {
            return QueueMessage(args, ReadTempSlope1TransmitHandler);
        }

        /// <summary>
        /// Uses the same command and decoder as ReadTempPosition1 but sends an empty request body.
        /// </summary>
        private bool ReadTempSlope1TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand146((HartDeviceArgs)args, response));
        }

        public bool ReadTempSlope2(object args)
        {
            return false;
        }

        private bool ReadTempSlope2TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope3(object args)
        {
            return false;
        }

        private bool ReadTempSlope3TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope4(object args)
        {
            return false;
        }

        private bool ReadTempSlope4TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope5(object args)
        {
            return false;
        }

        private bool ReadTempSlope5TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope6(object args)
        {
            return false;
        }

        private bool ReadTempSlope6TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope7(object args)
        {
            return false;
        }

        private bool ReadTempSlope7TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope8(object args)
        {
            return false;
        }

        private bool ReadTempSlope8TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope9(object args)
        {
            return false;
        }

        private bool ReadTempSlope9TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope10(object args)
        {
            return false;
        }

        private bool ReadTempSlope10TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope11(object args)
        {
            return false;
        }

        private bool ReadTempSlope11TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope12(object args)
        {
            return false;
        }

        private bool ReadTempSlope12TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope13(object args)
        {
            return false;
        }

        private bool ReadTempSlope13TransmitHandler(object args)
        {
            return false;
        }

        public bool ReadTempSlope14(object args)
        {
            return false;
        }

        private bool ReadTempSlope14TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope15(object args)
        {
            return false;
        }

        private bool ReadTempSlope15TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope16(object args)
        {
            return false;
        }

        private bool ReadTempSlope16TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope17(object args)
        {
            return false;
        }

        private bool ReadTempSlope17TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope18(object args)
        {
            return false;
        }

        private bool ReadTempSlope18TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope19(object args)
        {
            return false;
        }

        private bool ReadTempSlope19TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope20(object args)
        {
            return false;
        }

        private bool ReadTempSlope20TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope21(object args)
        {
            return false;
        }

        private bool ReadTempSlope21TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope22(object args)
        {
            return false;
        }

        private bool ReadTempSlope22TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope23(object args)
        {
            return false;
        }

        private bool ReadTempSlope23TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope24(object args)
        {
            return false;
        }

        private bool ReadTempSlope24TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempSlope25(object args)
        {
            return false;
        }

        private bool ReadTempSlope25TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept1(object args)
        {
            return QueueMessage(args, ReadTempIntercept1TransmitHandler);
        }

        /// <summary>
        /// Uses the same command and decoder as the slope read, with an empty request body.
        /// </summary>
        private bool ReadTempIntercept1TransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref response, RESP_BYTES);

            return (DecodeCommand146((HartDeviceArgs)args, response));
        }

        public bool ReadTempIntercept2(object args)
        {
            return false;
        }

        private bool ReadTempIntercept2TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept3(object args)
        {
            return false;
        }

        private bool ReadTempIntercept3TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept4(object args)
        {
            return false;
        }

        private bool ReadTempIntercept4TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept5(object args)
        {
            return false;
        }

        private bool ReadTempIntercept5TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept6(object args)
        {
            return false;
        }

        private bool ReadTempIntercept6TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept7(object args)
        {
            return false;
        }

        private bool ReadTempIntercept7TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept8(object args)
        {
            return false;
        }

        private bool ReadTempIntercept8TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept9(object args)
        {
            return false;
        }

        private bool ReadTempIntercept9TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept10(object args)
        {
            return false;
        }

        private bool ReadTempIntercept10TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept11(object args)
        {
            return false;
        }

        private bool ReadTempIntercept11TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept12(object args)
        {
            return false;
        }

        private bool ReadTempIntercept12TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept13(object args)
        {
            return false;
        }

        private bool ReadTempIntercept13TransmitHandler(object args)
        {
            return false;
        }

        public bool ReadTempIntercept14(object args)
        {
            return false;
        }

        private bool ReadTempIntercept14TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept15(object args)
        {
            return false;
        }

        private bool ReadTempIntercept15TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept16(object args)
        {
            return false;
        }

        private bool ReadTempIntercept16TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept17(object args)
        {
            return false;
        }

        private bool ReadTempIntercept17TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept18(object args)
        {
            return false;
        }

        private bool ReadTempIntercept18TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept19(object args)
        {
            return false;
        }

        private bool ReadTempIntercept19TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept20(object args)
        {
            return false;
        }

        private bool ReadTempIntercept20TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept21(object args)
        {
            return false;
        }

        private bool ReadTempIntercept21TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept22(object args)
        {
            return false;
        }

        private bool ReadTempIntercept22TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept23(object args)
        {
            return false;
        }

        private bool ReadTempIntercept23TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept24(object args)
        {
            return false;
        }

        private bool ReadTempIntercept24TransmitHandler(object args)
        {

            return false;
        }

        public bool ReadTempIntercept25(object args)
        {
            return false;
        }

        private bool ReadTempIntercept25TransmitHandler(object args)
        {

            return false;
        }

        /// <summary>
        /// Writes variable 1's unit using the temperature mapping, so local 0 becomes 32 and 1
        /// becomes 33. The echo is stored as TEMP_UNIT.
        /// </summary>
        public bool WriteTemperatureUnits(object args)
        {
            bool result = false;
            byte units = ConvertToUnits((byte)((HartDeviceArgs)args).Value, Library.Enumeration.SettingsType.Temperature);
            byte[] response;
            byte[] payload = new byte[] { 1, units };

            response = payload;

            result = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref response, (HartDeviceArgs)args);

            if (result)
                DecodeCommand53((HartDeviceArgs)args, response);

            return result;
        }

        public bool WriteNumberSensors(object args)
        {
            return false;
        }

        /// <summary>
        /// WRITE_ADD_TEMP_SETTINGS carries the averages, the submerged delta and the delay
        /// together. The other two values come from the database first, and a failed Select sends
        /// nothing.
        /// </summary>
        public bool WriteNumberTempAvgs(object args)
        {
            bool status = false;
            ushort delay = 0;

            byte avgs = (byte)((HartDeviceArgs)args).Value;
            byte delta = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.TEMP_SUB_DELTA;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                delta = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_I2C_DELAY;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delay = (ushort)dbArgs.value;

                status = WriteAdditionTempSettings(avgs, delta, delay, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Mirror of WriteNumberTempAvgs: the new delta is combined with the stored NUM_TEMP_AVGS
        /// and TEMP_I2C_DELAY.
        /// </summary>
        public bool WriteTempSubmergedDelta(object args)
        {
            bool status = false;
            ushort delay = 0;
            byte avgs = 0;

            byte delta = (byte)((HartDeviceArgs)args).Value;
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.NUM_TEMP_AVGS;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                avgs = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_I2C_DELAY;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                delay = (ushort)dbArgs.value;

                status = WriteAdditionTempSettings(avgs, delta, delay, (HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// Builds a 4-byte frame: averages, delta, then the delay big-endian at 2–3, so 500 becomes
        /// 01 F4. DecodeCommand153 stores all three from the reply.
        /// </summary>
        private bool WriteAdditionTempSettings(byte avgs, byte delta, ushort delay, HartDeviceArgs args)
        {
            bool status = false;
            byte[] payload = new byte[4];

            payload[0] = avgs;
            payload[1] = delta;
            payload[2] = (byte)(delay >> 8);
            payload[3] = (byte)(delay);

            status = WriteParameter(HartCommand.WRITE_ADD_TEMP_SETTINGS, ref payload, args);
            if (status)
                DecodeCommand153(args, payload);

            return status;
        }

        /// <summary>
        /// WRITE_TEMP_SETTINGS carries position, slope and intercept together. The stored slope,
        /// intercept and LEN_UNIT are therefore read first, and the unit goes through the Level
        /// mapping.
        /// </summary>
        public bool WriteTempPosition1(object args)
        {
            bool status = false;
            byte units = 0;
            uint offset = ((HartDeviceArgs)args).Value; ;
            uint slope = 0;
            uint intercept = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            offset = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_SLP_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                slope = dbArgs.value;

                dbArgs.field = DataField.TEMP_INT_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                intercept = dbArgs.value;

                status = WriteTempSensorSettings(units, offset, slope, intercept, (HartDeviceArgs)args);
            }

            return status;
        }

        public bool WriteTempPosition2(object args)
        {
            return false;
        }

        public bool WriteTempPosition3(object args)
        {
            return false;
        }

        public bool WriteTempPosition4(object args)
        {
            return false;
        }

        public bool WriteTempPosition5(object args)
        {
            return false;
        }

        public bool WriteTempPosition6(object args)
        {
            return false;
        }

        public bool WriteTempPosition7(object args)
        {
            return false;
        }

        public bool WriteTempPosition8(object args)
        {
            return false;
        }

        public bool WriteTempPosition9(object args)
        {
            return false;
        }

        public bool WriteTempPosition10(object args)
        {
            return false;
        }
        public bool WriteTempPosition11(object args)
        {
            return false;
        }

        public bool WriteTempPosition12(object args)
        {
            return false;
        }

        public bool WriteTempPosition13(object args)
        {
            return false;
        }

        public bool WriteTempPosition14(object args)
        {
            return false;
        }

        public bool WriteTempPosition15(object args)
        {
            return false;
        }

        public bool WriteTempPosition16(object args)
        {
            return false;
        }

        /// <summary>
        /// Same gathering, with the new slope combined with the stored TEMP_POS_1 and TEMP_INT_1.
        /// </summary>
        public bool WriteTempSlope1(object args)
        {
            bool status = false;
            byte units = 0;
            uint intercept = 0;
            uint offset = 0;
            uint slope = ((HartDeviceArgs)args).Value;

            DataBaseArgs dbArgs = new DataBaseArgs();
            slope = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_POS_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset = dbArgs.value;

                dbArgs.field = DataField.TEMP_INT_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                intercept = dbArgs.value;

                status = WriteTempSensorSettings(units, offset, slope, intercept, (HartDeviceArgs)args);
            }

            return status;
        }

        public bool WriteTempSlope2(object args)
        {
            return false;
        }

        public bool WriteTempSlope3(object args)
        {
            return false;
        }

        public bool WriteTempSlope4(object args)
        {
            return false;
        }

        public bool WriteTempSlope5(object args)
        {
            return false;
        }

        public bool WriteTempSlope6(object args)
        {
            return false;
        }

        public bool WriteTempSlope7(object args)
        {
            return false;
        }

        public bool WriteTempSlope8(object args)
        {
            return false;
        }

        public bool WriteTempSlope9(object args)
        {
            return false;
        }

        public bool WriteTempSlope10(object args)
        {
            return false;
        }
        public bool WriteTempSlope11(object args)
        {
            return false;
        }

        public bool WriteTempSlope12(object args)
        {
            return false;
        }

        public bool WriteTempSlope13(object args)
        {
            return false;
        }

        public bool WriteTempSlope14(object args)
        {
            return false;
        }

        public bool WriteTempSlope15(object args)
        {
            return false;
        }

        public bool WriteTempSlope16(object args)
        {
            return false;
        }

        /// <summary>
        /// Same gathering, with the new intercept combined with the stored TEMP_POS_1 and
        /// TEMP_SLP_1.
        /// </summary>
        public bool WriteTempIntercept1(object args)
        {
            bool status = false;
            byte units = 0;
            uint slope = 0;
            uint offset = 0;
            uint intercept = ((HartDeviceArgs)args).Value;

            DataBaseArgs dbArgs = new DataBaseArgs();
            intercept = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);

            if (status)
            {
                units = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_POS_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                offset = dbArgs.value;

                dbArgs.field = DataField.TEMP_SLP_1;
                status = Data.Select(ref dbArgs);
            }

            if (status)
            {
                slope = dbArgs.value;

                status = WriteTempSensorSettings(units, offset, slope, intercept, (HartDeviceArgs)args);
            }

            return status;
        }

        public bool WriteTempIntercept2(object args)
        {
            return false;
        }

        public bool WriteTempIntercept3(object args)
        {
            return false;
        }

        public bool WriteTempIntercept4(object args)
        {
            return false;
        }

        public bool WriteTempIntercept5(object args)
        {
            return false;
        }

        public bool WriteTempIntercept6(object args)
        {
            return false;
        }

        public bool WriteTempIntercept7(object args)
        {
            return false;
        }

        public bool WriteTempIntercept8(object args)
        {
            return false;
        }

        public bool WriteTempIntercept9(object args)
        {
            return false;
        }

        public bool WriteTempIntercept10(object args)
        {
            return false;
        }
        public bool WriteTempIntercept11(object args)
        {
            return false;
        }

        public bool WriteTempIntercept12(object args)
        {
            return false;
        }

        public bool WriteTempIntercept13(object args)
        {
            return false;
        }

        public bool WriteTempIntercept14(object args)
        {
            return false;
        }

        public bool WriteTempIntercept15(object args)
        {
            return false;
        }

        public bool WriteTempIntercept16(object args)
        {
            return false;
        }

        /// <summary>
        /// Builds a 14-byte frame: byte 0 is 0, matching the index ReadTempPosition1 sends, and
        /// byte 1 is the length-unit code. Then come big-endian floats: position ÷ 1000 at 2, slope
        /// ÷ 1e6 at 6 and intercept ÷ 1e6 at 10. A slope of 1500000 is sent as 1.5.
        /// </summary>
        private bool WriteTempSensorSettings(byte units, uint offset, uint slope, uint intercept, HartDeviceArgs args)
        {
            bool result = false;
            byte[] payload = new byte[14];

            payload[0] = 0;
            payload[1] = ConvertToUnits(units, Library.Enumeration.SettingsType.Level);
            OutputUintToFloat(ref payload, offset, 2, TEMP_POS_PRECISION);
            OutputUintToFloat(ref payload, slope, 6, TEMP_CORRECT_PRECISION);
            OutputUintToFloat(ref payload, intercept, 10, TEMP_CORRECT_PRECISION);

            result = WriteParameter(HartCommand.WRITE_TEMP_SETTINGS, ref payload, args);

            if (result)
                DecodeCommand145(args, payload);

            return result;
        }

        /// <summary>
        /// DecodeCommand48 needs a reply of at least 25 bytes but keeps only the first four as
        /// FAULTS.
        /// </summary>
        public bool ReadFaults(object args)
        {
            return QueueMessage(args, ReadFaultsTransmitHandler);
        }

        private bool ReadFaultsTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_DEV_STATUS, ref response, RESP_BYTES);

            return (DecodeCommand48((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Calls Clear, queues the reads for the chosen settings page, then queues the general
        /// status reads at the caller's frequency. Temperature reads are added only when IsTemp is
        /// set, and the first sensor's reading only when sensors is above 0.
        /// </summary>
        public void StartDevice(Frequency freq, Library.Enumeration.SettingsType type, byte mags, byte sensors, bool IsVolume, bool IsTemp)
        {
            Clear();
            StartSettings(type);
            // Each call gets its own args object, so the queued entries do not overwrite each
            // other's Status or Value.
            ReadConfiguration(new HartDeviceArgs(freq));
            ReadTriggerLevel0(new HartDeviceArgs(freq));
            ReadOffset0(new HartDeviceArgs(freq));
            ReadFaults(new HartDeviceArgs(freq));
            ReadProduct(new HartDeviceArgs(freq));
            ReadNumberSensors(new HartDeviceArgs(freq));
            if (IsTemp)
            {
                ReadTemperatureAverage(new HartDeviceArgs(freq));
                if (sensors > 0)
                    ReadTemperature1(new HartDeviceArgs(freq));
            }
        }

        /// <summary>
        /// Types not listed here queue nothing.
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
            }
        }

        /// <summary>
        /// Each settings page queues its reads at FREQ_20MS_CYCLE with separate args objects.
        /// </summary>
        public void StartConfigSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The level page needs the configuration, the offsets and the length unit; the length-unit
        /// read also refreshes PRODUCT.
        /// </summary>
        public void StartLevelSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset0(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadLengthUnits(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The temperature page derives the sensor count from the stored configuration, so its
        /// result depends on a prior configuration read.
        /// </summary>
        public void StartTempSettings()
        {
            ReadNumberSensors(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTemperatureUnits(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadNumberTempAvgs(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The signal page queues the configuration, gain and blanking reads; the blanking read
        /// fills both blanking fields.
        /// </summary>
        public void StartSignalSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGain(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadSaraBlanking(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// Sends a command with an empty payload. DecodeCommand136 only checks for at least two
        /// reply bytes, and the result is WriteParameter's. ExitProgramMode routes here.
        /// </summary>
        public bool WriteCRC(object args)
        {
            bool status = false;
            byte[] payload = new byte[0];

            status = WriteParameter(HartCommand.WRITE_CRC, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand136((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends an empty payload. The reply decoders for this and the next three commands only
        /// require SUCCESS and a non-null array.
        /// </summary>
        public bool WriteBackup(object args)
        {
            bool status = false;
            byte[] payload = new byte[0];

            status = WriteParameter(HartCommand.FACTORY_SAVE, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand167((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends DEFAULT_RESET with no data; nothing is stored on success.
        /// </summary>
        public bool WriteDefault(object args)
        {
            bool status = false;
            byte[] payload = new byte[0];

            status = WriteParameter(HartCommand.DEFAULT_RESET, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand166((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends RESET with no data; nothing in the database changes on success.
        /// </summary>
        public bool WriteReboot(object args)
        {
            bool status = false;
            byte[] payload = new byte[0];

            status = WriteParameter(HartCommand.RESET, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand42((HartDeviceArgs)args, payload);

            return status;
        }

        /// <summary>
        /// Sends FACTORY_RESET with no data. The database keeps its old values until the next
        /// reads.
        /// </summary>
        public bool WriteRestore(object args)
        {
            bool status = false;
            byte[] payload = new byte[0];

            status = WriteParameter(HartCommand.FACTORY_RESET, ref payload, (HartDeviceArgs)args);
            if (status)
                DecodeCommand180((HartDeviceArgs)args, payload);

            return status;
        }

        public bool WriteGaugeType(object args)
        {
            return false;
        }

        /// <summary>
        /// Index 0 selects the first loop and 1 the second. DecodeCommand60 places the range values
        /// according to the reply's first byte.
        /// </summary>
        public bool ReadLoop1(object args)
        {
            return QueueMessage(args, ReadLoop1TransmitHandler);
        }

        private bool ReadLoop1TransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 0 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ANALOG_OUTPUT, ref response, RESP_BYTES);

            return (DecodeCommand60((HartDeviceArgs)args, response));
        }

        public bool ReadLoop2(object args)
        {
            return QueueMessage(args, ReadLoop2TransmitHandler);
        }

        private bool ReadLoop2TransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 1 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_ANALOG_OUTPUT, ref response, RESP_BYTES);

            return (DecodeCommand60((HartDeviceArgs)args, response));
        }

        public bool ReadDVAssignments(object args)
        {
            return QueueMessage(args, ReadDVAssignmentsTransmitHandler);
        }

        /// <summary>
        /// Empty request body. DecodeCommand50 stores reply bytes 0–2 as the PV, SV and TV
        /// assignments.
        /// </summary>
        private bool ReadDVAssignmentsTransmitHandler(object args)
        {
            byte[] response = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DYN_VAR_ASSIGN, ref response, RESP_BYTES);

            return (DecodeCommand50((HartDeviceArgs)args, response));
        }

        public bool ReadProductTrimPoints(object args)
        {
            return QueueMessage(args, ReadProductTrimPointsTransmitHandler);
        }

        /// <summary>
        /// Index 0 asks for the product trim points, which DecodeCommand80 files at offset 0 from
        /// PRODUCT_ZERO and PRODUCT_SPAN.
        /// </summary>
        private bool ReadProductTrimPointsTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{0};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref response, RESP_BYTES);

            return (DecodeCommand80((HartDeviceArgs)args, response));
        }

        public bool ReadInterfaceTrimPoints(object args)
        {
            return QueueMessage(args, ReadInterfaceTrimPointsTransmitHandler);
        }

        /// <summary>
        /// Index 2 files the interface trim points at offset 2 from those fields.
        /// </summary>
        private bool ReadInterfaceTrimPointsTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 2 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref response, RESP_BYTES);

            return (DecodeCommand80((HartDeviceArgs)args, response));
        }

        public bool ReadTemperatureTrimPoints(object args)
        {
            return QueueMessage(args, ReadTemperatureTrimPointsTransmitHandler);
        }

        /// <summary>
        /// Index 1 files the temperature trim points at offset 1.
        /// </summary>
        private bool ReadTemperatureTrimPointsTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 1 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref response, RESP_BYTES);

            return (DecodeCommand80((HartDeviceArgs)args, response));
        }

        public bool ReadProductDamping(object args)
        {
            return QueueMessage(args, ReadProductDampingTransmitHandler);
        }

        /// <summary>
        /// READ_DEV_VAR_INFO with index 0. The damping float sits at bytes 13–16 of a reply of at
        /// least 27 bytes.
        /// </summary>
        private bool ReadProductDampingTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[]{0};

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref response, RESP_BYTES);

            return (DecodeCommand54((HartDeviceArgs)args, response));
        }

        public bool ReadInterfaceDamping(object args)
        {
            return QueueMessage(args, ReadInterfaceDampingTransmitHandler);
        }

        private bool ReadInterfaceDampingTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 2 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref response, RESP_BYTES);

            return (DecodeCommand54((HartDeviceArgs)args, response));
        }

        public bool ReadTemperatureDamping(object args)
        {
            return QueueMessage(args, ReadTemperatureDampingTransmitHandler);
        }

        private bool ReadTemperatureDampingTransmitHandler(object args)
        {
            byte[] response;
            byte[] payload = new byte[] { 1 };

            response = payload;

            ((HartDeviceArgs)args).Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref response, RESP_BYTES);

            return (DecodeCommand54((HartDeviceArgs)args, response));
        }

        /// <summary>
        /// Packs args.Value big-endian into 4 bytes, so its top byte becomes byte 0: 0x00010203 is
        /// sent as 00 01 02 03. DecodeCommand51 stores reply bytes 0–2 as the PV, SV and TV
        /// assignments.
        /// </summary>
        public bool WriteDVAssignments(object args)
        {
            bool result = false;
            byte[] response;
            byte[] payload = new byte[4];
            payload[0] = (byte)(((HartDeviceArgs)args).Value >> 24);
            payload[1] = (byte)(((HartDeviceArgs)args).Value >> 16);
            payload[2] = (byte)(((HartDeviceArgs)args).Value >> 8);
            payload[3] = (byte)((HartDeviceArgs)args).Value;


            response = payload;

            result = WriteParameter(HartCommand.WRITE_DYN_VAR_ASSIGN, ref response, (HartDeviceArgs)args);

            if (result)
                DecodeCommand51((HartDeviceArgs)args, response);

            return result;
        }

        /// <summary>
        /// Builds a 7-byte trim-point frame. Byte 0 is the variable index (0 product, 2 interface,
        /// 1 temperature). Byte 1 is the point kind (1 zero, 2 span, as DecodeCommand82 reads it
        /// back). Byte 2 is the unit code, and bytes 3–6 hold value ÷ 1000 as a big-endian float,
        /// so 12500 becomes 12.5.
        /// </summary>
        public bool WriteProductZero(object args)
        {
            bool status = false;
            byte[] payload = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0;
                payload[1] = 0x01;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Level);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Same frame with point kind 2, so the echo lands in PRODUCT_SPAN.
        /// </summary>
        public bool WriteProductSpan(object args)
        {
            bool status = false;

            byte[] payload = new byte[7];
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.LEN_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0;
                payload[1] = 0x02;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Level);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Variable index 2 and point kind 1; the echo is filed two fields past PRODUCT_ZERO.
        /// </summary>
        public bool WriteInterfaceZero(object args)
        {
            bool status = false;

            byte[] payload = new byte[7];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x02;
                payload[1] = 0x01;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Level);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Variable index 2 and point kind 2; the echo is filed two fields past PRODUCT_SPAN.
        /// </summary>
        public bool WriteInterfaceSpan(object args)
        {
            bool status = false;

            byte[] payload = new byte[7];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x02;
                payload[1] = 0x02;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Level);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Temperature trim points take TEMP_UNIT through the temperature mapping, and their value
        /// is scaled by LEVEL_PRECISION like the level ones.
        /// </summary>
        public bool WriteTemperatureZero(object args)
        {
            bool status = false;

            byte[] payload = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x01;
                payload[1] = 0x01;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Temperature);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Variable index 1 and point kind 2, with the same scaling as the temperature zero.
        /// </summary>
        public bool WriteTemperatureSpan(object args)
        {
            bool status = false;

            byte[] payload = new byte[7];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_UNIT;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x01;
                payload[1] = 0x02;
                payload[2] = ConvertToUnits((byte)dbArgs.value, Library.Enumeration.SettingsType.Temperature);
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand82((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Builds a 5-byte frame: variable index 0, then value ÷ 10 as a big-endian float, so 25 is
        /// sent as 2.5. The write goes ahead only if PRODUCT_DAMPING can be selected from the
        /// database.
        /// </summary>
        public bool WriteProductDamping(object args)
        {
            bool status = false;
            byte[] payload = new byte[5];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.PRODUCT_DAMPING;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x00;
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand55((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Same frame with variable index 2, gated on INTERFACE_DAMPING being selectable.
        /// </summary>
        public bool WriteInterfaceDamping(object args)
        {
            bool status = false;

            byte[] payload = new byte[5];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.INTERFACE_DAMPING;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x02;
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand55((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Same frame with variable index 1, gated on TEMP_DAMPING being selectable.
        /// </summary>
        public bool WriteTemperatureDamping(object args)
        {
            bool status = false;

            byte[] payload = new byte[5];
            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_DAMPING;

            status = Data.Select(ref dbArgs);

            if (status)
            {
                payload[0] = 0x01;
                OutputUintToFloat(ref payload, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref payload, (HartDeviceArgs)args);
                if (status)
                    DecodeCommand55((HartDeviceArgs)args, payload);
            }

            return status;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Works like DatabaseInsert but routes a successful value through Data.UpdateConfiguration
        /// instead of Update. On failure it marks CONFIGURATION invalid, and both paths raise
        /// NotifyTransmitComplete once.
        /// </summary>
        private bool ConfigurationInsert(HartDeviceArgs args)
        {
            bool result = false;

            if (args.Status == HartResponse.SUCCESS)
            {
                Data.UpdateConfiguration(args.Value,
                    DataStatus.Valid, args.Time);

                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();

                result = true;
            }
            else
            {
                Data.UpdateStatus(DataField.CONFIGURATION,
                    DataStatus.InValid);

                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return result;
        }

        /// <summary>
        /// Common sink for decoded values. A SUCCESS status stores args.Value with args.Time and
        /// marks the field valid; any other status only marks the field invalid and leaves its old
        /// value. Each call raises NotifyTransmitComplete, so a decoder that stores several fields
        /// notifies once per field, and a later failing field does not undo earlier ones.
        /// </summary>
        private bool DatabaseInsert(DataField field, HartDeviceArgs args)
        {
            bool result = false;

            if (args.Status == HartResponse.SUCCESS)
            {
                Data.Update(field, args.Value, DataStatus.Valid, args.Time);
                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();

                result = true;
            }
            else
            {
                Data.UpdateStatus(field, DataStatus.InValid);
                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return result;
        }

        /// <summary>
        /// Only enqueues. The return value says the entry was inserted into Table, not that the
        /// device answered, and outcomes arrive later through the args object and the database. It
        /// returns false while IsInitialized is false, and args must derive from BaseDeviceArgs or
        /// the cast throws.
        /// </summary>
        private bool QueueMessage(object args, DeviceTableEntry.TransmitHandler handle)
        {
            bool result = false;

            if (IsInitialized)
            {
                DeviceTableEntry entry = new DeviceTableEntry((BaseDeviceArgs)args, handle);
                Table.Insert(entry);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Accepts a reply only when the adapter reported SUCCESS, the array exists and it holds at
        /// least len bytes; longer replies pass. Every decoder here reads only bytes below the
        /// length it asks for, so this check is what keeps them inside the array.
        /// </summary>
        private bool ValidateFrame(HartResponse resp, uint len, byte[] frame)
        {
            bool status = false;

            if (resp != HartResponse.SUCCESS)
            {
                status = false;
            }
            else if (frame == null)
            {
                status = false;
            }
            else if (frame.Length < len)
            {
                status = false;
            }
            else
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Decodes the command-0 identity reply, which must be at least 22 bytes. It is the only
        /// place that sets NumPreambles and uid, so it must succeed before long-frame commands
        /// reach the device with its real ID.
        /// </summary>
        private bool DecodeCommand0(HartDeviceArgs args, byte[] frame)
        {  
            bool status = false;

            if (ValidateFrame(args.Status, 22, frame))
            {
                // From here on, long-frame commands go out with 4 preambles.
                NumPreambles = 4;
                // 0x100 is added to byte 6, so a byte 6 of 3 is stored as 259. IsAlive relies on a
                // decoded revision never being 0.
                args.Value = (uint)(0x100 + frame[6]);
                status = DatabaseInsert(DataField.SW_REVISION, args);
                // Keeps the upper five bits of byte 7: 0x2A >> 3 = 5.
                args.Value = (uint)(frame[7] >> 3);
                status = DatabaseInsert(DataField.HW_REVISION, args);
                // Reads bytes 9–11 big-endian: 01 02 03 gives 0x010203 = 66051. That value becomes
                // uid for all later long-frame commands and is stored as SERIAL_NUM.
                uid = (uint)(frame[9]) << 16;
                uid += (uint)(frame[10]) << 8;
                uid += frame[11];
                args.Value = uid;
                // Each insert overwrites status, so the return value reflects only the
                // serial-number insert.
                status = DatabaseInsert(DataField.SERIAL_NUM, args);
            }

            return (status);
        }

        /// <summary>
        /// Stores the first byte of the polling-address reply as ADDRESS; a reply of at least one
        /// byte is needed.
        /// </summary>
        private bool DecodeCommand6(HartDeviceArgs args, byte[] frame)
        {
            bool result = false;

            if (ValidateFrame(args.Status, 1, frame))
            {

                args.Value = frame[0];
                result = DatabaseInsert(DataField.ADDRESS, args);

            }

            return result;
        }

        /// <summary>
        /// Routes by the variable index in byte 0. Index 0 stores the unit as LEN_UNIT and the
        /// value as PRODUCT; 2 stores LEN_UNIT and INTERFACE; 1 stores TEMP_UNIT, then the same
        /// reading as TEMP_AVG and TEMP_1. Byte 1 is the unit code, converted back to the local
        /// index, and bytes 2–5 are a big-endian float. Any other index stores nothing and returns
        /// false.
        /// </summary>
        private bool DecodeCommand33(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            if (ValidateFrame(args.Status, 6, frame))
            {
                if (0 == frame[0])
                {
                    args.Value = ConvertFromUnits(frame[1], Library.Enumeration.SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);

                    if (status)
                    {
                        // A float of 3F 80 00 00 (1.0) is stored as 1000.
                        args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                        status = DatabaseInsert(DataField.PRODUCT, args);
                    }
                }
                else if (2 == frame[0])
                {
                    args.Value = ConvertFromUnits(frame[1], Library.Enumeration.SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);

                    if (status)
                    {
                        args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                        status = DatabaseInsert(DataField.INTERFACE, args);
                    }
                }
                else if (1 == frame[0])
                {
                    args.Value = ConvertFromUnits(frame[1], Library.Enumeration.SettingsType.Temperature);
                    status = DatabaseInsert(DataField.TEMP_UNIT, args);

                    if (status)
                    {
                        // Temperature uses a factor of 10000, so 21.5 is stored as 215000.
                        args.Value = InputFloatToUint(ref frame, 2, TEMP_PRECISION);
                        status = DatabaseInsert(DataField.TEMP_AVG, args);
                    }

                    // TEMP_1 receives the same scaled value that was just stored as TEMP_AVG.
                    if (status)
                    {
                        status = DatabaseInsert(DataField.TEMP_1, args);
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Nothing is stored; any successful, non-null reply counts.
        /// </summary>
        private bool DecodeCommand42(HartDeviceArgs args, byte[] frame)
        {
            bool result = false;

            if (ValidateFrame(args.Status, 0, frame))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Needs a 25-byte reply but keeps only bytes 0–3, assembled low byte first: 01 00 00 80
        /// gives 0x80000001, which is stored as FAULTS.
        /// </summary>
        private bool DecodeCommand48(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 25, frame))
            {
                args.Value = ((uint)frame[3]) << 24;
                args.Value += ((uint)frame[2]) << 16;
                args.Value += ((uint)frame[1]) << 8;
                args.Value += (frame[0]);

                status = DatabaseInsert(DataField.FAULTS, args);
            }

            return status;
        }

        /// <summary>
        /// Bytes 0, 1 and 2 become the PV, SV and TV assignments. A four-byte minimum is required
        /// although byte 3 is not stored, and each later insert runs only if the earlier one
        /// succeeded.
        /// </summary>
        private bool DecodeCommand50(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.PV_ASSIGNMENT, args);
                if (status)
                {
                    args.Value = frame[1];
                    status = DatabaseInsert(DataField.SV_ASSIGNMENT, args);
                }
                if (status)
                {
                    args.Value = frame[2];
                    status = DatabaseInsert(DataField.TV_ASSIGNMENT, args);
                }
            }

            return status;
        }

        /// <summary>
        /// Same layout as DecodeCommand50, applied to the echo of a write.
        /// </summary>
        private bool DecodeCommand51(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.PV_ASSIGNMENT, args);
                if (status)
                {
                    args.Value = frame[1];
                    status = DatabaseInsert(DataField.SV_ASSIGNMENT, args);
                }
                if (status)
                {
                    args.Value = frame[2];
                    status = DatabaseInsert(DataField.TV_ASSIGNMENT, args);
                }
            }

            return status;
        }

        /// <summary>
        /// Indices 0 and 2 both land in LEN_UNIT, since product and interface share one length
        /// unit. Index 1 goes to TEMP_UNIT, and any other index returns false.
        /// </summary>
        private bool DecodeCommand53(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 255;

            if (ValidateFrame(args.Status, 2, frame))
            {
                type = frame[0];
                if (type == 0 || type == 2)
                {
                    args.Value = ConvertFromUnits(frame[1], Library.Enumeration.SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);

                }
                else if (type == 1)
                {
                    args.Value = ConvertFromUnits(frame[1], Library.Enumeration.SettingsType.Temperature);
                    status = DatabaseInsert(DataField.TEMP_UNIT, args);
                }
            }

            return status;
        }

        /// <summary>
        /// Takes the damping float at bytes 13–16 and files it by the index in byte 0, so 2.5 is
        /// stored as 25. An unknown index stores nothing and returns false.
        /// </summary>
        private bool DecodeCommand54(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 255;

            if (ValidateFrame(args.Status, 27, frame))
            {
                type = frame[0];

                args.Value = InputFloatToUint(ref frame, 13, DAMPING_PRECISION);

                if (type == 0)
                {
                    status = DatabaseInsert(DataField.PRODUCT_DAMPING, args);
                }
                else if (2 == type)
                {
                    status = DatabaseInsert(DataField.INTERFACE_DAMPING, args);
                }
                else if (1 == type)
                {
                    status = DatabaseInsert(DataField.TEMP_DAMPING, args);
                }
            }

            return status;
        }

        /// <summary>
        /// Same filing as DecodeCommand54, but for the 5-byte write echo with the float at bytes
        /// 1–4.
        /// </summary>
        private bool DecodeCommand55(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 255;

            if (ValidateFrame(args.Status, 5, frame))
            {
                type = frame[0];

                args.Value = InputFloatToUint(ref frame, 1, DAMPING_PRECISION);

                if (type == 0)
                {
                    status = DatabaseInsert(DataField.PRODUCT_DAMPING, args);
                }
                else if (2 == type)
                {
                    status = DatabaseInsert(DataField.INTERFACE_DAMPING, args);
                }
                else if (1 == type)
                {
                    status = DatabaseInsert(DataField.TEMP_DAMPING, args);
                }
            }

            return status;
        }

        /// <summary>
        /// The lower and upper range values are big-endian floats at bytes 2 and 6, so 4.0 becomes
        /// 4000 and 20.0 becomes 20000. The target field is LOOP_1_LRV or LOOP_1_URV plus the loop
        /// index in byte 0, so the DataField members for later loops must sit at those offsets in
        /// the enum.
        /// </summary>
        private bool DecodeCommand60(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 10, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, ANALOG_PRECISION);
                status = DatabaseInsert((DataField)((uint)DataField.LOOP_1_LRV + frame[0]), args);

                if (status)
                {
                    args.Value = InputFloatToUint(ref frame, 6, ANALOG_PRECISION);
                    status = DatabaseInsert((DataField)((uint)DataField.LOOP_1_URV + frame[0]), args);
                }
            }

            return status;
        }

        /// <summary>
        /// The zero and span floats sit at bytes 2 and 6. The field is PRODUCT_ZERO or PRODUCT_SPAN
        /// plus the variable index in byte 0, so indices 0, 1 and 2 rely on the enum placing
        /// matching fields at those offsets.
        /// </summary>
        private bool DecodeCommand80(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 10, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                status = DatabaseInsert((DataField)((uint)DataField.PRODUCT_ZERO + frame[0]), args);

                if (status)
                {
                    args.Value = InputFloatToUint(ref frame, 6, LEVEL_PRECISION);
                    status = DatabaseInsert((DataField)((uint)DataField.PRODUCT_SPAN + frame[0]), args);
                }
            }

            return status;
        }

        /// <summary>
        /// Byte 1 says which point was written (1 zero, 2 span) and byte 0 is the variable index,
        /// which offsets the field as in DecodeCommand80. Bytes 3–6 carry the value, and any other
        /// point kind returns false.
        /// </summary>
        private bool DecodeCommand82(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 7, frame))
            {
                if (frame[1] == 1)
                {
                    args.Value = InputFloatToUint(ref frame, 3, LEVEL_PRECISION);
                    status = DatabaseInsert((DataField)((uint)DataField.PRODUCT_ZERO + frame[0]), args);
                }
                else if (frame[1] == 2)
                {
                    args.Value = InputFloatToUint(ref frame, 3, LEVEL_PRECISION);
                    status = DatabaseInsert((DataField)((uint)DataField.PRODUCT_SPAN + frame[0]), args);
                }
            }

            return status;
        }


        /// <summary>
        /// Stores only the gradient from the 15-byte write echo; the configuration bytes at 0–1 are
        /// not read back.
        /// </summary>
        private bool DecodeCommand128(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 15, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, GRADIENT_PRECISION);
                status = DatabaseInsert(DataField.GRADIENT, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand128, used for the READ_INSTRUMENT_CONFIG reply.
        /// </summary>
        private bool DecodeCommand129(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 15, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, GRADIENT_PRECISION);
                status = DatabaseInsert(DataField.GRADIENT, args);
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply of at least six bytes; nothing is stored.
        /// </summary>
        private bool DecodeCommand134(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 6, frame))
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply of at least five bytes. Both program-mode paths use it, and
        /// nothing is stored.
        /// </summary>
        private bool DecodeCommand135(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 5, frame))
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply of at least two bytes; nothing is stored.
        /// </summary>
        private bool DecodeCommand136(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 2, frame))
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Stores reply byte 0 as BLANKING_REF.
        /// </summary>
        private bool DecodeCommand137(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.BLANKING_REF, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the four offsets from the 17-byte reply at bytes 1, 5, 9 and 13. Byte 0, the
        /// unit, is not read back, and only the last insert decides the result.
        /// </summary>
        private bool DecodeCommand140(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame))
            {
                args.Value = InputFloatToUint(ref frame, 1, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_0, args);

                args.Value = InputFloatToUint(ref frame, 5, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_1, args);

                args.Value = InputFloatToUint(ref frame, 9, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_2, args);

                args.Value = InputFloatToUint(ref frame, 13, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_3, args);

            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand140, used for the READ_MAG_OFFSET reply.
        /// </summary>
        private bool DecodeCommand141(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame))
            {
                args.Value = InputFloatToUint(ref frame, 1, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_0, args);

                args.Value = InputFloatToUint(ref frame, 5, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_1, args);

                args.Value = InputFloatToUint(ref frame, 9, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_2, args);

                args.Value = InputFloatToUint(ref frame, 13, OFFSET_PRECISION);
                status = DatabaseInsert(DataField.OFFSET_3, args);
            }

            return status;
        }

        /// <summary>
        /// Besides the usual checks, the reply's first byte must equal 1. Nothing is stored.
        /// </summary>
        private bool DecodeCommand142(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) && frame[0] == 1)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Reads two big-endian 32-bit integers at bytes 0 and 4, scaled by 1 and so unchanged: 00
        /// 00 01 2C is 300.
        /// </summary>
        private bool DecodeCommand143(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 8, frame))
            {
                args.Value = InputInt32ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SARA_BLANKING, args);

                args.Value = InputInt32ToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.MAG_BLANKING, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand143, used for the READ_BLANKING reply.
        /// </summary>
        private bool DecodeCommand144(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 8, frame))
            {
                args.Value = InputInt32ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SARA_BLANKING, args);

                args.Value = InputInt32ToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.MAG_BLANKING, args);
            }

            return status;
        }

        /// <summary>
        /// Stores position (÷ 1000 scale) from bytes 2–5, then slope and intercept (1e6 scale) from
        /// bytes 6–9 and 10–13. The result reflects only the intercept insert.
        /// </summary>
        private bool DecodeCommand145(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, TEMP_POS_PRECISION);
                status = DatabaseInsert(DataField.TEMP_POS_1, args);

                args.Value = InputFloatToUint(ref frame, 6, TEMP_CORRECT_PRECISION); 
                status = DatabaseInsert(DataField.TEMP_SLP_1, args);

                args.Value = InputFloatToUint(ref frame, 10, TEMP_CORRECT_PRECISION); 
                status = DatabaseInsert(DataField.TEMP_INT_1, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand145, used for the READ_TEMP_SETTINGS reply.
        /// </summary>
        private bool DecodeCommand146(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame))
            {
                args.Value = InputFloatToUint(ref frame, 2, TEMP_POS_PRECISION);
                status = DatabaseInsert(DataField.TEMP_POS_1, args);

                args.Value = InputFloatToUint(ref frame, 6, TEMP_CORRECT_PRECISION); 
                status = DatabaseInsert(DataField.TEMP_SLP_1, args);

                args.Value = InputFloatToUint(ref frame, 10, TEMP_CORRECT_PRECISION); 
                status = DatabaseInsert(DataField.TEMP_INT_1, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the echoed gain byte unchanged.
        /// </summary>
        private bool DecodeCommand149(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.SIGNAL_GAIN, args);
            }

            return status;
        }

        /// <summary>
        /// Same single-byte decode, used for the READ_GAIN reply.
        /// </summary>
        private bool DecodeCommand150(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.SIGNAL_GAIN, args);
            }

            return status;
        }

        /// <summary>
        /// Stores POS_DELTA_0–3 from the floats at bytes 1, 5, 9 and 13; the last insert decides
        /// the result.
        /// </summary>
        private bool DecodeCommand151(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame))
            {
                args.Value = InputFloatToUint(ref frame, 1, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_0, args);

                args.Value = InputFloatToUint(ref frame, 5, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_1, args);

                args.Value = InputFloatToUint(ref frame, 9, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_2, args);

                args.Value = InputFloatToUint(ref frame, 13, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_3, args);

            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand151, used for the READ_MAG_DELTA reply.
        /// </summary>
        private bool DecodeCommand152(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame))
            {
                args.Value = InputFloatToUint(ref frame, 1, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_0, args);

                args.Value = InputFloatToUint(ref frame, 5, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_1, args);

                args.Value = InputFloatToUint(ref frame, 9, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_2, args);

                args.Value = InputFloatToUint(ref frame, 13, DELTA_PRECISION);
                status = DatabaseInsert(DataField.POS_DELTA_3, args);
            }

            return status;
        }

        /// <summary>
        /// Reads the averages from byte 0, the submerged delta from byte 1 and the delay from bytes
        /// 2–3 big-endian (01 F4 gives 500).
        /// </summary>
        private bool DecodeCommand153(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.NUM_TEMP_AVGS, args);

                args.Value = frame[1];
                status = DatabaseInsert(DataField.TEMP_SUB_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TEMP_I2C_DELAY, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand153, used for the READ_ADD_TEMP_SETTINGS reply.
        /// </summary>
        private bool DecodeCommand154(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame))
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.NUM_TEMP_AVGS, args);

                args.Value = frame[1];
                status = DatabaseInsert(DataField.TEMP_SUB_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TEMP_I2C_DELAY, args);
            }

            return status;
        }

        /// <summary>
        /// Reads the same layout WriteTriggerLevels builds, delta first. Trigger level 3 at offset
        /// 8 is stored last, so its insert decides the return value.
        /// </summary>
        private bool DecodeCommand155(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame))
            {
                args.Value = InputShortToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.THRESH_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_0, args);

                args.Value = InputShortToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_1, args);

                args.Value = InputShortToUint(ref frame, 6, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_2, args);

                args.Value = InputShortToUint(ref frame, 10, 1);
                status = DatabaseInsert(DataField.MIN_TRIG, args);

                args.Value = InputShortToUint(ref frame, 12, 1);
                status = DatabaseInsert(DataField.THRESH_PERCENT, args);

                args.Value = InputShortToUint(ref frame, 8, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_3, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand155, used for the READ_TRIG_SETTINGS reply.
        /// </summary>
        private bool DecodeCommand156(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame))
            {
                args.Value = InputShortToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.THRESH_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_0, args);

                args.Value = InputShortToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_1, args);

                args.Value = InputShortToUint(ref frame, 6, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_2, args);

                args.Value = InputShortToUint(ref frame, 10, 1);
                status = DatabaseInsert(DataField.MIN_TRIG, args);

                args.Value = InputShortToUint(ref frame, 12, 1);
                status = DatabaseInsert(DataField.THRESH_PERCENT, args);

                args.Value = InputShortToUint(ref frame, 8, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_3, args);
            }

            return status;
        }

        /// <summary>
        /// Reassembles the 24-bit serial number from bytes 0–2: 12 34 56 gives 0x123456.
        /// </summary>
        private bool DecodeCommand163(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 3, frame))
            {
                args.Value = InputInt24ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SERIAL_NUM, args);
            }

            return status;
        }

        /// <summary>
        /// Needs only SUCCESS and a non-null reply; nothing is stored.
        /// </summary>
        private bool DecodeCommand166(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame))
            {
                status = true;
            }

            return status;
        }

        private bool DecodeCommand167(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame))
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Reassembles the configuration low byte first from bytes 0–3, so 08 01 00 00 05 gives
        /// 0x108 (264) with 5 readings. The reading-count insert decides the result.
        /// </summary>
        private bool DecodeCommand168(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 5, frame))
            {
                args.Value = ((uint)frame[3]) << 24;
                args.Value += ((uint)frame[2]) << 16;
                args.Value += ((uint)frame[1]) << 8;
                args.Value += (frame[0]);
                status = DatabaseInsert(DataField.CONFIGURATION, args);

                args.Value = frame[4];
                status = DatabaseInsert(DataField.NUM_READINGS, args);
            }

            return status;
        }

        /// <summary>
        /// Same decode as DecodeCommand168, used for the READ_ADD_CONFIG reply.
        /// </summary>
        private bool DecodeCommand169(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 5, frame))
            {
                args.Value = ((uint)frame[3]) << 24;
                args.Value += ((uint)frame[2]) << 16;
                args.Value += ((uint)frame[1]) << 8;
                args.Value += (frame[0]);
                status = DatabaseInsert(DataField.CONFIGURATION, args);

                args.Value = frame[4];
                status = DatabaseInsert(DataField.NUM_READINGS, args);
            }

            return status;
        }

        private bool DecodeCommand180(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame))
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Reads a big-endian 32-bit value starting at start, then multiplies it by precision
        /// truncated to uint. Every call here passes 1, leaving the value unchanged, and the
        /// product would wrap modulo 2^32 in the default unchecked context.
        /// </summary>
        private uint InputInt32ToUint(ref byte[] frame, uint start, float precision)
        {
            uint value = 0;

            value = (uint)frame[start + 0] << 24;
            value += (uint)frame[start + 1] << 16;
            value += (uint)frame[start + 2] << 8;
            value += (uint)frame[start + 3];

            value *= (uint)precision;

            return value;
        }

        /// <summary>
        /// Reads a big-endian 24-bit value: 12 34 56 gives 1193046 before scaling by the truncated
        /// precision.
        /// </summary>
        private uint InputInt24ToUint(ref byte[] frame, uint start, float precision)
        {
            uint value = 0;

            value = (uint)frame[start + 0] << 16;
            value += (uint)frame[start + 1] << 8;
            value += (uint)frame[start + 2];

            value *= (uint)precision;

            return value;
        }

        /// <summary>
        /// Reads a big-endian 16-bit value: 01 2C gives 300, and all calls here scale it by 1.
        /// </summary>
        private uint InputShortToUint(ref byte[] frame, uint start, float precision)
        {
            uint value = 0;

            value = (uint)frame[start] << 8;
            value += frame[start + 1];

            value *= (uint)precision;

            return value;
        }

        /// <summary>
        /// Reverses the four big-endian bytes because BitConverter reads in host byte order, which
        /// matches a little-endian host. The float is then scaled and truncated toward zero, so
        /// 1.2345 × 1000 gives 1234.
        /// </summary>
        private uint InputFloatToUint(ref byte[] frame, uint start, float precision)
        {
            byte[] payload = new byte[] { frame[start + 3], frame[start + 2], frame[start + 1], frame[start] };
            float value = BitConverter.ToSingle(payload, 0);

            return (uint)(value * precision);
        }

        /// <summary>
        /// Reinterprets value as a signed int before dividing, so 0xFFFFFC18 (−1000) with precision
        /// 1000 becomes −1.0. The float is written big-endian at start through start+3, so 1500 ÷
        /// 1000 = 1.5 goes out as 3F C0 00 00. The frame must have four bytes free from start.
        /// </summary>
        private void OutputUintToFloat(ref byte[] frame, uint value, uint start, float precision)
        {
            float outValue = (int)value / precision;
            byte[] temp = BitConverter.GetBytes(outValue);

            frame[start + 3] = temp[0];
            frame[start + 2] = temp[1];
            frame[start + 1] = temp[2];
            frame[start + 0] = temp[3];
        }

        /// <summary>
        /// Synchronous send used by most writes. While IsInitialized is false it sends nothing,
        /// returns false and does not raise NotifyTransmitComplete. Status is preset to BUSY so the
        /// loop is entered; with counter at 1 the body runs once, and a larger counter would retry
        /// until SUCCESS. NotifyTransmitComplete fires once afterwards, and payload carries the
        /// request in and, by ref, whatever reply array the adapter leaves.
        /// </summary>
        private bool WriteParameter(HartCommand reg, ref byte[] payload, HartDeviceArgs args)
        {
            bool status = false;
            byte counter = 1;
            
            if (IsInitialized)
            {
                args.Status = HartResponse.BUSY;
                while ((args.Status != HartResponse.SUCCESS) && (counter > 0))
                {
                    args.Status = ((HartAdapter)Adapter).SendCommand(NumPreambles, did, uid, reg, ref payload, RESP_BYTES);
                    if (args.Status != HartResponse.SUCCESS)
                    {
                        // CommandStatus tracks only the latest attempt, so with retries it would
                        // reflect the final try.
                        args.CommandStatus = DataStatus.InValid;
                    }
                    else
                    {
                        args.CommandStatus = DataStatus.Valid;
                    }
                    counter--;
                }
                args.NotifyTransmitComplete();
                status = (args.Status == HartResponse.SUCCESS);
            }

            return status;
        }

        /// <summary>
        /// Maps device unit codes back to local indices, the inverse of ConvertToUnits: 45 becomes
        /// 2 for Level, and 33 becomes 1 for Temperature. Codes without a mapping, and any type
        /// other than Level or Temperature, pass through unchanged.
        /// </summary>
        private byte ConvertFromUnits(byte units, Library.Enumeration.SettingsType type)
        {
            switch (type)
            {
                case Library.Enumeration.SettingsType.Temperature:
                    if (units == 32)
                        units = 0;
                    else if (units == 33)
                        units = 1;
                    break;

                case Library.Enumeration.SettingsType.Level:
                    if (units == 49)
                        units = 0;
                    else if (units == 48)
                        units = 1;
                    else if (units == 45)
                        units = 2;
                    else if (units == 47)
                        units = 4;
                    else if (units == 44)
                        units = 5;
                    break;                   
            }

            return units;
        }

        /// <summary>
        /// Maps local unit indices to the codes sent on the wire. Level has no entry for index 3,
        /// so 3 is sent as 3, and Configuration or Signal types leave every value unchanged.
        /// </summary>
        private byte ConvertToUnits(byte units, Library.Enumeration.SettingsType type)
        {
            switch (type)
            {
                case Library.Enumeration.SettingsType.Temperature:
                    if (units == 0)
                        units = 32;
                    else if (units == 1)
                        units = 33;
                    break;
                case Library.Enumeration.SettingsType.Level:
                    if (units == 0)
                        units = 49;
                    else if (units == 1)
                        units = 48;
                    else if (units == 2)
                        units = 45;
                    else if (units == 4)
                        units = 47;
                    else if (units == 5)
                        units = 44;
                    break;
            }

            return units;
        }
        #endregion
    }
}
