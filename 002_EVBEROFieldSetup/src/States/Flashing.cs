namespace LP_FieldSetup
{
    using System.Threading;
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    /// <summary>
    /// Runs BootFlash on a worker thread. IsFlashing is true from start until the worker or a
    /// leaving path clears it.
    /// </summary>
    public class Flashing : State
    {
        /// <summary>
        /// A thread on which actions will be performed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Initializes a new instance of the Flashing class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Flashing(Context c) : base(c)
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
                // The thread stays null if shutdown arrives before ReqFlashStart started a worker.
                if (null != this.thread)
                {
                    this.thread.Abort();
                }

                // IsFlashing is cleared on every path that leaves this state.
                context.IsFlashing = false;
                context.State = new Learning(c);
                context.State.Handle(c);
            }
            else if (context.IsCommError)
            {
                context.IsFlashing = false;
                context.IsCommError = false;
                Controller.ShowDialog(AppSettings.Default.CommErrorString, ModalDlgContent.OkOnly);
                Controller.DialogWait();
                context.State = new Unconfigured(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)

                if (context.ReqFlashStart)
                {
                    // Cleared first so that a later Handle pass does not start a second worker.
                    context.ReqFlashStart = false;
                    Controller.ShowDialog(string.Empty, ModalDlgContent.FlashStatus);
                    context.IsFlashing = true;
                    this.StartFlashing(context);
                }
                else if (context.ReqFlashCancel)
                {
                    // Cancel only drops IsFlashing. The state and the worker thread are left as
                    // they are.
                    context.ReqFlashCancel = false;
                    context.IsFlashing = false;
                }
                else if (context.ReqFlashBack)
                {
                    context.ReqFlashBack = false;
                    context.IsFlashing = false;
                    context.State = new FlashSetting(context);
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
        /// Calls the FlashDevice function through a thread.
        /// </summary>
        /// <param name="c">Current state context.</param>
        private void StartFlashing(ModelContext c)
        {
            this.thread = new Thread(new ParameterizedThreadStart(this.FlashDevice));
            this.thread.Start(c);
        }

        /// <summary>
        /// Runs on the worker thread. When BootFlash returns, it re-enters the state machine from
        /// this thread.
        /// </summary>
        private void FlashDevice(object c)
        {
            ModelContext cxt = (ModelContext)c;
            Controller.BootFlash();
            cxt.IsFlashing = false;
            // Calls Handle on whatever state is current at that moment, not on this instance, so a
            // Back taken meanwhile is respected.
            cxt.State.Handle(cxt);
        }
    }
}
