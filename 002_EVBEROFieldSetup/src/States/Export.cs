namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    /// <summary>
    /// Entered from Running when ReqExport or ReqStrappingExport is set. It asks for a save path,
    /// writes the file on a worker thread, and then returns to Running.
    /// </summary>
    public class Export : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Current io file local path.
        /// </summary>
        private string path;

        /// <summary>
        /// Initializes a new instance of the Export class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Export(Context c) : base(c)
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
                // The worker is created only after a path has been chosen, so a shutdown that
                // arrives earlier finds no thread.
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                // Shutdown goes back through Running, which passes it on along its own shutdown
                // chain.
                context.State = new Running(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                if (context.ReqExport)
                {
                    Controller.ShowDialog(AppSettings.Default.DataExportString, ModalDlgContent.Indeterminate);
                    // A null path means no file was chosen.
                    this.path = FileManager.GetSaveFilePath("(*.mds)|*.mds|All files (*.*)|*.*");

                    if (null != this.path)
                    {
                        // The worker moves the state to Running by itself once the write has
                        // finished.
                        this.StartExport(context);
                    }
                    else
                    {
                        // The flag is cleared here so that Running does not send the machine
                        // straight back into Export.
                        context.ReqExport = false;
                        // The failure text is shown and then hidden at once, so no dialog stays
                        // open when Running takes over.
                        Controller.ShowDialog("Data export failed.", ModalDlgContent.Indeterminate);
                        Controller.HideDialog();
                        context.State = new Running(context);
                        context.State.Handle(context);
                    }
                }

                // This is not an else branch, so both requests are checked in one pass. They share
                // the path and thread fields, and the later request replaces what the earlier one
                // stored.
                if (context.ReqStrappingExport)
                {
                    Controller.ShowDialog(AppSettings.Default.StrappingExportString, ModalDlgContent.Indeterminate);
                    this.path = FileManager.GetSaveFilePath("(*.mst)|*.mst|All files (*.*)|*.*");

                    if (null != this.path)
                    {
                        this.StartStrappingExport(context);
                    }
                    else
                    {
                        context.ReqStrappingExport = false;
                        Controller.ShowDialog("Data export failed.", ModalDlgContent.Indeterminate);
                        Controller.HideDialog();
                        context.State = new Running(context);
                        context.State.Handle(context);
                    }
                }
            }

            // clear event flags
            context.ClearFlags();

            // redraw GUI
            Controller.UpdateView();

            // indicate to dispatcher to continue processing event flags
            return true;
        }

        /// <summary>
        /// Calls the ExportToFile function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartExport(ModelContext c)
        {
            // The worker reads the path from the field, so the path must be stored before Start.
            this.thread = new Thread(new ParameterizedThreadStart(this.ExportToFile));
            this.thread.Start(c);
        }

        /// <summary>
        /// Calls the ExportStrappingToFile function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartStrappingExport(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.ExportStrappingToFile));
            this.thread.Start(c);
        }

        /// <summary>
        /// Runs on the worker thread. The dialog is hidden and the state returns to Running whether
        /// or not the export succeeded.
        /// </summary>
        private void ExportToFile(object c)
        {
            if (!Controller.ExportSettings(this.path))
            {
                Controller.ShowDialog("Data export failed.", ModalDlgContent.Indeterminate);
            }

            Controller.HideDialog();
            context.State = new Running(context);
            context.State.Handle(context);
        }

        /// <summary>
        /// Same as ExportToFile, but for the strapping file.
        /// </summary>
        private void ExportStrappingToFile(object c)
        {
            if (!Controller.ExportStrappingSettings(this.path))
            {
                Controller.ShowDialog("Data export failed.", ModalDlgContent.Indeterminate);
            }

            Controller.HideDialog();
            context.State = new Running(context);
            context.State.Handle(context);
        }
    }
}
