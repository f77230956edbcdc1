using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Media.Animation;
using Library;
using Enumeration = Library.Enumeration;
using Protocol;

namespace LP_FieldSetup
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window , Library.Interface.IView
    {
        /// <summary>
        /// Holds the main grid so MainContent can be cleared and refilled by the settings methods
        /// without losing it.
        /// </summary>
        private Grid mainView;

        public MainWindow()
        {
            InitializeComponent();

            // Starts in the compact stopped layout. MaxButton is only set in OnApplyTemplate, so
            // it may still be null here, and ShowRunningState checks for that.
            ShowRunningState(false);

            mainView = Control;
            SubControl1.Children.Add(Controls.PositionControl.GetControl());
            SettingsControlGrid.Children.Add(Controls.SettingsControl.GetControl());
            SubControl2.Children.Add(Controls.TemperatureControl.GetControl());
            SubControl3.Children.Add(Controls.VolumeControl.GetControl());
            SubControl4.Children.Add(Controls.CurrentControl.GetControl());
            SubControl5.Children.Add(Controls.StatusControl.GetControl());

            // The four service panels stay hidden until ShowServiceState turns them on.
            // SubControl5 stays visible.
            SubControl1.Visibility = Visibility.Collapsed;
            SubControl2.Visibility = Visibility.Collapsed;
            SubControl3.Visibility = Visibility.Collapsed;
            SubControl4.Visibility = Visibility.Collapsed;

            // The dialog must have its parent before HideDialog or any later ShowHandlerDialog
            // call.
            DialogBase.SetParent(MainContent);
            DialogBase.HideDialog();

            // Set the animation for update button
            ColorAnimation animation = new ColorAnimation();
            animation.From = ((SolidColorBrush)FindResource("MenuActiveButtonBackground")).Color;
            animation.To = ((SolidColorBrush)FindResource("SliderBackground")).Color;
            // With AutoReverse, one full pulse takes 6 s: 3 s to SliderBackground and 3 s back.
            animation.Duration = new Duration(TimeSpan.FromSeconds(3));
            animation.RepeatBehavior = RepeatBehavior.Forever;
            animation.AutoReverse = true;

            UpdateButton.Background.BeginAnimation(SolidColorBrush.ColorProperty, animation);

            // Initialize the controller
            Controller.Initialize(this);
        }

        private Button MaxButton = null;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            MaxButton = this.GetTemplateChild("MaximizeButton") as Button;
        }



        #region Private Method

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Controller.Shutdown();
        }

        private void CommCompleteHandler(object args)
        {
        }

        #endregion


        #region Implementation of interface IView

        /// <summary>
        /// Hide dialog
        /// </summary>
        public void HideDialog()
        {
            // The IView methods can be called from worker threads such as the discovery thread.
            // Invoke runs the work on the UI thread and blocks the caller until it has finished.
            this.Dispatcher.Invoke(new Action(() =>
            {
                DialogBase.HideDialog();
            }));
        }

        /// <summary>
        /// Hide port dialog
        /// </summary>
        public void HidePortDialog()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                DialogBase.HideDialog();
            }));
        }

        /// <summary>
        /// Hide settings page
        /// </summary>
        public void HideSettingsPanel()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Close the settings panel
                DoubleAnimation animation = new DoubleAnimation(0, new Duration(new TimeSpan(0, 0, 0, 0, 250)));
                // The animation holds its end value, so a later direct Width assignment will not
                // show until the animation is replaced.
                SlidePanel.BeginAnimation(StackPanel.WidthProperty, animation);
                // Clearing removes any settings control added by ShowSettingsPanel. Re-adding
                // mainView restores the plain view.
                MainContent.Children.Clear();
                MainContent.Children.Add(mainView);
            }));
        }

        /// <summary>
        /// Display application running or stopped state
        /// </summary>
        /// <param name="isRunning"> true for running state </param>
        public void ShowRunningState(bool isRunning)
        {
            // Running allows at least 1080×700 and resizing. Stopped forces 425×532, and
            // CanMinimize removes maximize and resize.
            if (isRunning)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Increase UI window
                    this.MinHeight = 700;
                    this.MinWidth = 1080;
                    ResizeMode = System.Windows.ResizeMode.CanResize;

                    if (MaxButton != null)
                    {
                        MaxButton.IsEnabled = true;
                    }
                }));
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Minimize UI windo
                    this.MinHeight = 532;
                    this.MinWidth = 425;
                    this.Height = 532;
                    this.Width = 425;
                    ResizeMode = System.Windows.ResizeMode.CanMinimize;
                    
                    if (MaxButton != null)
                    {
                        MaxButton.IsEnabled = false;
                    }
                }));
            }
        }

        /// <summary>
        /// Each panel sits in an odd row (1, 3, 5, 7) with a 10-pixel spacer in the next row. A
        /// hidden panel zeroes both rows so no gap is left. Control needs at least 9 row
        /// definitions. Star rows share the remaining height equally among the visible panels.
        /// </summary>
        public void ShowServiceState(bool position, bool temperature, bool volume, bool analog)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (position)
                {
                    Control.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
                    Control.RowDefinitions[2].Height = new GridLength(10);

                    SubControl1.Visibility = Visibility.Visible;
                }
                else
                {
                    Control.RowDefinitions[1].Height = new GridLength(0);
                    Control.RowDefinitions[2].Height = new GridLength(0);

                    SubControl1.Visibility = Visibility.Collapsed;
                }

                if (temperature)
                {
                    Control.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Star);
                    Control.RowDefinitions[4].Height = new GridLength(10);

                    SubControl2.Visibility = Visibility.Visible;
                }
                else
                {
                    Control.RowDefinitions[3].Height = new GridLength(0);
                    Control.RowDefinitions[4].Height = new GridLength(0);

                    SubControl2.Visibility = Visibility.Collapsed;
                }

                if (volume)
                {
                    Control.RowDefinitions[5].Height = new GridLength(1, GridUnitType.Star);
                    Control.RowDefinitions[6].Height = new GridLength(10);

                    SubControl3.Visibility = Visibility.Visible;
                }
                else
                {
                    Control.RowDefinitions[5].Height = new GridLength(0);
                    Control.RowDefinitions[6].Height = new GridLength(0);

                    SubControl3.Visibility = Visibility.Collapsed;
                }

                if (analog)
                {
                    Control.RowDefinitions[7].Height = new GridLength(1, GridUnitType.Star);
                    Control.RowDefinitions[8].Height = new GridLength(10);

                    SubControl4.Visibility = Visibility.Visible;
                }
                else
                {
                    Control.RowDefinitions[7].Height = new GridLength(0);
                    Control.RowDefinitions[8].Height = new GridLength(0);

                    SubControl4.Visibility = Visibility.Collapsed;
                }
            }));
        }

        /// <summary>
        /// Show all control panel
        /// </summary>
        public void ShowControls()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
            }));
        }

        /// <summary>
        /// Show dialog with specific message and content
        /// </summary>
        /// <param name="message"> Dialog message </param>
        /// <param name="content"> Dialog content</param>
        public void ShowDialog(string message, Enumeration.ModalDlgContent content = Enumeration.ModalDlgContent.OkOnly)
        {
            // The lambda uses the captured message and content. The values passed to Invoke are
            // the same ones.
            this.Dispatcher.Invoke(new Action<string, Enumeration.ModalDlgContent>((dialogMessage, dialogContent) =>
            {
                DialogBase.SetMessageContent(content, message);
                DialogBase.ShowHandlerDialog();
            }), message, content);
        }

        /// <summary>
        /// Show port selection dialog
        /// </summary>
        /// <param name="message"> Message retrieved during port column click </param>
        public void ShowPortDialog(string message)
        {
            this.Dispatcher.Invoke(new Action<string>((portMessage) =>
            {
                DialogBase.SetPortSettingsContent();
                DialogBase.ShowHandlerDialog();
            }), message);
        }

        /// <summary>
        /// Show settings page 
        /// </summary>
        public void ShowSettings()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Opens the slide panel to 250 wide in 250 ms. HideSettingsPanel reverses this to
                // 0.
                DoubleAnimation animation = new DoubleAnimation(250, new Duration(new TimeSpan(0, 0, 0, 0, 250)));
                SlidePanel.BeginAnimation(StackPanel.WidthProperty, animation);
            }));
        }

        /// <summary>
        /// Show settings panel
        /// </summary>
        /// <param name="settings"> Settings panel preferred </param>
        public void ShowSettingsPanel(Enumeration.SettingsType settings)
        {
            this.Dispatcher.Invoke(new Action<Enumeration.SettingsType>((selectedSettings) =>
            {
                // mainView is added first so the settings control, added after it, renders on top.
                // None and unlisted values leave only the main view.
                MainContent.Children.Clear();
                MainContent.Children.Add(mainView);
                switch(settings)
                {
                    case Enumeration.SettingsType.Configuration:
                        MainContent.Children.Add(Controls.SettingsConfigControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Level:
                        MainContent.Children.Add(Controls.SettingsLevelControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Signal:
                        MainContent.Children.Add(Controls.SettingsSignalControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Temperature:
                        MainContent.Children.Add(Controls.SettingsTempControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Volume:
                        MainContent.Children.Add(Controls.SettingsVolumeControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Memory:
                        MainContent.Children.Add(Controls.SettingsMemoryControl.GetControl());
                        break;
                    case Enumeration.SettingsType.AnalogOutput:
                        MainContent.Children.Add(Controls.SettingsAnalogControl.GetControl());
                        break;
                    case Enumeration.SettingsType.Backup:
                        MainContent.Children.Add(Controls.SettingsBackupControl.GetControl());
                        break;
                    case Enumeration.SettingsType.None:
                        break;
                    default:
                        break;
                }
            }), settings);
        }

        /// <summary>
        /// Enable or disable software update
        /// </summary>
        /// <param name="update"> true for updated software </param>
        public void ShowUpdate(bool update)
        {
            this.Dispatcher.Invoke(new Action<bool>((showUpdate) =>
            {
                if (update)
                {
                    UpdateButton.Visibility = Visibility.Visible;
                }
                else
                {
                    UpdateButton.Visibility = Visibility.Collapsed;
                }
            }), update);
        }

        #endregion

        #region All Flash Related

        public void SetBootTime(TimeSpan time)
        {
            // The flash setters use BeginInvoke, so progress updates do not block the thread doing
            // the flash work.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The colons must be escaped in a TimeSpan custom format. "hh" shows only the
                // hours part, so whole days are not shown.
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().TimeText.Text = time.ToString(@"hh\:mm\:ss");
            }));
        }

        public void SetBootStatus(float size, float count)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The values are divided by 1000 for KB. For example, size 64000 and count 16000
                // show "48.00 KB of 64.00 KB" and "75 %".
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().StatusText.Text = ((size - count) / 1000).ToString("F") +
                    " KB of " + (size / 1000).ToString("F") + " KB";
                
                // The cast to uint drops the fraction, so 99.9 shows as 99.
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().FlashPercentText.Text = ((uint)((size - count) / size * 100)).ToString() + " %";
            }));
        }

        public void SetBootFileSize(float size)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().SizeText.Text = (size / 1000).ToString("F") + " KB";
            }));
        }

        public void SetBootOperation(string str)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().OperationText.Text = str;
            }));
        }

        public void SetBootProgress(double value)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                LP_FieldSetup.Controls.FlashStatusControl.GetControl().FlashProgress.Value = value;
            }));
        }

        /// <summary>
        /// true means an operation is running: only Cancel is enabled. false leaves only Back
        /// enabled. Next stays disabled either way.
        /// </summary>
        public void SetBootControls(bool setting)
        {
            
            // Uses Invoke, unlike the other flash setters, so the caller continues only after the
            // buttons have changed.
            this.Dispatcher.Invoke(new Action<bool>((enableCancel) =>
            {
                LP_FieldSetup.Controls.FlashStatusControl control = Controls.FlashStatusControl.GetControl();
                if(setting)
                {
                    control.BackButton.IsEnabled = false;
                    control.NextButton.IsEnabled = false;
                    control.CancelButton.IsEnabled = true;
                }
                else
                {
                    control.BackButton.IsEnabled = true;
                    control.NextButton.IsEnabled = false;
                    control.CancelButton.IsEnabled = false;
                }
                
            }), setting);
        }

        #endregion

        #region Event Handlers

        private void MenuButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestShowSettings();
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestDeviceUpdate();
        }

        #endregion

    }
}
