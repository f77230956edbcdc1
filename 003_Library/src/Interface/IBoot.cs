/*
 * Bootloader operations: erase application or page, ping, read version, write data and password,
 * each returning a bool.
 */
namespace Protocol.Interface
{
    public interface IBoot
    {
        bool EraseApplication(object args);
        bool ErasePage(object args);
        bool Ping(object args);
        bool ReadVersion(object args);
        bool WriteData(object args);
        bool WritePassword(object args);
    }
}
