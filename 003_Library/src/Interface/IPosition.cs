/*
 * Reads product, interface and roof positions, and reads or writes the length units.
 */
namespace Protocol.Interface
{
    public interface IPosition
    {
        bool ReadProduct(object args);
        bool ReadInterface(object args);
        bool ReadRoof(object args);
        bool ReadLengthUnits(object args);
        bool WriteLengthUnits(object args);

    }

}
