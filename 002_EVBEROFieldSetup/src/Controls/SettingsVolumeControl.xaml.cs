/*
 * A WPF settings page, kept as a single shared instance, shows and edits a device's volume
 * configuration and a strapping table of up to 200 position/volume rows. The configuration covers
 * units, calculation mode, temperature correction, sphere size and working capacity. Device data
 * comes in through the Set…Data methods, which store it in dataModel and then refresh the controls
 * on the control's dispatcher thread. User edits flow back through change handlers that parse the
 * text into dataModel and paint the control InValidColor, until the next device refresh repaints
 * it SliderText. The Get… methods hand the stored structures back out, and GetWriteStrappingTable
 * reports whether the table was imported or edited since the device last supplied it. Rows can
 * also be imported from, or exported to, a list of entries in base units, converted through the
 * current length and volume unit codes; device reads and writes and file import/export are
 * requested from Controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for SettingsVolumeControl.xaml
    /// </summary>
    public partial class SettingsVolumeControl : UserControl, IDataControl
    {
        // Scaling constants for display
        private const float SphereRadiusScaling = 10.0f;
        private const float WorkingCapScaling = 1.0f;
        private const float SphereOffsetScaling = 10.0f;
        private const float APIGravityScaling = 100.0f;
        private const float TECScaling = 1E7f;
        private const float RefTempScaling = 10.0f;
        private const float DensityScaling = 100.0f;
        private const float LevelScaling = 1000.0f;
        // Handy
        private System.Windows.Controls.TextBox[] PositionControls = null;
        /// <summary>
        /// InitializeArrays fills these with 200 boxes each, and index i is table row i+1, so slot
        /// i of all three arrays lines up with slot i of the strapping buffers.
        /// </summary>
        private System.Windows.Controls.TextBox[] VolumeControls = null;
        private System.Windows.Controls.TextBox[] SensorControls = null;
        // Flags for user changes
        private bool IsTempCorrectionMethodDirty = false;
        private bool IsAPIGravityDirty = false;
        private bool IsWorkingCapacityDirty = false;
        private bool IsTECDirty = false;
        private bool IsDensityDirty = false;
        private bool IsReferenceTempDirty = false;
        private bool IsSphereRadiusDirty = false;
        private bool IsSphereOffsetDirty = false;
        private bool IsCalcModeDirty = false;
        private bool IsMassUnitsDirty = false;
        private bool IsDensityUnitsDirty = false;
        private bool IsVolumeUnitsDirty = false;
        // Number of strapping table entries set
        private int NumberOfStrappingEntries = 0;
        // Units
        private uint UnitsOfVolume = 0xFF;
        private uint UnitsOfDensity = 0xFF;
        /// <summary>
        /// Holds 0xFF until SetLevelData runs; ImportData and GetStrappingExportData narrow it (and
        /// UnitsOfVolume) to byte for the unit converters, so a conversion before device data
        /// arrives passes 0xFF.
        /// </summary>
        private uint UnitsOfLength = 0xFF;
        private uint UnitsOfTemp = 0xFF;
        // How to determine if something changes
        private bool IsNumEntriesDirty = false;
        /// <summary>
        /// Set by ImportData and by the row edit handlers, cleared by SetVolumeStrappingTableData,
        /// and reported by GetWriteStrappingTable.
        /// </summary>
        private bool IsStrappingTableDirty = false;
        private bool[] IsPositionDirty = new bool[LLDevice.VolumeStrappingTableData.MaxEntries];
        private bool[] IsVolumeDirty = new bool[LLDevice.VolumeStrappingTableData.MaxEntries];
        // Data model containing voulume configuration
        private LLDevice.DeviceDataModel dataModel;

        /// <summary>
        /// Constructor.
        /// </summary>
        private SettingsVolumeControl()
        {
            // User Interface components
            InitializeComponent();
            // Initialize input arrays
            InitializeArrays();
            // Number of entries: the selected index is the count (0 to one per row)
            NumEntries.ItemsSource = Enumerable.Range(0, PositionControls.Length + 1);
        }

        #region IDataControl Implementation

        /// <summary>
        /// Built once, when the class is first used. WPF elements belong to the thread that creates
        /// them, so the this.Dispatcher used throughout this page is that thread's dispatcher.
        /// </summary>
        private static SettingsVolumeControl Control = new SettingsVolumeControl();

        /// <summary>
        /// Returns Singleton.
        /// </summary>
        /// <returns></returns>
        public static SettingsVolumeControl GetControl()
        {
            // Every caller gets the same instance, so the units, the row count, the dirty flag and
            // dataModel are shared by all users of the page.
            return Control;
        }

        /// <summary>
        /// Initialization once all data is set.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Load strapping table input from file.
        /// </summary>
        public void ImportData(List<Library.StrappingTableEntry> list)
        {
            // Set number of entries and prepare UI
            NumberOfStrappingEntries = Math.Min(list.Count, PositionControls.Length);
            // The count is clamped to the 200 row boxes, so a 250-entry list imports only its
            // first 200 entries. NumberOfStrappingEntries is set before the selection changes, so
            // NumEntries_SelectionChanged sees equal counts: it only copies the count into
            // volumeStrappingTableData.Number and does not treat it as a user pick.
            this.Dispatcher.Invoke((Action)
                delegate()
                {
                    // Invoke waits until the selection is applied, so the count is in place before
                    // any row text is filled.
                    NumEntries.SelectedIndex = NumberOfStrappingEntries;
                }
            );
            // Queues the row visibility refresh without waiting for it; that refresh reselects the
            // same count, which again leaves the selection handler with equal counts.
            UpdateNumberEntries();
            // Update each entry
            for (int i = 0; i < NumberOfStrappingEntries; ++i)
            {
                // Invoke is synchronous, so the delegate reads the shared loop variable i while it
                // still holds this row's index. A BeginInvoke here would run later, after i had
                // reached NumberOfStrappingEntries.
                this.Dispatcher.Invoke((Action)
                    delegate()
                    {
                        // List values are in base units and are converted to the display units
                        // last reported by the device. Setting Text raises the row's TextChanged
                        // handler, which parses the displayed string back into the volume buffer,
                        // paints the box InValidColor and flags the table dirty.
                        VolumeControls[i].Text = Converter.VolumeUnitConverter.ConvertFromBase((float)list[i].Volume, (byte)UnitsOfVolume);
                        VolumeControls[i].IsEnabled = true;
                        // Positions go through the length converter with UnitsOfLength; the model
                        // buffer then holds the parsed display value, not the base value from the
                        // list.
                        PositionControls[i].Text = Converter.LengthUnitConverter.ConvertFromBase((float)list[i].Position, (byte)UnitsOfLength);
                        PositionControls[i].IsEnabled = true;
                    }
                );
            }
            // Marks the table for writing even when the list was empty and no row handler ran.
            IsStrappingTableDirty = true;
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }
        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetFaultData(ref LLDevice.FaultData data)
        {
        }
        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetLevelData(ref LLDevice.LevelData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetPositionData(ref LLDevice.PositionData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetSignalData(ref LLDevice.SignalData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void GetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }
        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetFaultData(ref LLDevice.FaultData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetPositionData(ref LLDevice.PositionData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetSignalData(ref LLDevice.SignalData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        /// <summary>
        /// Not used by this control.
        /// </summary>
        /// <param name="data"></param>
        public void SetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        /// <summary>
        /// Get strapping table configuration to be written to device.
        /// </summary>
        /// <returns></returns>
        public bool GetWriteStrappingTable()
        {
            // Returns true after ImportData or any row edit, and false once
            // SetVolumeStrappingTableData has stored a table from the device. It compares no
            // values, so retyping the same number still counts as a change.
            return IsStrappingTableDirty;
        }

        #endregion

        #region ISettingsDataControl Implementation

        /// <summary>
        /// Called by LocalLink when GetVolumeConfigurationResponse() is called.
        /// </summary>
        /// <param name="data"></param>
        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
            // Hands out the configuration as the device set it, plus any edits the handlers made
            // since. WriteUnits is 1 only if a unit combo box changed after the last
            // SetVolumeConfigData refresh.
            data = dataModel.volumeConfigData;
        }

        /// <summary>
        /// Called by LocalLink when GetVolumeStrappingTableDataResponse() is called.
        /// </summary>
        /// <param name="data"></param>
        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
            // VolumeStrappingTableData holds fixed-size buffers, so it is a struct and this copies
            // the whole table, including Number and every row value the edit handlers wrote.
            data = dataModel.volumeStrappingTableData;
        }

        /// <summary>
        /// Called by LocalLink when SetLevelData() is called.
        /// </summary>
        /// <param name="data"></param>
        public void SetLevelData(ref LLDevice.LevelData data)
        {
            // Stored at once, but UnitsOfLength and the units label change only when the queued
            // delegate runs. An import or export in between still uses the previous length code.
            dataModel.levelData = data;
            // BeginInvoke returns without waiting, so the caller is not blocked while the controls
            // are refreshed on the thread that owns them.
            this.Dispatcher.BeginInvoke((Action)
                delegate()
                {
                    // Update display
                    UnitsOfLength = dataModel.levelData.Units;
                    // Only the label takes the length code; the position text in the table rows is
                    // not converted here.
                    SphereRadiusUnits.Text = LP_FieldSetup.Converter.LengthUnitConverter.ConvertShort(dataModel.levelData.Units);
                    // SliderText marks a value that matches the device; InValidColor, set by the
                    // edit handlers, marks one changed since the last refresh.
                    SphereRadiusUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                }
            );
        }

        /// <summary>
        /// Called by LocalLink when SetTemperatureData() is called.
        /// </summary>
        /// <param name="data"></param>
        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
            // Touches no controls, so it runs directly on the caller's thread without the
            // dispatcher.
            dataModel.temperatureData = data;
            // Update display
            UnitsOfTemp = dataModel.temperatureData.Units;
        }

        /// <summary>
        /// Called by LocalLink when SetVolumeConfigData() is called.
        /// </summary>
        /// <param name="data"></param>
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
            // Stored immediately. The queued delegate reads dataModel when it runs, so if several
            // sets are queued, each refresh shows the newest stored values.
            dataModel.volumeConfigData = data;
            // Update display
            this.Dispatcher.BeginInvoke((Action)
                delegate()
                {
                    // Setting SelectedIndex can raise MassUnitsValue_SelectionChanged, which
                    // writes the same index back, sets WriteUnits to 1 and paints InValidColor.
                    // The next line repaints SliderText so that a device refresh does not look
                    // like a pending edit.
                    MassUnitsValue.SelectedIndex = (int)dataModel.volumeConfigData.MassUnits;
                    MassUnitsValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    DensityUnitsValue.SelectedIndex = (int)dataModel.volumeConfigData.DensityUnits;
                    DensityUnitsValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    VolumeUnitsValue.SelectedIndex = (int)dataModel.volumeConfigData.VolumeUnits;
                    VolumeUnitsValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    // Import and export conversions use this code. It changes only here, not when
                    // the user picks another volume unit.
                    this.UnitsOfVolume = dataModel.volumeConfigData.VolumeUnits;
                    // Reset dirty flag
                    dataModel.volumeConfigData.WriteUnits = 0;
                    // Must run inside this UI-thread delegate because it touches controls
                    // directly. It reads dataModel.volumeConfigData, the same storage passed in
                    // here.
                    SetTemperatureCorrection(ref dataModel.volumeConfigData);
                    // Selecting the mode can raise CalcModeValue_SelectionChanged, which paints
                    // InValidColor; the following line restores SliderText.
                    CalcModeValue.SelectedIndex = (int)dataModel.volumeConfigData.CalcMode;
                    CalcModeValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    // Switches between the sphere fields and the strapping table for the mode the
                    // device reports. The CalcMode combo box handler does not do this, so the
                    // layout follows the device value.
                    UpdateCalculationMode((Library.Enumeration.VolumeMode)dataModel.volumeConfigData.CalcMode);
                    // N1 rounds for display, so 12.345 shows as 12.3. When
                    // SphereRadiusValue_TextChanged fires on this assignment, it parses 12.3 back
                    // into SphereRadius, and the model then holds the rounded value.
                    SphereRadiusValue.Text = dataModel.volumeConfigData.SphereRadius.ToString("N1");
                    SphereRadiusValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    SpereOffsetValue.Text = dataModel.volumeConfigData.SphereOffset.ToString("N1");
                    SpereOffsetValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    // The sphere offset is labelled with the volume unit code, not the length
                    // code.
                    SphereOffsetUnits.Text = Converter.VolumeUnitConverter.ConvertShort(dataModel.volumeConfigData.VolumeUnits);
                    SphereOffsetUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    // N0 rounds to a whole number with group separators, so 1234.6 shows as 1,235.
                    // float.TryParse accepts the current culture's thousands separator, so a
                    // handler round trip yields 1235.
                    WorkingCapValue.Text = dataModel.volumeConfigData.WorkingCapacity.ToString("N0");
                    WorkingCapValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                    // Working capacity shares the volume unit label with the sphere offset.
                    WorkingCapUnits.Text = Converter.VolumeUnitConverter.ConvertShort(dataModel.volumeConfigData.VolumeUnits);
                    WorkingCapUnits.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                }
            );
        }

        /// <summary>
        /// Called by SetVolumeConfigData() to show the temperature correction settings.
        /// </summary>
        /// <param name="data"></param>
        public void SetTemperatureCorrection(ref LLDevice.VolumeConfigData data)
        {
            // The N formats round for display: API gravity to 3 places, TEC to 7, reference
            // temperature to 1 and density to 2. A change handler that fires on these assignments
            // stores the rounded value.
            CorrectionMethodValue.SelectedIndex = (int)dataModel.volumeConfigData.CorrectMethod;
            CorrectionMethodValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            APIGravityValue.Text = dataModel.volumeConfigData.APIGravity.ToString("N3");
            APIGravityValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            // N7 keeps small coefficients readable, so 0.00045 shows as 0.0004500 instead of in
            // exponent form.
            TECValue.Text = dataModel.volumeConfigData.TEC.ToString("N7");
            TECValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            ReferenceTempValue.Text = dataModel.volumeConfigData.ReferenceTemp.ToString("N1");
            ReferenceTempValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            DensityValue.Text = dataModel.volumeConfigData.Density.ToString("N2");
            DensityValue.Foreground = (SolidColorBrush)this.FindResource("SliderText");
            // Configuration details by mode
            switch (dataModel.volumeConfigData.CorrectMethod)
            {
                // API 2540
                case 1:
                    // Method 1 needs only API gravity. The other inputs are hidden rather than
                    // collapsed, so the layout keeps their space.
                    APIGravityValue.Visibility = Visibility.Visible;
                    APIGravityLabel.Visibility = Visibility.Visible;
                    TECGrid.Visibility = Visibility.Hidden;
                    TECLabel.Visibility = Visibility.Hidden;
                    ReferenceTempValue.Visibility = Visibility.Hidden;
                    ReferenceTempLabel.Visibility = Visibility.Hidden;
                    ReferenceTempUnits.Visibility = Visibility.Hidden;
                    DensityValue.Visibility = Visibility.Hidden;
                    DensityLabel.Visibility = Visibility.Hidden;
                    DensityUnits.Visibility = Visibility.Hidden;
                    break;
                // API 2540 / reference temperature)
                case 2:
                    // Method 2 shows the reference temperature alongside API gravity.
                    APIGravityValue.Visibility = Visibility.Visible;
                    APIGravityLabel.Visibility = Visibility.Visible;
                    TECGrid.Visibility = Visibility.Hidden;
                    TECLabel.Visibility = Visibility.Hidden;
                    ReferenceTempValue.Visibility = Visibility.Visible;
                    ReferenceTempLabel.Visibility = Visibility.Visible;
                    ReferenceTempUnits.Visibility = Visibility.Visible;
                    DensityValue.Visibility = Visibility.Hidden;
                    DensityLabel.Visibility = Visibility.Hidden;
                    DensityUnits.Visibility = Visibility.Hidden;
                    break;
                // API 2540 / reference density
                case 3:
                    // Method 3 replaces API gravity with the TEC and density inputs.
                    APIGravityValue.Visibility = Visibility.Hidden;
                    APIGravityLabel.Visibility = Visibility.Hidden;
                    TECGrid.Visibility = Visibility.Visible;
                    TECLabel.Visibility = Visibility.Visible;
                    ReferenceTempValue.Visibility = Visibility.Hidden;
                    ReferenceTempLabel.Visibility = Visibility.Hidden;
                    ReferenceTempUnits.Visibility = Visibility.Hidden;
                    DensityValue.Visibility = Visibility.Visible;
                    DensityLabel.Visibility = Visibility.Visible;
                    DensityUnits.Visibility = Visibility.Visible;
                    break;
                // API 2540 / reference density / reference temperature
                case 4:
                    // Method 4 shows TEC, density and reference temperature together.
                    APIGravityValue.Visibility = Visibility.Hidden;
                    APIGravityLabel.Visibility = Visibility.Hidden;
                    TECGrid.Visibility = Visibility.Visible;
                    TECLabel.Visibility = Visibility.Visible;
                    ReferenceTempValue.Visibility = Visibility.Visible;
                    ReferenceTempLabel.Visibility = Visibility.Visible;
                    ReferenceTempUnits.Visibility = Visibility.Visible;
                    DensityValue.Visibility = Visibility.Visible;
                    DensityLabel.Visibility = Visibility.Visible;
                    DensityUnits.Visibility = Visibility.Visible;
                    break;
                // Default For Not Supported
                default:
                    // Any other code, 0 or anything above 4, shows every input.
                    // CorrectionMethodValue_SelectionChanged does not run this switch, so a user's
                    // pick changes visibility only after the next device refresh.
                    APIGravityValue.Visibility = Visibility.Visible;
                    APIGravityLabel.Visibility = Visibility.Visible;
                    TECGrid.Visibility = Visibility.Visible;
                    TECLabel.Visibility = Visibility.Visible;
                    ReferenceTempValue.Visibility = Visibility.Visible;
                    ReferenceTempLabel.Visibility = Visibility.Visible;
                    ReferenceTempUnits.Visibility = Visibility.Visible;
                    DensityValue.Visibility = Visibility.Visible;
                    DensityLabel.Visibility = Visibility.Visible;
                    DensityUnits.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Called by LocalLink when SetVolumeStrappingTableData() is called.
        /// </summary>
        /// <param name="data"></param>
        unsafe public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
            // Stored at once, and the dirty flag is cleared right away on the calling thread. The
            // rows are filled later by the queued delegate, which reads dataModel when it runs.
            dataModel.volumeStrappingTableData = data;
            // NOTE: Use BeginInvoke here due to M:InvalidOperationException
            // See: http://stackoverflow.com/questions/2757527/calling-invoke-in-beginsend-method-results-in-invalidoperationexception
            this.Dispatcher.BeginInvoke((Action)
                delegate()
                {
                    // Number is clamped to the 200 row boxes, so 250 becomes 200.
                    // UpdateNumberEntries then selects that count, and the selection handler
                    // writes the clamped value back to Number.
                    NumberOfStrappingEntries = (int)Math.Min(dataModel.volumeStrappingTableData.Number, (uint)PositionControls.Length);
                    UpdateNumberEntries();
                    // fixed pins the struct's inline buffer so it can be read through a pointer.
                    // Only the first NumberOfStrappingEntries values are read, so rows beyond the
                    // count keep their earlier text.
                    fixed (double* pPosition = dataModel.volumeStrappingTableData.Position)
                    {
                        for (int i = 0; i < NumberOfStrappingEntries; ++i)
                        {
                            // The handler is detached while Text is set, so the refresh does not
                            // parse the rounded text back into Position, paint it InValidColor or
                            // set IsStrappingTableDirty. A new delegate for the same method and
                            // target compares equal, so -= removes the existing subscription.
                            PositionControls[i].TextChanged -= new System.Windows.Controls.TextChangedEventHandler(Position_TextChanged);
                            // Values are shown as the device stored them, with no unit conversion,
                            // to three decimals, so 1.23456 shows as 1.235.
                            PositionControls[i].Text = (*(pPosition + i)).ToString("N3");
                            PositionControls[i].Foreground = (SolidColorBrush)this.FindResource("SliderText");
                            PositionControls[i].TextChanged += new System.Windows.Controls.TextChangedEventHandler(Position_TextChanged);
                        }
                    }
                    fixed (double* pVolume = dataModel.volumeStrappingTableData.Volume)
                    {
                        for (int i = 0; i < NumberOfStrappingEntries; ++i)
                        {
                            VolumeControls[i].TextChanged -= new System.Windows.Controls.TextChangedEventHandler(Volume_TextChanged);
                            // N0 shows whole units, so 1500.4 appears as 1,500. The model keeps
                            // 1500.4 because the handler is detached during the assignment.
                            VolumeControls[i].Text = (*(pVolume + i)).ToString("N0");
                            VolumeControls[i].Foreground = (SolidColorBrush)this.FindResource("SliderText");
                            VolumeControls[i].Foreground = (SolidColorBrush)this.FindResource("SliderText");
                            VolumeControls[i].TextChanged += new System.Windows.Controls.TextChangedEventHandler(Volume_TextChanged);
                        }
                    }
                }
            );
            // Clear dirty flags after set
            IsStrappingTableDirty = false;
        }

        #endregion

        #region Configuration Tab - Event Handlers

        /// <summary>
        /// Call back when APIGravityValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void APIGravityValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If the text does not parse, the model keeps its previous value and the colour is
            // left as it was, so half-typed text such as "-" overwrites nothing. A parsed value is
            // stored at once and painted InValidColor to mark it as not yet written.
            float temp = 0.0f;
            if (float.TryParse(APIGravityValue.Text, out temp))
            {
                dataModel.volumeConfigData.APIGravity = temp;
                APIGravityValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when TECValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void TECValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // float.TryParse allows exponents by default, so 4.5E-4 is accepted as well as
            // 0.00045.
            float temp = 0.0f;
            if (float.TryParse(TECValue.Text, out temp))
            {
                dataModel.volumeConfigData.TEC = temp;
                TECValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when ReferenceTempValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void ReferenceTempValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The typed number goes straight into ReferenceTemp; no temperature unit conversion is
            // applied here.
            float temp = 0.0f;
            if (float.TryParse(ReferenceTempValue.Text, out temp))
            {
                dataModel.volumeConfigData.ReferenceTemp = temp;
                ReferenceTempValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when DensityValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void DensityValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Density is stored exactly as typed, with no conversion for the selected density
            // units.
            float temp = 0.0f;
            if (float.TryParse(DensityValue.Text, out temp))
            {
                dataModel.volumeConfigData.Density = temp;
                DensityValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when SphereRadiusValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void SphereRadiusValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern: the model changes only on a successful parse.
            float temp = 0.0f;
            if (float.TryParse(SphereRadiusValue.Text, out temp))
            {
                dataModel.volumeConfigData.SphereRadius = temp;
                SphereRadiusValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when SpereOffsetValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void SpereOffsetValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern for the sphere offset, which is displayed with the volume unit label.
            float temp = 0.0f;
            if (float.TryParse(SpereOffsetValue.Text, out temp))
            {
                dataModel.volumeConfigData.SphereOffset = temp;
                SpereOffsetValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when WorkingCapValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void WorkingCapValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // WorkingCapacity is a float, so large whole numbers lose precision: 16777217 parses
            // to 16777216.
            float temp = 0.0f;
            if (float.TryParse(WorkingCapValue.Text, out temp))
            {
                dataModel.volumeConfigData.WorkingCapacity = temp;
                WorkingCapValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
            }
        }

        /// <summary>
        /// Call back when one of the Position controls is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        unsafe private void Position_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Finds the row with a linear scan of up to 200 boxes, matching by reference, and
            // index i is both the row and the buffer slot. The parsed float is widened to double,
            // so "0.1" is stored as 0.100000001490116. The table is flagged dirty after the scan
            // even when the text did not parse.
            float localPosition = 0.0f;
            // Find the volume control that is calling back
            for (int i = 0; i < PositionControls.Length; ++i)
            {
                // Exit once match is found
                if (PositionControls[i] == (TextBox)sender)
                {
                    // Update position array
                    if (float.TryParse(PositionControls[i].Text, out localPosition))
                    {
                        // Copy the local to the data structure
                        fixed (double* pPosition = dataModel.volumeStrappingTableData.Position)
                        {
                            *(pPosition + i) = localPosition;
                        }
                        // The value is kept in display units as typed; conversion to base units
                        // happens only on export.
                        PositionControls[i].Foreground = (SolidColorBrush)this.FindResource("InValidColor");
                    }
                    // The scan stops at the matching box whether or not its text parsed.
                    break;
                }
            }
            // Flag that something has changed
            IsStrappingTableDirty = true;
        }

        /// <summary>
        /// Call back when one of the Volume controls is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        unsafe private void Volume_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Uses the same lookup and widening as Position_TextChanged, but writes into the
            // Volume buffer.
            float localVolume = 0.0f;
            // Find the volume control that is calling back
            for (int i = 0; i < VolumeControls.Length; ++i)
            {
                // Exit once match is found
                if (VolumeControls[i] == (TextBox)sender)
                {
                    // Update volume array
                    if (float.TryParse(VolumeControls[i].Text, out localVolume))
                    {
                        // Copy the local to the data structure
                        fixed (double* pVolume = dataModel.volumeStrappingTableData.Volume)
                        {
                            *(pVolume + i) = localVolume;
                        }
                        // Red marks the row as changed since the last SetVolumeStrappingTableData
                        // refresh.
                        VolumeControls[i].Foreground = (SolidColorBrush)this.FindResource("InValidColor");
                    }
                    break;
                }
            }
            // Flag that something has changed
            IsStrappingTableDirty = true;
        }

        /// <summary>
        /// Call back when VolumeUnitsValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void VolumeUnitsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // WriteUnits = 1 asks for the units to go out with the configuration. SelectedIndex is
            // -1 when nothing is selected, and the uint cast turns that into 4294967295.
            // UnitsOfVolume is not updated here, so import and export keep the device's volume
            // code until SetVolumeConfigData runs.
            dataModel.volumeConfigData.WriteUnits = 1;
            dataModel.volumeConfigData.VolumeUnits = (uint)VolumeUnitsValue.SelectedIndex;
            VolumeUnitsValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }

        /// <summary>
        /// Call back when MassUnitsValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void MassUnitsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Follows the volume units handler: it sets WriteUnits and stores the raw index.
            dataModel.volumeConfigData.WriteUnits = 1;
            dataModel.volumeConfigData.MassUnits = (uint)MassUnitsValue.SelectedIndex;
            MassUnitsValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }

        /// <summary>
        /// Call back when DensityUnitsValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void DensityUnitsValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same as the other unit handlers; the index is stored as the density unit code.
            dataModel.volumeConfigData.WriteUnits = 1;
            dataModel.volumeConfigData.DensityUnits = (uint)DensityUnitsValue.SelectedIndex;
            DensityUnitsValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }

        /// <summary>
        /// Call back when CorrectionMethodValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void CorrectionMethodValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the unit handlers, this does not set WriteUnits, though the same -1 to uint
            // cast applies.
            dataModel.volumeConfigData.CorrectMethod = (uint)CorrectionMethodValue.SelectedIndex;
            CorrectionMethodValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }

        /// <summary>
        /// Call back when CalcModeValue is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void CalcModeValue_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sphere or table layout is not switched here; UpdateCalculationMode runs only
            // from SetVolumeConfigData.
            dataModel.volumeConfigData.CalcMode = (uint)CalcModeValue.SelectedIndex;
            CalcModeValue.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
        }

        /// <summary>
        /// Call back when NumEntries is changed.
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void NumEntries_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Number follows every selection, including those made in code by ImportData and
            // UpdateNumberEntries.
            dataModel.volumeStrappingTableData.Number = (uint)NumEntries.SelectedIndex;
            // A count that the rows do not show yet is the user's pick: show its rows, then mark it unwritten
            if (NumberOfStrappingEntries != NumEntries.SelectedIndex)
            {
                // When the count grows, rows beyond the old count show whatever text they last
                // had, and their buffer slots keep their old values.
                NumberOfStrappingEntries = NumEntries.SelectedIndex;
                UpdateNumberEntries();
                // Red is queued after the refresh that UpdateNumberEntries just queued at the same
                // priority. That refresh repaints SliderText, so a direct assignment here would be
                // overwritten. For example, if the rows show 5 and the user picks 8, rows 1–8
                // become visible and the selector ends up InValidColor.
                this.Dispatcher.BeginInvoke((Action)
                    delegate()
                    {
                        NumEntries.Foreground = (SolidColorBrush)this.FindResource("InValidColor");
                    }
                );
            }
        }

        #endregion

        #region Strapping Table Tab - Event Handlers

        /// <summary>
        /// Call back when ImportButton is pressed.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            // Only asks Controller to start an import; this control reads no file itself.
            Controller.RequestStrappingImport();
        }

        /// <summary>
        /// Call back when ExportButton is pressed.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            // The list is built from the visible rows before Controller receives it.
            Controller.RequestStrappingExport(GetStrappingExportData());
        }

        /// <summary>
        /// Get the strapping table information in <StrappingTableEntry> format for export.
        /// </summary>
        /// <returns></returns>
        private List<Library.StrappingTableEntry> GetStrappingExportData()
        {
            // Item being edited.
            double localVolume = 0.0d;
            // Reads the row text, not the model buffers. double.TryParse sets its out value to 0
            // on failure, so a row whose text does not parse is exported as 0. Only the first
            // NumberOfStrappingEntries rows are exported.
            double localPosition = 0.0d;
            List<Library.StrappingTableEntry> list = new List<Library.StrappingTableEntry>();
            for (int i = 0; i < NumberOfStrappingEntries; ++i)
            {
                localVolume = 0.0d;
                localPosition = 0.0d;
                // Update the local target
                double.TryParse(VolumeControls[i].Text, out localVolume);
                // Display values are converted to base units with the current length and volume
                // codes, the reverse direction of ImportData.
                double.TryParse(PositionControls[i].Text, out localPosition);
                // Copy the local target to the return object 
                list.Add(new Library.StrappingTableEntry(
                    Converter.LengthUnitConverter.ConvertToBase(localPosition, (byte)UnitsOfLength),
                    Converter.VolumeUnitConverter.ConvertToBase(localVolume, (byte)UnitsOfVolume)
                ));
            }
            // Empty when the count is 0.
            return list;
        }
        #endregion

        /// <summary>
        /// Update the UI for each calculation mode.
        /// </summary>
        /// <param name="mode">Volume mode selection.</param>
        private void UpdateCalculationMode(Library.Enumeration.VolumeMode mode)
        {
            // Sphere mode shows radius and offset and hides the table and its count selector;
            // every other mode does the reverse.
            if (mode == Library.Enumeration.VolumeMode.Sphere)
            {
                RadiusText.Visibility = Visibility.Visible;
                RadiusGrid.Visibility = Visibility.Visible;
                OffsetText.Visibility = Visibility.Visible;
                OffsetGrid.Visibility = Visibility.Visible;
                StrapTable.Visibility = Visibility.Hidden;
                NumEntriesBorder.Visibility = Visibility.Hidden;
            }
            else
            {
                RadiusText.Visibility = Visibility.Hidden;
                RadiusGrid.Visibility = Visibility.Hidden;
                OffsetText.Visibility = Visibility.Hidden;
                OffsetGrid.Visibility = Visibility.Hidden;
                StrapTable.Visibility = Visibility.Visible;
                NumEntriesBorder.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// When the number of entries is changed.
        /// </summary>
        private void UpdateNumberEntries()
        {
            // Queued, so it reads NumberOfStrappingEntries when it runs, not when it is called.
            // Hidden rows keep their text and their layout space.
            this.Dispatcher.BeginInvoke((Action)
                delegate()
                {
                    // The loop bound is MaxEntries while the arrays hold 200 boxes each; the two
                    // must agree, or indexing fails or rows are left unchanged.
                    for (int i = 0; i < LLDevice.VolumeStrappingTableData.MaxEntries; ++i)
                    {
                        if (i < NumberOfStrappingEntries)
                        {
                            SensorControls[i].Visibility = Visibility.Visible;
                            PositionControls[i].Visibility = Visibility.Visible;
                            VolumeControls[i].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            SensorControls[i].Visibility = Visibility.Hidden;
                            PositionControls[i].Visibility = Visibility.Hidden;
                            VolumeControls[i].Visibility = Visibility.Hidden;
                        }
                    }
                    // Reselecting the current count raises NumEntries_SelectionChanged with equal
                    // counts, so it only writes Number and paints nothing.
                    NumEntries.SelectedIndex = NumberOfStrappingEntries;
                    NumEntries.IsEnabled = true;
                    // Resets the selector colour; after a user pick, InValidColor is applied again
                    // by a delegate queued after this one.
                    NumEntries.Foreground = (SolidColorBrush)this.FindResource("SliderText");
                }
            );
        }

        // Copypasta magic
        private void InitializeArrays()
        {
            // Arrays are faster, can use foreach
            PositionControls = new System.Windows.Controls.TextBox[]
			{ 
				Position1, Position2, Position3, Position4, Position5, Position6, Position7, Position8, Position9, Position10, 
				Position11, Position12, Position13, Position14, Position15, Position16, Position17, Position18, Position19, Position20, 
				Position21, Position22, Position23, Position24, Position25, Position26, Position27, Position28, Position29, Position30, 
				Position31, Position32, Position33, Position34, Position35, Position36, Position37, Position38, Position39, Position40, 
				Position41, Position42, Position43, Position44, Position45, Position46, Position47, Position48, Position49, Position50, 
				Position51, Position52, Position53, Position54, Position55, Position56, Position57, Position58, Position59, Position60, 
				Position61, Position62, Position63, Position64, Position65, Position66, Position67, Position68, Position69, Position70, 
				Position71, Position72, Position73, Position74, Position75, Position76, Position77, Position78, Position79, Position80, 
				Position81, Position82, Position83, Position84, Position85, Position86, Position87, Position88, Position89, Position90, 
				Position91, Position92, Position93, Position94, Position95, Position96, Position97, Position98, Position99, Position100,
				Position101, Position102, Position103, Position104, Position105, Position106, Position107, Position108, Position109, Position110, 
				Position111, Position112, Position113, Position114, Position115, Position116, Position117, Position118, Position119, Position120, 
				Position121, Position122, Position123, Position124, Position125, Position126, Position127, Position128, Position129, Position130, 
				Position131, Position132, Position133, Position134, Position135, Position136, Position137, Position138, Position139, Position140, 
				Position141, Position142, Position143, Position144, Position145, Position146, Position147, Position148, Position149, Position150, 
				Position151, Position152, Position153, Position154, Position155, Position156, Position157, Position158, Position159, Position160, 
				Position161, Position162, Position163, Position164, Position165, Position166, Position167, Position168, Position169, Position170, 
				Position171, Position172, Position173, Position174, Position175, Position176, Position177, Position178, Position179, Position180, 
				Position181, Position182, Position183, Position184, Position185, Position186, Position187, Position188, Position189, Position190, 
				Position191, Position192, Position193, Position194, Position195, Position196, Position197, Position198, Position199, Position200
			};
            // The named XAML boxes are assigned by InitializeComponent, so this must run after it,
            // or the arrays would hold nulls. Volume1 lands at index 0, matching Position1.
            VolumeControls = new System.Windows.Controls.TextBox[]
			{ 
				Volume1, Volume2, Volume3, Volume4, Volume5, Volume6, Volume7, Volume8, Volume9, Volume10, 
				Volume11, Volume12, Volume13, Volume14, Volume15, Volume16, Volume17, Volume18, Volume19, Volume20, 
				Volume21, Volume22, Volume23, Volume24, Volume25, Volume26, Volume27, Volume28, Volume29, Volume30, 
				Volume31, Volume32, Volume33, Volume34, Volume35, Volume36, Volume37, Volume38, Volume39, Volume40, 
				Volume41, Volume42, Volume43, Volume44, Volume45, Volume46, Volume47, Volume48, Volume49, Volume50, 
				Volume51, Volume52, Volume53, Volume54, Volume55, Volume56, Volume57, Volume58, Volume59, Volume60, 
				Volume61, Volume62, Volume63, Volume64, Volume65, Volume66, Volume67, Volume68, Volume69, Volume70, 
				Volume71, Volume72, Volume73, Volume74, Volume75, Volume76, Volume77, Volume78, Volume79, Volume80, 
				Volume81, Volume82, Volume83, Volume84, Volume85, Volume86, Volume87, Volume88, Volume89, Volume90, 
				Volume91, Volume92, Volume93, Volume94, Volume95, Volume96, Volume97, Volume98, Volume99, Volume100, 
				Volume101, Volume102, Volume103, Volume104, Volume105, Volume106, Volume107, Volume108, Volume109, Volume110, 
				Volume111, Volume112, Volume113, Volume114, Volume115, Volume116, Volume117, Volume118, Volume119, Volume120, 
				Volume121, Volume122, Volume123, Volume124, Volume125, Volume126, Volume127, Volume128, Volume129, Volume130, 
				Volume131, Volume132, Volume133, Volume134, Volume135, Volume136, Volume137, Volume138, Volume139, Volume140, 
				Volume141, Volume142, Volume143, Volume144, Volume145, Volume146, Volume147, Volume148, Volume149, Volume150, 
				Volume151, Volume152, Volume153, Volume154, Volume155, Volume156, Volume157, Volume158, Volume159, Volume160, 
				Volume161, Volume162, Volume163, Volume164, Volume165, Volume166, Volume167, Volume168, Volume169, Volume170, 
				Volume171, Volume172, Volume173, Volume174, Volume175, Volume176, Volume177, Volume178, Volume179, Volume180, 
				Volume181, Volume182, Volume183, Volume184, Volume185, Volume186, Volume187, Volume188, Volume189, Volume190, 
				Volume191, Volume192, Volume193, Volume194, Volume195, Volume196, Volume197, Volume198, Volume199, Volume200
			};
            // The sensor boxes only toggle visibility with their rows; nothing on this page reads
            // or writes their text. The trailing comma after Sensor200 is legal in a C#
            // initializer and adds no element.
            SensorControls = new System.Windows.Controls.TextBox[]
			{ 
				Sensor1, Sensor2, Sensor3, Sensor4, Sensor5, Sensor6, Sensor7, Sensor8, Sensor9, Sensor10, 
				Sensor11, Sensor12, Sensor13, Sensor14, Sensor15, Sensor16, Sensor17, Sensor18, Sensor19, Sensor20, 
				Sensor21, Sensor22, Sensor23, Sensor24, Sensor25, Sensor26, Sensor27, Sensor28, Sensor29, Sensor30, 
				Sensor31, Sensor32, Sensor33, Sensor34, Sensor35, Sensor36, Sensor37, Sensor38, Sensor39, Sensor40, 
				Sensor41, Sensor42, Sensor43, Sensor44, Sensor45, Sensor46, Sensor47, Sensor48, Sensor49, Sensor50, 
				Sensor51, Sensor52, Sensor53, Sensor54, Sensor55, Sensor56, Sensor57, Sensor58, Sensor59, Sensor60, 
				Sensor61, Sensor62, Sensor63, Sensor64, Sensor65, Sensor66, Sensor67, Sensor68, Sensor69, Sensor70, 
				Sensor71, Sensor72, Sensor73, Sensor74, Sensor75, Sensor76, Sensor77, Sensor78, Sensor79, Sensor80, 
				Sensor81, Sensor82, Sensor83, Sensor84, Sensor85, Sensor86, Sensor87, Sensor88, Sensor89, Sensor90, 
				Sensor91, Sensor92, Sensor93, Sensor94, Sensor95, Sensor96, Sensor97, Sensor98, Sensor99, Sensor100, 
				Sensor101, Sensor102, Sensor103, Sensor104, Sensor105, Sensor106, Sensor107, Sensor108, Sensor109, Sensor110, 
				Sensor111, Sensor112, Sensor113, Sensor114, Sensor115, Sensor116, Sensor117, Sensor118, Sensor119, Sensor120, 
				Sensor121, Sensor122, Sensor123, Sensor124, Sensor125, Sensor126, Sensor127, Sensor128, Sensor129, Sensor130, 
				Sensor131, Sensor132, Sensor133, Sensor134, Sensor135, Sensor136, Sensor137, Sensor138, Sensor139, Sensor140, 
				Sensor141, Sensor142, Sensor143, Sensor144, Sensor145, Sensor146, Sensor147, Sensor148, Sensor149, Sensor150, 
				Sensor151, Sensor152, Sensor153, Sensor154, Sensor155, Sensor156, Sensor157, Sensor158, Sensor159, Sensor160, 
				Sensor161, Sensor162, Sensor163, Sensor164, Sensor165, Sensor166, Sensor167, Sensor168, Sensor169, Sensor170, 
				Sensor171, Sensor172, Sensor173, Sensor174, Sensor175, Sensor176, Sensor177, Sensor178, Sensor179, Sensor180, 
				Sensor181, Sensor182, Sensor183, Sensor184, Sensor185, Sensor186, Sensor187, Sensor188, Sensor189, Sensor190, 
				Sensor191, Sensor192, Sensor193, Sensor194, Sensor195, Sensor196, Sensor197, Sensor198, Sensor199, Sensor200,
			};
        }

        /// <summary>
        /// Call back when ReadButton is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only issues a request to Controller; this page changes when one of its Set…Data
            // methods is called.
            Controller.RequestDeviceReadVolumeSettings();
        }

        /// <summary>
        /// Call back when WriteButton is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            // Only issues a request. What this page exposes for a write is whatever
            // GetVolumeConfigData, GetVolumeStrappingTableData and GetWriteStrappingTable return
            // at the time they are called.
            Controller.RequestDeviceWriteVolumeSettings();
        }

    }
}
