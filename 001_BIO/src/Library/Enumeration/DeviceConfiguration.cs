/*
 * Wraps the gauge's configuration word so that each flag reads and writes one bit through Get and
 * Set, and DisplaySettings reads and writes a two-bit field; every change is written into Word, so
 * reading Word afterwards gives the altered configuration.
 */
namespace Library.Enumeration
{
    /// <summary>
    /// The gauge's configuration word (ConfigurationData.Configuration), one bit per flag.
    /// Bit 3 is the temperature bit the HART device classes test (0x08); the display bit
    /// is set when the display is off (the settings page shows it inverted).
    /// </summary>
    public class DeviceConfiguration
    {
        private const uint PRODUCT = 1u << 0;
        private const uint INTERFACE = 1u << 1;
        private const uint ROOF = 1u << 2;
        private const uint TEMPERATURE = 1u << 3;
        private const uint TEMP_FILTER = 1u << 4;
        private const uint TEMP_16BIT = 1u << 5;
        private const uint TEMP_DELTA = 1u << 6;
        private const uint DISPLAY_OFF = 1u << 7;
        private const uint VOLUME = 1u << 8;
        private const uint ALARM_SELECTION = 1u << 9;
        private const uint AUTO_THRESHOLD = 1u << 10;
        private const uint LOOP2_PRESENT = 1u << 11;
        private const uint NOISE_DETECTION = 1u << 12;
        private const uint LOBE_COUNT = 1u << 13;
        private const uint REVERSE_MEASURE = 1u << 14;
        private const int DISPLAY_SETTING_SHIFT = 15;
        /// <summary>
        /// Covers bits 15 and 16 (mask 0x18000); any flag added later must start at bit 17 to stay
        /// clear of this field.
        /// </summary>
        private const uint DISPLAY_SETTING = 3u << DISPLAY_SETTING_SHIFT;

        /// <summary>
        /// Changed only through the flag and DisplaySettings setters, which keep every bit they
        /// don't touch.
        /// </summary>
        public uint Word { get; private set; }

        public DeviceConfiguration(uint word)
        {
            Word = word;
        }

        public bool ProductEnabled { get { return Get(PRODUCT); } set { Set(PRODUCT, value); } }
        public bool InterfaceEnabled { get { return Get(INTERFACE); } set { Set(INTERFACE, value); } }
        public bool RoofEnabled { get { return Get(ROOF); } set { Set(ROOF, value); } }
        public bool TemperatureEnabled { get { return Get(TEMPERATURE); } set { Set(TEMPERATURE, value); } }
        public bool TempFilterEnabled { get { return Get(TEMP_FILTER); } set { Set(TEMP_FILTER, value); } }
        public bool Temp16BitEnabled { get { return Get(TEMP_16BIT); } set { Set(TEMP_16BIT, value); } }
        public bool TempDelta { get { return Get(TEMP_DELTA); } set { Set(TEMP_DELTA, value); } }
        /// <summary>
        /// Inverted: a set bit 7 reads as false, and setting the property to true clears the bit.
        /// </summary>
        public bool DisplayEnabled { get { return !Get(DISPLAY_OFF); } set { Set(DISPLAY_OFF, !value); } }
        public bool VolumeEnabled { get { return Get(VOLUME); } set { Set(VOLUME, value); } }
        public bool AlarmSelection { get { return Get(ALARM_SELECTION); } set { Set(ALARM_SELECTION, value); } }
        public bool AutoThresholdEnabled { get { return Get(AUTO_THRESHOLD); } set { Set(AUTO_THRESHOLD, value); } }
        public bool Loop2Present { get { return Get(LOOP2_PRESENT); } set { Set(LOOP2_PRESENT, value); } }
        public bool NoiseDetectionEnabled { get { return Get(NOISE_DETECTION); } set { Set(NOISE_DETECTION, value); } }
        public bool LobeCountEnabled { get { return Get(LOBE_COUNT); } set { Set(LOBE_COUNT, value); } }
        public bool ReverseMeasure { get { return Get(REVERSE_MEASURE); } set { Set(REVERSE_MEASURE, value); } }

        public DisplaySetting DisplaySettings
        {
            // Masks bits 15 and 16 and shifts them down, e.g. Word 0x10080 gives 0x10000 >> 15 =
            // 2, DISPLAY_VOLUME; a field value of 3 has no named member.
            get { return (DisplaySetting)((Word & DISPLAY_SETTING) >> DISPLAY_SETTING_SHIFT); }
            // Clears the field, then ORs in the shifted value masked to two bits, so the other
            // flags survive, e.g. setting DISPLAY_TEMPERATURE on 0x10080 gives 0x8080.
            set { Word = (Word & ~DISPLAY_SETTING) | (((uint)value << DISPLAY_SETTING_SHIFT) & DISPLAY_SETTING); }
        }

        private bool Get(uint bit)
        {
            return (Word & bit) != 0;
        }

        private void Set(uint bit, bool on)
        {
            // Sets or clears just the given bit, e.g. clearing TEMPERATURE (0x08) on Word 0x09
            // leaves 0x01.
            Word = on ? (Word | bit) : (Word & ~bit);
        }
    }
}
