/*
 * Shows three trigger values from the gauge's signal data in one shared WPF control whose
 * visibility depends on factory mode. InitializeControls collapses it on each new connection.
 * Initialize makes it visible again only when Controller.GetFactoryMode returns true, so outside
 * factory mode it stays hidden while SetSignalData still updates its text. Every UI change is
 * queued with Dispatcher.BeginInvoke so it runs on the control's UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Protocol.Enumerations;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for TriggerControl.xaml: the gauge's trigger settings below the level chart
    /// </summary>
    public partial class TriggerControl : UserControl, IDataControl
    {
        /// <summary>
        /// A single shared instance. Because the constructor is private, GetControl is the only way
        /// to reach it.
        /// </summary>
        private static TriggerControl Control = new TriggerControl();

        private TriggerControl()
        {
            InitializeComponent();
        }

        public static TriggerControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// Shows the trigger settings once the gauge is learned; like the signal settings page, only in factory mode
        /// </summary>
        public void Initialize()
        {
            // When this is false nothing is queued, so the control stays collapsed as
            // InitializeControls left it.
            if (Controller.GetFactoryMode())
            {
                Dispatcher.BeginInvoke(new Action(() => Visibility = Visibility.Visible));
            }
        }

        /// <summary>
        /// A new connection: hidden until the gauge is learned
        /// </summary>
        public void InitializeControls(ProtocolType type)
        {
            // Collapsing on each new connection keeps visibility from an earlier factory-mode
            // session from carrying over before the gauge is learned.
            Dispatcher.BeginInvoke(new Action(() => Visibility = Visibility.Collapsed));
        }

        public void SetSignalData(ref LLDevice.SignalData data)
        {
            // The data is passed as the delegate's argument because a lambda cannot capture a ref
            // parameter. The text updates even while the control is collapsed, so the values are
            // ready once Initialize shows it.
            Dispatcher.BeginInvoke(new Action<LLDevice.SignalData>(d =>
            {
                MinTriggerValue.Text = d.MinTrigger.ToString();
                TriggerPercentValue.Text = d.TriggerPercent.ToString();
                ThresholdDeltaValue.Text = d.ThresholdDelta.ToString();
            }), data);
        }

        /// <summary>
        /// These members have empty bodies, because this control displays only signal data.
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
        public void SetTemperatureData(ref LLDevice.TemperatureData data) { }
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data) { }
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void SetVolumeData(ref LLDevice.VolumeData data) { }
        public void SetAlarmData(ref LLDevice.AlarmData data) { }
    }
}
