namespace LP_FieldSetup
{
    using Library;
    using Library.Enumeration;
    using Protocol.Enumerations;
    using Resources;

    /// <summary>
    /// Tries one address per pass by handing each one to Discovery, and gives up once Address has
    /// passed SearchEnd.
    /// </summary>
    public class Search : State
    {
        /// <summary>
        /// Initializes a new instance of the Search class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Search(Context c) : base(c)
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
                context.IsSearching = false;
                context.State = new Unconfigured(c);
                context.State.Handle(c);
            }
            else
            {
                // action required flags - must be cumulative (no exclusive conditions)
                if (context.Address > context.SearchEnd)
                {
                    Controller.ShowDialog(AppSettings.Default.DiscoveryFailureString, ModalDlgContent.OkOnly);
                    Controller.DialogWait();
                    context.IsSearching = false;
                    // After a failed search the connection type is reset to Modbus.
                    context.ConnectionType = ProtocolType.Modbus;
                    context.State = new Unconfigured(context);
                    context.State.Handle(context);
                }
                else
                {
                    // The pre-increment stores the new address in the context before the device is
                    // told about it.
                    Controller.SetDeviceAddress(++context.Address);
                    context.State = new Discovery(context);
                    context.State.Handle(context);
                }
            }

            // clear event flags
            context.ClearFlags();

            // indicate to dispatcher to continue processing event flags
            return true;
        }
    }
}
