// Stands in for the third-party SerialPorts library that SerialComm derives from: only the members
// SerialComm, the adapters and the device classes use, handing on to System.IO.Ports.SerialPort.
using System;
using System.IO;

namespace SerialPorts
{
	public enum Parity { None = System.IO.Ports.Parity.None, NONE = None, ODD = System.IO.Ports.Parity.Odd, EVEN = System.IO.Ports.Parity.Even }

	public enum StopBits { One = System.IO.Ports.StopBits.One }

	public enum Handshake { None = System.IO.Ports.Handshake.None }

	public enum PinState { Low, High }

	public enum ExtCodes { SetRtsHigh, SetRtsLow }

	public class SerialCnfg
	{
		public SerialCnfg(string port) { PortName = port; }

		public string PortName { get; }
		public Enum BaudRate { get; set; }      // an enum whose values are the rates (Protocol.Enumerations.SerialBaudRate)
		public Parity Parity { get; set; }
		public StopBits StopBits { get; set; } = StopBits.One;
		public Handshake FlowCtrl { get; set; }
		public PinState RtsControl { get; set; }
		public PinState DtrControl { get; set; }
		public int RxQueLen { get; set; }
	}

	public class SerialPortsComm
	{
		private System.IO.Ports.SerialPort port;

		public bool IsOpen => port != null && port.IsOpen;

		public bool Create(SerialCnfg cnfg)
		{
			port = new System.IO.Ports.SerialPort(cnfg.PortName, Convert.ToInt32(cnfg.BaudRate),
				(System.IO.Ports.Parity)cnfg.Parity, 8, (System.IO.Ports.StopBits)cnfg.StopBits);
			port.Handshake = (System.IO.Ports.Handshake)cnfg.FlowCtrl;
			if (cnfg.RxQueLen > 0)
				port.ReadBufferSize = cnfg.RxQueLen;
			port.Open();
			SetPin(() => port.RtsEnable = cnfg.RtsControl == PinState.High);
			SetPin(() => port.DtrEnable = cnfg.DtrControl == PinState.High);
			return port.IsOpen;
		}

		public void Destroy() => port.Close();

		// a port not created yet or closed sends nothing and has nothing ready to read
		public void Flush() { if (IsOpen) port.DiscardInBuffer(); }

		public void Send(byte[] frame) { if (IsOpen) port.Write(frame, 0, frame.Length); }

		public void SendE(ExtCodes code) => SetPin(() => port.RtsEnable = code == ExtCodes.SetRtsHigh);

		public uint Ready() => IsOpen ? (uint)port.BytesToRead : 0;

		public uint Recv(byte[] frame, uint length) => IsOpen ? (uint)port.Read(frame, 0, (int)Math.Min(length, Ready())) : 0;

		// A port without modem lines (a pseudo-terminal) refuses RTS/DTR: it goes on without them.
		private static void SetPin(Action set)
		{
			try { set(); }
			catch (IOException) { }
		}
	}
}
