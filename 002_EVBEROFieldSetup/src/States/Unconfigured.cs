namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    /// <summary>
    /// Port selection state. It opens the port on a worker thread, then either sets up an address
    /// search or goes straight to Discovery.
    /// </summary>
    public class Unconfigured : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the Unconfigured class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Unconfigured(Context c) : base(c)
        {
        }

        /// <summary>
        /// Processes state Event flags, handles Events, leaves timeout flag unchanged.
        /// </summary>
        /// <param name="c">Current state context.</param>
        /// <returns>true if event handling should continue, false if events should be redispatched after new state transition.</returns>
        public override bool Handle(Context c)
        {
            ModelContext context = (ModelContext)c;

            // shutdown request flag
            if (context.Shutdown)
            {
                // The thread stays null until ReqConfigure has been handled.
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                if (context.IsCommActive)
                {
                    // The port is closed before the Shutdown state takes over.
                    Controller.CloseDevice();
                    context.IsCommActive = false;
                }

                context.State = new Shutdown(c);
                context.State.Handle(c);
            }
            else
            {
                // Every pass closes an open port, so any fallback into this state, such as after a
                // comm error, starts from a closed port.
                if (context.IsCommActive)
                {
                    Controller.CloseDevice();
                    context.IsCommActive = false;
                }

                // action required flags - must be cumulative (no exclusive conditions)
                if (context.ReqConfigure)
                {
                    // The port dialog is hidden so it cannot be used again while the worker opens
                    // the port.
                    Controller.HidePortDialog();
                    Controller.ShowDialog(AppSettings.Default.PortOpeningString, ModalDlgContent.Indeterminate);
                    this.StartConfigure(context);
                }
                else
                {
                    Controller.ShowPortDialog(AppSettings.Default.PortSelectionString);
                    // These values are reset on every idle pass, so nothing is left over from an
                    // earlier connection when the next ReqConfigure arrives.
                    context.IsCommActive = false;
                    context.IsConfigured = false;
                    context.ConnectionType = Protocol.Enumerations.ProtocolType.None;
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
        /// Calls the ConfigureDevice function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartConfigure(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.ConfigureDevice));
            this.thread.Start(c);
        }

        /// <summary>
        /// Configures the device for the Setup.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void ConfigureDevice(object c)
        {
            ModelContext context = (ModelContext)c;
            Controller.ShowDialog(AppSettings.Default.DataCreationString, ModalDlgContent.Indeterminate);
            // The port is opened with the connection type already stored in the context.
            if (Controller.OpenDevice(context.ConnectionType))
            {
                Controller.ShowDialog(AppSettings.Default.PortOpenString, ModalDlgContent.Indeterminate);
                context.IsCommActive = true;
                context.IsConfigured = true;

                // Start discovery if no address was supplied.
                if (context.Address == -1)
                {
                    context.IsSearching = true;
                    if (Protocol.Enumerations.ProtocolType.Modbus == context.ConnectionType)
                    {
                        // Search adds one before each try, so starting at 0 makes 1 the first
                        // address tried.
                        context.Address = 0;
                        context.SearchEnd = 247;
                    }
                    else if (Protocol.Enumerations.ProtocolType.DDA == context.ConnectionType || Protocol.Enumerations.ProtocolType.ProtOmni == context.ConnectionType)
                    {
                        // DDA devices use address 191-255.
                        context.Address = 191;
                        // Starting at 191 makes 192 the first address tried.
                        context.SearchEnd = 255;
                    }
                    else if (Protocol.Enumerations.ProtocolType.USTD == context.ConnectionType || Protocol.Enumerations.ProtocolType.ProtTFD == context.ConnectionType)
                    {
                        // USTD and TFD devices use 2-byte address 1-255.
                        context.Address = -1;
                        // Address stays -1, so 0 is the first address tried. Other connection
                        // types keep -1 and leave SearchEnd as it was.
                        context.SearchEnd = 255;
                    }

                    context.State = new Search(context);
                    context.State.Handle(context);
                }
                else
                {
                    context.State = new Discovery(context);
                    context.State.Handle(context);
                }
            }
            else
            {
                // On failure the port is closed, the user must acknowledge with OK, and the port
                // dialog is shown again. The state stays Unconfigured.
                Controller.CloseDevice();
                Controller.ShowDialog(AppSettings.Default.PortFailureString, ModalDlgContent.OkOnly);
                Controller.DialogWait();
                Controller.ShowPortDialog(AppSettings.Default.PortSelectionString);
                context.IsCommActive = false;
                context.IsConfigured = false;
                context.ConnectionType = Protocol.Enumerations.ProtocolType.None;
            }
        }
    }
}
