/*
 * An overlay that shows one shared content control in ContentGrid and disables a chosen parent
 * element while it is visible. SetParent must be called before ShowHandlerDialog or HideDialog,
 * because both dereference the stored element. SetMessageContent and SetPortSettingsContent each
 * clear the grid before adding their control.
 */
using System.Windows;
using System.Windows.Controls;
using Library.Enumeration;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for ModalDialogBase.xaml
    /// </summary>
    public partial class ModalDialogBase : UserControl
    {
        private UIElement hiddenUIElement;

        /// <summary>
        /// Filled from each control's GetControl in every constructor, so all dialogs share the
        /// same content instances.
        /// </summary>
        private static PortSettingsControl portSettingsControl;
        private static MessageControl messageControl;
        private static FlashAuthenticationControl authControl;
        private static FlashControl flashControl;
        private static FlashStatusControl statusControl;

        public ModalDialogBase()
        {
            InitializeComponent();

            portSettingsControl = PortSettingsControl.GetControl();
            messageControl = MessageControl.GetControl();
            authControl = FlashAuthenticationControl.GetControl();
            flashControl = FlashControl.GetControl();
            statusControl = FlashStatusControl.GetControl();

            // Starts hidden until ShowHandlerDialog is called.
            Visibility = Visibility.Hidden;
        }

        public void SetMessageContent(ModalDlgContent content, string message)
        {
            // A WPF element can have only one parent, so the previous child must be removed before
            // a shared control is added again.
            ContentGrid.Children.Clear();

            switch (content)
            {
                case ModalDlgContent.Authentication:
                    {
                        ContentGrid.Children.Add(authControl);
                        break;
                    }

                case ModalDlgContent.Flash:
                    {
                        ContentGrid.Children.Add(flashControl);
                        break;
                    }

                case ModalDlgContent.FlashStatus:
                    {
                        ContentGrid.Children.Add(statusControl);
                        break;
                    }

                // Covers the plain message modes: Indeterminate, OkOnly, OkCancel and CancelOnly.
                // The message text is used only in this branch.
                default:
                    {
                        messageControl.Message = message;
                        messageControl.SetContent(content);
                        ContentGrid.Children.Add(messageControl);
                        break;
                    }

            }
        }

        public void SetPortSettingsContent()
        {
            ContentGrid.Children.Clear();
            ContentGrid.Children.Add(portSettingsControl);
        }

        public void SetParent(UIElement element)
        {
            hiddenUIElement = element;
        }

        public void ShowHandlerDialog()
        {
            Visibility = Visibility.Visible;
            // Disabling the parent stops input to the page underneath while the dialog is up;
            // HideDialog enables it again.
            hiddenUIElement.IsEnabled = false;
        }

        public void HideDialog()
        {
            Visibility = Visibility.Hidden;
            hiddenUIElement.IsEnabled = true;
        }
    }
}
