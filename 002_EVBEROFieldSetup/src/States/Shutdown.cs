namespace LP_FieldSetup
{
    using Library;

    /// <summary>
    /// Derives from State rather than BaseState, so constructing it leaves the shared
    /// InternalContext unchanged.
    /// </summary>
    public class Shutdown : State
    {
        /// <summary>
        /// Initializes a new instance of the Shutdown class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public Shutdown(Context c) : base(c)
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
            // Always true, so events are never redispatched from this state.
            return true;
        }
    }
}
