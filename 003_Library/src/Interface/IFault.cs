/*
 * Reads device faults through an untyped argument, returning a bool.
 */
namespace Protocol.Interface
{
    public interface IFault
    {
        bool ReadFaults(object args);
    }

}
