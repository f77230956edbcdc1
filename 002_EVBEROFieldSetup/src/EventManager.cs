/*
 * A single background thread drains a stack of ProgramEvent requests, turning each one into calls
 * on Controller and showing a busy dialog while requests remain. When no request is waiting, the
 * same loop polls one live reading per pass instead. Initialize must run before HasWork, ClearWork
 * or IsEventPending, because processList is only created there. DeInitialize stops the loop by
 * clearing IsProcessing, and the thread exits after its current pass. Each pass, whether a request
 * or a poll, ends with a 200 ms sleep.
 */
using System.Collections.Concurrent;
using System.Threading;
using Library.Enumeration;

namespace LP_FieldSetup
{
    public class EventManager
    {
        /// <summary>
        /// Keeps a second Initialize from creating another stack and thread, and makes PushProcess
        /// drop events while false.
        /// </summary>
        private static bool IsInitialized = false;
        /// <summary>
        /// Loop condition of the worker; it is set before the thread starts so the loop does not
        /// exit at once.
        /// </summary>
        private static bool IsProcessing = false;
        /// <summary>
        /// True while a popped request is being handled, so HasWork still reports work after the
        /// stack has emptied; idle polls never set it.
        /// </summary>
        private static bool IsWorking = false;

        private static Thread processWorker;
        /// <summary>
        /// A stack, so the newest event runs first: pushing REQ_READ_CONFIG then REQ_READ_LEVEL
        /// handles REQ_READ_LEVEL first.
        /// </summary>
        private static ConcurrentStack<ProgramEvent> processList;

        private static ModelContext context;
        private static EventManager manager;
        /// <summary>
        /// Only Initialize creates the instance, and it sets IsInitialized true after this
        /// constructor runs.
        /// </summary>
        private EventManager() { IsInitialized = false; }
        /// <summary>
        /// Calls after the first are ignored until DeInitialize clears IsInitialized.
        /// </summary>
        public static void Initialize(ModelContext c)
        {
            if (!IsInitialized)
            {
                IsProcessing = true;
                manager = new EventManager();
                context = c;
                processList = new ConcurrentStack<ProgramEvent>();
                processWorker = new Thread(ProcessWork);
                // As a background thread, the worker does not keep the process alive at exit.
                processWorker.IsBackground = true;
                processWorker.Start(processList);
                IsInitialized = true;
            }
        }

        /// <summary>
        /// The thread is not joined and the stack is not cleared. A running Controller call and the
        /// 200 ms sleep finish before the loop sees IsProcessing false, while pushes are refused at
        /// once.
        /// </summary>
        public static void DeInitialize()
        {
            if (IsInitialized)
            {
                IsInitialized = false;
                IsProcessing = false;
            }
        }
        public static EventManager GetManager()
        {
            return manager;
        }

        /// <summary>
        /// Returns true, for example, when the stack is empty but a REQ_WRITE_ALL popped earlier is
        /// still being handled.
        /// </summary>
        public static bool HasWork()
        {
            bool returnValue = false;
            if (processList.Count > 0 || IsWorking)
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Drops queued requests only; a request already popped still runs to completion.
        /// </summary>
        public static void ClearWork()
        {
            processList.Clear();
        }

        /// <summary>
        /// Unlike HasWork, this ignores a request that is already being handled.
        /// </summary>
        public static bool IsEventPending()
        {
            bool returnValue = false;
            if (processList.Count > 0)
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Events pushed before Initialize or after DeInitialize are discarded without notice.
        /// </summary>
        public static void PushProcess(ProgramEvent p)
        {
            if (IsInitialized)
            {
                processList.Push(p);
            }
        }

        /// <summary>
        /// Index of the next idle poll, 0 to 5. It only advances on passes with no request, so
        /// polling resumes where it stopped.
        /// </summary>
        static uint state = 0;

        private static void ProcessWork(object obj)
        {
            // Program mode is entered once before the loop, and again before every request below.
            Controller.EnterProgramMode();
            while (IsProcessing)
            {
                if (processList.TryPop(out ProgramEvent p))
                {
                    // The dialog is shown for each popped event; it is only hidden further down,
                    // once the stack is empty.
                    Controller.ShowDialog(LP_FieldSetup.Resources.AppSettings.Default.DeviceWriteString, ModalDlgContent.Indeterminate);
                    Controller.EnterProgramMode();
                    switch (p)
                    {
                        case ProgramEvent.REQ_READ_ANALOG:
                            IsWorking = true;
                            Controller.ReadAnalog();
                            break;
                        case ProgramEvent.REQ_READ_CONFIG:
                            IsWorking = true;
                            Controller.ReadConfiguration();
                            break;
                        case ProgramEvent.REQ_READ_LEVEL:
                            IsWorking = true;
                            Controller.ReadLevel();
                            break;
                        case ProgramEvent.REQ_READ_SIGNAL:
                            IsWorking = true;
                            Controller.ReadSignal();
                            break;
                        case ProgramEvent.REQ_READ_TEMP:
                            IsWorking = true;
                            Controller.ReadTempSettings();
                            break;
                        case ProgramEvent.REQ_READ_VOLUME:
                            IsWorking = true;
                            Controller.ReadVolumeSettings();
                            Controller.ReadVolumeStrappingTable();
                            break;
                        // Write handlers share one pattern: write, hand a SET_CRC event to
                        // Controller.PushProcess, then re-read all settings. REQ_WRITE_VOLUME also
                        // re-reads the strapping table.
                        case ProgramEvent.REQ_WRITE_ANALOG:
                            IsWorking = true;
                            Controller.WriteAnalog();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_WRITE_CONFIG:
                            IsWorking = true;
                            Controller.WriteConfiguration();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_WRITE_LEVEL:
                            IsWorking = true;
                            Controller.WriteLevel();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_WRITE_SIGNAL:
                            IsWorking = true;
                            Controller.WriteSignal();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_WRITE_TEMP:
                            IsWorking = true;
                            Controller.WriteTempSettings();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_WRITE_VOLUME:
                            IsWorking = true;
                            Controller.WriteVolumeSettings();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            Controller.ReadVolumeStrappingTable();
                            break;
                        // Type changes and SAVE_FACTORY_VALUES hand over SET_CRC but do not
                        // re-read settings.
                        case ProgramEvent.SET_TYPE_MODBUS:
                            IsWorking = true;
                            Controller.ChangeDeviceTypeToModbus();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            break;
                        case ProgramEvent.SET_TYPE_DDA:
                            IsWorking = true;
                            Controller.ChangeDeviceTypeToDDA();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            break;
                        case ProgramEvent.SET_TYPE_USTD:
                            IsWorking = true;
                            Controller.ChangeDeviceTypeToUSTD();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            break;
                        case ProgramEvent.SET_DEFAULT:
                            IsWorking = true;
                            Controller.SetDefaultValues();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.SAVE_FACTORY_VALUES:
                            IsWorking = true;
                            Controller.SaveFactoryValues();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            break;
                        // Here the CRC and reset run inline rather than being queued. Fixed waits
                        // of 4 s, 2 s and 2 s block the worker for at least 8 s, and program mode
                        // is re-entered after the reset before settings are read.
                        case ProgramEvent.SET_FACTORY_VALUES:
                            IsWorking = true;
                            Controller.SetFactoryValues();
                            Thread.Sleep(4000);
                            Controller.SetCRC();
                            Thread.Sleep(2000);
                            Controller.ResetDevice();
                            Thread.Sleep(2000);
                            Controller.EnterProgramMode();
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.SET_CRC:
                            IsWorking = true;
                            Controller.SetCRC();
                            break;
                        case ProgramEvent.RESET:
                            IsWorking = true;
                            Controller.ResetDevice();
                            break;
                        case ProgramEvent.REQ_WRITE_ALL:
                            IsWorking = true;
                            Controller.WriteAllSettings();
                            Controller.PushProcess(ProgramEvent.SET_CRC);
                            Controller.ReadAllSettings();
                            break;
                        case ProgramEvent.REQ_READ_ALL:
                            IsWorking = true;
                            Controller.ReadAllSettings();
                            break;
                    }
                    // This check runs after the handler, so events pushed while it ran keep the
                    // same dialog open through a chain of requests.
                    if (processList.Count == 0)
                    {
                        Controller.HideDialog();
                    }
                }
                else
                {
                    // Each idle pass makes one reading. Position, temperature, volume, current,
                    // fault and alarm take six passes, so at least 1.2 s elapse between two reads
                    // of the same value.
                    switch(state)
                    {
                        case 0:
                            Controller.ReadPosition();
                            state = 1;
                            break;
                        case 1:
                            Controller.ReadTemperature();
                            state = 2;
                            break;
                        case 2:
                            Controller.ReadVolume();
                            state = 3;
                            break;
                        case 3:
                            Controller.ReadCurrent();
                            state = 4;
                            break;
                        case 4:
                            Controller.ReadFault();
                            state = 5;
                            break;
                        case 5:
                            Controller.ReadAlarm();
                            state = 0;
                            break;
                        // Resets any out-of-range state back to the position read.
                        default:
                            state = 0;
                            break;
                    }
                }
                // Cleared after every pass, so HasWork falls back to the stack count alone between
                // requests.
                IsWorking = false;
                // Paces both requests and polls; a request pushed now waits up to 200 ms plus any
                // running Controller call.
                Thread.Sleep(200);
            }
        }
    }
}
