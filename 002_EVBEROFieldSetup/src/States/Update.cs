/*
 * Carries out one queued device read, write or maintenance request in the background and then
 * returns to the Running state. Handle shows a busy dialog and starts a worker thread on
 * UpdateDevice. The worker picks the first request flag set on the shared ModelContext, in a fixed
 * priority order, and pushes the matching ProgramEvent or events to the Controller. For a level
 * write with pending offsets it first builds a confirmation text and waits for the user's answer.
 * It then resets every request flag and installs and runs a new Running state on the worker
 * thread.
 */
namespace LP_FieldSetup
{
    using System;
    using System.Text;
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LLDevice;
    using LP_FieldSetup.Converter;
    using LP_FieldSetup.Resources;

    public class Update : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the Update class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Update(Context c) : base(c)
        {
        }

        /// <summary>
        /// Processes state Event flags, handles Events, then leaves timeout flag unchanged.
        /// </summary>
        /// <param name="c">Current state context.</param>
        /// <returns>true if event handling should continue, false if events should be redispatched after new state transition.</returns>
        public override bool Handle(Context c)
        {
            ModelContext context = (ModelContext)c;

            // shutdown request flag
            if (context.Shutdown)
            {
                // Shutdown aborts a worker that is still pushing requests and returns to Running.
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                context.State = new Running(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                Controller.ShowDialog(AppSettings.Default.DeviceWriteString, ModalDlgContent.Indeterminate);
                // A new worker is created on every Handle call. The request flags it acts on are
                // read from the shared context when the thread runs, not when it is started.
                this.StartUpdate(context);
            }

            // clear event flags
            context.ClearFlags();

            // indicate to dispatcher to continue processing event flags
            return true;
        }

        /// <summary>
        /// Calls the UpdateDevice function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartUpdate(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.UpdateDevice));
            this.thread.Start(c);
        }

        /// <summary>
        /// Updates the device with values set in the Setup.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void UpdateDevice(object c)
        {
            bool isWriteSuccessful = false;
            ModelContext context = (ModelContext)c;
            // Only the first set flag in this chain is serviced per run, in this order: writes
            // (analog, config, level, signal, temperature, volume), then the matching reads, type
            // changes, default and factory values, CRC, reset, write all and read all. Every flag
            // is cleared afterwards, so another request set at the same time is not pushed.
            if (context.ReqWriteAnalogSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_WRITE_ANALOG);
            }
            else if (context.ReqWriteConfigSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_WRITE_CONFIG);
            }
            else if (context.ReqWriteLevelSettings)
            {
                // ask the user to confirm changed offsets/calibrations before writing
                StringBuilder s = new StringBuilder();
                // The level data supplies the pending offset bitmask, the units flag, the mode and
                // the values listed in the confirmation text.
                LevelData level = Controller.GetLevelData();
                PositionData pos = Controller.GetPositionData();
                DeviceConfiguration conf = Controller.GetDeviceConfiguration();
                // Confirmation is asked only when some offset bit is pending and no unit change is
                // written. For example, WriteOffsets = 3 with WriteUnits = 0 prompts, while
                // WriteUnits = 1 goes straight to the level write in the else branch.
                if ((level.WriteOffsets != 0) && (level.WriteUnits == 0))
                {
                    // newOffset only carries a value into the message text, and each branch
                    // overwrites it.
                    float newOffset = 0;
                    if (conf.ProductEnabled)
                    {
                        // Level0 = des offset or level calibration
                        // Level1 = roof offset or level calibration
                        // Level2 = product offset or level calibration
                        if (0 == level.Mode)
                        {
                            // Mode 0 lists offsets, and any other mode lists calibration levels.
                            // With roof and product both enabled, the product value sits one slot
                            // higher (Level2Offset, bit value 2); without the roof it is
                            // Level1Offset with bit value 1.
                            if (conf.RoofEnabled && conf.ProductEnabled)
                            {
                                newOffset = level.Level2Offset;
                                // Example: WriteOffsets = 3 gives 3 & 2 = 2, so the product line
                                // is listed; WriteOffsets = 1 gives 0 and the line is skipped.
                                if ((level.WriteOffsets & 2u) == 2u)
                                {
                                    s.Append("New product offset: ");
                                    s.Append(newOffset.ToString());
                                    s.Append(" ");
                                    s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                    s.Append(Environment.NewLine);
                                }
                            }
                            else if (conf.ProductEnabled)
                            {
                                newOffset = level.Level1Offset;
                                if ((level.WriteOffsets & 1u) == 1u)
                                {
                                    s.Append("New product offset: ");
                                    s.Append(newOffset.ToString());
                                    s.Append(" ");
                                    s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                    s.Append(Environment.NewLine);
                                }
                            }
                        }
                        else
                        {
                            // In calibration mode the product level is checked against bit value 2
                            // whatever the roof setting is.
                            newOffset = level.ProductCalibration;
                            if ((level.WriteOffsets & 2u) == 2u)
                            {
                                s.Append("New product level: ");
                                s.Append(newOffset.ToString());
                                s.Append(" ");
                                s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                s.Append(Environment.NewLine);
                            }
                        }
                    }

                    if (conf.InterfaceEnabled)
                    {
                        // Level0 = des offset or level calibration
                        // Level1 = product offset or level calibration/roof offset or level calibration
                        // Level2 = interface offset or level calibration/product offset or level calibration
                        // Level3 = HI limit offset or level calibration/interface offset or level calibration
                        if (0 == level.Mode)
                        {
                            // The interface slot moves up one place for each of roof and product
                            // that is enabled. Roof plus product uses Level3Offset with bit value
                            // 4, roof alone or product alone uses Level2Offset with bit value 2,
                            // and neither uses Level1Offset with bit value 1.
                            if (conf.RoofEnabled)
                            {
                                if (conf.ProductEnabled && conf.InterfaceEnabled)
                                {
                                    newOffset = level.Level3Offset;
                                    if ((level.WriteOffsets & 4u) == 4u)
                                    {
                                        s.Append("New interface offset: ");
                                        s.Append(newOffset.ToString());
                                        s.Append(" ");
                                        s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                        s.Append(Environment.NewLine);
                                    }
                                }
                                else if (conf.InterfaceEnabled)
                                {
                                    newOffset = level.Level2Offset;
                                    if ((level.WriteOffsets & 2u) == 2u)
                                    {
                                        s.Append("New interface offset: ");
                                        s.Append(newOffset.ToString());
                                        s.Append(" ");
                                        s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                        s.Append(Environment.NewLine);
                                    }
                                }
                            }
                            else
                            {
                                if (conf.ProductEnabled && conf.InterfaceEnabled)
                                {
                                    newOffset = level.Level2Offset;
                                    if ((level.WriteOffsets & 2u) == 2u)
                                    {
                                        s.Append("New interface offset: ");
                                        s.Append(newOffset.ToString());
                                        s.Append(" ");
                                        s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                        s.Append(Environment.NewLine);
                                    }
                                }
                                else if (conf.InterfaceEnabled)
                                {
                                    newOffset = level.Level1Offset;
                                    if ((level.WriteOffsets & 1u) == 1u)
                                    {
                                        s.Append("New interface offset: ");
                                        s.Append(newOffset.ToString());
                                        s.Append(" ");
                                        s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                        s.Append(Environment.NewLine);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Calibration mode checks the interface level against bit value 4
                            // regardless of which other levels are enabled.
                            newOffset = level.InterfaceCalibration;
                            if ((level.WriteOffsets & 4u) == 4u)
                            {
                                s.Append("New interface level: ");
                                s.Append(newOffset.ToString());
                                s.Append(" ");
                                s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                s.Append(Environment.NewLine);
                            }
                        }
                    }

                    // The roof entry is labelled HI limit and always uses Level1Offset or
                    // RoofCalibration with bit value 1.
                    if (conf.RoofEnabled)
                    {
                        // Level0 = des offset or level calibration
                        // Level1 = product offset or level calibration/roof offset or level calibration
                        // Level2 = interface offset or level calibration/product offset or level calibration
                        // Level3 = HI limit offset or level calibration/interface offset or level calibration
                        if (0 == level.Mode)
                        {
                            if (conf.RoofEnabled)
                            {
                                newOffset = level.Level1Offset;
                                if ((level.WriteOffsets & 1u) == 1u)
                                {
                                    s.Append("New HI limit offset: ");
                                    s.Append(newOffset.ToString());
                                    s.Append(" ");
                                    s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                    s.Append(Environment.NewLine);
                                }
                            }
                        }
                        else
                        {
                            newOffset = level.RoofCalibration;
                            if ((level.WriteOffsets & 1u) == 1u)
                            {
                                s.Append("New HI limit level: ");
                                s.Append(newOffset.ToString());
                                s.Append(" ");
                                s.Append(LengthUnitConverter.ConvertShort(level.Units));
                                s.Append(Environment.NewLine);
                            }
                        }
                    }

                    // Sections are appended in the order product, interface, HI limit, so one
                    // prompt can list several lines. If no pending bit matches a section, only the
                    // question is shown.
                    s.AppendLine("Is this correct?");
                    Controller.ShowDialog(s.ToString(), ModalDlgContent.OkCancel);
                    // DialogWait blocks this worker thread until the user answers the OK/Cancel
                    // dialog, and MessageControl.Result is read after that.
                    Controller.DialogWait();

                    // Proceed with write if user chooses yes.
                    if (Controls.MessageControl.Result)
                    {
                        Controller.PushProcess(ProgramEvent.REQ_WRITE_LEVEL);
                    }
                    else
                    {
                        // Declining pushes REQ_READ_LEVEL in place of the write.
                        Controller.PushProcess(ProgramEvent.REQ_READ_LEVEL);
                    }
                }
                else
                {
                    // No prompt is shown when no offset bit is pending or units are written as
                    // well.
                    Controller.PushProcess(ProgramEvent.REQ_WRITE_LEVEL);
                }
            }
            else if (context.ReqWriteSignalSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_WRITE_SIGNAL);
            }
            else if (context.ReqWriteTempSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_WRITE_TEMP);
            }
            else if (context.ReqWriteVolumeSettings)
            {
                // A volume write pushes two events in order, the plain write and then
                // AppProgWriteVolumeNoCalc; the volume read below pairs its events the same way.
                Controller.PushProcess(ProgramEvent.REQ_WRITE_VOLUME);
                Controller.PushProcess(ProgramEvent.AppProgWriteVolumeNoCalc);
            }
            else if (context.ReqReadAnalogSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_ANALOG);
            }
            else if (context.ReqReadConfigSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_CONFIG);
            }
            else if (context.ReqReadLevelSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_LEVEL);
            }
            else if (context.ReqReadSignalSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_SIGNAL);
            }
            else if (context.ReqReadTempSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_TEMP);
            }
            else if (context.ReqReadVolumeSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_VOLUME);
                Controller.PushProcess(ProgramEvent.AppProgReadVolumeNoCalc);
            }
            else if (context.ReqChangeDeviceTypeToModbus)
            {
                Controller.PushProcess(ProgramEvent.SET_TYPE_MODBUS);
            }
            else if (context.ReqChangeDeviceTypeToDDA)
            {
                Controller.PushProcess(ProgramEvent.SET_TYPE_DDA);
            }
            else if (context.ReqChangeDeviceTypeToUSTD)
            {
                Controller.PushProcess(ProgramEvent.SET_TYPE_USTD);
            }
            else if (context.ReqSetDefaultValues)
            {
                Controller.PushProcess(ProgramEvent.SET_DEFAULT);
            }
            else if (context.ReqSaveFactoryValues)
            {
                Controller.PushProcess(ProgramEvent.SAVE_FACTORY_VALUES);
            }
            else if (context.ReqSetFactoryValues)
            {
                Controller.PushProcess(ProgramEvent.SET_FACTORY_VALUES);
            }
            else if (context.ReqSetCRC)
            {
                Controller.PushProcess(ProgramEvent.SET_CRC);
            }
            else if (context.ReqReset)
            {
                Controller.PushProcess(ProgramEvent.RESET);
            }
            else if (context.ReqWriteAllSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_WRITE_ALL);
            }
            else if (context.ReqReadAllSettings)
            {
                Controller.PushProcess(ProgramEvent.REQ_READ_ALL);
            }

            if (!isWriteSuccessful)
            {
                Controller.ShowDialog("Data write failed.", ModalDlgContent.Indeterminate);
            }

            // The busy dialog is hidden after the chosen events have been pushed.
            Controller.HideDialog();

            // clear only message-required write flags
            context.ReqReadAnalogSettings = false;
            // Every request flag is reset whether or not it was serviced, so a later Update run
            // starts with no pending request.
            context.ReqReadConfigSettings = false;
            context.ReqReadLevelSettings = false;
            context.ReqReadSignalSettings = false;
            context.ReqReadTempSettings = false;
            context.ReqReadVolumeSettings = false;
            context.ReqWriteAnalogSettings = false;
            context.ReqWriteConfigSettings = false;
            context.ReqWriteLevelSettings = false;
            context.ReqWriteSignalSettings = false;
            context.ReqWriteTempSettings = false;
            context.ReqWriteVolumeSettings = false;
            context.ReqChangeDeviceTypeToModbus = false;
            context.ReqChangeDeviceTypeToDDA = false;
            context.ReqChangeDeviceTypeToUSTD = false;
            context.ReqSetDefaultValues = false;
            context.ReqSaveFactoryValues = false;
            context.ReqSetFactoryValues = false;
            context.ReqSetCRC = false;
            context.ReqReset = false;
            context.ReqReadAllSettings = false;
            context.ReqWriteAllSettings = false;

            // The worker installs and runs the Running state itself, on this thread rather than
            // the caller's.
            context.State = new Running(context);
            context.State.Handle(context);
        }
    }
}
