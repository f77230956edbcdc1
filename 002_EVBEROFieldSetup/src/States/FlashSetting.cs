namespace LP_FieldSetup
{
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    /// <summary>
    /// Boot file selection step between FlashAuth and Flashing.
    /// </summary>
    public class FlashSetting : State
    {
        /// <summary>
        /// Initializes a new instance of the FlashSetting class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public FlashSetting(Context c) : base(c)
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
                context.State = new Learning(c);
                context.State.Handle(c);
            }
            else if (context.IsCommError)
            {
                context.IsCommError = false;
                Controller.ShowDialog(AppSettings.Default.CommErrorString, ModalDlgContent.OkOnly);
                Controller.DialogWait();
                context.State = new Unconfigured(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                Controller.ShowDialog(string.Empty, ModalDlgContent.Flash);

                if (context.ReqFlashNext)
                {
                    context.ReqFlashNext = false;
                    // Next goes on only when BootFilePath names an existing file. Otherwise the
                    // flag is dropped and the dialog stays.
                    if (FileManager.FileExists(context.BootFilePath))
                    {
                        // Set so that the Flashing Handle call just below starts the worker at
                        // once.
                        context.ReqFlashStart = true;
                        context.State = new Flashing(context);
                        context.State.Handle(context);
                    }
                }
                else if (context.ReqFlashBack)
                {
                    context.ReqFlashBack = false;
                    context.State = new FlashAuth(context);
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
    }
}
