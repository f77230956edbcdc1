namespace Library.Enumeration
{
    /// <summary>
    /// Volume calculation mode of the gauge
    /// </summary>
    public enum VolumeMode
    {
        INCH = 0,
        Sphere = 1
    }
}
