/*
 * Shows the average temperature and up to sixteen sensor readings in one shared WPF control. The
 * constructor builds the sensor text blocks once. SetTemperatureData then fills in the text of all
 * sixteen on each update. Which blocks are visible is set separately by ShowSensors, using the
 * count that SetTempSettingsData stores. That count therefore takes effect only when Initialize
 * runs afterwards, and InitializeControls and Shutdown hide every sensor. Each UI change is queued
 * with Dispatcher.BeginInvoke, so it runs on the control's UI thread whichever thread makes the
 * call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Protocol.Enumerations;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for TemperatureControl.xaml: the average and each sensor's temperature
    /// </summary>
    public partial class TemperatureControl : UserControl, IDataControl
    {
        /// <summary>
        /// Created once when the type is initialized. With a private constructor, GetControl is the
        /// only way to reach it, so every caller shares the same panel and NumSensors.
        /// </summary>
        private static TemperatureControl Control = new TemperatureControl();

        private const int MaxSensors = 16;
        /// <summary>
        /// A fixed pool that matches the sixteen Temperature fields read in SetTemperatureData. The
        /// blocks are only shown or hidden, never added or removed.
        /// </summary>
        private TextBlock[] SensorValues = new TextBlock[MaxSensors];
        /// <summary>
        /// Holds the sensor count from the last temperature settings. It is zero until
        /// SetTempSettingsData runs, so calling Initialize before then shows no sensors.
        /// </summary>
        private uint NumSensors = 0;

        private TemperatureControl()
        {
            InitializeComponent();

            for (int i = 0; i < MaxSensors; i++)
            {
                // The right margin spaces the readings apart in the panel. Each block starts
                // collapsed so nothing shows until ShowSensors runs.
                SensorValues[i] = new TextBlock() { Margin = new Thickness(0, 0, 15, 0), Visibility = Visibility.Collapsed };
                SensorPanel.Children.Add(SensorValues[i]);
            }
        }

        public static TemperatureControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// A gauge is learned: show as many sensors as its temperature settings name
        /// </summary>
        public void Initialize()
        {
            // Uses whatever count was stored last. For example, settings with Number 4 followed by
            // Initialize show Sensor 1 through Sensor 4.
            ShowSensors(NumSensors);
        }

        /// <summary>
        /// A new connection: no sensors until the gauge is learned
        /// </summary>
        public void InitializeControls(ProtocolType type)
        {
            ShowSensors(0);
        }

        public void Shutdown()
        {
            ShowSensors(0);
        }

        public void EnableLabels()
        {
            Dispatcher.BeginInvoke(new Action(() => SensorPanel.IsEnabled = true));
        }

        public void DisableLabels()
        {
            Dispatcher.BeginInvoke(new Action(() => SensorPanel.IsEnabled = false));
        }

        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
            // A ref parameter cannot be captured by a lambda, so the data is passed to BeginInvoke
            // as the delegate's argument instead.
            Dispatcher.BeginInvoke(new Action<LLDevice.TemperatureData>(d =>
            {
                string units = Converter.TemperatureUnitConverter.ConvertShort(d.Units);
                float[] temperatures = { d.Temperature1, d.Temperature2, d.Temperature3, d.Temperature4,
                                         d.Temperature5, d.Temperature6, d.Temperature7, d.Temperature8,
                                         d.Temperature9, d.Temperature10, d.Temperature11, d.Temperature12,
                                         d.Temperature13, d.Temperature14, d.Temperature15, d.Temperature16 };

                SubHeading.Text = "Temperature in " + Converter.TemperatureUnitConverter.Convert(d.Units);
                AverageValue.Text = d.Average.ToString("N2") + " " + units;
                for (int i = 0; i < MaxSensors; i++)
                {
                    // Text is set for all sixteen blocks even when they are hidden. A later
                    // ShowSensors with a larger count then reveals the latest values without
                    // waiting for another update.
                    SensorValues[i].Text = "Sensor " + (i + 1).ToString() + ": " + temperatures[i].ToString("N2") + " " + units;
                }
            }), data);
        }

        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
            // Only stores the count. Visibility does not change until Initialize calls
            // ShowSensors.
            NumSensors = data.Number;
        }

        private void ShowSensors(uint count)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                for (int i = 0; i < MaxSensors; i++)
                {
                    // A count of zero hides every block, and any count of sixteen or more shows
                    // all of them. A count of 3 shows indices 0 to 2, labelled Sensor 1 to Sensor
                    // 3.
                    SensorValues[i].Visibility = (i < count) ? Visibility.Visible : Visibility.Collapsed;
                }
            }));
        }

        /// <summary>
        /// These members have empty bodies, because this control reacts only to temperature data
        /// and temperature settings.
        /// </summary>
        public void GetConfigurationData(ref LLDevice.ConfigurationData data) { }
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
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
        public void SetConfigurationData(ref LLDevice.ConfigurationData data) { }
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
        public void SetCurrentData(ref LLDevice.CurrentData data) { }
        public void SetFaultData(ref LLDevice.FaultData data) { }
        public void SetLevelData(ref LLDevice.LevelData data) { }
        public void SetPositionData(ref LLDevice.PositionData data) { }
        public void SetSignalData(ref LLDevice.SignalData data) { }
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void SetVolumeData(ref LLDevice.VolumeData data) { }
        public void SetAlarmData(ref LLDevice.AlarmData data) { }
    }
}
