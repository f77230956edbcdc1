namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;
    using Protocol.Enumerations;

    /// <summary>
    /// Reads the device setup on a worker thread. A Boot connection then goes to FlashAuth, and
    /// every other connection goes to Running.
    /// </summary>
    public class Learning : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the Learning class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Learning(Context c) : base(c)
        {
            // Created once per instance. A Thread can be started only once, so learning again
            // needs a new Learning, which every transition into this state creates.
            this.thread = new Thread(new ParameterizedThreadStart(this.LearnDevice));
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
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                // Shutdown continues to Discovery.
                context.State = new Discovery(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                if (context.IsCommActive)
                {
                    Controller.ShowDialog(AppSettings.Default.LearningMessageString, ModalDlgContent.Indeterminate);
                    // Handle can run many times while learning is in progress, and IsAlive keeps a
                    // second Start from happening.
                    if (!this.thread.IsAlive)
                    {
                        this.StartLearing(context);
                    }
                }
                else
                {
                    // No learning is done without an active port, so the machine falls back to
                    // port selection.
                    context.State = new Unconfigured(context);
                    context.State.Handle(context);
                }
            }

            // clear event flags
            context.ClearFlags();

            // indicate to dispatcher to continue processing event flags
            return true;
        }

        /// <summary>
        /// Calls the LearnDevice function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartLearing(ModelContext c)
        {
            this.thread.Start(c);
        }

        /// <summary>
        /// Gets the current field setup from a EVBERO device.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void LearnDevice(object c)
        {
            ModelContext context = (ModelContext)c;

            Controller.LearnDevice();
            EventManager.Initialize(context);
            Controller.HideDialog();

            // Boot connections go on to the flash password step, and all other connections go to
            // Running.
            if (ProtocolType.Boot == context.ConnectionType)
            {
                context.State = new FlashAuth(context);
                context.State.Handle(context);
            }
            else
            {
                context.State = new Running(context);
                context.State.Handle(context);
            }
        }
    }
}
