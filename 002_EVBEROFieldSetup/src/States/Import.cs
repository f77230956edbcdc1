/*
 * Reads device settings or a strapping table from a file the user picks, then returns to the
 * Running state. Handle reacts to the ReqImport or ReqStrappingImport flag by showing a busy
 * dialog, asking for a path and starting a worker thread. The worker calls the matching Controller
 * import, hides the dialog and installs a new Running state itself. The path field is the only
 * hand-off between the UI step and the worker, so it has to be set before the thread starts.
 */
namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    public class Import : State
    {
        /// <summary>
        /// Background worker thread.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Path to raw figure file.
        /// </summary>
        private string path;

        /// <summary>
        /// Initializes a new instance of the Import class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Import(Context c) : base(c)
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

            // On shutdown any running import thread is aborted and control goes back to Running on
            // the same context.
            if (context.Shutdown)
            {
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                context.State = new Running(c);
                context.State.Handle(c);
            }
            else
            {
                if (context.ReqImport)
                {
                    Controller.ShowDialog(AppSettings.Default.DataImportString, ModalDlgContent.Indeterminate);
                    // Settings files use the .mds filter; a null path means no file was chosen.
                    this.path = FileManager.GetFilePath("(*.mds)|*.mds|All files (*.*)|*.*");

                    if (null != this.path)
                    {
                        this.StartImport(context);
                    }
                    else
                    {
                        // The request is cleared before switching because Running builds a new
                        // Import state again whenever ReqImport is still set.
                        context.ReqImport = false;
                        Controller.ShowDialog("Data import failed.", ModalDlgContent.Indeterminate);
                        Controller.HideDialog();
                        context.State = new Running(context);
                        context.State.Handle(context);
                    }
                }

                if (context.ReqStrappingImport)
                {
                    Controller.ShowDialog(AppSettings.Default.StrappingImportString, ModalDlgContent.Indeterminate);
                    // Strapping tables use the .mst filter instead, and the chosen path replaces
                    // any earlier one in the field.
                    this.path = FileManager.GetFilePath("(*.mst)|*.mst|All files (*.*)|*.*");

                    if (null != this.path)
                    {
                        this.StartStrappingImport(context);
                    }
                    else
                    {
                        context.ReqStrappingImport = false;
                        Controller.ShowDialog("Data import failed.", ModalDlgContent.Indeterminate);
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
        /// The context is handed to the thread as its start argument, while the file path is read
        /// from the field.
        /// </summary>
        private void StartImport(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.ImportFromFile));
            this.thread.Start(c);
        }

        private void StartStrappingImport(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.ImportStrappingFromFile));
            this.thread.Start(c);
        }

        /// <summary>
        /// This runs on the worker thread. A failed import only changes the dialog text before it
        /// is hidden, and the state returns to Running either way.
        /// </summary>
        private void ImportFromFile(object c)
        {
            if (!Controller.ImportSettings(this.path))
            {
                Controller.ShowDialog("Data import failed.", ModalDlgContent.Indeterminate);
            }

            Controller.HideDialog();
            context.State = new Running(context);
            context.State.Handle(context);
        }

        private void ImportStrappingFromFile(object c)
        {
            if (!Controller.ImportStrappingTable(this.path))
            {
                Controller.ShowDialog("Data import failed.", ModalDlgContent.Indeterminate);
            }

            Controller.HideDialog();
            context.State = new Running(context);
            context.State.Handle(context);
        }
    }
}
