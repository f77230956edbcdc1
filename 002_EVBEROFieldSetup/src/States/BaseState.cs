namespace LP_FieldSetup
{
    using Library;

    /// <summary>
    /// Parent context for states.
    /// </summary>
    public abstract class BaseState : State
    {
        protected static ModelContext InternalContext;

        /// <summary>
        /// Initializes a new instance of the BaseState class.
        /// </summary>
        /// <param name="c">Current state context.</param>
        public BaseState(Context c) : base(c)
        {
            // InternalContext is static, so each new state overwrites it for all states; the cast
            // throws unless c is a ModelContext.
            InternalContext = (ModelContext)c;
        }
    }
}
