namespace Library.Enumeration
{
    /// <summary>
    /// What the gauge's display shows (a field of the configuration word),
    /// numbered as the display settings list (AnalogDisplaySettingStrings) orders them.
    /// </summary>
    public enum DisplaySetting
    {
        DISPLAY_LEVEL,
        DISPLAY_TEMPERATURE,
        DISPLAY_VOLUME
    }
}
