/*
 * Shows the temperature-sensor settings of a device in a WPF user control and turns the user's
 * edits back into a settings record. Incoming records arrive through SetTempSettingsData and
 * SetLevelData. They are stored in a private data model and then drawn onto the controls through
 * the dispatcher, with the edit colour reset to SliderText. Edit handlers parse what the user
 * types or selects, write it into the same stored record and mark the changed control with the
 * InValidColor brush. GetTempSettingsData hands the edited record back, and the Read and Write
 * buttons pass requests on to Controller. Only one instance exists, created statically and reached
 * through GetControl.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LP_FieldSetup.Controls
{
    public partial class SettingsTempControl : UserControl, IDataControl
    {
        // Fields
        private static SettingsTempControl Control = new SettingsTempControl(); // Create a static instance of the control.
        
        private bool IsNumberSensorsDirty = false;
        private bool IsNumberAveragesDirty = false;
        private bool IsTemperatureUnitsDirty = false;
        private bool IsTempHighDirty = false;
        private bool IsTempLowDirty = false;
        private bool IsTempHighEnabled = false;
        private bool IsTempLowEnabled = false;
        const float PositionScaling = 1000F;
        const float SlopeScaling = 1000000F;
        const double LimitScaling = 100.0;
        private UInt32 TempUnits = 255;
        private UInt32 LengthUnits = 255;

        /// <summary>
        /// Each of these arrays holds sixteen boxes in sensor order: index 0 is sensor 1 and index
        /// 15 is sensor 16. They are filled by InitializeArrays and indexed directly by the sensor
        /// loops and handlers.
        /// </summary>
        private TextBox[] PositionControls;
        private TextBox[] PositionControlUnits;
        private TextBox[] SlopeControls;
        private TextBox[] InterceptControls;
        private TextBox[] SensorControls;

        /// <summary>
        /// Holds the last level and temperature-settings records passed in. The edit handlers also
        /// write the user's changes straight into tempSettingsData, so it is both the display
        /// source and the edited result.
        /// </summary>
        private LLDevice.DeviceDataModel dataModel = new LLDevice.DeviceDataModel();
        /// <summary>
        /// Set by InitializeControls and read only there to pick which parts of the page are shown.
        /// </summary>
        private Protocol.Enumerations.ProtocolType Type;

        private SettingsTempControl()
        {
            // InitializeComponent must run first. The named elements that InitializeArrays
            // collects are null until the XAML has been loaded.
            InitializeComponent();
            InitializeArrays();
        }

        /// <summary>
        /// Callers use this accessor instead of a constructor. Every call returns the instance
        /// created at type initialisation.
        /// </summary>
        public static SettingsTempControl GetControl()
        {
            return Control;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Changes only visibility, so it can be called again when the protocol changes. Each
        /// change is queued on the dispatcher, so the UI updates after this method returns.
        /// </summary>
        public void InitializeControls(Protocol.Enumerations.ProtocolType type)
        {
            Type = type;

            // Hide the number of sensors for ground/mobile
            if (Protocol.Enumerations.ProtocolType.Ground == Type || Protocol.Enumerations.ProtocolType.Mobile == Type)
            {
                // Uses Hidden rather than Collapsed, so the label and value keep their layout
                // space and the controls around them do not move.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    NumbTempsLabel.Visibility = Visibility.Hidden;
                    NumbTempsValue.Visibility = Visibility.Hidden;
                }));
            }

            // Show the alarms only for level master
            if (Protocol.Enumerations.ProtocolType.Modbus == Type || Protocol.Enumerations.ProtocolType.Demo == Type)
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    AlarmsBorder.Visibility = Visibility.Visible;
                }));
            }
            else
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    AlarmsBorder.Visibility = Visibility.Hidden;
                }));
            }
        }

        /// <summary>
        /// This and the other Get/Set members with empty bodies satisfy IDataControl. A call with
        /// those data kinds leaves both the argument and this control unchanged.
        /// </summary>
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }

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

        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void GetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }

        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }

        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        public void SetFaultData(ref LLDevice.FaultData data)
        {
        }

        public void SetPositionData(ref LLDevice.PositionData data)
        {
        }

        public void SetSignalData(ref LLDevice.SignalData data)
        {
        }

        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void SetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        public void SetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        public void GetLevelData(ref LLDevice.LevelData data)
        {
        }

        public void SetLevelData(ref LLDevice.LevelData data)
        {
            // The record is stored before the UI work is queued, so the queued lambda reads
            // dataModel.levelData and not the caller's ref argument.
            dataModel.levelData = data;

            Dispatcher.BeginInvoke((Action)(() =>
            {
                // All the length units
                string units = LP_FieldSetup.Converter.LengthUnitConverter.ConvertShort(dataModel.levelData.Units);
                PositionControlUnits[0].Text = units;
                PositionControlUnits[1].Text = units;
                PositionControlUnits[2].Text = units;
                PositionControlUnits[3].Text = units;
                PositionControlUnits[4].Text = units;
                PositionControlUnits[5].Text = units;
                PositionControlUnits[6].Text = units;
                PositionControlUnits[7].Text = units;
                PositionControlUnits[8].Text = units;
                PositionControlUnits[9].Text = units;
                PositionControlUnits[10].Text = units;
                PositionControlUnits[11].Text = units;
                PositionControlUnits[12].Text = units;
                PositionControlUnits[13].Text = units;
                PositionControlUnits[14].Text = units;
                PositionControlUnits[15].Text = units;
               
                // Set color
                PositionControlUnits[1].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[2].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[3].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[4].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[5].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[6].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[7].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[8].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[9].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[10].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[11].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[12].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[13].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[14].Foreground = (SolidColorBrush)FindResource("SliderText");
                PositionControlUnits[15].Foreground = (SolidColorBrush)FindResource("SliderText");
            }));
        }

        /// <summary>
        /// Returns the stored record, including any values the edit handlers have written since the
        /// last SetTempSettingsData. It is the only shown path by which edited values leave this
        /// control.
        /// </summary>
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
            data = dataModel.tempSettingsData;
        }

        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
            // Save the local copy of the data
            dataModel.tempSettingsData = data;

            Dispatcher.BeginInvoke((Action)(() =>
            {
                // Update the UI
                TemperatureUnitsValue.SelectedIndex = (int)dataModel.tempSettingsData.Units;
                TemperatureHighUnits.Text = LP_FieldSetup.Converter.TemperatureUnitConverter.ConvertShort(dataModel.tempSettingsData.Units);
                TemperatureLowUnits.Text = LP_FieldSetup.Converter.TemperatureUnitConverter.ConvertShort(dataModel.tempSettingsData.Units);

                // Set units color
                TemperatureUnitsValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                TemperatureHighUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                TemperatureLowUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                
                // Clear the dirty bit for units
                dataModel.tempSettingsData.WriteUnits = 0;

                // Save number sensors
                UpdateNumberSensors(dataModel.tempSettingsData.Number);

                // Update the UI
                if (dataModel.tempSettingsData.NumberAverages < 2)
                {
                    NumAvgsValue.SelectedIndex = (int)dataModel.tempSettingsData.NumberAverages; 
                }
                else
                {
                    NumAvgsValue.SelectedIndex = (int)dataModel.tempSettingsData.NumberAverages - 2;
                }
                NumAvgsValue.Foreground = (SolidColorBrush)FindResource("SliderText");

                // Values within ±2147483 count as an active alarm. Values outside that range, such
                // as the ±21474836 written when a checkbox is unchecked, show "Disabled". The
                // stored value is in tenths: 255 is shown as "25.5".
                if (dataModel.tempSettingsData.AvgTempHighAlarm <= 2147483 && dataModel.tempSettingsData.AvgTempHighAlarm >= -2147483)
                {
                    // Assigning Text can raise TemperatureHighValue_TextChanged. For a parsed
                    // number that handler multiplies by ten again, which gives back the same
                    // stored value. "Disabled" does not parse, so the stored sentinel is kept.
                    TemperatureHighValue.Text = (dataModel.tempSettingsData.AvgTempHighAlarm / 10).ToString("N1");

                    TemperatureHighCheckbox.IsChecked = true;
                    TemperatureHighValue.IsEnabled = true;
                    TemperatureHighUnits.IsEnabled = true;
                }
                else
                {
                    TemperatureHighValue.Text = "Disabled";
                        
                    TemperatureHighCheckbox.IsChecked = false;
                    TemperatureHighValue.IsEnabled = false;
                    TemperatureHighUnits.IsEnabled = false;
                }
                
                // Set color back
                TemperatureHighValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                TemperatureHighUnits.Foreground = (SolidColorBrush)FindResource("SliderText");
                
                // Same rule as the high alarm, applied to the low alarm with the same ±2147483
                // limits and tenths scaling.
                if (dataModel.tempSettingsData.AvgTempLowAlarm <= 2147483 && dataModel.tempSettingsData.AvgTempLowAlarm >= -2147483)
                {
                    TemperatureLowValue.Text = (dataModel.tempSettingsData.AvgTempLowAlarm / 10).ToString("N1");

                    TemperatureLowCheckbox.IsChecked = true;
                    TemperatureLowValue.IsEnabled = true;
                    TemperatureLowUnits.IsEnabled = true;
                }
                else
                {
                    TemperatureLowValue.Text = "Disabled";

                    TemperatureLowCheckbox.IsChecked = false;
                    TemperatureLowValue.IsEnabled = false;
                    TemperatureLowUnits.IsEnabled = false;
                }

                // Set color back
                TemperatureLowValue.Foreground = (SolidColorBrush)FindResource("SliderText");
                TemperatureLowUnits.Foreground = (SolidColorBrush)FindResource("SliderText");

                // Handle sensors
                HandleSensors();
            }));
        }

        /// <summary>
        /// Copies the sixteen Position/Slope/Intercept field triples into rows 0 to 15. The fields
        /// are separate members rather than an array, so each row has its own call.
        /// </summary>
        public void HandleSensors()
        {
            HandleUpdateSensor(0, dataModel.tempSettingsData.Position1, dataModel.tempSettingsData.Slope1, dataModel.tempSettingsData.Intercept1);
            HandleUpdateSensor(1, dataModel.tempSettingsData.Position2, dataModel.tempSettingsData.Slope2, dataModel.tempSettingsData.Intercept2);
            HandleUpdateSensor(2, dataModel.tempSettingsData.Position3, dataModel.tempSettingsData.Slope3, dataModel.tempSettingsData.Intercept3);
            HandleUpdateSensor(3, dataModel.tempSettingsData.Position4, dataModel.tempSettingsData.Slope4, dataModel.tempSettingsData.Intercept4);
            HandleUpdateSensor(4, dataModel.tempSettingsData.Position5, dataModel.tempSettingsData.Slope5, dataModel.tempSettingsData.Intercept5);
            HandleUpdateSensor(5, dataModel.tempSettingsData.Position6, dataModel.tempSettingsData.Slope6, dataModel.tempSettingsData.Intercept6);
            HandleUpdateSensor(6, dataModel.tempSettingsData.Position7, dataModel.tempSettingsData.Slope7, dataModel.tempSettingsData.Intercept7);
            HandleUpdateSensor(7, dataModel.tempSettingsData.Position8, dataModel.tempSettingsData.Slope8, dataModel.tempSettingsData.Intercept8);
            HandleUpdateSensor(8, dataModel.tempSettingsData.Position9, dataModel.tempSettingsData.Slope9, dataModel.tempSettingsData.Intercept9);
            HandleUpdateSensor(9, dataModel.tempSettingsData.Position10, dataModel.tempSettingsData.Slope10, dataModel.tempSettingsData.Intercept10);
            HandleUpdateSensor(10, dataModel.tempSettingsData.Position11, dataModel.tempSettingsData.Slope11, dataModel.tempSettingsData.Intercept11);
            HandleUpdateSensor(11, dataModel.tempSettingsData.Position12, dataModel.tempSettingsData.Slope12, dataModel.tempSettingsData.Intercept12);
            HandleUpdateSensor(12, dataModel.tempSettingsData.Position13, dataModel.tempSettingsData.Slope13, dataModel.tempSettingsData.Intercept13);
            HandleUpdateSensor(13, dataModel.tempSettingsData.Position14, dataModel.tempSettingsData.Slope14, dataModel.tempSettingsData.Intercept14);
            HandleUpdateSensor(14, dataModel.tempSettingsData.Position15, dataModel.tempSettingsData.Slope15, dataModel.tempSettingsData.Intercept15);
            HandleUpdateSensor(15, dataModel.tempSettingsData.Position16, dataModel.tempSettingsData.Slope16, dataModel.tempSettingsData.Intercept16);
        }

        /// <summary>
        /// The sensor index must be 0 to 15 to fit the sixteen-entry arrays. Positions are
        /// formatted with one decimal, and slopes and intercepts with five; the "N" format also
        /// adds group separators, for example 1,234.5.
        /// </summary>
        private void HandleUpdateSensor(UInt32 sensor, float position, float slope, float intercept)
        {
            // The handler is detached while Text is assigned so the programmatic update does not
            // run Position_TextChanged. That handler would re-parse every position box and colour
            // the box as edited. Removing a newly created delegate works because delegates compare
            // equal by target and method.
            PositionControls[sensor].TextChanged -= new TextChangedEventHandler(Position_TextChanged);
            PositionControls[sensor].Text = position.ToString("N1");
            PositionControls[sensor].TextChanged += new TextChangedEventHandler(Position_TextChanged);
            // The colour is set after the handler is re-attached, so the row shows SliderText
            // whether or not the box had been marked as edited.
            PositionControls[sensor].Foreground = (SolidColorBrush)FindResource("SliderText");
        
            SlopeControls[sensor].TextChanged -= new TextChangedEventHandler(Slope_TextChanged);
            SlopeControls[sensor].Text = slope.ToString("N5");
            SlopeControls[sensor].TextChanged += new TextChangedEventHandler(Slope_TextChanged);
            SlopeControls[sensor].Foreground = (SolidColorBrush)FindResource("SliderText");
        
            InterceptControls[sensor].TextChanged -= new TextChangedEventHandler(Intercept_TextChanged);
            InterceptControls[sensor].Text = intercept.ToString("N5");
            InterceptControls[sensor].TextChanged += new TextChangedEventHandler(Intercept_TextChanged);
            InterceptControls[sensor].Foreground = (SolidColorBrush)FindResource("SliderText");
        }

        /// <summary>
        /// Every edit re-parses all sixteen position boxes and copies each value that parses into
        /// its matching field. Only the box that raised the event gets the edited colour. A box
        /// whose text fails to parse, such as an empty box, keeps its previous stored value.
        /// </summary>
        private void Position_TextChanged(object sender, TextChangedEventArgs e)
        {
            HandleTextChanged((TextBox)sender, PositionControls[0], ref dataModel.tempSettingsData.Position1);
            HandleTextChanged((TextBox)sender, PositionControls[1], ref dataModel.tempSettingsData.Position2);
            HandleTextChanged((TextBox)sender, PositionControls[2], ref dataModel.tempSettingsData.Position3);
            HandleTextChanged((TextBox)sender, PositionControls[3], ref dataModel.tempSettingsData.Position4);
            HandleTextChanged((TextBox)sender, PositionControls[4], ref dataModel.tempSettingsData.Position5);
            HandleTextChanged((TextBox)sender, PositionControls[5], ref dataModel.tempSettingsData.Position6);
            HandleTextChanged((TextBox)sender, PositionControls[6], ref dataModel.tempSettingsData.Position7);
            HandleTextChanged((TextBox)sender, PositionControls[7], ref dataModel.tempSettingsData.Position8);
            HandleTextChanged((TextBox)sender, PositionControls[8], ref dataModel.tempSettingsData.Position9);
            HandleTextChanged((TextBox)sender, PositionControls[9], ref dataModel.tempSettingsData.Position10);
            HandleTextChanged((TextBox)sender, PositionControls[10], ref dataModel.tempSettingsData.Position11);
            HandleTextChanged((TextBox)sender, PositionControls[11], ref dataModel.tempSettingsData.Position12);
            HandleTextChanged((TextBox)sender, PositionControls[12], ref dataModel.tempSettingsData.Position13);
            HandleTextChanged((TextBox)sender, PositionControls[13], ref dataModel.tempSettingsData.Position14);
            HandleTextChanged((TextBox)sender, PositionControls[14], ref dataModel.tempSettingsData.Position15);
            HandleTextChanged((TextBox)sender, PositionControls[15], ref dataModel.tempSettingsData.Position16);
        }

        /// <summary>
        /// Works like Position_TextChanged, applied to the sixteen slope boxes and the Slope1 to
        /// Slope16 fields.
        /// </summary>
        private void Slope_TextChanged(object sender, TextChangedEventArgs e)
        {
            HandleTextChanged((TextBox)sender, SlopeControls[0], ref dataModel.tempSettingsData.Slope1);
            HandleTextChanged((TextBox)sender, SlopeControls[1], ref dataModel.tempSettingsData.Slope2);
            HandleTextChanged((TextBox)sender, SlopeControls[2], ref dataModel.tempSettingsData.Slope3);
            HandleTextChanged((TextBox)sender, SlopeControls[3], ref dataModel.tempSettingsData.Slope4);
            HandleTextChanged((TextBox)sender, SlopeControls[4], ref dataModel.tempSettingsData.Slope5);
            HandleTextChanged((TextBox)sender, SlopeControls[5], ref dataModel.tempSettingsData.Slope6);
            HandleTextChanged((TextBox)sender, SlopeControls[6], ref dataModel.tempSettingsData.Slope7);
            HandleTextChanged((TextBox)sender, SlopeControls[7], ref dataModel.tempSettingsData.Slope8);
            HandleTextChanged((TextBox)sender, SlopeControls[8], ref dataModel.tempSettingsData.Slope9);
            HandleTextChanged((TextBox)sender, SlopeControls[9], ref dataModel.tempSettingsData.Slope10);
            HandleTextChanged((TextBox)sender, SlopeControls[10], ref dataModel.tempSettingsData.Slope11);
            HandleTextChanged((TextBox)sender, SlopeControls[11], ref dataModel.tempSettingsData.Slope12);
            HandleTextChanged((TextBox)sender, SlopeControls[12], ref dataModel.tempSettingsData.Slope13);
            HandleTextChanged((TextBox)sender, SlopeControls[13], ref dataModel.tempSettingsData.Slope14);
            HandleTextChanged((TextBox)sender, SlopeControls[14], ref dataModel.tempSettingsData.Slope15);
            HandleTextChanged((TextBox)sender, SlopeControls[15], ref dataModel.tempSettingsData.Slope16);
        }

        /// <summary>
        /// Works like Position_TextChanged, applied to the sixteen intercept boxes and the
        /// Intercept1 to Intercept16 fields.
        /// </summary>
        private void Intercept_TextChanged(object sender, TextChangedEventArgs e)
        {
            HandleTextChanged((TextBox)sender, InterceptControls[0], ref dataModel.tempSettingsData.Intercept1);
            HandleTextChanged((TextBox)sender, InterceptControls[1], ref dataModel.tempSettingsData.Intercept2);
            HandleTextChanged((TextBox)sender, InterceptControls[2], ref dataModel.tempSettingsData.Intercept3);
            HandleTextChanged((TextBox)sender, InterceptControls[3], ref dataModel.tempSettingsData.Intercept4);
            HandleTextChanged((TextBox)sender, InterceptControls[4], ref dataModel.tempSettingsData.Intercept5);
            HandleTextChanged((TextBox)sender, InterceptControls[5], ref dataModel.tempSettingsData.Intercept6);
            HandleTextChanged((TextBox)sender, InterceptControls[6], ref dataModel.tempSettingsData.Intercept7);
            HandleTextChanged((TextBox)sender, InterceptControls[7], ref dataModel.tempSettingsData.Intercept8);
            HandleTextChanged((TextBox)sender, InterceptControls[8], ref dataModel.tempSettingsData.Intercept9);
            HandleTextChanged((TextBox)sender, InterceptControls[9], ref dataModel.tempSettingsData.Intercept10);
            HandleTextChanged((TextBox)sender, InterceptControls[10], ref dataModel.tempSettingsData.Intercept11);
            HandleTextChanged((TextBox)sender, InterceptControls[11], ref dataModel.tempSettingsData.Intercept12);
            HandleTextChanged((TextBox)sender, InterceptControls[12], ref dataModel.tempSettingsData.Intercept13);
            HandleTextChanged((TextBox)sender, InterceptControls[13], ref dataModel.tempSettingsData.Intercept14);
            HandleTextChanged((TextBox)sender, InterceptControls[14], ref dataModel.tempSettingsData.Intercept15);
            HandleTextChanged((TextBox)sender, InterceptControls[15], ref dataModel.tempSettingsData.Intercept16);
        }

        private void TemperatureHighValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float temp = 0;
            // Only text that parses is stored, scaled to tenths: typing "-4.5" stores -45. Text
            // that does not parse, such as "Disabled" or an empty box, leaves the stored alarm and
            // the colour unchanged.
            if (float.TryParse(TemperatureHighValue.Text, out temp))
            {
                dataModel.tempSettingsData.AvgTempHighAlarm = temp * 10;
                TemperatureHighValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void TemperatureLowValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float temp = 0;
            // Same tenths scaling as the high alarm: "12.3" is stored as 123. Text that does not
            // parse is ignored.
            if (float.TryParse(TemperatureLowValue.Text, out temp))
            {
                dataModel.tempSettingsData.AvgTempLowAlarm = temp * 10;
                TemperatureLowValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Parses the text of the given box and writes it through the ref field. The edited colour
        /// is applied only when that box is the one that raised the event, so re-parsing untouched
        /// boxes does not change their colour.
        /// </summary>
        private void HandleTextChanged(TextBox sender, TextBox box, ref float data)
        {
            float temp = 0;
            if (float.TryParse(box.Text, out temp))
            {
                data = temp;
                if (box == sender)
                {
                    box.Foreground = (SolidColorBrush)FindResource("InValidColor");
                }
            }
        }

        private void TemperatureUnitsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Set the dirty bit
            dataModel.tempSettingsData.WriteUnits = 1;

            // Update the units data
            dataModel.tempSettingsData.Units = (UInt32)TemperatureUnitsValue.SelectedIndex;

            // Set the units color
            TemperatureUnitsValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        private void NumbTempsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Save number sensors
            dataModel.tempSettingsData.Number = (UInt32)NumbTempsValue.SelectedIndex;

            NumbTempsValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        private void NumAvgsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Adds two to the index, so index 0 stores 2 averages and index 3 stores 5.
            dataModel.tempSettingsData.NumberAverages = (UInt32)NumAvgsValue.SelectedIndex + 2;

            NumAvgsValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        private void TemperatureHighCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            // Checking the box only enables the value and unit boxes. The stored alarm keeps
            // whatever value it had until the value box parses a new number.
            IsTempHighEnabled = true;
            TemperatureHighValue.IsEnabled = IsTempHighEnabled;
            TemperatureHighUnits.IsEnabled = IsTempHighEnabled;
        }

        private void TemperatureHighCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            IsTempHighEnabled = false;
            TemperatureHighValue.IsEnabled = IsTempHighEnabled;
            TemperatureHighUnits.IsEnabled = IsTempHighEnabled;
            // Writes a value beyond the +2147483 limit used in SetTempSettingsData, so the next
            // record drawn with this value shows the high alarm as "Disabled".
            dataModel.tempSettingsData.AvgTempHighAlarm = 21474836F;
        }

        private void TemperatureLowCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            IsTempLowEnabled = true;
            TemperatureLowValue.IsEnabled = IsTempLowEnabled;
            TemperatureLowUnits.IsEnabled = IsTempLowEnabled;
        }

        private void TemperatureLowCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Disables the low alarm's value and unit boxes; the stored alarm is changed on the
            // next line.
            IsTempLowEnabled = false;
            TemperatureLowValue.IsEnabled = IsTempLowEnabled;
            TemperatureLowUnits.IsEnabled = IsTempLowEnabled;
            // Writes a value below the -2147483 limit, so the low alarm is then drawn as
            // "Disabled", matching the high-alarm case.
            dataModel.tempSettingsData.AvgTempLowAlarm = -21474836F;
        }

        private void UpdateNumberSensors(UInt32 number)
        {
            // Queued on the dispatcher, so this can be called from any thread. When called from
            // inside SetTempSettingsData's lambda, it runs after that lambda finishes.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Rows below the count are shown and the rest are hidden while keeping their
                // layout space. With number = 3, rows 0 to 2 are visible and rows 3 to 15 are
                // hidden. A count above 16 shows all sixteen rows.
                for (int i = 0; i < 16; i++)
                {
                    if (i < number)
                    {
                        SensorControls[i].Visibility = System.Windows.Visibility.Visible;
                        PositionControls[i].Visibility = System.Windows.Visibility.Visible;
                        PositionControlUnits[i].Visibility = System.Windows.Visibility.Visible;
                        SlopeControls[i].Visibility = System.Windows.Visibility.Visible;
                        InterceptControls[i].Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        SensorControls[i].Visibility = System.Windows.Visibility.Hidden;
                        PositionControls[i].Visibility = System.Windows.Visibility.Hidden;
                        PositionControlUnits[i].Visibility = System.Windows.Visibility.Hidden;
                        SlopeControls[i].Visibility = System.Windows.Visibility.Hidden;
                        InterceptControls[i].Visibility = System.Windows.Visibility.Hidden;
                    }
                }

                // The count is used directly as the combo index, mirroring
                // NumbTempsValue_SelectionChanged. The colour is reset after the index is set, so
                // any edited colour from a selection event is removed.
                NumbTempsValue.SelectedIndex = (int)number;
                NumbTempsValue.IsEnabled = true;
                NumbTempsValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            }));
        }
        
        /// <summary>
        /// Gathers the XAML-named boxes into arrays in sensor order, so the rest of the class can
        /// index sensors by number. The array order must match the numbered fields used in
        /// HandleSensors and the text-changed handlers.
        /// </summary>
        private void InitializeArrays()
        {
            this.PositionControls = new TextBox[] { Position1, Position2, Position3, Position4, 
                                                    Position5, Position6, Position7, Position8, 
                                                    Position9, Position10, Position11, Position12,
                                                    Position13, Position14, Position15, Position16, };
            this.PositionControlUnits = new TextBox[] { Position1Units, Position2Units, Position3Units, Position4Units, 
                                                         Position5Units, Position6Units, Position7Units, Position8Units,
                                                         Position9Units, Position10Units, Position11Units, Position12Units,
                                                         Position13Units, Position14Units, Position15Units, Position16Units};
            this.SensorControls = new TextBox[] { Sensor1, Sensor2, Sensor3, Sensor4, 
                                                  Sensor5, Sensor6, Sensor7, Sensor8, 
                                                  Sensor9, Sensor10, Sensor11, Sensor12, 
                                                  Sensor13, Sensor14, Sensor15, Sensor16, };
            this.SlopeControls = new TextBox[] { Slope1, Slope2, Slope3, Slope4, 
                                                 Slope5, Slope6, Slope7, Slope8, 
                                                 Slope9, Slope10, Slope11, Slope12, 
                                                 Slope13, Slope14, Slope15, Slope16, };
            this.InterceptControls = new TextBox[] { Intercept1, Intercept2, Intercept3, Intercept4,
                                                     Intercept5, Intercept6, Intercept7, Intercept8, 
                                                     Intercept9, Intercept10, Intercept11, Intercept12, 
                                                     Intercept13, Intercept14, Intercept15, Intercept16, };
        }

        #region Button/Menu Handlers

        /// <summary>
        /// Sends a device read request through Controller. Fresh values reach this page only when
        /// SetTempSettingsData is called.
        /// </summary>
        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestDeviceReadTempSettings();
        }

        /// <summary>
        /// Sends a device write request through Controller. The edits made on this page are held in
        /// dataModel.tempSettingsData and returned by GetTempSettingsData.
        /// </summary>
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestDeviceWriteTempSettings();
        }

        #endregion
    }
}
