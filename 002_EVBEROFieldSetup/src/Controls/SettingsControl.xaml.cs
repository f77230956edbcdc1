/*
 * Runs the settings navigation bar, a single shared WPF panel. It has eight section buttons, and
 * each click asks Controller.RequestSettingsChange to switch sections. SetVisibleControl marks the
 * current section by giving one button the active style. On construction it fetches the shared
 * instances of seven settings sub-panels so that Initialize can pass the protocol type down to
 * them. Which buttons are visible depends on two inputs: the protocol type given to
 * InitializeControls, and the device configuration that arrives through SetConfigurationData,
 * which shows or hides the temperature and volume buttons. All other IDataControl members have
 * empty bodies, and every UI change goes through the panel's Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Library.Enumeration;
using Protocol.Enumerations;

using DeviceConfiguration = Library.Enumeration.DeviceConfiguration;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsControl.xaml
    /// </summary>
    public partial class SettingsControl : UserControl, IDataControl
    {
        /// <summary>
        /// The static initializer runs the private constructor, and with it InitializeComponent,
        /// the first time the class is touched. WPF builds controls only on an STA thread, so that
        /// first access has to happen on the UI thread.
        /// </summary>
        static SettingsControl Control = new SettingsControl();

        /// <summary>
        /// Shared sub-panel instances, taken once in the constructor. Initialize calls into the
        /// config, level, signal, temperature and volume panels; the memory and backup panels are
        /// only fetched and stored here.
        /// </summary>
        private SettingsConfigControl settingsConfigControl;
        private SettingsLevelControl settingsLevelControl;
        private SettingsSignalControl settingsSignalControl;
        private SettingsTempControl settingsTempControl;
        private SettingsVolumeControl settingsVolumeControl;
        private SettingsMemoryControl settingsMemoryControl;
        private SettingsBackupControl settingsBackUpControl;
        /// <summary>
        /// Private, so the static field above is the only instance. InitializeComponent has to run
        /// first because it creates the named buttons that the other methods use.
        /// </summary>
        private SettingsControl()
        {
            InitializeComponent();

            settingsConfigControl=SettingsConfigControl.GetControl();
            settingsLevelControl=SettingsLevelControl.GetControl();
            settingsTempControl=SettingsTempControl.GetControl();
            settingsVolumeControl=SettingsVolumeControl.GetControl();
            settingsSignalControl=SettingsSignalControl.GetControl();
            settingsMemoryControl=SettingsMemoryControl.GetControl();
            settingsBackUpControl=SettingsBackupControl.GetControl();
        }

        /// <summary>
        /// Returns the same instance on every call, so all callers share one set of buttons and one
        /// Dispatcher.
        /// </summary>
        public static SettingsControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// Only the level sub-panel receives the protocol type; the other four take no arguments.
        /// Nothing here is dispatched, so it runs on the caller's thread.
        /// </summary>
        public void Initialize(ProtocolType type)
        {
            settingsConfigControl.Initialize();
            settingsLevelControl.Initialize(type);
            settingsSignalControl.Initialize();
            settingsTempControl.Initialize();
            settingsVolumeControl.Initialize();
        }

        /// <summary>
        /// Sets button visibility by protocol type. HART or SIL shows Analog and Signal and hides
        /// Volume. LT480 shows Analog only. Any other type hides Analog and shows Volume and
        /// Signal. Hidden keeps the button's layout slot, so the remaining buttons do not shift.
        /// </summary>
        public void InitializeControls(ProtocolType type)
        {
            if (ProtocolType.HART == type || ProtocolType.SIL == type)
            {
                // BeginInvoke only queues the change and returns at once, so the buttons are not
                // yet updated when this method returns.
                Dispatcher.BeginInvoke(new Action(() =>
                    {
                        AnalogButton.Visibility = System.Windows.Visibility.Visible;
                        VolumeButton.Visibility = System.Windows.Visibility.Hidden;
                        SignalButton.Visibility = System.Windows.Visibility.Visible;

                    }));
            }
            else if (ProtocolType.LT480 == type)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    AnalogButton.Visibility = System.Windows.Visibility.Visible;
                    VolumeButton.Visibility = System.Windows.Visibility.Hidden;
                    SignalButton.Visibility = System.Windows.Visibility.Hidden;

                }));
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    AnalogButton.Visibility = System.Windows.Visibility.Hidden;
                    VolumeButton.Visibility = System.Windows.Visibility.Visible;
                    SignalButton.Visibility = System.Windows.Visibility.Visible;

                }));
            }
        }

        public void SetVisibleControl(Library.Enumeration.SettingsType settings)
        {
             // Invoke blocks until the style update has run on the UI thread. The lambda's state
             // argument is never read; the switch reads the captured settings value, which holds
             // the same value.
             Dispatcher.Invoke(new Action<SettingsType>(state =>
            {
                // Every case assigns all eight styles, so whatever was highlighted before is
                // cleared. For example, Memory gives MemoryButton SettingsActiveButtonStyle and
                // the other seven SettingsButtonStyle. Only style changes here, so a button hidden
                // by InitializeControls or UpdateConfiguration stays hidden even when it is marked
                // active.
                switch (settings)
                {
                    case SettingsType.Configuration:
                        ConfigButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Level:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Signal:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Temperature:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Volume:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Memory:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.AnalogOutput:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsActiveButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                    case SettingsType.Backup:
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsActiveButtonStyle");

                        break;
                    // None and any value without its own case leave every button in the inactive
                    // style.
                    case SettingsType.None:
                    default:
                        // FindResource throws if a style key cannot be found in the resource
                        // lookup chain, so both style names must stay defined where this control
                        // can reach them.
                        ConfigButton.Style = (Style)FindResource("SettingsButtonStyle");
                        LevelButton.Style = (Style)FindResource("SettingsButtonStyle");
                        SignalButton.Style = (Style)FindResource("SettingsButtonStyle");
                        TempButton.Style = (Style)FindResource("SettingsButtonStyle");
                        VolumeButton.Style = (Style)FindResource("SettingsButtonStyle");
                        MemoryButton.Style = (Style)FindResource("SettingsButtonStyle");
                        AnalogButton.Style = (Style)FindResource("SettingsButtonStyle");
                        BackUpButton.Style = (Style)FindResource("SettingsButtonStyle");

                        break;
                }
            }),settings );

        }

        #region IDataControl methods

        /// <summary>
        /// The IDataControl getters from here down have empty bodies and leave the passed-in data
        /// as it was.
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
        /// <summary>
        /// The setters are empty too, except SetConfigurationData at the end of the region, the
        /// only IDataControl member with a body.
        /// </summary>
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }
        public void SetCurrentData(ref LLDevice.CurrentData data)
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

        /// <summary>
        /// Feeds device configuration into button visibility. The data is passed to BeginInvoke as
        /// an argument and reaches the lambda as d. The update is queued, so the method returns
        /// before the buttons change.
        /// </summary>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            Dispatcher.BeginInvoke(new Action<LLDevice.ConfigurationData>(d =>
                {
                    // Builds a DeviceConfiguration from the raw Configuration field, and
                    // UpdateConfiguration reads its temperature and volume flags. Because this
                    // runs from the dispatcher queue, it is already on the UI thread when it
                    // touches the buttons.
                    UpdateConfiguration(new DeviceConfiguration(d.Configuration));
                }), data);
        }
        #endregion

        /// <summary>
        /// Each click handler only sends its section's SettingsType to Controller; none of them
        /// changes a button style here.
        /// </summary>
        private void ConfigButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Configuration);
        }

        private void LevelButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Level);
        }

        private void SignalButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Signal);
        }

        private void TempButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Temperature);
        }

        private void VolumeButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Volume);
        }

  
        /// <summary>
        /// Memory and Backup always keep the visibility the XAML gives them, because neither
        /// InitializeControls nor UpdateConfiguration touches them.
        /// </summary>
        private void MemoryButton_Click(object sender, RoutedEventArgs e)
        {
              Controller.RequestSettingsChange(SettingsType.Memory);
        }

        /// <summary>
        /// AnalogButton's visibility is set only by InitializeControls, according to protocol type.
        /// </summary>
        private void AnalogButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.AnalogOutput);
        }

        private void BackUpButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSettingsChange(SettingsType.Backup);
        }

        /// <summary>
        /// Each of the two flags sets Visibility and IsEnabled together: true means Visible and
        /// enabled, false means Hidden and disabled.
        /// </summary>
        private void UpdateConfiguration(DeviceConfiguration config)
        {
            if (config.TemperatureEnabled)
            {
                TempButton.Visibility = System.Windows.Visibility.Visible;
                TempButton.IsEnabled = true;
            }
            else
            {
                TempButton.Visibility = System.Windows.Visibility.Hidden;
                TempButton.IsEnabled = false;
            }

            // VolumeButton is also set by InitializeControls, so whichever queued update runs last
            // decides its visibility. For example, a protocol other than HART, SIL or LT480 makes
            // it Visible. But if an earlier configuration had VolumeEnabled false, it stays
            // disabled, because InitializeControls never sets IsEnabled.
            if (config.VolumeEnabled)
            {
                VolumeButton.Visibility = System.Windows.Visibility.Visible;
                VolumeButton.IsEnabled = true;
            }
            else
            {
                VolumeButton.Visibility = System.Windows.Visibility.Hidden;
                VolumeButton.IsEnabled = false;
            }
        }
    }
}
