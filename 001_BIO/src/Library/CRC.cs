using System.Collections.Generic;

namespace Library
{
    public static class CRC
    {
        // Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) over 'length' bytes of data from 'start'.
        // Returned with its low byte in the high half, so that the caller, which puts the high half
        // first, sends the low byte first as Modbus RTU does.
        public static ushort Calc16(List<byte> data, int length, int start)
        {
            ushort crc = 0xFFFF;

            for (int i = start; i < start + length; i++)
            {
                crc ^= data[i];

                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
            }

            return (ushort)((crc << 8) | (crc >> 8));
        }
    }
}
