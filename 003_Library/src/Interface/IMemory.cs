/*
 * Memory commands: backup, restore, default, reboot, CRC and gauge type writes, each returning a
 * bool.
 */
namespace Protocol.Interface
{
    public interface IMemory
    {
        bool WriteBackup(object args);
        bool WriteCRC(object args);
        bool WriteDefault(object args);
        bool WriteReboot(object args);
        bool WriteRestore(object args);
        bool WriteGaugeType(object args);
    }
}
