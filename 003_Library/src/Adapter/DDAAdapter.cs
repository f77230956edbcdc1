/*
 * Drives a register protocol over a serial port, by default at 4800 baud with even parity. A read
 * sends the device address and register and returns the bytes framed by STX and ETX in the reply.
 * A write is a three-step exchange: command, then an SOH/EOT data frame, then ENQ. Each step runs
 * only when the previous one returned DDA_ERR_NONE, so the first failing step's status is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol.Adapter.Base;
using Protocol.Interface;
using Protocol.Enumerations;
using SerialPorts;

namespace Protocol.Adapter
{
	public class DDAAdapter : BaseAdapter
	{
		private const double Timeout = 700;

		public DDAAdapter() { }

		public override bool OpenComm(string p)
		{
			port = new SerialComm(Timeout);

			return port.Open(p, SerialBaudRate.BR4800, Parity.EVEN);
		}

		public override bool OpenComm(string p, SerialBaudRate rate, SerialPorts.Parity parity)
		{
			port = new SerialComm(Timeout);

			return port.Open(p, rate, parity);
		}

		#region Interface Inputs
		/// <summary>
		/// Returns null when nothing comes back or when the reply lacks an STX followed later by an
		/// ETX.
		/// </summary>
		public byte[] ReadRegister(byte address, DDARegister reg, uint resp)
		{
			byte[] frame;
			byte[] ret = null;

			frame = BuildReadFrame(address, reg);

			frame = port.SendData(frame, resp);

			if (null != frame)
				ret = GetReadData(frame);

			return ret;
		}

		public DDAStatus WriteRegister(byte address, DDARegister reg, uint resp, ref byte[] data)
		{
			DDAStatus stat = DDAStatus.DDA_ERR_NACK;

			stat = SendCommandWriteFrame(address, reg);

			if (DDAStatus.DDA_ERR_NONE == stat)
				stat = SendDataWriteFrame(data);

			if (DDAStatus.DDA_ERR_NONE == stat)
				stat = SendWriteCharacterFrame();

			return stat;
		}
		#endregion

		#region Read Register
		private byte[] BuildReadFrame(byte address, DDARegister reg)
		{
			int idx = 0;

			byte[] frame = new byte[2];

			frame[idx++] = address;
			frame[idx++] = (byte)reg;

			return frame;
		}
		#endregion

		#region Write Register
		private DDAStatus SendCommandWriteFrame(byte address, DDARegister reg)
		{
			DDAStatus stat = DDAStatus.DDA_ERR_NACK;

			byte[] frame = new byte[] { address, (byte)reg };

			frame = port.SendData(frame, 2);

			// The device must echo the register code as the second reply byte for the command to
			// count as accepted.
			if ((null != frame) && (frame.Length > 1) &&
				 (frame[1] == (byte)reg))
				stat = DDAStatus.DDA_ERR_NONE;

			return stat;
		}

		private DDAStatus SendDataWriteFrame(byte[] data)
		{
			int idx = 0;

			DDAStatus stat = DDAStatus.DDA_ERR_NACK;

			byte[] frame = new byte[data.Length + 2];

			frame[idx++] = (byte)DDADelimiters.SOH;

			foreach(byte b in data)
				frame[idx++] = b;

			frame[idx++] = (byte)DDADelimiters.EOT;

			frame = port.SendData(frame, 500);
			
			// Accepted when the reply is at least as long as the frame sent, SOH and EOT included.
			if ((null != frame) && (frame.Length >= (data.Length + 2)))
				stat = DDAStatus.DDA_ERR_NONE;

			return stat;
		}

		private DDAStatus SendWriteCharacterFrame()
		{
			DDAStatus stat = DDAStatus.DDA_ERR_NACK;

			byte[] frame = new byte[] { (byte)DDADelimiters.ENQ };

			frame = port.SendData(frame, 1);

			if ((null != frame) && (frame.Length > 0) && (frame[0] == (byte)DDADelimiters.ACK))
				stat = DDAStatus.DDA_ERR_NONE;

			return stat;
		}
		#endregion

		#region Decoding functions
		private DDAStatus DecodeGetConfigFlags(byte[] frame)
		{
			return DDAStatus.DDA_ERR_NACK;
		}

		private DDAStatus DecodeGetSWVersion(byte[] frame)
		{
			return DDAStatus.DDA_ERR_NACK;
		}
		#endregion
		
		private byte[] GetReadData(byte[] frame)
		{
			byte[] ret = null;

			List<byte> lst = frame.ToList();

			// IndexOf finds the first occurrence of each delimiter; a reply [addr, STX, 0x31,
			// 0x32, ETX] yields [0x31, 0x32], and adjacent STX ETX yields an empty array.
			int DataStart = lst.IndexOf((byte)DDADelimiters.STX);
			int DataStop = lst.IndexOf((byte)DDADelimiters.ETX);

			if ((DataStart != -1) && (DataStop != -1) && (DataStop > DataStart))
			{
				ret = lst.GetRange(DataStart + 1, DataStop - DataStart-1).ToArray();
			}

			return ret;
		}
	}
}
