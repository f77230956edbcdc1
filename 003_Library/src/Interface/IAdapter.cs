/*
 * Opens a communication link named by a string, reporting success as a bool, and closes it.
 */
using System.IO.Ports;

namespace Protocol.Interface
{
    public interface IAdapter
    {
        bool OpenComm(string p);
        void CloseComm();
        
    }
}
