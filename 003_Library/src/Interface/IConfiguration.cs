/*
 * Device setup values, read and written one at a time: revisions, serial number, trigger levels,
 * gain, gradient, blanking, offsets, position deltas and thresholds. Every method takes an untyped
 * argument and returns a bool, so each implementation decides what the argument holds. Trigger
 * levels, offsets and position deltas are indexed 0 to 3 by separate methods rather than by a
 * parameter.
 */
namespace Protocol.Interface
{
    public interface IConfiguration
    {
        /// <summary>
        /// Revisions are exposed only as readers here.
        /// </summary>
        bool ReadSWRevision(object args);
        bool ReadHWRevision(object args);
        bool ReadSerialNumber(object args);
        bool ReadConfiguration(object args);
        bool ReadTriggerLevel0(object args);
        bool ReadTriggerLevel1(object args);
        bool ReadTriggerLevel2(object args);
        bool ReadTriggerLevel3(object args);
        bool ReadGradient(object args);
        bool ReadGain(object args);
        bool ReadMinTrigger(object args);
        bool ReadSaraBlanking(object args);
        bool ReadMagnetBlanking(object args);
        bool ReadOffset0(object args);
        bool ReadOffset1(object args);
        bool ReadOffset2(object args);
        bool ReadOffset3(object args);
        bool ReadPositionDelta0(object args);
        bool ReadPositionDelta1(object args);
        bool ReadPositionDelta2(object args);
        bool ReadPositionDelta3(object args);
        bool ReadBlankingReference(object args);
        bool ReadThresholdDelta(object args);
        bool ReadThresholdPercentage(object args);
        bool ReadNumberReadings(object args);

        /// <summary>
        /// The writers do not mirror the readers one to one, and they add calibration, mode and
        /// address commands.
        /// </summary>
        bool WriteConfiguration(object args);
        bool WriteGain(object args);
        bool WriteGradient(object args);
        bool WriteOffset0(object args);
        bool WriteOffset1(object args);
        bool WriteOffset2(object args);
        bool WriteSaraBlanking(object args);
        bool WriteMagnetBlanking(object args);
        bool WriteBlankingReference(object args);
        /// <summary>
        /// The product, interface and roof calibration writes have no matching readers in this
        /// interface.
        /// </summary>
        bool WriteProductCalibration(object args);
        bool WriteInterfaceCalibration(object args);
        bool WriteRoofCalibration(object args);
        /// <summary>
        /// Mode switches. IDevice has its own Enter and Exit program-mode methods alongside these.
        /// </summary>
        bool WriteProgramMode(object args);
        bool WriteFactoryMode(object args);
        bool WriteExitProgramMode(object args);
        bool WriteTriggerLevel0(object args);
        bool WriteTriggerLevel1(object args);
        bool WriteTriggerLevel2(object args);
        bool WriteTriggerLevel3(object args);
        bool WriteMinTrigger(object args);
        bool WriteThresholdPercentage(object args);
        bool WriteThresholdDelta(object args);
        bool WriteAddress(object args);
        bool WriteSerialNumber(object args);
        bool WritePositionDelta0(object args);
        bool WritePositionDelta1(object args);
        bool WritePositionDelta2(object args);
        bool WritePositionDelta3(object args);
        bool WriteNumberReadings(object args);

    }
}
