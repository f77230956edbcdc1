/*
 * Serial baud rates. Each value equals its speed in bits per second, so casting to int yields the
 * rate.
 */
namespace Protocol.Enumerations
{
    public enum SerialBaudRate
    {
        BR1200 = 1200,
        BR4800 = 4800,
        BR9600 = 9600,
        BR19200 = 19200,
        BR38400 = 38400,
        BR57600 = 57600,
        BR115200 = 115200,
        BR230400 = 230400,
        BR460800 = 460800,
        BR921600 = 921600
    }
}
