namespace Library
{
    /// <summary>
    /// One row of the volume strapping table: a level position and the volume at it.
    /// </summary>
    public class StrappingTableEntry
    {
        public double Position { get; private set; }
        public double Volume { get; private set; }

        public StrappingTableEntry(double position, double volume)
        {
            Position = position;
            Volume = volume;
        }
    }
}
