namespace LP_FieldSetup
{
    using Library;
    using Library.Enumeration;
    using LP_FieldSetup.Resources;

    /// <summary>
    /// Main state after learning. It hands file transfer requests to Export and Import and manages
    /// the settings panel.
    /// </summary>
    public class Running : State
    {
        /// <summary>
        /// Initializes a new instance of the Running class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Running(Context c) : base(c)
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
                // IsRunning is cleared on both paths that leave this state.
                context.IsRunning = false;
                context.State = new Learning(c);
                context.State.Handle(c);
            }
            else if (context.IsCommError)
            {
                context.IsRunning = false;
                context.IsCommError = false;
                Controller.ShowDialog(AppSettings.Default.CommErrorString, ModalDlgContent.OkOnly);
                Controller.DialogWait();
                context.State = new Unconfigured(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                context.IsRunning = true;

                // Only the first set flag is taken in a pass, in this order: update, export,
                // strapping export, import, strapping import.
                if (context.ReqUpdate)
                {
                    context.State = new Update(context);
                    context.State.Handle(context);
                }
                else if (context.ReqExport)
                {
                    context.State = new Export(context);
                    context.State.Handle(context);
                }
                else if (context.ReqStrappingExport)
                {
                    // Both export flags lead to Export, which reads the flags itself to choose the
                    // file type. The same holds for Import below.
                    context.State = new Export(context);
                    context.State.Handle(context);
                }
                else if (context.ReqImport)
                {
                    context.State = new Import(context);
                    context.State.Handle(context);
                }
                else if (context.ReqStrappingImport)
                {
                    context.State = new Import(context);
                    context.State.Handle(context);
                }
                else
                {
                    // Action required flags - must be mutually exclusive.
                    if (context.ReqShowSettings)
                    {
                        // This toggles rather than sets, so two requests in a row leave the panel
                        // hidden again.
                        context.IsSettingsShown = !context.IsSettingsShown;
                    }

                    if (context.IsConfigurationChanged)
                    {
                        // The flag is consumed here and nothing else is done with it.
                        context.IsConfigurationChanged = false;
                    }

                    // State transition computations.
                    if (context.IsSettingsShown)
                    {
                        // Change current display settings.
                        if ((context.ReqDisplaySettings != context.ActiveDisplaySettings)
                            && (SettingsType.None != context.ReqDisplaySettings))
                        {
                            context.ActiveDisplaySettings = context.ReqDisplaySettings;
                        }

                        // IsSettingsActive is true only while some panel other than None is
                        // active.
                        if (SettingsType.None == context.ActiveDisplaySettings)
                        {
                            context.IsSettingsActive = false;
                        }
                        else
                        {
                            context.IsSettingsActive = true;
                        }
                    }
                    else
                    {
                        // Hiding the panel resets it to None, so reopening shows no panel until a
                        // new request arrives.
                        context.IsSettingsActive = false;

                        if (SettingsType.None != context.ActiveDisplaySettings)
                        {
                            context.ActiveDisplaySettings = SettingsType.None;
                        }

                        context.ActiveDisplaySettings = SettingsType.None;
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
    }
}
