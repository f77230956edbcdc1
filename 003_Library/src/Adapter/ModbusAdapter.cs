/*
 * Reads and writes device registers with Modbus frames over a serial port, by default at 4800 baud
 * with no parity and a 200 ms timeout. IsSingleRegister decides, for each register, whether a
 * value is one 16-bit register or a 32-bit pair. That choice fixes both the request quantity and
 * the reply length ReadRegister accepts. Replies are classified by length and by the exception bit
 * 0x80 in the function byte. On an exception, the code in the third byte is returned cast to
 * ModbusStatus.
 */
using System.Linq;
using SerialPorts;
using Library;

namespace Protocol.Adapter
{
	public class ModbusAdapter : Base.BaseAdapter
	{
		public ModbusAdapter() { }

		public override bool OpenComm(string p)
		{
			port = new SerialComm(200);

			return port.Open(p, Enumerations.SerialBaudRate.BR4800, Parity.NONE);
		}

		public override bool OpenComm(string p, Enumerations.SerialBaudRate rate, SerialPorts.Parity parity)
		{
			port = new SerialComm(200);
			return port.Open(p, rate, parity);
		}

		public Enumerations.ModbusStatus ReadRegister(byte address, Enumerations.ModbusRegister reg, ref uint value)
		{
			ushort crc;
			byte[] frame, ret;
			Enumerations.ModbusStatus stat = Enumerations.ModbusStatus.MODBUS_ERR_NACK;

			// Cleared first so every failure path leaves value at 0.
			value = 0;

			frame = BuildReadFrame(address, reg);

			ret = port.SendData(frame, 8);

			if (ret == null)
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_NACK;
			}
			else if (ret.Length < 5)
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_BUSY;
			}
			else if ((ret[1] & 0x80) != 0)
			{
				stat = (Enumerations.ModbusStatus)ret[2];
			}
			else if (ret.Length == 7)
			{
				crc = Library.CRC.Calc16(ret.ToList(), ret.Length - 2, 0x00);

				if (crc == (ushort)(ret[5] << 8) + ret[6])
				{
					if ((ret[1] & 0x80) == 0x80)
					{
						stat = (Enumerations.ModbusStatus)ret[2];
					}
					else
					{
						value += ((uint)ret[3] << 8);
						value += ((uint)ret[4]);

						stat = Enumerations.ModbusStatus.MODBUS_ERR_NONE;
					}
				}
				else
				{
					stat = Enumerations.ModbusStatus.MODBUS_ERR_DATA_VALUE;
				}
			}
			else if (ret.Length == 9)
			{
				crc = Library.CRC.Calc16(ret.ToList(), ret.Length - 2, 0x00);

				if (crc == (ushort)(ret[7] << 8) + ret[8])
				{
					if ((ret[1] & 0x80) == 0x80)
					{
						stat = (Enumerations.ModbusStatus)ret[2];
					}
					else
					{
						value += ((uint)ret[3] << 24);
						value += ((uint)ret[4] << 16);
						value += ((uint)ret[5] << 8);
						value += ((uint)ret[6]);

						stat = Enumerations.ModbusStatus.MODBUS_ERR_NONE;
					}
				}
				else
				{
					stat = Enumerations.ModbusStatus.MODBUS_ERR_DATA_VALUE;
				}
			}
			else
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_DATA_VALUE;
			}

			return stat;
		}

		public Enumerations.ModbusStatus WriteRegister(byte address, Enumerations.ModbusRegister reg, ref uint value)
		{
			byte[] frame, resp;
			Enumerations.ModbusStatus stat = Enumerations.ModbusStatus.MODBUS_ERR_NACK;

			frame = BuildWriteFrame(address, reg, value);

			resp = port.SendData(frame, 5);

			// The 200 ms pause follows every write, whatever the reply.
			System.Threading.Thread.Sleep(200);

			if (resp == null)
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_NACK;
			}
			else if (resp.Length < 5)
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_BUSY;
			}
			else if ((resp[1] & 0x80) != 0)
			{
				stat = (Enumerations.ModbusStatus)resp[2];
			}
			else
			{
				stat = Enumerations.ModbusStatus.MODBUS_ERR_NONE;
			}

			return stat;
		}

		private byte[] BuildReadFrame(byte address, Enumerations.ModbusRegister reg)
		{
			ushort crc;
			int idx = 0;
			byte[] frame = new byte[8];

			frame[idx++] = address;
			frame[idx++] = (byte)Enumerations.ModbusCommand.READ_HOLDING_REG;
			frame[idx++] = (byte)((ushort)reg >> 8);
			frame[idx++] = (byte)((ushort)reg);

			frame[idx++] = 0x00;
			// The quantity field is 0x0001 for single registers and 0x0002 for 32-bit pairs; the
			// CRC covers the first six bytes and is stored high byte first.
			frame[idx++] = (byte)(IsSingleRegister(reg) ? 0x01 : 0x02);

			crc = Library.CRC.Calc16(frame.ToList(), frame.Length - 2, 0x00);

			frame[idx++] = (byte)(crc >> 8);
			frame[idx++] = (byte)(crc);

			return frame;
		}

		private byte[] BuildWriteFrame(byte address, Enumerations.ModbusRegister reg, uint value)
		{
			int idx = 0;

			ushort crc;

			byte[] frame;

			if (IsSingleRegister(reg))
			{
				frame = new byte[8];

				frame[idx++] = address;
				frame[idx++] = (byte)Enumerations.ModbusCommand.WRITE_SINGLE_REG;

				frame[idx++] = (byte)((ushort)reg >> 8);
				frame[idx++] = (byte)((ushort)reg);

				// Single registers carry only the low 16 bits of value, so 0x12345678 would be
				// sent as 56 78.
				frame[idx++] = (byte)(value >> 8);
				frame[idx++] = (byte)(value);
			}
			else
			{
				frame = new byte[13];

				frame[idx++] = address;
				frame[idx++] = (byte)Enumerations.ModbusCommand.WRITE_MULT_REG;

				frame[idx++] = (byte)((ushort)reg >> 8);
				frame[idx++] = (byte)((ushort)reg);

				// Quantity 2 and byte count 4, then the four value bytes most significant first,
				// so 0x12345678 goes out as 12 34 56 78.
				frame[idx++] = 0x00;
				frame[idx++] = 0x02;
				frame[idx++] = 0x04;

				frame[idx++] = (byte)(value >> 24);
				frame[idx++] = (byte)(value >> 16);
				frame[idx++] = (byte)(value >> 8);
				frame[idx++] = (byte)(value);
			}

			// Length - 2 excludes the two CRC slots, so the same call serves both the 8-byte and
			// the 13-byte frame.
			crc = Library.CRC.Calc16(frame.ToList(), frame.Length - 2, 0x00);

			frame[idx++] = (byte)(crc >> 8);
			frame[idx++] = (byte)(crc);

			return frame;
		}

		private bool IsSingleRegister(Enumerations.ModbusRegister reg)
		{
			// Registers not named in either group also fall through with false and are treated as
			// 32-bit pairs.
			bool ret = false;

			switch (reg)
			{
				case Enumerations.ModbusRegister.REG_VCF_CALC_ERROR:
				case Enumerations.ModbusRegister.REG_VOLUME_CALC_ERROR:
				case Enumerations.ModbusRegister.REG_DEVICE_ADDRESS:
				case Enumerations.ModbusRegister.REG_EEPROM_RESET:
				case Enumerations.ModbusRegister.REG_REBOOT:
				case Enumerations.ModbusRegister.REG_DIGITAL_TEST:
				case Enumerations.ModbusRegister.REG_BACKUP:
				case Enumerations.ModbusRegister.REG_DUP_VCF_CALC_ERROR:
				case Enumerations.ModbusRegister.REG_DUP_VOLUME_CALC_ERROR:
				case Enumerations.ModbusRegister.REG_END_FACTORY_PROGRAM:

				case Enumerations.ModbusRegister.REG_RESET_TO_DDA_GAUGE:
				case Enumerations.ModbusRegister.REG_SET_BAUD_RATE:
				case Enumerations.ModbusRegister.REG_MAGNET_BLANKING_WINDOW:
				case Enumerations.ModbusRegister.REG_SET_MAGNET_BLANKING_REFERNCE:
				case Enumerations.ModbusRegister.REG_FACTORYMONITOR:
				case Enumerations.ModbusRegister.REG_PEAK_DETECT_LEVEL_0:
				case Enumerations.ModbusRegister.REG_PEAK_DETECT_LEVEL_1:
				case Enumerations.ModbusRegister.REG_PEAK_DETECT_LEVEL_2:
				case Enumerations.ModbusRegister.REG_PEAK_DETECT_LEVEL_3:

				case Enumerations.ModbusRegister.REG_KEY_MASK:
				case Enumerations.ModbusRegister.REG_THRESHOLD_PERCENTAGE:
				case Enumerations.ModbusRegister.REG_TEMP_I2C_DELAY:
				case Enumerations.ModbusRegister.REG_TEMP_SUBMERGED_BAND:
				case Enumerations.ModbusRegister.REG_SCREEN_DELAY:
				case Enumerations.ModbusRegister.REG_CURRENT_READBACK:
				case Enumerations.ModbusRegister.REG_3V3_SUPPLY_READBACK:
				case Enumerations.ModbusRegister.REG_2V5_SUPPLY_READBACK:
				case Enumerations.ModbusRegister.REG_READ_DAC1:
				case Enumerations.ModbusRegister.REG_READ_DAC2:

					ret = true;
					break;

				case Enumerations.ModbusRegister.REG_RESET_DIGITAL_THERMOMETERS:
				case Enumerations.ModbusRegister.REG_NUM_TEMP_AVERAGES_HIGH:
				case Enumerations.ModbusRegister.REG_NUM_TEMP_AVERAGES_LOW:
				case Enumerations.ModbusRegister.REG_PARAM_FLAGS:
				case Enumerations.ModbusRegister.REG_MAXIMUM_REPORTABLE_MAGNET_DELTA_HIGH:
				case Enumerations.ModbusRegister.REG_MAXIMUM_REPORTABLE_MAGNET_DELTA_LOW:
				case Enumerations.ModbusRegister.REG_EEPROM_INTEGRITY_CHECK:
				case Enumerations.ModbusRegister.REG_FAULT_FLAGS_HIGH:
				case Enumerations.ModbusRegister.REG_FAULT_FLAGS_LOW:
					ret = false;
					break;
			}

			return ret;
		}
	}
}
