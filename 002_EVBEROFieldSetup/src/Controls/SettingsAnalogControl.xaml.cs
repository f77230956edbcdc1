/*
 * Shows and edits a device's analog settings: zero and span values for the product, interface and
 * temperature channels, three damping values and three variable selections. A single instance,
 * reached through GetControl, keeps one data model that both directions share.
 * SetCurrentConfigData and SetConfigurationData store incoming data and then repaint the fields on
 * the UI thread through Dispatcher.BeginInvoke, so they may be called from other threads and
 * return before the screen changes. The edit handlers parse user input straight back into the same
 * model and recolor the edited field, and GetCurrentConfigData returns that model's current config
 * data. The read and write buttons only pass requests on to Controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsAnalogControl.xaml
    /// </summary>
    public partial class SettingsAnalogControl : UserControl, IDataControl
    {
        /// <summary>
        /// Private so that the only instance is the static one below; InitializeComponent builds
        /// the controls declared in the XAML part of this class.
        /// </summary>
        private SettingsAnalogControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Created by the static initializer the first time the type is used, so that first use has
        /// to happen on a WPF UI (STA) thread; the control's Dispatcher is bound to that thread,
        /// and every BeginInvoke below queues work onto it.
        /// </summary>
        private static SettingsAnalogControl Control = new SettingsAnalogControl();
        public static SettingsAnalogControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// Holds the last data handed in by the setters plus any edits made in the fields; it lives
        /// as long as the single instance, so values persist between uses of the control.
        /// </summary>
        LLDevice.DeviceDataModel dataModel = new LLDevice.DeviceDataModel();
        #region Interface

        /// <summary>
        /// Does nothing; all setup happens in the constructor.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// InitializeControls.
        /// </summary>
        public void InitializeControls(Protocol.Enumerations.ProtocolType type)
        {
            // Only Foundation Fieldbus changes anything: the primary variable selector is
            // collapsed, queued onto the UI thread. Other protocol types leave the selector as it
            // is, so one collapsed by an earlier call is not shown again here.
            if (Protocol.Enumerations.ProtocolType.FOUNDATION_FIELDBUS == type)
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    PrimaryValue.Visibility = System.Windows.Visibility.Collapsed;
                }));
        }

        /// <summary>
        /// GetConfigurationData.
        /// </summary>
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }

        /// <summary>
        /// GetCurrentData.
        /// </summary>
        public void GetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        /// <summary>
        /// GetFaultData.
        /// </summary>
        public void GetFaultData(ref LLDevice.FaultData data)
        {
        }

        /// <summary>
        /// GetAlarmData.
        /// </summary>
        public void GetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        /// <summary>
        /// GetLevelData.
        /// </summary>
        public void GetLevelData(ref LLDevice.LevelData data)
        {
        }

        /// <summary>
        /// GetPositionData.
        /// </summary>
        public void GetPositionData(ref LLDevice.PositionData data)
        {
        }

        /// <summary>
        /// GetSignalData.
        /// </summary>
        public void GetSignalData(ref LLDevice.SignalData data)
        {
        }

        /// <summary>
        /// GetTemperatureData.
        /// </summary>
        public void GetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        /// <summary>
        /// GetTempSettingsData.
        /// </summary>
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        /// <summary>
        /// GetVolumeConfigData.
        /// </summary>
        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        /// <summary>
        /// GetVolumeStrappingTableData.
        /// </summary>
        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        /// <summary>
        /// GetVolumeData.
        /// </summary>
        public void GetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        /// <summary>
        /// SetCurrentData.
        /// </summary>
        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        /// <summary>
        /// SetFaultData.
        /// </summary>
        public void SetFaultData(ref LLDevice.FaultData data)
        {
        }

        /// <summary>
        /// SetLevelData.
        /// </summary>
        public void SetLevelData(ref LLDevice.LevelData data)
        {
        }

        /// <summary>
        /// SetPositionData.
        /// </summary>
        public void SetPositionData(ref LLDevice.PositionData data)
        {
        }

        /// <summary>
        /// SetSignalData.
        /// </summary>
        public void SetSignalData(ref LLDevice.SignalData data)
        {
        }

        /// <summary>
        /// SetTemperatureData.
        /// </summary>
        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        /// <summary>
        /// SetTempSettingsData.
        /// </summary>
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        /// <summary>
        /// SetVolumeConfigData.
        /// </summary>
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        /// <summary>
        /// SetVolumeStrappingTableData.
        /// </summary>
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        /// <summary>
        /// SetVolumeData.
        /// </summary>
        public void SetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        /// <summary>
        /// SetAlarmData.
        /// </summary>
        public void SetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        #endregion

        #region IDataProvider
        /// <summary>
        /// Get the current config data.
        /// </summary>
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
            // Hands back the model's current config data, which includes every value the edit
            // handlers below have parsed since the last SetCurrentConfigData.
            data = dataModel.currentConfigData;
        }
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            dataModel.configurationData = data;
            // The queued action reads the model field when it runs, not when it is queued; if two
            // calls arrive before the UI thread reaches the first, both actions use the later
            // configuration.
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // DeviceConfiguration is built from the raw Configuration value and supplies the
                // three enabled flags that UpdateConfiguration checks.
                UpdateConfiguration(new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration));
            }));
        }
        /// <summary>
        /// Set the current config data.
        /// </summary>
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
            // Assigned to the model first because a lambda cannot capture a ref parameter; the
            // queued action below reads the model instead.
            dataModel.currentConfigData = data;
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // N3 gives three decimals with the current culture's group separator, e.g.
                // 1234.5678 becomes "1,234.568" in an English culture. Setting Text raises the
                // box's TextChanged event at once; with ProductZeroValue_TextChanged handling it,
                // the shown text is parsed back into the model, so the model then holds the
                // rounded 1234.568 rather than the value received.
                ProductZeroValue.Text = dataModel.currentConfigData.ProductZero.ToString("N3");
                // The unit label is the converter's short form of the unit code; zero and span
                // both use ProductUnits, so they always show the same unit.
                ProductZeroUnits.Text = Converter.LengthUnitConverter.ConvertShort(dataModel.currentConfigData.ProductUnits);
                ProductZeroValue.IsEnabled = true;
                // Foreground is set after Text because the TextChanged handler paints the box with
                // InValidColor and this line puts SliderText back; swapping the two would leave
                // freshly loaded values marked as edited. The same Text-then-Foreground order
                // holds for every field below.
                ProductZeroValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                ProductZeroUnits.IsEnabled = true;
                ProductZeroUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                ProductSpanValue.Text = dataModel.currentConfigData.ProductSpan.ToString("N3");
                ProductSpanUnits.Text = Converter.LengthUnitConverter.ConvertShort(dataModel.currentConfigData.ProductUnits);
                ProductSpanValue.IsEnabled = true;
                ProductSpanValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                ProductSpanUnits.IsEnabled = true;
                ProductSpanUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceZeroValue.Text = dataModel.currentConfigData.InterfaceZero.ToString("N3");
                InterfaceZeroUnits.Text = Converter.LengthUnitConverter.ConvertShort(dataModel.currentConfigData.InterfaceUnits);
                InterfaceZeroValue.IsEnabled = true;
                InterfaceZeroValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceZeroUnits.IsEnabled = true;
                InterfaceZeroUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceSpanValue.Text = dataModel.currentConfigData.InterfaceSpan.ToString("N3");
                InterfaceSpanUnits.Text = Converter.LengthUnitConverter.ConvertShort(dataModel.currentConfigData.InterfaceUnits);
                InterfaceSpanValue.IsEnabled = true;
                InterfaceSpanValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceSpanUnits.IsEnabled = true;
                InterfaceSpanUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TemperatureZeroValue.Text = dataModel.currentConfigData.TemperatureZero.ToString("N3");
                TemperatureZeroUnits.Text = Converter.TemperatureUnitConverter.ConvertShort(dataModel.currentConfigData.TemperatureUnits);
                TemperatureZeroValue.IsEnabled = true;
                TemperatureZeroValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TemperatureZeroUnits.IsEnabled = true;
                TemperatureZeroUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TemperatureSpanValue.Text = dataModel.currentConfigData.TemperatureSpan.ToString("N3");
                TemperatureSpanUnits.Text = Converter.TemperatureUnitConverter.ConvertShort(dataModel.currentConfigData.TemperatureUnits);
                TemperatureSpanValue.IsEnabled = true;
                TemperatureSpanValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TemperatureSpanUnits.IsEnabled = true;
                TemperatureSpanUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                // The stored variable code is used directly as the list position, so item order in
                // the selector must match the code numbering. A changed index raises
                // SelectionChanged, whose handler writes the index back and recolors the selector,
                // and the next two lines undo that recoloring.
                PrimaryValue.SelectedIndex = (int)dataModel.currentConfigData.PrimaryVariable;
                PrimaryValue.IsEnabled = true;
                PrimaryValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                SecondaryValue.SelectedIndex = (int)dataModel.currentConfigData.SecondaryVariable;
                SecondaryValue.IsEnabled = true;
                SecondaryValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TertiaryValue.SelectedIndex = (int)dataModel.currentConfigData.TertiaryVariable;
                TertiaryValue.IsEnabled = true;
                TertiaryValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                // Damping is shown with one decimal (N1), e.g. 0.46 appears as "0.5", and that
                // rounded value is what the text handler writes back into the model.
                ProductDampingValue.Text = dataModel.currentConfigData.ProductDamping.ToString("N1");
                ProductDampingValue.IsEnabled = true;
                ProductDampingValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                // The damping unit elements are only enabled and recolored; their text is not set
                // here.
                ProductDampingUnits.IsEnabled = true;
                ProductDampingUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceDampingValue.Text = dataModel.currentConfigData.InterfaceDamping.ToString("N1");
                InterfaceDampingValue.IsEnabled = true;
                InterfaceDampingValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                InterfaceDampingUnits.IsEnabled = true;
                InterfaceDampingUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TempDampingValue.Text = dataModel.currentConfigData.TemperatureDamping.ToString("N1");
                TempDampingValue.IsEnabled = true;
                TempDampingValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                TempDampingUnits.IsEnabled = true;
                TempDampingUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            }));
        }
        #endregion

        #region Events
        /// <summary>
        /// Shared pattern for every numeric box: a successful parse overwrites the model field and
        /// paints the text with the InValidColor resource, marking it as changed since the last
        /// load. Text that fails to parse, such as an empty box or "abc", leaves both the model and
        /// the color as they were. Parsing uses the current culture, so in an English culture "1,5"
        /// parses as 15 because the comma is read as a group separator.
        /// </summary>
        private void ProductZeroValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(ProductZeroValue.Text, out fValue))
            {
                dataModel.currentConfigData.ProductZero = fValue;
                ProductZeroValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void ProductSpanValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(ProductSpanValue.Text, out fValue))
            {
                dataModel.currentConfigData.ProductSpan = fValue;
                ProductSpanValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void InterfaceZeroValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(InterfaceZeroValue.Text, out fValue))
            {
                dataModel.currentConfigData.InterfaceZero = fValue;
                InterfaceZeroValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void InterfaceSpanValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(InterfaceSpanValue.Text, out fValue))
            {
                dataModel.currentConfigData.InterfaceSpan = fValue;
                InterfaceSpanValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void TemperatureZeroValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(TemperatureZeroValue.Text, out fValue))
            {
                dataModel.currentConfigData.TemperatureZero = fValue;
                TemperatureZeroValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void TemperatureSpanValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(TemperatureSpanValue.Text, out fValue))
            {
                dataModel.currentConfigData.TemperatureSpan = fValue;
                TemperatureSpanValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void ProductDampingValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(ProductDampingValue.Text, out fValue))
            {
                dataModel.currentConfigData.ProductDamping = fValue;
                ProductDampingValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        private void InterfaceDampingValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(InterfaceDampingValue.Text, out fValue))
            {
                dataModel.currentConfigData.InterfaceDamping = fValue;
                InterfaceDampingValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        /// <summary>
        /// Parses TempDampingValue, the box that SetCurrentConfigData fills from
        /// TemperatureDamping.
        /// </summary>
        private void TemperatureDampingValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float fValue = 0;
            if (float.TryParse(TempDampingValue.Text, out fValue))
            {
                dataModel.currentConfigData.TemperatureDamping = fValue;
                TempDampingValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }
        /// <summary>
        /// The selected position is stored as the variable code; a cleared selection gives index
        /// -1, which the default unchecked cast turns into 4294967295. Recoloring marks the
        /// selector as edited, as the text handlers do for their boxes.
        /// </summary>
        private void PrimaryValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataModel.currentConfigData.PrimaryVariable = (uint)PrimaryValue.SelectedIndex;
            PrimaryValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }
        private void SecondaryValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataModel.currentConfigData.SecondaryVariable = (uint)SecondaryValue.SelectedIndex;
            SecondaryValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }
        private void TertiaryValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dataModel.currentConfigData.TertiaryVariable = (uint)TertiaryValue.SelectedIndex;
            TertiaryValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }
        /// <summary>
        /// Runs on the UI thread, queued by SetConfigurationData. Each of the three channels
        /// follows its own flag: its span and zero value, units and label are made Visible or
        /// Collapsed together, and Collapsed also frees their layout space. Damping boxes and the
        /// variable selectors are never hidden here, and values in hidden fields stay in the model.
        /// </summary>
        private void UpdateConfiguration(Library.Enumeration.DeviceConfiguration config)
        {
            if (true == config.ProductEnabled)
            {
                ProductSpanValue.Visibility = System.Windows.Visibility.Visible;
                ProductSpanUnits.Visibility = System.Windows.Visibility.Visible;
                ProductSpanLabel.Visibility = System.Windows.Visibility.Visible;
                ProductZeroValue.Visibility = System.Windows.Visibility.Visible;
                ProductZeroUnits.Visibility = System.Windows.Visibility.Visible;
                ProductZeroLabel.Visibility = System.Windows.Visibility.Visible;
            }
            else if (false == config.ProductEnabled)
            {
                ProductSpanValue.Visibility = System.Windows.Visibility.Collapsed;
                ProductSpanUnits.Visibility = System.Windows.Visibility.Collapsed;
                ProductSpanLabel.Visibility = System.Windows.Visibility.Collapsed;
                ProductZeroValue.Visibility = System.Windows.Visibility.Collapsed;
                ProductZeroUnits.Visibility = System.Windows.Visibility.Collapsed;
                ProductZeroLabel.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Same rule for the interface channel, independent of the product flag.
            if (true == config.InterfaceEnabled)
            {
                InterfaceSpanValue.Visibility = System.Windows.Visibility.Visible;
                InterfaceSpanUnits.Visibility = System.Windows.Visibility.Visible;
                InterfaceSpanLabel.Visibility = System.Windows.Visibility.Visible;
                InterfaceZeroValue.Visibility = System.Windows.Visibility.Visible;
                InterfaceZeroUnits.Visibility = System.Windows.Visibility.Visible;
                InterfaceZeroLabel.Visibility = System.Windows.Visibility.Visible;
            }
            else if (false == config.InterfaceEnabled)
            {
                InterfaceSpanValue.Visibility = System.Windows.Visibility.Collapsed;
                InterfaceSpanUnits.Visibility = System.Windows.Visibility.Collapsed;
                InterfaceSpanLabel.Visibility = System.Windows.Visibility.Collapsed;
                InterfaceZeroValue.Visibility = System.Windows.Visibility.Collapsed;
                InterfaceZeroUnits.Visibility = System.Windows.Visibility.Collapsed;
                InterfaceZeroLabel.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Same rule for the temperature channel; its units come from the temperature converter
            // rather than the length one.
            if (true == config.TemperatureEnabled)
            {
                TemperatureSpanValue.Visibility = System.Windows.Visibility.Visible;
                TemperatureSpanUnits.Visibility = System.Windows.Visibility.Visible;
                TemperatureSpanLabel.Visibility = System.Windows.Visibility.Visible;
                TemperatureZeroValue.Visibility = System.Windows.Visibility.Visible;
                TemperatureZeroUnits.Visibility = System.Windows.Visibility.Visible;
                TemperatureZeroLabel.Visibility = System.Windows.Visibility.Visible;
            }
            else if (false == config.TemperatureEnabled)
            {
                TemperatureSpanValue.Visibility = System.Windows.Visibility.Collapsed;
                TemperatureSpanUnits.Visibility = System.Windows.Visibility.Collapsed;
                TemperatureSpanLabel.Visibility = System.Windows.Visibility.Collapsed;
                TemperatureZeroValue.Visibility = System.Windows.Visibility.Collapsed;
                TemperatureZeroUnits.Visibility = System.Windows.Visibility.Collapsed;
                TemperatureZeroLabel.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Only passes the read request on; nothing in this control changes until one of the
        /// setters above is called with data.
        /// </summary>
        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestDeviceReadAnalogSettings();
        }

        /// <summary>
        /// Passes the write request on without reading the fields here; edits already parsed into
        /// the model are what GetCurrentConfigData returns.
        /// </summary>
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestDeviceWriteAnalogSettings();
        }
    }
}
