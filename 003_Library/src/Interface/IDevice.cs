/*
 * Device connection lifecycle: Initialize with a port and address, query state and arguments,
 * start or stop processing, switch program or factory mode, then DeInitialize or Shutdown.
 */
using Protocol.Device.Base;

namespace Protocol.Interface
{
    public interface IDevice
    {
        bool Initialize(string port, int address);
        void Clear();
        void DeInitialize();
        void DeInitialize(bool kill);
        BaseDeviceArgs GetArgs();
        bool IsError();
        void LearnDevice();
        bool InitializeDatabase();
        bool IsAlive();
        bool StartHeartBeat(object args);

        bool StartProcess();
        bool StopProcess();
        bool EnterProgramMode();
        bool EnterFactoryMode();
        bool ExitProgramMode();
        void Shutdown();
        void SetAddress(int address);

    }
}
