/*
 * A WPF page for the level settings of a device: units, number of averages, level method, offset
 * and delta calibrations for the roof, product and interface sections, and six high and low alarm
 * thresholds. Device values arrive through the IDataControl Set methods, are stored in the shared
 * dataModel, and are drawn on the UI thread through Dispatcher.BeginInvoke. User edits flow back
 * the other way: the event handlers parse the text, write into dataModel.levelData, set the
 * WriteUnits or WriteOffsets flags and paint the field with "InValidColor" until the next device
 * read repaints it "SliderText". The device configuration must be set before level data is shown,
 * because it decides which row maps to the Level1, Level2 and Level3 offset slots and whether
 * offsets and alarms are drawn at all. The Read and Write buttons only ask the Controller to start
 * a device transfer.
 */
using System;
using System.Collections;
using System.Windows.Threading;
using System.Windows.Controls;
using Protocol.Enumerations;
using Library.Enumeration;
using System.Windows;
using System.Windows.Media;
using Protocol;
using LP_FieldSetup.Converter;

namespace LP_FieldSetup.Controls
{
    public partial class SettingsLevelControl : UserControl, IDataControl
    {

        /// <summary>
        /// The one shared instance, built when the class is first used and handed out by
        /// GetControl; the constructor is private, so no other instance can be made.
        /// </summary>
        private static SettingsLevelControl Control = new SettingsLevelControl();

        private const float OffsetScaling = 1000.0f;
        /// <summary>
        /// Alarm thresholds are kept in the model at ten times the shown value: the text "12.5" is
        /// stored as 125, and a stored 125 is shown as "12.5".
        /// </summary>
        private const float DeltaScaling = 10.0f;
        private const double LimitScaling = 100;

        //Hart Dirty Flags
        private bool IsDelta0Dirty = false;
        private bool IsDelta1Dirty = false;
        private bool IsDelta2Dirty = false;
        private bool IsOffset0Dirty = false;
        private bool IsOffset1Dirty = false;
        private bool IsOffset2Dirty = false;
        private bool IsLengthUnitsDirty = false;
        private bool IsNumAveragesDirty = false;

		// Variables for handling current level
		private bool IsCurrentLevel = false;
        /// <summary>
        /// Set only inside the action queued by SetConfigurationData, so it stays null until that
        /// action runs. While it is null, SetLevelData skips offsets and alarms. The offset and
        /// delta handlers read its flags without a null check, so they rely on it being set first.
        /// </summary>
        private Library.Enumeration.DeviceConfiguration Configuration;
        /// <summary>
        /// Kept by InitializeControls and read later by GetReturnedUnits to pick the HART unit
        /// mapping.
        /// </summary>
        private Protocol.Enumerations.ProtocolType Type;

		// Alarm Dirty Flags
		private bool IsProductHighDirty = false;
		private bool IsProductLowDirty = false;
		private bool IsInterfaceHighDirty = false;
		private bool IsInterfaceLowDirty = false;
		private bool IsRoofHighDirty = false;
		private bool IsRoofLowDirty = false;

		// Checkboxes
		private bool IsProductHighEnabled = false;
		/// <summary>
		/// These mirror the alarm checkboxes: the Checked handlers set them true and the UnChecked
		/// handlers set them false, and each value is copied into the IsEnabled of its value box
		/// and unit label.
		/// </summary>
		private bool IsProductLowEnabled = false;
		private bool IsInterfaceHighEnabled = false;
		private bool IsInterfaceLowEnabled = false;
		private bool IsRoofHighEnabled = false;
		private bool IsRoofLowEnabled = false;

		//Levelplus Dirty Flags
		private uint LengthUnits = 255;

        /// <summary>
        /// The single store shared by the device callbacks and the UI handlers; GetLevelData hands
        /// its levelData back, including any pending user edits and write flags.
        /// </summary>
        private LLDevice.DeviceDataModel dataModel = new LLDevice.DeviceDataModel();

		/// <summary>
		/// InitializeComponent builds the elements declared in the XAML that the rest of this class
		/// uses by name, so it has to run before any other member touches them.
		/// </summary>
		private SettingsLevelControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Callers always get the same static instance, so all pages share one dataModel and one
		/// set of dirty state.
		/// </summary>
		public static SettingsLevelControl GetControl()
		{
			return Control;
		}

        /// <summary>
        /// For AST4000B devices this hides the averaging choice, the whole offsets border and the
        /// filtering section; for any other type it changes nothing. The work is queued on the UI
        /// thread, so the method can be called from any thread.
        /// </summary>
        public void Initialize(ProtocolType type)
        {
            if (ProtocolType.AST4000B == type)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.NumAveragesLabel.Visibility = Visibility.Collapsed;
                    this.NumAveragesValue.Visibility = Visibility.Collapsed;
                    this.OffsetsBorder.Visibility = Visibility.Collapsed;
                    this.FilteringSettings.Visibility = Visibility.Collapsed;
                }));
            }
        }

        /// <summary>
        /// Sets the layout that depends on factory mode and protocol, then sets the default level
        /// mode. Each UI change is queued separately on the dispatcher, so the changes land in the
        /// order they were queued but only after this method returns.
        /// </summary>
        public void InitializeControls(Protocol.Enumerations.ProtocolType type)
        {
            Type = type;
            if (!Controller.GetFactoryMode())
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.FilteringSettings.Visibility = Visibility.Collapsed;
                }));
            }

            if (Controller.GetFactoryMode())
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // In factory mode the level method list is swapped for a factory list. The
                    // handlers still treat index 0 as Mode 1 and every other index as Mode 0,
                    // whichever list is loaded.
                    LevelMethod.ItemsSource = (ArrayList)FindResource("FactoryLevelMethodStrings");
                }));
            }

            if (ProtocolType.HART == type || ProtocolType.AST4000B == Type)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // HART and AST4000B use a shorter unit list, so GetReturnedUnits shifts device
                    // codes above 2 down by one to find the right index.
                    this.LevelUnitsValue.ItemsSource = (ArrayList)this.FindResource("HartLengthUnitsStrings");
                }));
            }


            // The alarm section is shown only for Modbus and Demo; for any other protocol it is
            // collapsed, even if it was shown before.
            if (ProtocolType.Modbus == Type || ProtocolType.Demo == Type)
            {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.AlarmsBorder.Visibility = Visibility.Visible;
                    }));
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.AlarmsBorder.Visibility = Visibility.Collapsed;
                }));
            }

            // Mode 1 matches LevelMethod index 0, the same mapping the LevelMethod and offset
            // handlers use, so a write before any selection uses that mode.
            dataModel.levelData.Mode = 1;
        }

        // Interface Methods
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }

		/// <summary>
		/// This and the other IDataControl members with empty bodies, up to SetAlarmData, ignore
		/// their argument and leave it as it was. The page only takes in configuration, level,
		/// position and volume data, and it only gives out level data.
		/// </summary>
		public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data)
		{
        }

		public void GetCurrentData(ref LLDevice.CurrentData data)
		{
		}

		public void GetFaultData(ref LLDevice.FaultData data)
		{
		}

        public void GetAlarmData(ref LLDevice.AlarmData data)
        {
        }

		public void GetPositionData(ref LLDevice.PositionData data)
		{
		}

		public void GetSignalData(ref LLDevice.SignalData data)
		{
		}

		public void GetTemperatureData(ref LLDevice.TemperatureData data)
		{
		}

		public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
		{
		}

		public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
		{
		}

		public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
		{
		}

		public void GetVolumeData(ref LLDevice.VolumeData data)
		{
		}

		public void SetCurrentData(ref LLDevice.CurrentData data)
		{
		}

		public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
		{
		}

		public void SetFaultData(ref LLDevice.FaultData data)
		{
		}

		public void SetSignalData(ref LLDevice.SignalData data)
		{
		}

		public void SetTemperatureData(ref LLDevice.TemperatureData data)
		{
		}

		public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
		{
		}

		public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
		{
		}

		public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
		{
		}

        public void SetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        /// <summary>
        /// Returns the model's level data as it stands, with any edits made through the handlers
        /// and the WriteUnits and WriteOffsets flags they set.
        /// </summary>
        public void GetLevelData(ref LLDevice.LevelData data)
        {
			data = dataModel.levelData;
        }

        /// <summary>
        /// The data is stored at once on the caller's thread. The configuration object and the row
        /// layout are built later on the UI thread.
        /// </summary>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
			dataModel.configurationData = data;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Because this runs in a queued action, a SetLevelData action queued after this
                // one will find Configuration set. A SetLevelData action queued earlier will still
                // see it as null and skip offsets and alarms.
                Configuration = new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration);
                UpdateConfiguration(Configuration);
            }));
        }

        /// <summary>
        /// Stores the data at once. The queued action then reads dataModel.levelData when it runs,
        /// so if several updates arrive quickly, each action draws the latest data stored.
        /// </summary>
        public void SetLevelData(ref LLDevice.LevelData data)
        {
			dataModel.levelData = data;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                
                // Setting SelectedIndex can raise LevelUnitsValue_SelectionChanged, which flags
                // the units for writing and paints them "InValidColor". Restoring the color and
                // clearing WriteUnits right after keeps a device read from looking like a user
                // edit, so this order has to stay.
                LevelUnitsValue.SelectedIndex = GetReturnedUnits((int)dataModel.levelData.Units);
                LevelUnitsValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                dataModel.levelData.WriteUnits = 0;

                // Same pattern for averages. A device value of 10 selects index 5; any value
                // outside 5 to 64 selects index 0. The selection handler may run and paint the
                // box, so the color is reset on the next line.
                NumAveragesValue.SelectedIndex = GetReturnedAverages((int)dataModel.levelData.Averages);
                NumAveragesValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                // Offsets and alarms depend on which sections are enabled, so they are drawn only
                // once a configuration is known.
                if (Configuration != null)
                {
                    // handle offset 0;
                    HandleOffset0(ref dataModel.levelData);

                    // handle offset 1;
                    HandleOffset1(ref dataModel.levelData);

                    // handle offset 2;
                    HandleOffset2(ref dataModel.levelData);
                    // The HandleOffset methods detach the text handlers while they write, so no
                    // offset bit is set during this refresh. Clearing WriteOffsets here drops any
                    // bits left from earlier edits, now that fresh device values are shown.
                    dataModel.levelData.WriteOffsets = 0;
                    // This calls the overload that takes LevelData and fills the alarm rows, not
                    // the empty interface method that takes CurrentConfigData.
                    SetCurrentConfigData(ref dataModel.levelData);
                }
            }));
        }

		/// <summary>
		/// Sets the six offset and delta unit labels from the position data's length units. The
		/// alarm unit labels follow these units only when the level data's AlarmUnits is 3.
		/// </summary>
		public void SetPositionData(ref LLDevice.PositionData data)
		{
			dataModel.positionData = data;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                RoofOffsetUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                RoofOffsetUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                RoofDeltaUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                RoofDeltaUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                ProductOffsetUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                ProductOffsetUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                ProductDeltaUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                ProductDeltaUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceOffsetUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                InterfaceOffsetUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceDeltaUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                InterfaceDeltaUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

                // This reads dataModel.levelData as it is when the action runs. If level data
                // arrives later, the alarm unit labels are not redrawn until the position data
                // comes again.
                if (3 == dataModel.levelData.AlarmUnits)
                {
                    // Alarms
                    ProductHighUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                    ProductLowUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                    InterfaceHighUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                    InterfaceLowUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                    RoofHighUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                    RoofLowUnits.Text = LengthUnitConverter.ConvertShort(dataModel.positionData.Units);
                }
            }));
		}

		/// <summary>
		/// Alarm unit labels show volume unit names only when AlarmUnits is 2; for any other value
		/// this method only stores the data.
		/// </summary>
		public void SetVolumeData(ref LLDevice.VolumeData data)
		{
			dataModel.volumeData = data;

            Dispatcher.BeginInvoke(new Action(() =>
            {
                // With AlarmUnits 3 the position handler writes length units into the same labels.
                // Whichever of the two handlers runs for the matching code decides the text.
                if (2 == dataModel.levelData.AlarmUnits)
                {
                    // Alarms
                    ProductHighUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                    ProductLowUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                    InterfaceHighUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                    InterfaceLowUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                    RoofHighUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                    RoofLowUnits.Text = VolumeUnitConverter.ConvertShort(dataModel.volumeData.VolumeUnits);
                }
            }));
        }

        /// <summary>
        /// Fills the first offset slot (Level1) into the first enabled section, checked in the
        /// order roof, product, interface. Each TextChanged handler is detached before the text is
        /// set and attached again after, so the refresh does not mark the field as edited or write
        /// it back into the model. Offsets are shown with three decimals ("N3") and deltas with
        /// five ("N5"); for example 1.5 becomes "1.500" and "1.50000".
        /// </summary>
        private void HandleOffset0(ref LLDevice.LevelData data )
        {
            // roof or product offset 0
            if (Configuration.RoofEnabled)
            {
                // Roof Calibrations
                RoofOffsetValue.TextChanged -= RoofOffsetValue_TextChanged;
                RoofOffsetValue.Text = data.Level1Offset.ToString("N3");
                RoofOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                RoofOffsetValue.TextChanged += RoofOffsetValue_TextChanged;
                RoofDeltaValue.TextChanged -= RoofDeltaValue_TextChanged;
                RoofDeltaValue.Text = data.Level1Delta.ToString("N5");
                RoofDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                RoofDeltaValue.TextChanged += RoofDeltaValue_TextChanged;

            }
            else if (Configuration.ProductEnabled)
            {
                // Product Calibrations 
                ProductOffsetValue.TextChanged -= ProductOffsetValue_TextChanged;
                ProductOffsetValue.Text = data.Level1Offset.ToString("N3");
                ProductOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                ProductOffsetValue.TextChanged += ProductOffsetValue_TextChanged;
                ProductDeltaValue.TextChanged -= ProductDeltaValue_TextChanged;
                ProductDeltaValue.Text = data.Level1Delta.ToString("N5");
                ProductDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                ProductDeltaValue.TextChanged += ProductDeltaValue_TextChanged;

            }
            else if (Configuration.InterfaceEnabled)
            {
                // Interface Calibrations 
                InterfaceOffsetValue.TextChanged -= InterfaceOffsetValue_TextChanged;
                InterfaceOffsetValue.Text = data.Level1Offset.ToString("N3");
                InterfaceOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceOffsetValue.TextChanged += InterfaceOffsetValue_TextChanged;
                InterfaceDeltaValue.TextChanged -= InterfaceDeltaValue_TextChanged;
                InterfaceDeltaValue.Text = data.Level1Delta.ToString("N5");
                InterfaceDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceDeltaValue.TextChanged += InterfaceDeltaValue_TextChanged;
            }
        }

        /// <summary>
        /// Fills the second slot (Level2). With roof enabled it goes to product if product is
        /// enabled, or else to interface. Without roof it goes to interface only when product and
        /// interface are both enabled. A single enabled section never uses this slot.
        /// </summary>
        public void HandleOffset1(ref LLDevice.LevelData data )
        {
            // Possibilities for Offset 1 (Middle Row)
            // They can not have interface and product alone for offset 1
            // Either roof (1 offset) and product (2 offset)  = offset 0 roof, offset 1 product
            // Roof (1 offset0) and interface (2 offset1) = offset 0 roof, offset 1 interface
            if (Configuration.RoofEnabled)
            {
                // Product Calibrations
                if (Configuration.ProductEnabled)
                {
                    ProductOffsetValue.TextChanged -= ProductOffsetValue_TextChanged;
                    ProductOffsetValue.Text = data.Level2Offset.ToString("N3");
                    ProductOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    ProductOffsetValue.TextChanged += ProductOffsetValue_TextChanged;
                    ProductDeltaValue.TextChanged -= ProductDeltaValue_TextChanged;
                    ProductDeltaValue.Text = data.Level2Delta.ToString("N5");
                    ProductDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    ProductDeltaValue.TextChanged += ProductDeltaValue_TextChanged;
                }
                // Interface Calibrations
                else if (Configuration.InterfaceEnabled)
                {
                    InterfaceOffsetValue.TextChanged -= InterfaceOffsetValue_TextChanged;
                    InterfaceOffsetValue.Text = data.Level2Offset.ToString("N3");
                    InterfaceOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    InterfaceOffsetValue.TextChanged += InterfaceOffsetValue_TextChanged;
                    InterfaceDeltaValue.TextChanged -= InterfaceDeltaValue_TextChanged;
                    InterfaceDeltaValue.Text = data.Level2Delta.ToString("N5");
                    InterfaceDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    InterfaceDeltaValue.TextChanged += InterfaceDeltaValue_TextChanged;
                }

            }
            // Without roof, product and interface use offset 0 and 1
            // Either product (0) and interface (1)
            else if (Configuration.ProductEnabled && Configuration.InterfaceEnabled)
            {
                InterfaceOffsetValue.TextChanged -= InterfaceOffsetValue_TextChanged;
                InterfaceOffsetValue.Text = data.Level2Offset.ToString("N3");
                InterfaceOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceOffsetValue.TextChanged += InterfaceOffsetValue_TextChanged;
                InterfaceDeltaValue.TextChanged -= InterfaceDeltaValue_TextChanged;
                InterfaceDeltaValue.Text = data.Level2Delta.ToString("N5");
                InterfaceDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                InterfaceDeltaValue.TextChanged += InterfaceDeltaValue_TextChanged;
            }
        }

        /// <summary>
        /// Fills the third slot (Level3) into the interface row when roof and product are both
        /// enabled. With all three sections enabled this gives roof Level1, product Level2 and
        /// interface Level3.
        /// </summary>
        public void HandleOffset2(ref LLDevice.LevelData data )
        {

                // Possibilities for Offset 2 (Bottom Row, ea all 3)           
                // roof (0) or product (1) and interface (2) for offset 0, 1 and 2
                if (Configuration.RoofEnabled && Configuration.ProductEnabled)
                {
                    // Interface Calibrations
                    InterfaceOffsetValue.TextChanged -= InterfaceOffsetValue_TextChanged;
                    InterfaceOffsetValue.Text = data.Level3Offset.ToString("N3");
                    InterfaceOffsetValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    InterfaceOffsetValue.TextChanged += InterfaceOffsetValue_TextChanged;
                    InterfaceDeltaValue.TextChanged -= InterfaceDeltaValue_TextChanged;
                    InterfaceDeltaValue.Text = data.Level3Delta.ToString("N5");
                    InterfaceDeltaValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                    InterfaceDeltaValue.TextChanged += InterfaceDeltaValue_TextChanged;
                }
        }

        /// <summary>
        /// For each of the six alarms, a stored value between -2147483.0 and 2147483.0 inclusive is
        /// shown divided by DeltaScaling with one decimal, and its checkbox is ticked. Any value
        /// outside that range shows "Disabled", unticks the box and greys out the row. The value
        /// text is set first and the checkbox second, because changing IsChecked runs the Checked
        /// or UnChecked handler, which reads that text.
        /// </summary>
        public void SetCurrentConfigData(ref LLDevice.LevelData d )
        {
            // product high alarm
            if ((d.ProductHighAlarm <= 2147483.0) && (d.ProductHighAlarm >= -2147483.0))
            {
                // For example, a stored 125 is shown as "12.5". Setting Text also raises
                // ProductHighValue_TextChanged, which writes 125 back into the model and paints
                // the box "InValidColor"; the color is reset at the end of this block.
                ProductHighValue.Text = (d.ProductHighAlarm / DeltaScaling).ToString("N1");
                // If the box was unticked, ticking it runs ProductHighCheckbox_Checked, which
                // reads the new text again.
                ProductHighCheckbox.IsChecked = true;
                ProductHighValue.IsEnabled = true;
                ProductHighUnits.IsEnabled = true;
            }else
            {
                // "Disabled" fails float.TryParse, so the TextChanged handler leaves the stored
                // sentinel as it is.
                ProductHighValue.Text = "Disabled";
                ProductHighCheckbox.IsChecked = false;
                ProductHighValue.IsEnabled = false;
                ProductHighUnits.IsEnabled = false;
            }
            // The colors are reset only after Text and IsChecked are set, so the handlers'
            // "InValidColor" does not survive a device refresh.
            ProductHighValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            ProductHighUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

            // product low alarm
            if ((d.ProductLowAlarm <= 2147483.0) && (d.ProductLowAlarm >= -2147483.0))
            {
                // Same rule and scaling as product high; an enabled low alarm stored as -30 shows
                // "-3.0".
                ProductLowValue.Text = (d.ProductLowAlarm / DeltaScaling).ToString("N1");
                ProductLowCheckbox.IsChecked = true;
                ProductLowValue.IsEnabled = true;
                ProductLowUnits.IsEnabled = true;
            }else
            {
                ProductLowValue.Text = "Disabled";
                ProductLowCheckbox.IsChecked = false;
                ProductLowValue.IsEnabled = false;
                ProductLowUnits.IsEnabled = false;
            }
            ProductLowValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            ProductLowUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

            // interface high alarm
            if ((d.InterfaceHighAlarm <= 2147483.0) && (d.InterfaceHighAlarm >= -2147483.0))
            {
                // Same rule for the interface high alarm.
                InterfaceHighValue.Text = (d.InterfaceHighAlarm / DeltaScaling).ToString("N1");
                InterfaceHighCheckbox.IsChecked = true;
                InterfaceHighValue.IsEnabled = true;
                InterfaceHighUnits.IsEnabled = true;
            }
            else
            {
                InterfaceHighValue.Text = "Disabled";
                InterfaceHighCheckbox.IsChecked = false;
                InterfaceHighValue.IsEnabled = false;
                InterfaceHighUnits.IsEnabled = false;
            }
            InterfaceHighValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            InterfaceHighUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

            // interface low alarm
            if ((d.InterfaceLowAlarm <= 2147483.0) && (d.InterfaceLowAlarm >= -2147483.0))
            {
                // Same rule for the interface low alarm.
                InterfaceLowValue.Text = (d.InterfaceLowAlarm / DeltaScaling).ToString("N1");
                InterfaceLowCheckbox.IsChecked = true;
                InterfaceLowValue.IsEnabled = true;
                InterfaceLowUnits.IsEnabled = true;
            }else
            {
                InterfaceLowValue.Text = "Disabled";
                InterfaceLowCheckbox.IsChecked = false;
                InterfaceLowValue.IsEnabled = false;
                InterfaceLowUnits.IsEnabled = false;
            }
            InterfaceLowValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            InterfaceLowUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

            // roof high alarm
            if ((d.RoofHighAlarm <= 2147483.0) && (d.RoofHighAlarm >= -2147483.0))
            {
                // Same rule for the roof high alarm.
                RoofHighValue.Text = (d.RoofHighAlarm / DeltaScaling).ToString("N1");
                RoofHighCheckbox.IsChecked = true;
                RoofHighValue.IsEnabled = true;
                RoofHighUnits.IsEnabled = true;
            }
            else
            {
                RoofHighValue.Text = "Disabled";
                RoofHighCheckbox.IsChecked = false;
                RoofHighValue.IsEnabled = false;
                RoofHighUnits.IsEnabled = false;
            }
            RoofHighValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            RoofHighUnits.Foreground = (SolidColorBrush)FindResource("SliderText");


            // roof low alarm
            if ((d.RoofLowAlarm <= 2147483.0) && (d.RoofLowAlarm >= -2147483.0))
            {
                // Same rule for the roof low alarm.
                RoofLowValue.Text = (d.RoofLowAlarm / DeltaScaling).ToString("N1");
                RoofLowCheckbox.IsChecked = true;
                RoofLowValue.IsEnabled = true;
                RoofLowUnits.IsEnabled = true;
            }
            else
            {
                RoofLowValue.Text = "Disabled";
                RoofLowCheckbox.IsChecked = false;
                RoofLowValue.IsEnabled = false;
                RoofLowUnits.IsEnabled = false;
            }
            RoofLowValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            RoofLowUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

        }

        // Control Events
        private void LevelUnitsValue_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Any selection change, including one caused by SetLevelData setting SelectedIndex,
            // flags the units for writing; SetLevelData clears the flag again after its own
            // change.
            dataModel.levelData.WriteUnits = 1;
            dataModel.levelData.Units = (uint)GetSelectedUnits();
            LevelUnitsValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        private void LevelMethod_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Index 0 means Mode 1 and any other index means Mode 0. The offset handlers work this
            // out again each time, so they use the mode currently selected.
            IsCurrentLevel = ((0 == LevelMethod.SelectedIndex) ? true : false);
            dataModel.levelData.Mode = (uint)((0 == LevelMethod.SelectedIndex) ? 1 : 0);
        }

        private void NumAveragesValue_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // No write flag is set for averages here; only the model value and the color change.
            dataModel.levelData.Averages = (uint)GetSelectedAverages();
            NumAveragesValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        /// <summary>
        /// Routes an edited product offset by section layout and level mode. In Mode 0 the value
        /// goes into the product's Level slot and sets the bit for that slot (1, 2 or 4). In Mode 1
        /// it goes into ProductCalibration and always sets bit 2.
        /// </summary>
        private void ProductOffsetValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            IsCurrentLevel = ((0 == LevelMethod.SelectedIndex) ? true : false);
            dataModel.levelData.Mode = (uint)((0 == LevelMethod.SelectedIndex) ? 1 : 0);

            // Text that does not parse as a float, such as an empty box, leaves the model and the
            // color unchanged.
            if (float.TryParse(ProductOffsetValue.Text, out data))
            {
                // product offset 0
                if (Configuration.RoofEnabled && Configuration.ProductEnabled)
                {
                    if (dataModel.levelData.Mode == 0)
                    {
                        dataModel.levelData.Level2Offset = data;
                        dataModel.levelData.WriteOffsets |= 2;
                    }else
                    {
                        dataModel.levelData.ProductCalibration = data;
                        dataModel.levelData.WriteOffsets |= 2;
                    }
                    
                }
                else if (Configuration.ProductEnabled)
                {
                    if (dataModel.levelData.Mode == 0)
                    {
                        // Without roof, product takes the first slot: Level1Offset and bit 1.
                        dataModel.levelData.Level1Offset = data;
                        dataModel.levelData.WriteOffsets |= 1;
                    }
                    else
                    {
                        dataModel.levelData.ProductCalibration = data;
                        dataModel.levelData.WriteOffsets |= 2;
                    }
                }
                // The field turns "InValidColor" whenever the text parses, even if product is
                // disabled and nothing was stored.
                ProductOffsetValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Routes an edited interface offset. In Mode 0 it goes into the interface's slot: Level3
        /// with bit 4 when all three sections are on, Level2 with bit 2 for roof plus interface or
        /// for product plus interface, and Level1 with bit 1 for interface alone. In Mode 1 it
        /// always goes into InterfaceCalibration with bit 4.
        /// </summary>
        private void InterfaceOffsetValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            IsCurrentLevel = ((0 == LevelMethod.SelectedIndex) ? true : false);
            dataModel.levelData.Mode = (uint)((0 == LevelMethod.SelectedIndex) ? 1 : 0);

            if (float.TryParse(InterfaceOffsetValue.Text, out data))
            {
                // interface offset 0
                if (Configuration.RoofEnabled)
                {
                    // With roof and product both ahead of it, interface is the third slot.
                    if (Configuration.ProductEnabled && Configuration.InterfaceEnabled)
                    {
                        if (dataModel.levelData.Mode == 0)
                        {
                            dataModel.levelData.Level3Offset = data;
                            dataModel.levelData.WriteOffsets |= 4;
                        }
                        else
                        {
                            dataModel.levelData.InterfaceCalibration = data;
                            dataModel.levelData.WriteOffsets |= 4;
                        }
                    }
                    else if (Configuration.InterfaceEnabled)
                    {
                        if (dataModel.levelData.Mode == 0)
                        {
                            // For roof plus interface, interface is the second slot.
                            dataModel.levelData.Level2Offset = data;
                            dataModel.levelData.WriteOffsets |= 2;
                        }
                        else
                        {
                            dataModel.levelData.InterfaceCalibration = data;
                            // In Mode 1 the bit follows the section, not the slot, so this is 4
                            // although the Mode 0 branch above uses 2.
                            dataModel.levelData.WriteOffsets |= 4;
                        }
                    }
                }
                // interface offset 1
                else if (Configuration.ProductEnabled && Configuration.InterfaceEnabled)
                {
                    if (dataModel.levelData.Mode == 0)
                    {
                        // Without roof, product holds slot 1 and interface holds slot 2.
                        dataModel.levelData.Level2Offset = data;
                        dataModel.levelData.WriteOffsets |= 2;
                    }
                    else
                    {
                        dataModel.levelData.InterfaceCalibration = data;
                        dataModel.levelData.WriteOffsets |= 4;
                    }
                }
                // interface offset 0
                else if (Configuration.InterfaceEnabled)
                {
                    if (dataModel.levelData.Mode == 0)
                    {
                        // Interface alone takes the first slot.
                        dataModel.levelData.Level1Offset = data;
                        dataModel.levelData.WriteOffsets |= 1;
                    }
                    else
                    {
                        dataModel.levelData.InterfaceCalibration = data;
                        dataModel.levelData.WriteOffsets |= 4;
                    }
                }
                InterfaceOffsetValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Roof always holds the first slot when enabled, so Mode 0 writes Level1Offset and Mode 1
        /// writes RoofCalibration, and both set bit 1.
        /// </summary>
        private void RoofOffsetValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            IsCurrentLevel = ((0 == LevelMethod.SelectedIndex) ? true : false);
            dataModel.levelData.Mode = (uint)((0 == LevelMethod.SelectedIndex) ? 1 : 0);

            if (float.TryParse(RoofOffsetValue.Text, out data))
            {
                // roof offset 0
                if (Configuration.RoofEnabled)
                {
                    if (dataModel.levelData.Mode == 0)
                    {
                        dataModel.levelData.Level1Offset = data;
                        dataModel.levelData.WriteOffsets |= 1;
                    }
                    else
                    {
                        dataModel.levelData.RoofCalibration = data;
                        dataModel.levelData.WriteOffsets |= 1;
                    }
                    
                    // Unlike the product and interface handlers, the color changes only when roof
                    // is enabled.
                    RoofOffsetValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
                }
            }
        }

        /// <summary>
        /// Uses the same slot mapping as the product offset but has no mode split and sets no
        /// WriteOffsets bit; only Level1Delta or Level2Delta changes.
        /// </summary>
        private void ProductDeltaValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;
          
            if (float.TryParse(ProductDeltaValue.Text, out data))
            {
                // product Delta 0
                if (Configuration.RoofEnabled && Configuration.ProductEnabled)
                {
                    dataModel.levelData.Level2Delta = data;
                }
                else if (Configuration.ProductEnabled)
                {
                    dataModel.levelData.Level1Delta = data;
                }
                ProductDeltaValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }
        /// <summary>
        /// Uses the same slot mapping as the interface offset: Level3Delta with all three sections,
        /// Level2Delta for two sections, Level1Delta for interface alone. No write flag is set.
        /// </summary>
        private void InterfaceDeltaValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(InterfaceDeltaValue.Text, out data))
            {
                // interface Delta 0
                if (Configuration.RoofEnabled)
                {
                    if (Configuration.ProductEnabled && Configuration.InterfaceEnabled)
                    {
                        dataModel.levelData.Level3Delta = data;
                    }
                    else if (Configuration.InterfaceEnabled)
                    {
                        dataModel.levelData.Level2Delta = data;
                    }
                }
                // interface Delta 1
                else if (Configuration.ProductEnabled && Configuration.InterfaceEnabled)
                {
                    dataModel.levelData.Level2Delta = data;
                }
                // interface Delta 0
                else if (Configuration.InterfaceEnabled)
                {
                    dataModel.levelData.Level1Delta = data;
                }
                InterfaceDeltaValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Roof's delta is always Level1Delta, and the color changes only when roof is enabled.
        /// </summary>
        private void RoofDeltaValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(RoofDeltaValue.Text, out data))
            {
                // roof Delta 0
                if (Configuration.RoofEnabled)
                {
                    dataModel.levelData.Level1Delta = data;
                    RoofDeltaValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
                }
            }
        }

        /// <summary>
        /// The Checked handler also calls this with a null event argument; only the text is read,
        /// so that call works the same.
        /// </summary>
        private void ProductHighValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(ProductHighValue.Text, out data))
            {
                // Stores ten times the typed value: "12.5" becomes 125, the inverse of the
                // division in SetCurrentConfigData.
                dataModel.levelData.ProductHighAlarm = data * DeltaScaling;
                ProductHighValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void ProductLowValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(ProductLowValue.Text, out data))
            {
                // Same scaling for the low threshold: "-3.0" is stored as -30.
                dataModel.levelData.ProductLowAlarm = data * DeltaScaling;
                ProductLowValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }


        private void InterfaceHighValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(InterfaceHighValue.Text, out data))
            {
                // Same scaling for the interface high threshold.
                dataModel.levelData.InterfaceHighAlarm = data * DeltaScaling;
                InterfaceHighValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void InterfaceLowValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(InterfaceLowValue.Text, out data))
            {
                // Same scaling for the interface low threshold.
                dataModel.levelData.InterfaceLowAlarm = data * DeltaScaling;
                InterfaceLowValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void RoofHighValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(RoofHighValue.Text, out data))
            {
                // Same scaling for the roof high threshold.
                dataModel.levelData.RoofHighAlarm = data * DeltaScaling;
                RoofHighValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void RoofLowValue_TextChanged(Object sender, TextChangedEventArgs e)
        {
            float data = 0.0f;

            if (float.TryParse(RoofLowValue.Text, out data))
            {
                // Same scaling for the roof low threshold.
                dataModel.levelData.RoofLowAlarm = data * DeltaScaling;
                RoofLowValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Enables the value box and its unit label, then reparses the current text, so the typed
        /// or last shown threshold replaces the disabled sentinel in the model. If the text is
        /// still "Disabled", parsing fails and the sentinel stays.
        /// </summary>
        private void ProductHighCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsProductHighEnabled = true;
            ProductHighValue.IsEnabled = IsProductHighEnabled;
            ProductHighUnits.IsEnabled = IsProductHighEnabled;
            // The handler reads only ProductHighValue.Text, so the sender and the null argument it
            // gets here don't matter.
            ProductHighValue_TextChanged(sender, null);
        }

        private void ProductLowCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsProductLowEnabled = true;
            ProductLowValue.IsEnabled = IsProductLowEnabled;
            ProductLowUnits.IsEnabled = IsProductLowEnabled;
            ProductLowValue_TextChanged(sender, null);
        }

 
        private void InterfaceHighCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsInterfaceHighEnabled = true;
            InterfaceHighValue.IsEnabled = IsInterfaceHighEnabled;
            InterfaceHighUnits.IsEnabled = IsInterfaceHighEnabled;
            InterfaceHighValue_TextChanged(sender, null);
        }



        private void InterfaceLowCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsInterfaceLowEnabled = true;
            InterfaceLowValue.IsEnabled = IsInterfaceLowEnabled;
            InterfaceLowUnits.IsEnabled = IsInterfaceLowEnabled;
            InterfaceLowValue_TextChanged(sender, null);
        }


        private void RoofHighCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsRoofHighEnabled = true;
            RoofHighValue.IsEnabled = IsRoofHighEnabled;
            RoofHighUnits.IsEnabled = IsRoofHighEnabled;
            RoofHighValue_TextChanged(sender, null);
        }


        private void RoofLowCheckbox_Checked(Object sender, RoutedEventArgs e)
        {
            IsRoofLowEnabled = true;
            RoofLowValue.IsEnabled = IsRoofLowEnabled;
            RoofLowUnits.IsEnabled = IsRoofLowEnabled;
            RoofLowValue_TextChanged(sender, null);
        }

        /// <summary>
        /// Unticking greys out the row and stores a sentinel outside the range that
        /// SetCurrentConfigData treats as enabled, so the alarm reads back as "Disabled". The text
        /// box keeps its old value, so ticking the box again restores it.
        /// </summary>
        private void ProductHighCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsProductHighEnabled = false;
            ProductHighValue.IsEnabled = IsProductHighEnabled;
            ProductHighUnits.IsEnabled = IsProductHighEnabled;
            // 2.14748365E7 is above the upper limit of 2147483.0, so it fails the enabled test.
            dataModel.levelData.ProductHighAlarm =  2.14748365E7f;
        }

        private void ProductLowCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsProductLowEnabled = false;
            ProductLowValue.IsEnabled = IsProductLowEnabled;
            ProductLowUnits.IsEnabled = IsProductLowEnabled;
            // Low alarms use the negative sentinel, which is below -2147483.0.
            dataModel.levelData.ProductLowAlarm = -2.14748365E7f;
        }


        private void InterfaceHighCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsInterfaceHighEnabled = false;
            InterfaceHighValue.IsEnabled = IsInterfaceHighEnabled;
            InterfaceHighUnits.IsEnabled = IsInterfaceHighEnabled;
            // Same positive sentinel as the product high alarm.
            dataModel.levelData.InterfaceHighAlarm = 2.14748365E7f;
        }


        private void InterfaceLowCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsInterfaceLowEnabled = false;
            InterfaceLowValue.IsEnabled = IsInterfaceLowEnabled;
            InterfaceLowUnits.IsEnabled = IsInterfaceLowEnabled;
            // Same negative sentinel as the product low alarm.
            dataModel.levelData.InterfaceLowAlarm = -2.14748365E7f;
        }


        private void RoofHighCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsRoofHighEnabled = false;
            RoofHighValue.IsEnabled = IsRoofHighEnabled;
            RoofHighUnits.IsEnabled = IsRoofHighEnabled;
            // Same positive sentinel for the roof high alarm.
            dataModel.levelData.RoofHighAlarm = 2.14748365E7f;
        }


        private void RoofLowCheckbox_UnChecked(Object sender, RoutedEventArgs e)
        {
            IsRoofLowEnabled = false;
            RoofLowValue.IsEnabled = IsRoofLowEnabled;
            RoofLowUnits.IsEnabled = IsRoofLowEnabled;
            // Same negative sentinel for the roof low alarm.
            dataModel.levelData.RoofLowAlarm = -2.14748365E7f;
        }

        /// <summary>
        /// Shows or collapses each section's delta and alarm controls and sizes its OffsetGrid rows
        /// from the configuration flags. Product owns rows 2 and 3, interface rows 4 and 5, and
        /// roof row 6. The indexes have to match the row layout of the grid.
        /// </summary>
        private void UpdateConfiguration(Library.Enumeration.DeviceConfiguration config)
        {
            if (config.ProductEnabled)
            {
                // An enabled section gets a 28-unit content row and a 2-unit row below it.
                OffsetGrid.RowDefinitions[2].Height = new GridLength(28);
                OffsetGrid.RowDefinitions[3].Height = new GridLength(2);

                ProductHighValue.Visibility = Visibility.Visible;
                ProductHighUnits.Visibility = Visibility.Visible;
                ProductHighLabel.Visibility = Visibility.Visible;
                ProductHighCheckbox.Visibility = Visibility.Visible;
                ProductLowValue.Visibility = Visibility.Visible;
                ProductLowUnits.Visibility = Visibility.Visible;
                ProductLowLabel.Visibility = Visibility.Visible;
                ProductLowCheckbox.Visibility = Visibility.Visible;

                ProductDeltaValue.Visibility = Visibility.Visible;
                ProductDeltaUnits.Visibility = Visibility.Visible;
                ProductDeltaLabel.Visibility = Visibility.Visible;

                
            }
            else
            {
                // Height zero hides a disabled section's rows without removing them, so the other
                // rows keep their indexes.
                OffsetGrid.RowDefinitions[2].Height = new GridLength(0);
                OffsetGrid.RowDefinitions[3].Height = new GridLength(0);

                ProductHighValue.Visibility = Visibility.Collapsed;
                ProductHighUnits.Visibility = Visibility.Collapsed;
                ProductHighLabel.Visibility = Visibility.Collapsed;
                ProductHighCheckbox.Visibility = Visibility.Collapsed;
                ProductLowValue.Visibility = Visibility.Collapsed;
                ProductLowUnits.Visibility = Visibility.Collapsed;
                ProductLowLabel.Visibility = Visibility.Collapsed;
                ProductLowCheckbox.Visibility = Visibility.Collapsed;

                ProductDeltaValue.Visibility = Visibility.Collapsed;
                ProductDeltaUnits.Visibility = Visibility.Collapsed;
                ProductDeltaLabel.Visibility = Visibility.Collapsed;
            }

            if (config.InterfaceEnabled)
            {
                // Interface rows use the same 28 and 2 heights.
                OffsetGrid.RowDefinitions[4].Height = new GridLength(28);
                OffsetGrid.RowDefinitions[5].Height = new GridLength(2);

                InterfaceHighValue.Visibility = Visibility.Visible;
                InterfaceHighUnits.Visibility = Visibility.Visible;
                InterfaceHighLabel.Visibility = Visibility.Visible;
                InterfaceHighCheckbox.Visibility = Visibility.Visible;
                InterfaceLowValue.Visibility = Visibility.Visible;
                InterfaceLowUnits.Visibility = Visibility.Visible;
                InterfaceLowLabel.Visibility = Visibility.Visible;
                InterfaceLowCheckbox.Visibility = Visibility.Visible;

                InterfaceDeltaValue.Visibility = Visibility.Visible;
                InterfaceDeltaUnits.Visibility = Visibility.Visible;
                InterfaceDeltaLabel.Visibility = Visibility.Visible;
            }
            else
            {
                OffsetGrid.RowDefinitions[4].Height = new GridLength(0);
                OffsetGrid.RowDefinitions[5].Height = new GridLength(0);

                InterfaceHighValue.Visibility = Visibility.Collapsed;
                InterfaceHighUnits.Visibility = Visibility.Collapsed;
                InterfaceHighLabel.Visibility = Visibility.Collapsed;
                InterfaceHighCheckbox.Visibility = Visibility.Collapsed;
                InterfaceLowValue.Visibility = Visibility.Collapsed;
                InterfaceLowUnits.Visibility = Visibility.Collapsed;
                InterfaceLowLabel.Visibility = Visibility.Collapsed;
                InterfaceLowCheckbox.Visibility = Visibility.Collapsed;

                InterfaceDeltaValue.Visibility = Visibility.Collapsed;
                InterfaceDeltaUnits.Visibility = Visibility.Collapsed;
                InterfaceDeltaLabel.Visibility = Visibility.Collapsed;
            }

            if (config.RoofEnabled)
            {
                // Roof has only one row and no second row below it.
                OffsetGrid.RowDefinitions[6].Height = new GridLength(28);
                
                RoofHighValue.Visibility = Visibility.Visible;
                RoofHighUnits.Visibility = Visibility.Visible;
                RoofHighLabel.Visibility = Visibility.Visible;
                RoofHighCheckbox.Visibility = Visibility.Visible;
                RoofLowValue.Visibility = Visibility.Visible;
                RoofLowUnits.Visibility = Visibility.Visible;
                RoofLowLabel.Visibility = Visibility.Visible;
                RoofLowCheckbox.Visibility = Visibility.Visible;

                RoofDeltaValue.Visibility = Visibility.Visible;
                RoofDeltaUnits.Visibility = Visibility.Visible;
                RoofDeltaLabel.Visibility = Visibility.Visible;
            }
            else
            {
                OffsetGrid.RowDefinitions[6].Height = new GridLength(0);
                
                RoofHighValue.Visibility = Visibility.Collapsed;
                RoofHighUnits.Visibility = Visibility.Collapsed;
                RoofHighLabel.Visibility = Visibility.Collapsed;
                RoofHighCheckbox.Visibility = Visibility.Collapsed;
                RoofLowValue.Visibility = Visibility.Collapsed;
                RoofLowUnits.Visibility = Visibility.Collapsed;
                RoofLowLabel.Visibility = Visibility.Collapsed;
                RoofLowCheckbox.Visibility = Visibility.Collapsed;

                RoofDeltaValue.Visibility = Visibility.Collapsed;
                RoofDeltaUnits.Visibility = Visibility.Collapsed;
                RoofDeltaLabel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Averages are listed starting at 5, so the list index plus 5 is the count: index 0 gives
        /// 5 and index 5 gives 10. If the selected item is not in NumPosAvgsStrings, IndexOf
        /// returns -1 and this gives 4.
        /// </summary>
        private int GetSelectedAverages()
        {
            ArrayList strings = (ArrayList)FindResource("NumPosAvgsStrings");
            return (strings.IndexOf(NumAveragesValue.SelectedItem) + 5);
        }

        /// <summary>
        /// The inverse of GetSelectedAverages, limited to indexes 0 to 59, which means counts 5 to
        /// 64. For example 10 gives index 5, while 3 or 70 gives index 0.
        /// </summary>
        private int GetReturnedAverages(int avgs)
        {
            int t = avgs - 5;

            if ((t < 0) || (t > 59))
            {
                t = 0;
            }
            return t;
        }

        /// <summary>
        /// Looks up the selected item in the "LengthUnitsStrings" resource and returns its position
        /// there; an item not in that list gives -1.
        /// </summary>
        private int GetSelectedUnits()
        {
            ArrayList strings = (ArrayList)FindResource("LengthUnitsStrings");
            return strings.IndexOf(LevelUnitsValue.SelectedItem);
        }

        /// <summary>
        /// Turns a device unit code into a list index. For HART and AST4000B, codes above 2 drop by
        /// one: codes 0, 1 and 2 stay as they are, 3 becomes 2, and 4 becomes 3. Other protocols
        /// use the code directly.
        /// </summary>
        private int GetReturnedUnits(int units)
        {
            int ret = units;
            if (ProtocolType.HART == Type || ProtocolType.AST4000B == Type)
            {
                if (units > 2)
                    ret--;
            }
            return ret;
        }

        /// <summary>
        /// Only asks the Controller for a level settings read. The page is updated when the results
        /// come back through the Set methods.
        /// </summary>
        void ReadButton_Click(object sender, RoutedEventArgs e)
        {
			Controller.RequestDeviceReadLevelSettings();
		}

        /// <summary>
        /// Only asks the Controller for a level settings write; the model and the colors are left
        /// as they are here.
        /// </summary>
        void WriteButton_Click(object sender, RoutedEventArgs e)
        {
			Controller.RequestDeviceWriteLevelSettings();
        }
	}
}
