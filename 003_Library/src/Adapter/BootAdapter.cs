/*
 * Speaks a byte-oriented boot protocol over a serial port opened with RTS. Each command method
 * builds a frame and sets the port timeout for that command. It then sends the frame through
 * SendData with the number of reply bytes expected. It returns ACK only when the reply is long
 * enough and its acknowledgement bytes match; anything else, including no reply, gives NACK.
 * Four-byte values are sent most significant byte first on a little-endian host, followed by an
 * XOR checksum from CalcChecksum. OpenComm must be called before any command, since every command
 * uses the port it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Protocol.Adapter.Base;
using Protocol.Enumerations;

#pragma warning disable 612, 618

namespace Protocol.Adapter
{
	public class BootAdapter : BaseAdapter
	{
		/// <summary>
		/// Timeout used when constructing the port and for the erase commands; each command sets
		/// its own timeout because the setting stays on the port between calls.
		/// </summary>
		private double LongTime = 5000;

		private double ShortTime = 40;

		public BootAdapter() { }

		public override bool OpenComm(string p)
		{
			port = new SerialComm(LongTime);

			return port.OpenWithRTS(p, SerialBaudRate.BR115200);
		}

		/// <summary>
		/// The parity argument is ignored; only the port name and rate reach OpenWithRTS.
		/// </summary>
		public override bool OpenComm(string p, SerialBaudRate rate, SerialPorts.Parity parity)
		{
			port = new SerialComm(LongTime);

			return port.OpenWithRTS(p, rate);
		}

		public BootDelimiter GetAck()
		{
			byte[] frame = new byte[1];

			BootDelimiter ret = BootDelimiter.NACK;

			frame[0] = (byte)BootCommand.CMD_BOOT_ACK;

			port.SetTimeout(ShortTime);

			frame = port.SendData(frame, 1);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 1)
			{
				ret = BootDelimiter.NACK;
			}
			else if ((byte)BootDelimiter.ACK == frame[0])
			{
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		/// <summary>
		/// Expects a 12-byte reply that starts and ends with ACK; the version is taken from the
		/// third byte, and version is left untouched on NACK.
		/// </summary>
		public BootDelimiter GetVersion(ref byte version)
		{
			byte[] frame = new byte[2];

			BootDelimiter ret = BootDelimiter.NACK;

			frame[0] = (byte)BootCommand.CMD_GET_COMMANDS;
			frame[1] = 0xFF;

			port.SetTimeout(ShortTime);

			frame = port.SendData(frame, 12);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 12)
			{
				ret = BootDelimiter.NACK;
			}
			else if (((byte)BootDelimiter.ACK != frame[0]) || ((byte)BootDelimiter.ACK != frame[11]))
			{
				ret = BootDelimiter.NACK;
			}
			else
			{
				version = frame[2];
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		public BootDelimiter SetData(uint address, byte[] data)
		{
			BootDelimiter ret = BootDelimiter.NACK;

			byte[] addr = BitConverter.GetBytes(address);

			uint idx = 0;

			// Frame size is the 7-byte header, one count byte, the data and a trailing checksum,
			// hence data.Length + 9.
			byte[] frame = new byte[data.Length + 9];

			frame[idx++] = (byte)BootCommand.CMD_SET_MEMORY;
			frame[idx++] = 0xCE;
			frame[idx++] = addr[3];
			frame[idx++] = addr[2];
			frame[idx++] = addr[1];
			frame[idx++] = addr[0];
			// The checksum is the XOR of the four address bytes, so byte order does not change it;
			// for address 0x08001000 it is 0x08 ^ 0x10 = 0x18.
			frame[idx++] = CalcChecksum(addr);

			List<byte> data_frame = data.ToList();

			// The count byte holds length minus one, so one byte spans 1 to 256 data bytes; the
			// data checksum covers this count byte too.
			data_frame.Insert(0, (byte)(data.Length - 1));

			data_frame.ForEach(b => frame[idx++] = b);

			frame[idx++] = CalcChecksum(data_frame.ToArray());

			port.SetTimeout(ShortTime);

			frame = port.SendData(frame, 3);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 3)
			{
				ret = BootDelimiter.NACK;
			}
			else if (((byte)BootDelimiter.ACK == frame[0]) && ((byte)BootDelimiter.ACK == frame[1]) && ((byte)BootDelimiter.ACK == frame[2]))
			{
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		public BootDelimiter SetErase(uint page)
		{
			byte[] frame = new byte[7];

			BootDelimiter ret = BootDelimiter.NACK;

			byte[] _page = BitConverter.GetBytes(page);

			frame[0] = (byte)BootCommand.CMD_SET_ERASE;
			frame[1] = 0xBB;
			frame[2] = _page[3];
			frame[3] = _page[2];
			frame[4] = _page[1];
			frame[5] = _page[0];
			frame[6] = CalcChecksum(_page);

			port.SetTimeout(LongTime);

			frame = port.SendData(frame, 2);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 2)
			{
				ret = BootDelimiter.NACK;
			}
			else if (((byte)BootDelimiter.ACK == frame[0]) && ((byte)BootDelimiter.ACK == frame[1]))
			{
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		public BootDelimiter SetEraseGlobal()
		{
			byte[] frame = new byte[5];

			BootDelimiter ret = BootDelimiter.NACK;

			frame[0] = (byte)BootCommand.CMD_SET_ERASE;
			frame[1] = 0xBB;
			frame[2] = 0xFF;
			frame[3] = 0xFF;
			frame[4] = 0x00;

			port.SetTimeout(LongTime);

			frame = port.SendData(frame, 2);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 2)
			{
				ret = BootDelimiter.NACK;
			}
			else if (((byte)BootDelimiter.ACK == frame[0]) && ((byte)BootDelimiter.ACK == frame[1]))
			{
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		public BootDelimiter SetPassword(uint password)
		{
			byte[] frame = new byte[7];

			BootDelimiter ret = BootDelimiter.NACK;

			byte[] _password = BitConverter.GetBytes(password);

			frame[0] = (byte)BootCommand.CMD_SET_PASSWORD;
			frame[1] = 0x5E;
			frame[2] = _password[3];
			frame[3] = _password[2];
			frame[4] = _password[1];
			frame[5] = _password[0];
			frame[6] = CalcChecksum(_password);

			port.SetTimeout(ShortTime);

			frame = port.SendData(frame, 2);

			if (frame == null)
			{
				ret = BootDelimiter.NACK;
			}
			else if (frame.Length < 2)
			{
				ret = BootDelimiter.NACK;
			}
			else if (((byte)BootDelimiter.ACK == frame[0]) && ((byte)BootDelimiter.ACK == frame[1]))
			{
				ret = BootDelimiter.ACK;
			}

			return ret;
		}

		private byte CalcChecksum(byte[] data)
		{
			byte ret = 0x00;

			// XOR of all bytes; an empty array yields 0x00.
			data.ToList().ForEach(b => ret ^= b);

			return ret;
		}
	}
}
