/*
 * Builds request frames of preamble bytes, addressing, command, count, data and an XOR check. It
 * sends them over a 1200 baud odd-parity port with RTS toggling and parses the reply with a
 * byte-by-byte state machine. Both send methods pass the reply to ValidateFrame. On success
 * payload is replaced by the extracted data; on a failed check it receives the raw reply. With no
 * reply at all payload is left as it was and BUSY is returned.
 */
using System.Linq;
using SerialPorts;
using Protocol.Interface;
using Protocol.Enumerations;
using Protocol.Adapter.Base;

namespace Protocol.Adapter
{
	public class HartAdapter : BaseAdapter
	{
		private const double Timeout = 500;


		public HartAdapter() { }

		public override bool OpenComm(string p)
		{
			port = new SerialComm(Timeout);

			port.EnableRTSToggle(true);

			return port.Open(p, SerialBaudRate.BR1200, Parity.ODD);
		}

		public override bool OpenComm(string p, SerialBaudRate rate, SerialPorts.Parity parity)
		{
			port = new SerialComm(Timeout);

			port.EnableRTSToggle(true);

			return port.Open(p, rate, parity);
		}

		public HartResponse SendCommand0(ref byte[] payload, byte address, uint resp)
		{
			HartResponse hartReply;
			byte[] ret;
			byte[] frame = new byte[10] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x02, 0x00 , 0x00, 0x00, 0x00 };

			// Short-address frame for command 0: byte 6 is 0x80 plus the address. For addresses
			// below 0x80 the check 0x82 ^ address equals 0x02 ^ byte 6; address 3 gives 0x83 and
			// check 0x81.
			frame[6] = (byte)(0x80 + address);

			frame[9] = (byte)(0x82 ^ address);

			ret = port.SendData(frame, resp);

			if (null != ret)
			{
				hartReply = ValidateFrame(ref ret);

				payload = ret;
			}
			else
			{
				hartReply = HartResponse.BUSY;
			}

			return hartReply;
		}

		public HartResponse SendCommand(ushort preambles, uint did, uint uid, HartCommand reg, ref byte[] payload, uint resp)
		{
			uint idx = 0;
			HartResponse hartReply;
			byte[] ret;
			byte[] frame = new byte[ preambles + 9 +payload.Length];

			while (idx < preambles)
				frame[idx++] = 0xFF;

			// Only the low 24 bits of did and uid are sent, most significant first, directly after
			// the preambles.
			frame[idx++] = (byte)(did >> 16);

			frame[idx++] = (byte)(did >> 8);

			frame[idx++] = (byte)(did >> 0);

			frame[idx++] = (byte)(uid >> 16);

			frame[idx++] = (byte)(uid >> 8);

			frame[idx++] = (byte)(uid >> 0);

			frame[idx++] = (byte)reg;

			frame[idx++] = (byte)(payload.Length);

			foreach (byte b in payload)
				frame[idx++] = b;

			// The checksum XORs from the first byte after the preambles up to, but not including,
			// this last slot.
			frame[idx++] = CalcCheckSum(preambles, (ushort)(frame.Length - 1), frame);

			ret = port.SendData(frame, resp);

			if (null != ret)
			{
				hartReply = ValidateFrame(ref ret);

				payload = ret;
			}
			else
			{
				hartReply = HartResponse.BUSY;
			}

			return hartReply;
		}

		private byte CalcCheckSum(ushort start, ushort end, byte[] frame)
		{
			byte ret = 0x00;

			for (int i = start; i < end; i++)
				ret = (byte)(ret ^ frame[i]);

			return ret;
		}

		private HartResponse ValidateFrame(ref byte[] frame)
		{
			HartResponse hartRet= HartResponse.BUSY;
			HartState state = HartState.Delimiter;

			short AddressByte = -1;

			short CheckByte = -1;

			short ByteCount = 0;

			short Preambles = 0;

			int i;

			byte Check;

			// At least three 0xFF bytes must be seen before a delimiter is looked for; 0x86 means
			// five address bytes follow, 0x06 means one. Only the CheckByte case breaks out of the
			// switch, so CheckByte is recorded only at the check byte's index.
			for (i = 0; i < frame.Length; i++)
			{
				switch (state)
				{
					case HartState.Delimiter:
						if (0xFF == frame[i])
						{
							if (++Preambles > 2)
							{
								state = HartState.Address;
							}
						}
						continue;

					case HartState.Address:
						if (0x86 == frame[i])
						{
							state = HartState.LongExpansionBytes;

							AddressByte = (short)i;
						}
						else if (0x06 == frame[i])
						{
							state = HartState.ShortExpansionBytes;

							AddressByte = (short)i;
						}
						continue;

					case HartState.ShortExpansionBytes:
						state = HartState.Command;
						continue;

					case HartState.LongExpansionBytes:
						if ((i - AddressByte) > 4)
						{
							state = HartState.Command;
						}
						continue;

					case HartState.Command:
						state = HartState.ByteCount;
						continue;

					case HartState.ByteCount:
						state = HartState.Data;

						ByteCount = (short)i;
						continue;

					case HartState.Data:
						// With the count byte at index 10 holding 5, data occupies indices 11 to
						// 15 and the check byte is at 16.
						if (i > (ByteCount + frame[ByteCount] - 1))
						{
							state = HartState.CheckByte;
						}
						continue;

					case HartState.CheckByte:
						state = HartState.Done;
						break;

					default:
						continue;
				}

				CheckByte = (short)i;
			}

			if (AddressByte > -1)
			{
				if (CheckByte > AddressByte)
				{
					Check = CalcCheckSum((ushort)AddressByte, (ushort)CheckByte, frame);

					if ((Check == frame[CheckByte]) && ((ByteCount + frame[ByteCount]) < frame.Length))
					{
						// Skips the two bytes after the count and keeps the remaining count - 2
						// data bytes; in the example above that is indices 13 to 15.
						frame = frame.ToList().GetRange(ByteCount + 3, frame[ByteCount] - 2).ToArray();

						hartRet = HartResponse.SUCCESS;
					}
				}

			}

			return hartRet;
		}
	}
}
