/*
 * A single shared panel that shows a message with an optional OK button, Cancel button or both.
 * SetContent picks which buttons appear and sets the public static Complete flag to false whenever
 * there is a button to wait for. A click on either button sets Complete back to true and records
 * the choice in the static Result. Because both flags are static, they hold only the latest
 * answer.
 */
using System.Windows;
using System.Windows.Controls;
using GaugeControl;
using Library.Enumeration;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for MessageControl.xaml
    /// </summary>
    public partial class MessageControl : UserControl
    {
        /// <summary>
        /// The constructor is private, so GetControl always returns this one instance.
        /// </summary>
        private static MessageControl Control = new MessageControl();

        // Message Text Content Property
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(MessageControl), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Complete is false from the time SetContent picks a mode with buttons until a button is
        /// clicked. Result is true only after OK.
        /// </summary>
        public static bool Complete = true;
        public static bool Result = false;

        FlatCircleGaugeControl Gauge = new FlatCircleGaugeControl();

        ModalDlgContent content = ModalDlgContent.Indeterminate;

        private MessageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create an instance of the control
        /// </summary>
        public static MessageControl GetControl()
        {
            return (Control);
        }

        /// <summary>
        /// Gets or sets the message content
        /// </summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            // WPF bypasses this CLR setter when the property is set through SetValue or a binding.
            // In that case the text block is not updated, because it is written only here.
            set 
            { 
                SetValue(MessageProperty, value);
                MessageTextBlock.Text = value;
            }
        }

        public void SetContent(ModalDlgContent content)
        {
            this.content = content;

            // Other values, such as the flash modes, store the content but leave the buttons and
            // Complete as they were.
            switch (this.content)
            {
                // There is no button to wait for, so the answer counts as complete at once.
                case ModalDlgContent.Indeterminate:
                    {
                        OkButton.Visibility = Visibility.Collapsed;
                        CancelButton.Visibility = Visibility.Collapsed;
                        MessagePanel.Visibility = Visibility.Visible;
                        Complete = true;
                        break;
                    }

                case ModalDlgContent.OkOnly:
                    {
                        OkButton.Visibility = Visibility.Visible;
                        MessagePanel.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Collapsed;
                        Complete = false;
                        break;
                    }

                case ModalDlgContent.OkCancel:
                    {
                        OkButton.Visibility = Visibility.Visible;
                        MessagePanel.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        Complete = false;
                        break;
                    }

                case ModalDlgContent.CancelOnly:
                    {
                        OkButton.Visibility = Visibility.Collapsed;
                        MessagePanel.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        Complete = false;
                        break;
                    }
            }


        }

        /// <summary>
        /// Marks an OK answer; the panel itself is not hidden here.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            Complete = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            Complete = true;
        }

    }
}
