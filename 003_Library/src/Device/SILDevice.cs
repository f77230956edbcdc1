/*
 * Drives one gauge over HART through a HartAdapter: each read or write of a setting becomes a
 * command frame, and each decoded reply is stored as a fixed-point uint in the Data store that
 * BaseDevice provides. Reads come in pairs. A public method wraps a private transmit handler in a
 * DeviceTableEntry through QueueMessage, and the handler sends the command and passes the reply to
 * a matching DecodeCommandN method, which scales the fields and calls DatabaseInsert. Most writes
 * run at once: they fetch sibling values from Data, pack a payload with the byte-shift and
 * OutputUintToFloat helpers, send it through WriteParameter and decode the reply. Initialize must
 * succeed before anything is queued or written. The first successful command 0 reply fills uid and
 * lowers NumPreambles, and every later long-form SendCommand call reuses both.
 */
using System.Diagnostics;
using System.Linq;
using System.Text;

using Protocol.Adapter;
using Protocol.Device.Base;
using Library.Enumeration;
using Protocol.Enumerations;
using System;
using System.Threading;
using Protocol.Interface;

namespace Protocol.Device
{
    /// <summary>
    /// Implements the configuration, position, temperature, fault, memory and current interfaces
    /// for one gauge. The unit's setting values live in Data as unsigned integers, and the float
    /// fields of the protocol are converted at the frame boundary using the precision constants
    /// below. Methods take object args and cast them to HartDeviceArgs, so any other argument type
    /// throws an InvalidCastException at the first cast.
    /// </summary>
    public class SILDevice : BaseDevice,
        IConfiguration, IPosition, ITemperature, IFault, IMemory, ICurrent
    {
        /// <summary>
        /// Passed as the last argument of every SendCommand and SendCommand0 call in this class, so
        /// changing it affects every command alike.
        /// </summary>
        private const uint RESP_BYTES = 500;

        /// <summary>
        /// Scale factor between the stored gradient integer and the float on the wire. A stored 5
        /// is sent as 5 / 1e11 = 5e-11. On the way back the float is multiplied by 1e11 and
        /// truncated toward zero, so a float that lands a hair below an integer loses one count.
        /// </summary>
        private const float GRADIENT_PRECISION = 100000000000.0f;

        /// <summary>
        /// Loop range values are stored as float × 1000. A lower range of 4.0 is stored as 4000 by
        /// DecodeCommand60.
        /// </summary>
        private const float ANALOG_PRECISION = 1000.0f;
        /// <summary>
        /// Used for level readings, calibration readings and trim points. A product level of 1.5 on
        /// the wire is stored as 1500, and a stored 1500 is sent as 1.5.
        /// </summary>
        private const float LEVEL_PRECISION = 1000.0f;
        /// <summary>
        /// Only the temperature reading uses this larger factor. A reading of 21.5 becomes 215000,
        /// where the position and correction settings use their own factors.
        /// </summary>
        private const float TEMP_PRECISION = 10000.0f;
        /// <summary>
        /// The four magnet offsets are kept as float × 1000 in both directions. For example, 2.5 on
        /// the wire is stored as 2500.
        /// </summary>
        private const float OFFSET_PRECISION = 1000.0f;
        /// <summary>
        /// Factor for the temperature sensor position, placed at byte 2 of the temperature settings
        /// frame.
        /// </summary>
        private const float TEMP_POS_PRECISION = 1000.0f;
        /// <summary>
        /// Slope and intercept are small values, so they keep six decimal places. A slope of 0.0025
        /// is stored as 2500.
        /// </summary>
        private const float TEMP_CORRECT_PRECISION = 1000000.0f;
        /// <summary>
        /// Factor for the four position deltas in both WritePositionDeltas and its decoders.
        /// </summary>
        private const float DELTA_PRECISION = 1000.0f;
        /// <summary>
        /// Damping keeps one decimal place. A damping of 2.5 is stored as 25, and a stored 25 is
        /// sent as 2.5.
        /// </summary>
        private const float DAMPING_PRECISION = 10.0f;

        /// <summary>
        /// Stays 0 until DecodeCommand0 accepts a reply, and is then rebuilt from reply bytes 9 to
        /// 11. Every long-form command sends it together with did, so long-form commands issued
        /// before the first command 0 carry 0.
        /// </summary>
        private uint uid;
        /// <summary>
        /// Starts at 5 and is set to 4 each time DecodeCommand0 accepts a reply. All later
        /// SendCommand calls, including those in WriteParameter, use the new value.
        /// </summary>
        private ushort NumPreambles = 5;
        /// <summary>
        /// Sent with uid on every long-form command. Nothing in this class changes it.
        /// </summary>
        private uint did = 0x82A3EF;

        #region Constructors

        /// <summary>
        /// The DataBase is handed to BaseDevice, and the Data member used for every Select and
        /// Update in this class comes from there. No port is opened here. Initialize does that.
        /// </summary>
        public SILDevice(DataBase data)
            : base(data)
        {
            // Set during construction, so the limit is already in place when Initialize starts the
            // process.
            MaxErrorsAllowed = 4;
        }

        #endregion

        #region IDevice Methods

        /// <summary>
        /// Opens the port, sets up the database and, only when the port opened, starts the polling
        /// process and queues a one-second heartbeat. A second call while already initialized skips
        /// all of this and returns true without reopening the port. The address is stored before
        /// the open, so it is kept even if OpenComm fails.
        /// </summary>
        public override bool Initialize(string port, int address)
        {
            // This argument object is used only for the heartbeat entry, which gets its frequency
            // below.
            HartDeviceArgs args1 = new HartDeviceArgs();

            // Guards against opening a second HartAdapter over one that is already running.
            if (!IsInitialized)
            {
                // Store the device address
                this.DeviceAddress = address;

                // Initialize the Adapter
                this.Adapter = new HartAdapter();
                // IsInitialized takes the result of OpenComm. QueueMessage and WriteParameter both
                // check it, so after a failed open every read and write returns false.
                // InitializeDatabase still runs on that path.
                this.IsInitialized = this.Adapter.OpenComm(port);

                // Initialize the database settings
                InitializeDatabase();

                // If we are initialized
                if (this.IsInitialized)
                {
                    // Start the thread
                    StartProcess();

                    // Start the heart beat
                    args1.Freq = Frequency.FREQ_1S_CYCLE;
                    // The heartbeat queues the SW revision read on a one-second cycle. Its decoder
                    // keeps SW_REVISION non-zero, which is what IsAlive tests.
                    StartHeartBeat(args1);
                }
            }
            // return status
            return this.IsInitialized;
        }

        /// <summary>
        /// DeInitializes the Unit
        /// </summary>
        public override void DeInitialize()
        {
            // Stop Polling the device
            StopProcess();

            // Close the com port
            this.Adapter.CloseComm();

            // We are done
            IsInitialized = false;
        }

        /// <summary>
        /// With kill false this behaves like the parameterless overload. With kill true it only
        /// clears IsRunning instead of calling StopProcess. The port is closed and IsInitialized
        /// cleared either way. Under C# overload rules, a call written as DeInitialize() binds to
        /// the parameterless overload, not to this one.
        /// </summary>
        public override void DeInitialize(bool kill = false)
        {
            // The kill path does not wait through StopProcess. It only clears IsRunning, which the
            // base process checks.
            if (kill)
            {
                // Stop the thread from running
                IsRunning = false;
            }
            else
            {
                // Stop Polling the device
                StopProcess();
            }

            // Close the com port
            this.Adapter.CloseComm();

            // We are done
            IsInitialized = false;
        }

        /// <summary>
        /// Each caller gets a fresh HartDeviceArgs, so values and statuses are never shared between
        /// separate requests.
        /// </summary>
        public override BaseDeviceArgs GetArgs()
        {
            return new HartDeviceArgs();
        }

        /// <summary>
        /// Performs a full read of the gauge in one pass. Polling is stopped, program and factory
        /// mode are entered, and then most transmit handlers are called directly rather than
        /// queued, so each command is sent and decoded before the next starts. The single args1
        /// object is reused throughout, so after each call its Value and Status hold whatever the
        /// last decoder left. Polling is restarted at the end. The boolean results of the
        /// individual reads are not collected, so one failed read does not stop the rest.
        /// </summary>
        public override void LearnDevice()
        {
            // Seed a temporary BaseArgs object to encapsulate information
            // for Transmit of deviceCommands
            HartDeviceArgs args1 = new HartDeviceArgs(Frequency.FREQ_0_CYCLE);

            // Stopping the process first means the direct handler calls below are not interleaved
            // with queued traffic on the same adapter.
            StopProcess();
            // Both mode results are ignored. The reads that follow are sent whether or not the
            // gauge accepted the keys.
            EnterProgramMode();
            EnterFactoryMode();

            // All three handlers send command 0, and each accepted reply refreshes SW_REVISION,
            // HW_REVISION and SERIAL_NUM together, along with uid and NumPreambles.
            ReadSWRevisionTransmitHandler(args1);
            ReadHWRevisionTransmitHandler(args1);
            ReadSerialNumberTransmitHandler(args1);

            // The configuration read also refreshes GRADIENT. The four trigger-level reads that
            // follow each fetch and store the same seven trigger fields.
            ReadConfigurationTransmitHandler(args1);
            ReadTriggerLevel0TransmitHandler(args1);
            ReadTriggerLevel1TransmitHandler(args1);
            ReadTriggerLevel2TransmitHandler(args1);
            ReadTriggerLevel3TransmitHandler(args1);
            ReadGradientTransmitHandler(args1);
            ReadGainTransmitHandler(args1);
            ReadMinTriggerTransmitHandler(args1);
            ReadSaraBlankingTransmitHandler(args1);
            ReadMagnetBlankingTransmitHandler(args1);
            ReadOffset0TransmitHandler(args1);
            ReadOffset1TransmitHandler(args1);
            ReadOffset2TransmitHandler(args1);
            ReadBlankingReferenceTransmitHandler(args1);
            ReadThresholdDeltaTransmitHandler(args1);
            ReadThresholdPercentageTransmitHandler(args1);
            ReadPositionDelta0(args1);
            ReadPositionDelta1(args1);
            ReadPositionDelta2(args1);
            ReadNumberReadings(args1);

            // Product and length-unit reads both request device variable 0. The interface read
            // requests variable 2.
            ReadProductTransmitHandler(args1);
            ReadInterfaceTransmitHandler(args1);
            // The roof handler returns false without sending anything.
            ReadRoofTransmitHandler(args1);
            ReadLengthUnitsTransmitHandler(args1);

            // The temperature reads request device variable 1. The settings reads after them use
            // commands 154 and 146.
            ReadTemperature1TransmitHandler(args1);
            ReadTemperatureAverageTransmitHandler(args1);
            ReadNumberTempAvgsTransmitHandler(args1);
            ReadTempSubmergedDeltaTransmitHandler(args1);
            ReadTemperatureUnits(args1);
            ReadTempPosition1TransmitHandler(args1);
            ReadTempIntercept1TransmitHandler(args1);
            ReadTempSlope1TransmitHandler(args1);

            // Stores the 32-bit fault word from command 48.
            ReadFaultsTransmitHandler(args1);

            // Loop 1 and loop 2 send request bytes 0 and 1, and the stored range fields are chosen
            // from the echoed byte.
            ReadLoop1TransmitHandler(args1);
            ReadLoop2TransmitHandler(args1);

            // Stores the dynamic-variable assignments, then the trim points for device variables
            // 0, 1 and 2.
            ReadDVAssignmentsTransmitHandler(args1);
            ReadProductTrimPointsTransmitHandler(args1);
            ReadTemperatureTrimPointsTransmitHandler(args1);
            ReadInterfaceTrimPointsTransmitHandler(args1);

            // Polling resumes only after every direct read above has returned.
            StartProcess();
        }

        /// <summary>
        /// Blocks the calling thread for five seconds and then reports whether a non-zero
        /// SW_REVISION is stored. DecodeCommand0 stores 0x100 plus a byte, which is at least 0x100,
        /// so any accepted command 0 reply makes this true. A failed lookup or an unset field
        /// yields false.
        /// </summary>
        public override bool IsAlive()
        {
            bool isAlive = false;
            uint value = 0;

            // The wait gives queued heartbeat reads time to run before the check.
            Thread.Sleep(5000);

            // GetField fills value only on success. Otherwise value keeps its starting 0 and
            // isAlive stays false.
            if (GetField(DataField.SW_REVISION, ref value))
            {
                if (value != 0)
                {
                    isAlive = true;
                }
            }

            return isAlive;
        }

        /// <summary>
        /// The heartbeat is a queued SW revision read. It repeats at whatever frequency the caller
        /// put in args, which is one second from Initialize.
        /// </summary>
        public override bool StartHeartBeat(object args)
        {
            return QueueMessage(args, ReadSWRevisionTransmitHandler);
        }
        #endregion

        #region FSM
        /// <summary>
        /// Calls the transmit handler directly instead of queuing it, so args.Status is filled in
        /// by the time it is tested below. The result is true only when the adapter reported
        /// SUCCESS.
        /// </summary>
        public override bool EnterProgramMode()
        {
            bool status = false;

            HartDeviceArgs args = new HartDeviceArgs();
            // The handler packs this key big-endian into frame bytes 1 to 4, after a leading
            // option byte of 0.
            args.Value = 0x474F5250; // 'GORP'
            args.Freq = Frequency.FREQ_0_CYCLE;
            WriteProgramModeTransmitHandler(args);

            if (args.Status == HartResponse.SUCCESS)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Works like EnterProgramMode but sends a four-byte key with command ENABLE_FACTORY.
        /// Success depends only on the adapter status. The DecodeCommand142 result inside the
        /// handler does not affect it.
        /// </summary>
        public override bool EnterFactoryMode()
        {
            bool status = false;

            HartDeviceArgs args = new HartDeviceArgs();
            // The key goes into the frame most significant byte first, with no option byte.
            args.Value = 0x2153544D; // '!STM'
            args.Freq = Frequency.FREQ_0_CYCLE;
            WriteFactoryModeTransmitHandler(args);

            if (args.Status == HartResponse.SUCCESS)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Leaves program mode by sending WRITE_CRC with an empty payload through WriteCRC, not by
        /// calling WriteExitProgramMode. The result is true when the adapter reports SUCCESS.
        /// </summary>
        public override bool ExitProgramMode()
        {
            HartDeviceArgs args = new HartDeviceArgs();
            args.Freq = Frequency.FREQ_0_CYCLE;
            return WriteCRC(args);
        }
        #endregion

        #region Gauge Methods
        /// <summary>
        /// Queues a command 0 read. The result only says whether the entry was queued, which needs
        /// Initialize to have succeeded.
        /// </summary>
        public bool ReadSWRevision(object args)
        {
            return QueueMessage(args, ReadSWRevisionTransmitHandler);
        }

        private bool ReadSWRevisionTransmitHandler(object args)
        {
            // An empty frame is sent, and the ref parameter comes back holding the reply bytes for
            // the decoder. Command 0 goes out through SendCommand0 with the one-byte poll address,
            // so it needs neither uid nor did.
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)this.Adapter).SendCommand0(ref frame, (byte)this.DeviceAddress, RESP_BYTES);

            // On an accepted reply this updates the revision fields, the serial number, uid and
            // NumPreambles.
            return DecodeCommand0((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Sends the same command 0 as ReadSWRevision, so a hardware-revision read also refreshes
        /// the other command 0 fields.
        /// </summary>
        public bool ReadHWRevision(object args)
        {
            return QueueMessage(args, ReadHWRevisionTransmitHandler);
        }

        /// <summary>
        /// Identical to the SW revision handler. DecodeCommand0 stores HW_REVISION from reply byte
        /// 7.
        /// </summary>
        private bool ReadHWRevisionTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)this.Adapter).SendCommand0(ref frame, (byte)this.DeviceAddress, RESP_BYTES);

            return DecodeCommand0((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Also sends command 0. The serial number comes from reply bytes 9 to 11, the same bytes
        /// that become uid.
        /// </summary>
        public bool ReadSerialNumber(object args)
        {
            return QueueMessage(args, ReadSerialNumberTransmitHandler);
        }

        /// <summary>
        /// Reading the serial this way also resets uid, so later long-form commands use the address
        /// just read.
        /// </summary>
        private bool ReadSerialNumberTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)this.Adapter).SendCommand0(ref frame, (byte)this.DeviceAddress, RESP_BYTES);

            return DecodeCommand0((HartDeviceArgs)args, frame);
        }
        #endregion

        #region IConfiguration Methods
        /// <summary>
        /// Queues the instrument configuration read. Its handler stores both GRADIENT and
        /// CONFIGURATION.
        /// </summary>
        public bool ReadConfiguration(object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        /// <summary>
        /// Sends READ_INSTRUMENT_CONFIG and decodes the reply. Only when the reply passes
        /// DecodeCommand129 is the configuration word built from bytes 0 and 1 and stored. A
        /// rejected reply leaves both fields untouched and sends no completion notice from here.
        /// </summary>
        private bool ReadConfigurationTransmitHandler(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)this.Adapter).SendCommand(NumPreambles, did, uid, HartCommand.READ_INSTRUMENT_CONFIG, ref frame, RESP_BYTES);
            // DecodeCommand129 requires at least 15 reply bytes and SUCCESS, and stores GRADIENT
            // from the float at byte 2.
            status = DecodeCommand129((HartDeviceArgs)args, frame);
            // Byte 1 is the high byte, and a fixed bit pattern is then added and masked. For bytes
            // 0x34 and 0x12, 0x1234 + 0x80000 = 0x81234, and masking with 0xFFFFF7EF clears bits
            // 11 and 4 to give 0x81224.
            if (status)
            {
                ((HartDeviceArgs)args).Value = (uint)frame[1] << 8;
                ((HartDeviceArgs)args).Value += frame[0];
                ((HartDeviceArgs)args).Value += 0x80000;
                ((HartDeviceArgs)args).Value &= 0xFFFFF7EF;

                // CONFIGURATION is written through UpdateConfiguration rather than DatabaseInsert,
                // and ConfigurationInsert sends the completion notice.
                ConfigurationInsert((HartDeviceArgs)args);
            }

            return status;
        }

        /// <summary>
        /// ReadTriggerLevel0 to 3, ReadMinTrigger, ReadThresholdDelta and ReadThresholdPercentage
        /// all send READ_TRIG_SETTINGS. Any one of them refreshes all seven trigger fields at once.
        /// </summary>
        public bool ReadTriggerLevel0(object args)
        {
            return QueueMessage(args, ReadTriggerLevel0TransmitHandler);
        }

        /// <summary>
        /// DecodeCommand156 needs 14 reply bytes and stores seven 16-bit big-endian values.
        /// </summary>
        private bool ReadTriggerLevel0TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        public bool ReadTriggerLevel1(object args)
        {
            return QueueMessage(args, ReadTriggerLevel1TransmitHandler);
        }

        private bool ReadTriggerLevel1TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        public bool ReadTriggerLevel2(object args)
        {
            return QueueMessage(args, ReadTriggerLevel2TransmitHandler);
        }

        private bool ReadTriggerLevel2TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        public bool ReadTriggerLevel3(object args)
        {
            return QueueMessage(args, ReadTriggerLevel3TransmitHandler);
        }

        private bool ReadTriggerLevel3TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Sends the same command as ReadConfiguration but stores only GRADIENT. CONFIGURATION is
        /// left as it was.
        /// </summary>
        public bool ReadGradient(object args)
        {
            return QueueMessage(args, ReadGradientTransmitHandler);
        }

        private bool ReadGradientTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_INSTRUMENT_CONFIG, ref frame, RESP_BYTES);

            return DecodeCommand129((HartDeviceArgs)args, frame);
        }

        public bool ReadGain(object args)
        {
            return QueueMessage(args, ReadGainTransmitHandler);
        }

        /// <summary>
        /// READ_GAIN replies with one byte, which is stored as SIGNAL_GAIN unscaled.
        /// </summary>
        private bool ReadGainTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_GAIN, ref frame, RESP_BYTES);

            return DecodeCommand150((HartDeviceArgs)args, frame);
        }

        public bool ReadMinTrigger(object args)
        {
            return QueueMessage(args, ReadMinTriggerTransmitHandler);
        }

        /// <summary>
        /// Same command and decoder as the trigger-level reads.
        /// </summary>
        private bool ReadMinTriggerTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        public bool ReadSaraBlanking(object args)
        {
            return QueueMessage(args, ReadSaraBlankingTransmitHandler);
        }

        /// <summary>
        /// READ_BLANKING returns both blanking values, so this and the magnet-blanking read each
        /// refresh SARA_BLANKING and MAG_BLANKING.
        /// </summary>
        private bool ReadSaraBlankingTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_BLANKING, ref frame, RESP_BYTES);

            return DecodeCommand144((HartDeviceArgs)args, frame);
        }

        public bool ReadMagnetBlanking(object args)
        {
            return QueueMessage(args, ReadMagnetBlankingTransmitHandler);
        }

        /// <summary>
        /// Same command and decoder as the SARA blanking read.
        /// </summary>
        private bool ReadMagnetBlankingTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_BLANKING, ref frame, RESP_BYTES);

            return DecodeCommand144((HartDeviceArgs)args, frame);
        }

        public bool ReadOffset0(object args)
        {
            return QueueMessage(args, ReadOffset0TransmitHandler);
        }

        /// <summary>
        /// READ_MAG_OFFSET returns a unit byte followed by four floats. DecodeCommand141 stores all
        /// four offsets from any of the four offset reads.
        /// </summary>
        private bool ReadOffset0TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref frame, RESP_BYTES);

            return DecodeCommand141((HartDeviceArgs)args, frame);
        }

        public bool ReadOffset1(object args)
        {
            return QueueMessage(args, ReadOffset1TransmitHandler);
        }

        private bool ReadOffset1TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref frame, RESP_BYTES);

            return DecodeCommand141((HartDeviceArgs)args, frame);
        }

        public bool ReadOffset2(object args)
        {
            return QueueMessage(args, ReadOffset2TransmitHandler);
        }

        private bool ReadOffset2TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref frame, RESP_BYTES);

            return DecodeCommand141((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// LearnDevice does not call this fourth offset read, but the command is the same and
        /// refreshes all four offsets.
        /// </summary>
        public bool ReadOffset3(object args)
        {
            return QueueMessage(args, ReadOffset3TransmitHandler);
        }

        private bool ReadOffset3TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_OFFSET, ref frame, RESP_BYTES);

            return DecodeCommand141((HartDeviceArgs)args, frame);
        }

        public bool ReadPositionDelta0(object args)
        {
            return QueueMessage(args, ReadPositionDelta0TransmitHandler);
        }

        /// <summary>
        /// READ_MAG_DELTA returns four floats after a unit byte, and all four POS_DELTA fields are
        /// stored whichever delta read was asked for.
        /// </summary>
        private bool ReadPositionDelta0TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref frame, RESP_BYTES);

            return DecodeCommand152((HartDeviceArgs)args, frame);
        }

        public bool ReadPositionDelta1(object args)
        {
            return QueueMessage(args, ReadPositionDelta1TransmitHandler);
        }

        private bool ReadPositionDelta1TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref frame, RESP_BYTES);

            return DecodeCommand152((HartDeviceArgs)args, frame);
        }

        public bool ReadPositionDelta2(object args)
        {
            return QueueMessage(args, ReadPositionDelta2TransmitHandler);
        }

        private bool ReadPositionDelta2TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref frame, RESP_BYTES);

            return DecodeCommand152((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Same command as the other delta reads, so it also refreshes deltas 0 to 2.
        /// </summary>
        public bool ReadPositionDelta3(object args)
        {
            return QueueMessage(args, ReadPositionDelta3TransmitHandler);
        }

        private bool ReadPositionDelta3TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_MAG_DELTA, ref frame, RESP_BYTES);

            return DecodeCommand152((HartDeviceArgs)args, frame);
        }

        public bool ReadNumberReadings(object args)
        {
            return QueueMessage(args, ReadNumberReadingsTransmitHandler);
        }

        /// <summary>
        /// Sends nothing and touches no stored field. A queued entry simply reports success.
        /// </summary>
        private bool ReadNumberReadingsTransmitHandler(object args)
        {
            return true;
        }

        public bool ReadBlankingReference(object args)
        {
            return QueueMessage(args, ReadBlankingReferenceTransmitHandler);
        }

        /// <summary>
        /// Like the number-of-readings handler, this returns true without contacting the gauge.
        /// </summary>
        private bool ReadBlankingReferenceTransmitHandler(object args)
        {
            return true;
        }

        public bool ReadThresholdDelta(object args)
        {
            return QueueMessage(args, ReadThresholdDeltaTransmitHandler);
        }

        /// <summary>
        /// Threshold delta shares the 14-byte trigger settings reply and is decoded from its first
        /// two bytes.
        /// </summary>
        private bool ReadThresholdDeltaTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        public bool ReadThresholdPercentage(object args)
        {
            return QueueMessage(args, ReadThresholdPercentageTransmitHandler);
        }

        /// <summary>
        /// The percentage is the last 16-bit value in the same trigger settings reply.
        /// </summary>
        private bool ReadThresholdPercentageTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TRIG_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand156((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Writes a new configuration word together with the cached gradient, because
        /// WRITE_INSTRUMENT_CONFIG carries both. It fails without sending anything when GRADIENT is
        /// not in Data. On an accepted reply the gradient is stored and the configuration word is
        /// rebuilt from the reply and stored the same way ReadConfiguration does it.
        /// </summary>
        public bool WriteConfiguration(object args)
        {
            bool status = false;

            byte[] payload = new byte[15];
            uint gradient = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            // Only the low 16 bits of Value are sent. For example, 0x81224 becomes 0x1224.
            ushort value = (ushort)((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.GRADIENT;
            // The gradient must already be cached, normally from an earlier configuration or
            // gradient read.
            status = Data.Select(ref dbArgs);
            if (status)
            {
                gradient = dbArgs.value;

                // Populate the payload
                payload[0] = (byte)value;
                // The configuration goes low byte first: 0x1224 is sent as 0x24, 0x12. The float
                // gradient then takes bytes 2 to 5, and the rest of the 15 bytes stay zero.
                payload[1] = (byte)(value >> 8);
                // A cached gradient of 5 is written as the float 5e-11.
                OutputUintToFloat(ref payload, gradient, 2, GRADIENT_PRECISION);
                // Write it to the gauge
                status = WriteParameter(HartCommand.WRITE_INSTRUMENT_CONFIG, ref payload, (HartDeviceArgs)args);
                if (status)
                {
                    // The payload now holds the reply. DecodeCommand128 needs 15 bytes and stores
                    // GRADIENT from byte 2.
                    status = DecodeCommand128((HartDeviceArgs)args, payload);
                    // Rebuilds the configuration word from reply bytes 0 and 1, with the same add
                    // and mask as the read path, before storing it.
                    if (status)
                    {
                        ((HartDeviceArgs)args).Value = (uint)payload[1] << 8;
                        ((HartDeviceArgs)args).Value += payload[0];
                        ((HartDeviceArgs)args).Value += 0x80000;
                        ((HartDeviceArgs)args).Value &= 0xFFFFF7EF;

                        ConfigurationInsert((HartDeviceArgs)args);
                    }
                }
            }
            // Return temporary status
            return status;
        }

        /// <summary>
        /// The offset command writes all four offsets and the unit in one frame. This method
        /// therefore takes offset 0 from args and the unit and offsets 1 to 3 from Data. The first
        /// failed lookup stops the chain, and nothing is sent.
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

            // Get value
            offset0 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            // Each Select reuses the same dbArgs. Its field is changed before every call, and
            // value is read before the next lookup overwrites it.
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the values for the offsets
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

                // The cached unit code is narrowed to a byte and translated to the gauge's unit
                // character inside WriteOffset.
                status = WriteOffset((byte)units, offset0, offset1, offset2, offset3, (HartDeviceArgs)args);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Same read-modify-write as WriteOffset0, with offset 1 coming from args.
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

            // Get value
            offset1 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the other offset values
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

            // Return status
            return status;
        }

        /// <summary>
        /// Same pattern again, with offset 2 taken from args and offsets 0, 1 and 3 from Data.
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

            // Get value
            offset2 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the other offset values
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

            // Return status
            return status;
        }

        /// <summary>
        /// Builds the 17-byte offset frame: the unit character at byte 0, then offsets 0 to 3 as
        /// big-endian floats at bytes 1, 5, 9 and 13.
        /// </summary>
        private bool WriteOffset(byte units, uint offset0, uint offset1, uint offset2, uint offset3, HartDeviceArgs args)
        {
            bool status = false;

            byte[] payload = new byte[17];

            // Populate the payload
            payload[0] = ConvertToUnits(units, SettingsType.Level);
            // A stored offset of 2500 is written as the float 2.5.
            OutputUintToFloat(ref payload, offset0, 1, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset1, 5, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset2, 9, OFFSET_PRECISION);
            OutputUintToFloat(ref payload, offset3, 13, OFFSET_PRECISION);

            // Write it to the gauge
            status = WriteParameter(HartCommand.WRITE_MAG_OFFSET, ref payload, args);

            if (status)
            {
                // DecodeCommand140 stores the echoed offsets, but its result is not used. The
                // method returns the adapter outcome from WriteParameter.
                DecodeCommand140(args, payload);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Sends a product calibration reading with the cached length unit and the cached
        /// PRODUCT_MAG byte. Nothing is sent if either lookup fails.
        /// </summary>
        public bool WriteProductCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint productMag = 0;
            uint value = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            value = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the other offset values
                dbArgs.field = DataField.PRODUCT_MAG;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                productMag = dbArgs.value;

                // productMag is narrowed to a byte, so only the low eight bits of the stored value
                // are sent.
                status = WriteCalibration((byte)units, (byte)productMag, value,  (HartDeviceArgs)args);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Same as WriteProductCalibration but uses the cached INTERFACE_MAG.
        /// </summary>
        public bool WriteInterfaceCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint interfaceMag = 0;
            uint value = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            value = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the other offset values
                dbArgs.field = DataField.INTERFACE_MAG;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                interfaceMag = dbArgs.value;

                status = WriteCalibration((byte)units, (byte)interfaceMag, value, (HartDeviceArgs)args);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Same as the other calibration writes but uses the cached ROOF_MAG.
        /// </summary>
        public bool WriteRoofCalibration(object args)
        {
            bool status = false;

            uint units = 0;
            uint roofMag = 0;
            uint value = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            value = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = dbArgs.value;

                // Get the other offset values
                dbArgs.field = DataField.ROOF_MAG;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                roofMag = dbArgs.value;

                status = WriteCalibration((byte)units, (byte)roofMag, value, (HartDeviceArgs)args);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Builds the six-byte calibration frame: unit character, magnet byte, then the reading as
        /// a float at bytes 2 to 5.
        /// </summary>
        private bool WriteCalibration(byte units, byte mag, uint reading, HartDeviceArgs args)
        {
            bool status = false;

            byte[] payload = new byte[6];

            payload[0] = ConvertToUnits(units, SettingsType.Level);
            payload[1] = mag;
            // A reading of 12000 with LEVEL_PRECISION becomes the float 12.0.
            OutputUintToFloat(ref payload, reading, 2, LEVEL_PRECISION);
            status = WriteParameter(HartCommand.WRITE_MAG_CAL, ref payload, args);

            if (status)
            {
                // DecodeCommand134 only checks the reply length, so success depends entirely on
                // WriteParameter.
                DecodeCommand134(args, payload);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Writes a new gradient together with the cached configuration word, the mirror of
        /// WriteConfiguration. Nothing is sent if CONFIGURATION is not cached. Only GRADIENT is
        /// refreshed from the reply.
        /// </summary>
        public bool WriteGradient(object args)
        {
            bool status = false;

            byte[] payload = new byte[15];
            ushort value = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            uint gradient = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.CONFIGURATION;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // The stored configuration includes the bit added on read. The ushort cast drops
                // it, so 0x81224 is sent as 0x1224.
                value = (ushort)dbArgs.value;

                // Populate the payload
                payload[0] = (byte)value;
                payload[1] = (byte)(value >> 8);
                OutputUintToFloat(ref payload, gradient, 2, GRADIENT_PRECISION);
                // Write it to the gauge
                status = WriteParameter(HartCommand.WRITE_INSTRUMENT_CONFIG, ref payload, (HartDeviceArgs)args);
                if (status)
                {
                    // The decode result is not used. The return value reflects only the adapter
                    // status.
                    DecodeCommand128((HartDeviceArgs)args, payload);
                }
            }
            // Return temporary status
            return status;
        }

        /// <summary>
        /// Sends the low byte of Value as the gain, so 300 goes out as 44. The echoed byte is
        /// stored as SIGNAL_GAIN.
        /// </summary>
        public bool WriteGain(object args)
        {
            bool status = false;

            byte[] frame = new byte[1] { (byte)((HartDeviceArgs)args).Value };

            status = WriteParameter(HartCommand.WRITE_GAIN, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand149((HartDeviceArgs)args, frame);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// The blanking command carries both blanking values, so the cached MAG_BLANKING is sent
        /// alongside the new SARA value. The frame holds two 32-bit big-endian words, SARA first at
        /// bytes 0 to 3 and magnet at bytes 4 to 7. The return reflects only the adapter status.
        /// </summary>
        public bool WriteSaraBlanking(object args)
        {
            bool status = false;
            byte[] frame = new byte[8];

            uint magBlanking = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();
            uint value = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.MAG_BLANKING;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                magBlanking = (ushort)dbArgs.value;

                // Populate the payload
                frame[0] = (byte)(value >> 24);
                frame[1] = (byte)(value >> 16);
                frame[2] = (byte)(value >> 8);
                frame[3] = (byte)(value >> 0);
                frame[4] = (byte)(magBlanking >> 24);
                frame[5] = (byte)(magBlanking >> 16);
                frame[6] = (byte)(magBlanking >> 8);
                frame[7] = (byte)(magBlanking >> 0);

                // Write it to the gauge
                status = WriteParameter(HartCommand.WRITE_BLANKING, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand143((HartDeviceArgs)args, frame);
                }
            }
            // Return temp status
            return status;
        }

        /// <summary>
        /// Mirror of WriteSaraBlanking. The cached SARA value goes in bytes 0 to 3 and the new
        /// magnet value in bytes 4 to 7, the same layout DecodeCommand143 reads back.
        /// </summary>
        public bool WriteMagnetBlanking(object args)
        {
            bool status = false;
            byte[] frame = new byte[8];

            uint saraBlanking = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();
            uint value = ((HartDeviceArgs)args).Value;

            dbArgs.field = DataField.SARA_BLANKING;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                saraBlanking = (ushort)dbArgs.value;

                // Populate the payload
                frame[0] = (byte)(saraBlanking >> 24);
                frame[1] = (byte)(saraBlanking >> 16);
                frame[2] = (byte)(saraBlanking >> 8);
                frame[3] = (byte)(saraBlanking >> 0);
                frame[4] = (byte)(value >> 24);
                frame[5] = (byte)(value >> 16);
                frame[6] = (byte)(value >> 8);
                frame[7] = (byte)(value >> 0);

                // Write it to the gauge
                status = WriteParameter(HartCommand.WRITE_BLANKING, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand143((HartDeviceArgs)args, frame);
                }
            }
            // Return temp status
            return status;

        }

        /// <summary>
        /// Sends one byte taken from the low eight bits of Value, and stores the echoed byte as
        /// BLANKING_REF.
        /// </summary>
        public bool WriteBlankingReference(object args)
        {
            bool status = false;

            byte[] frame = new byte[1] { (byte)((HartDeviceArgs)args).Value };

            status = WriteParameter(HartCommand.WRITE_REF_MAG, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand137((HartDeviceArgs)args, frame);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// The trigger command always carries all seven settings. This method takes level 0 from
        /// args and the other six from Data, stopping at the first failed lookup. It reads the
        /// TRIG_LVL_SET_n fields, while the decoders store the TRIG_LVL_n fields.
        /// </summary>
        public bool WriteTriggerLevel0(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            // Value is narrowed to 16 bits, the width of each field in the trigger frame.
            trigLvl0 = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_1;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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
                // Only after all six lookups succeed is the frame built and sent.
                percent = (ushort)dbArgs.value;

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                    minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Same read-modify-write as WriteTriggerLevel0, with level 1 coming from args.
        /// </summary>
        public bool WriteTriggerLevel1(object args)
        {
            bool status = false;
            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            trigLvl1 = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                    minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Same pattern, with level 2 coming from args.
        /// </summary>
        public bool WriteTriggerLevel2(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            trigLvl2 = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                    minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Same pattern, with level 3 coming from args.
        /// </summary>
        public bool WriteTriggerLevel3(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            trigLvl3 = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                    minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Packs the 14-byte trigger frame in the order the decoders read it back: threshold delta,
        /// the four levels, minimum trigger and percentage. Each is a 16-bit big-endian value. The
        /// parameters trig1 to trig4 receive levels 0 to 3 from the callers. For example, a delta
        /// of 300 becomes bytes 0x01, 0x2C.
        /// </summary>
        private bool WriteTriggerLevels(ushort trig1, ushort trig2, ushort trig3, ushort trig4,
            ushort delta, ushort minTrig, ushort percent, HartDeviceArgs args)
        {
            bool status = false;

            byte[] frame = new byte[14];

            frame[0] = (byte)(delta >> 8);
            frame[1] = (byte)delta;
            frame[2] = (byte)(trig1 >> 8);
            frame[3] = (byte)trig1;
            frame[4] = (byte)(trig2 >> 8);
            frame[5] = (byte)trig2;
            frame[6] = (byte)(trig3 >> 8);
            frame[7] = (byte)trig3;
            frame[8] = (byte)(trig4 >> 8);
            frame[9] = (byte)trig4;
            frame[10] = (byte)(minTrig >> 8);
            frame[11] = (byte)minTrig;
            frame[12] = (byte)(percent >> 8);
            frame[13] = (byte)percent;

            // On success the reply is decoded by DecodeCommand155, which refreshes all seven
            // trigger fields. Its result does not change the return value.
            status = WriteParameter(HartCommand.WRITE_TRIG_SETTINGS, ref frame, args);
            if (status)
            {
                DecodeCommand155(args, frame);
            }

            return status;
        }

        /// <summary>
        /// Read-modify-write for the minimum trigger. All four levels, the delta and the percentage
        /// come from Data.
        /// </summary>
        public bool WriteMinTrigger(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            minTrig = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                    minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Read-modify-write for the threshold percentage, which sits in the last two bytes of the
        /// frame.
        /// </summary>
        public bool WriteThresholdPercentage(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            percent = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                 minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Read-modify-write for the threshold delta, which sits in the first two bytes of the
        /// frame.
        /// </summary>
        public bool WriteThresholdDelta(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort trigLvl0 = 0;
            ushort trigLvl1 = 0;
            ushort trigLvl2 = 0;
            ushort trigLvl3 = 0;
            ushort delta = 0;
            ushort minTrig = 0;
            ushort percent = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta = (ushort)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TRIG_LVL_SET_0;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                trigLvl0 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl1 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_2;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl2 = (ushort)dbArgs.value;

                dbArgs.field = DataField.TRIG_LVL_SET_3;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                trigLvl3 = (ushort)dbArgs.value;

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

                // write it
                status = WriteTriggerLevels(trigLvl0, trigLvl1, trigLvl2, trigLvl3, delta,
                 minTrig, percent, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Queues the program-mode write. Unlike EnterProgramMode, the send happens later when the
        /// entry is processed, so args.Status is not set on return.
        /// </summary>
        public bool WriteProgramMode(object args)
        {
            return QueueMessage(args, WriteProgramModeTransmitHandler);
        }

        /// <summary>
        /// Sends ENABLE_WRITE_PROTECT with option byte 0 followed by Value big-endian. With the key
        /// set in EnterProgramMode, the four bytes follow the order of its hex digits.
        /// </summary>
        private bool WriteProgramModeTransmitHandler(object args)
        {
            bool status = false;
            // [ options (1 = exit protect, 0 = enter protect ), timeout ] (four bytes)
            byte[] frame = new byte[5];
            uint value = ((HartDeviceArgs)args).Value;

            // A leading 0 is the enter form of this command. WriteExitProgramMode sends 1 here.
            frame[0] = 0x00;
            frame[1] = (byte)(value >> 24);
            frame[2] = (byte)(value >> 16);
            frame[3] = (byte)(value >> 8);
            frame[4] = (byte)(value >> 0);

            status = WriteParameter(HartCommand.ENABLE_WRITE_PROTECT, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                // DecodeCommand135 only checks for at least five reply bytes. The return reflects
                // WriteParameter alone.
                DecodeCommand135((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Queues the factory-mode key write, which is sent later when the entry is processed.
        /// </summary>
        public bool WriteFactoryMode(object args)
        {
            return QueueMessage(args, WriteFactoryModeTransmitHandler);
        }

        /// <summary>
        /// Sends a four-byte key with ENABLE_FACTORY. Success depends only on the adapter status.
        /// </summary>
        private bool WriteFactoryModeTransmitHandler(object args)
        {
            bool status = false;
            byte[] frame = new byte[4];

            // Factory mode key (four bytes)
            uint key = ((HartDeviceArgs)args).Value;

            frame[0] = (byte)(key >> 24);
            frame[1] = (byte)(key >> 16);
            frame[2] = (byte)(key >> 8);
            frame[3] = (byte)(key >> 0);

            status = WriteParameter(HartCommand.ENABLE_FACTORY, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                // DecodeCommand142 looks for 1 in the first reply byte, but its answer is not used
                // here.
                DecodeCommand142((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends ENABLE_WRITE_PROTECT with option byte 1. Value is first narrowed to 16 bits and
        /// then packed low byte first, so frame bytes 3 and 4 are always zero. A value of 0x1234
        /// goes out as 01 34 12 00 00.
        /// </summary>
        public bool WriteExitProgramMode(object args)
        {
            bool status = false;
            byte[] frame = new byte[5];

            uint value = (ushort)((HartDeviceArgs)args).Value;

            frame[0] = 0x01;
            frame[1] = (byte)value;
            frame[2] = (byte)(value >> 8);
            frame[3] = (byte)(value >> 16);
            frame[4] = (byte)(value >> 24);

            // [ options (1 = exit protect, 0 = enter protect ), timeout ] (four bytes)
            status = WriteParameter(HartCommand.ENABLE_WRITE_PROTECT, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand135((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends the new poll address as one byte, and stores the echoed byte as ADDRESS when the
        /// reply has at least one byte.
        /// </summary>
        public bool WriteAddress(object args)
        {
            bool status = false;

            byte[] payload = new byte[1] { (byte)((HartDeviceArgs)args).Value };

            status = WriteParameter(HartCommand.WRITE_POLL_ADDR_SIGNALING, ref payload, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand6((HartDeviceArgs)args, payload);
            }

            return status;
        }

        /// <summary>
        /// Sends the low 24 bits of Value big-endian. For example, 0x012345 becomes 01 23 45, the
        /// same order DecodeCommand163 reads back into SERIAL_NUM.
        /// </summary>
        public bool WriteSerialNumber(object args)
        {
            bool status = false;

            byte[] payload = new byte[3];

            // Populate the payload
            payload[2] = (byte)((HartDeviceArgs)args).Value;
            payload[1] = (byte)(((HartDeviceArgs)args).Value >> 8);
            payload[0] = (byte)(((HartDeviceArgs)args).Value >> 16);
            // Write it to the gauge
            status = WriteParameter(HartCommand.WRITE_UNIQUE_ID, ref payload, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand163((HartDeviceArgs)args, payload);
            }
            return status;
        }

        /// <summary>
        /// The delta command carries the unit and all four deltas, so delta 0 comes from args and
        /// the rest from Data, stopping at the first failed lookup.
        /// </summary>
        public bool WritePositionDelta0(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            delta0 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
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

            // Return status
            return status;
        }

        /// <summary>
        /// Same read-modify-write as WritePositionDelta0, with delta 1 coming from args.
        /// </summary>
        public bool WritePositionDelta1(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            delta1 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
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

            // Return status
            return status;
        }

        /// <summary>
        /// Same pattern, with delta 2 coming from args.
        /// </summary>
        public bool WritePositionDelta2(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            delta2 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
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

            // Return status
            return status;
        }

        /// <summary>
        /// Same pattern, with delta 3 coming from args.
        /// </summary>
        public bool WritePositionDelta3(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint delta0 = 0;
            uint delta1 = 0;
            uint delta2 = 0;
            uint delta3 = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            delta3 = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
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

            // Return status
            return status;
        }

        /// <summary>
        /// Builds the 17-byte delta frame: the unit character, then four big-endian floats at bytes
        /// 1, 5, 9 and 13. A stored 750 is sent as 0.75. The echoed deltas are stored by
        /// DecodeCommand151, whose result is not returned.
        /// </summary>
        private bool WritePositionDeltas(byte units, uint delta1, uint delta2, uint delta3, uint delta4, HartDeviceArgs args)
        {
            bool status = false;

            byte[] payload = new byte[17];

            // Populate the payload
            payload[0] = ConvertToUnits(units, SettingsType.Level); // Units
            OutputUintToFloat(ref payload, delta1, 1, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta2, 5, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta3, 9, DELTA_PRECISION);
            OutputUintToFloat(ref payload, delta4, 13, DELTA_PRECISION);

            // Write it to the gauge
            status = WriteParameter(HartCommand.WRITE_MAG_DELTA, ref payload, args);

            if (status)
            {
                DecodeCommand151(args, payload);
            }

            // Return status
            return status;
        }

        /// <summary>
        /// Reports success without sending anything or changing stored data.
        /// </summary>
        public bool WriteNumberReadings(object args)
        {
            return true;
        }
        #endregion

        #region IPosition Methods
        /// <summary>
        /// Queues a device-variable read for variable 0, which updates LEN_UNIT and PRODUCT.
        /// </summary>
        public bool ReadProduct(object args)
        {
            return QueueMessage(args, ReadProductTransmitHandler);
        }

        private bool ReadProductTransmitHandler(object args)
        {
            // The single request byte selects the device variable. 0 is handled as product by
            // DecodeCommand33.
            byte[] frame = new byte[1] { 0 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);

            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        public bool ReadInterface(object args)
        {
            return QueueMessage(args, ReadInterfaceTransmitHandler);
        }

        private bool ReadInterfaceTransmitHandler(object args)
        {
            // Variable 2 is the interface. Its reply also rewrites LEN_UNIT.
            byte[] frame = new byte[1] { 2 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);

            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// This read always returns false, and nothing is queued.
        /// </summary>
        public bool ReadRoof(object args)
        {
            return false;
        }

        private bool ReadRoofTransmitHandler(object args)
        {
            return false;
        }

        public bool ReadLengthUnits(object args)
        {
            return QueueMessage(args, ReadLengthUnitsTransmitHandler);
        }

        private bool ReadLengthUnitsTransmitHandler(object args)
        {
            // Uses the same request as the product read. The length unit arrives in that reply, so
            // PRODUCT is refreshed too.
            byte[] frame = new byte[1] { 0 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);

            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// The gauge keeps a unit per device variable, so the same unit is written to variable 0
        /// and then to variable 2. The second write is sent only if the first succeeded, and the
        /// return reflects the last write attempted.
        /// </summary>
        public bool WriteLengthUnits(object args)
        {
            bool status = false;

            // The app-side unit code is translated to the gauge's character. For example, 2
            // becomes '-'.
            byte units = ConvertToUnits((byte)((HartDeviceArgs)args).Value, SettingsType.Level);
            byte[] payload = new byte[2] { 0x00, units };
            status = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref payload, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand53((HartDeviceArgs)args, payload);
                // A fresh two-byte payload is needed because the first write replaced payload with
                // its reply.
                payload = new byte[2] { 0x02, units };
                // Write It For Interface
                status = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref payload, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand53((HartDeviceArgs)args, payload);
                }
            }

            // Return the wrapped status
            return status;
        }
        #endregion

        #region ITemperature Methods
        /// <summary>
        /// Queues a read of device variable 1, which stores TEMP_UNIT, TEMP_AVG and TEMP_1.
        /// </summary>
        public bool ReadTemperature1(object args)
        {
            return QueueMessage(args, ReadTemperature1TransmitHandler);
        }

        private bool ReadTemperature1TransmitHandler(object args)
        {
            // Request byte 1 selects temperature in DecodeCommand33.
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);
            
            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Temperatures 2 to 25 and their handlers all return false without contacting the gauge.
        /// The temperature path reads only one sensor.
        /// </summary>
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
        /// Uses the same variable 1 request as ReadTemperature1. DecodeCommand33 stores the one
        /// reading into both TEMP_AVG and TEMP_1.
        /// </summary>
        public bool ReadTemperatureAverage(object args)
        {
            return QueueMessage(args, ReadTemperatureAverageTransmitHandler);
        }

        private bool ReadTemperatureAverageTransmitHandler(object args)
        {
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);

            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Queues a handler that sends nothing. It derives the sensor count from the cached
        /// configuration word.
        /// </summary>
        public bool ReadNumberSensors(object args)
        {
            return QueueMessage(args, ReadNumberSensorsTransmitHandler);
        }

        /// <summary>
        /// The count is 1 when bit 3 of CONFIGURATION is set and 0 otherwise, including when no
        /// configuration is cached.
        /// </summary>
        private bool ReadNumberSensorsTransmitHandler(object args)
        {
            uint value = 0;
            DataBaseArgs dbArgs = new DataBaseArgs();

            dbArgs.field = DataField.CONFIGURATION;
            if (Data.Select(ref dbArgs))
            {
                // For a configuration of 0x81224 the test sees 0x24 & 0x08 = 0, so the count is 0.
                // For 0x8122C it is 1.
                if ((dbArgs.value & 0x08) != 0)
                {
                    value = 1;
                }
            }

            ((HartDeviceArgs)args).Value = value;

            // The outcome of this insert decides the return, and it depends on the Status the args
            // arrived with, since this handler sends nothing.
            return DatabaseInsert(DataField.NUM_TEMPS, (HartDeviceArgs)args);
        }

        /// <summary>
        /// Queues READ_ADD_TEMP_SETTINGS, which returns the average count, submerged delta and
        /// delay together.
        /// </summary>
        public bool ReadNumberTempAvgs(object args)
        {
            return QueueMessage(args, ReadNumberTempAvgsTransmitHandler);
        }

        /// <summary>
        /// DecodeCommand154 needs four reply bytes: the count at 0, the delta at 1 and a 16-bit
        /// delay at 2 to 3.
        /// </summary>
        private bool ReadNumberTempAvgsTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand154((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Same command and decoder as ReadNumberTempAvgs. All three additional temperature fields
        /// are refreshed.
        /// </summary>
        public bool ReadTempI2CDelay(object args)
        {
            return QueueMessage(args, ReadTempI2CDelayTransmitHandler);
        }

        private bool ReadTempI2CDelayTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand154((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Same command again. The submerged delta comes from reply byte 1.
        /// </summary>
        public bool ReadTempSubmergedDelta(object args)
        {
            return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler);
        }

        private bool ReadTempSubmergedDeltaTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand154((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Sends the same variable 1 request as the temperature read, so the reading fields are
        /// refreshed along with TEMP_UNIT.
        /// </summary>
        public bool ReadTemperatureUnits(object args)
        {
            return QueueMessage(args, ReadTemperatureUnitsTransmitHandler);
        }

        private bool ReadTemperatureUnitsTransmitHandler(object args)
        {
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEVICE_VARS, ref frame, RESP_BYTES);

            return DecodeCommand33((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Queues READ_TEMP_SETTINGS, whose reply holds position, slope and intercept for the one
        /// sensor.
        /// </summary>
        public bool ReadTempPosition1(object args)
        {
            return QueueMessage(args, ReadTempPosition1TransmitHandler);
        }

        /// <summary>
        /// The one-byte request of 0 matches the sensor index that WriteTempSensorSettings puts in
        /// frame byte 0.
        /// </summary>
        private bool ReadTempPosition1TransmitHandler(object args)
        {
            byte[] frame = new byte[1] {0};

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand146((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Positions 2 to 25 and their handlers all return false without contacting the gauge.
        /// </summary>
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

        /// <summary>
        /// Queues the temperature settings read. Any of the position, slope or intercept reads
        /// refreshes all three fields.
        /// </summary>
        public bool ReadTempSlope1(object args)
        {
            return QueueMessage(args, ReadTempSlope1TransmitHandler);
        }

        private bool ReadTempSlope1TransmitHandler(object args)
        {
            // This handler sends an empty request, where ReadTempPosition1 sends one byte. Both
            // replies go through DecodeCommand146.
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand146((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Slopes 2 to 25 and their handlers all return false without contacting the gauge.
        /// </summary>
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

        /// <summary>
        /// Queues the same temperature settings read. The intercept is the float at reply bytes 10
        /// to 13.
        /// </summary>
        public bool ReadTempIntercept1(object args)
        {
            return QueueMessage(args, ReadTempIntercept1TransmitHandler);
        }

        private bool ReadTempIntercept1TransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_TEMP_SETTINGS, ref frame, RESP_BYTES);

            return DecodeCommand146((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Intercepts 2 to 25 and their handlers all return false without contacting the gauge.
        /// </summary>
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
        /// Writes the temperature unit to device variable 1 as a single write. On an accepted reply
        /// DecodeCommand53 stores TEMP_UNIT.
        /// </summary>
        public bool WriteTemperatureUnits(object args)
        {
            bool status = false;

            byte units = ConvertToUnits((byte)((HartDeviceArgs)args).Value, SettingsType.Temperature);
            byte[] payload = new byte[2] { 0x01, units };
            status = WriteParameter(HartCommand.WRITE_DEV_VAR_UNITS, ref payload, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand53((HartDeviceArgs)args, payload);
            }
            return status;
        }

        /// <summary>
        /// Always returns false. The sensor count is derived from the configuration word, not
        /// written separately.
        /// </summary>
        public bool WriteNumberSensors(object args)
        {
            return false;
        }

        /// <summary>
        /// The additional temperature settings go out as one four-byte frame, so the cached
        /// submerged delta and delay are fetched and sent with the new average count.
        /// </summary>
        public bool WriteNumberTempAvgs(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort i2cDelay = 0;
            byte avgs = 0;
            byte delta = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            // Only the low byte of Value fits the one-byte average field, so 260 becomes 4.
            avgs = (byte)((HartDeviceArgs)args).Value;

            // Get the other values
            dbArgs.field = DataField.TEMP_SUB_DELTA;
            // If either lookup fails, nothing is sent and false is returned.
            status = Data.Select(ref dbArgs);
            if (status)
            {
                delta = (byte)dbArgs.value;

                dbArgs.field = DataField.TEMP_I2C_DELAY;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                i2cDelay = (ushort)dbArgs.value;

                // write it
                status = WriteAdditionTempSettings(avgs, delta, i2cDelay, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Read-modify-write for the submerged delta. The cached average count and delay are sent
        /// unchanged.
        /// </summary>
        public bool WriteTempSubmergedDelta(object args)
        {
            bool status = false;

            // Get all of the datafields and write values
            ushort i2cDelay = 0;
            byte avgs = 0;
            byte delta = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();
            delta = (byte)((HartDeviceArgs)args).Value;

            // Get the other values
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
                i2cDelay = (ushort)dbArgs.value;

                // write it
                status = WriteAdditionTempSettings(avgs, delta, i2cDelay, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Packs count, delta and a big-endian 16-bit delay. For example, 10, 3 and 500 become 0A
        /// 03 01 F4. The echo is stored by DecodeCommand153, whose result is not returned.
        /// </summary>
        private bool WriteAdditionTempSettings(byte avgs, byte delta, ushort delay, HartDeviceArgs args)
        {
            bool status = false;

            byte[] frame = new byte[4];

            frame[0] = avgs;
            frame[1] = delta;
            frame[2] = (byte)(delay >> 8);
            frame[3] = (byte)delay;

            status = WriteParameter(HartCommand.WRITE_ADD_TEMP_SETTINGS, ref frame, args);

            if (status)
            {
                DecodeCommand153(args, frame);
            }

            return status;
        }

        /// <summary>
        /// The temperature settings command carries position, slope and intercept together, so the
        /// new position comes from args and the other two from Data. LEN_UNIT is also fetched
        /// because the frame has a unit byte.
        /// </summary>
        public bool WriteTempPosition1(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint pos = 0;
            uint slope = 0;
            uint intercept = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            pos = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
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

                status = WriteTempSensorSettings(units, pos, slope, intercept, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Positions 2 to 16 cannot be written and always return false.
        /// </summary>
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
        /// Read-modify-write for the slope, with position and intercept taken from Data.
        /// </summary>
        public bool WriteTempSlope1(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint pos = 0;
            uint slope = 0;
            uint intercept = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            slope = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
                dbArgs.field = DataField.TEMP_POS_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                pos = dbArgs.value;

                dbArgs.field = DataField.TEMP_INT_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                intercept = dbArgs.value;

                status = WriteTempSensorSettings(units, pos, slope, intercept, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Slopes 2 to 16 cannot be written and always return false.
        /// </summary>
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
        /// Read-modify-write for the intercept, with position and slope taken from Data.
        /// </summary>
        public bool WriteTempIntercept1(object args)
        {
            bool status = false;

            // Get the data to write the offsets
            byte units = 0;
            uint pos = 0;
            uint slope = 0;
            uint intercept = 0;

            DataBaseArgs dbArgs = new DataBaseArgs();

            // Get value
            intercept = ((HartDeviceArgs)args).Value;

            // Get the LengthUnits
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                units = (byte)dbArgs.value;

                // Get the other data
                dbArgs.field = DataField.TEMP_POS_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                pos = dbArgs.value;

                dbArgs.field = DataField.TEMP_SLP_1;
                status = Data.Select(ref dbArgs);
            }
            if (status)
            {
                slope = dbArgs.value;

                status = WriteTempSensorSettings(units, pos, slope, intercept, (HartDeviceArgs)args);
            }
            // Return status
            return status;
        }

        /// <summary>
        /// Intercepts 2 to 16 cannot be written and always return false.
        /// </summary>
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
        /// Builds the 14-byte temperature settings frame: sensor 0, the length unit character,
        /// position at bytes 2 to 5, slope at 6 to 9 and intercept at 10 to 13, each as a
        /// big-endian float. The echo is stored by DecodeCommand145, but only the adapter status is
        /// returned.
        /// </summary>
        private bool WriteTempSensorSettings(byte units, uint offset, uint slope, uint intercept, HartDeviceArgs args)
        {
            bool status = false;
            byte[] frame = new byte[14];

            frame[0] = 0x00; // sensor is always 0
            // The unit byte is the length unit translated with the Level mapping, because the
            // position is a distance.
            frame[1] = ConvertToUnits(units, SettingsType.Level);
            OutputUintToFloat(ref frame, offset, 2, TEMP_POS_PRECISION);
            // A stored slope of 2500 goes out as 0.0025, and an intercept of -1000 (0xFFFFFC18 as
            // uint) goes out as -0.001.
            OutputUintToFloat(ref frame, slope, 6, TEMP_CORRECT_PRECISION);
            OutputUintToFloat(ref frame, intercept, 10, TEMP_CORRECT_PRECISION);
            status = WriteParameter(HartCommand.WRITE_TEMP_SETTINGS, ref frame, args);

            if (status)
            {
                DecodeCommand145(args, frame);
            }

            return status;
        }
        #endregion

        #region IFault Methods
        /// <summary>
        /// Queues the additional device status read. The reply's first four bytes become the FAULTS
        /// word.
        /// </summary>
        public bool ReadFaults(object args)
        {
            return QueueMessage(args, ReadFaultsTransmitHandler);
        }

        /// <summary>
        /// DecodeCommand48 requires at least 25 reply bytes even though it uses only the first
        /// four.
        /// </summary>
        private bool ReadFaultsTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ADD_DEV_STATUS, ref frame, RESP_BYTES);

            return DecodeCommand48((HartDeviceArgs)args, frame);
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Clears state, queues the reads for one settings page, then queues the basic set at the
        /// given frequency. The temperature reads are added only when IsTemp is true, and the first
        /// sensor reading only when sensors is above zero. Queuing needs Initialize to have
        /// succeeded, and each read gets its own args object.
        /// </summary>
        public void StartDevice(Frequency freq, SettingsType type, byte mags, byte sensors, bool IsVolume, bool IsTemp)
        {
            // Clear runs before anything is queued, so the reads below start from whatever state
            // it leaves.
            Clear();
            StartSettings(type);
            ReadConfiguration(new HartDeviceArgs(freq));
            ReadTriggerLevel0(new HartDeviceArgs(freq));
            ReadOffset0(new HartDeviceArgs(freq));
            ReadFaults(new HartDeviceArgs(freq));
            ReadProduct(new HartDeviceArgs(freq));
            ReadNumberSensors(new HartDeviceArgs(freq));
            // ReadTemperatureAverage and ReadTemperature1 send the same request, so with sensors
            // above zero the variable 1 read is queued twice.
            if (IsTemp)
            {
                ReadTemperatureAverage(new HartDeviceArgs(freq));
                if (sensors > 0)
                {
                    ReadTemperature1(new HartDeviceArgs(freq));
                }
            }
        }

        /// <summary>
        /// Types not listed in the switch queue nothing.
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
            }

        }

        /// <summary>
        /// Each settings page queues its reads on a 20 ms cycle with new args per read.
        /// </summary>
        public void StartConfigSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The level page reads configuration, all four offsets and the length unit. The
        /// length-unit read also brings the product level.
        /// </summary>
        public void StartLevelSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset0(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadLengthUnits(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The temperature page derives the sensor count from the cached configuration, then reads
        /// the unit and the additional temperature settings.
        /// </summary>
        public void StartTempSettings()
        {
            ReadNumberSensors(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTemperatureUnits(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadNumberTempAvgs(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The signal page reads configuration, gain and both blanking values.
        /// </summary>
        public void StartSignalSettings()
        {
            ReadConfiguration(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGain(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadSaraBlanking(new HartDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        #endregion

        #region Extended SIL commands
        /// <summary>
        /// Sends WRITE_CRC with an empty payload. ExitProgramMode also uses this. DecodeCommand136
        /// needs two reply bytes, but the return reflects only the adapter status.
        /// </summary>
        public bool WriteCRC(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            status = WriteParameter(HartCommand.WRITE_CRC, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand136((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends FACTORY_SAVE with an empty payload. The decoder accepts any reply, even an empty
        /// one, so success depends only on WriteParameter.
        /// </summary>
        public bool WriteBackup(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            status = WriteParameter(HartCommand.FACTORY_SAVE, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand167((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends DEFAULT_RESET with no data. The result is the adapter status.
        /// </summary>
        public bool WriteDefault(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            status = WriteParameter(HartCommand.DEFAULT_RESET, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand166((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends RESET with no data. DecodeCommand42 accepts an empty reply.
        /// </summary>
        public bool WriteReboot(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            status = WriteParameter(HartCommand.RESET, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand42((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Sends FACTORY_RESET with no data. DecodeCommand180 accepts any reply length.
        /// </summary>
        public bool WriteRestore(object args)
        {
            bool status = false;
            byte[] frame = new byte[0];

            status = WriteParameter(HartCommand.FACTORY_RESET, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand180((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Always returns false, and nothing is sent.
        /// </summary>
        public bool WriteGaugeType(object args)
        {
            return false;
        }

        /// <summary>
        /// Queues an analog output read for loop index 0.
        /// </summary>
        public bool ReadLoop1(object args)
        {
            return QueueMessage(args, ReadLoop1TransmitHandler);
        }

        private bool ReadLoop1TransmitHandler(object args)
        {
            // The request byte is echoed back, and DecodeCommand60 adds it to the LOOP_1 field
            // names to pick which loop's range to store.
            byte[] frame = new byte[1] { 0 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ANALOG_OUTPUT, ref frame, RESP_BYTES);

            return DecodeCommand60((HartDeviceArgs)args, frame);
        }

        public bool ReadLoop2(object args)
        {
            return QueueMessage(args, ReadLoop2TransmitHandler);
        }

        private bool ReadLoop2TransmitHandler(object args)
        {
            // Index 1 makes DecodeCommand60 store into the members after LOOP_1_LRV and
            // LOOP_1_URV.
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_ANALOG_OUTPUT, ref frame, RESP_BYTES);

            return DecodeCommand60((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Queues the dynamic-variable assignment read, which stores PV, SV and TV assignments from
        /// reply bytes 0 to 2.
        /// </summary>
        public bool ReadDVAssignments(object args)
        {
            return QueueMessage(args, ReadDVAssignmentsTransmitHandler);
        }

        private bool ReadDVAssignmentsTransmitHandler(object args)
        {
            byte[] frame = new byte[0];

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DYN_VAR_ASSIGN, ref frame, RESP_BYTES);

            return DecodeCommand50((HartDeviceArgs)args, frame);
        }

        public bool ReadProductTrimPoints(object args)
        {
            return QueueMessage(args, ReadProductTrimPointsTransmitHandler);
        }

        private bool ReadProductTrimPointsTransmitHandler(object args)
        {
            // Trim points are requested per device variable: 0 for product, 2 for interface and 1
            // for temperature. DecodeCommand80 adds the echoed code to PRODUCT_ZERO and
            // PRODUCT_SPAN.
            byte[] frame = new byte[1] { 0 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref frame, RESP_BYTES);

            return DecodeCommand80((HartDeviceArgs)args, frame);
        }

        public bool ReadInterfaceTrimPoints(object args)
        {
            return QueueMessage(args, ReadInterfaceTrimPointsTransmitHandler);
        }

        private bool ReadInterfaceTrimPointsTransmitHandler(object args)
        {
            // Code 2 selects the member two places after PRODUCT_ZERO and after PRODUCT_SPAN.
            byte[] frame = new byte[1] { 2 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref frame, RESP_BYTES);

            return DecodeCommand80((HartDeviceArgs)args, frame);
        }

        public bool ReadTemperatureTrimPoints(object args)
        {
            return QueueMessage(args, ReadTemperatureTrimPointsTransmitHandler);
        }

        private bool ReadTemperatureTrimPointsTransmitHandler(object args)
        {
            // Code 1 selects the member directly after PRODUCT_ZERO and after PRODUCT_SPAN.
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_TRIM_PTS, ref frame, RESP_BYTES);

            return DecodeCommand80((HartDeviceArgs)args, frame);
        }

        public bool ReadProductDamping(object args)
        {
            return QueueMessage(args, ReadProductDampingTransmitHandler);
        }

        private bool ReadProductDampingTransmitHandler(object args)
        {
            // Damping is read per device variable with READ_DEV_VAR_INFO. DecodeCommand54 picks
            // the stored field from the echoed code in byte 0.
            byte[] frame = new byte[1] { 0 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref frame, RESP_BYTES);

            return DecodeCommand54((HartDeviceArgs)args, frame);
        }

        public bool ReadInterfaceDamping(object args)
        {
            return QueueMessage(args, ReadInterfaceDampingTransmitHandler);
        }

        private bool ReadInterfaceDampingTransmitHandler(object args)
        {
            // Code 2 stores INTERFACE_DAMPING.
            byte[] frame = new byte[1] { 2 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref frame, RESP_BYTES);

            return DecodeCommand54((HartDeviceArgs)args, frame);
        }

        public bool ReadTemperatureDamping(object args)
        {
            return QueueMessage(args, ReadTemperatureDampingTransmitHandler);
        }

        private bool ReadTemperatureDampingTransmitHandler(object args)
        {
            // Code 1 stores TEMP_DAMPING.
            byte[] frame = new byte[1] { 1 };

            ((HartDeviceArgs)args).Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, HartCommand.READ_DEV_VAR_INFO, ref frame, RESP_BYTES);

            return DecodeCommand54((HartDeviceArgs)args, frame);
        }

        /// <summary>
        /// Value is sent big-endian. For example, 0x00020100 goes out as 00 02 01 00, and
        /// DecodeCommand51 stores the echo as PV 0, SV 2 and TV 1. The fourth byte is sent but not
        /// stored.
        /// </summary>
        public bool WriteDVAssignments(object args)
        {
            bool status = false;
            byte[] frame = new byte[4] { (byte)(((HartDeviceArgs)args).Value >> 24),
                (byte)(((HartDeviceArgs)args).Value >> 16),
                (byte)(((HartDeviceArgs)args).Value >> 8),
                (byte)(((HartDeviceArgs)args).Value) };

            status = WriteParameter(HartCommand.WRITE_DYN_VAR_ASSIGN, ref frame, (HartDeviceArgs)args);
            if (status)
            {
                DecodeCommand51((HartDeviceArgs)args, frame);
            }

            return status;
        }

        /// <summary>
        /// Writes a trim point. The seven-byte frame is the device variable code, 1 for zero or 2
        /// for span, the unit character, and the value as a float at bytes 3 to 6. The cached
        /// length unit must be present or nothing is sent.
        /// </summary>
        public bool WriteProductZero(object args)
        {
            bool status = false;
            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x00;
                frame[1] = 0x01;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Level);
                // A stored value of 250 becomes the float 0.25.
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Same as WriteProductZero but with 2 in byte 1, so DecodeCommand82 stores the echo into
        /// PRODUCT_SPAN.
        /// </summary>
        public bool WriteProductSpan(object args)
        {
            bool status = false;

            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x00;
                frame[1] = 0x02;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Level);
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Device variable 2 with the zero marker. The echo is stored at PRODUCT_ZERO + 2.
        /// </summary>
        public bool WriteInterfaceZero(object args)
        {
            bool status = false;

            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x02;
                frame[1] = 0x01;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Level);
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Device variable 2 with the span marker. The echo is stored at PRODUCT_SPAN + 2.
        /// </summary>
        public bool WriteInterfaceSpan(object args)
        {
            bool status = false;

            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.LEN_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x02;
                frame[1] = 0x02;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Level);
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Temperature trims use the cached TEMP_UNIT with the Temperature unit mapping, but they
        /// are scaled with LEVEL_PRECISION like the level trims, so 25000 is sent as 25.0.
        /// </summary>
        public bool WriteTemperatureZero(object args)
        {
            bool status = false;
            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x01;
                frame[1] = 0x01;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Temperature);
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Temperature span is device variable 1 with the span marker, stored back at PRODUCT_SPAN
        /// + 1.
        /// </summary>
        public bool WriteTemperatureSpan(object args)
        {
            bool status = false;

            byte[] frame = new byte[7];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_UNIT;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate the frame
                frame[0] = 0x01;
                frame[1] = 0x02;
                frame[2] = ConvertToUnits((byte)(dbArgs.value), SettingsType.Temperature);
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 3, LEVEL_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_TRIM_PT, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand82((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// The PRODUCT_DAMPING lookup must succeed before anything is sent, but the value written
        /// comes from args.Value. The five-byte frame is the variable code followed by the float.
        /// </summary>
        public bool WriteProductDamping(object args)
        {
            bool status = false;

            byte[] frame = new byte[5];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.PRODUCT_DAMPING;
            // Only the success of this lookup is used. dbArgs.value is not read.
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate payload
                frame[0] = 0x00;
                // A damping of 25 goes out as the float 2.5.
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand55((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Same as WriteProductDamping for device variable 2, gated on INTERFACE_DAMPING being
        /// cached.
        /// </summary>
        public bool WriteInterfaceDamping(object args)
        {
            bool status = false;

            byte[] frame = new byte[5];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.INTERFACE_DAMPING;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate payload
                frame[0] = 0x02;
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand55((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        /// <summary>
        /// Same for device variable 1, gated on TEMP_DAMPING being cached.
        /// </summary>
        public bool WriteTemperatureDamping(object args)
        {
            bool status = false;

            byte[] frame = new byte[5];

            DataBaseArgs dbArgs = new DataBaseArgs();
            dbArgs.field = DataField.TEMP_DAMPING;
            status = Data.Select(ref dbArgs);
            if (status)
            {
                // Populate payload
                frame[0] = 0x01;
                OutputUintToFloat(ref frame, ((HartDeviceArgs)args).Value, 1, DAMPING_PRECISION);

                status = WriteParameter(HartCommand.WRITE_DEV_VAR_DAMPING, ref frame, (HartDeviceArgs)args);
                if (status)
                {
                    DecodeCommand55((HartDeviceArgs)args, frame);
                }
            }
            return status;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Stores the configuration word through its own update path when the adapter reported
        /// SUCCESS, and otherwise marks CONFIGURATION invalid without changing its value. Both
        /// branches set CommandStatus and notify the waiting args, so a listener is told about
        /// failures too.
        /// </summary>
        private bool ConfigurationInsert(HartDeviceArgs args)
        {
            bool status = false;

            if (args.Status == HartResponse.SUCCESS)
            {
                // UpdateConfiguration receives the time carried by args along with the value.
                Data.UpdateConfiguration(args.Value, DataStatus.Valid, args.Time);

                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();

                status = true;
            }
            else
            {
                Data.UpdateStatus(DataField.CONFIGURATION, DataStatus.InValid);

                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return status;
        }

        /// <summary>
        /// Shared by all decoders. On SUCCESS the value and the args time are stored as Valid.
        /// Otherwise only the field's status becomes InValid. A notification is sent either way.
        /// Decoders that store several fields call this once per field, so one reply can raise
        /// several notifications.
        /// </summary>
        private bool DatabaseInsert(DataField field, HartDeviceArgs args)
        {
            bool status = false;

            if (args.Status == HartResponse.SUCCESS)
            {
                Data.Update(field, args.Value, DataStatus.Valid, args.Time);

                args.CommandStatus = DataStatus.Valid;
                args.NotifyTransmitComplete();

                status = true;
            }
            else
            {
                Data.UpdateStatus(field, DataStatus.InValid);

                args.CommandStatus = DataStatus.InValid;
                args.NotifyTransmitComplete();
            }

            return status;
        }

        /// <summary>
        /// Wraps the handler and its args in a DeviceTableEntry and inserts it into Table. The
        /// handler is not run here. The return value only means the entry was accepted, and it is
        /// false with nothing queued when Initialize has not succeeded. A non-BaseDeviceArgs
        /// argument throws at the cast.
        /// </summary>
        private bool QueueMessage(object args, DeviceTableEntry.TransmitHandler handle)
        {
            bool status = false;
            DeviceTableEntry entry;

            if (IsInitialized)
            {
                // Instantiate the entry
                entry = new DeviceTableEntry((BaseDeviceArgs)args, handle);

                // insert the item
                Table.Insert(entry);
                status = true;
            }
            // Return the wrapped status
            return status;
        }
        #endregion

        #region Frame Validation
        /// <summary>
        /// Validates the Frame
        /// </summary>
        /// <param name="resp">Response status of the transfer</param>
        /// <param name="len">Minimum frame length</param>
        /// <param name="frame">Frame to Validate</param>
        /// <returns>True if frame is valid</returns>
        private bool ValidateFrame(HartResponse resp, uint len, byte[] frame)
        {
            bool status = false;

            // Checks run in order: adapter status, then null, then length. A non-success status
            // fails even with a full frame. When this returns false, the calling decoder stores
            // nothing and sends no notification.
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
        #endregion

        #region Frame Decoding

        /// <summary>
        /// Decodes the command 0 identity reply, which must be at least 22 bytes. It stores SW and
        /// HW revision and serial number, and it resets uid and NumPreambles for every later
        /// long-form command. The status returned is that of the serial number insert, the last one
        /// made.
        /// </summary>
        private bool DecodeCommand0(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 22, frame) == true)
            {
                // From here on every SendCommand call uses 4 preambles.
                NumPreambles = 4;

                // The software revision is stored with 0x100 added, so a byte of 3 is stored as
                // 259 and the value is never zero.
                args.Value = (uint)0x100 + frame[6];
                status = DatabaseInsert(DataField.SW_REVISION, args);

                // Only the top five bits of byte 7 are kept. A byte of 0x29 gives 5.
                args.Value = (uint)frame[7] >> 3;
                status = DatabaseInsert(DataField.HW_REVISION, args);

                // Bytes 0x12, 0x34 and 0x56 become uid 0x123456, which is also stored as
                // SERIAL_NUM.
                uid = (uint)frame[9] << 16;
                uid += (uint)frame[10] << 8;
                uid += (uint)frame[11] << 0;
                args.Value = uid;
                status = DatabaseInsert(DataField.SERIAL_NUM, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the echoed poll address from reply byte 0.
        /// </summary>
        private bool DecodeCommand6(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) == true)
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.ADDRESS, args);
            }

            return status;
        }

        /// <summary>
        /// Decodes a device-variable reply. Byte 0 is the variable code, byte 1 the unit character
        /// and bytes 2 to 5 a big-endian float. Codes other than 0, 1 and 2 store nothing and
        /// return false. For each code the unit is stored first, and the reading only if that
        /// insert succeeded.
        /// </summary>
        private bool DecodeCommand33(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 6, frame) == true)
            {
                // Product and interface both rewrite LEN_UNIT from their own reply, so the last
                // one decoded decides the stored length unit.
                if (0 == frame[0])
                { /* Product */
                    args.Value = ConvertFromUnits(frame[1], SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);

                    if (status)
                    {
                        args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                        status = DatabaseInsert(DataField.PRODUCT, args);
                    }
                }
                else if (2 == frame[0])
                { /* Interface  */
                    args.Value = ConvertFromUnits(frame[1], SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);

                    if (status)
                    {
                        args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                        status = DatabaseInsert(DataField.INTERFACE, args);
                    }
                }
                else if (1 == frame[0])
                { /* Temperature */
                    args.Value = ConvertFromUnits(frame[1], SettingsType.Temperature);
                    status = DatabaseInsert(DataField.TEMP_UNIT, args);

                    if (status)
                    {
                        args.Value = InputFloatToUint(ref frame, 2, TEMP_PRECISION);
                        status = DatabaseInsert(DataField.TEMP_AVG, args);
                    }

                    // The same scaled reading is stored again as TEMP_1. A float of 21.5 lands in
                    // both fields as 215000.
                    if (status)
                    {
                        status = DatabaseInsert(DataField.TEMP_1, args);
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply, even an empty one, since the minimum length is 0.
        /// </summary>
        private bool DecodeCommand42(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Needs 25 reply bytes and stores the first four as a little-endian 32-bit fault word.
        /// Bytes 01 00 00 80 give 0x80000001.
        /// </summary>
        private bool DecodeCommand48(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 25, frame) == true)
            {
                args.Value = (uint)frame[3] << 24;
                args.Value += (uint)frame[2] << 16;
                args.Value += (uint)frame[1] << 8;
                args.Value += (uint)frame[0];

                status = DatabaseInsert(DataField.FAULTS, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the three assignment bytes in order PV, SV, TV. Each insert runs only if the
        /// previous one succeeded.
        /// </summary>
        private bool DecodeCommand50(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame) == true)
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
        /// Decodes the write echo the same way as the read reply.
        /// </summary>
        private bool DecodeCommand51(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame) == true)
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
        /// Byte 0 picks the field: 0 or 2 updates LEN_UNIT, 1 updates TEMP_UNIT, and any other code
        /// stores nothing and returns false. Byte 1 is translated back to the app-side code. For
        /// example, ',' becomes 5.
        /// </summary>
        private bool DecodeCommand53(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 0xFF;

            if (ValidateFrame(args.Status, 2, frame) == true)
            {
                type = frame[0];
                if (type == 0 || 2 == type)
                {
                    args.Value = ConvertFromUnits(frame[1], SettingsType.Level);
                    status = DatabaseInsert(DataField.LEN_UNIT, args);
                }
                else if (1 == type)
                {
                    args.Value = ConvertFromUnits(frame[1], SettingsType.Temperature);
                    status = DatabaseInsert(DataField.TEMP_UNIT, args);
                }
            }

            return status;
        }

        /// <summary>
        /// The read reply must be at least 27 bytes. The damping float sits at byte 13, and byte 0
        /// picks the field.
        /// </summary>
        private bool DecodeCommand54(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 0xFF;

            if (ValidateFrame(args.Status, 27, frame) == true)
            {
                type = frame[0];
                // The value is converted before the code is checked, so an unknown code still
                // changes args.Value even though nothing is stored.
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
        /// The write echo is shorter: the code at byte 0 and the damping float right after it.
        /// </summary>
        private bool DecodeCommand55(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;
            byte type = 0xFF;

            if (ValidateFrame(args.Status, 5, frame) == true)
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
        /// Reads the lower and upper range floats at bytes 2 and 6, scaled by 1000, so 4.0 and 20.0
        /// become 4000 and 20000.
        /// </summary>
        private bool DecodeCommand60(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 10, frame) == true)
            {
                args.Value = InputFloatToUint(ref frame, 2, ANALOG_PRECISION);
                // Adding byte 0 to the enum member relies on the members after LOOP_1_LRV and
                // LOOP_1_URV being ordered by loop index. The upper value is stored only if the
                // lower one succeeded.
                status = DatabaseInsert(DataField.LOOP_1_LRV + frame[0], args);

                if (status)
                {
                    args.Value = InputFloatToUint(ref frame, 6, ANALOG_PRECISION);
                    status = DatabaseInsert(DataField.LOOP_1_URV + frame[0], args);
                }
            }

            return status;
        }

        /// <summary>
        /// Stores the zero and span trim floats at bytes 2 and 6, each scaled by 1000.
        /// </summary>
        private bool DecodeCommand80(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 10, frame) == true)
            {
                args.Value = InputFloatToUint(ref frame, 2, LEVEL_PRECISION);
                // The echoed variable code offsets into the enum, so the members after
                // PRODUCT_ZERO and PRODUCT_SPAN must follow the codes 1 and 2 used by the trim
                // requests.
                status = DatabaseInsert(DataField.PRODUCT_ZERO + frame[0], args);

                if (status)
                {
                    args.Value = InputFloatToUint(ref frame, 6, LEVEL_PRECISION);
                    status = DatabaseInsert(DataField.PRODUCT_SPAN + frame[0], args);
                }
            }

            return status;
        }

        /// <summary>
        /// Byte 1 says which trim point was written, 1 for zero or 2 for span. Any other marker
        /// stores nothing and returns false.
        /// </summary>
        private bool DecodeCommand82(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 7, frame) == true)
            {
                if (1 == frame[1])
                {
                    args.Value = InputFloatToUint(ref frame, 3, LEVEL_PRECISION);
                    status = DatabaseInsert(DataField.PRODUCT_ZERO + frame[0], args);
                }
                else if (2 == frame[1])
                {
                    args.Value = InputFloatToUint(ref frame, 3, LEVEL_PRECISION);
                    status = DatabaseInsert(DataField.PRODUCT_SPAN + frame[0], args);
                }
            }

            return status;
        }

        /// <summary>
        /// Used after a configuration write. It stores GRADIENT from the float at byte 2, and a
        /// float of 5e-11 becomes 5. The configuration word is handled by the caller.
        /// </summary>
        private bool DecodeCommand128(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 15, frame) == true)
            {
                args.Value = InputFloatToUint(ref frame, 2, GRADIENT_PRECISION);
                status = DatabaseInsert(DataField.GRADIENT, args);
            }

            return status;
        }

        /// <summary>
        /// Same layout as DecodeCommand128, used for the read reply.
        /// </summary>
        private bool DecodeCommand129(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 15, frame) == true)
            {
                args.Value = InputFloatToUint(ref frame, 2, GRADIENT_PRECISION);
                status = DatabaseInsert(DataField.GRADIENT, args);
            }

            return status;
        }

        /// <summary>
        /// Checks only that the calibration echo has six bytes. Nothing is stored.
        /// </summary>
        private bool DecodeCommand134(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 6, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Checks only for a five-byte echo of the write-protect command.
        /// </summary>
        private bool DecodeCommand135(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 5, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Checks only for at least two reply bytes.
        /// </summary>
        private bool DecodeCommand136(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 2, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Stores byte 0 of the echo as BLANKING_REF.
        /// </summary>
        private bool DecodeCommand137(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) == true)
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.BLANKING_REF, args);
            }

            return status;
        }

        /// <summary>
        /// Stores all four offset floats from the 17-byte echo, skipping the unit byte at 0. Each
        /// insert runs regardless of the one before, and the return reflects OFFSET_3 only.
        /// </summary>
        private bool DecodeCommand140(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame) == true)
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
        /// Same layout for the read reply. OFFSET_0 to 3 are all refreshed by any offset read.
        /// </summary>
        private bool DecodeCommand141(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame) == true)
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
        /// Success here needs a reply byte of exactly 1 in position 0. Any other value returns
        /// false with nothing stored.
        /// </summary>
        private bool DecodeCommand142(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) == true)
            {
                if (frame[0] == 1) // successful
                {
                    status = true;
                }
            }

            return status;
        }

        /// <summary>
        /// Stores two unscaled 32-bit big-endian words, SARA blanking from bytes 0 to 3 and magnet
        /// blanking from bytes 4 to 7. The return reflects the second insert.
        /// </summary>
        private bool DecodeCommand143(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 8, frame) == true)
            {
                args.Value = InputInt32ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SARA_BLANKING, args);

                args.Value = InputInt32ToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.MAG_BLANKING, args);
            }

            return status;
        }

        /// <summary>
        /// Same layout for the blanking read reply.
        /// </summary>
        private bool DecodeCommand144(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 8, frame) == true)
            {
                args.Value = InputInt32ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SARA_BLANKING, args);

                args.Value = InputInt32ToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.MAG_BLANKING, args);
            }

            return status;
        }

        /// <summary>
        /// Stores position (×1000), slope (×1e6) and intercept (×1e6) from floats at bytes 2, 6 and
        /// 10, skipping the sensor and unit bytes.
        /// </summary>
        private bool DecodeCommand145(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame) == true)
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
        /// Same layout for the settings read reply. The unit byte at position 1 is not stored.
        /// </summary>
        private bool DecodeCommand146(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame) == true)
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
        /// Stores the one-byte gain echo unscaled.
        /// </summary>
        private bool DecodeCommand149(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) == true)
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.SIGNAL_GAIN, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the one-byte gain read reply unscaled.
        /// </summary>
        private bool DecodeCommand150(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 1, frame) == true)
            {
                args.Value = frame[0];
                status = DatabaseInsert(DataField.SIGNAL_GAIN, args);
            }

            return status;
        }

        /// <summary>
        /// Stores the four delta floats at bytes 1, 5, 9 and 13, scaled by 1000, so 0.75 becomes
        /// 750.
        /// </summary>
        private bool DecodeCommand151(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame) == true)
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
        /// Same layout for the delta read reply. The return reflects POS_DELTA_3 only.
        /// </summary>
        private bool DecodeCommand152(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 17, frame) == true)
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
        /// Stores count and delta as single bytes and the delay as a 16-bit big-endian value. Bytes
        /// 0A 03 01 F4 store 10, 3 and 500.
        /// </summary>
        private bool DecodeCommand153(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame) == true)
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
        /// Same layout for the additional temperature settings read reply.
        /// </summary>
        private bool DecodeCommand154(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 4, frame) == true)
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
        /// Reads seven 16-bit big-endian values in the order WriteTriggerLevels packs them: delta,
        /// levels 0 to 3, minimum trigger and percentage.
        /// </summary>
        private bool DecodeCommand155(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame) == true)
            {
                args.Value = InputShortToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.THRESH_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_0, args);

                args.Value = InputShortToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_1, args);

                args.Value = InputShortToUint(ref frame, 6, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_2, args);

                args.Value = InputShortToUint(ref frame, 8, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_3, args);

                args.Value = InputShortToUint(ref frame, 10, 1);
                status = DatabaseInsert(DataField.MIN_TRIG, args);

                args.Value = InputShortToUint(ref frame, 12, 1);
                status = DatabaseInsert(DataField.THRESH_PERCENT, args);
            }

            return status;
        }
        /// <summary>
        /// Same layout for the trigger settings read reply. Every insert runs, and the return
        /// reflects THRESH_PERCENT.
        /// </summary>
        private bool DecodeCommand156(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 14, frame) == true)
            {
                args.Value = InputShortToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.THRESH_DELTA, args);

                args.Value = InputShortToUint(ref frame, 2, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_0, args);

                args.Value = InputShortToUint(ref frame, 4, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_1, args);

                args.Value = InputShortToUint(ref frame, 6, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_2, args);

                args.Value = InputShortToUint(ref frame, 8, 1);
                status = DatabaseInsert(DataField.TRIG_LVL_3, args);

                args.Value = InputShortToUint(ref frame, 10, 1);
                status = DatabaseInsert(DataField.MIN_TRIG, args);

                args.Value = InputShortToUint(ref frame, 12, 1);
                status = DatabaseInsert(DataField.THRESH_PERCENT, args);
            }

            return status;
        }

        /// <summary>
        /// Rebuilds the 24-bit serial from three big-endian bytes, so 01 23 45 gives 0x012345.
        /// </summary>
        private bool DecodeCommand163(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 3, frame) == true)
            {
                args.Value = InputInt24ToUint(ref frame, 0, 1);
                status = DatabaseInsert(DataField.SERIAL_NUM, args);
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply, even an empty one.
        /// </summary>
        private bool DecodeCommand166(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply, even an empty one.
        /// </summary>
        private bool DecodeCommand167(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame) == true)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Accepts any successful reply, even an empty one.
        /// </summary>
        private bool DecodeCommand180(HartDeviceArgs args, byte[] frame)
        {
            bool status = false;

            if (ValidateFrame(args.Status, 0, frame) == true)
            {
                status = true;
            }

            return status;
        }
        #endregion

        #region Frame Parsing
        /// <summary>
        /// Process a 4 byte hart input  value.
        /// </summary>
        /// <param name="frame">Input frame</param>
        /// <param name="start">Index of the first byte</param>
        /// <param name="precision">Scale factor</param>
        /// <returns>The value requested</returns>
        private uint InputInt32ToUint(ref byte[] frame, uint start, float precision)
        {
            // Assembles four bytes most significant first, then multiplies by the precision
            // truncated to a whole number. With the precision of 1 used here, 00 00 01 2C gives
            // 300.
            uint output = 0;

            // Parse out the input
            output = (uint)frame[start + 0] << 24;
            output += (uint)frame[start + 1] << 16;
            output += (uint)frame[start + 2] << 8;
            output += (uint)frame[start + 3] << 0;

            // Scale it
            output = output * (uint)precision;

            return output;
        }

        /// <summary>
        /// Process a 3 byte hart input  value.
        /// </summary>
        /// <param name="frame">Input frame</param>
        /// <param name="start">Index of the first byte</param>
        /// <param name="precision">Scale factor</param>
        /// <returns>The value requested</returns>
        private uint InputInt24ToUint(ref byte[] frame, uint start, float precision)
        {
            // Three bytes, most significant first. 01 23 45 gives 0x012345 before scaling.
            uint output = 0;

            // Parse out the input
            output = (uint)frame[start + 0] << 16;
            output += (uint)frame[start + 1] << 8;
            output += (uint)frame[start + 2] << 0;

            // Scale it
            output = output * (uint)precision;

            return output;
        }

        /// <summary>
        /// Process a 2 byte hart input  value.
        /// </summary>
        /// <param name="frame">Input frame</param>
        /// <param name="start">Index of the first byte</param>
        /// <param name="precision">Scale factor</param>
        /// <returns>The value requested</returns>
        private uint InputShortToUint(ref byte[] frame, uint start, float precision)
        {
            // Two bytes, most significant first. 01 F4 gives 500.
            uint output = 0;

            // Parse out the input
            output = (uint)frame[start + 0] << 8;
            output += (uint)frame[start + 1] << 0;

            // Scale it
            output = output * (uint)precision;

            return output;
        }

        /// <summary>
        /// Process a 4 byte float input  value.
        /// </summary>
        /// <param name="frame">Input frame</param>
        /// <param name="start">Index of the first byte</param>
        /// <param name="precision">Scale factor</param>
        /// <returns>The value requested</returns>
        private uint InputFloatToUint(ref byte[] frame, uint start, float precision)
        {
            // The wire float is big-endian. The bytes are reversed into tempFrame because
            // BitConverter reads in host order, which is little-endian on common hosts.
            byte[] tempFrame = new byte[4];
            Single value;
            uint output;

            // Populate the value to return
            tempFrame[0] = frame[start + 3];
            tempFrame[1] = frame[start + 2];
            tempFrame[2] = frame[start + 1];
            tempFrame[3] = frame[start + 0];
            // Bytes 41 AC 00 00 give 21.5f. With TEMP_PRECISION 10000 the result is 215000,
            // truncated toward zero.
            value = BitConverter.ToSingle(tempFrame, 0);

            // Convert and precision it
            output = (uint)(value * precision);

            // return it
            return output;
        }

        /// <summary>
        /// Process a 4 byte float output command
        /// </summary>
        /// <param name="frame">Output frame</param>
        /// <param name="value">The value to output.</param>
        /// <param name="start">Index of the first byte</param>
        /// <param name="precision">Scale factor</param>
        private void OutputUintToFloat(ref byte[] frame, uint value, uint start, float precision)
        {
            // Turns a stored integer back into a float and writes it most significant byte first
            // into frame[start] to frame[start + 3]. The frame must already be long enough.
            byte[] output;
            // Casting to int first lets values stored as two's complement go out negative.
            // 0xFFFFFC18 becomes -1000, which with precision 1000 gives -1.0.
            Single temp = (int)value / precision;

            output = BitConverter.GetBytes(temp);

            // 1.5f has the bytes 3F C0 00 00 in big-endian order. GetBytes returns them low first,
            // so they are written back in reverse.
            frame[start + 3] = output[0];
            frame[start + 2] = output[1];
            frame[start + 1] = output[2];
            frame[start + 0] = output[3];
        }

        #endregion

        #region HART Specific Members
        /// <summary>
        /// Sends one long-form command with the given payload and records the outcome on args. The
        /// adapter replaces payload through ref with the reply, which callers then decode. Nothing
        /// is sent and false is returned when not initialized, and in that case args is not
        /// notified.
        /// </summary>
        private bool WriteParameter(HartCommand reg, ref byte[] payload, HartDeviceArgs args)
        {
            // With one try the loop body runs exactly once.
            byte trys = 1;
            bool status = false;

            if (IsInitialized == true)
            {
                // BUSY is set first so the loop condition holds on entry.
                args.Status = HartResponse.BUSY;
                while (args.Status != HartResponse.SUCCESS && trys > 0)
                {
                    // The same uid, did and preamble count as the queued reads are used, so writes
                    // before the first command 0 reply go out with uid 0.
                    args.Status = ((HartAdapter)(this.Adapter)).SendCommand(NumPreambles, did, uid, reg, ref payload, RESP_BYTES);
                    if (args.Status != HartResponse.SUCCESS)
                    {
                        args.CommandStatus = DataStatus.InValid;
                    }
                    else
                    {
                        args.CommandStatus = DataStatus.Valid;
                    }
                    trys--;
                }
                // Listeners are notified once after the send. A decoder that calls DatabaseInsert
                // afterwards notifies again.
                args.NotifyTransmitComplete();
                status = (args.Status == HartResponse.SUCCESS);
            }

            return status;
        }

        /// <summary>
        /// Maps the gauge's unit character to the app's numeric code. A byte that matches no listed
        /// character, or a type other than Level and Temperature, is returned unchanged.
        /// </summary>
        private byte ConvertFromUnits(byte units, SettingsType type)
        {
            switch (type)
            {
                case SettingsType.Level:
                    {
                        if (units == (byte)'1')
                        {
                            units = 0; // Inches
                        }
                        else if (units == (byte)'0')
                        {
                            units = 1; // Feet
                        }
                        else if (units == (byte)'-')
                        {
                            units = 2; // Millimiters
                        }
                        else if (units == (byte)'/')
                        {
                            units = 4; // Centimeters
                        }
                        else if (units == (byte)',')
                        {
                            units = 5; // Meter
                        }
                        break;
                    }
                case SettingsType.Temperature:
                    {
                        if (units == (byte)' ')
                        {
                            units = 0; // Degree C
                        }
                        else if (units == (byte)'!')
                        {
                            units = 1; // Degere F
                        }
                        break;
                    }
            }
            // For example, '/' read from a reply becomes 4. A raw 3 from the gauge passes through
            // as 3.
            return units;
        }

        /// <summary>
        /// Inverse of ConvertFromUnits. Level codes 0, 1, 2, 4 and 5 map to characters, and any
        /// other code, such as 3, is sent unchanged.
        /// </summary>
        private byte ConvertToUnits(byte units, SettingsType type)
        {
            switch (type)
            {
                case SettingsType.Level:
                    {
                        if (units == 0)
                        {
                            units = (byte)'1'; // Inches
                        }
                        else if (units == 1)
                        {
                            units = (byte)'0'; // Feet
                        }
                        else if (units == 2)
                        {
                            units = (byte)'-'; // Millimiters
                        }
                        else if (units == 4)
                        {
                            units = (byte)'/'; // Centimeters
                        }
                        else if (units == 5)
                        {
                            units = (byte)','; // Meter
                        }
                        break;
                    }
                case SettingsType.Temperature:
                    {
                        if (units == 0)
                        {
                            units = (byte)' '; // Degree C
                        }
                        else if (units == 1)
                        {
                            units = (byte)'!'; // Degere F
                        }
                        break;
                    }
            }
            // With Temperature, 1 becomes '!' and any code other than 0 or 1 passes through as is.
            return units;
        }



        #endregion

    }
}
