/*
 * Abstract base of the serial adapters: each subclass creates the shared port in OpenComm, and
 * CloseComm closes it if one exists.
 */
using Protocol.Interface;
using Protocol.Enumerations;
using SerialPorts;

namespace Protocol.Adapter
{
	namespace Base
	{
		public abstract class BaseAdapter : IAdapter
		{
			protected SerialComm port;

			public abstract bool OpenComm(string p);

			public abstract bool OpenComm(string p, SerialBaudRate rate, Parity parity);

			public void CloseComm() { if (null != port) port.Close(); }
		}
	}
}
