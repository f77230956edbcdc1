/*
 * Simulates a device on top of BaseDevice by storing fixed or caller-supplied values in the shared
 * data store instead of exchanging messages. Each public Read method only queues a table entry
 * that pairs its args with a private transmit handler. When that handler runs, it overwrites
 * args.Value with a constant and stores it under a DataField. Write methods skip the queue and
 * store the caller's Value at once, and the mode, calibration and maintenance commands return true
 * without side effects. Initialize must run first, because QueueMessage inserts nothing while
 * IsInitialized is false. StartDevice, the Start...Settings methods and LearnDevice choose which
 * groups of fields get read, and every stored value passes through ConfigurationInsert or
 * DatabaseInsert, which mark the args valid and signal completion.
 */
using Library.Enumeration;
using Protocol.Device.Base;
using Protocol.Enumerations;
using System;

namespace Protocol.Device
{
    /// <summary>
    /// Every handler and inserting write in this class ends in ConfigurationInsert or
    /// DatabaseInsert, which write to base.Data and report the request as valid. Commands with
    /// nothing to store, such as the mode switches and the calibration and maintenance writes, just
    /// return true, so callers cannot tell them apart from a successful insert by the return value.
    /// </summary>
    public class DemoDevice : BaseDevice,
        Interface.IConfiguration, Interface.IPosition, Interface.IVolume, Interface.ITemperature,
        Interface.IFault, Interface.IAlarm, Interface.IMemory, Interface.IBaud
    {
        /// <summary>
        /// Base number for the strap position fields. The strap index is added to 207 and the sum
        /// is cast to DataField, so index 0 maps to field number 207 and index 3 maps to 210.
        /// </summary>
        private const int STRAP_POSITION_OFFSET = 207;
        /// <summary>
        /// Base number for the strap volume fields, used the same way as the position base. It lies
        /// 200 above the position base (407 − 207), so position indexes 0 to 199 give numbers below
        /// 407. A position index of 200 gives the same number as volume index 0.
        /// </summary>
        private const int STRAP_VOLUME_OFFSET = 407;

        #region Construction

        /// <summary>
        /// Hands the data store to BaseDevice. The insert helpers at the end of the class write
        /// every value through base.Data, so values stored by this device land in whatever store is
        /// passed here.
        /// </summary>
        public DemoDevice(DataBase data)
            : base(data)
        {
        }

        #endregion

        #region Setup and Control

        /// <summary>
        /// Sets the address, raises IsInitialized, prepares the database, and then starts the base
        /// processing plus a repeating configuration read. A second call while IsInitialized is
        /// already true skips the whole block and returns true, so the address cannot be changed
        /// this way. WriteAddress, or DeInitialize followed by Initialize, are the routes shown for
        /// changing it.
        /// </summary>
        public override bool Initialize(string port, int address)
        {
            // The args object is created before the check but is used only for the heartbeat. On
            // the already-initialized path it is discarded unused.
            var args = new BaseDeviceArgs();

            if (!IsInitialized)
            {
                // The int address is narrowed to a byte. In the default unchecked context only the
                // low eight bits survive, so 300 becomes 44 and -1 becomes 255.
                DeviceAddress = (byte)address;
                // The flag is raised before InitializeDatabase and before StartHeartBeat.
                // QueueMessage refuses entries while the flag is false, so the heartbeat queued
                // below depends on this order.
                IsInitialized = true;
                // Runs after the flag is set and before the heartbeat entry is inserted, so
                // database setup comes before any read this method queues.
                InitializeDatabase();

                // The flag is tested again after InitializeDatabase. Processing and the heartbeat
                // start only when the flag is still true at that point; otherwise the method
                // returns false and nothing is queued.
                if (IsInitialized)
                {
                    // StartProcess is called before the heartbeat is queued, so the base
                    // processing has been started when the first entry is inserted.
                    StartProcess();

                    // The heartbeat carries FREQ_1S_CYCLE. LearnDevice uses FREQ_0_CYCLE, the
                    // settings methods use FREQ_20MS_CYCLE, and StartDevice uses the caller's
                    // frequency.
                    args.Freq = Frequency.FREQ_1S_CYCLE;
                    // StartHeartBeat returns false if queuing fails, but that result is not
                    // checked. The method's result reflects IsInitialized only.
                    StartHeartBeat(args);
                }
            }

            // True both for a fresh successful start and for a repeated call on an already
            // initialized device.
            return IsInitialized;
        }

        /// <summary>
        /// Stops the base processing and clears IsInitialized. After that, QueueMessage rejects
        /// every read until Initialize runs again. Entries already in Table are not touched by this
        /// method.
        /// </summary>
        public override void DeInitialize()
        {
            // StopProcess runs before the flag is cleared, in the same order as the non-kill path
            // of the overload below.
            StopProcess();
            IsInitialized = false;
        }

        /// <summary>
        /// Overload with a kill switch. A call written as DeInitialize() binds to the parameterless
        /// overload above, because C# prefers the candidate that needs no default argument. This
        /// body therefore runs only when a bool is passed explicitly.
        /// </summary>
        public override void DeInitialize(bool kill = false)
        {
            // With kill set, only IsRunning is cleared and StopProcess is skipped. Without kill,
            // StopProcess is called and IsRunning is left as it was.
            if (kill)
            {
                IsRunning = false;
            }
            else
            {
                StopProcess();
            }

            // Cleared on both branches, so later QueueMessage calls return false whichever path
            // was taken.
            IsInitialized = false;
        }

        /// <summary>
        /// Returns a new default BaseDeviceArgs on every call and sets nothing on it. The object
        /// holds no state from this device and is not shared with the table.
        /// </summary>
        public override BaseDeviceArgs GetArgs()
        {
            return new BaseDeviceArgs();
        }

        /// <summary>
        /// Fills the data store in one synchronous pass. Processing is stopped, a fixed list of
        /// transmit handlers is called directly on a single args object, and processing is
        /// restarted. Because the handlers bypass QueueMessage, the pass runs even while
        /// IsInitialized is false. Fields not in the list are not written by it: OFFSET_3, the
        /// position deltas, the strap entries, sensors 13 to 25, the temperature positions, slopes
        /// and intercepts, faults, alarms and the high and low limits.
        /// </summary>
        public override void LearnDevice()
        {
            // One args object is shared by every handler below. Each handler overwrites Value
            // before inserting, so no value carries over between fields. CommandStatus and the
            // completion notice are set on this same object once per handler, and its FREQ_0_CYCLE
            // is only stored on it, since nothing here is queued.
            var args = new BaseDeviceArgs(Frequency.FREQ_0_CYCLE);

            // StopProcess is called before the first handler and StartProcess after the last, so
            // the whole list runs between the two calls.
            StopProcess();

            // Configuration is learned first, and goes through ConfigurationInsert rather than
            // DatabaseInsert.
            ReadConfigurationTransmitHandler(args);

            // Trigger levels 0 to 3 are all learned here. StartDevice never queues level 3.
            ReadTriggerLevel0TransmitHandler(args);
            ReadTriggerLevel1TransmitHandler(args);
            ReadTriggerLevel2TransmitHandler(args);
            ReadTriggerLevel3TransmitHandler(args);

            // Offsets 0 to 2 are learned. OFFSET_3 has a handler but is not in this list.
            ReadOffset0TransmitHandler(args);
            ReadOffset1TransmitHandler(args);
            ReadOffset2TransmitHandler(args);

            // The same eight signal parameters that StartSignalSettings queues, written here
            // immediately in one pass.
            ReadGradientTransmitHandler(args);
            ReadGainTransmitHandler(args);
            ReadSaraBlankingTransmitHandler(args);
            ReadMagnetBlankingTransmitHandler(args);
            ReadBlankingReferenceTransmitHandler(args);
            ReadThresholdDeltaTransmitHandler(args);
            ReadThresholdPercentageTransmitHandler(args);
            ReadMinTriggerTransmitHandler(args);

            // Level, volume, unit and strap-count values. The per-index strap handlers read
            // args.Index and are not called here.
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
            ReadDensityUnitsTransmitHandler(args);
            ReadMassUnitsTransmitHandler(args);
            ReadVolumeUnitsTransmitHandler(args);
            ReadTempCorrectionMethodTransmitHandler(args);
            ReadAPIGravityTransmitHandler(args);
            ReadWorkingCapacityTransmitHandler(args);
            ReadTECTransmitHandler(args);
            ReadDensityTransmitHandler(args);
            ReadReferenceTempTransmitHandler(args);
            ReadSphereRadiusTransmitHandler(args);
            ReadSphereOffsetTransmitHandler(args);
            ReadCalcModeTransmitHandler(args);
            ReadNumStrapEntriesTransmitHandler(args);

            // Temperature group: the average, the sensor count and readings for sensors 1 to 12.
            // Handlers for sensors 13 to 25 exist but are not called in this pass.
            ReadTemperatureAverageTransmitHandler(args);
            ReadNumberSensorsTransmitHandler(args);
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
            // Unit, averaging count and submerged delta end the list, the same extra fields
            // StartTempSettings queues.
            ReadTemperatureUnitsTransmitHandler(args);
            ReadNumberTempAvgsTransmitHandler(args);
            ReadTempSubmergedDeltaTransmitHandler(args);


            // Restarts processing only after every handler has returned. An exception from a
            // handler would skip this call and leave processing stopped.
            StartProcess();
        }

        /// <summary>
        /// Reports the device as alive unconditionally, without checking IsInitialized or
        /// IsRunning.
        /// </summary>
        public override bool IsAlive()
        {
            return true;
        }

        /// <summary>
        /// Queues one configuration read with the caller's args. The repetition rate is whatever
        /// Freq the args carry, which is FREQ_1S_CYCLE when called from Initialize. Returns false
        /// while IsInitialized is false, because QueueMessage inserts nothing then.
        /// </summary>
        public override bool StartHeartBeat(object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        /// <summary>
        /// Mode switches have no effect here. Each returns true without changing state or touching
        /// the data store.
        /// </summary>
        public override bool EnterProgramMode()
        {
            return true;
        }

        /// <summary>
        /// Same as EnterProgramMode: reports success and does nothing else.
        /// </summary>
        public override bool EnterFactoryMode()
        {
            return true;
        }

        /// <summary>
        /// Leaves no state to undo, since entering a mode changed nothing.
        /// </summary>
        public override bool ExitProgramMode()
        {
            return true;
        }

        /// <summary>
        /// Like every Read method in this class, this only queues a table entry pairing args with
        /// its handler and returns whether queuing was allowed. The value reaches the data store
        /// when the handler runs.
        /// </summary>
        public bool ReadSWRevision(object args)
        {
            return QueueMessage(args, ReadSWRevisionTransmitHandler);
        }

        /// <summary>
        /// Ignores any Value the caller set and stores the fixed value 101 under SW_REVISION.
        /// DatabaseInsert then marks args valid and raises its completion notice.
        /// </summary>
        private bool ReadSWRevisionTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 101;

            return DatabaseInsert(DataField.SW_REVISION, (BaseDeviceArgs)args);
        }

        public bool ReadHWRevision(object args)
        {
            return QueueMessage(args, ReadHWRevisionTransmitHandler);
        }

        /// <summary>
        /// HW_REVISION is stored as 0 regardless of the incoming args.
        /// </summary>
        private bool ReadHWRevisionTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.HW_REVISION, (BaseDeviceArgs)args);
        }

        public bool ReadSerialNumber(object args)
        {
            return QueueMessage(args, ReadSerialNumberTransmitHandler);
        }

        /// <summary>
        /// Stores 0 under SERIAL_NUM. A value set earlier through WriteSerialNumber is replaced by
        /// 0 whenever this handler runs.
        /// </summary>
        private bool ReadSerialNumberTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.SERIAL_NUM, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Same path as the heartbeat: it queues ReadConfigurationTransmitHandler, which stores
        /// through ConfigurationInsert instead of a DataField.
        /// </summary>
        public bool ReadConfiguration(object args)
        {
            return QueueMessage(args, ReadConfigurationTransmitHandler);
        }

        /// <summary>
        /// Stores the fixed value 6821404 through ConfigurationInsert. A value written earlier with
        /// WriteConfiguration is overwritten each time this handler runs, including when it runs as
        /// the heartbeat entry.
        /// </summary>
        private bool ReadConfigurationTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 6821404;

            return ConfigurationInsert((BaseDeviceArgs)args);
        }

        public bool ReadTriggerLevel0(object args)
        {
            return QueueMessage(args, ReadTriggerLevel0TransmitHandler);
        }

        /// <summary>
        /// The trigger level handlers store fixed values that fall with the level number: 650, 615,
        /// 597 and 581 for levels 0 to 3.
        /// </summary>
        private bool ReadTriggerLevel0TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 650;
            return DatabaseInsert(DataField.TRIG_LVL_0, (BaseDeviceArgs)args);
        }

        public bool ReadTriggerLevel1(object args)
        {
            return QueueMessage(args, ReadTriggerLevel1TransmitHandler);
        }

        /// <summary>
        /// Level 1 is queued by StartDevice only when mags is at least 2.
        /// </summary>
        private bool ReadTriggerLevel1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 615;
            return DatabaseInsert(DataField.TRIG_LVL_1, (BaseDeviceArgs)args);
        }

        public bool ReadTriggerLevel2(object args)
        {
            return QueueMessage(args, ReadTriggerLevel2TransmitHandler);
        }

        /// <summary>
        /// Level 2 is queued by StartDevice only when mags is at least 3.
        /// </summary>
        private bool ReadTriggerLevel2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 597;
            return DatabaseInsert(DataField.TRIG_LVL_2, (BaseDeviceArgs)args);
        }

        public bool ReadTriggerLevel3(object args)
        {
            return QueueMessage(args, ReadTriggerLevel3TransmitHandler);
        }

        /// <summary>
        /// Level 3 is queued only through ReadTriggerLevel3 itself. StartDevice stops at level 2,
        /// and LearnDevice calls this handler directly.
        /// </summary>
        private bool ReadTriggerLevel3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 581;
            return DatabaseInsert(DataField.TRIG_LVL_3, (BaseDeviceArgs)args);
        }

        public bool ReadGradient(object args)
        {
            return QueueMessage(args, ReadGradientTransmitHandler);
        }

        /// <summary>
        /// GRADIENT receives the fixed value 9100000. WriteGradient can change it until this
        /// handler runs again.
        /// </summary>
        private bool ReadGradientTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 9100000;
            return DatabaseInsert(DataField.GRADIENT, (BaseDeviceArgs)args);
        }

        public bool ReadGain(object args)
        {
            return QueueMessage(args, ReadGainTransmitHandler);
        }

        /// <summary>
        /// SIGNAL_GAIN is stored as 167 on every run.
        /// </summary>
        private bool ReadGainTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 167;

            return DatabaseInsert(DataField.SIGNAL_GAIN, (BaseDeviceArgs)args);
        }

        public bool ReadMinTrigger(object args)
        {
            return QueueMessage(args, ReadMinTriggerTransmitHandler);
        }

        /// <summary>
        /// MIN_TRIG is stored as 150, which is below every fixed trigger level (the lowest is 581).
        /// </summary>
        private bool ReadMinTriggerTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 150;

            return DatabaseInsert(DataField.MIN_TRIG, (BaseDeviceArgs)args);
        }

        public bool ReadSaraBlanking(object args)
        {
            return QueueMessage(args, ReadSaraBlankingTransmitHandler);
        }

        /// <summary>
        /// SARA_BLANKING and MAG_BLANKING get neighbouring fixed values: 15 here and 16 in the next
        /// handler.
        /// </summary>
        private bool ReadSaraBlankingTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 15;

            return DatabaseInsert(DataField.SARA_BLANKING, (BaseDeviceArgs)args);
        }

        public bool ReadMagnetBlanking(object args)
        {
            return QueueMessage(args, ReadMagnetBlankingTransmitHandler);
        }

        private bool ReadMagnetBlankingTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 16;

            return DatabaseInsert(DataField.MAG_BLANKING, (BaseDeviceArgs)args);
        }

        public bool ReadOffset0(object args)
        {
            return QueueMessage(args, ReadOffset0TransmitHandler);
        }

        /// <summary>
        /// All four offset handlers store the same value, 24699, so the offsets read back
        /// identical.
        /// </summary>
        private bool ReadOffset0TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 24699;

            return DatabaseInsert(DataField.OFFSET_0, (BaseDeviceArgs)args);
        }

        public bool ReadOffset1(object args)
        {
            return QueueMessage(args, ReadOffset1TransmitHandler);
        }

        private bool ReadOffset1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 24699;

            return DatabaseInsert(DataField.OFFSET_1, (BaseDeviceArgs)args);
        }

        public bool ReadOffset2(object args)
        {
            return QueueMessage(args, ReadOffset2TransmitHandler);
        }

        private bool ReadOffset2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 24699;

            return DatabaseInsert(DataField.OFFSET_2, (BaseDeviceArgs)args);
        }

        public bool ReadOffset3(object args)
        {
            return QueueMessage(args, ReadOffset3TransmitHandler);
        }

        /// <summary>
        /// OFFSET_3 is reached only through ReadOffset3 in this class. LearnDevice, StartDevice and
        /// StartLevelSettings stop at offset 2, and no write method targets OFFSET_3.
        /// </summary>
        private bool ReadOffset3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 24699;

            return DatabaseInsert(DataField.OFFSET_3, (BaseDeviceArgs)args);
        }

        public bool ReadPositionDelta0(object args)
        {
            return QueueMessage(args, ReadPositionDelta0TransmitHandler);
        }

        /// <summary>
        /// The position delta handlers for indexes 0 to 3 all store 55880. No setup method here
        /// queues them, so they run only after an explicit ReadPositionDelta call.
        /// </summary>
        private bool ReadPositionDelta0TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 55880;

            return DatabaseInsert(DataField.POS_DELTA_0, (BaseDeviceArgs)args);
        }

        public bool ReadPositionDelta1(object args)
        {
            return QueueMessage(args, ReadPositionDelta1TransmitHandler);
        }

        private bool ReadPositionDelta1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 55880;

            return DatabaseInsert(DataField.POS_DELTA_1, (BaseDeviceArgs)args);
        }

        public bool ReadPositionDelta2(object args)
        {
            return QueueMessage(args, ReadPositionDelta2TransmitHandler);
        }

        private bool ReadPositionDelta2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 55880;

            return DatabaseInsert(DataField.POS_DELTA_2, (BaseDeviceArgs)args);
        }

        public bool ReadPositionDelta3(object args)
        {
            return QueueMessage(args, ReadPositionDelta3TransmitHandler);
        }

        private bool ReadPositionDelta3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 55880;

            return DatabaseInsert(DataField.POS_DELTA_3, (BaseDeviceArgs)args);
        }

        public bool ReadBlankingReference(object args)
        {
            return QueueMessage(args, ReadBlankingReferenceTransmitHandler);
        }

        /// <summary>
        /// BLANKING_REF is stored as 0, replacing any value from WriteBlankingReference.
        /// </summary>
        private bool ReadBlankingReferenceTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.BLANKING_REF, (BaseDeviceArgs)args);
        }

        public bool ReadThresholdDelta(object args)
        {
            return QueueMessage(args, ReadThresholdDeltaTransmitHandler);
        }

        /// <summary>
        /// THRESH_DELTA is stored as 100, and the next handler stores THRESH_PERCENT as 60.
        /// </summary>
        private bool ReadThresholdDeltaTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 100;

            return DatabaseInsert(DataField.THRESH_DELTA, (BaseDeviceArgs)args);
        }

        public bool ReadThresholdPercentage(object args)
        {
            return QueueMessage(args, ReadThresholdPercentageTransmitHandler);
        }

        private bool ReadThresholdPercentageTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 60;

            return DatabaseInsert(DataField.THRESH_PERCENT, (BaseDeviceArgs)args);
        }

        public bool ReadNumberReadings(object args)
        {
            return QueueMessage(args, ReadNumberReadingsTransmitHandler);
        }

        /// <summary>
        /// NUM_READINGS is stored as 5. Like the position deltas, it belongs to no setup group
        /// here.
        /// </summary>
        private bool ReadNumberReadingsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 5;

            return DatabaseInsert(DataField.NUM_READINGS, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Writes go straight to the store without the queue. The caller's Value is passed to
        /// ConfigurationInsert at once, whether or not the device is initialized, and the call
        /// returns true.
        /// </summary>
        public bool WriteConfiguration(object args)
        {
            return ConfigurationInsert((BaseDeviceArgs)args);
        }

        /// <summary>
        /// Stores the caller's Value under OFFSET_0 immediately. The next ReadOffset0 handler that
        /// runs will replace it with 24699.
        /// </summary>
        public bool WriteOffset0(object args)
        {
            return DatabaseInsert(DataField.OFFSET_0, (BaseDeviceArgs)args);
        }

        public bool WriteOffset1(object args)
        {
            return DatabaseInsert(DataField.OFFSET_1, (BaseDeviceArgs)args);
        }

        public bool WriteOffset2(object args)
        {
            return DatabaseInsert(DataField.OFFSET_2, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Calibration writes return true without storing anything or touching args. No
        /// CommandStatus is set and NotifyTransmitComplete is not raised for them, unlike the
        /// inserting writes.
        /// </summary>
        public bool WriteProductCalibration(object args)
        {
            return true;
        }

        public bool WriteInterfaceCalibration(object args)
        {
            return true;
        }

        public bool WriteRoofCalibration(object args)
        {
            return true;
        }

        /// <summary>
        /// Each signal and trigger write below follows the same pattern: cast args, store its Value
        /// under the matching field, mark it valid and return true.
        /// </summary>
        public bool WriteGradient(object args)
        {
            return DatabaseInsert(DataField.GRADIENT, (BaseDeviceArgs)args);
        }

        public bool WriteGain(object args)
        {
            return DatabaseInsert(DataField.SIGNAL_GAIN, (BaseDeviceArgs)args);
        }

        public bool WriteSaraBlanking(object args)
        {
            return DatabaseInsert(DataField.SARA_BLANKING, (BaseDeviceArgs)args);
        }

        public bool WriteMagnetBlanking(object args)
        {
            return DatabaseInsert(DataField.MAG_BLANKING, (BaseDeviceArgs)args);
        }

        public bool WriteBlankingReference(object args)
        {
            return DatabaseInsert(DataField.BLANKING_REF, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Trigger level writes accept any Value, with no comparison against MIN_TRIG or the other
        /// levels.
        /// </summary>
        public bool WriteTriggerLevel0(object args)
        {
            return DatabaseInsert(DataField.TRIG_LVL_0, (BaseDeviceArgs)args);
        }

        public bool WriteTriggerLevel1(object args)
        {
            return DatabaseInsert(DataField.TRIG_LVL_1, (BaseDeviceArgs)args);
        }

        public bool WriteTriggerLevel2(object args)
        {
            return DatabaseInsert(DataField.TRIG_LVL_2, (BaseDeviceArgs)args);
        }

        public bool WriteTriggerLevel3(object args)
        {
            return DatabaseInsert(DataField.TRIG_LVL_3, (BaseDeviceArgs)args);
        }

        public bool WriteMinTrigger(object args)
        {
            return DatabaseInsert(DataField.MIN_TRIG, (BaseDeviceArgs)args);
        }

        public bool WriteThresholdPercentage(object args)
        {
            return DatabaseInsert(DataField.THRESH_PERCENT, (BaseDeviceArgs)args);
        }

        public bool WriteThresholdDelta(object args)
        {
            return DatabaseInsert(DataField.THRESH_DELTA, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The program and factory mode writes, like EnterProgramMode, do nothing and report
        /// success.
        /// </summary>
        public bool WriteProgramMode(object args)
        {
            return true;
        }

        public bool WriteFactoryMode(object args)
        {
            return true;
        }

        public bool WriteExitProgramMode(object args)
        {
            return true;
        }

        /// <summary>
        /// Stores the new address in the data store and, when that succeeds, also updates
        /// DeviceAddress, so the property and the stored ADDRESS field follow the same write.
        /// </summary>
        public bool WriteAddress(object args)
        {
            // The insert comes first, so DeviceAddress changes only once the store has accepted
            // the value. DatabaseInsert returns true on every path shown, so in practice both are
            // updated.
            var status = DatabaseInsert(DataField.ADDRESS, (BaseDeviceArgs)args);

            if (status)
            {
                // Value is cast to byte for DeviceAddress, while DatabaseInsert was given the
                // uncast Value.
                DeviceAddress = (byte)((BaseDeviceArgs)args).Value;
            }

            return status;
        }

        /// <summary>
        /// A serial number written here is replaced by 0 whenever the ReadSerialNumber handler
        /// runs.
        /// </summary>
        public bool WriteSerialNumber(object args)
        {
            return DatabaseInsert(DataField.SERIAL_NUM, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Position delta writes store the caller's Value directly. Reading them back through the
        /// handlers returns 55880 instead.
        /// </summary>
        public bool WritePositionDelta0(object args)
        {
            return DatabaseInsert(DataField.POS_DELTA_0, (BaseDeviceArgs)args);
        }

        public bool WritePositionDelta1(object args)
        {
            return DatabaseInsert(DataField.POS_DELTA_1, (BaseDeviceArgs)args);
        }

        public bool WritePositionDelta2(object args)
        {
            return DatabaseInsert(DataField.POS_DELTA_2, (BaseDeviceArgs)args);
        }

        public bool WritePositionDelta3(object args)
        {
            return DatabaseInsert(DataField.POS_DELTA_3, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Writes NUM_READINGS. The matching read handler resets it to 5.
        /// </summary>
        public bool WriteNumberReadings(object args)
        {
            return DatabaseInsert(DataField.NUM_READINGS, (BaseDeviceArgs)args);
        }

        public bool ReadProduct(object args)
        {
            return QueueMessage(args, ReadProductTransmitHandler);
        }

        /// <summary>
        /// Level values: PRODUCT is 15665, INTERFACE is 11820 and ROOF is 20500, so the stored
        /// interface sits below product and roof sits above both.
        /// </summary>
        private bool ReadProductTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 15665;

            return DatabaseInsert(DataField.PRODUCT, (BaseDeviceArgs)args);
        }

        public bool ReadInterface(object args)
        {
            return QueueMessage(args, ReadInterfaceTransmitHandler);
        }

        private bool ReadInterfaceTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 11820;

            return DatabaseInsert(DataField.INTERFACE, (BaseDeviceArgs)args);
        }

        public bool ReadRoof(object args)
        {
            return QueueMessage(args, ReadRoofTransmitHandler);
        }

        private bool ReadRoofTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 20500;

            return DatabaseInsert(DataField.ROOF, (BaseDeviceArgs)args);
        }

        public bool ReadLengthUnits(object args)
        {
            return QueueMessage(args, ReadLengthUnitsTransmitHandler);
        }

        /// <summary>
        /// LEN_UNIT is stored as 4. StartDevice, StartLevelSettings and StartVolumeSettings all
        /// queue this read.
        /// </summary>
        private bool ReadLengthUnitsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 4;

            return DatabaseInsert(DataField.LEN_UNIT, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Stores the caller's length unit directly. Nothing here rescales the stored level values
        /// when the unit changes.
        /// </summary>
        public bool WriteLengthUnits(object args)
        {
            return DatabaseInsert(DataField.LEN_UNIT, (BaseDeviceArgs)args);
        }

        public bool ReadGOVP(object args)
        {
            return QueueMessage(args, ReadGOVPTransmitHandler);
        }

        /// <summary>
        /// The gross volume handlers use related fixed values. GOVP 1715 plus GOVI 2273 equals GOVT
        /// 3988, and GOVT plus GOVU 6012 equals 10000, which is the WORKING_CAP value.
        /// </summary>
        private bool ReadGOVPTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 1715;

            return DatabaseInsert(DataField.GOVP, (BaseDeviceArgs)args);
        }

        public bool ReadGOVI(object args)
        {
            return QueueMessage(args, ReadGOVITransmitHandler);
        }

        private bool ReadGOVITransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2273;

            return DatabaseInsert(DataField.GOVI, (BaseDeviceArgs)args);
        }

        public bool ReadGOVT(object args)
        {
            return QueueMessage(args, ReadGOVTTransmitHandler);
        }

        /// <summary>
        /// GOVT is stored as a constant, not computed from the GOVP and GOVI fields. Changing one
        /// handler's value does not change the others.
        /// </summary>
        private bool ReadGOVTTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 3988;

            return DatabaseInsert(DataField.GOVT, (BaseDeviceArgs)args);
        }

        public bool ReadGOVU(object args)
        {
            return QueueMessage(args, ReadGOVUTransmitHandler);
        }

        private bool ReadGOVUTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 6012;

            return DatabaseInsert(DataField.GOVU, (BaseDeviceArgs)args);
        }

        public bool ReadMass(object args)
        {
            return QueueMessage(args, ReadMassTransmitHandler);
        }

        /// <summary>
        /// MASS is stored as the constant 13079, independent of the density and gravity fields.
        /// </summary>
        private bool ReadMassTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 13079;

            return DatabaseInsert(DataField.MASS, (BaseDeviceArgs)args);
        }

        public bool ReadNSVP(object args)
        {
            return QueueMessage(args, ReadNSVPTransmitHandler);
        }

        /// <summary>
        /// NSVP is stored as 1735, which is 20 above the GOVP constant.
        /// </summary>
        private bool ReadNSVPTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 1735;

            return DatabaseInsert(DataField.NSVP, (BaseDeviceArgs)args);
        }

        public bool ReadTempCorrectionMethod(object args)
        {
            return QueueMessage(args, ReadTempCorrectionMethodTransmitHandler);
        }

        /// <summary>
        /// CORRECT_METH is stored as 0. WriteTempCorrectionMethod can change it until this handler
        /// runs again.
        /// </summary>
        private bool ReadTempCorrectionMethodTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.CORRECT_METH, (BaseDeviceArgs)args);
        }

        public bool ReadAPIGravity(object args)
        {
            return QueueMessage(args, ReadAPIGravityTransmitHandler);
        }

        /// <summary>
        /// API_GRAVITY is stored as 25000.
        /// </summary>
        private bool ReadAPIGravityTransmitHandler(object args)
        {            
            ((BaseDeviceArgs)args).Value = 25000;

            return DatabaseInsert(DataField.API_GRAVITY, (BaseDeviceArgs)args);
        }

        public bool ReadWorkingCapacity(object args)
        {
            return QueueMessage(args, ReadWorkingCapacityTransmitHandler);
        }

        /// <summary>
        /// WORKING_CAP is stored as 10000, which equals the sum of the fixed GOVT and GOVU values.
        /// </summary>
        private bool ReadWorkingCapacityTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 10000;

            return DatabaseInsert(DataField.WORKING_CAP, (BaseDeviceArgs)args);
        }

        public bool ReadTEC(object args)
        {
            return QueueMessage(args, ReadTECTransmitHandler);
        }

        /// <summary>
        /// TEC is stored as the fixed value 4180000.
        /// </summary>
        private bool ReadTECTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 4180000;

            return DatabaseInsert(DataField.TEC, (BaseDeviceArgs)args);
        }

        public bool ReadDensity(object args)
        {
            return QueueMessage(args, ReadDensityTransmitHandler);
        }

        /// <summary>
        /// DENSITY is stored as 0 while API_GRAVITY is nonzero. The two values are not derived from
        /// each other here.
        /// </summary>
        private bool ReadDensityTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.DENSITY, (BaseDeviceArgs)args);
        }

        public bool ReadReferenceTemp(object args)
        {
            return QueueMessage(args, ReadReferenceTempTransmitHandler);
        }

        /// <summary>
        /// REF_TEMP is stored as 601.
        /// </summary>
        private bool ReadReferenceTempTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 601;

            return DatabaseInsert(DataField.REF_TEMP, (BaseDeviceArgs)args);
        }

        public bool ReadSphereRadius(object args)
        {
            return QueueMessage(args, ReadSphereRadiusTransmitHandler);
        }

        /// <summary>
        /// SPHERE_RADIUS is stored as 12000, and the next handler stores SPHERE_OFFSET as 0.
        /// </summary>
        private bool ReadSphereRadiusTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 12000;

            return DatabaseInsert(DataField.SPHERE_RADIUS, (BaseDeviceArgs)args);
        }

        public bool ReadSphereOffset(object args)
        {
            return QueueMessage(args, ReadSphereOffsetTransmitHandler);
        }

        private bool ReadSphereOffsetTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.SPHERE_OFFSET, (BaseDeviceArgs)args);
        }

        public bool ReadCalcMode(object args)
        {
            return QueueMessage(args, ReadCalcModeTransmitHandler);
        }

        /// <summary>
        /// CALC_MODE is stored as 0. StartVolumeSettings ends its list with this read.
        /// </summary>
        private bool ReadCalcModeTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.CALC_MODE, (BaseDeviceArgs)args);
        }

        public bool ReadAverageInterval(object args)
        {
            return QueueMessage(args, ReadAverageIntervalTransmitHandler);
        }

        /// <summary>
        /// AVERAGE_INTERVAL is stored as 0. No setup group here queues this read, and no write
        /// targets it.
        /// </summary>
        private bool ReadAverageIntervalTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.AVERAGE_INTERVAL, (BaseDeviceArgs)args);
        }

        public bool ReadVolumeUnits(object args)
        {
            return QueueMessage(args, ReadVolumeUnitsTransmitHandler);
        }

        /// <summary>
        /// Unit handlers: VOL_UNIT is 5, DEN_UNIT is 2 and MASS_UNIT is 3. StartDevice queues all
        /// three only when IsVolume is true, and StartVolumeSettings always queues them.
        /// </summary>
        private bool ReadVolumeUnitsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 5;

            return DatabaseInsert(DataField.VOL_UNIT, (BaseDeviceArgs)args);
        }

        public bool ReadDensityUnits(object args)
        {
            return QueueMessage(args, ReadDensityUnitsTransmitHandler);
        }

        private bool ReadDensityUnitsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2;

            return DatabaseInsert(DataField.DEN_UNIT, (BaseDeviceArgs)args);
        }

        public bool ReadMassUnits(object args)
        {
            return QueueMessage(args, ReadMassUnitsTransmitHandler);
        }

        private bool ReadMassUnitsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 3;
            return DatabaseInsert(DataField.MASS_UNIT, (BaseDeviceArgs)args);
        }

        public bool ReadNumStrapEntries(object args)
        {
            return QueueMessage(args, ReadNumStrapEntriesTransmitHandler);
        }

        /// <summary>
        /// NUM_STRAP_ENTRIES is stored as 0 by this handler, regardless of how many strap fields
        /// have been written.
        /// </summary>
        private bool ReadNumStrapEntriesTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.NUM_STRAP_ENTRIES, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Queues a strap position read. The args must carry the strap index in Index, which the
        /// handler turns into a field number when it runs.
        /// </summary>
        public bool ReadStrapPosition(object args)
        {
            return QueueMessage(args, ReadStrapPositionTransmitHandler);
        }

        /// <summary>
        /// Maps the request's Index to a field number by adding it to STRAP_POSITION_OFFSET, and
        /// stores 0 there. For example, Index 2 gives 207 + 2 = 209, and field 209 is set to 0
        /// whatever was written before.
        /// </summary>
        private bool ReadStrapPositionTransmitHandler(object args)
        {
            // The ushort cast makes id non-negative, so the field number is never below the base
            // of 207.
            var id = (ushort)((BaseDeviceArgs)args).Index;
            ((BaseDeviceArgs)args).Value = 0;

            // The sum is an int cast to DataField. C# allows this cast even when no named member
            // has that number.
            return DatabaseInsert((DataField)(STRAP_POSITION_OFFSET + id), (BaseDeviceArgs)args);
        }

        public bool ReadStrapVolume(object args)
        {
            return QueueMessage(args, ReadStrapVolumeTransmitHandler);
        }

        /// <summary>
        /// Same as the position handler, with base 407: Index 2 gives field 409, which is set to 0.
        /// </summary>
        private bool ReadStrapVolumeTransmitHandler(object args)
        {
            // Read before Value is cleared, so only Index selects the field and Value plays no
            // part in it.
            var id = (ushort)((BaseDeviceArgs)args).Index;
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert((DataField)(STRAP_VOLUME_OFFSET + id), (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The unit and volume-parameter writes below store the caller's Value directly under their
        /// fields, with no range or unit check.
        /// </summary>
        public bool WriteVolumeUnits(object args)
        {
            return DatabaseInsert(DataField.VOL_UNIT, (BaseDeviceArgs)args);
        }

        public bool WriteDensityUnits(object args)
        {
            return DatabaseInsert(DataField.DEN_UNIT, (BaseDeviceArgs)args);
        }

        public bool WriteMassUnits(object args)
        {
            return DatabaseInsert(DataField.MASS_UNIT, (BaseDeviceArgs)args);
        }

        public bool WriteTempCorrectionMethod(object args)
        {
            return DatabaseInsert(DataField.CORRECT_METH, (BaseDeviceArgs)args);
        }

        public bool WriteAPIGravity(object args)
        {
            return DatabaseInsert(DataField.API_GRAVITY, (BaseDeviceArgs)args);
        }

        public bool WriteWorkingCapacity(object args)
        {
            return DatabaseInsert(DataField.WORKING_CAP, (BaseDeviceArgs)args);
        }

        public bool WriteTEC(object args)
        {
            return DatabaseInsert(DataField.TEC, (BaseDeviceArgs)args);
        }

        public bool WriteDensity(object args)
        {
            return DatabaseInsert(DataField.DENSITY, (BaseDeviceArgs)args);
        }

        public bool WriteReferenceTemp(object args)
        {
            return DatabaseInsert(DataField.REF_TEMP, (BaseDeviceArgs)args);
        }

        public bool WriteSphereRadius(object args)
        {
            return DatabaseInsert(DataField.SPHERE_RADIUS, (BaseDeviceArgs)args);
        }

        public bool WriteSphereOffset(object args)
        {
            return DatabaseInsert(DataField.SPHERE_OFFSET, (BaseDeviceArgs)args);
        }

        public bool WriteCalcMode(object args)
        {
            return DatabaseInsert(DataField.CALC_MODE, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Stores the entry count only. It does not clear or create strap fields, which are written
        /// one index at a time by WriteStrapPosition and WriteStrapVolume.
        /// </summary>
        public bool WriteNumStrapEntries(object args)
        {
            return DatabaseInsert(DataField.NUM_STRAP_ENTRIES, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Writes the caller's Value to the strap position field for Index. For example, Index 5
        /// with Value 1200 stores 1200 under field 212. A later queued ReadStrapPosition with Index
        /// 5 sets that field back to 0.
        /// </summary>
        public bool WriteStrapPosition(object args)
        {
            var id = (ushort)((BaseDeviceArgs)args).Index;

            // Uses the same mapping as the read handler, so a write and a read with equal Index
            // reach the same field.
            return DatabaseInsert((DataField)(STRAP_POSITION_OFFSET + id), (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Strap volume counterpart with base 407: Index 5 writes field 412. Position and volume
        /// entries with the same index therefore sit exactly 200 field numbers apart.
        /// </summary>
        public bool WriteStrapVolume(object args)
        {
            var id = (ushort)((BaseDeviceArgs)args).Index;

            return DatabaseInsert((DataField)(STRAP_VOLUME_OFFSET + id), (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The temperature reads for sensors 1 to 25 share one pattern. StartDevice queues at most
        /// sensors 1 to 16, depending on its sensors count.
        /// </summary>
        public bool ReadTemperature1(object args)
        {
            return QueueMessage(args, ReadTemperature1TransmitHandler);
        }

        /// <summary>
        /// Every sensor handler and the average handler store the same fixed value, 723876, so all
        /// readings and their average agree whatever sensor count is used.
        /// </summary>
        private bool ReadTemperature1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_1, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature2(object args)
        {
            return QueueMessage(args, ReadTemperature2TransmitHandler);
        }

        private bool ReadTemperature2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_2, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature3(object args)
        {
            return QueueMessage(args, ReadTemperature3TransmitHandler);
        }

        private bool ReadTemperature3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_3, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature4(object args)
        {
            return QueueMessage(args, ReadTemperature4TransmitHandler);
        }

        private bool ReadTemperature4TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_4, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature5(object args)
        {
            return QueueMessage(args, ReadTemperature5TransmitHandler);
        }

        private bool ReadTemperature5TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_5, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature6(object args)
        {
            return QueueMessage(args, ReadTemperature6TransmitHandler);
        }

        private bool ReadTemperature6TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_6, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature7(object args)
        {
            return QueueMessage(args, ReadTemperature7TransmitHandler);
        }

        private bool ReadTemperature7TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_7, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature8(object args)
        {
            return QueueMessage(args, ReadTemperature8TransmitHandler);
        }

        private bool ReadTemperature8TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_8, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature9(object args)
        {
            return QueueMessage(args, ReadTemperature9TransmitHandler);
        }

        private bool ReadTemperature9TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_9, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature10(object args)
        {
            return QueueMessage(args, ReadTemperature10TransmitHandler);
        }

        private bool ReadTemperature10TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_10, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature11(object args)
        {
            return QueueMessage(args, ReadTemperature11TransmitHandler);
        }

        private bool ReadTemperature11TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_11, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature12(object args)
        {
            return QueueMessage(args, ReadTemperature12TransmitHandler);
        }

        private bool ReadTemperature12TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_12, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Sensor 13 is the first beyond the LearnDevice range of 1 to 12. StartDevice still queues
        /// it when sensors is 13 or more.
        /// </summary>
        public bool ReadTemperature13(object args)
        {
            return QueueMessage(args, ReadTemperature13TransmitHandler);
        }

        private bool ReadTemperature13TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_13, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature14(object args)
        {
            return QueueMessage(args, ReadTemperature14TransmitHandler);
        }

        private bool ReadTemperature14TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_14, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature15(object args)
        {
            return QueueMessage(args, ReadTemperature15TransmitHandler);
        }

        private bool ReadTemperature15TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_15, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature16(object args)
        {
            return QueueMessage(args, ReadTemperature16TransmitHandler);
        }

        private bool ReadTemperature16TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_16, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Sensors 17 to 25 are beyond both StartDevice's limit of 16 and LearnDevice's limit of
        /// 12, so only their own Read methods queue them.
        /// </summary>
        public bool ReadTemperature17(object args)
        {
            return QueueMessage(args, ReadTemperature17TransmitHandler);
        }

        private bool ReadTemperature17TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_17, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature18(object args)
        {
            return QueueMessage(args, ReadTemperature18TransmitHandler);
        }

        private bool ReadTemperature18TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_18, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature19(object args)
        {
            return QueueMessage(args, ReadTemperature19TransmitHandler);
        }

        private bool ReadTemperature19TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_19, (BaseDeviceArgs)args);
        }     

        public bool ReadTemperature20(object args)
        {
            return QueueMessage(args, ReadTemperature20TransmitHandler);
        }

        private bool ReadTemperature20TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_20, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature21(object args)
        {
            return QueueMessage(args, ReadTemperature21TransmitHandler);
        }

        private bool ReadTemperature21TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_21, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature22(object args)
        {
            return QueueMessage(args, ReadTemperature22TransmitHandler);
        }

        private bool ReadTemperature22TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_22, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature23(object args)
        {
            return QueueMessage(args, ReadTemperature23TransmitHandler);
        }

        private bool ReadTemperature23TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_23, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature24(object args)
        {
            return QueueMessage(args, ReadTemperature24TransmitHandler);
        }

        private bool ReadTemperature24TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_24, (BaseDeviceArgs)args);
        }

        public bool ReadTemperature25(object args)
        {
            return QueueMessage(args, ReadTemperature25TransmitHandler);
        }

        private bool ReadTemperature25TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_25, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// StartDevice queues the average before the unit and the individual sensors, and only when
        /// IsTemp is true.
        /// </summary>
        public bool ReadTemperatureAverage(object args)
        {
            return QueueMessage(args, ReadTemperatureAverageTransmitHandler);
        }

        /// <summary>
        /// TEMP_AVG gets the same fixed value as each sensor. It is not computed from the TEMP_n
        /// fields.
        /// </summary>
        private bool ReadTemperatureAverageTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 723876;

            return DatabaseInsert(DataField.TEMP_AVG, (BaseDeviceArgs)args);
        }

        public bool ReadNumberSensors(object args)
        {
            return QueueMessage(args, ReadNumberSensorsTransmitHandler);
        }

        /// <summary>
        /// NUM_TEMPS is stored as 1. StartDevice queues this read even when IsTemp is false, and it
        /// uses its own sensors argument rather than this stored count.
        /// </summary>
        private bool ReadNumberSensorsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 1;

            return DatabaseInsert(DataField.NUM_TEMPS, (BaseDeviceArgs)args);
        }

        public bool ReadNumberTempAvgs(object args)
        {
            return QueueMessage(args, ReadNumberTempAvgsTransmitHandler);
        }

        /// <summary>
        /// NUM_TEMP_AVGS is stored as 2, and WriteNumberTempAvgs can change it until this handler
        /// runs again.
        /// </summary>
        private bool ReadNumberTempAvgsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2;

            return DatabaseInsert(DataField.NUM_TEMP_AVGS, (BaseDeviceArgs)args);
        }

        public bool ReadTempI2CDelay(object args)
        {
            return QueueMessage(args, ReadTempI2CDelayTransmitHandler);
        }

        /// <summary>
        /// TEMP_I2C_DELAY is stored as 0. No setup group here queues it, and no write targets it.
        /// </summary>
        private bool ReadTempI2CDelayTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_I2C_DELAY, (BaseDeviceArgs)args);
        }

        public bool ReadTempSubmergedDelta(object args)
        {
            return QueueMessage(args, ReadTempSubmergedDeltaTransmitHandler);
        }

        /// <summary>
        /// TEMP_SUB_DELTA is stored as 0, replacing any value from WriteTempSubmergedDelta.
        /// </summary>
        private bool ReadTempSubmergedDeltaTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SUB_DELTA, (BaseDeviceArgs)args);
        }

        public bool ReadTemperatureUnits(object args)
        {
            return QueueMessage(args, ReadTemperatureUnitsTransmitHandler);
        }

        /// <summary>
        /// TEMP_UNIT is stored as 1. StartDevice (when IsTemp is true), StartTempSettings and
        /// StartVolumeSettings all queue this read.
        /// </summary>
        private bool ReadTemperatureUnitsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 1;

            return DatabaseInsert(DataField.TEMP_UNIT, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition1(object args)
        {
            return QueueMessage(args, ReadTempPosition1TransmitHandler);
        }

        /// <summary>
        /// The temperature position handlers 1 to 25 all store 0. Neither LearnDevice nor any setup
        /// method queues or calls them.
        /// </summary>
        private bool ReadTempPosition1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_1, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition2(object args)
        {
            return QueueMessage(args, ReadTempPosition2TransmitHandler);
        }

        private bool ReadTempPosition2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_2, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition3(object args)
        {
            return QueueMessage(args, ReadTempPosition3TransmitHandler);
        }

        private bool ReadTempPosition3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_3, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition4(object args)
        {
            return QueueMessage(args, ReadTempPosition4TransmitHandler);
        }

        private bool ReadTempPosition4TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_4, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition5(object args)
        {
            return QueueMessage(args, ReadTempPosition5TransmitHandler);
        }

        private bool ReadTempPosition5TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_5, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition6(object args)
        {
            return QueueMessage(args, ReadTempPosition6TransmitHandler);
        }

        private bool ReadTempPosition6TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_6, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition7(object args)
        {
            return QueueMessage(args, ReadTempPosition7TransmitHandler);
        }

        private bool ReadTempPosition7TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_7, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition8(object args)
        {
            return QueueMessage(args, ReadTempPosition8TransmitHandler);
        }

        private bool ReadTempPosition8TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_8, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition9(object args)
        {
            return QueueMessage(args, ReadTempPosition9TransmitHandler);
        }

        private bool ReadTempPosition9TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_9, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition10(object args)
        {
            return QueueMessage(args, ReadTempPosition10TransmitHandler);
        }

        private bool ReadTempPosition10TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_10, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition11(object args)
        {
            return QueueMessage(args, ReadTempPosition11TransmitHandler);
        }

        private bool ReadTempPosition11TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_11, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition12(object args)
        {
            return QueueMessage(args, ReadTempPosition12TransmitHandler);
        }

        private bool ReadTempPosition12TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_12, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition13(object args)
        {
            return QueueMessage(args, ReadTempPosition13TransmitHandler);
        }

        private bool ReadTempPosition13TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_13, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition14(object args)
        {
            return QueueMessage(args, ReadTempPosition14TransmitHandler);
        }

        private bool ReadTempPosition14TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_14, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition15(object args)
        {
            return QueueMessage(args, ReadTempPosition15TransmitHandler);
        }

        private bool ReadTempPosition15TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_15, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition16(object args)
        {
            return QueueMessage(args, ReadTempPosition16TransmitHandler);
        }

        private bool ReadTempPosition16TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_16, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition17(object args)
        {
            return QueueMessage(args, ReadTempPosition17TransmitHandler);
        }

        private bool ReadTempPosition17TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_17, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition18(object args)
        {
            return QueueMessage(args, ReadTempPosition18TransmitHandler);
        }

        private bool ReadTempPosition18TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_18, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition19(object args)
        {
            return QueueMessage(args, ReadTempPosition19TransmitHandler);
        }

        private bool ReadTempPosition19TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_19, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition20(object args)
        {
            return QueueMessage(args, ReadTempPosition20TransmitHandler);
        }

        private bool ReadTempPosition20TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_20, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition21(object args)
        {
            return QueueMessage(args, ReadTempPosition21TransmitHandler);
        }

        private bool ReadTempPosition21TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_21, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition22(object args)
        {
            return QueueMessage(args, ReadTempPosition22TransmitHandler);
        }

        private bool ReadTempPosition22TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_22, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition23(object args)
        {
            return QueueMessage(args, ReadTempPosition23TransmitHandler);
        }

        private bool ReadTempPosition23TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_23, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition24(object args)
        {
            return QueueMessage(args, ReadTempPosition24TransmitHandler);
        }

        private bool ReadTempPosition24TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_24, (BaseDeviceArgs)args);
        }

        public bool ReadTempPosition25(object args)
        {
            return QueueMessage(args, ReadTempPosition25TransmitHandler);
        }

        private bool ReadTempPosition25TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_POS_25, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope1(object args)
        {
            return QueueMessage(args, ReadTempSlope1TransmitHandler);
        }

        /// <summary>
        /// The slope handlers 1 to 25 store 0 and, like the positions, run only through their own
        /// Read methods.
        /// </summary>
        private bool ReadTempSlope1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_1, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope2(object args)
        {
            return QueueMessage(args, ReadTempSlope2TransmitHandler);
        }

        private bool ReadTempSlope2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_2, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope3(object args)
        {
            return QueueMessage(args, ReadTempSlope3TransmitHandler);
        }

        private bool ReadTempSlope3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_3, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope4(object args)
        {
            return QueueMessage(args, ReadTempSlope4TransmitHandler);
        }

        private bool ReadTempSlope4TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_4, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope5(object args)
        {
            return QueueMessage(args, ReadTempSlope5TransmitHandler);
        }

        private bool ReadTempSlope5TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_5, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope6(object args)
        {
            return QueueMessage(args, ReadTempSlope6TransmitHandler);
        }

        private bool ReadTempSlope6TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_6, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope7(object args)
        {
            return QueueMessage(args, ReadTempSlope7TransmitHandler);
        }

        private bool ReadTempSlope7TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_7, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope8(object args)
        {
            return QueueMessage(args, ReadTempSlope8TransmitHandler);
        }

        private bool ReadTempSlope8TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_8, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope9(object args)
        {
            return QueueMessage(args, ReadTempSlope9TransmitHandler);
        }

        private bool ReadTempSlope9TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_9, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope10(object args)
        {
            return QueueMessage(args, ReadTempSlope10TransmitHandler);
        }

        private bool ReadTempSlope10TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_10, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope11(object args)
        {
            return QueueMessage(args, ReadTempSlope11TransmitHandler);
        }

        private bool ReadTempSlope11TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_11, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope12(object args)
        {
            return QueueMessage(args, ReadTempSlope12TransmitHandler);
        }

        private bool ReadTempSlope12TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_12, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope13(object args)
        {
            return QueueMessage(args, ReadTempSlope13TransmitHandler);
        }

        private bool ReadTempSlope13TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_13, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope14(object args)
        {
            return QueueMessage(args, ReadTempSlope14TransmitHandler);
        }

        private bool ReadTempSlope14TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_14, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope15(object args)
        {
            return QueueMessage(args, ReadTempSlope15TransmitHandler);
        }

        private bool ReadTempSlope15TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_15, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope16(object args)
        {
            return QueueMessage(args, ReadTempSlope16TransmitHandler);
        }

        private bool ReadTempSlope16TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_16, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope17(object args)
        {
            return QueueMessage(args, ReadTempSlope17TransmitHandler);
        }

        private bool ReadTempSlope17TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_17, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope18(object args)
        {
            return QueueMessage(args, ReadTempSlope18TransmitHandler);
        }

        private bool ReadTempSlope18TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_18, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope19(object args)
        {
            return QueueMessage(args, ReadTempSlope19TransmitHandler);
        }

        private bool ReadTempSlope19TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_19, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope20(object args)
        {
            return QueueMessage(args, ReadTempSlope20TransmitHandler);
        }

        private bool ReadTempSlope20TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_20, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope21(object args)
        {
            return QueueMessage(args, ReadTempSlope21TransmitHandler);
        }

        private bool ReadTempSlope21TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_21, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope22(object args)
        {
            return QueueMessage(args, ReadTempSlope22TransmitHandler);
        }

        private bool ReadTempSlope22TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_22, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope23(object args)
        {
            return QueueMessage(args, ReadTempSlope23TransmitHandler);
        }

        private bool ReadTempSlope23TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_23, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope24(object args)
        {
            return QueueMessage(args, ReadTempSlope24TransmitHandler);
        }

        private bool ReadTempSlope24TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_24, (BaseDeviceArgs)args);
        }

        public bool ReadTempSlope25(object args)
        {
            return QueueMessage(args, ReadTempSlope25TransmitHandler);
        }

        private bool ReadTempSlope25TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_SLP_25, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept1(object args)
        {
            return QueueMessage(args, ReadTempIntercept1TransmitHandler);
        }

        /// <summary>
        /// The intercept handlers 1 to 25 store 0. Since the slopes are also 0, every slope and
        /// intercept pair read back this way is zero until written.
        /// </summary>
        private bool ReadTempIntercept1TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_1, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept2(object args)
        {
            return QueueMessage(args, ReadTempIntercept2TransmitHandler);
        }

        private bool ReadTempIntercept2TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_2, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept3(object args)
        {
            return QueueMessage(args, ReadTempIntercept3TransmitHandler);
        }

        private bool ReadTempIntercept3TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_3, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept4(object args)
        {
            return QueueMessage(args, ReadTempIntercept4TransmitHandler);
        }

        private bool ReadTempIntercept4TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_4, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept5(object args)
        {
            return QueueMessage(args, ReadTempIntercept5TransmitHandler);
        }

        private bool ReadTempIntercept5TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_5, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept6(object args)
        {
            return QueueMessage(args, ReadTempIntercept6TransmitHandler);
        }

        private bool ReadTempIntercept6TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_6, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept7(object args)
        {
            return QueueMessage(args, ReadTempIntercept7TransmitHandler);
        }

        private bool ReadTempIntercept7TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_7, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept8(object args)
        {
            return QueueMessage(args, ReadTempIntercept8TransmitHandler);
        }

        private bool ReadTempIntercept8TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_8, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept9(object args)
        {
            return QueueMessage(args, ReadTempIntercept9TransmitHandler);
        }

        private bool ReadTempIntercept9TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_9, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept10(object args)
        {
            return QueueMessage(args, ReadTempIntercept10TransmitHandler);
        }

        private bool ReadTempIntercept10TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_10, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept11(object args)
        {
            return QueueMessage(args, ReadTempIntercept11TransmitHandler);
        }

        private bool ReadTempIntercept11TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_11, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept12(object args)
        {
            return QueueMessage(args, ReadTempIntercept12TransmitHandler);
        }

        private bool ReadTempIntercept12TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_12, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept13(object args)
        {
            return QueueMessage(args, ReadTempIntercept13TransmitHandler);
        }

        private bool ReadTempIntercept13TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_13, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept14(object args)
        {
            return QueueMessage(args, ReadTempIntercept14TransmitHandler);
        }

        private bool ReadTempIntercept14TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_14, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept15(object args)
        {
            return QueueMessage(args, ReadTempIntercept15TransmitHandler);
        }

        private bool ReadTempIntercept15TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_15, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept16(object args)
        {
            return QueueMessage(args, ReadTempIntercept16TransmitHandler);
        }

        private bool ReadTempIntercept16TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_16, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept17(object args)
        {
            return QueueMessage(args, ReadTempIntercept17TransmitHandler);
        }

        private bool ReadTempIntercept17TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_17, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept18(object args)
        {
            return QueueMessage(args, ReadTempIntercept18TransmitHandler);
        }

        private bool ReadTempIntercept18TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_18, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept19(object args)
        {
            return QueueMessage(args, ReadTempIntercept19TransmitHandler);
        }

        private bool ReadTempIntercept19TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_19, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept20(object args)
        {
            return QueueMessage(args, ReadTempIntercept20TransmitHandler);
        }

        private bool ReadTempIntercept20TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_20, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept21(object args)
        {
            return QueueMessage(args, ReadTempIntercept21TransmitHandler);
        }

        private bool ReadTempIntercept21TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_21, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept22(object args)
        {
            return QueueMessage(args, ReadTempIntercept22TransmitHandler);
        }

        private bool ReadTempIntercept22TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_22, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept23(object args)
        {
            return QueueMessage(args, ReadTempIntercept23TransmitHandler);
        }

        private bool ReadTempIntercept23TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_23, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept24(object args)
        {
            return QueueMessage(args, ReadTempIntercept24TransmitHandler);
        }

        private bool ReadTempIntercept24TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_24, (BaseDeviceArgs)args);
        }

        public bool ReadTempIntercept25(object args)
        {
            return QueueMessage(args, ReadTempIntercept25TransmitHandler);
        }

        private bool ReadTempIntercept25TransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.TEMP_INT_25, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Temperature configuration writes. Each stores the caller's Value directly and returns
        /// true.
        /// </summary>
        public bool WriteTemperatureUnits(object args)
        {
            return DatabaseInsert(DataField.TEMP_UNIT, (BaseDeviceArgs)args);
        }

        public bool WriteNumberSensors(object args)
        {
            return DatabaseInsert(DataField.NUM_TEMPS, (BaseDeviceArgs)args);
        }

        public bool WriteNumberTempAvgs(object args)
        {
            return DatabaseInsert(DataField.NUM_TEMP_AVGS, (BaseDeviceArgs)args);
        }

        public bool WriteTempSubmergedDelta(object args)
        {
            return DatabaseInsert(DataField.TEMP_SUB_DELTA, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The position writes cover sensors 1 to 16, while the read handlers go up to 25.
        /// </summary>
        public bool WriteTempPosition1(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_1, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition2(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_2, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition3(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_3, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition4(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_4, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition5(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_5, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition6(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_6, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition7(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_7, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition8(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_8, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition9(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_9, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition10(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_10, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition11(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_11, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition12(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_12, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition13(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_13, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition14(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_14, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition15(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_15, (BaseDeviceArgs)args);
        }

        public bool WriteTempPosition16(object args)
        {
            return DatabaseInsert(DataField.TEMP_POS_16, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The slope writes cover 1 to 16, and each is stored under its TEMP_SLP field.
        /// </summary>
        public bool WriteTempSlope1(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_1, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope2(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_2, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope3(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_3, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope4(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_4, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope5(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_5, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope6(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_6, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope7(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_7, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope8(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_8, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope9(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_9, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope10(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_10, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope11(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_11, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope12(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_12, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope13(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_13, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope14(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_14, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope15(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_15, (BaseDeviceArgs)args);
        }

        public bool WriteTempSlope16(object args)
        {
            return DatabaseInsert(DataField.TEMP_SLP_16, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The intercept writes cover 1 to 16, and each is stored under its TEMP_INT field.
        /// </summary>
        public bool WriteTempIntercept1(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_1, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept2(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_2, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept3(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_3, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept4(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_4, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept5(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_5, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept6(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_6, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept7(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_7, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept8(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_8, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept9(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_9, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept10(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_10, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept11(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_11, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept12(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_12, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept13(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_13, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept14(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_14, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept15(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_15, (BaseDeviceArgs)args);
        }

        public bool WriteTempIntercept16(object args)
        {
            return DatabaseInsert(DataField.TEMP_INT_16, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// StartDevice queues the fault read on every start, regardless of its flags.
        /// </summary>
        public bool ReadFaults(object args)
        {
            return QueueMessage(args, ReadFaultsTransmitHandler);
        }

        /// <summary>
        /// FAULTS is stored as 0 on every run, so no fault bits are ever set by this handler.
        /// </summary>
        private bool ReadFaultsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.FAULTS, (BaseDeviceArgs)args);
        }

        public bool ReadAlarms(object args)
        {
            return QueueMessage(args, ReadAlarmsTransmitHandler);
        }

        /// <summary>
        /// ALARMS is stored as 0. Unlike faults, no setup method here queues this read.
        /// </summary>
        private bool ReadAlarmsTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 0;

            return DatabaseInsert(DataField.ALARMS, (BaseDeviceArgs)args);
        }

        public bool ReadProductHigh(object args)
        {
            return QueueMessage(args, ReadProductHighTransmitHandler);
        }

        /// <summary>
        /// Limit handlers: all eight high and low fields for product, interface, roof and
        /// temperature store the same fixed value, 2147483601. Each high therefore equals its low.
        /// </summary>
        private bool ReadProductHighTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.PRODUCT_HIGH, (BaseDeviceArgs)args);
        }

        public bool ReadProductLow(object args)
        {
            return QueueMessage(args, ReadProductLowTransmitHandler);
        }

        private bool ReadProductLowTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.PRODUCT_LOW, (BaseDeviceArgs)args);
        }

        public bool ReadInterfaceHigh(object args)
        {
            return QueueMessage(args, ReadInterfaceHighTransmitHandler);
        }

        private bool ReadInterfaceHighTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.INTERFACE_HIGH, (BaseDeviceArgs)args);
        }

        public bool ReadInterfaceLow(object args)
        {
            return QueueMessage(args, ReadInterfaceLowTransmitHandler);
        }

        private bool ReadInterfaceLowTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.INTERFACE_LOW, (BaseDeviceArgs)args);
        }

        public bool ReadRoofHigh(object args)
        {
            return QueueMessage(args, ReadRoofHighTransmitHandler);
        }

        private bool ReadRoofHighTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.ROOF_HIGH, (BaseDeviceArgs)args);
        }

        public bool ReadRoofLow(object args)
        {
            return QueueMessage(args, ReadRoofLowTransmitHandler);
        }

        private bool ReadRoofLowTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.ROOF_LOW, (BaseDeviceArgs)args);
        }

        public bool ReadTemperatureHigh(object args)
        {
            return QueueMessage(args, ReadTemperatureHighTransmitHandler);
        }

        private bool ReadTemperatureHighTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.TEMP_HIGH, (BaseDeviceArgs)args);
        }

        public bool ReadTemperatureLow(object args)
        {
            return QueueMessage(args, ReadTemperatureLowTransmitHandler);
        }

        private bool ReadTemperatureLowTransmitHandler(object args)
        {
            ((BaseDeviceArgs)args).Value = 2147483601;

            return DatabaseInsert(DataField.TEMP_LOW, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// The limit writes store any caller Value under their field, with no comparison between
        /// the high and low of a pair.
        /// </summary>
        public bool WriteProductHigh(object args)
        {
            return DatabaseInsert(DataField.PRODUCT_HIGH, (BaseDeviceArgs)args);
        }

        public bool WriteProductLow(object args)
        {
            return DatabaseInsert(DataField.PRODUCT_LOW, (BaseDeviceArgs)args);
        }

        public bool WriteInterfaceHigh(object args)
        {
            return DatabaseInsert(DataField.INTERFACE_HIGH, (BaseDeviceArgs)args);
        }

        public bool WriteInterfaceLow(object args)
        {
            return DatabaseInsert(DataField.INTERFACE_LOW, (BaseDeviceArgs)args);
        }

        public bool WriteRoofHigh(object args)
        {
            return DatabaseInsert(DataField.ROOF_HIGH, (BaseDeviceArgs)args);
        }

        public bool WriteRoofLow(object args)
        {
            return DatabaseInsert(DataField.ROOF_LOW, (BaseDeviceArgs)args);
        }

        public bool WriteTemperatureHigh(object args)
        {
            return DatabaseInsert(DataField.TEMP_HIGH, (BaseDeviceArgs)args);
        }

        public bool WriteTemperatureLow(object args)
        {
            return DatabaseInsert(DataField.TEMP_LOW, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Calls Clear, queues the reads for the chosen settings type, and then queues the runtime
        /// reads at the caller's frequency, choosing trigger levels by mags and temperature sensors
        /// by sensors. Each read gets its own new args object, so no entries share state. All queue
        /// results are discarded, so if IsInitialized is false nothing is queued and the method
        /// gives no sign of it.
        /// </summary>
        public void StartDevice(Frequency freq, SettingsType type, byte mags, byte sensors, bool IsVolume, bool IsTemp)
        {
            // Clear is called before StartSettings and the reads below, so anything it removes
            // cannot include entries this call adds.
            Clear();

            // The settings reads are queued first, at FREQ_20MS_CYCLE. For Configuration, Level
            // and Signal they include a configuration read, so Table receives two configuration
            // entries with different frequencies.
            StartSettings(type);

            ReadConfiguration(new BaseDeviceArgs(freq));
            // Level 0 is queued for any mags value, including 0.
            ReadTriggerLevel0(new BaseDeviceArgs(freq));

            // mags chooses the extra levels. A value of 2 adds level 1, and 3 or more adds levels
            // 1 and 2. Level 3 is never queued here, even for a mags of 4.
            if (mags > 1)
                ReadTriggerLevel1(new BaseDeviceArgs(freq));

            if (mags > 2)
                ReadTriggerLevel2(new BaseDeviceArgs(freq));

            // Only OFFSET_0 is read here, whatever mags is.
            ReadOffset0(new BaseDeviceArgs(freq));
            // Faults, product, interface, roof and length unit are queued unconditionally.
            ReadFaults(new BaseDeviceArgs(freq));
            ReadProduct(new BaseDeviceArgs(freq));
            ReadInterface(new BaseDeviceArgs(freq));
            ReadRoof(new BaseDeviceArgs(freq));

            ReadLengthUnits(new BaseDeviceArgs(freq));

            // IsVolume gates all nine volume, mass and unit reads as a block.
            if (IsVolume)
            {
                ReadGOVP(new BaseDeviceArgs(freq));
                ReadGOVI(new BaseDeviceArgs(freq));
                ReadGOVT(new BaseDeviceArgs(freq));
                ReadGOVU(new BaseDeviceArgs(freq));
                ReadNSVP(new BaseDeviceArgs(freq));
                ReadMass(new BaseDeviceArgs(freq));
                ReadMassUnits(new BaseDeviceArgs(freq));
                ReadDensityUnits(new BaseDeviceArgs(freq));
                ReadVolumeUnits(new BaseDeviceArgs(freq));
            }

            // The sensor count is read even when IsTemp is false.
            ReadNumberSensors(new BaseDeviceArgs(freq));

            // With IsTemp false, no temperature, average or unit read is queued, even if sensors
            // is positive.
            if (IsTemp)
            {
                ReadTemperatureAverage(new BaseDeviceArgs(freq));
                ReadTemperatureUnits(new BaseDeviceArgs(freq));

                // sensors is a count: reading n is queued when sensors > n − 1. For example,
                // sensors = 5 queues temperatures 1 to 5, 0 queues none, and any value above 16
                // still stops at 16.
                if (sensors > 0)
                    ReadTemperature1(new BaseDeviceArgs(freq));

                if (sensors > 1)
                    ReadTemperature2(new BaseDeviceArgs(freq));

                if (sensors > 2)
                    ReadTemperature3(new BaseDeviceArgs(freq));

                if (sensors > 3)
                    ReadTemperature4(new BaseDeviceArgs(freq));

                if (sensors > 4)
                    ReadTemperature5(new BaseDeviceArgs(freq));

                if (sensors > 5)
                    ReadTemperature6(new BaseDeviceArgs(freq));

                if (sensors > 6)
                    ReadTemperature7(new BaseDeviceArgs(freq));

                if (sensors > 7)
                    ReadTemperature8(new BaseDeviceArgs(freq));

                if (sensors > 8)
                    ReadTemperature9(new BaseDeviceArgs(freq));

                if (sensors > 9)
                    ReadTemperature10(new BaseDeviceArgs(freq));

                if (sensors > 10)
                    ReadTemperature11(new BaseDeviceArgs(freq));

                if (sensors > 11)
                    ReadTemperature12(new BaseDeviceArgs(freq));

                if (sensors > 12)
                    ReadTemperature13(new BaseDeviceArgs(freq));

                if (sensors > 13)
                    ReadTemperature14(new BaseDeviceArgs(freq));

                if (sensors > 14)
                    ReadTemperature15(new BaseDeviceArgs(freq));

                // Sensor 16 is the last one this method queues.
                if (sensors > 15)
                    ReadTemperature16(new BaseDeviceArgs(freq));
            }           
        }

        /// <summary>
        /// Queues the reads for one settings page at FREQ_20MS_CYCLE. A SettingsType value outside
        /// these five cases queues nothing, since the switch has no default.
        /// </summary>
        public void StartSettings(SettingsType type)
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
        /// Queues only the configuration read.
        /// </summary>
        public void StartConfigSettings()
        {
            ReadConfiguration(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// Queues the configuration, offsets 0 to 2 and length unit. Offset 3 is not included.
        /// </summary>
        public void StartLevelSettings()
        {
            ReadConfiguration(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset0(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset1(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadOffset2(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadLengthUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// Temperature setup without the configuration read or any sensor readings: sensor count,
        /// unit, averaging count and submerged delta.
        /// </summary>
        public void StartTempSettings()
        {
            ReadNumberSensors(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTemperatureUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadNumberTempAvgs(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTempSubmergedDelta(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// Queues the configuration plus the eight signal parameters, the same set LearnDevice
        /// writes directly.
        /// </summary>
        public void StartSignalSettings()
        {
            ReadConfiguration(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGradient(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadGain(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadSaraBlanking(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadMagnetBlanking(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadBlankingReference(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadThresholdDelta(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadThresholdPercentage(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadMinTrigger(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// Queues the units first, then the pairs CORRECT_METH/API_GRAVITY, WORKING_CAP/TEC,
        /// DENSITY/REF_TEMP and SPHERE_RADIUS/SPHERE_OFFSET, with CALC_MODE last. No configuration,
        /// level or strap read is queued.
        /// </summary>
        public void StartVolumeSettings()
        {
            ReadLengthUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTemperatureUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadMassUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadDensityUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadVolumeUnits(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));

            ReadTempCorrectionMethod(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadAPIGravity(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));

            ReadWorkingCapacity(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadTEC(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));

            ReadDensity(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadReferenceTemp(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));

            ReadSphereRadius(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
            ReadSphereOffset(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));

            ReadCalcMode(new BaseDeviceArgs(Frequency.FREQ_20MS_CYCLE));
        }

        /// <summary>
        /// The maintenance commands for CRC, backup, default, reboot, restore and gauge type return
        /// true without storing anything or notifying.
        /// </summary>
        public bool WriteCRC(object args)
        {
            return true;
        }

        public bool WriteBackup(object args)
        {
            return true;
        }

        public bool WriteDefault(object args)
        {
            return true;
        }

        public bool WriteReboot(object args)
        {
            return true;
        }

        public bool WriteRestore(object args)
        {
            return true;
        }

        public bool WriteGaugeType(object args)
        {
            return true;
        }

        /// <summary>
        /// Unlike the other maintenance writes, the baud rate is stored under BAUD_RATE. No method
        /// in this class reads it back.
        /// </summary>
        public bool WriteBaudRate(object args)
        {
            return DatabaseInsert(DataField.BAUD_RATE, (BaseDeviceArgs)args);
        }

        /// <summary>
        /// Shared end of the configuration handler and WriteConfiguration. It stores Value through
        /// Data.UpdateConfiguration, marks the request valid, signals completion and always returns
        /// true.
        /// </summary>
        private bool ConfigurationInsert(BaseDeviceArgs args)
        {
            // The status is always Valid, and the timestamp comes from args.Time rather than from
            // a clock read here.
            base.Data.UpdateConfiguration(args.Value, DataStatus.Valid, args.Time);

            // CommandStatus is set before the notice, so anything reacting to
            // NotifyTransmitComplete sees Valid.
            args.CommandStatus = DataStatus.Valid;
            // The notice goes to the args object, so whoever holds that object learns the insert
            // is done.
            args.NotifyTransmitComplete();

            return true;
        }

        /// <summary>
        /// Common end of every non-configuration handler and write. It stores Value under field
        /// with status Valid and args.Time, then marks args valid and signals completion. It
        /// returns true on every path, so every such handler and write reports success unless an
        /// exception is thrown.
        /// </summary>
        private bool DatabaseInsert(DataField field, BaseDeviceArgs args)
        {
            // The data store is updated before CommandStatus and the notice, so code notified of
            // completion runs after Update has returned.
            base.Data.Update(field, args.Value, DataStatus.Valid, args.Time);

            args.CommandStatus = DataStatus.Valid;
            args.NotifyTransmitComplete();

            return true;
        }

        /// <summary>
        /// Gatekeeper for every Read method. While IsInitialized is true, it wraps args and the
        /// handler in a new DeviceTableEntry, inserts it into Table and returns true; otherwise it
        /// inserts nothing and returns false. The handler is not called here.
        /// </summary>
        private bool QueueMessage(object args, DeviceTableEntry.TransmitHandler handle)
        {
            // Starts false, so an uninitialized device reports failure without touching Table.
            var ret = false;

            if (IsInitialized)
            {
                DeviceTableEntry entry;

                // The cast throws InvalidCastException for an args object that is not a
                // BaseDeviceArgs, so every Read method needs a BaseDeviceArgs.
                entry = new DeviceTableEntry((BaseDeviceArgs)args, handle);
                // Each call inserts a new entry, so repeated reads of the same field give separate
                // entries.
                Table.Insert(entry);
                ret = true;
            }           

            // True means the entry was inserted, not that the handler has run or succeeded.
            return ret;
        }

        #endregion
    }
}
