/*
 * Shows a device's configuration settings (address, baud rate, serial text, a row of 0/1 toggles
 * and a display-mode drop-down) and keeps them in step with one shared configuration record.
 * SetConfigurationData stores incoming data and queues a screen refresh on the dispatcher. User
 * edits flow back through the change handlers, which rewrite the record's configuration word,
 * address or baud value and paint the edited control with the invalid colour. The protocol field,
 * set by InitializeAddress or InitializeControls, chooses the address list, the index offset and
 * which controls are hidden. One instance is shared through GetControl, and every change to the
 * screen is marshalled with Dispatcher.BeginInvoke.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Collections;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsConfigControl.xaml
    /// </summary>
    public partial class SettingsConfigControl : UserControl, IDataControl
    {
        #region Data Members
        /// <summary>
        /// The protocol selects the address list, the index offset and the hidden controls. It
        /// starts as Modbus, so Initialize uses Modbus until InitializeAddress or
        /// InitializeControls changes it. This field is named Protocol, so inside the class it
        /// hides the Protocol namespace, which is why every enum reference is written with
        /// global::.
        /// </summary>
        Protocol.Enumerations.ProtocolType Protocol = global::Protocol.Enumerations.ProtocolType.Modbus;
        /// <summary>
        /// The single shared instance is built by the static initializer the first time the class
        /// is touched. As a WPF element it is bound to the thread that creates it, so that first
        /// touch must happen on the UI thread that the BeginInvoke calls below target.
        /// </summary>
        static SettingsConfigControl Control = new SettingsConfigControl();
        /// <summary>
        /// Holds the record that the change handlers edit and that GetConfigurationData hands out;
        /// only its configurationData member is used here.
        /// </summary>
        LLDevice.DeviceDataModel dataModel = new LLDevice.DeviceDataModel();
        #endregion

        #region Construction
        /// <summary>
        /// Default Constructor
        /// </summary>
        private SettingsConfigControl()
        {
            // Builds the controls declared in XAML; the constructor is private, so GetControl's
            // instance is the only one.
            InitializeComponent();
        }

        /// <summary>
        /// Returns an instance of the SettingsConfigControl
        /// </summary>
        /// <returns></returns>
        public static SettingsConfigControl GetControl()
        {
            // Every caller gets the same instance, so protocol, address and configuration state
            // are shared by all of them.
            return Control;
        }
        #endregion

        #region IDataControl
        public void Initialize()
        {
            // Combines the current protocol (Modbus unless changed) with the address saved in the
            // application settings, so the address drop-down shows the stored address before any
            // device data arrives.
            InitializeAddress(Protocol, LP_FieldSetup.Resources.AppSettings.Default.DeviceAddress);
        }

        /// <summary>
        /// Turns a device address into a drop-down position for the given protocol and queues the
        /// drop-down update. It also records the protocol, so later selection changes undo the same
        /// offset. The list and position are computed on the calling thread and captured by the
        /// queued delegate.
        /// </summary>
        public void InitializeAddress(Protocol.Enumerations.ProtocolType type, int address)
        {
            // Stays null for a protocol outside the three handled groups, which leaves the
            // drop-down with no items and no selection.
            ArrayList addresses = null;

            this.Protocol = type;

            if (global::Protocol.Enumerations.ProtocolType.Modbus == Protocol)
            {
                // Lookup drop-down values and find the proper index to pick, filter out range indicators
                addresses = (ArrayList)((ArrayList)FindResource("ModbusAddressStrings")).Clone();
                // Clone is a shallow copy, so removing the last entry trims only this copy and the
                // shared resource list keeps it. An empty resource list would make RemoveAt(-1)
                // throw ArgumentOutOfRangeException.
                addresses.RemoveAt(addresses.Count - 1);

                // Modbus addresses start at 1 and list positions at 0, so address 5 becomes index
                // 4; AddressValue_SelectionChanged applies the inverse +1.
                address = address - 1;
            }
            else if ((global::Protocol.Enumerations.ProtocolType.DDA == Protocol) || (global::Protocol.Enumerations.ProtocolType.USTD == Protocol))
            {
                addresses = (ArrayList)((ArrayList)FindResource("DDAAddressStrings")).Clone();
                addresses.RemoveAt(addresses.Count - 1);

                // DDA and USTD addresses are offset by 192, so address 200 becomes index 8. An
                // address below 192 gives a negative index, which the bounds check in the queued
                // delegate turns into no selection.
                address = address - 192;
            }
            else if ((global::Protocol.Enumerations.ProtocolType.HART == Protocol) || (global::Protocol.Enumerations.ProtocolType.SIL == Protocol))
            {
                // HART and SIL use the address itself as the position, so address 3 selects the
                // fourth entry.
                addresses = (ArrayList)((ArrayList)FindResource("HartAddressStrings")).Clone();
                addresses.RemoveAt(addresses.Count - 1);
            }

            // The drop-down belongs to the UI thread, so the update is queued there and the caller
            // does not wait for it.
            Dispatcher.BeginInvoke((Action)delegate()
            {
                // The handler is detached while the list and index are set. Otherwise the
                // programmatic selection would run AddressValue_SelectionChanged, which rewrites
                // the stored address and paints the drop-down with the invalid colour.
                AddressValue.SelectionChanged -= new SelectionChangedEventHandler(AddressValue_SelectionChanged);
                AddressValue.ItemsSource = addresses;
                // A missing list or any index outside the trimmed list becomes -1 (no selection)
                // rather than an out-of-range index. For example, Modbus address 0 maps to -1 and
                // nothing is selected.
                AddressValue.SelectedIndex = (null != addresses && 0 <= address && address < addresses.Count) ? address : -1;
                AddressValue.IsEnabled = true;
                // Restores the normal text colour, clearing any invalid marking left by an earlier
                // edit.
                AddressValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("SliderText");
                AddressValue.SelectionChanged += new SelectionChangedEventHandler(AddressValue_SelectionChanged);
            });
        }

        /// <summary>
        /// Hides the controls that do not apply to the protocol and, outside factory mode, the
        /// credentialed ones. Controls are only ever set to Hidden here and never made visible
        /// again; Hidden keeps their layout space. The branches are separate ifs, but a protocol
        /// value can match only one of them.
        /// </summary>
        public void InitializeControls(Protocol.Enumerations.ProtocolType type)
        {
            this.Protocol = type;

            // Configuration Enable Controls
            if (global::Protocol.Enumerations.ProtocolType.HART == Protocol)
            {
                // HART hides the roof, baud rate, 16-bit temperature and volume controls and binds
                // the analog list to the display-mode drop-down. The display handlers map
                // positions in whichever list is bound.
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    // Hide critical HMS controls
                    ConfigRoofEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigRoofEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateValue.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigHighResTempEnable.Visibility = System.Windows.Visibility.Hidden; // 16 bit measure
                    ConfigHighResTempEnableLabel.Visibility = System.Windows.Visibility.Hidden; // 16 bit measure
                    ConfigVolumeEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigVolumeEnableLabel.Visibility = System.Windows.Visibility.Hidden;

                    // Update drop-downs to select proper discrete values
                    ConfigDisplaySetting.ItemsSource = (ArrayList)FindResource("AnalogDisplaySettingStrings");
                });
            }

            // SIL hides everything HART hides plus the auto-threshold, noise detection, reverse
            // measure, temperature delta and temperature filter toggles, and it also binds the
            // analog display list.
            if (global::Protocol.Enumerations.ProtocolType.SIL == Protocol)
            {
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    ConfigAutoThresholdEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigAutoThresholdEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigNoiseDetectEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigNoiseDetectEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigReverseMeasureEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigReverseMeasureEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigRoofEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigRoofEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateValue.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigTempDelta6Enable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigTempDelta6EnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigTempFilterEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigTempFilterEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigHighResTempEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigHighResTempEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigVolumeEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigVolumeEnableLabel.Visibility = System.Windows.Visibility.Hidden;

                    // Update drop-downs to select proper discrete values
                    ConfigDisplaySetting.ItemsSource = (ArrayList)FindResource("AnalogDisplaySettingStrings");
                });

                // Factory mode is read on the calling thread when this method runs, not when the
                // queued delegate runs. Outside factory mode SIL also hides the measurement
                // settings group and the second-loop toggle.
                if (!Controller.GetFactoryMode())
                {
                    Dispatcher.BeginInvoke((Action)delegate()
                    {
                        MeasurementSettings.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLoop2Enable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLoop2EnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    });
                }
            }

            // DDA and USTD hide roof and baud rate in every mode, along with the display-mode,
            // volume and alarm controls.
            if ((global::Protocol.Enumerations.ProtocolType.DDA == Protocol) || (global::Protocol.Enumerations.ProtocolType.USTD == Protocol))
            {
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    // Hide critical HMS controls
                    ConfigRoofEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigRoofEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateValue.Visibility = System.Windows.Visibility.Hidden;
                    BaudRateLabel.Visibility = System.Windows.Visibility.Hidden;

                    // Hide non-functioning features
                    ConfigDisplaySetting.Visibility = System.Windows.Visibility.Hidden;
                    ConfigDisplaySettingLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigVolumeEnable.Visibility = System.Windows.Visibility.Hidden;
                    ConfigVolumeEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    ConfigAlarmSetting.Visibility = System.Windows.Visibility.Hidden;
                    ConfigAlarmSettingLabel.Visibility = System.Windows.Visibility.Hidden;
                });

                // Outside factory mode DDA and USTD also hide the lobe count, noise detection,
                // temperature delta, temperature filter and 16-bit temperature toggles and the
                // misc settings group.
                if (!Controller.GetFactoryMode())
                {
                    Dispatcher.BeginInvoke((Action)delegate()
                    {
                        // Hide credentialed-only controls
                        ConfigLobeCountEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLobeCountEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigNoiseDetectEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigNoiseDetectEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempDelta6Enable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempDelta6EnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempFilterEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempFilterEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigHighResTempEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigHighResTempEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        MiscSettings.Visibility = System.Windows.Visibility.Hidden;
                    });
                }
            }

            // In factory mode Modbus hides only the alarm setting, so baud rate and roof stay
            // visible.
            if (global::Protocol.Enumerations.ProtocolType.Modbus == Protocol)
            {
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    ConfigAlarmSetting.Visibility = System.Windows.Visibility.Hidden;
                    ConfigAlarmSettingLabel.Visibility = System.Windows.Visibility.Hidden;
                });

                if (!Controller.GetFactoryMode())
                {
                    // Outside factory mode Modbus also hides the credentialed toggles, including
                    // roof and second loop, which the other protocols handle in their own sets.
                    Dispatcher.BeginInvoke((Action)delegate()
                    {
                        // Hide credentialed-only controls
                        ConfigLobeCountEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLobeCountEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigNoiseDetectEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigNoiseDetectEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigRoofEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigRoofEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempDelta6Enable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempDelta6EnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempFilterEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigTempFilterEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigHighResTempEnable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigHighResTempEnableLabel.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLoop2Enable.Visibility = System.Windows.Visibility.Hidden;
                        ConfigLoop2EnableLabel.Visibility = System.Windows.Visibility.Hidden;
                    });
                }
            }
        }

        // Following function used Bindings and indirectly through MeasuremntQueue
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
        /// <summary>
        /// These interface members have empty bodies. A Get leaves the caller's ref argument as it
        /// was, so this control neither supplies that data nor changes any control.
        /// </summary>
        public void GetCurrentData(ref LLDevice.CurrentData data) { }
        public void GetFaultData(ref LLDevice.FaultData data) { }
        public void GetAlarmData(ref LLDevice.AlarmData data) { }
        public void GetLevelData(ref LLDevice.LevelData data) { }
        public void GetPositionData(ref LLDevice.PositionData data) { }
        public void GetSignalData(ref LLDevice.SignalData data) { }
        public void GetTemperatureData(ref LLDevice.TemperatureData data) { }
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data) { }
        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void GetVolumeData(ref LLDevice.VolumeData data) { }

        /// <summary>
        /// The Set members are empty as well: the argument is not read and nothing on screen
        /// changes.
        /// </summary>
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
        public void SetCurrentData(ref LLDevice.CurrentData data) { }
        public void SetFaultData(ref LLDevice.FaultData data) { }
        public void SetLevelData(ref LLDevice.LevelData data) { }
        public void SetPositionData(ref LLDevice.PositionData data) { }
        public void SetSignalData(ref LLDevice.SignalData data) { }
        public void SetTemperatureData(ref LLDevice.TemperatureData data) { }
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data) { }
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void SetVolumeData(ref LLDevice.VolumeData data) { }

        public void SetAlarmData(ref LLDevice.AlarmData data) { }


        // Following functions used MeasuremntQueue, SerialQueue and CommandQueue (LogQueue)
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // Hands out the record as last edited by the change handlers or last stored by
            // SetConfigurationData, whichever came later.
            data = dataModel.configurationData;
        }

        /// <summary>
        /// Stores the incoming record first, on the calling thread, then queues the refresh that
        /// reads it. The refresh reads the field when it runs, so a later call that arrives before
        /// then is what gets shown.
        /// </summary>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            dataModel.configurationData = data;

            // The address is queued separately by InitializeAddress below, after this delegate, so
            // the two updates run in call order on the UI thread.
            Dispatcher.BeginInvoke((Action)delegate()
            {
                UpdateConfiguration(new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration));
                // Setting Text and SelectedIndex can raise SerialValue_TextChanged and
                // BaudRateValue_SelectionChanged, which store the values back and paint the
                // controls with the invalid colour. That is why the colour resets come after these
                // assignments.
                SerialValue.Text = dataModel.configurationData.ToString();
                // The stored baud value is a position in the baud drop-down, so a stored 2 selects
                // the third entry; BaudRateValue_SelectionChanged does the inverse.
                BaudRateValue.SelectedIndex = (int)dataModel.configurationData.Baud;

                AddressValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("SliderText");
                BaudRateValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("SliderText");
                SerialValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("SliderText");
            });

            // The offset applied depends on the current protocol field. With the Modbus default, a
            // stored address 1 selects index 0.
            InitializeAddress(Protocol, (int)dataModel.configurationData.Address);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Raised by every toggle. It rebuilds the whole configuration word from all toggles and
        /// the display drop-down together, starting from the stored word, and writes it back to the
        /// record. Any nonzero toggle value counts as on.
        /// </summary>
        private void Configuration_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Library.Enumeration.DeviceConfiguration configuration = new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration);

            configuration.NoiseDetectionEnabled = ConfigNoiseDetectEnable.Value == 0 ? false : true;
            configuration.LobeCountEnabled = ConfigLobeCountEnable.Value == 0 ? false : true;
            configuration.ReverseMeasure = ConfigReverseMeasureEnable.Value == 0 ? false : true;
            configuration.ProductEnabled = ConfigProductEnable.Value == 0 ? false : true;
            configuration.InterfaceEnabled = ConfigInterfaceEnable.Value == 0 ? false : true;
            configuration.RoofEnabled = ConfigRoofEnable.Value == 0 ? false : true;
            configuration.TemperatureEnabled = ConfigTempEnable.Value == 0 ? false : true;
            configuration.TempFilterEnabled = ConfigTempFilterEnable.Value == 0 ? false : true;
            configuration.Temp16BitEnabled = ConfigHighResTempEnable.Value == 0 ? false : true;
            configuration.TempDelta = ConfigTempDelta6Enable.Value == 0 ? false : true;
            // The display toggle is inverted: 1 means display off and 0 means on, matching
            // UpdateConfiguration, which writes 0 for an enabled display.
            configuration.DisplayEnabled = ConfigDiplayEnable.Value == 1 ? false : true;
            configuration.VolumeEnabled = ConfigVolumeEnable.Value == 0 ? false : true;
            configuration.AlarmSelection = ConfigAlarmSetting.Value == 0 ? false : true;
            configuration.AutoThresholdEnabled = ConfigAutoThresholdEnable.Value == 0 ? false : true;
            configuration.Loop2Present = ConfigLoop2Enable.Value == 0 ? false : true;
            // With no selection, the current display setting is kept. The entry whose text is
            // "Volume" maps to DISPLAY_VOLUME wherever it sits in the bound list. Any other entry
            // maps by position, so index 2 becomes enum value 2. The items must be strings for the
            // cast to work.
            configuration.DisplaySettings = null == ConfigDisplaySetting.SelectedItem ? configuration.DisplaySettings : ((string)ConfigDisplaySetting.SelectedItem).Equals("Volume") ? Library.Enumeration.DisplaySetting.DISPLAY_VOLUME : (Library.Enumeration.DisplaySetting)ConfigDisplaySetting.SelectedIndex;

            // The new word is only stored in the record; this handler makes no device request.
            dataModel.configurationData.Configuration = configuration.Word;
        }

        /// <summary>
        /// Performs the same rebuild as Configuration_ValueChanged. It is a separate method because
        /// the display-mode drop-down raises SelectionChanged, whose handler signature differs from
        /// the toggles' ValueChanged.
        /// </summary>
        private void Configuration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Library.Enumeration.DeviceConfiguration configuration = new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration);

            configuration.NoiseDetectionEnabled = ConfigNoiseDetectEnable.Value == 0 ? false : true;
            configuration.LobeCountEnabled = ConfigLobeCountEnable.Value == 0 ? false : true;
            configuration.ReverseMeasure = ConfigReverseMeasureEnable.Value == 0 ? false : true;
            configuration.ProductEnabled = ConfigProductEnable.Value == 0 ? false : true;
            configuration.InterfaceEnabled = ConfigInterfaceEnable.Value == 0 ? false : true;
            configuration.RoofEnabled = ConfigRoofEnable.Value == 0 ? false : true;
            configuration.TemperatureEnabled = ConfigTempEnable.Value == 0 ? false : true;
            configuration.TempFilterEnabled = ConfigTempFilterEnable.Value == 0 ? false : true;
            configuration.Temp16BitEnabled = ConfigHighResTempEnable.Value == 0 ? false : true;
            configuration.TempDelta = ConfigTempDelta6Enable.Value == 0 ? false : true;
            configuration.DisplayEnabled = ConfigDiplayEnable.Value == 1 ? false : true;
            configuration.VolumeEnabled = ConfigVolumeEnable.Value == 0 ? false : true;
            configuration.AlarmSelection = ConfigAlarmSetting.Value == 0 ? false : true;
            configuration.AutoThresholdEnabled = ConfigAutoThresholdEnable.Value == 0 ? false : true;
            configuration.Loop2Present = ConfigLoop2Enable.Value == 0 ? false : true;
            configuration.DisplaySettings = null == ConfigDisplaySetting.SelectedItem ? configuration.DisplaySettings : ((string)ConfigDisplaySetting.SelectedItem).Equals("Volume") ? Library.Enumeration.DisplaySetting.DISPLAY_VOLUME : (Library.Enumeration.DisplaySetting)ConfigDisplaySetting.SelectedIndex;

            dataModel.configurationData.Configuration = configuration.Word;
        }

        /// <summary>
        /// Store address drop-down selected index to compute address
        /// after the fact in SettingsControll.Write() operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the trimmed address list for the current protocol the same way
            // InitializeAddress does, then turns the selected position back into a device address
            // by the inverse offset.
            ArrayList addresses = null;
            int address = 0;

            if (global::Protocol.Enumerations.ProtocolType.Modbus == Protocol)
            {
                // Lookup drop-down values and find the proper index to pick, filter out range indicators
                addresses = (ArrayList)((ArrayList)FindResource("ModbusAddressStrings")).Clone();
                addresses.RemoveAt(addresses.Count - 1);

                // A Modbus index of 4 becomes address 5.
                address = AddressValue.SelectedIndex + 1;
            }
            else if ((global::Protocol.Enumerations.ProtocolType.DDA == Protocol) || (global::Protocol.Enumerations.ProtocolType.USTD == Protocol))
            {
                addresses = (ArrayList)((ArrayList)FindResource("DDAAddressStrings")).Clone();
                addresses.RemoveAt(addresses.Count - 1);

                // A DDA or USTD index of 8 becomes address 200.
                address = AddressValue.SelectedIndex + 192;
            }
            else if ((global::Protocol.Enumerations.ProtocolType.HART == Protocol) || (global::Protocol.Enumerations.ProtocolType.SIL == Protocol))
            {
                addresses = (ArrayList)((ArrayList)FindResource("HartAddressStrings")).Clone();
                addresses.RemoveAt(addresses.Count - 1);

                // HART and SIL store the position itself as the address.
                address = AddressValue.SelectedIndex;
            }

            // The index is read before the list is replaced so it can be reapplied to the new
            // list. The handler is detached meanwhile so the reassignment does not re-enter this
            // method.
            int selectedIndex = AddressValue.SelectedIndex;
            AddressValue.SelectionChanged -= new SelectionChangedEventHandler(AddressValue_SelectionChanged);
            AddressValue.ItemsSource = addresses;
            AddressValue.SelectedIndex = selectedIndex;
            AddressValue.SelectionChanged += new SelectionChangedEventHandler(AddressValue_SelectionChanged);

            // Since there exists a call to Controller.UpdateFields in SettingsControl.xaml.cs:AddressValue_SelectionChanged(),
            // this call need only change the display color to invalid
            AddressValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("InValidColor");

            // For any selected entry, the offsets above keep Modbus addresses at 1 and up and
            // DDA/USTD addresses at 192 and up.
            dataModel.configurationData.Address = (UInt32)address;
        }

        private void BaudRateValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected position itself is stored as the baud value, the inverse of the
            // SelectedIndex assignment in SetConfigurationData.
            dataModel.configurationData.Baud = (UInt32)BaudRateValue.SelectedIndex;

            // The invalid colour marks a value edited on screen. SetConfigurationData sets the
            // normal colour again when a record is stored.
            BaudRateValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("InValidColor");
        }

        private void SerialValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Passes the edited text to the record's ToArray on each text change. The text box is
            // filled from the record's ToString in SetConfigurationData.
            dataModel.configurationData.ToArray(SerialValue.Text);

            SerialValue.Foreground = (System.Windows.Media.SolidColorBrush)FindResource("InValidColor");
        }

        /// <summary>
        /// Copies the configuration word onto the controls; it is called only from the queued
        /// delegate in SetConfigurationData, so it runs on the UI thread. Each control's handler is
        /// detached while its value is set; otherwise every write would run
        /// Configuration_ValueChanged and rewrite the stored word from the screen mid-update.
        /// </summary>
        private void UpdateConfiguration(Library.Enumeration.DeviceConfiguration config)
        {
            if (config.NoiseDetectionEnabled)
            {
                ConfigNoiseDetectEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                // Toggles use 1 for on and 0 for off; Configuration_ValueChanged reads any nonzero
                // value back as on.
                ConfigNoiseDetectEnable.Value = 1;
                ConfigNoiseDetectEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigNoiseDetectEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigNoiseDetectEnable.Value = 0;
                ConfigNoiseDetectEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.LobeCountEnabled)
            {
                ConfigLobeCountEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigLobeCountEnable.Value = 1;
                ConfigLobeCountEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigLobeCountEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigLobeCountEnable.Value = 0;
                ConfigLobeCountEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.ReverseMeasure)
            {
                ConfigReverseMeasureEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigReverseMeasureEnable.Value = 1;
                ConfigReverseMeasureEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigReverseMeasureEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigReverseMeasureEnable.Value = 0;
                ConfigReverseMeasureEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.ProductEnabled)
            {
                ConfigProductEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigProductEnable.Value = 1;
                ConfigProductEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigProductEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigProductEnable.Value = 0;
                ConfigProductEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.InterfaceEnabled)
            {
                ConfigInterfaceEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigInterfaceEnable.Value = 1;
                ConfigInterfaceEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigInterfaceEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigInterfaceEnable.Value = 0;
                ConfigInterfaceEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.RoofEnabled)
            {
                ConfigRoofEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigRoofEnable.Value = 1;
                ConfigRoofEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigRoofEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigRoofEnable.Value = 0;
                ConfigRoofEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            if (config.TemperatureEnabled)
            {
                ConfigTempEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempEnable.Value = 1;
                ConfigTempEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigTempEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempEnable.Value = 0;
                ConfigTempEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Temp Filter Enable
            if (config.TempFilterEnabled)
            {
                ConfigTempFilterEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempFilterEnable.Value = 1;
                ConfigTempFilterEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigTempFilterEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempFilterEnable.Value = 0;
                ConfigTempFilterEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // HighRes Temp Sense Enable
            if (config.Temp16BitEnabled)
            {
                ConfigHighResTempEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigHighResTempEnable.Value = 1;
                ConfigHighResTempEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigHighResTempEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigHighResTempEnable.Value = 0;
                ConfigHighResTempEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Temp Delta 6 Enable
            if (config.TempDelta)
            {
                ConfigTempDelta6Enable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempDelta6Enable.Value = 1;
                ConfigTempDelta6Enable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigTempDelta6Enable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigTempDelta6Enable.Value = 0;
                ConfigTempDelta6Enable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Display Setting
            ConfigDisplaySetting.SelectionChanged -= new SelectionChangedEventHandler(Configuration_SelectionChanged);
            // The display-setting enum value is used directly as the list position, so enum value
            // 1 selects the second entry of whichever display list is bound.
            ConfigDisplaySetting.SelectedIndex = (int)config.DisplaySettings;
            ConfigDisplaySetting.SelectionChanged += new SelectionChangedEventHandler(Configuration_SelectionChanged);

            // Display Enable
            if (config.DisplayEnabled)
            {
                // This is inverted like the read side: an enabled display sets the toggle to 0 and
                // a disabled one to 1.
                ConfigDiplayEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigDiplayEnable.Value = 0;
                ConfigDiplayEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigDiplayEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigDiplayEnable.Value = 1;
                ConfigDiplayEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Volume Enable
            if (config.VolumeEnabled)
            {
                ConfigVolumeEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigVolumeEnable.Value = 1;
                ConfigVolumeEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigVolumeEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigVolumeEnable.Value = 0;
                ConfigVolumeEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Loop1 Alarm Setting
            if (config.AlarmSelection)
            {
                // The alarm toggle is hidden for DDA, USTD and Modbus, but hidden controls are
                // still written here and still read by the rebuild. The device's value therefore
                // passes through unchanged unless the user changes it.
                ConfigAlarmSetting.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigAlarmSetting.Value = 1;
                ConfigAlarmSetting.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigAlarmSetting.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigAlarmSetting.Value = 0;
                ConfigAlarmSetting.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Loop1 Auto Threshold Setting
            if (config.AutoThresholdEnabled)
            {
                ConfigAutoThresholdEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigAutoThresholdEnable.Value = 1;
                ConfigAutoThresholdEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigAutoThresholdEnable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigAutoThresholdEnable.Value = 0;
                ConfigAutoThresholdEnable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }

            // Loop2 Enable Setting
            if (config.Loop2Present)
            {
                // The second-loop toggle is hidden for SIL and Modbus outside factory mode, and
                // the same pass-through holds for it.
                ConfigLoop2Enable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigLoop2Enable.Value = 1;
                ConfigLoop2Enable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
            else
            {
                ConfigLoop2Enable.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
                ConfigLoop2Enable.Value = 0;
                ConfigLoop2Enable.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Configuration_ValueChanged);
            }
        }
        #endregion

        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the read request to Controller; this control does nothing else on a read.
            Controller.RequestDeviceReadConfigSettings();
        }

        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the write request to Controller. The values edited on this screen are held
            // in the record that GetConfigurationData returns.
            Controller.RequestDeviceWriteConfigSettings();
        }
    }
}
