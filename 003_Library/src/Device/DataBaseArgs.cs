/*
 * Plain data holder pairing a data field with its status, time and value.
 */
namespace Protocol.Device {
    using Protocol.Enumerations;

    public class DataBaseArgs {
        public Protocol.Enumerations.DataField field;
        public Protocol.Enumerations.DataStatus status;
        public uint time;
        public uint value;
    }
}
