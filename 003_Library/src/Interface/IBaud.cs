/*
 * Changes the baud rate, taking an untyped argument and returning a bool.
 */
namespace Protocol.Interface
{
    public interface IBaud
    {
        bool WriteBaudRate(object args);
    }
}
