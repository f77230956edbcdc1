/*
 * Status codes for Modbus replies. Values 1 to 7 follow the standard Modbus exception codes, and
 * the last two lie outside them.
 */
namespace Protocol.Enumerations
{
    public enum ModbusStatus
    {
        MODBUS_ERR_NONE = 0x00,
        MODBUS_ERR_FUNCTION = 0x01,
        MODBUS_ERR_DATA_ADDRESS = 0x02,
        MODBUS_ERR_DATA_VALUE = 0x03,
        MODBUS_ERR_BUSY = 0x06,
        MODBUS_ERR_NACK = 0x07,
        MODBUS_ERR_INCOMPLETE = 0xfe,
        MODBUS_ERR_CRC = 0xff
    }
}
