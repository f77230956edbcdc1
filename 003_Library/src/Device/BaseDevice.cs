/*
 * Base for devices whose constructor starts a background thread that polls a table of scheduled
 * transmissions about every 20 ms. Each entry counts down passes and transmits at zero. It is then
 * rescheduled, or removed if it is one-shot. Consecutive failures across all entries are counted
 * and reported through IsError. StopProcess and StartProcess pause and resume the loop between
 * entries through a manual-reset event, but only once IsInitialized is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protocol.Interface;
using Protocol.Adapter.Base;
using Protocol.Enumerations;
using System.Threading;

namespace Protocol.Device
{
	namespace Base
	{
		public abstract class BaseDevice : IDevice
		{
			protected int DeviceAddress;

			protected BaseAdapter Adapter;

			protected DeviceTable Table;

			private Thread DeviceThread;

			protected bool IsInitialized;

			protected bool IsRunning;

			protected DataBase Data;

			private DateTime StartTime;

			protected uint MaxErrorsAllowed = 50;

			private uint ErrorCount = 0;

			/// <summary>
			/// Created signaled, so the thread runs unpaused until StopProcess resets the event.
			/// </summary>
			private ManualResetEvent StopEvent = new ManualResetEvent(true);
			#region Device Functions
			public BaseDevice(DataBase data)
			{
				Table = new DeviceTable();

				Data = data;

				StartTime = DateTime.Now;

				IsRunning = true;

				DeviceThread = new Thread(ProcessTable);

				DeviceThread.Start();
			}

			public void Clear()
			{
				Table.Clear();
			}

			protected void ProcessTable()
			{
				bool msgComp;
				DeviceTableEntry[] array;

				while (IsRunning)
				{
					if (0 < Table.GetNumberEntries())
					{
						array = Table.GetEntryArray();

						foreach (DeviceTableEntry entry in array)
						{
							if (0 == entry.DownCount)
							{
								msgComp = entry.Transmit();

								entry.Args.Time = (int)(DateTime.Now - StartTime).TotalSeconds;

								if (Frequency.FREQ_0_CYCLE == entry.Args.Freq)
								{
									Table.Remove(entry);
								}
								else
								{
									// Reloading with a Freq value of N means the entry is skipped
									// for N passes and transmits every N + 1 passes.
									entry.DownCount = (uint)entry.Args.Freq;
								}

								// A success on any entry resets the count, so IsError reflects
								// only consecutive failures, 50 by default.
								ErrorCount = (msgComp==true)?(0):(ErrorCount + 1);

								// Once the limit is reached, every further transmission notifies
								// completion until a success resets the count.
								if(MaxErrorsAllowed <= ErrorCount)
								{
									entry.Args.NotifyTransmitComplete();
								}
							}
							else
							{
								entry.DownCount--;
							}

							if (!IsRunning)
								break;

							StopEvent.WaitOne();
						}
					}

					Thread.Sleep(20);
				}
			}

			public void Shutdown()
			{
				IsRunning = false;

				// Sets the event so a paused thread wakes and the loops, which check IsRunning,
				// can end.
				this.StartProcess();
			}

			public bool StartProcess()
			{
				if (IsInitialized)
				{
					StopEvent.Set();
				}

				return IsInitialized;
			}

			public bool StopProcess()
			{
				if (IsInitialized)
				{
					StopEvent.Reset();
				}

				return IsInitialized;
			}

			public bool InitializeDatabase()
			{
				return Data.Initialize();
			}

			public bool GetField(DataField field, ref uint value)
			{
				bool ret = false;

				DataBaseArgs args = new DataBaseArgs();

				args.field = field;

				ret = Data.Select(ref args);

				if (ret)
				{
					value = args.value;
				}

				return ret;
			}

			public bool IsError()
			{
				bool ret = false;

				if (MaxErrorsAllowed <= ErrorCount)
				{
					ret = true;
				}

				return ret;
			}

			public void SetAddress(int address)
			{
				DeviceAddress = address;
			}
			#endregion
			#region Pure Virtual Functions
			public abstract bool Initialize(string port, int address);

			public abstract void DeInitialize();

			public abstract void DeInitialize(bool kill);

			public abstract BaseDeviceArgs GetArgs();

			public abstract void LearnDevice();

			public abstract bool IsAlive();

			public abstract bool StartHeartBeat(object args);

			public abstract bool EnterProgramMode();

			public abstract bool EnterFactoryMode();

			public abstract bool ExitProgramMode();

			#endregion
		}
	}
}
