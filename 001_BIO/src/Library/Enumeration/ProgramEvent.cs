/*
 * Lists the jobs as single reads and writes per settings group, reads and writes of all groups,
 * protocol type changes and memory actions.
 */
namespace Library.Enumeration
{
    /// <summary>
    /// Device jobs the program queues for the EventManager
    /// </summary>
    public enum ProgramEvent
    {
        /// <summary>
        /// No explicit values: members number from 0 in declaration order, so inserting one
        /// renumbers all that follow.
        /// </summary>
        REQ_READ_ANALOG,
        REQ_READ_CONFIG,
        REQ_READ_LEVEL,
        REQ_READ_SIGNAL,
        REQ_READ_TEMP,
        REQ_READ_VOLUME,
        AppProgReadVolumeNoCalc,
        REQ_WRITE_ANALOG,
        REQ_WRITE_CONFIG,
        REQ_WRITE_LEVEL,
        REQ_WRITE_SIGNAL,
        REQ_WRITE_TEMP,
        REQ_WRITE_VOLUME,
        AppProgWriteVolumeNoCalc,
        REQ_READ_ALL,
        REQ_WRITE_ALL,
        SET_TYPE_MODBUS,
        SET_TYPE_DDA,
        SET_TYPE_USTD,
        SET_DEFAULT,
        SAVE_FACTORY_VALUES,
        SET_FACTORY_VALUES,
        SET_CRC,
        RESET
    }
}
