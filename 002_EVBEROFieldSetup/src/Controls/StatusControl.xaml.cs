/*
 * Shows a device's alarm and fault status, its serial number and its software revision in one
 * shared WPF control. Callers get the single instance through GetControl and call
 * InitializeControls with the protocol type. They then push data through the IDataControl Set
 * methods. SetLevelData and SetTempSettingsData record on the calling thread which alarm
 * thresholds are in range. SetAlarmData and SetFaultData queue UI work through the Dispatcher that
 * turns each flag bit into a good or bad label style, reading those flags and the protocol type
 * only when that work runs.
 */
namespace LP_FieldSetup.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Protocol.Enumerations;

    /// <summary>
    /// Interaction logic for StatusControl.xaml
    /// </summary>
    public partial class StatusControl : UserControl, IDataControl {
        /// <summary>
        /// Created when the class is first used. GetControl returns this same object on every call,
        /// so all callers share its labels, protocol type and alarm enable flags.
        /// </summary>
        private static StatusControl Control = new StatusControl();

        /// <summary>
        /// Protocol stored by InitializeControls. SetFaultData's queued work reads it when it runs
        /// to pick the SIL or the other fault bit layout. Until InitializeControls is called it
        /// holds the enum's zero value.
        /// </summary>
        ProtocolType Type;
        
        /// <summary>
        /// Private constructor. Use GetControl instead.
        /// </summary>
        private StatusControl() {
            // Builds the named XAML elements that the update methods restyle: AlarmGrid, the alarm
            // labels and F101 to F129.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the only instance of StatusControl
        /// </summary>
        /// <returns>the only instance of StatusControl</returns>
        public static StatusControl GetControl() {
            return Control;
        }

        /// <summary>
        /// Stores the protocol and shows the alarm grid only for Modbus and Demo. Every other
        /// protocol collapses it, so the grid takes no layout space.
        /// </summary>
        public void InitializeControls( ProtocolType type ) {
            Type = type;
            if( ProtocolType.Modbus == type || ProtocolType.Demo == type ) {
                // BeginInvoke queues the visibility change on the UI thread and returns at once.
                // The grid therefore changes only after this method has returned, whichever thread
                // called it.
                Dispatcher.BeginInvoke( new Action( () => AlarmGrid.Visibility = System.Windows.Visibility.Visible) );
            } else {
                Dispatcher.BeginInvoke( new Action( () => AlarmGrid.Visibility = System.Windows.Visibility.Collapsed) );
            }
        }
        
        /// <summary>
        /// This and the other Get methods, plus the Set methods with empty bodies, leave data
        /// untouched. The control only displays alarms, faults and configuration.
        /// </summary>
        public void GetConfigurationData( ref LLDevice.ConfigurationData data ) {
        }

        public void GetCurrentConfigData( ref LLDevice.CurrentConfigData data ) {
        }

        public void GetCurrentData( ref LLDevice.CurrentData data ) {
        }

        public void GetLevelData( ref LLDevice.LevelData data ) {
        }

        public void GetFaultData( ref LLDevice.FaultData data ) {
        }

        public void GetPositionData( ref LLDevice.PositionData data ) {
        }

        public void GetSignalData( ref LLDevice.SignalData data ) {
        }

        public void GetTemperatureData( ref LLDevice.TemperatureData data ) {
        }

        public void GetTempSettingsData( ref LLDevice.TempSettingsData data ) {
        }

        public void GetVolumeConfigData( ref LLDevice.VolumeConfigData data ) {
        }

        public void GetVolumeStrappingTableData( ref LLDevice.VolumeStrappingTableData data ) {
        }

        public void GetVolumeData( ref LLDevice.VolumeData data ) {
        }

        public void SetCurrentConfigData( ref LLDevice.CurrentConfigData data ) {
        }

        public void SetCurrentData( ref LLDevice.CurrentData data ) {
        }

        public void SetPositionData( ref LLDevice.PositionData data ) {
        }

        public void SetSignalData( ref LLDevice.SignalData data ) {
        }

        public void SetTemperatureData( ref LLDevice.TemperatureData data ) {
        }

        public void SetVolumeConfigData( ref LLDevice.VolumeConfigData data ) {
        }

        public void SetVolumeStrappingTableData( ref LLDevice.VolumeStrappingTableData data ) {
        }

        public void SetVolumeData( ref LLDevice.VolumeData data ) {
        }

        public void GetAlarmData( ref LLDevice.AlarmData data ) {
        }

        /// <summary>
        /// A ref parameter cannot be used inside an anonymous method, so data is handed to
        /// BeginInvoke as the delegate's argument. Type is read when the delegate runs on the UI
        /// thread, not when SetFaultData is called, so a later InitializeControls can change which
        /// layout is applied.
        /// </summary>
        public void SetFaultData( ref LLDevice.FaultData data ) {
            Dispatcher.BeginInvoke( new Action<LLDevice.FaultData>( delegate( LLDevice.FaultData faults ) {
                if( ProtocolType.SIL == Type ) {
                    UpdateFaultsSIL( faults.Flags );
                } else {
                    UpdateFaults( faults.Flags );
                }
            } ), data );
        }

        /// <summary>
        /// Alarm bits are judged against the enable flags as they stand when the queued delegate
        /// runs. SetLevelData and SetTempSettingsData must have run by then, or the affected alarms
        /// stay shown as good.
        /// </summary>
        public void SetAlarmData( ref LLDevice.AlarmData data ) {
            Dispatcher.BeginInvoke( new Action<LLDevice.AlarmData>( delegate( LLDevice.AlarmData alarms ) {
                UpdateAlarms( alarms.Flags );
            } ), data );
        }

        /// <summary>
        /// One flag per alarm label, written by SetLevelData and SetTempSettingsData on the calling
        /// thread and read by UpdateAlarms on the UI thread. All start false, so every alarm shows
        /// good until its threshold has been found in range.
        /// </summary>
        bool ProductHighEnabled = false, ProductLowEnabled = false,
             InterfaceHighEnabled = false, InterfaceLowEnabled = false,
             RoofHighEnabled = false, RoofLowEnabled = false,
             TempHighEnabled = false, TempLowEnabled = false;

        /// <summary>
        /// Enables each temperature alarm only when its threshold lies within plus or minus
        /// 2.147483e+6, bounds included. Example: an AvgTempHighAlarm of 85.0 enables it and 3.0e+6
        /// disables it. NaN fails both comparisons and also disables it.
        /// </summary>
        public void SetTempSettingsData( ref LLDevice.TempSettingsData data ) {
            if( data.AvgTempHighAlarm <= 2.147483e+6 && data.AvgTempHighAlarm >= -2.147483e+6 ) {
                TempHighEnabled = true;
            } else {
                TempHighEnabled = false;
            }

            if( data.AvgTempLowAlarm <= 2.147483e+6 && data.AvgTempLowAlarm >= -2.147483e+6 ) {
                TempLowEnabled = true;
            } else {
                TempLowEnabled = false;
            }
        }

        /// <summary>
        /// Applies the same inclusive plus or minus 2.147483e+6 test to the six level alarm
        /// thresholds, each setting only its own flag. It runs synchronously rather than through
        /// the Dispatcher. The flags change at once, but the labels change only the next time
        /// UpdateAlarms runs.
        /// </summary>
        public void SetLevelData( ref LLDevice.LevelData data ) {
            if( data.ProductHighAlarm <= 2.147483e+6 && data.ProductHighAlarm >= -2.147483e+6 ) {
                ProductHighEnabled = true;
            } else {
                ProductHighEnabled = false;
            }

            if( data.ProductLowAlarm <= 2.147483e+6 && data.ProductLowAlarm >= -2.147483e+6 ) {
                ProductLowEnabled = true;
            } else {
                ProductLowEnabled = false;
            }

            if( data.InterfaceHighAlarm <= 2.147483e+6 && data.InterfaceHighAlarm >= -2.147483e+6 ) {
                InterfaceHighEnabled = true;
            } else {
                InterfaceHighEnabled = false;
            }

            if( data.InterfaceLowAlarm <= 2.147483e+6 && data.InterfaceLowAlarm >= -2.147483e+6 ) {
                InterfaceLowEnabled = true;
            } else {
                InterfaceLowEnabled = false;
            }

            if( data.RoofHighAlarm <= 2.147483e+6 && data.RoofHighAlarm >= -2.147483e+6 ) {
                RoofHighEnabled = true;
            } else {
                RoofHighEnabled = false;
            }

            if( data.RoofLowAlarm <= 2.147483e+6 && data.RoofLowAlarm >= -2.147483e+6 ) {
                RoofLowEnabled = true;
            } else {
                RoofLowEnabled = false;
            }
        }

        /// <summary>
        /// Fills the serial number label with the whole ConfigurationData's ToString result. The
        /// version label gets SWRevision in N2 format, so 2.5 becomes "2.50"; N also adds the
        /// current culture's group separators.
        /// </summary>
        public void SetConfigurationData( ref LLDevice.ConfigurationData data ) {
            Dispatcher.BeginInvoke( new Action<LLDevice.ConfigurationData>(( LLDevice.ConfigurationData configuration ) => {
                SerialNumberTextBlock.Content = configuration.ToString();
                VersionTextBlock.Content = configuration.SWRevision.ToString( "N2" );
            }), data);
        }

        /// <summary>
        /// Each alarm label turns bad only when its bit is set and its threshold was enabled;
        /// otherwise it is good. Example: alarms = 0x0005 with InterfaceHighEnabled true and
        /// ProductHighEnabled false makes InterfaceHigh bad, while ProductHigh stays good even
        /// though bit 0x0004 is set. Bits above 0x0080 change no label.
        /// </summary>
        private void UpdateAlarms( uint alarms ) {
            InterfaceHigh.Style = ((alarms & 0x0001) != 0 && InterfaceHighEnabled ) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            InterfaceLow.Style = ((alarms & 0x0002) != 0 && InterfaceLowEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            ProductHigh.Style = ((alarms & 0x0004) != 0 && ProductHighEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            ProductLow.Style = ((alarms & 0x0008) != 0 && ProductLowEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            RoofHigh.Style = ((alarms & 0x0010) != 0 && RoofHighEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            RoofLow.Style = ((alarms & 0x0020) != 0 && RoofLowEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            AvgTempHigh.Style = ((alarms & 0x0040) != 0 && TempHighEnabled ) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
            AvgTempLow.Style = ((alarms & 0x0080) != 0 && TempLowEnabled) ? (Style)FindResource( "StatusBadLabelStyle" ) : (Style)FindResource( "StatusGoodLabelStyle" );
        }

        private void UpdateFaults( uint faults ) {
            // Non-SIL layout: F101 covers three bits, so any of 0x0008, 0x0010 or 0x0020 marks it
            // bad. Example: faults = 0x0010 gives 0x0010 & 0x0038 = 0x0010, which is nonzero, so
            // F101 is bad.
            F101.Style = ( faults & 0x0038 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F102.Style = ( faults & 0x0040 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F103.Style = ( faults & 0x0080 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F104.Style = ( faults & 0x0100 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F105.Style = ( faults & 0x0200 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            // Bits here are not in label order. F106 reads 0x40000000, and bit 0x80000000 drives
            // no label in this layout.
            F106.Style = ( faults & 0x40000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F107.Style = ( faults & 0x0400 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F108.Style = ( faults & 0x0800 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F109.Style = ( faults & 0x1000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F110.Style = ( faults & 0x2000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            // F111 reads 0x800000, while the lower bits 0x200000 and 0x400000 feed F125 and F126
            // further down.
            F111.Style = ( faults & 0x800000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F112.Style = ( faults & 0x8000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F113.Style = ( faults & 0x10000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F114.Style = ( faults & 0x20000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F115.Style = ( faults & 0x40000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F116.Style = ( faults & 0x80000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F117.Style = ( faults & 0x100000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F118.Style = ( faults & 0x1000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F119.Style = ( faults & 0x2000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F120.Style = ( faults & 0x4000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F121.Style = ( faults & 0x8000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F122.Style = ( faults & 0x10000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            // F123 reads 0x4000, the bit between F110's 0x2000 and F112's 0x8000.
            F123.Style = ( faults & 0x4000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F124.Style = ( faults & 0x20000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F125.Style = ( faults & 0x200000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F126.Style = ( faults & 0x400000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            // The three lowest bits, which the SIL layout gives to F101 to F103, drive F127 to
            // F129 here.
            F127.Style = ( faults & 0x0001 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F128.Style = ( faults & 0x0002 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F129.Style = ( faults & 0x0004 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
        }

        /// <summary>
        /// SIL layout maps bits in order: label F(101+n) reads bit 1 &lt;&lt; n. So F101 is 0x0001
        /// and F128 is 1 &lt;&lt; 27 = 0x8000000. Only F101 to F128 are restyled, so F129 keeps
        /// whatever style it last had, and bits from 0x10000000 upward change no label.
        /// </summary>
        private void UpdateFaultsSIL( uint faults ) {
            F101.Style = ( faults & 0x0001 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F102.Style = ( faults & 0x0002 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F103.Style = ( faults & 0x0004 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F104.Style = ( faults & 0x0008 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F105.Style = ( faults & 0x0010 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F106.Style = ( faults & 0x0020 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F107.Style = ( faults & 0x0040 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F108.Style = ( faults & 0x0080 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F109.Style = ( faults & 0x0100 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F110.Style = ( faults & 0x0200 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F111.Style = ( faults & 0x0400 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F112.Style = ( faults & 0x0800 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F113.Style = ( faults & 0x1000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F114.Style = ( faults & 0x2000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F115.Style = ( faults & 0x4000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F116.Style = ( faults & 0x8000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F117.Style = ( faults & 0x10000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F118.Style = ( faults & 0x20000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F119.Style = ( faults & 0x40000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F120.Style = ( faults & 0x80000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F121.Style = ( faults & 0x100000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F122.Style = ( faults & 0x200000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F123.Style = ( faults & 0x400000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F124.Style = ( faults & 0x800000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F125.Style = ( faults & 0x1000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F126.Style = ( faults & 0x2000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F127.Style = ( faults & 0x4000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
            F128.Style = ( faults & 0x8000000 ) == 0 ? (Style)FindResource( "StatusGoodLabelStyle" ) : (Style)FindResource( "StatusBadLabelStyle" );
        }
    }
}
