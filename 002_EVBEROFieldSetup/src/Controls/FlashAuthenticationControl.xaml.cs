/*
 * Singleton boot loader page that reads a hexadecimal password and passes it to the controller.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for FlashAuthenticationControl.xaml
    /// </summary>
    public partial class FlashAuthenticationControl : UserControl
    {
        /// <summary>
        /// Created once with the class; GetControl always returns this instance.
        /// </summary>
        private static FlashAuthenticationControl Control = new FlashAuthenticationControl();

        private FlashAuthenticationControl()
        {
            InitializeComponent();
        }

        public static FlashAuthenticationControl GetControl()
        {
            return Control;
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            UInt32 password;
            // Digits only, with no 0x prefix: "1A2B" gives 0x1A2B, while empty input, non-hex
            // input or more than eight digits fails and the click does nothing.
            if (UInt32.TryParse(PasswordValue.Password, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out password))
            {
                Controller.RequestBootAuthentication(password);
            }
        }
    }
}
