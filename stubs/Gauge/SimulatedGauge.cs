// Stands in for the liquid-level gauge at the far end of the serial line, for the tests: it opens a
// pseudo-terminal pair and on its master end answers the Modbus RTU, DDA, HART and boot-loader frames
// the adapters send, from the tables it holds (a value written is the value read back).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Library;
using Protocol.Enumerations;

namespace Gauge
{
    public sealed class SimulatedGauge : IDisposable
    {
        public byte Address = 1;                                    // Modbus slave, DDA and HART poll address
        public readonly ushort[] Registers = new ushort[0x10000];   // Modbus registers
        public readonly Dictionary<int, byte[]> Data = new();       // DDA register -> ascii; HART command -> data (0: identity)
        public readonly Dictionary<uint, byte> Flash = new();       // boot loader: flash memory
        public byte Version;                                        // boot loader: version
        public uint Password;                                       // boot loader: password
        public volatile bool Corrupt;                                       // the next reply goes out with its last byte inverted

        public string PortName { get; }

        private const int Gap = 5;                  // ms of silence that ends a frame
        private const uint FlashBase = 0x08000000, PageSize = 0x800;

        private readonly ProtocolType protocol;
        private readonly int master, slave;
        private readonly Thread thread;
        private volatile bool running = true;
        private int ddaRegister = -1;               // DDA write: register named by the echoed command frame
        private byte[] ddaData;                     // DDA write: data echoed, stored on ENQ

        public SimulatedGauge(ProtocolType protocol)
        {
            this.protocol = protocol;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            byte[] name = new byte[128];                // ptsname_r: this terminal's own buffer, not one every thread shares
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0 || ptsname_r(master, name, (nuint)name.Length) != 0)
                throw new InvalidOperationException("no pseudo-terminal");
            PortName = System.Text.Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            slave = open(PortName, O_RDWR | O_NOCTTY);  // held open: the line stays up between the adapter's opens
            byte[] tio = new byte[256];
            tcgetattr(slave, tio);
            cfmakeraw(tio);
            tcsetattr(slave, 0, tio);
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            running = false;
            thread.Join();
            close(slave);
            close(master);
        }

        private void Run()
        {
            byte[] buf = new byte[4096];
            List<byte> frame = new();
            PollFd[] fds = { new PollFd { fd = master, events = 1 } };

            while (running)
            {
                if (poll(fds, 1, frame.Count > 0 ? Gap : 50) > 0 && (fds[0].revents & 1) != 0)
                {
                    int n = (int)read(master, buf, buf.Length);
                    frame.AddRange(buf.Take(n));
                }
                else if (frame.Count > 0)
                {
                    byte[] reply;
                    try { reply = Answer(frame.ToArray()); }
                    catch (Exception) { reply = null; }     // a frame it cannot read gets no reply
                    frame.Clear();
                    if (reply == null)
                        continue;
                    if (Corrupt)
                    {
                        reply[^1] ^= 0xFF;
                        Corrupt = false;
                    }
                    write(master, reply, reply.Length);
                }
            }
        }

        private byte[] Answer(byte[] f) => protocol switch
        {
            ProtocolType.Modbus => Modbus(f),
            ProtocolType.DDA => Dda(f),
            ProtocolType.HART => Hart(f),
            ProtocolType.Boot => Boot(f),
            _ => null,
        };

        // Modbus RTU: 3 reads one register (two for a *_HIGH one), 6 writes one, 16 writes several.
        private byte[] Modbus(byte[] f)
        {
            if (f[0] != Address || CRC.Calc16(f.ToList(), f.Length - 2, 0) != (f[^2] << 8 | f[^1]))
                return null;                                        // another slave's, or damaged: no reply
            int reg = f[2] << 8 | f[3];
            List<byte> reply = new() { f[0], f[1] };
            if (!Enum.IsDefined((ModbusRegister)reg))
                reply = new() { f[0], (byte)(f[1] | 0x80), (byte)ModbusStatus.MODBUS_ERR_DATA_ADDRESS };
            else if (f[1] == (byte)ModbusCommand.READ_HOLDING_REG)
            {
                int count = ((ModbusRegister)reg).ToString().EndsWith("_HIGH") ? 2 : 1;
                reply.Add((byte)(2 * count));
                for (int r = reg; r < reg + count; r++)
                    reply.AddRange(new[] { (byte)(Registers[r] >> 8), (byte)Registers[r] });
            }
            else if (f[1] == (byte)ModbusCommand.WRITE_SINGLE_REG)
            {
                Registers[reg] = (ushort)(f[4] << 8 | f[5]);
                reply = f.Take(6).ToList();
            }
            else if (f[1] == (byte)ModbusCommand.WRITE_MULT_REG)
            {
                for (int i = 0; i < f[5]; i++)
                    Registers[reg + i] = (ushort)(f[7 + 2 * i] << 8 | f[8 + 2 * i]);
                reply = f.Take(6).ToList();
            }
            else
                reply = new() { f[0], (byte)(f[1] | 0x80), (byte)ModbusStatus.MODBUS_ERR_FUNCTION };
            ushort crc = CRC.Calc16(reply, reply.Count, 0);
            reply.AddRange(new[] { (byte)(crc >> 8), (byte)crc });
            return reply.ToArray();
        }

        // DDA: "addr reg" of a GET register -> STX ascii ETX; a SET register's write is
        // "addr reg" (echoed), SOH data EOT (echoed), ENQ -> ACK, and the data is then its GET register's.
        private byte[] Dda(byte[] f)
        {
            if (ddaRegister >= 0 && f[0] == (byte)DDADelimiters.SOH && f[^1] == (byte)DDADelimiters.EOT)
            {
                ddaData = f[1..^1];
                return f;
            }
            if (f.Length == 1 && f[0] == (byte)DDADelimiters.ENQ)
            {
                bool stored = ddaData != null;
                if (stored)
                    Data[ddaRegister] = ddaData;
                ddaRegister = -1;
                ddaData = null;
                return new[] { (byte)(stored ? DDADelimiters.ACK : DDADelimiters.NAK) };
            }
            if (f.Length != 2 || f[0] != Address)
                return null;
            string name = ((DDARegister)f[1]).ToString();
            if (name.Contains("_SET_"))
            {
                ddaRegister = Enum.TryParse(name.Replace("_SET_", "_GET_"), out DDARegister get) ? (byte)get : f[1];
                return f;
            }
            return Data.TryGetValue(f[1], out byte[] ascii)
                ? ascii.Prepend((byte)DDADelimiters.STX).Append((byte)DDADelimiters.ETX).ToArray() : null;
        }

        // HART: preambles, delimiter (0x02 short / 0x82 long), address (1 / 5 bytes), command, byte count,
        // data, XOR check. Short frames go to the poll address; long ones to the device id that command 0
        // gives (its data bytes 9..11). A WRITE_ command's data becomes its READ_ command's.
        private byte[] Hart(byte[] f)
        {
            int d = Array.FindIndex(f, b => b != 0xFF);
            int c = d + (f[d] == 0x82 ? 6 : 2);
            if (f.Length != c + 3 + f[c + 1] || Xor(f[d..^1]) != f[^1])
                return null;
            byte[] address = f[(d + 1)..c], data = f[(c + 2)..^1];
            byte cmd = f[c], code = 0;
            bool mine = address.Length == 1 ? (address[0] & 0x3F) == Address
                : Data.TryGetValue(0, out byte[] id) && address[2..].SequenceEqual(id[9..12]);
            if (!mine)
                return null;
            string name = ((HartCommand)cmd).ToString();
            if (name.StartsWith("WRITE_"))
                Data[Enum.TryParse("READ_" + name[6..], out HartCommand read) ? (int)read : cmd] = data;
            else if (!Data.TryGetValue(cmd, out data))
            {
                data = new byte[0];
                code = 64;                                          // command not implemented
            }
            List<byte> reply = Enumerable.Repeat((byte)0xFF, 5).ToList();
            reply.Add((byte)(f[d] | 0x04));
            reply.AddRange(address);
            reply.AddRange(new byte[] { cmd, (byte)(data.Length + 2), code, 0 });
            reply.AddRange(data);
            reply.Add(Xor(reply.Skip(5)));
            return reply.ToArray();
        }

        // Boot loader: 0x7F -> ACK; get commands (version); write memory; erase (0xFF: all, else a
        // 2 KiB page from the flash base); password. Each step of a command is acknowledged.
        private byte[] Boot(byte[] f)
        {
            const byte ACK = (byte)BootDelimiter.ACK, NACK = (byte)BootDelimiter.NACK;
            switch ((BootCommand)f[0])
            {
                case BootCommand.CMD_BOOT_ACK:
                    return new[] { ACK };
                case BootCommand.CMD_GET_COMMANDS:
                    byte[] cmds = Enum.GetValues<BootCommand>().Where(b => b != BootCommand.CMD_BOOT_ACK).Select(b => (byte)b).ToArray();
                    return new[] { ACK, (byte)cmds.Length, Version }.Concat(cmds).Append(ACK).ToArray();
                case BootCommand.CMD_SET_MEMORY:
                    if (Xor(f[2..6]) != f[6] || f.Length != f[7] + 10 || Xor(f[7..^1]) != f[^1])
                        return new[] { ACK, NACK };
                    for (int i = 0; i <= f[7]; i++)
                        Flash[Word(f) + (uint)i] = f[8 + i];
                    return new[] { ACK, ACK, ACK };
                case BootCommand.CMD_SET_ERASE:
                    if (f[2] == 0xFF)
                        Flash.Clear();
                    else if (Xor(f[2..6]) == f[6])
                        Flash.Keys.Where(a => (a - FlashBase) / PageSize == Word(f)).ToList().ForEach(a => Flash.Remove(a));
                    else
                        return new[] { ACK, NACK };
                    return new[] { ACK, ACK };
                case BootCommand.CMD_SET_PASSWORD:
                    return new[] { ACK, (Xor(f[2..6]) == f[6] && Word(f) == Password) ? ACK : NACK };
            }
            return new[] { NACK };
        }

        private static byte Xor(IEnumerable<byte> bytes) => bytes.Aggregate((byte)0, (x, b) => (byte)(x ^ b));

        private static uint Word(byte[] f) => (uint)(f[2] << 24 | f[3] << 16 | f[4] << 8 | f[5]);

        private const int O_RDWR = 2, O_NOCTTY = 0x100;

        private struct PollFd { public int fd; public short events, revents; }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern int ptsname_r(int fd, byte[] buf, nuint buflen);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern nint read(int fd, byte[] buf, nint count);
        [DllImport("libc")] private static extern nint write(int fd, byte[] buf, nint count);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, nuint count, int timeout);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int action, byte[] termios);
    }
}
