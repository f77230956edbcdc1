/*
 * Singleton boot loader page where the user picks a firmware file and a hexadecimal start address;
 * Back and Next hand the choice to the controller.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Library;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for FlashControl.xaml
    /// </summary>
    public partial class FlashControl : UserControl
    {
        private static FlashControl Control = new FlashControl();

        private FlashControl()
        {
            InitializeComponent();
            // Starts from the controller's lowest flash address as eight hex digits, e.g. 0x4000
            // shows as 00004000.
            AddressValue.Text = Controller.MinFlashAddress.ToString("X8");
        }

        public static FlashControl GetControl()
        {
            return Control;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            string path = FileManager.GetFilePath("(*.bin)|*.bin|All files (*.*)|*.*");
            // A cancelled dialog returns null and leaves the previous path in place.
            if (null != path)
            {
                FileValue.Text = path;
            }
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestBootBack();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            UInt32 address;
            // Only the address is checked here and the file path is passed on as typed; an address
            // that doesn't parse means the click does nothing.
            if (UInt32.TryParse(AddressValue.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address))
            {
                Controller.RequestBootFlash(FileValue.Text, address);
            }
        }
    }
}
