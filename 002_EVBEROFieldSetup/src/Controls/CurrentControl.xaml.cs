/*
 * Shows two analog loop currents as a bar chart and two circular gauges, and shows each loop only
 * when the device configuration enables the variable assigned to it. Device data arrives through
 * the IDataControl setters, which copy the argument and queue the work onto the UI dispatcher;
 * most other getters and setters do nothing. SetCurrentConfigData records which variable each loop
 * carries, and SetConfigurationData then decides visibility through UpdateConfiguration, which
 * rebuilds the chart through ResetBarGraph whenever a loop's shown state changes. SetCurrentData
 * writes rounded currents into the shared chart items and percentages into the gauges.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using De.TorstenMandelkow.MetroChart;
using GaugeControl;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for CurrentControl.xaml
    /// </summary>
    public partial class CurrentControl : UserControl, IDataControl
    {
        private const float AnalogScaling = 1000;

        /// <summary>
        /// Loop 1 uses slot 0 and loop 2 uses slot 1 in the _data, _series and Controls arrays.
        /// </summary>
        private const int Loop1LineIndex = 0;
        private const int Loop2LineIndex = 1;

        private Thread UpdateThread;

        /// <summary>
        /// The constructor is private, so this static instance is the only one, and it is built
        /// when the class is first used; WPF requires that to happen on an STA thread.
        /// </summary>
        private static CurrentControl Control = new CurrentControl();

        /// <summary>
        /// SetCurrentData changes Number on these same ChartData objects rather than replacing
        /// them, so each series keeps pointing at its single item.
        /// </summary>
        private Library.ChartData[] _data = new Library.ChartData[2];
        private Library.ChartSeries[] _series = new Library.ChartSeries[2];
        private Library.ChartModel model = new Library.ChartModel();

        /// <summary>
        /// These flags record what the chart and gauges show now. UpdateConfiguration compares
        /// against them so that ResetBarGraph runs only when a loop's state changes.
        /// </summary>
        private bool IsLoop1Shown = false;
        private bool IsLoop2Shown = false;

        /// <summary>
        /// Variable codes for loop 1 and loop 2: UpdateConfiguration treats 0 as product, 1 as
        /// temperature and 2 as interface, and any other value keeps the loop hidden. Both start at
        /// 0, so the product mapping applies until SetCurrentConfigData arrives.
        /// </summary>
        private byte PrimaryValue = 0;
        private byte SecondaryValue = 0;

        private Library.Enumeration.DeviceConfiguration Configuration = new Library.Enumeration.DeviceConfiguration(0u);
        private ManualResetEvent ConfigurationEvent = new ManualResetEvent(true);

        private FlatCircleGaugeControl[] Controls = new FlatCircleGaugeControl[2];

        private CurrentControl()
        {
            // Analog1, Analog2, AnalogBarChart and the resources looked up later are only
            // available after the XAML has loaded here.
            InitializeComponent();

            // The controls need to be added to an array
            Controls[Loop1LineIndex] = Analog1;
            Controls[Loop2LineIndex] = Analog2;

            _data[Loop1LineIndex] = new Library.ChartData() { Category = "LOOP1", Number = 0 };
            _data[Loop2LineIndex] = new Library.ChartData() { Category = "LOOP2", Number = 0 };

            // Both series share the DisplayName "Analog" and differ only by the category of their
            // single item.
            _series[Loop1LineIndex] = new Library.ChartSeries()
            {
                DisplayName = "Analog",
                Items = new ObservableCollection<Library.ChartData> { _data[Loop1LineIndex] }
            };
            _series[Loop2LineIndex] = new Library.ChartSeries()
            {
                DisplayName = "Analog",
                Items = new ObservableCollection<Library.ChartData> { _data[Loop2LineIndex] }
            };

            // Both shown flags start false, so the chart begins with no series and an empty
            // palette.
            ResetBarGraph();
        }

        #region Public Methods

        /// <summary>
        /// Returns the shared instance created by the static field.
        /// </summary>
        public static CurrentControl GetControl()
        {
            return( Control );
        }

        /// <summary>
        /// Initialize and Shutdown do no work in this control.
        /// </summary>
        public void Initialize()
        {
        }

        public void Shutdown()
        {
        }

        #endregion

        #region Data Interface

        /// <summary>
        /// The getters leave the passed data unchanged.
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

        public void GetLevelData(ref LLDevice.LevelData data)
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

        public void SetFaultData(ref LLDevice.FaultData data)
        {
        }

        public void SetLevelData(ref LLDevice.LevelData data)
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

        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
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

        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // A ref parameter cannot be captured by a lambda, so the value is copied to a local
            // first.
            LLDevice.ConfigurationData configData = data;

            // BeginInvoke queues the update on the UI thread and returns without waiting. The
            // lambda reads the captured local and does not use its parameter d.
            Dispatcher.BeginInvoke(new Action<LLDevice.ConfigurationData>((d) =>
            {
                UpdateConfiguration(new Library.Enumeration.DeviceConfiguration(configData.Configuration));
            }), new object[] { configData });
        }

        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
            LLDevice.CurrentData currentData = data;

            Dispatcher.BeginInvoke(new Action<LLDevice.CurrentData>((d) =>
            {
                // Rounds to three decimals, for example 12.34567 becomes 12.346.
                _data[Loop1LineIndex].Number = (float)Math.Round((double)currentData.LoopCurrent1, 3);
                _data[Loop2LineIndex].Number = (float)Math.Round((double)currentData.LoopCurrent2, 3);

                // If the percentage is fractional, the cast drops the fraction toward zero, for
                // example 57.9 shows as 57.
                Controls[Loop1LineIndex].DisplayValue = (int)currentData.LoopPercent1;
                Controls[Loop2LineIndex].DisplayValue = (int)currentData.LoopPercent2;
            }), new object[] { currentData });
        }

        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
            LLDevice.CurrentConfigData configData = data;

            Dispatcher.BeginInvoke(new Action<LLDevice.CurrentConfigData>((d) =>
            {
                // These values are only stored here. The loops are re-evaluated on the next
                // SetConfigurationData call, not when this runs.
                PrimaryValue = (byte)configData.PrimaryVariable;
                SecondaryValue = (byte)configData.SecondaryVariable;
            }), new object[] { configData });
        }

        #endregion

        #region Private Methods

        private void ResetBarGraph()
        {
            // DataContext is cleared first so that assigning the same model again at the end is a
            // real change and the chart binds to the new series.
            DataContext = null;
            model.Series.Clear();
            // A fresh palette is built every time, with entries added in the same order as the
            // series: loop 1, then loop 2.
            AnalogBarChart.Palette = new ResourceDictionaryCollection();

            if (IsLoop1Shown)
            {
                model.Series.Add(_series[Loop1LineIndex]);
                ResourceDictionary loop1Colors = new ResourceDictionary();
                // FindResource throws if the brush key is not defined in the control's resources.
                loop1Colors.Add("LOOP1ColorDictionary", (SolidColorBrush)FindResource("Analog1FillColor"));
                AnalogBarChart.Palette.Add(loop1Colors);
            }

            if (IsLoop2Shown)
            {
                model.Series.Add(_series[Loop2LineIndex]);
                ResourceDictionary loop2Colors = new ResourceDictionary();
                loop2Colors.Add("LOOP2ColorDictionary", (SolidColorBrush)FindResource("Analog2FillColor"));
                AnalogBarChart.Palette.Add(loop2Colors);
            }

            DataContext = model;
        }

        private void UpdateConfiguration(Library.Enumeration.DeviceConfiguration config)
        {
            // The loop is enabled when its mapped variable is enabled in the configuration. For
            // example, with PrimaryValue 1 and TemperatureEnabled true, loop 1 is shown.
            bool loop1Enabled = (PrimaryValue == 0 && config.ProductEnabled) ||
                                (PrimaryValue == 1 && config.TemperatureEnabled) ||
                                (PrimaryValue == 2 && config.InterfaceEnabled);

            if (loop1Enabled)
            {
                // The chart and gauge change only on a transition, so repeated identical
                // configurations do not rebuild the chart.
                if (!IsLoop1Shown)
                {
                    IsLoop1Shown = true;
                    ResetBarGraph();
                    Controls[Loop1LineIndex].Visibility = Visibility.Visible;
                    // The gauge colour is applied each time the loop goes from hidden to shown.
                    Controls[Loop1LineIndex].GaugeForeground = ((SolidColorBrush)FindResource("Analog1Color")).Color;
                }
            }
            else
            {
                if (IsLoop1Shown)
                {
                    IsLoop1Shown = false;
                    ResetBarGraph();
                    Controls[Loop1LineIndex].Visibility = Visibility.Collapsed;
                }
            }

            // Uses the same rule as loop 1, but with SecondaryValue.
            bool loop2Enabled = (SecondaryValue == 0 && config.ProductEnabled) ||
                                (SecondaryValue == 1 && config.TemperatureEnabled) ||
                                (SecondaryValue == 2 && config.InterfaceEnabled);

            if (loop2Enabled)
            {
                if (!IsLoop2Shown)
                {
                    IsLoop2Shown = true;
                    ResetBarGraph();
                    Controls[Loop2LineIndex].Visibility = Visibility.Visible;
                    Controls[Loop2LineIndex].GaugeForeground = ((SolidColorBrush)FindResource("Analog2Color")).Color;
                }
            }
            else
            {
                if (IsLoop2Shown)
                {
                    IsLoop2Shown = false;
                    ResetBarGraph();
                    Controls[Loop2LineIndex].Visibility = Visibility.Collapsed;
                }
            }

            // The gauges are 50 wide and 5 thick when temperature is enabled, and 80 wide and 15
            // thick otherwise. These sizes are set on every call, whether or not a gauge is
            // visible.
            if (config.TemperatureEnabled)
            {
                Controls[Loop1LineIndex].OuterDiameter = 50;
                Controls[Loop2LineIndex].OuterDiameter = 50;
                Controls[Loop1LineIndex].GaugeThickness = 5;
                Controls[Loop2LineIndex].GaugeThickness = 5;
            }
            else
            {
                Controls[Loop1LineIndex].OuterDiameter = 80;
                Controls[Loop2LineIndex].OuterDiameter = 80;
                Controls[Loop1LineIndex].GaugeThickness = 15;
                Controls[Loop2LineIndex].GaugeThickness = 15;
            }
        }

        #endregion

    }
}
