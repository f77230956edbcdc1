/*
 * Wraps a serial port from the SerialPorts base class for request-and-reply exchanges. Each Open
 * overload first closes any open port, waits one second, then builds a SerialCnfg and calls
 * Create. SendData holds the object lock across Flush, Transmit and Receive so that concurrent
 * callers take turns. Transmit can drive RTS around the send and then waits Timeout, after which
 * Receive returns every byte buffered so far, or null if there are none.
 */
using System;
using System.IO.Ports;
using System.Threading;
using SerialPorts;
using Protocol.Enumerations;

namespace Protocol
{
	public class SerialComm : SerialPortsComm
	{
		/// <summary>
		/// This event is private and never signalled in this class, so WaitOne in Transmit always
		/// runs for the full Timeout and acts as a fixed reply delay.
		/// </summary>
		private AutoResetEvent receiveEvent = new AutoResetEvent(false);
		private bool IsInitialized;
		private uint receiveLength;
		private TimeSpan Timeout;
		private bool commandRTS = false;



		/// <summary>
		/// timeout is in milliseconds and bounds the wait in Transmit.
		/// </summary>
		public SerialComm(Double timeout):base()
		{
			InitializeSerialPort();
			Timeout = TimeSpan.FromMilliseconds(timeout);
		}
		public void InitializeSerialPort()
		{
			if (IsInitialized)
			{
				return;
			}
			else
			{
				IsInitialized = true;
			}
		}


		public bool Open(string name, SerialBaudRate baud)
		{
			try
			{
				if (this.IsOpen)
				{
					Close();
				}
				Thread.Sleep(1000);
				SerialCnfg settings = new SerialCnfg(name);
				settings.BaudRate = baud;
				settings.Parity = SerialPorts.Parity.None;
				settings.StopBits = SerialPorts.StopBits.One;
				settings.FlowCtrl = SerialPorts.Handshake.None;
				return Create(settings);
			}
			catch (Exception)
			{
				return false;
			}
		}
		public bool Open(string name, SerialBaudRate baud, SerialPorts.Parity parity)
		{
			try
			{
				if (this.IsOpen)
				{
					Close();
				}
				Thread.Sleep(1000);
				SerialCnfg settings = new SerialCnfg(name);
				settings.BaudRate = baud;
				settings.Parity = parity;
				settings.StopBits = SerialPorts.StopBits.One;
				settings.FlowCtrl = SerialPorts.Handshake.None;
				settings.RtsControl = PinState.Low;
				settings.DtrControl = PinState.High;
				settings.RxQueLen = 500;
				return Create(settings);
			}
			catch (Exception)
			{
				return false;
			}
		}
		public bool OpenWithRTS(string name, SerialBaudRate baud)
		{
			try
			{
				if (this.IsOpen)
				{
					Close();
				}
				Thread.Sleep(1000);
				SerialCnfg settings = new SerialCnfg(name);
				settings.BaudRate = baud;
				settings.Parity = SerialPorts.Parity.None;
				settings.StopBits = SerialPorts.StopBits.One;
				settings.FlowCtrl = SerialPorts.Handshake.None;
				settings.RtsControl = PinState.High;
				return Create(settings);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Close()
		{
			try
			{
				if (this.IsOpen)
				{
					// Close takes the same lock as SendData, so it waits for an exchange already
					// in progress to finish.
					lock(this) //ensure no one else is talking to the port
					{
						Destroy();
					}
				}
			}
			catch (Exception)
			{
			}
		}


		public byte[] SendData(byte[] frame, uint respLength)
		{
			if (IsInitialized == false)
			{
				return null;
			}
			receiveLength = respLength;
			lock(this) //ensure no one else is talking to the port, wait your turn
			{
				Flush();
				if (Transmit(frame) > 0)
				{
					// Reads whatever count Ready reports rather than respLength, so a longer or
					// shorter reply is returned unchanged.
					return Receive();
				}
				else
				{
					return null;
				}
			}
		}

		public byte[] Receive()
		{
			uint length = Ready();
			if (length > 0)
			{
                byte[] frame = new byte[length];
				Recv(frame, (uint)frame.Length);
				return frame;
			}
			else
			{
				return null;
			}
		}



		public int Transmit(byte[] frame)
		{
			if (IsInitialized == false)
				return 0;

			if(commandRTS)
				SendE(SerialPorts.ExtCodes.SetRtsHigh);

            Send(frame);

			if(commandRTS)
			{
				// Keeps RTS high for 10 ms per frame byte; an 8-byte frame, for example, holds it
				// for 80 ms.
				Thread.Sleep(10*frame.Length);
				SendE(SerialPorts.ExtCodes.SetRtsLow);
			}

            receiveEvent.WaitOne(Timeout);

			return (int)Ready();
		}

		public void EnableRTSToggle(bool enable)
		{
			commandRTS = enable;
		}

		public void SetTimeout(Double timeout)
		{
			Timeout = TimeSpan.FromMilliseconds(timeout);
		}

		public static string[] GetSerialPorts()
		{
			return SerialPort.GetPortNames();
		}
	}
}
