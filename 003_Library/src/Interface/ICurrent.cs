/*
 * Current loop access: two loop readers, DVAssignments, and trim points and damping for product,
 * interface and temperature. Each method takes an untyped argument and returns a bool.
 */
namespace Protocol.Interface
{
    public interface ICurrent
    {
        bool ReadLoop1(object args);
        bool ReadLoop2(object args);
        bool ReadDVAssignments(object args);
        bool ReadProductTrimPoints(object args);
        bool ReadInterfaceTrimPoints(object args);
        bool ReadTemperatureTrimPoints(object args);
        bool ReadProductDamping(object args);
        bool ReadInterfaceDamping(object args);
        bool ReadTemperatureDamping(object args);
        
        bool WriteDVAssignments(object args);
        /// <summary>
        /// Trim points are written as separate zero and span calls for each quantity but read back
        /// through one method per quantity.
        /// </summary>
        bool WriteProductZero(object args);
        bool WriteProductSpan(object args);
        bool WriteInterfaceZero(object args);
        bool WriteInterfaceSpan(object args);
        bool WriteTemperatureZero(object args);
        bool WriteTemperatureSpan(object args);
        bool WriteProductDamping(object args);
        bool WriteInterfaceDamping(object args);
        bool WriteTemperatureDamping(object args);
    }
}
