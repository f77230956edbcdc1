/*
 * Runs each protocol adapter against a simulated gauge on a serial line and checks the values,
 * statuses and delimiters it gives back. GaugeLine builds the gauge for one protocol and opens the
 * adapter on the gauge's port name. On disposal it closes the adapter before disposing of the
 * gauge. xUnit makes one such line per test class through IClassFixture and passes it to the
 * class's constructor, so all tests of a class talk to the same gauge. Whatever a test sets on the
 * gauge, such as Corrupt, Registers or Data, is still there for the tests of that class that run
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Gauge;
using Library;
using Protocol.Adapter;
using Protocol.Adapter.Base;
using Protocol.Enumerations;
using Xunit;

namespace Tests
{
    // A simulated gauge and an adapter opened on its serial line, shared by the tests of one class.
    public abstract class GaugeLine<T> : IDisposable where T : BaseAdapter, new()
    {
        /// <summary>
        /// Public so a test can set what the gauge answers with (registers, data, version,
        /// password) and inspect what was written to it, such as Flash.
        /// </summary>
        public readonly SimulatedGauge Gauge;
        /// <summary>
        /// Created through the new() constraint, so every adapter type used here needs a public
        /// parameterless constructor.
        /// </summary>
        public readonly T Adapter = new T();

        protected GaugeLine(ProtocolType protocol)
        {
            Gauge = new SimulatedGauge(protocol);
            // A false from OpenComm fails the fixture's construction, and with it every test of
            // the class that uses this line.
            Assert.True(Adapter.OpenComm(Gauge.PortName));
        }

        public void Dispose()
        {
            // The adapter's port is closed first, while the gauge's end of the line still exists.
            Adapter.CloseComm();
            Gauge.Dispose();
        }
    }

    /// <summary>
    /// One fixture type per protocol, so each test class gets its own simulated gauge speaking that
    /// protocol.
    /// </summary>
    public class ModbusLine : GaugeLine<ModbusAdapter> { public ModbusLine() : base(ProtocolType.Modbus) { } }
    public class DDALine : GaugeLine<DDAAdapter> { public DDALine() : base(ProtocolType.DDA) { } }
    public class HartLine : GaugeLine<HartAdapter> { public HartLine() : base(ProtocolType.HART) { } }
    public class BootLine : GaugeLine<BootAdapter> { public BootLine() : base(ProtocolType.Boot) { } }

    public class ModbusAdapterTests : IClassFixture<ModbusLine>
    {
        private readonly SimulatedGauge gauge;
        private readonly ModbusAdapter modbus;

        public ModbusAdapterTests(ModbusLine line) { gauge = line.Gauge; modbus = line.Adapter; }

        [Fact]
        public void CrcOfAKnownFrameGoesLowByteFirst()
        {
            // The list carries two zero bytes after the six message bytes. The well-known check of
            // 01 03 00 00 00 01 is 0x0A84, sent on the line as 0x84 then 0x0A, so the expected
            // value holds the check's low byte in its high half.
            Assert.Equal((ushort)0x840A, CRC.Calc16(new List<byte> { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0, 0 }, 6, 0x00));
        }

        [Fact]
        public void ReadsAndWritesSixteenAndThirtyTwoBitRegisters()
        {
            uint value = 0;
            // The two registers form one 32-bit value, high word first: 0x0001 << 16 | 0xE240 =
            // 0x1E240 = 123456, which a read starting at the high register gives back.
            gauge.Registers[(int)ModbusRegister.REG_PRODUCT_HIGH] = 0x0001;
            gauge.Registers[(int)ModbusRegister.REG_PRODUCT_LOW] = 0xE240;
            Assert.Equal(ModbusStatus.MODBUS_ERR_NONE, modbus.ReadRegister(1, ModbusRegister.REG_PRODUCT_HIGH, ref value));
            Assert.Equal(123456u, value);

            value = 7;      // function 6, read back in a 7-byte reply
            Assert.Equal(ModbusStatus.MODBUS_ERR_NONE, modbus.WriteRegister(1, ModbusRegister.REG_DEVICE_ADDRESS, ref value));
            value = 0;
            // Reading back through the adapter shows that the write reached the gauge's register,
            // not only that the write's reply was accepted.
            Assert.Equal(ModbusStatus.MODBUS_ERR_NONE, modbus.ReadRegister(1, ModbusRegister.REG_DEVICE_ADDRESS, ref value));
            Assert.Equal(7u, value);

            value = 0x12345678;     // function 16, read back in a 9-byte reply
            Assert.Equal(ModbusStatus.MODBUS_ERR_NONE, modbus.WriteRegister(1, ModbusRegister.REG_MEASURING_LENGTH_HIGH, ref value));
            value = 0;
            Assert.Equal(ModbusStatus.MODBUS_ERR_NONE, modbus.ReadRegister(1, ModbusRegister.REG_MEASURING_LENGTH_HIGH, ref value));
            Assert.Equal(0x12345678u, value);
        }

        [Fact]
        public void ExceptionBadCrcAndNoReply()
        {
            uint value = 0;
            // 62 is cast because it names no register, and asking for it gives
            // MODBUS_ERR_DATA_ADDRESS.
            Assert.Equal(ModbusStatus.MODBUS_ERR_DATA_ADDRESS, modbus.ReadRegister(1, (ModbusRegister)62, ref value));

            // With Corrupt set, the reply's check bytes no longer match, and the adapter reports
            // that as MODBUS_ERR_DATA_VALUE. The flag stays set on the shared gauge.
            gauge.Corrupt = true;
            Assert.Equal(ModbusStatus.MODBUS_ERR_DATA_VALUE, modbus.ReadRegister(1, ModbusRegister.REG_DEVICE_ADDRESS, ref value));

            // Slave 2 gets no reply, and the adapter reports that as MODBUS_ERR_NACK.
            Assert.Equal(ModbusStatus.MODBUS_ERR_NACK, modbus.ReadRegister(2, ModbusRegister.REG_DEVICE_ADDRESS, ref value));
        }
    }

    public class HartAdapterTests : IClassFixture<HartLine>
    {
        private readonly SimulatedGauge gauge;
        private readonly HartAdapter hart;

        public HartAdapterTests(HartLine line) { gauge = line.Gauge; hart = line.Adapter; }

        [Fact]
        public void Command0GivesTheIdentityThatLongFramesAddress()
        {
            // Bytes 9 to 11 (0x12 0x34 0x56) are the device id that the long frames below must
            // carry.
            byte[] identity = { 254, 0x34, 0xEF, 5, 5, 1, 3, 0x08, 0, 0x12, 0x34, 0x56, 5, 3, 0, 0, 0, 0, 0, 0, 0, 0 };
            gauge.Data[0] = identity;
            gauge.Address = 2;          // the check byte is an XOR: a sum would differ at address 2
            byte[] payload = new byte[0];
            // On SUCCESS, SendCommand0 replaces payload with the reply's data bytes, here the
            // whole identity set on the gauge.
            Assert.Equal(HartResponse.SUCCESS, hart.SendCommand0(ref payload, 2, 500));
            Assert.Equal(identity, payload);
            // uid = 0x12 << 16 | 0x34 << 8 | 0x56 = 0x123456.
            uint uid = (uint)(payload[9] << 16 | payload[10] << 8 | payload[11]);

            byte[] config = { 1, 2, 3, 4, 9 };
            payload = config;
            // The write sends config as the command's data. The read after it must give the same
            // five bytes back from the gauge.
            Assert.Equal(HartResponse.SUCCESS, hart.SendCommand(5, 0x82F4EF, uid, HartCommand.WRITE_ADD_CONFIG, ref payload, 500));
            payload = new byte[0];
            Assert.Equal(HartResponse.SUCCESS, hart.SendCommand(5, 0x82F4EF, uid, HartCommand.READ_ADD_CONFIG, ref payload, 500));
            Assert.Equal(config, payload);

            payload = new byte[0];      // another device's id: no reply
            // A missing reply is reported as BUSY rather than as a status of its own.
            Assert.Equal(HartResponse.BUSY, hart.SendCommand(5, 0x82F4EF, uid + 1, HartCommand.READ_ADD_CONFIG, ref payload, 500));
        }
    }

    public class DDAAdapterTests : IClassFixture<DDALine>
    {
        private readonly SimulatedGauge gauge;
        private readonly DDAAdapter dda;

        public DDAAdapterTests(DDALine line) { gauge = line.Gauge; dda = line.Adapter; }

        [Fact]
        public void ReadsAndWritesInThreeSteps()
        {
            // Data is keyed by the register's number, and the gauge answers a read of that
            // register with these ASCII bytes.
            gauge.Data[(int)DDARegister.CMD_GET_GAUGE_TYPE] = Encoding.ASCII.GetBytes("2");
            Assert.Equal("2", Encoding.ASCII.GetString(dda.ReadRegister(1, DDARegister.CMD_GET_GAUGE_TYPE, 3)));

            byte[] data = Encoding.ASCII.GetBytes("5");
            // Writing through the SET register changes what the GET register reads back, which the
            // second read checks.
            Assert.Equal(DDAStatus.DDA_ERR_NONE, dda.WriteRegister(1, DDARegister.CMD_SET_GAUGE_TYPE, 2, ref data));
            Assert.Equal("5", Encoding.ASCII.GetString(dda.ReadRegister(1, DDARegister.CMD_GET_GAUGE_TYPE, 3)));
        }

        [Fact]
        public void WriteWhoseEchoIsWrongFails()
        {
            byte[] data = Encoding.ASCII.GetBytes("5");
            // Corrupt makes the gauge's echo of the written value differ, and the adapter reports
            // a mismatched echo as DDA_ERR_NACK.
            gauge.Corrupt = true;
            Assert.Equal(DDAStatus.DDA_ERR_NACK, dda.WriteRegister(1, DDARegister.CMD_SET_GAUGE_TYPE, 2, ref data));
        }
    }

    public class BootAdapterTests : IClassFixture<BootLine>
    {
        private readonly SimulatedGauge gauge;
        private readonly BootAdapter boot;

        public BootAdapterTests(BootLine line) { gauge = line.Gauge; boot = line.Adapter; }

        [Fact]
        public void AcknowledgesGivesVersionTakesPasswordWritesAndErases()
        {
            // Version and Password set what the gauge reports and which password it accepts.
            gauge.Version = 0x31;
            gauge.Password = 0x2153544D;
            byte version = 0;
            Assert.Equal(BootDelimiter.ACK, boot.GetAck());
            Assert.Equal(BootDelimiter.ACK, boot.GetVersion(ref version));
            Assert.Equal(0x31, version);
            // A password other than gauge.Password gets NACK, and the matching one gets ACK.
            Assert.Equal(BootDelimiter.NACK, boot.SetPassword(0x12345678));
            Assert.Equal(BootDelimiter.ACK, boot.SetPassword(0x2153544D));

            // Flash is keyed by address, one byte per key, so three bytes written at 0x08005000
            // land at 0x08005000 to 0x08005002.
            Assert.Equal(BootDelimiter.ACK, boot.SetData(0x08005000, new byte[] { 0xDE, 0xAD, 0xBE }));
            Assert.Equal(new byte[] { 0xDE, 0xAD, 0xBE }, Enumerable.Range(0, 3).Select(i => gauge.Flash[0x08005000 + (uint)i]));

            // A global erase leaves Flash with no entries at all.
            Assert.Equal(BootDelimiter.ACK, boot.SetEraseGlobal());
            Assert.Empty(gauge.Flash);
        }
    }
}
