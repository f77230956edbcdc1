/*
 * Singleton boot loader status page whose Back, Next and Cancel buttons each only forward to the
 * matching controller request; the page holds no state of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for FlashStatusControl.xaml
    /// </summary>
    public partial class FlashStatusControl : UserControl
    {
        /// <summary>
        /// The one instance, made with the class and shared by every GetControl caller.
        /// </summary>
        private static FlashStatusControl Control = new FlashStatusControl();

        private FlashStatusControl()
        {
            InitializeComponent();
        }

        public static FlashStatusControl GetControl()
        {
            return Control;
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestBootBack();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestBootNext();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestBootCancel();
        }
    }
}
