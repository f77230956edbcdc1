namespace Library
{
    /// <summary>
    /// Holds the current State and hands each request to it.
    /// </summary>
    public class Context
    {
        public State State { get; set; }

        public Context()
        {
        }

        public Context(State state)
        {
            State = state;
        }

        public virtual void Request(object obj)
        {
            State.Handle(this);
        }
    }
}
