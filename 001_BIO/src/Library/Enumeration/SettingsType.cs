namespace Library.Enumeration
{
    /// <summary>
    /// Settings groups of the gauge (one settings page each)
    /// </summary>
    public enum SettingsType
    {
        None,
        Configuration,
        Level,
        Signal,
        Temperature,
        Volume,
        Memory,
        AnalogOutput,
        Backup
    }
}
