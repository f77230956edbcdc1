/*
 * A WPF user control, shared as a single instance, that shows and edits a device's signal settings
 * and lays out the trigger rows to match the device configuration. SetSignalData stores the
 * incoming record and refills the sliders and text boxes on the UI thread. The edit handlers write
 * each change back into that same record and recolour the field with the "InValidColor" resource.
 * GetSignalData hands the record back out, and the Read and Write buttons ask Controller to move
 * the settings to or from the device. InitializeControls must set PType before a queued
 * configuration update runs, because UpdateConfiguration reads it when choosing which trigger rows
 * to show.
 */
using Library;
using Library.Enumeration;
using LLDevice;
using Protocol.Enumerations;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsSignalControl.xaml
    /// </summary>
    public partial class SettingsSignalControl : UserControl, IDataControl
    {
        private const float GradientScaling = 100000f;
        /// <summary>
        /// The static initializer runs on first access to the type. WPF ties a control to the
        /// thread that creates it, so the first GetControl call decides which thread owns this
        /// instance.
        /// </summary>
        private static SettingsSignalControl Control = new SettingsSignalControl();
        private SettingsSignalControl()
        {
            InitializeComponent();
        }

        public static SettingsSignalControl GetControl()
        {
            return Control;
        }

        public void Initialize()
        {
            
        }

        bool IsGradientDirty = false;
        bool IsGainDirty = false;
        bool IsSaraBlankingDirty = false;
        bool IsMagnetBlankingDirty = false;
        bool IsReferenceMagnetDirty = false;
        bool IsMinTriggerDirty = false;
        bool IsTriggerPercentDirty = false;
        bool IsThresholdDeltaDirty = false;


        /// <summary>
        /// Every visibility change is queued through Dispatcher.BeginInvoke, so this can be called
        /// off the UI thread. The changes take effect later, after this method returns, but PType
        /// is set at once.
        /// </summary>
        public void InitializeControls(ProtocolType type)
        {
            PType = type;


            if (ProtocolType.BDS470 == type)
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Hidden keeps the space the element takes in the layout. Only its drawing is
                    // suppressed, unlike Collapsed.
                    ReferenceMagnetValue.Visibility = System.Windows.Visibility.Hidden;
                    ReferenceMagnetLabel.Visibility = System.Windows.Visibility.Hidden;
                }));
            }

            if (ProtocolType.BDS570 == type)
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    ReferenceMagnetValue.Visibility = System.Windows.Visibility.Hidden;
                    ReferenceMagnetLabel.Visibility = System.Windows.Visibility.Hidden;
                }));
            }

            // Outside factory mode the blanking fields, the reference magnet and the whole
            // TriggerSettings block are hidden, whatever the protocol.
            if (!Controller.GetFactoryMode())
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    SARABlankingValue.Visibility = System.Windows.Visibility.Hidden;
                    SARABlankingLabel.Visibility = System.Windows.Visibility.Hidden;
                    MagnetBlankingValue.Visibility = System.Windows.Visibility.Hidden;
                    MagnetBlankingLabel.Visibility = System.Windows.Visibility.Hidden;
                    ReferenceMagnetValue.Visibility = System.Windows.Visibility.Hidden;
                    ReferenceMagnetLabel.Visibility = System.Windows.Visibility.Hidden;
                    TriggerSettings.Visibility = System.Windows.Visibility.Hidden;
                }));
            }
        }

        

        public void GetConfigurationData(ref ConfigurationData data)
        {

        }

        public void GetCurrentConfigData(ref CurrentConfigData data)
        {
            
        }

        public void GetCurrentData(ref CurrentData data)
        {
            
        }

        public void GetFaultData(ref FaultData data)
        {

        }

        public void GetAlarmData(ref AlarmData data)
        {

        }

        public void GetLevelData(ref LevelData data)
        {
            
        }

        public void GetPositionData(ref PositionData data)
        {
            
        }

        public void GetTemperatureData(ref TemperatureData data)
        {
            
        }

        public void GetTempSettingsData(ref TempSettingsData data)
        {
            
        }

        public void GetVolumeConfigData(ref VolumeConfigData data)
        {
            
        }

        public void GetVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
            
        }

        public void GetVolumeData(ref VolumeData data)
        {
            
        }

        public void SetCurrentConfigData(ref CurrentConfigData data)
        {
        }

        public void SetCurrentData(ref CurrentData data)
        {
        }

        public void SetFaultData(ref FaultData data)
        {
        }

       
        public void SetLevelData(ref LevelData data)
        {
        }

        public void SetPositionData(ref PositionData data)
        {
        }

        public void SetTemperatureData(ref TemperatureData data)
        {
        }

        public void SetTempSettingsData(ref TempSettingsData data)
        {
        }

        public void SetVolumeConfigData(ref VolumeConfigData data)
        {
        }

        public void SetVolumeStrappingTableData(ref VolumeStrappingTableData data)
        {
        }

        public void SetVolumeData(ref VolumeData data)
        {
        }

        public void SetAlarmData(ref AlarmData data)
        {
        }
        DeviceDataModel dataModel;
        /// <summary>
        /// Holds the protocol that UpdateConfiguration compares against. It stays _2000 until
        /// InitializeControls runs.
        /// </summary>
        ProtocolType PType = ProtocolType._2000;
        /// <summary>
        /// A ref parameter cannot be captured in an anonymous method, so the record is passed as
        /// the BeginInvoke argument instead. The delegate receives a copy taken at the time of the
        /// call, and the layout update runs later on the UI thread.
        /// </summary>
        public void SetConfigurationData(ref ConfigurationData data)
        {
            this.Dispatcher.BeginInvoke((Action<ConfigurationData>)delegate(ConfigurationData d)
            {
                this.UpdateConfiguration(new DeviceConfiguration(d.Configuration));
            },data);
        }

        public void GetSignalData(ref SignalData data)
        {
            // Runs on the caller's thread with no dispatcher hop. It returns whatever the edit
            // handlers have written into the record so far.
            data = dataModel.signalData;
        }

        public void SetSignalData(ref SignalData data)
        {
            // The record is replaced synchronously. Only the screen refresh is queued to the UI
            // thread.
            dataModel.signalData = data;
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Setting a slider's Value raises its ValueChanged handler when the value differs,
                // which sets the text and marks it with "InValidColor". The following Text and
                // Foreground lines then overwrite both, so the freshly read value shows as
                // unchanged.
                MinTriggerSliderValue.Value = dataModel.signalData.MinTrigger;
                MinTriggerTextValue.Text = dataModel.signalData.MinTrigger.ToString();
                MinTriggerTextValue.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

                TriggerPercentSliderValue.Value = dataModel.signalData.TriggerPercent;
                TriggerPercentTextValue.Text = dataModel.signalData.TriggerPercent.ToString();
                TriggerPercentTextValue.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

                ThresholdDeltaSliderValue.Value = dataModel.signalData.ThresholdDelta;
                ThresholdDeltaTextValue.Text = dataModel.signalData.ThresholdDelta.ToString();
                ThresholdDeltaTextValue.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

                GainSliderValue.Value = dataModel.signalData.Gain;
                GainTextValue.Text = dataModel.signalData.Gain.ToString();
                GainTextValue.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);

                // Assigning Text raises TextChanged, which recolours the box with "InValidColor".
                // The brush must therefore be set after the text, or a freshly loaded value would
                // look edited.
                SARABlankingValue.Text = dataModel.signalData.SaraBlanking.ToString();
                SARABlankingValue.Foreground = (SolidColorBrush)FindResource("SliderText");

                MagnetBlankingValue.Text = dataModel.signalData.MagnetBlanking.ToString();
                MagnetBlankingValue.Foreground = (SolidColorBrush)FindResource("SliderText");

                // The stored number is used directly as the combo box index, so value 0 selects
                // the first item. Setting it raises SelectionChanged, which writes the index back
                // and recolours the box; the next line undoes the colour.
                ReferenceMagnetValue.SelectedIndex = (int)dataModel.signalData.ReferenceMagnet;
                ReferenceMagnetValue.Foreground = (SolidColorBrush)FindResource("SliderText");

                // "N5" gives five decimals with group separators, so 1234.5 becomes "1,234.50000"
                // under en-US culture. The TextChanged handler reparses this text and stores it
                // back, so a Gradient of 0.0001234 is kept as about 0.00012.
                GradientValue.Text = dataModel.signalData.Gradient.ToString("N5");
                GradientValue.Foreground = (SolidColorBrush)FindResource("SliderText");
            }));
        }

        private void ReferenceMagnetValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected position is stored as the value, so item order in the combo box must
            // match the device's numbering.
            dataModel.signalData.ReferenceMagnet = (uint)ReferenceMagnetValue.SelectedIndex;
            ReferenceMagnetValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
        }

        private void GradientValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            float gradient = 0.0f;
            // The parse uses the current culture. Text that does not parse leaves both the stored
            // Gradient and the colour as they were, so a half-typed number is not saved.
            if (float.TryParse(GradientValue.Text, out gradient))
            {
                dataModel.signalData.Gradient = (gradient);
           GradientValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

       

        private void SARABlankingValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            uint sara = 0;
            // The parse rejects negative numbers and anything above 4294967295. In that case the
            // previous SaraBlanking value and colour stay unchanged.
            if (uint.TryParse(SARABlankingValue.Text, out sara))
            {
                dataModel.signalData.SaraBlanking = sara;
                SARABlankingValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void MagnetBlankingValue_TextChanged(object sender, TextChangedEventArgs e)
        {

            uint magnet = 0;
            // The same rule applies here as for SARA blanking: only text that parses as an
            // unsigned integer updates MagnetBlanking.
            if (uint.TryParse(MagnetBlankingValue.Text, out magnet))
            {
                dataModel.signalData.MagnetBlanking = magnet;
                MagnetBlankingValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            }
        }

        private void GainSliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast to uint drops any fraction of the slider's double value, so 12.7 is shown
            // and stored as 12. The text box and the record always get the same value.
            GainTextValue.Text = ((uint)GainSliderValue.Value).ToString();
            GainTextValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            dataModel.signalData.Gain = (uint)GainSliderValue.Value;
        }

        private void MinTriggerSliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            MinTriggerTextValue.Text = ((uint)MinTriggerSliderValue.Value).ToString();
            MinTriggerTextValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            dataModel.signalData.MinTrigger = (uint)MinTriggerSliderValue.Value;
        }

        private void TriggerPercentSliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            TriggerPercentTextValue.Text = ((uint)TriggerPercentSliderValue.Value).ToString();
            TriggerPercentTextValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            dataModel.signalData.TriggerPercent = (uint)TriggerPercentSliderValue.Value;
        }

        private void ThresholdDeltaSliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            ThresholdDeltaTextValue.Text = ((uint)ThresholdDeltaSliderValue.Value).ToString();
            ThresholdDeltaTextValue.Foreground = (SolidColorBrush)FindResource("InValidColor");
            dataModel.signalData.ThresholdDelta = (uint)ThresholdDeltaSliderValue.Value;
        }

        /// <summary>
        /// The three numbered trigger sliders only mirror their value into the text box beside
        /// them. They change neither the record nor the colour.
        /// </summary>
        private void Trigger1SliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Trigger1TextValue.Text = ((uint)Trigger1SliderValue.Value).ToString();
        }

        private void Trigger2SliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Trigger2TextValue.Text = ((uint)Trigger2SliderValue.Value).ToString();
        }

        private void Trigger3SliderValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Trigger3TextValue.Text = ((uint)Trigger3SliderValue.Value).ToString();
        }

        /// <summary>
        /// Auto and manual trigger rows are shown one set at a time. Rows 0 to 5 form the auto
        /// block and rows 6 to 10 the manual block. BDS570 and BDS470 always get the auto block,
        /// whatever AutoThresholdEnabled says.
        /// </summary>
        private void UpdateConfiguration(DeviceConfiguration config)
        {
          

            if(config.AutoThresholdEnabled || PType == ProtocolType.BDS570 || PType == ProtocolType.BDS470)
            {
                // A height of 55 is a row holding a setting, and 2 is the thin row after it.
                // Passing 0 and 0 hides the other block.
                ShowAutoTriggerSettings(55, 2);
                ShowManualTriggerSettings(0, 0, config);
            }
            else
            {
                ShowAutoTriggerSettings(0, 0);
                ShowManualTriggerSettings(55, 2, config);
            }
        }

        /// <summary>
        /// The three auto settings each use a content row followed by a spacer row. Even indexes
        /// get row1 and odd indexes get row2.
        /// </summary>
        private void ShowAutoTriggerSettings(double row1, double row2)
        {
            TriggerGrid.RowDefinitions[0].Height = new System.Windows.GridLength(row1);
            TriggerGrid.RowDefinitions[1].Height = new System.Windows.GridLength(row2);
            TriggerGrid.RowDefinitions[2].Height = new System.Windows.GridLength(row1);
            TriggerGrid.RowDefinitions[3].Height = new System.Windows.GridLength(row2);
            TriggerGrid.RowDefinitions[4].Height = new System.Windows.GridLength(row1);
            TriggerGrid.RowDefinitions[5].Height = new System.Windows.GridLength(row2);
        }

        /// <summary>
        /// The numbered triggers are filled in a fixed priority order: HI limit, then product, then
        /// interface. For example, with roof off and product and interface on, Trigger1 reads
        /// "Product Trigger", Trigger2 reads "Interface Trigger", and rows 8 and 9 are shown while
        /// row 10 is zeroed.
        /// </summary>
        private void ShowManualTriggerSettings(double row1, double row2, DeviceConfiguration config)
        {
            if (config.RoofEnabled)
            {
                Trigger1Label.Text = "HI Limit Trigger";
                TriggerGrid.RowDefinitions[6].Height = new System.Windows.GridLength(row1);
                TriggerGrid.RowDefinitions[7].Height = new System.Windows.GridLength(row2);

                if (config.ProductEnabled && config.InterfaceEnabled)
                //if hi limit and product and interface
                {
                    Trigger2Label.Text = "Product Trigger";
                    TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(row1);
                    TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(row2);

                    Trigger3Label.Text = "Interface Trigger";
                    // Row 10 is the last row of the grid, so it gets only a content height with no
                    // spacer after it.
                    TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(row1);
                }

                else if (config.ProductEnabled)
                //if hi limit and product
                {
                    Trigger2Label.Text = "Product Trigger";
                    TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(row1);
                    TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(row2);
                    // Only two triggers apply here, so the third row is zeroed explicitly rather
                    // than taking row1.
                    TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
                }

                else if (config.InterfaceEnabled)
                //if hi limit and interface
                {
                    Trigger2Label.Text = "Interface Trigger";
                    TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(row1);
                    TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(row2);
                    TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
                }
            }

            else if (config.ProductEnabled)
            {
                Trigger1Label.Text = "Product Trigger";
                TriggerGrid.RowDefinitions[6].Height = new System.Windows.GridLength(row1);
                TriggerGrid.RowDefinitions[7].Height = new System.Windows.GridLength(row2);

                if (config.InterfaceEnabled)
                //if product and interface
                {
                    Trigger2Label.Text = "Interface Trigger";
                    TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(row1);
                    TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(row2);
                    TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
                }
                else
                {
                    // With product alone, only the first trigger row pair stays visible.
                    TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(0);
                    TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(0);
                    TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
                }
            }

            else if (config.InterfaceEnabled)
            //if interface
            {
                Trigger1Label.Text = "Interface Trigger";
                TriggerGrid.RowDefinitions[6].Height = new System.Windows.GridLength(row1);
                TriggerGrid.RowDefinitions[7].Height = new System.Windows.GridLength(row2);
                TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
            }

            else
            //no triggers
            {
                // With no trigger enabled, every manual row is collapsed, whatever heights were
                // passed in.
                TriggerGrid.RowDefinitions[6].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[7].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[8].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[9].Height = new System.Windows.GridLength(0);
                TriggerGrid.RowDefinitions[10].Height = new System.Windows.GridLength(0);
            }

            
        }

        /// <summary>
        /// The request goes through Controller. Refreshed values arrive back through SetSignalData,
        /// which clears the edited colouring.
        /// </summary>
        private void ReadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Controller.RequestDeviceReadSignalSettings();
        }

        private void WriteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The write uses the record that the edit handlers have been updating. That record is
            // the same one GetSignalData returns.
            Controller.RequestDeviceWriteSignalSettings();
        }
    }
}
