/*
 * Lets the user choose a serial port, a protocol and a device address, stores those choices in
 * AppSettings, and passes them to Controller.RequestConfigure when Connect is clicked. A single
 * instance is built once in a static field and handed out by GetControl. The constructor fills the
 * port list and restores the saved protocol and port. ProtocolComboBox_SelectionChanged maps the
 * saved address to an index in a protocol-specific address list, and ConnectButton_Click maps the
 * chosen index back to an address. Both handlers must use the same offsets: Modbus index = address
 * - 1, HART/SIL index = address, and DDA/USTD index = address - 192.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

using LP_FieldSetup.Resources;
using Protocol.Enumerations;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for PortSettingsControl.xaml
    /// </summary>
    public partial class PortSettingsControl : UserControl
    {
        /// <summary>
        /// The constructor is private, so this instance created at type initialisation is the only
        /// one, and GetControl returns it.
        /// </summary>
        private static PortSettingsControl Control = new PortSettingsControl();
        private static bool IsSearch = false;

        private PortSettingsControl()
        {
            this.InitializeComponent();

            // Ports are read once, when the instance is built, and the list is not refreshed
            // anywhere in this class.
            string[] ports = SerialPort.GetPortNames();

            this.PortComboBox.ItemsSource = ports;
            // The saved value is an index that is later cast to ProtocolType, so the order of the
            // combo items must match the enum values.
            this.ProtocolComboBox.SelectedIndex = AppSettings.Default.DeviceProtocol;

            // Keeps the saved port if it is still present; otherwise the first port in the list is
            // selected.
            if (ports.Contains(AppSettings.Default.DevicePort))
            {
                this.PortComboBox.SelectedIndex = ports.ToList().IndexOf(AppSettings.Default.DevicePort);
            }
            else
            {
                this.PortComboBox.SelectedIndex = 0;
            }
        }

        public static PortSettingsControl GetControl()
        {
            return Control;
        }

        private void ConnectButton_Click(object sender, RoutedEventArgs e)
        {
            // This default of 0 is what gets sent for Demo, and also when no address was selected.
            int address = 0;

            // Demo skips the address and port steps, so RequestConfigure receives whatever port
            // was saved earlier.
            if (ProtocolType.Demo != (ProtocolType)this.ProtocolComboBox.SelectedIndex)
            {
                switch (this.ProtocolComboBox.SelectedIndex)
                {
                    case (int)ProtocolType.Modbus:
                        // With no selection, the first item is selected for next time, but this
                        // click still sends address 0 and saves nothing.
                        if (null == this.AddressComboBox.SelectedItem)
                        {
                            this.AddressComboBox.SelectedIndex = 0;
                        }
                        else if (((String)this.AddressComboBox.SelectedItem).Equals("Search"))
                        {
                            // The "Search" entry sends -1 and is deliberately not saved as
                            // DeviceAddress.
                            address = -1;
                        }
                        else
                        {
                            // Modbus list index 0 is address 1. For example, index 246 gives 247,
                            // which matches the 1–247 range restored in
                            // ProtocolComboBox_SelectionChanged.
                            address = this.AddressComboBox.SelectedIndex + 1;
                            AppSettings.Default.DeviceAddress = address;
                        }
                        break;

                    case (int)ProtocolType.HART:
                        if (null == this.AddressComboBox.SelectedItem)
                        {
                            this.AddressComboBox.SelectedIndex = 0;
                        }
                        else if (((String)this.AddressComboBox.SelectedItem).Equals("Search"))
                        {
                            address = -1;
                        }
                        else
                        {
                            // For HART the index is the address itself, for example index 5 gives
                            // address 5.
                            address = this.AddressComboBox.SelectedIndex;
                            AppSettings.Default.DeviceAddress = address;
                        }
                        break;

                    case (int)ProtocolType.SIL:
                        if (null == this.AddressComboBox.SelectedItem)
                        {
                            this.AddressComboBox.SelectedIndex = 0;
                        }
                        else if (((String)this.AddressComboBox.SelectedItem).Equals("Search"))
                        {
                            address = -1;
                        }
                        else
                        {
                            // SIL uses the HART address list, so it uses the same index-to-address
                            // rule.
                            address = this.AddressComboBox.SelectedIndex;
                            AppSettings.Default.DeviceAddress = address;
                        }
                        break;

                    // This branch handles every protocol other than Demo, Modbus, HART and SIL,
                    // including Boot, whose address combo is hidden but still read here.
                    default:
                        if (null == this.AddressComboBox.SelectedItem)
                        {
                            this.AddressComboBox.SelectedIndex = 0;
                        }
                        else if (((String)this.AddressComboBox.SelectedItem).Equals("Search"))
                        {
                            address = -1;
                        }
                        else
                        {
                            // The list starts at 192, so index 0 gives 192 and index 63 gives 255,
                            // matching the 192–255 range restored for DDA and USTD.
                            address = this.AddressComboBox.SelectedIndex + 192;
                            AppSettings.Default.DeviceAddress = address;
                        }
                        break;
                }

                // The port is saved only for non-Demo protocols.
                AppSettings.Default.DevicePort = (String)this.PortComboBox.SelectedItem;
            }

            // The protocol is saved for every protocol, including Demo, and Save persists the
            // settings before the configure request is made.
            AppSettings.Default.DeviceProtocol = this.ProtocolComboBox.SelectedIndex;
            AppSettings.Default.Save();

            // The address comes from the local variable, not from settings, so -1 for search and 0
            // for Demo reach the controller unchanged.
            Controller.RequestConfigure(AppSettings.Default.DevicePort, address, (ProtocolType)AppSettings.Default.DeviceProtocol);
        }

        private void ProtocolComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The saved address may have been stored under another protocol's numbering, so each
            // branch below selects it only if it falls inside that protocol's range.
            int address = AppSettings.Default.DeviceAddress;

            if ((int)ProtocolType.Modbus == this.ProtocolComboBox.SelectedIndex)
            {
                this.AddressComboBox.ItemsSource = (ArrayList)this.FindResource("ModbusAddressStrings");
                // Valid Modbus addresses 1–247 map to index address - 1, for example saved address
                // 10 selects index 9.
                if (address > 0 && address < 248)
                {
                    this.AddressComboBox.SelectedIndex = address - 1;
                }
                this.AddressTextBlock.Visibility = Visibility.Visible;
                this.AddressComboBox.Visibility = Visibility.Visible;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else if ((int)ProtocolType.HART == this.ProtocolComboBox.SelectedIndex)
            {
                this.AddressComboBox.ItemsSource = (ArrayList)this.FindResource("HartAddressStrings");
                // HART addresses 0–255 map one-to-one to list indexes.
                if (address > -1 && address < 256)
                {
                    this.AddressComboBox.SelectedIndex = address;
                }
                this.AddressTextBlock.Visibility = Visibility.Visible;
                this.AddressComboBox.Visibility = Visibility.Visible;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else if ((int)ProtocolType.SIL == this.ProtocolComboBox.SelectedIndex)
            {
                // SIL shares the HART list and range.
                this.AddressComboBox.ItemsSource = (ArrayList)this.FindResource("HartAddressStrings");
                if (address > -1 && address < 256)
                {
                    this.AddressComboBox.SelectedIndex = address;
                }
                this.AddressTextBlock.Visibility = Visibility.Visible;
                this.AddressComboBox.Visibility = Visibility.Visible;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else if ((int)ProtocolType.DDA == this.ProtocolComboBox.SelectedIndex)
            {
                this.AddressComboBox.ItemsSource = (ArrayList)this.FindResource("DDAAddressStrings");
                // DDA addresses 192–255 map to indexes 0–63, for example saved address 200 selects
                // index 8.
                if (address > 191 && address < 256)
                {
                    this.AddressComboBox.SelectedIndex = address - 192;
                }
                this.AddressTextBlock.Visibility = Visibility.Visible;
                this.AddressComboBox.Visibility = Visibility.Visible;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else if ((int)ProtocolType.USTD == this.ProtocolComboBox.SelectedIndex)
            {
                // USTD shares the DDA list and offset.
                this.AddressComboBox.ItemsSource = (ArrayList)this.FindResource("DDAAddressStrings");
                if (address > 191 && address < 256)
                {
                    this.AddressComboBox.SelectedIndex = address - 192;
                }
                this.AddressTextBlock.Visibility = Visibility.Visible;
                this.AddressComboBox.Visibility = Visibility.Visible;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else if ((int)ProtocolType.Boot == this.ProtocolComboBox.SelectedIndex)
            {
                // Boot needs only a port, so the address row is hidden.
                this.AddressTextBlock.Visibility = Visibility.Hidden;
                this.AddressComboBox.Visibility = Visibility.Hidden;
                this.PortTextBlock.Visibility = Visibility.Visible;
                this.PortComboBox.Visibility = Visibility.Visible;
            }
            else
            {
                // Demo, or any protocol not matched above, needs neither a port nor an address, so
                // both rows are hidden.
                this.AddressTextBlock.Visibility = Visibility.Hidden;
                this.AddressComboBox.Visibility = Visibility.Hidden;
                this.PortTextBlock.Visibility = Visibility.Hidden;
                this.PortComboBox.Visibility = Visibility.Hidden;
            }
        }
    }
}
