namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using Protocol;
    using Protocol.Enumerations;
    using Resources;

    /// <summary>
    /// Discovery state: checks whether a device answers at the context address and moves to
    /// Learning, Search or Unconfigured.
    /// </summary>
    public class Discovery : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the Discovery class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Discovery(Context c) : base(c)
        {
        }

        /// <summary>
        /// Processes state Event flags, handles Events, leaves state event flag unchanged.
        /// </summary>
        /// <param name="c">Current state context.</param>
        /// <returns>true if event handling should continue, false if events should be redispatched after new state transition.</returns>
        public override bool Handle(Context c)
        {
            ModelContext context = (ModelContext)c;

            // shutdown request flag
            if (context.Shutdown)
            {
                // The worker may still be running ConfigureDevice. Aborting it stops it from
                // making its own state change after shutdown.
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                context.State = new Unconfigured(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                if (context.IsCommActive)
                {
                    // The check runs on its own thread so Handle returns at once and the flags
                    // below are cleared while the device is queried.
                    Controller.ShowDialog(AppSettings.Default.DiscoverAddressMessageString + context.Address.ToString() + ".", ModalDlgContent.Indeterminate);
                    // Only the latest thread is kept in the field, so a shutdown aborts only that
                    // one.
                    this.StartDiscovery(context);
                }
                else
                {
                    context.IsConfigured = false;
                    context.State = new Unconfigured(context);
                    context.State.Handle(context);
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
        private void StartDiscovery(ModelContext c)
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
            // This runs on the worker thread. View calls made from here are marshalled by the
            // Dispatcher in MainWindow.
            ModelContext context = (ModelContext)c;
            if (Controller.IsDeviceAlive())
            {
                Controller.ShowDialog(AppSettings.Default.DiscoveryModbusSuccess, ModalDlgContent.Indeterminate);
                context.State = new Learning(context);
                context.State.Handle(context);
            }
            else
            {
                // While searching, a silent device makes the state move on to Search, which shows
                // no failure dialog.
                if (context.IsSearching)
                {
                    context.State = new Search(context);
                    context.State.Handle(context);
                }
                else
                {
                    Controller.ShowDialog(AppSettings.Default.DiscoveryFailureString, ModalDlgContent.OkOnly);
                    // The state change to Unconfigured happens only after DialogWait returns.
                    Controller.DialogWait();

                    // Reset connection type setting when no device is found.
                    context.ConnectionType = ProtocolType.Modbus;
                    context.State = new Unconfigured(context);
                    context.State.Handle(context);
                }
            }
        }
    }
}
