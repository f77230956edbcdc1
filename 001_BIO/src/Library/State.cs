namespace Library
{
    /// <summary>
    /// A state of a Context's state machine: handles the context's requests
    /// and sets the context's next state.
    /// </summary>
    public abstract class State
    {
        /// <summary>
        /// The context this state belongs to (for work the state does on its own threads).
        /// </summary>
        protected Context context;

        public State(Context c)
        {
            context = c;
        }

        /// <summary>
        /// Processes the context's request flags.
        /// </summary>
        /// <returns>true if event handling should continue.</returns>
        public abstract bool Handle(Context c);
    }
}
