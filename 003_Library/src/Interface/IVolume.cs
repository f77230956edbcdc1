/*
 * Volume and mass settings. GOVP, GOVI, GOVT, GOVU, NSVP and mass have readers only. Density,
 * temperature correction, API gravity, capacity, TEC, sphere geometry, calculation mode, units and
 * strap entries have both readers and writers. Every method takes an untyped argument and returns
 * a bool.
 */
namespace Protocol.Interface
{
    public interface IVolume
    {
        bool ReadGOVP(object args);
        bool ReadGOVI(object args);
        bool ReadGOVT(object args);
        bool ReadGOVU(object args);
        bool ReadNSVP(object args);
        bool ReadMass(object args);
        bool ReadTempCorrectionMethod(object args);
        bool ReadAPIGravity(object args);
        bool ReadWorkingCapacity(object args);
        bool ReadTEC(object args);
        bool ReadDensity(object args);
        bool ReadReferenceTemp(object args);
        bool ReadSphereRadius(object args);
        bool ReadSphereOffset(object args);
        bool ReadCalcMode(object args);
        bool ReadAverageInterval(object args);
        bool ReadVolumeUnits(object args);
        bool ReadDensityUnits(object args);
        bool ReadMassUnits(object args);
        /// <summary>
        /// The strap table is described by an entry count and by position and volume values, each
        /// read and written separately.
        /// </summary>
        bool ReadNumStrapEntries(object args);
        bool ReadStrapPosition(object args);
        bool ReadStrapVolume(object args);

        /// <summary>
        /// The writers cover the units, correction, geometry, mode and strap settings.
        /// AverageInterval is read-only here.
        /// </summary>
        bool WriteVolumeUnits(object args);
        bool WriteDensityUnits(object args);
        bool WriteMassUnits(object args);
        bool WriteTempCorrectionMethod(object args);
        bool WriteAPIGravity(object args);
        bool WriteWorkingCapacity(object args);
        bool WriteTEC(object args);
        bool WriteDensity(object args);
        bool WriteReferenceTemp(object args);
        bool WriteSphereRadius(object args);
        bool WriteSphereOffset(object args);
        bool WriteCalcMode(object args);
        bool WriteNumStrapEntries(object args);
        bool WriteStrapPosition(object args);
        bool WriteStrapVolume(object args);
    }

}
