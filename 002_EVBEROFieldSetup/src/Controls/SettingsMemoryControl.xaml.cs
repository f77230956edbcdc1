/*
 * Singleton memory settings page whose buttons each forward one request to the controller:
 * switching the gauge's protocol type, restoring default or factory values, saving factory values,
 * setting the CRC and resetting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Protocol.Enumerations;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsMemoryControl.xaml
    /// </summary>
    public partial class SettingsMemoryControl : UserControl
    {
        private static SettingsMemoryControl Control = new SettingsMemoryControl();

        private SettingsMemoryControl()
        {
            InitializeComponent();
        }

        public static SettingsMemoryControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// Shows the two factory-only buttons in factory mode and collapses them otherwise.
        /// </summary>
        public void InitializeControls(ProtocolType type)
        {
            // saving the factory values and setting the CRC are factory jobs
            Visibility visibility = Controller.GetFactoryMode() ? Visibility.Visible : Visibility.Collapsed;
            // The mode is read on the calling thread, and only the button changes are posted, so
            // they run on the thread that owns the buttons whichever thread calls this.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                SaveFactoryValuesButton.Visibility = visibility;
                CRCButton.Visibility = visibility;
            }));
        }

        private void ModbusButton_Click(object sender, RoutedEventArgs e)
        {
            // Each handler makes one controller call and does nothing else.
            Controller.RequestChangeDeviceTypeToModbus();
        }

        private void DDAButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestChangeDeviceTypeToDDA();
        }

        private void USTDButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestChangeDeviceTypeToUSTD();
        }

        private void DefaultValuesButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSetDefaultValues();
        }

        private void SaveFactoryValuesButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSaveFactoryValues();
        }

        private void SetFactoryValuesButton_Click(object sender, RoutedEventArgs e)
        {
            // Stays visible outside factory mode, unlike the button for saving the factory values.
            Controller.RequestSetFactoryValues();
        }

        private void CRCButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestSetCRC();
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestReset();
        }
    }
}
