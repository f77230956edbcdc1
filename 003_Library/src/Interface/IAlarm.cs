/*
 * Alarm limits: ReadAlarms plus a read and a write for the high and low limits of product,
 * interface, roof and temperature. Each method takes an untyped argument and returns a bool.
 */
namespace Protocol.Interface
{
    public interface IAlarm
    {
        bool ReadAlarms(object args);
        bool ReadProductHigh(object args);
        bool ReadProductLow(object args);
        bool ReadInterfaceHigh(object args);
        bool ReadInterfaceLow(object args);
        bool ReadRoofHigh(object args);
        bool ReadRoofLow(object args);
        bool ReadTemperatureHigh(object args);
        bool ReadTemperatureLow(object args);
        /// <summary>
        /// The writers mirror the eight limit readers above, one per limit.
        /// </summary>
        bool WriteProductHigh(object args);
        bool WriteProductLow(object args);
        bool WriteInterfaceHigh(object args);
        bool WriteInterfaceLow(object args);
        bool WriteRoofHigh(object args);
        bool WriteRoofLow(object args);
        bool WriteTemperatureHigh(object args);
        bool WriteTemperatureLow(object args);
    }

}
