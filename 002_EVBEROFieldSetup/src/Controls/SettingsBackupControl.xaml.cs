/*
 * Shows a device's settings in one shared WPF panel and moves them between the device layer, the
 * text boxes and a backup list of key/value items. The Set* callbacks queue incoming values into
 * the boxes through SetTextValue, which also enables each box. The Get* methods run synchronously
 * on the dispatcher and parse the boxes back into the caller's structs, leaving a field as it was
 * when its text does not parse. A box's enabled state doubles as a "value received" flag: Read and
 * Import disable the boxes, arriving values re-enable them, and export goes ahead only when every
 * visible box is enabled, saving only boxes that are visible and enabled. The protocol type given
 * to InitializeControls decides which boxes are hidden, and the device configuration decides which
 * of the roof, product and interface boxes hold level slots 1 to 3.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System;
using Microsoft.Win32;
using Library;
using System.Threading;
using Library.Enumeration;


namespace LP_FieldSetup.Controls
{
    public partial class SettingsBackupControl : UserControl, IDataControl
    {
        private const float GradientScaling = 100000.0f;
        private const float OffsetScaling = 1000.0f;
        private const float PositionScaling = 1000.0f;
        private const float SlopeScaling = 1000000.0f;
        private const float APIGravityScaling = 100.0f;
        private const float TECScaling = 10000000.0f;
        private const float RefTempScaling = 10.0f;
        private const float DensityScaling = 100.0f;
        private const float SphereRadiusScaling = 10.0f;
        private const float SphereOffsetScaling = 10.0f;
        private const float WorkingCapScaling = 10.0f;
        private const float AnalogScaling = 1000.0f;

        private bool IsChangePending = false;
        /// <summary>
        /// Result of the last IsDataLoaded run. It is written on the UI thread inside a
        /// Dispatcher.Invoke and then read by the export worker thread after that Invoke has
        /// returned.
        /// </summary>
        private bool IsLoaded = false;
        /// <summary>
        /// Flags from the last SetConfigurationData call. The offset and delta Handle/Get methods
        /// branch on RoofEnabled and ProductEnabled, so this must reflect the device before level
        /// data is shown or gathered. Until then it holds DeviceConfiguration(0).
        /// </summary>
        private Library.Enumeration.DeviceConfiguration Configuration = new Library.Enumeration.DeviceConfiguration(0);
        private uint NumSensors = 0;

        /// <summary>
        /// Parallel arrays of the sixteen sensor rows: index 0 is sensor 1 and index 15 is sensor
        /// 16. They are filled once by InitializeArrays and are null until the constructor has run
        /// it.
        /// </summary>
        private TextBox[] PositionKeys;
        private TextBox[] SlopeKeys;
        private TextBox[] InterceptKeys;

        /// <summary>
        /// Value boxes for the sensor rows, with the same indexing as the key arrays.
        /// GetTempSettingsData, SetTempSettingsData, IsDataLoaded, SaveDeviceSettings and
        /// InvalidateSettings all rely on each array holding exactly sixteen boxes in sensor order.
        /// </summary>
        private TextBox[] PositionValues;
        private TextBox[] SlopeValues;
        private TextBox[] InterceptValues;

        private TextBox[] ConfigValues;
        private TextBox[] SignalValues;
        private TextBox[] LevelValues;
        private TextBox[] TempValues;
        private TextBox[] VolumeValues;
        private TextBox[] AnalogValues;

        /// <summary>
        /// Device address as last given to InitializeAddress. ReadButton_Click writes it back into
        /// DevAddressValue, because the read starts with every other box disabled.
        /// </summary>
        private byte address = 0;
        /// <summary>
        /// Worker thread of the most recent export. Each export replaces it, so Shutdown only
        /// reaches the latest one.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Protocol type from the last InitializeControls call.
        /// </summary>
        private Protocol.Enumerations.ProtocolType Type;
        /// <summary>
        /// Private constructor: the only instance is the static Control below, handed out by
        /// GetControl.
        /// </summary>
        private SettingsBackupControl()
        {
            // InitializeComponent creates the named XAML boxes. InitializeArrays must come after
            // it, or the arrays would be filled with null references.
            InitializeComponent();
            InitializeArrays();
        }
        /// <summary>
        /// Created by the type initializer the first time the class is touched. A WPF control
        /// belongs to the thread that creates it, so that first touch has to happen on the UI
        /// thread.
        /// </summary>
        private static SettingsBackupControl Control = new SettingsBackupControl();

        /// <summary>
        /// Returns the single shared panel. Every caller works on the same boxes and the same
        /// Configuration, address and thread fields.
        /// </summary>
        public static SettingsBackupControl GetControl()
        {
            return Control;
        }

        #region IDataControl Methods

        public void Initialize()
        {
        }

        /// <summary>
        /// Records the device address and shows it in DevAddressValue. The box update is queued
        /// with BeginInvoke, so it is safe to call from a non-UI thread, which is how
        /// SetConfigurationData uses it.
        /// </summary>
        public void InitializeAddress(int address)
        {
            // The cast to byte keeps the stored field within 0–255, and that stored value is what
            // a later Read button restores.
            this.address = (byte)address;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Inside the lambda, address is the int parameter, which shadows the byte field,
                // so the box shows the number exactly as passed. Enabling the box marks it as
                // loaded for IsControlReady.
                this.DevAddressValue.Text = address.ToString();
                this.DevAddressValue.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Hides the boxes that do not apply to the given protocol. It only ever sets Hidden, never
        /// Visible, so a second call with another type adds to what is already hidden. Any type
        /// other than the six tested here only updates the Type field. Hidden rather than Collapsed
        /// keeps the layout grid in place, and hidden boxes drop out of both the load check and the
        /// export list.
        /// </summary>
        public void InitializeControls(Protocol.Enumerations.ProtocolType type)
        {
            Type = type;
            // HART and SIL keep the loop-current mapping and zero/span boxes but lose
            // communication setup, the volume fields, the sensor count and all sensor rows except
            // the first.
            if (Protocol.Enumerations.ProtocolType.HART == type || Protocol.Enumerations.ProtocolType.SIL == type)
            { // LP & LPP
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.CommSetupKey.Visibility = Visibility.Hidden;
                    this.CommSetupValue.Visibility = Visibility.Hidden;
                    this.DensityUnitsKey.Visibility = Visibility.Hidden;
                    this.DensityUnitsValue.Visibility = Visibility.Hidden;
                    this.VolumeUnitsKey.Visibility = Visibility.Hidden;
                    this.VolumeUnitsValue.Visibility = Visibility.Hidden;
                    this.MassUnitsKey.Visibility = Visibility.Hidden;
                    this.MassUnitsValue.Visibility = Visibility.Hidden;
                    this.TempCorrectionMethodKey.Visibility = Visibility.Hidden;
                    this.TempCorrectionMethodValue.Visibility = Visibility.Hidden;
                    this.APIGravityKey.Visibility = Visibility.Hidden;
                    this.APIGravityValue.Visibility = Visibility.Hidden;
                    this.TECKey.Visibility = Visibility.Hidden;
                    this.TECValue.Visibility = Visibility.Hidden;
                    this.ReferenceTempKey.Visibility = Visibility.Hidden;
                    this.ReferenceTempValue.Visibility = Visibility.Hidden;
                    this.DensityKey.Visibility = Visibility.Hidden;
                    this.DensityValue.Visibility = Visibility.Hidden;
                    this.SphereRadiusKey.Visibility = Visibility.Hidden;
                    this.SphereRadiusValue.Visibility = Visibility.Hidden;
                    this.SphereOffsetKey.Visibility = Visibility.Hidden;
                    this.SphereOffsetValue.Visibility = Visibility.Hidden;
                    this.WorkingCapKey.Visibility = Visibility.Hidden;
                    this.WorkingCapValue.Visibility = Visibility.Hidden;
                    this.NumSensorsKey.Visibility = Visibility.Hidden;
                    this.NumSensorsValue.Visibility = Visibility.Hidden;

                    // The loop starts at 1, so row 0 (sensor 1) stays visible and its position,
                    // slope and intercept remain part of load checks and exports.
                    for (int i = 1; i < 16; i++)
                    {
                        this.PositionKeys[i].Visibility = Visibility.Hidden;
                        this.SlopeKeys[i].Visibility = Visibility.Hidden;
                        this.InterceptKeys[i].Visibility = Visibility.Hidden;

                        this.PositionValues[i].Visibility = Visibility.Hidden;
                        this.SlopeValues[i].Visibility = Visibility.Hidden;
                        this.InterceptValues[i].Visibility = Visibility.Hidden;
                    }
                }));
            }
            else if (Protocol.Enumerations.ProtocolType.Modbus == type || Protocol.Enumerations.ProtocolType.Demo == type)
            { // IDD
                // Modbus and Demo keep the volume and sensor fields and hide only the PV/SV/TV
                // mapping and the zero and span boxes.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.PVMappingKey.Visibility = Visibility.Hidden;
                    this.PVMappingValue.Visibility = Visibility.Hidden;
                    this.SVMappingKey.Visibility = Visibility.Hidden;
                    this.SVMappingValue.Visibility = Visibility.Hidden;
                    this.TVMappingKey.Visibility = Visibility.Hidden;
                    this.TVMappingValue.Visibility = Visibility.Hidden;
                    this.ProductZeroKey.Visibility = Visibility.Hidden;
                    this.ProductZeroValue.Visibility = Visibility.Hidden;
                    this.InterfaceZeroKey.Visibility = Visibility.Hidden;
                    this.InterfaceZeroValue.Visibility = Visibility.Hidden;
                    this.TempZeroKey.Visibility = Visibility.Hidden;
                    this.TempZeroValue.Visibility = Visibility.Hidden;
                    this.ProductSpanKey.Visibility = Visibility.Hidden;
                    this.ProductSpanValue.Visibility = Visibility.Hidden;
                    this.InterfaceSpanKey.Visibility = Visibility.Hidden;
                    this.InterfaceSpanValue.Visibility = Visibility.Hidden;
                    this.TempSpanKey.Visibility = Visibility.Hidden;
                    this.TempSpanValue.Visibility = Visibility.Hidden;
                }));
            }
            else if (Protocol.Enumerations.ProtocolType.DDA == type || Protocol.Enumerations.ProtocolType.USTD == type)
            { // DDA
                // DDA and USTD hide the union of both sets above plus the roof offset. The sensor
                // rows are not touched in this branch.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.CommSetupKey.Visibility = Visibility.Hidden;
                    this.CommSetupValue.Visibility = Visibility.Hidden;

                    this.PVMappingKey.Visibility = Visibility.Hidden;
                    this.PVMappingValue.Visibility = Visibility.Hidden;
                    this.SVMappingKey.Visibility = Visibility.Hidden;
                    this.SVMappingValue.Visibility = Visibility.Hidden;
                    this.TVMappingKey.Visibility = Visibility.Hidden;
                    this.TVMappingValue.Visibility = Visibility.Hidden;
                    this.ProductZeroKey.Visibility = Visibility.Hidden;
                    this.ProductZeroValue.Visibility = Visibility.Hidden;
                    this.InterfaceZeroKey.Visibility = Visibility.Hidden;
                    this.InterfaceZeroValue.Visibility = Visibility.Hidden;
                    this.TempZeroKey.Visibility = Visibility.Hidden;
                    this.TempZeroValue.Visibility = Visibility.Hidden;
                    this.ProductSpanKey.Visibility = Visibility.Hidden;
                    this.ProductSpanValue.Visibility = Visibility.Hidden;
                    this.InterfaceSpanKey.Visibility = Visibility.Hidden;
                    this.InterfaceSpanValue.Visibility = Visibility.Hidden;
                    this.TempSpanKey.Visibility = Visibility.Hidden;
                    this.TempSpanValue.Visibility = Visibility.Hidden;

                    this.DensityUnitsKey.Visibility = Visibility.Hidden;
                    this.DensityUnitsValue.Visibility = Visibility.Hidden;
                    this.VolumeUnitsKey.Visibility = Visibility.Hidden;
                    this.VolumeUnitsValue.Visibility = Visibility.Hidden;
                    this.MassUnitsKey.Visibility = Visibility.Hidden;
                    this.MassUnitsValue.Visibility = Visibility.Hidden;
                    this.TempCorrectionMethodKey.Visibility = Visibility.Hidden;
                    this.TempCorrectionMethodValue.Visibility = Visibility.Hidden;
                    this.APIGravityKey.Visibility = Visibility.Hidden;
                    this.APIGravityValue.Visibility = Visibility.Hidden;
                    this.TECKey.Visibility = Visibility.Hidden;
                    this.TECValue.Visibility = Visibility.Hidden;
                    this.ReferenceTempKey.Visibility = Visibility.Hidden;
                    this.ReferenceTempValue.Visibility = Visibility.Hidden;
                    this.DensityKey.Visibility = Visibility.Hidden;
                    this.DensityValue.Visibility = Visibility.Hidden;
                    this.SphereRadiusKey.Visibility = Visibility.Hidden;
                    this.SphereRadiusValue.Visibility = Visibility.Hidden;
                    this.SphereOffsetKey.Visibility = Visibility.Hidden;
                    this.SphereOffsetValue.Visibility = Visibility.Hidden;
                    this.WorkingCapKey.Visibility = Visibility.Hidden;
                    this.WorkingCapValue.Visibility = Visibility.Hidden;

                    // With the roof offset hidden, IsControlReady treats that box as always ready
                    // and SaveDeviceSettings leaves STEP_ROOF_OFFSET out of the backup.
                    this.RoofOffsetKey.Visibility = Visibility.Hidden;
                    this.RoofOffsetValue.Visibility = Visibility.Hidden;
                }));
            }
        }

        /// <summary>
        /// Applies a restored backup to the boxes. Each item is queued separately on the
        /// dispatcher, and RestorDeviceSetting then queues one more step through SetTextValue.
        /// Items are applied in list order, so for a repeated key the last value wins. An empty
        /// list only sets the pending flag.
        /// </summary>
        public void ImportData(List<RestoreItem> list)
        {
            IsChangePending = true;
            foreach (var item in list)
            {
                // BeginInvoke returns at once, so ImportData can finish before any box has
                // changed. A caller that reads the boxes right afterwards may still see the old
                // values.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.RestorDeviceSetting(item);
                }));
            }
        }

        /// <summary>
        /// Stops the most recent export worker if one was ever started. With no export there is no
        /// thread and nothing happens.
        /// </summary>
        public void Shutdown()
        {
            if (null != thread)
            {
                thread.Abort();
            }
        }
        #endregion

        #region LLDevice.IAccess Methods
        /// <summary>
        /// Copies the communication settings out of the boxes into data. Configuration, baud rate
        /// and address are parsed as unsigned integers; a box whose text fails to parse (empty,
        /// negative or non-numeric) leaves that field as the caller supplied it.
        /// </summary>
        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // A ref parameter cannot be used inside a lambda, so the work is done on a local that
            // the closure captures, and the result is assigned back to data afterwards.
            LLDevice.ConfigurationData copy = data;
            // Invoke blocks until the lambda has run on the UI thread, which is why writing copy
            // back to data on the next step sees the filled-in values. The lambda's own parameter
            // d is not used; it works through the captured copy.
            this.Dispatcher.Invoke(new Action<LLDevice.ConfigurationData>((d) =>
            {
                uint value = 0;
                if (uint.TryParse(this.ConfigurationValue.Text, out value))
                {
                    copy.Configuration = value;
                }
                // The serial-number text is handed to ToArray on the copy. This is the same box
                // that SetConfigurationData fills from copy.ToString().
                copy.ToArray(this.SerialNumberValue.Text);
                if (uint.TryParse(this.CommSetupValue.Text, out value))
                {
                    copy.Baud = value;
                }

                if (uint.TryParse(this.DevAddressValue.Text, out value))
                {
                    copy.Address = value;
                }
            }), copy);
            // Copies the closure's result back to the caller's variable.
            data = copy;
        }

        /// <summary>
        /// Reads the zero, span and variable-mapping boxes into data. The same copy-then-Invoke
        /// pattern as GetConfigurationData lets the ref parameter be updated from UI-thread work.
        /// </summary>
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
            LLDevice.CurrentConfigData copy = data;
            this.Dispatcher.Invoke(new Action<LLDevice.CurrentConfigData>((d) =>
            {
                float value = 0.0f;
                if (float.TryParse(this.ProductZeroValue.Text, out value))
                {
                    copy.ProductZero = value;
                }
                if (float.TryParse(this.ProductSpanValue.Text, out value))
                {
                    copy.ProductSpan = value;
                }
                if (float.TryParse(this.InterfaceZeroValue.Text, out value))
                {
                    copy.InterfaceZero = value;
                }
                if (float.TryParse(this.InterfaceSpanValue.Text, out value))
                {
                    copy.InterfaceSpan = value;
                }
                if (float.TryParse(this.TempZeroValue.Text, out value))
                {
                    copy.TemperatureZero = value;
                }
                if (float.TryParse(this.TempSpanValue.Text, out value))
                {
                    copy.TemperatureSpan = value;
                }
                // The mapping boxes are parsed as float and then cast to uint, so text such as
                // "2.0" is accepted and "3.7" becomes 3.
                if (float.TryParse(this.PVMappingValue.Text, out value))
                {
                    copy.PrimaryVariable = (uint)value;
                }
                if (float.TryParse(this.SVMappingValue.Text, out value))
                {
                    copy.SecondaryVariable = (uint)value;
                }
                if (float.TryParse(this.TVMappingValue.Text, out value))
                {
                    copy.TertiaryVariable = (uint)value;
                }
            }), copy);
            data = copy;
        }

        public void GetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        public void GetFaultData(ref LLDevice.FaultData data)
        { }

        public void GetAlarmData(ref LLDevice.AlarmData data)
        { }

        /// <summary>
        /// Gathers length units, averaging count and the three level offsets and deltas from the
        /// boxes. Which box feeds which level slot depends on the Configuration flags.
        /// </summary>
        public void GetLevelData(ref LLDevice.LevelData data)
        {
            LLDevice.LevelData copy = data;
            this.Dispatcher.Invoke(new Action<LLDevice.LevelData>((d) =>
            {
                uint value = 0;
                // Mode is forced to 0 on every call, whatever the caller passed in.
                copy.Mode = 0;
                if (uint.TryParse(this.LenUnitsValue.Text, out value))
                {
                    copy.Units = value;
                }
                if (uint.TryParse(this.NumAveragesValue.Text, out value))
                {
                    copy.Averages = value;
                }

                // The offset readers also set bits in WriteOffsets, so after this step the caller
                // can tell which of the three slots had parsable text.
                GetOffset0(ref copy);
                GetOffset1(ref copy);
                GetOffset2(ref copy);

                // Delta readers fill Level1Delta to Level3Delta the same way but set no bits.
                GetDelta0(ref copy);
                GetDelta1(ref copy);
                GetDelta2(ref copy);
            }), copy);
            data = copy;
        }

        public void GetPositionData(ref LLDevice.PositionData data)
        {
        }

        /// <summary>
        /// Reads the signal-processing boxes into data. Gradient is parsed as float and the rest as
        /// uint, so a negative or fractional entry in those boxes fails to parse and leaves the
        /// caller's field unchanged.
        /// </summary>
        public void GetSignalData(ref LLDevice.SignalData data)
        {
            LLDevice.SignalData copy = data;
            this.Dispatcher.Invoke(new Action<LLDevice.SignalData>((d) =>
            {
                uint value = 0;
                float fvalue = 0;
                if (float.TryParse(this.GradientValue.Text, out fvalue))
                {
                    copy.Gradient = fvalue;
                }
                if (uint.TryParse(this.GainValue.Text, out value))
                {
                    copy.Gain = value;
                }

                if (uint.TryParse(this.MinTriggerValue.Text, out value))
                {
                    copy.MinTrigger = value;
                }

                if (uint.TryParse(this.SARABlankingValue.Text, out value))
                {
                    copy.SaraBlanking = value;
                }

                if (uint.TryParse(this.MagnetBlankingValue.Text, out value))
                {
                    copy.MagnetBlanking = value;
                }

                if (uint.TryParse(this.TrigPercentValue.Text, out value))
                {
                    copy.TriggerPercent = value;
                }

                if (uint.TryParse(this.ThreshDeltaValue.Text, out value))
                {
                    copy.ThresholdDelta = value;
                }
            }), copy);
            data = copy;
        }

        public void GetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        /// <summary>
        /// Reads the temperature-sensor settings: units, sensor count, averaging count and the
        /// position, slope and intercept for each of the sixteen rows. Rows hidden by
        /// InitializeControls are still read, since only the text is checked.
        /// </summary>
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
            LLDevice.TempSettingsData copy = data;
            this.Dispatcher.Invoke(new Action<LLDevice.TempSettingsData>((d) =>
            {
                uint value = 0;
                float fvalue = 0;
                if (uint.TryParse(this.TempUnitsValue.Text, out value))
                {
                    copy.Units = value;
                }
                if (uint.TryParse(this.NumSensorsValue.Text, out value))
                {
                    copy.Number = value;
                }
                if (uint.TryParse(this.NumAvgsValue.Text, out value))
                {
                    copy.NumberAverages = value;
                }

                // Array index n feeds field n+1: PositionValues[0] feeds Position1 and
                // PositionValues[15] feeds Position16. The slope and intercept blocks below follow
                // the same pattern.
                if (float.TryParse(this.PositionValues[0].Text, out fvalue))
                {
                    copy.Position1 = fvalue;
                }
                if (float.TryParse(this.PositionValues[1].Text, out fvalue))
                {
                    copy.Position2 = fvalue;
                }
                if (float.TryParse(this.PositionValues[2].Text, out fvalue))
                {
                    copy.Position3 = fvalue;
                }
                if (float.TryParse(this.PositionValues[3].Text, out fvalue))
                {
                    copy.Position4 = fvalue;
                }
                if (float.TryParse(this.PositionValues[4].Text, out fvalue))
                {
                    copy.Position5 = fvalue;
                }
                if (float.TryParse(this.PositionValues[5].Text, out fvalue))
                {
                    copy.Position6 = fvalue;
                }
                if (float.TryParse(this.PositionValues[6].Text, out fvalue))
                {
                    copy.Position7 = fvalue;
                }
                if (float.TryParse(this.PositionValues[7].Text, out fvalue))
                {
                    copy.Position8 = fvalue;
                }
                if (float.TryParse(this.PositionValues[8].Text, out fvalue))
                {
                    copy.Position9 = fvalue;
                }
                if (float.TryParse(this.PositionValues[9].Text, out fvalue))
                {
                    copy.Position10 = fvalue;
                }
                if (float.TryParse(this.PositionValues[10].Text, out fvalue))
                {
                    copy.Position11 = fvalue;
                }
                if (float.TryParse(this.PositionValues[11].Text, out fvalue))
                {
                    copy.Position12 = fvalue;
                }
                if (float.TryParse(this.PositionValues[12].Text, out fvalue))
                {
                    copy.Position13 = fvalue;
                }
                if (float.TryParse(this.PositionValues[13].Text, out fvalue))
                {
                    copy.Position14 = fvalue;
                }
                if (float.TryParse(this.PositionValues[14].Text, out fvalue))
                {
                    copy.Position15 = fvalue;
                }
                if (float.TryParse(this.PositionValues[15].Text, out fvalue))
                {
                    copy.Position16 = fvalue;
                }

                if (float.TryParse(this.SlopeValues[0].Text, out fvalue))
                {
                    copy.Slope1 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[1].Text, out fvalue))
                {
                    copy.Slope2 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[2].Text, out fvalue))
                {
                    copy.Slope3 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[3].Text, out fvalue))
                {
                    copy.Slope4 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[4].Text, out fvalue))
                {
                    copy.Slope5 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[5].Text, out fvalue))
                {
                    copy.Slope6 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[6].Text, out fvalue))
                {
                    copy.Slope7 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[7].Text, out fvalue))
                {
                    copy.Slope8 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[8].Text, out fvalue))
                {
                    copy.Slope9 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[9].Text, out fvalue))
                {
                    copy.Slope10 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[10].Text, out fvalue))
                {
                    copy.Slope11 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[11].Text, out fvalue))
                {
                    copy.Slope12 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[12].Text, out fvalue))
                {
                    copy.Slope13 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[13].Text, out fvalue))
                {
                    copy.Slope14 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[14].Text, out fvalue))
                {
                    copy.Slope15 = fvalue;
                }
                if (float.TryParse(this.SlopeValues[15].Text, out fvalue))
                {
                    copy.Slope16 = fvalue;
                }

                if (float.TryParse(this.InterceptValues[0].Text, out fvalue))
                {
                    copy.Intercept1 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[1].Text, out fvalue))
                {
                    copy.Intercept2 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[2].Text, out fvalue))
                {
                    copy.Intercept3 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[3].Text, out fvalue))
                {
                    copy.Intercept4 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[4].Text, out fvalue))
                {
                    copy.Intercept5 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[5].Text, out fvalue))
                {
                    copy.Intercept6 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[6].Text, out fvalue))
                {
                    copy.Intercept7 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[7].Text, out fvalue))
                {
                    copy.Intercept8 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[8].Text, out fvalue))
                {
                    copy.Intercept9 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[9].Text, out fvalue))
                {
                    copy.Intercept10 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[10].Text, out fvalue))
                {
                    copy.Intercept11 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[11].Text, out fvalue))
                {
                    copy.Intercept12 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[12].Text, out fvalue))
                {
                    copy.Intercept13 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[13].Text, out fvalue))
                {
                    copy.Intercept14 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[14].Text, out fvalue))
                {
                    copy.Intercept15 = fvalue;
                }
                if (float.TryParse(this.InterceptValues[15].Text, out fvalue))
                {
                    copy.Intercept16 = fvalue;
                }
            }), copy);
            data = copy;
        }

        /// <summary>
        /// Reads the volume configuration. The unit and correction-method codes are parsed as uint
        /// and the physical quantities as float; any box that fails to parse leaves its field as
        /// passed in.
        /// </summary>
        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
            LLDevice.VolumeConfigData copy = data;
            this.Dispatcher.Invoke(new Action<LLDevice.VolumeConfigData>((d) =>
            {
                uint value = 0;
                float flvalue = 0;
                if (uint.TryParse(this.DensityUnitsValue.Text, out value))
                {
                    copy.DensityUnits = value;
                }
                if (uint.TryParse(this.VolumeUnitsValue.Text, out value))
                {
                    copy.VolumeUnits = value;
                }
                if (uint.TryParse(this.MassUnitsValue.Text, out value))
                {
                    copy.MassUnits = value;
                }
                if (uint.TryParse(this.TempCorrectionMethodValue.Text, out value))
                {
                    copy.CorrectMethod = value;
                }
                if (float.TryParse(this.APIGravityValue.Text, out flvalue))
                {
                    copy.APIGravity = flvalue;
                }
                if (float.TryParse(this.TECValue.Text, out flvalue))
                {
                    copy.TEC = flvalue;
                }
                if (float.TryParse(this.ReferenceTempValue.Text, out flvalue))
                {
                    copy.ReferenceTemp = flvalue;
                }
                if (float.TryParse(this.DensityValue.Text, out flvalue))
                {
                    copy.Density = flvalue;
                }
                if (float.TryParse(this.SphereRadiusValue.Text, out flvalue))
                {
                    copy.SphereRadius = flvalue;
                }
                if (float.TryParse(this.SphereOffsetValue.Text, out flvalue))
                {
                    copy.SphereOffset = flvalue;
                }
                if (float.TryParse(this.WorkingCapValue.Text, out flvalue))
                {
                    copy.WorkingCapacity = flvalue;
                }
            }), copy);
            data = copy;
        }

        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void GetVolumeData(ref LLDevice.VolumeData data)
        {
        }
        #endregion Methods

        #region LLDevice.ICallback Methods
        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        public void SetFaultData(ref LLDevice.FaultData data)
        { }

        public void SetPositionData(ref LLDevice.PositionData data)
        {
        }

        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void SetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        public void SetAlarmData(ref LLDevice.AlarmData data)
        { }

        /// <summary>
        /// Receives the device configuration. The flags and the address are applied at once on the
        /// calling thread, and the displayed text is queued for the UI thread.
        /// </summary>
        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // Replaced before any box update is queued, so later Handle/Get offset calls see the
            // new flags even while earlier dispatcher work is still pending.
            this.Configuration = new Library.Enumeration.DeviceConfiguration(data.Configuration);
            // Also stores the address used by ReadButton_Click and shows it in DevAddressValue.
            InitializeAddress((int)data.Address);
            LLDevice.ConfigurationData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.ConfigurationData>((d) =>
            {
                SetTextValue(copy.Configuration.ToString(), ConfigurationValue);
                // The serial number is shown as the text that ConfigurationData's ToString
                // produces. GetConfigurationData hands that text back through ToArray.
                SetTextValue(copy.ToString(), SerialNumberValue);
                SetTextValue(copy.Baud.ToString(), CommSetupValue);
            }), copy);
        }

        /// <summary>
        /// Shows the signal settings. The work is queued with BeginInvoke, so the method returns
        /// before the boxes change, and each SetTextValue call queues one more step.
        /// </summary>
        public void SetSignalData(ref LLDevice.SignalData data)
        {
            LLDevice.SignalData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.SignalData>((d) =>
            {
                SetTextValue(copy.Gradient.ToString(), GradientValue);
                SetTextValue(copy.Gain.ToString(), GainValue);
                SetTextValue(copy.SaraBlanking.ToString(), SARABlankingValue);
                SetTextValue(copy.MagnetBlanking.ToString(), MagnetBlankingValue);
                SetTextValue(copy.MinTrigger.ToString(), MinTriggerValue);
                SetTextValue(copy.TriggerPercent.ToString(), TrigPercentValue);
                SetTextValue(copy.ThresholdDelta.ToString(), ThreshDeltaValue);
            }), copy);
        }

        /// <summary>
        /// Shows level settings from the device. The three offsets and three deltas go to boxes
        /// chosen by the Configuration flags at the time the queued lambda runs, not when this
        /// method is called.
        /// </summary>
        public void SetLevelData(ref LLDevice.LevelData data)
        {
            LLDevice.LevelData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.LevelData>((d) =>
            {
                SetTextValue(copy.Units.ToString(), LenUnitsValue);
                // The Handle methods are called on the UI thread here, so reading Configuration
                // and the boxes inside them needs no further marshalling.
                HandleOffset0(ref copy);
                HandleOffset1(ref copy);
                HandleOffset2(ref copy);

                HandleDelta0(ref copy);
                HandleDelta1(ref copy);
                HandleDelta2(ref copy);

                SetTextValue(copy.Averages.ToString(), NumAveragesValue);
            }), copy);
        }

        /// <summary>
        /// Shows the temperature-sensor settings for all sixteen rows, whether or not a row is
        /// visible.
        /// </summary>
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
            LLDevice.TempSettingsData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.TempSettingsData>((d) =>
            {
                SetTextValue(copy.Units.ToString(), TempUnitsValue);
                SetTextValue(copy.Number.ToString(), NumSensorsValue);
                SetTextValue(copy.NumberAverages.ToString(), NumAvgsValue);

                // Slopes and intercepts use the N6 format, six decimals in the current culture
                // with group separators. float.TryParse in the Get methods accepts the same
                // culture and separators, so the text reads back.
                SetTextValue(copy.Intercept1.ToString("N6"), InterceptValues[0]);
                SetTextValue(copy.Slope1.ToString("N6"), SlopeValues[0]);
                // Positions use N1, so values are rounded for display: 12.34 shows as "12.3", and
                // a later GetTempSettingsData or export returns 12.3.
                SetTextValue(copy.Position1.ToString("N1"), PositionValues[0]);

                SetTextValue(copy.Intercept2.ToString("N6"), InterceptValues[1]);
                SetTextValue(copy.Slope2.ToString("N6"), SlopeValues[1]);
                SetTextValue(copy.Position2.ToString("N1"), PositionValues[1]);

                SetTextValue(copy.Intercept3.ToString("N6"), InterceptValues[2]);
                SetTextValue(copy.Slope3.ToString("N6"), SlopeValues[2]);
                SetTextValue(copy.Position3.ToString("N1"), PositionValues[2]);

                SetTextValue(copy.Intercept4.ToString("N6"), InterceptValues[3]);
                SetTextValue(copy.Slope4.ToString("N6"), SlopeValues[3]);
                SetTextValue(copy.Position4.ToString("N1"), PositionValues[3]);

                SetTextValue(copy.Intercept5.ToString("N6"), InterceptValues[4]);
                SetTextValue(copy.Slope5.ToString("N6"), SlopeValues[4]);
                SetTextValue(copy.Position5.ToString("N1"), PositionValues[4]);

                SetTextValue(copy.Intercept6.ToString("N6"), InterceptValues[5]);
                SetTextValue(copy.Slope6.ToString("N6"), SlopeValues[5]);
                SetTextValue(copy.Position6.ToString("N1"), PositionValues[5]);

                SetTextValue(copy.Intercept7.ToString("N6"), InterceptValues[6]);
                SetTextValue(copy.Slope7.ToString("N6"), SlopeValues[6]);
                SetTextValue(copy.Position7.ToString("N1"), PositionValues[6]);

                SetTextValue(copy.Intercept8.ToString("N6"), InterceptValues[7]);
                SetTextValue(copy.Slope8.ToString("N6"), SlopeValues[7]);
                SetTextValue(copy.Position8.ToString("N1"), PositionValues[7]);

                SetTextValue(copy.Intercept9.ToString("N6"), InterceptValues[8]);
                SetTextValue(copy.Slope9.ToString("N6"), SlopeValues[8]);
                SetTextValue(copy.Position9.ToString("N1"), PositionValues[8]);

                SetTextValue(copy.Intercept10.ToString("N6"), InterceptValues[9]);
                SetTextValue(copy.Slope10.ToString("N6"), SlopeValues[9]);
                SetTextValue(copy.Position10.ToString("N1"), PositionValues[9]);

                SetTextValue(copy.Intercept11.ToString("N6"), InterceptValues[10]);
                SetTextValue(copy.Slope11.ToString("N6"), SlopeValues[10]);
                SetTextValue(copy.Position11.ToString("N1"), PositionValues[10]);

                SetTextValue(copy.Intercept12.ToString("N6"), InterceptValues[11]);
                SetTextValue(copy.Slope12.ToString("N6"), SlopeValues[11]);
                SetTextValue(copy.Position12.ToString("N1"), PositionValues[11]);

                SetTextValue(copy.Intercept13.ToString("N6"), InterceptValues[12]);
                SetTextValue(copy.Slope13.ToString("N6"), SlopeValues[12]);
                SetTextValue(copy.Position13.ToString("N1"), PositionValues[12]);

                SetTextValue(copy.Intercept14.ToString("N6"), InterceptValues[13]);
                SetTextValue(copy.Slope14.ToString("N6"), SlopeValues[13]);
                SetTextValue(copy.Position14.ToString("N1"), PositionValues[13]);

                SetTextValue(copy.Intercept15.ToString("N6"), InterceptValues[14]);
                SetTextValue(copy.Slope15.ToString("N6"), SlopeValues[14]);
                SetTextValue(copy.Position15.ToString("N1"), PositionValues[14]);

                SetTextValue(copy.Intercept16.ToString("N6"), InterceptValues[15]);
                SetTextValue(copy.Slope16.ToString("N6"), SlopeValues[15]);
                SetTextValue(copy.Position16.ToString("N1"), PositionValues[15]);
            }), copy);
        }

        /// <summary>
        /// Shows the volume configuration using plain ToString, with no fixed number of decimals,
        /// unlike the N-formatted level and sensor values.
        /// </summary>
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
            LLDevice.VolumeConfigData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.VolumeConfigData>((d) =>
            {
                SetTextValue(copy.MassUnits.ToString(), MassUnitsValue);
                SetTextValue(copy.DensityUnits.ToString(), DensityUnitsValue);
                SetTextValue(copy.VolumeUnits.ToString(), VolumeUnitsValue);
                SetTextValue(copy.CorrectMethod.ToString(), TempCorrectionMethodValue);
                SetTextValue(copy.APIGravity.ToString(), APIGravityValue);
                SetTextValue(copy.TEC.ToString(), TECValue);
                SetTextValue(copy.ReferenceTemp.ToString(), ReferenceTempValue);
                SetTextValue(copy.Density.ToString(), DensityValue);
                SetTextValue(copy.SphereRadius.ToString(), SphereRadiusValue);
                SetTextValue(copy.SphereOffset.ToString(), SphereOffsetValue);
                SetTextValue(copy.WorkingCapacity.ToString(), WorkingCapValue);
            }), copy);
        }

        /// <summary>
        /// Shows zero, span and variable mapping. The mapping values are unsigned integers here,
        /// and GetCurrentConfigData reads them back through a float parse.
        /// </summary>
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
            LLDevice.CurrentConfigData copy = data;
            this.Dispatcher.BeginInvoke(new Action<LLDevice.CurrentConfigData>((d) =>
            {
                SetTextValue(copy.ProductZero.ToString(), ProductZeroValue);
                SetTextValue(copy.ProductSpan.ToString(), ProductSpanValue);
                SetTextValue(copy.InterfaceZero.ToString(), InterfaceZeroValue);
                SetTextValue(copy.InterfaceSpan.ToString(), InterfaceSpanValue);
                SetTextValue(copy.TemperatureZero.ToString(), TempZeroValue);
                SetTextValue(copy.TemperatureSpan.ToString(), TempSpanValue);
                SetTextValue(copy.PrimaryVariable.ToString(), PVMappingValue);
                SetTextValue(copy.TertiaryVariable.ToString(), TVMappingValue);
                SetTextValue(copy.SecondaryVariable.ToString(), SVMappingValue);
            }), copy);
        }
        #endregion ICallback Methods

        #region LevelOffsetHandlers
        /// <summary>
        /// Puts level slot 1 into the box chosen by the configuration flags. The mapping shared by
        /// all six Handle and Get methods is: roof and product on gives slot 1 roof, 2 product, 3
        /// interface; roof only gives 1 roof, 2 interface, 3 product; product only gives 1 product,
        /// 2 interface, 3 roof; neither gives 1 interface, 2 roof, 3 product. Each Get method must
        /// use the same row as its Handle counterpart, or a value read from the device would be
        /// written back to a different slot.
        /// </summary>
        public void HandleOffset0(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                RoofOffsetValue.Text = data.Level1Offset.ToString("N3");
                SetTextValue(data.Level1Offset.ToString("N3"), RoofOffsetValue);
            }
            else if (Configuration.ProductEnabled)
            {
                ProductOffsetValue.Text = data.Level1Offset.ToString("N3");
                SetTextValue(data.Level1Offset.ToString("N3"), ProductOffsetValue);
            }
            else
            {
                InterfaceOffsetValue.Text = data.Level1Offset.ToString("N3");
                SetTextValue(data.Level1Offset.ToString("N3"), InterfaceOffsetValue);
            }
        }

        /// <summary>
        /// Slot 2 offset: it goes to the product box only when both roof and product are enabled,
        /// otherwise to the interface box, or to the roof box when neither flag is set. For
        /// example, roof on and product off sends Level2Offset to InterfaceOffsetValue.
        /// </summary>
        public void HandleOffset1(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level2Offset.ToString("N3"), ProductOffsetValue);
                }
                else
                {
                    SetTextValue(data.Level2Offset.ToString("N3"), InterfaceOffsetValue);
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level2Offset.ToString("N3"), InterfaceOffsetValue);
                }
                else
                {
                    SetTextValue(data.Level2Offset.ToString("N3"), RoofOffsetValue);
                }
            }
        }

        /// <summary>
        /// Slot 3 offset: interface when both flags are set, roof when only product is set, and
        /// product in the other two cases.
        /// </summary>
        public void HandleOffset2(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level3Offset.ToString("N3"), InterfaceOffsetValue);
                }
                else
                {
                    SetTextValue(data.Level3Offset.ToString("N3"), ProductOffsetValue);
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level3Offset.ToString("N3"), RoofOffsetValue);
                }
                else
                {
                    SetTextValue(data.Level3Offset.ToString("N3"), ProductOffsetValue);
                }
            }
        }

        /// <summary>
        /// Slot 1 delta, following the same roof, then product, then interface precedence as
        /// HandleOffset0.
        /// </summary>
        public void HandleDelta0(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                SetTextValue(data.Level1Delta.ToString("N3"), RoofDeltaValue);
            }
            else if (Configuration.ProductEnabled)
            {
                SetTextValue(data.Level1Delta.ToString("N3"), ProductDeltaValue);
            }
            else
            {
                SetTextValue(data.Level1Delta.ToString("N3"), InterfaceDeltaValue);
            }
        }

        /// <summary>
        /// Slot 2 delta, using the same flag table as HandleOffset1 so that each delta lands in the
        /// row of its offset.
        /// </summary>
        public void HandleDelta1(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level2Delta.ToString("N3"), ProductDeltaValue);
                }
                else
                {
                    SetTextValue(data.Level2Delta.ToString("N3"), InterfaceDeltaValue);
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level2Delta.ToString("N3"), InterfaceDeltaValue);
                }
                else
                {
                    SetTextValue(data.Level2Delta.ToString("N3"), RoofDeltaValue);
                }
            }
        }

        /// <summary>
        /// Slot 3 delta, mirroring HandleOffset2.
        /// </summary>
        public void HandleDelta2(ref LLDevice.LevelData data)
        {
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level3Delta.ToString("N3"), InterfaceDeltaValue);
                }
                else
                {
                    SetTextValue(data.Level3Delta.ToString("N3"), ProductDeltaValue);
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    SetTextValue(data.Level3Delta.ToString("N3"), RoofDeltaValue);
                }
                else
                {
                    SetTextValue(data.Level3Delta.ToString("N3"), ProductDeltaValue);
                }
            }
        }

        /// <summary>
        /// Reverse of HandleOffset0: reads the box that slot 1 was shown in and, if its text
        /// parses, stores it in Level1Offset. Empty or non-numeric text leaves the slot and its
        /// write bit untouched.
        /// </summary>
        public void GetOffset0(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            // LP/LPP
            if (Configuration.RoofEnabled)
            {
                if (float.TryParse(RoofOffsetValue.Text, out fvalue))
                {
                    data.Level1Offset = fvalue;
                    // Bit 0x01 flags slot 1 for writing. The bits are ORed into whatever
                    // WriteOffsets already held, so they are never cleared here. With all three
                    // slots parsable the three methods together add 0x07.
                    data.WriteOffsets |= 0x01;
                }
            }
            else if (Configuration.ProductEnabled)
            {
                if (float.TryParse(ProductOffsetValue.Text, out fvalue))
                {
                    data.Level1Offset = fvalue;
                    data.WriteOffsets |= 0x01;
                }
            }
            else
            {
                if (float.TryParse(InterfaceOffsetValue.Text, out fvalue))
                {
                    data.Level1Offset = fvalue;
                    data.WriteOffsets |= 0x01;
                }
            }
        }

        /// <summary>
        /// Reverse of HandleOffset1. On success it stores Level2Offset and ORs 0x02 into
        /// WriteOffsets.
        /// </summary>
        public void GetOffset1(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(ProductOffsetValue.Text, out fvalue))
                    {
                        data.Level2Offset = fvalue;
                        data.WriteOffsets |= 0x02;
                    }
                }
                else
                {
                    if (float.TryParse(InterfaceOffsetValue.Text, out fvalue))
                    {
                        data.Level2Offset = fvalue;
                        data.WriteOffsets |= 0x02;
                    }
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(InterfaceOffsetValue.Text, out fvalue))
                    {
                        data.Level2Offset = fvalue;
                        data.WriteOffsets |= 0x02;
                    }
                }
                else
                {
                    if (float.TryParse(RoofOffsetValue.Text, out fvalue))
                    {
                        data.Level2Offset = fvalue;
                        data.WriteOffsets |= 0x02;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of HandleOffset2. On success it stores Level3Offset and ORs 0x04 into
        /// WriteOffsets.
        /// </summary>
        public void GetOffset2(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(InterfaceOffsetValue.Text, out fvalue))
                    {
                        data.Level3Offset = fvalue;
                        data.WriteOffsets |= 0x04;
                    }
                }
                else
                {
                    if (float.TryParse(ProductOffsetValue.Text, out fvalue))
                    {
                        data.Level3Offset = fvalue;
                        data.WriteOffsets |= 0x04;
                    }
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(RoofOffsetValue.Text, out fvalue))
                    {
                        data.Level3Offset = fvalue;
                        data.WriteOffsets |= 0x04;
                    }
                }
                else
                {
                    if (float.TryParse(ProductOffsetValue.Text, out fvalue))
                    {
                        data.Level3Offset = fvalue;
                        data.WriteOffsets |= 0x04;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of HandleDelta0. Unlike the offset readers, the delta readers only copy the
        /// value and set no WriteOffsets bit.
        /// </summary>
        public void GetDelta0(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            if (Configuration.RoofEnabled)
            {
                if (float.TryParse(RoofDeltaValue.Text, out fvalue))
                {
                    data.Level1Delta = fvalue;
                }
            }
            else if (Configuration.ProductEnabled)
            {
                if (float.TryParse(ProductDeltaValue.Text, out fvalue))
                {
                    data.Level1Delta = fvalue;
                }
            }
            else
            {
                if (float.TryParse(InterfaceDeltaValue.Text, out fvalue))
                {
                    data.Level1Delta = fvalue;
                }
            }
        }

        /// <summary>
        /// Reverse of HandleDelta1, using the same flag table for slot 2.
        /// </summary>
        public void GetDelta1(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(ProductDeltaValue.Text, out fvalue))
                    {
                        data.Level2Delta = fvalue;
                    }
                }
                else
                {
                    if (float.TryParse(InterfaceDeltaValue.Text, out fvalue))
                    {
                        data.Level2Delta = fvalue;
                    }
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(InterfaceDeltaValue.Text, out fvalue))
                    {
                        data.Level2Delta = fvalue;
                    }
                }
                else
                {
                    if (float.TryParse(RoofDeltaValue.Text, out fvalue))
                    {
                        data.Level2Delta = fvalue;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of HandleDelta2, using the same flag table for slot 3.
        /// </summary>
        public void GetDelta2(ref LLDevice.LevelData data)
        {
            float fvalue = 0.0f;
            if (Configuration.RoofEnabled)
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(InterfaceDeltaValue.Text, out fvalue))
                    {
                        data.Level3Delta = fvalue;
                    }
                }
                else
                {
                    if (float.TryParse(ProductDeltaValue.Text, out fvalue))
                    {
                        data.Level3Delta = fvalue;
                    }
                }
            }
            else
            {
                if (Configuration.ProductEnabled)
                {
                    if (float.TryParse(RoofDeltaValue.Text, out fvalue))
                    {
                        data.Level3Delta = fvalue;
                    }
                }
                else
                {
                    if (float.TryParse(ProductDeltaValue.Text, out fvalue))
                    {
                        data.Level3Delta = fvalue;
                    }
                }
            }
        }
        #endregion LevelOffsetHandlers

        #region Method Handlers
        /// <summary>
        /// Export runs on a worker thread so that its wait dialog does not run on the UI thread.
        /// </summary>
        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            PerformExport();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            // The boxes are disabled before the import request, so any box the import does not
            // refill stays disabled and keeps a later export from going ahead.
            InvalidateSettings();
            Controller.RequestImport();
        }

        /// <summary>
        /// Sends a write request with no invalidation. The boxes keep their current text and
        /// enabled state.
        /// </summary>
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            Controller.RequestWriteAllSettings();
        }

        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabling every value box first means IsDataLoaded reports false until each visible
            // box has been refilled through SetTextValue.
            InvalidateSettings();
            // DevAddressValue is not disabled by InvalidateSettings. It is refreshed here from the
            // stored address, which also keeps it enabled.
            SetTextValue(address.ToString(), this.DevAddressValue);
            IsChangePending = false;
            // The request is sent only after the boxes are marked stale, so values that come back
            // re-enable the right boxes.
            Controller.RequestReadAllSettings();
        }
        #endregion Methods

        /// <summary>
        /// Binds the sixteen numbered XAML boxes of each kind into arrays so loops can address
        /// sensor n at index n−1. The order in each initializer is what makes that indexing hold.
        /// </summary>
        private void InitializeArrays()
        {
            PositionKeys = new TextBox[] { this.Sensor1PositionKey, this.Sensor2PositionKey, this.Sensor3PositionKey, this.Sensor4PositionKey,
            this.Sensor5PositionKey, this.Sensor6PositionKey, this.Sensor7PositionKey, this.Sensor8PositionKey, this.Sensor9PositionKey,
            this.Sensor10PositionKey, this.Sensor11PositionKey, this.Sensor12PositionKey, this.Sensor13PositionKey, this.Sensor14PositionKey,
            this.Sensor15PositionKey, this.Sensor16PositionKey};

            SlopeKeys = new TextBox[] { this.Sensor1SlopeKey, this.Sensor2SlopeKey, this.Sensor3SlopeKey, this.Sensor4SlopeKey,
            this.Sensor5SlopeKey, this.Sensor6SlopeKey, this.Sensor7SlopeKey, this.Sensor8SlopeKey, this.Sensor9SlopeKey,
            this.Sensor10SlopeKey, this.Sensor11SlopeKey, this.Sensor12SlopeKey, this.Sensor13SlopeKey, this.Sensor14SlopeKey,
            this.Sensor15SlopeKey, this.Sensor16SlopeKey};

            InterceptKeys = new TextBox[] { this.Sensor1InterceptKey, this.Sensor2InterceptKey, this.Sensor3InterceptKey, this.Sensor4InterceptKey,
            this.Sensor5InterceptKey, this.Sensor6InterceptKey, this.Sensor7InterceptKey, this.Sensor8InterceptKey, this.Sensor9InterceptKey,
            this.Sensor10InterceptKey, this.Sensor11InterceptKey, this.Sensor12InterceptKey, this.Sensor13InterceptKey, this.Sensor14InterceptKey,
            this.Sensor15InterceptKey, this.Sensor16InterceptKey};

            PositionValues = new TextBox[] { this.Sensor1PositionValue, this.Sensor2PositionValue, this.Sensor3PositionValue, this.Sensor4PositionValue,
            this.Sensor5PositionValue, this.Sensor6PositionValue, this.Sensor7PositionValue, this.Sensor8PositionValue, this.Sensor9PositionValue,
            this.Sensor10PositionValue, this.Sensor11PositionValue, this.Sensor12PositionValue, this.Sensor13PositionValue, this.Sensor14PositionValue,
            this.Sensor15PositionValue, this.Sensor16PositionValue};

            SlopeValues = new TextBox[] { this.Sensor1SlopeValue, this.Sensor2SlopeValue, this.Sensor3SlopeValue, this.Sensor4SlopeValue,
            this.Sensor5SlopeValue, this.Sensor6SlopeValue, this.Sensor7SlopeValue, this.Sensor8SlopeValue, this.Sensor9SlopeValue,
            this.Sensor10SlopeValue, this.Sensor11SlopeValue, this.Sensor12SlopeValue, this.Sensor13SlopeValue, this.Sensor14SlopeValue,
            this.Sensor15SlopeValue, this.Sensor16SlopeValue};

            InterceptValues = new TextBox[] { this.Sensor1InterceptValue, this.Sensor2InterceptValue, this.Sensor3InterceptValue, this.Sensor4InterceptValue,
            this.Sensor5InterceptValue, this.Sensor6InterceptValue, this.Sensor7InterceptValue, this.Sensor8InterceptValue, this.Sensor9InterceptValue,
            this.Sensor10InterceptValue, this.Sensor11InterceptValue, this.Sensor12InterceptValue, this.Sensor13InterceptValue, this.Sensor14InterceptValue,
            this.Sensor15InterceptValue, this.Sensor16InterceptValue};
        }

        private void InitializeTempsForDDA()
        {
            if (Protocol.Enumerations.ProtocolType.DDA == Type || Protocol.Enumerations.ProtocolType.USTD == Type)
            { // DDA - Enable as needed
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (i < NumSensors)
                        {
                            this.PositionKeys[i].Visibility = Visibility.Visible;
                            this.SlopeKeys[i].Visibility = Visibility.Visible;
                            this.InterceptKeys[i].Visibility = Visibility.Visible;

                            this.PositionValues[i].Visibility = Visibility.Visible;
                            this.SlopeValues[i].Visibility = Visibility.Visible;
                            this.InterceptValues[i].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.PositionKeys[i].Visibility = Visibility.Hidden;
                            this.SlopeKeys[i].Visibility = Visibility.Hidden;
                            this.InterceptKeys[i].Visibility = Visibility.Hidden;

                            this.PositionValues[i].Visibility = Visibility.Hidden;
                            this.SlopeValues[i].Visibility = Visibility.Hidden;
                            this.InterceptValues[i].Visibility = Visibility.Hidden;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Starts a background thread that checks on the UI thread whether all visible data has
        /// arrived. If it has, the thread builds the backup list and passes it to
        /// Controller.RequestExport; if not, it shows an OK-only message.
        /// </summary>
        private void PerformExport()
        {
            // Each call creates a new thread and overwrites the field, so two quick clicks can run
            // two exports at once.
            thread = new Thread(new ThreadStart(() =>
            {
                // IsDataLoaded reads TextBox properties, so it must run on the UI thread. Invoke
                // waits for it, so IsLoaded is current on the next line.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    IsDataLoaded();
                }));
                // IsLoaded is read on the worker thread, after the synchronous Invoke has written
                // it.
                if (IsLoaded)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // SaveDeviceSettings also reads the boxes, so the list is built and handed
                        // to RequestExport inside the UI-thread Invoke.
                        Controller.RequestExport(SaveDeviceSettings());
                    }));
                }
                else
                {
                    // This branch stays on the worker thread: it shows the message, waits through
                    // DialogWait and then hides the dialog, all outside the UI thread.
                    Controller.ShowDialog("Please wait for read to complete.", ModalDlgContent.OkOnly);
                    Controller.DialogWait();
                    Controller.HideDialog();
                }
            }));
            // A background thread does not keep the process alive when the application closes.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Sets IsLoaded to true only if every value box passes IsControlReady, meaning none is
        /// both visible and disabled. Hidden boxes never block the result, so the protocol set up
        /// by InitializeControls decides which fields must have arrived.
        /// </summary>
        private void IsDataLoaded()
        {
            // Starts true and can only be cleared. All boxes are checked even after one fails; the
            // answer is the same either way.
            bool loaded = true;
            if(!IsControlReady(this.SerialNumberValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.CommSetupValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ConfigurationValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.DevAddressValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.GradientValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.GainValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.MinTriggerValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.SARABlankingValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.MagnetBlankingValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TrigPercentValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ThreshDeltaValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.LenUnitsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ProductOffsetValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.InterfaceOffsetValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.RoofOffsetValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ProductDeltaValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.InterfaceDeltaValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.RoofDeltaValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.NumAveragesValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TempUnitsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.NumSensorsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.NumAvgsValue))
            {
                loaded = false;
            }
            // All sixteen rows of positions, slopes and intercepts are checked. A row that was
            // hidden passes automatically, while a visible row stays not-ready until its value
            // arrives.
            for (int i = 0; i < PositionValues.Length; i++)
            {
                if (!IsControlReady(this.PositionValues[i]))
                {
                    loaded = false;
                }
            }
            for (int i = 0; i < SlopeValues.Length; i++)
            {
                if (!IsControlReady(this.SlopeValues[i]))
                {
                    loaded = false;
                }
            }
            for (int i = 0; i < InterceptValues.Length; i++)
            {
                if (!IsControlReady(this.InterceptValues[i]))
                {
                    loaded = false;
                }
            }

            if (!IsControlReady(this.DensityUnitsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.VolumeUnitsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.MassUnitsValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TempCorrectionMethodValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.APIGravityValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TECValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ReferenceTempValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.DensityValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.SphereRadiusValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.SphereOffsetValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.WorkingCapValue))
            {
                loaded = false;
            }

            if (!IsControlReady(this.PVMappingValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.SVMappingValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TVMappingValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ProductZeroValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.ProductSpanValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.InterfaceZeroValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.InterfaceSpanValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TempZeroValue))
            {
                loaded = false;
            }
            if (!IsControlReady(this.TempSpanValue))
            {
                loaded = false;
            }

            // Published once at the end, so IsLoaded never reflects a partly finished check.
            IsLoaded = loaded;
        }

        /// <summary>
        /// True only for a box that is both visible and enabled. SaveDeviceSettings uses it to
        /// leave out fields hidden for the protocol and fields whose value never arrived.
        /// </summary>
        private bool IsControlActive(System.Windows.Controls.TextBox box)
        {
            bool enabled = false;

            if ( (Visibility.Visible == box.Visibility) && (true == box.IsEnabled))
            {
                enabled = true;
            }
            return enabled;
        }

        /// <summary>
        /// Returns false only for a box that is visible and disabled, i.e. shown but still waiting
        /// for a value. For example, Hidden and disabled gives true, Visible and enabled gives
        /// true, and Visible and disabled gives false.
        /// </summary>
        private bool IsControlReady(System.Windows.Controls.TextBox box)
        {
            bool ready = true;
            if ((Visibility.Visible == box.Visibility) && (false == box.IsEnabled))
            {
                ready = false;
            }
            return ready;
        }

        /// <summary>
        /// Queues a box update on the dispatcher and returns at once. It works from any thread, and
        /// calls made on the UI thread are delayed until the current dispatcher work finishes.
        /// </summary>
        private void SetTextValue(string text, System.Windows.Controls.TextBox box)
        {
            float result = 0.0f;
            float.TryParse(text, out result);
            // BeginInvoke runs queued items in order, so several calls for the same box leave the
            // last text showing.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                box.Text = text;
                // Enabling the box is what marks the field as received for IsControlReady and
                // IsControlActive. Any text, even an empty string, counts.
                box.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Writes one backup item's raw text into the matching box through SetTextValue, which also
        /// enables it. The text is not parsed here; a value that does not parse only fails later,
        /// when a Get method leaves that field unchanged.
        /// </summary>
        private void RestorDeviceSetting(RestoreItem item)
        {
            // The switch has no default branch, so an item with a key not listed here is ignored
            // and its box stays as it was.
            switch (item.Key)
            {
                case BackupKeys.STEP_COMM_SETUP:
                    SetTextValue(item.Value, CommSetupValue);
                    break;
                case BackupKeys.STEP_SERIAL_NUMBER:
                    SetTextValue(item.Value, SerialNumberValue);
                    break;
                case BackupKeys.STEP_CONFIGURATION:
                    SetTextValue(item.Value, ConfigurationValue);
                    break;
                case BackupKeys.STEP_DEV_ADDRESS:
                    SetTextValue(item.Value, DevAddressValue);
                    break;
                case BackupKeys.STEP_GRADIENT:
                    SetTextValue(item.Value, GradientValue);
                    break;
                case BackupKeys.STEP_GAIN:
                    SetTextValue(item.Value, GainValue);
                    break;
                case BackupKeys.STEP_MIN_TRIG_LEVEL:
                    SetTextValue(item.Value, MinTriggerValue);
                    break;
                case BackupKeys.STEP_SARA_BLANKING:
                    SetTextValue(item.Value, SARABlankingValue);
                    break;
                case BackupKeys.STEP_MAGNET_BLANKING:
                    SetTextValue(item.Value, MagnetBlankingValue);
                    break;
                case BackupKeys.STEP_TRIG_PERCENT:
                    SetTextValue(item.Value, TrigPercentValue);
                    break;
                case BackupKeys.STEP_THRESH_DELTA:
                    SetTextValue(item.Value, ThreshDeltaValue);
                    break;
                case BackupKeys.STEP_LENGTH_UNITS:
                    SetTextValue(item.Value, LenUnitsValue);
                    break;
                // STEP_TANK_OFFSET restores ProductOffsetValue, the same key that
                // SaveDeviceSettings writes for that box.
                case BackupKeys.STEP_TANK_OFFSET:
                    SetTextValue(item.Value, ProductOffsetValue);
                    break;
                case BackupKeys.STEP_INTERFACE_OFFSET:
                    SetTextValue(item.Value, InterfaceOffsetValue);
                    break;
                case BackupKeys.STEP_ROOF_OFFSET:
                    SetTextValue(item.Value, RoofOffsetValue);
                    break;
                case BackupKeys.STEP_TEMP_UNITS:
                    SetTextValue(item.Value, TempUnitsValue);
                    break;
                case BackupKeys.STEP_DT_COUNT:
                    SetTextValue(item.Value, NumSensorsValue);
                    break;
                case BackupKeys.STEP_NUM_TEMP_AVGS:
                    SetTextValue(item.Value, NumAvgsValue);
                    break;
                case BackupKeys.STEP_DT_POS1:
                    SetTextValue(item.Value, Sensor1PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS2:
                    SetTextValue(item.Value, Sensor2PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS3:
                    SetTextValue(item.Value, Sensor3PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS4:
                    SetTextValue(item.Value, Sensor4PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS5:
                    SetTextValue(item.Value, Sensor5PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS6:
                    SetTextValue(item.Value, Sensor6PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS7:
                    SetTextValue(item.Value, Sensor7PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS8:
                    SetTextValue(item.Value, Sensor8PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS9:
                    SetTextValue(item.Value, Sensor9PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS10:
                    SetTextValue(item.Value, Sensor10PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS11:
                    SetTextValue(item.Value, Sensor11PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS12:
                    SetTextValue(item.Value, Sensor12PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS13:
                    SetTextValue(item.Value, Sensor13PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS14:
                    SetTextValue(item.Value, Sensor14PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS15:
                    SetTextValue(item.Value, Sensor15PositionValue);
                    break;
                case BackupKeys.STEP_DT_POS16:
                    SetTextValue(item.Value, Sensor16PositionValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE1:
                    SetTextValue(item.Value, Sensor1SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE2:
                    SetTextValue(item.Value, Sensor2SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE3:
                    SetTextValue(item.Value, Sensor3SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE4:
                    SetTextValue(item.Value, Sensor4SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE5:
                    SetTextValue(item.Value, Sensor5SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE6:
                    SetTextValue(item.Value, Sensor6SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE7:
                    SetTextValue(item.Value, Sensor7SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE8:
                    SetTextValue(item.Value, Sensor8SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE9:
                    SetTextValue(item.Value, Sensor9SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE10:
                    SetTextValue(item.Value, Sensor10SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE11:
                    SetTextValue(item.Value, Sensor11SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE12:
                    SetTextValue(item.Value, Sensor12SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE13:
                    SetTextValue(item.Value, Sensor13SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE14:
                    SetTextValue(item.Value, Sensor14SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE15:
                    SetTextValue(item.Value, Sensor15SlopeValue);
                    break;
                case BackupKeys.STEP_DT_SLOPE16:
                    SetTextValue(item.Value, Sensor16SlopeValue);
                    break;
                case BackupKeys.STEP_DT_INT1:
                    SetTextValue(item.Value, Sensor1InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT2:
                    SetTextValue(item.Value, Sensor2InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT3:
                    SetTextValue(item.Value, Sensor3InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT4:
                    SetTextValue(item.Value, Sensor4InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT5:
                    SetTextValue(item.Value, Sensor5InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT6:
                    SetTextValue(item.Value, Sensor6InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT7:
                    SetTextValue(item.Value, Sensor7InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT8:
                    SetTextValue(item.Value, Sensor8InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT9:
                    SetTextValue(item.Value, Sensor9InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT10:
                    SetTextValue(item.Value, Sensor10InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT11:
                    SetTextValue(item.Value, Sensor11InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT12:
                    SetTextValue(item.Value, Sensor12InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT13:
                    SetTextValue(item.Value, Sensor13InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT14:
                    SetTextValue(item.Value, Sensor14InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT15:
                    SetTextValue(item.Value, Sensor15InterceptValue);
                    break;
                case BackupKeys.STEP_DT_INT16:
                    SetTextValue(item.Value, Sensor16InterceptValue);
                    break;
                case BackupKeys.STEP_DENSITY_UNITS:
                    SetTextValue(item.Value, DensityUnitsValue);
                    break;
                case BackupKeys.STEP_VOLUME_UNITS:
                    SetTextValue(item.Value, VolumeUnitsValue);
                    break;
                case BackupKeys.STEP_MASS_UNITS:
                    SetTextValue(item.Value, MassUnitsValue);
                    break;
                case BackupKeys.STEP_TEMP_COR_METHOD:
                    SetTextValue(item.Value, TempCorrectionMethodValue);
                    break;
                case BackupKeys.STEP_API_GRAVITY:
                    SetTextValue(item.Value, APIGravityValue);
                    break;
                case BackupKeys.STEP_TEC:
                    SetTextValue(item.Value, TECValue);
                    break;
                case BackupKeys.STEP_REF_TEMP:
                    SetTextValue(item.Value, ReferenceTempValue);
                    break;
                case BackupKeys.STEP_DENSITY:
                    SetTextValue(item.Value, DensityValue);
                    break;
                // TempCorrectionLocation fills the same box as STEP_TEMP_COR_METHOD, so when both
                // keys appear in one import the later item's value is the one left showing.
                case BackupKeys.TempCorrectionLocation:
                    SetTextValue(item.Value, TempCorrectionMethodValue);
                    break;
                case BackupKeys.STEP_SPHERE_RADIUS:
                    SetTextValue(item.Value, SphereRadiusValue);
                    break;
                case BackupKeys.STEP_SPHERE_OFFSET:
                    SetTextValue(item.Value, SphereOffsetValue);
                    break;
                case BackupKeys.STEP_WORKING_CAPACITY:
                    SetTextValue(item.Value, WorkingCapValue);
                    break;
                case BackupKeys.STEP_PV_MAPPING:
                    SetTextValue(item.Value, PVMappingValue);
                    break;
                case BackupKeys.STEP_SV_MAPPING:
                    SetTextValue(item.Value, SVMappingValue);
                    break;
                case BackupKeys.STEP_TV_MAPPING:
                    SetTextValue(item.Value, TVMappingValue);
                    break;
                case BackupKeys.STEP_PRODUCT_ZERO:
                    SetTextValue(item.Value, ProductZeroValue);
                    break;
                case BackupKeys.STEP_PRODUCT_SPAN:
                    SetTextValue(item.Value, ProductSpanValue);
                    break;
                case BackupKeys.STEP_INTERFACE_ZERO:
                    SetTextValue(item.Value, InterfaceZeroValue);
                    break;
                case BackupKeys.STEP_INTERFACE_SPAN:
                    SetTextValue(item.Value, InterfaceSpanValue);
                    break;
                case BackupKeys.STEP_TEMP_ZERO:
                    SetTextValue(item.Value, TempZeroValue);
                    break;
                case BackupKeys.STEP_TEMP_SPAN:
                    SetTextValue(item.Value, TempSpanValue);
                    break;
                case BackupKeys.STEP_PRODUCT_DELTA:
                    SetTextValue(item.Value, ProductDeltaValue);
                    break;
                case BackupKeys.STEP_INTERFACE_DELTA:
                    SetTextValue(item.Value, InterfaceDeltaValue);
                    break;
                case BackupKeys.STEP_ROOF_DELTA:
                    SetTextValue(item.Value, RoofDeltaValue);
                    break;
                case BackupKeys.STEP_NUM_AVERAGES:
                    SetTextValue(item.Value, NumAveragesValue);
                    break;
            }
        }

        /// <summary>
        /// Builds the backup as key/text pairs for every box that is visible and enabled, storing
        /// the box text exactly as shown. RestorDeviceSetting maps each key back to the same box. A
        /// field that is hidden or still disabled is simply missing from the list.
        /// </summary>
        private System.Collections.Generic.List<Library.RestoreItem> SaveDeviceSettings()
        {
            System.Collections.Generic.List<Library.RestoreItem> list = new System.Collections.Generic.List<Library.RestoreItem>();
            // Each field is added only if active. A box disabled by a read or import that has not
            // yet been refilled is therefore left out instead of being saved with stale text.
            if (IsControlActive(this.SerialNumberValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_SERIAL_NUMBER, SerialNumberValue.Text));
            }
            if (IsControlActive(this.CommSetupValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_COMM_SETUP, CommSetupValue.Text));
            }
            if (IsControlActive(this.ConfigurationValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_CONFIGURATION, ConfigurationValue.Text));
            }
            if (IsControlActive(this.DevAddressValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_DEV_ADDRESS, DevAddressValue.Text));
            }
            if (IsControlActive(this.GradientValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_GRADIENT, GradientValue.Text));
            }
            if (IsControlActive(this.GainValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_GAIN, GainValue.Text));
            }
            if (IsControlActive(this.MinTriggerValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_MIN_TRIG_LEVEL, MinTriggerValue.Text));
            }
            if (IsControlActive(this.SARABlankingValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_SARA_BLANKING, SARABlankingValue.Text));
            }
            if (IsControlActive(this.MagnetBlankingValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_MAGNET_BLANKING, MagnetBlankingValue.Text));
            }
            if (IsControlActive(this.TrigPercentValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TRIG_PERCENT, TrigPercentValue.Text));
            }
            if (IsControlActive(this.ThreshDeltaValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_THRESH_DELTA, ThreshDeltaValue.Text));
            }
            if (IsControlActive(this.LenUnitsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_LENGTH_UNITS, LenUnitsValue.Text));
            }
            if (IsControlActive(this.ProductOffsetValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TANK_OFFSET, ProductOffsetValue.Text));
            }
            if (IsControlActive(this.InterfaceOffsetValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_INTERFACE_OFFSET, InterfaceOffsetValue.Text));
            }
            if (IsControlActive(this.RoofOffsetValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_ROOF_OFFSET, RoofOffsetValue.Text));
            }
            if (IsControlActive(this.ProductDeltaValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_PRODUCT_DELTA, ProductDeltaValue.Text));
            }
            if (IsControlActive(this.InterfaceDeltaValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_INTERFACE_DELTA, InterfaceDeltaValue.Text));
            }
            if (IsControlActive(this.RoofDeltaValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_ROOF_DELTA, RoofDeltaValue.Text));
            }
            if (IsControlActive(this.NumAveragesValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_NUM_AVERAGES, NumAveragesValue.Text));
            }
            if (IsControlActive(this.TempUnitsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TEMP_UNITS, TempUnitsValue.Text));
            }
            if (IsControlActive(this.NumSensorsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_DT_COUNT, NumSensorsValue.Text));
            }
            if (IsControlActive(this.NumAvgsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_NUM_TEMP_AVGS, NumAvgsValue.Text));
            }
            // Sensor rows become keys by offsetting from a base key. Indexes 0–4 count from
            // STEP_DT_POS1 and 5–15 from STEP_DT_POS6, so each of those two runs must be
            // consecutive in BackupKeys. For example, i = 7 gives STEP_DT_POS6 + 2, which has to
            // be STEP_DT_POS8.
            for (int i = 0; i < PositionValues.Length; i++)
            {
                if (IsControlActive(PositionValues[i]))
                {
                    BackupKeys key;
                    if (i < 5)
                    {
                        key = BackupKeys.STEP_DT_POS1 + i;
                    }
                    else
                    {
                        key = BackupKeys.STEP_DT_POS6 + (i - 5);
                    }
                    list.Add(new Library.RestoreItem(key, PositionValues[i].Text));
                }
            }
            // Slopes use the same two-run offset, from STEP_DT_SLOPE1 for indexes 0–4 and
            // STEP_DT_SLOPE6 for 5–15. For example, i = 10 relies on STEP_DT_SLOPE6 + 5 being
            // STEP_DT_SLOPE11.
            for (int i = 0; i < SlopeValues.Length; i++)
            {
                if (IsControlActive(SlopeValues[i]))
                {
                    BackupKeys key;
                    if (i < 5)
                    {
                        key = BackupKeys.STEP_DT_SLOPE1 + i;
                    }
                    else
                    {
                        key = BackupKeys.STEP_DT_SLOPE6 + (i - 5);
                    }
                    list.Add(new Library.RestoreItem(key, SlopeValues[i].Text));
                }
            }
            // Intercepts follow the same rule, from STEP_DT_INT1 and STEP_DT_INT6, and depend on
            // the same ordering of keys in the enum.
            for (int i = 0; i < InterceptValues.Length; i++)
            {
                if (IsControlActive(InterceptValues[i]))
                {
                    BackupKeys key;
                    if (i < 5)
                    {
                        key = BackupKeys.STEP_DT_INT1 + i;
                    }
                    else
                    {
                        key = BackupKeys.STEP_DT_INT6 + (i - 5);
                    }
                    list.Add(new Library.RestoreItem(key, InterceptValues[i].Text));
                }
            }
            if (IsControlActive(this.DensityUnitsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_DENSITY_UNITS, DensityUnitsValue.Text));
            }
            if (IsControlActive(this.VolumeUnitsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_VOLUME_UNITS, VolumeUnitsValue.Text));
            }
            if (IsControlActive(this.MassUnitsValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_MASS_UNITS, MassUnitsValue.Text));
            }
            if (IsControlActive(this.TempCorrectionMethodValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TEMP_COR_METHOD, TempCorrectionMethodValue.Text));
            }
            if (IsControlActive(this.APIGravityValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_API_GRAVITY, APIGravityValue.Text));
            }
            if (IsControlActive(this.TECValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TEC, TECValue.Text));
            }
            if (IsControlActive(this.ReferenceTempValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_REF_TEMP, ReferenceTempValue.Text));
            }
            if (IsControlActive(this.DensityValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_DENSITY, DensityValue.Text));
            }
            if (IsControlActive(this.SphereRadiusValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_SPHERE_RADIUS, SphereRadiusValue.Text));
            }
            if (IsControlActive(this.SphereOffsetValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_SPHERE_OFFSET, SphereOffsetValue.Text));
            }
            if (IsControlActive(this.WorkingCapValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_WORKING_CAPACITY, WorkingCapValue.Text));
            }
            if (IsControlActive(this.PVMappingValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_PV_MAPPING, PVMappingValue.Text));
            }
            if (IsControlActive(this.SVMappingValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_SV_MAPPING, SVMappingValue.Text));
            }
            if (IsControlActive(this.TVMappingValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TV_MAPPING, TVMappingValue.Text));
            }
            if (IsControlActive(this.ProductZeroValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_PRODUCT_ZERO, ProductZeroValue.Text));
            }
            if (IsControlActive(this.ProductSpanValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_PRODUCT_SPAN, ProductSpanValue.Text));
            }
            if (IsControlActive(this.InterfaceZeroValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_INTERFACE_ZERO, InterfaceZeroValue.Text));
            }
            if (IsControlActive(this.InterfaceSpanValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_INTERFACE_SPAN, InterfaceSpanValue.Text));
            }
            if (IsControlActive(this.TempZeroValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TEMP_ZERO, TempZeroValue.Text));
            }
            if (IsControlActive(this.TempSpanValue))
            {
                list.Add(new Library.RestoreItem(BackupKeys.STEP_TEMP_SPAN, TempSpanValue.Text));
            }

            return list;
        }

        /// <summary>
        /// Marks every value box except the device address as not yet received by disabling it. It
        /// is called directly from button handlers, so it already runs on the UI thread and touches
        /// the boxes without the dispatcher. Visibility is left alone, so hidden boxes stay out of
        /// the load check.
        /// </summary>
        private void InvalidateSettings()
        {
            this.SerialNumberValue.IsEnabled = false;
            this.CommSetupValue.IsEnabled = false;
            this.ConfigurationValue.IsEnabled = false;
            this.GradientValue.IsEnabled = false;
            this.GainValue.IsEnabled = false;
            this.MinTriggerValue.IsEnabled = false;
            this.SARABlankingValue.IsEnabled = false;
            this.MagnetBlankingValue.IsEnabled = false;
            this.TrigPercentValue.IsEnabled = false;
            this.ThreshDeltaValue.IsEnabled = false;
            this.LenUnitsValue.IsEnabled = false;
            this.ProductOffsetValue.IsEnabled = false;
            this.InterfaceOffsetValue.IsEnabled = false;
            this.RoofOffsetValue.IsEnabled = false;
            this.ProductDeltaValue.IsEnabled = false;
            this.InterfaceDeltaValue.IsEnabled = false;
            this.RoofDeltaValue.IsEnabled = false;
            this.NumAveragesValue.IsEnabled = false;
            this.TempUnitsValue.IsEnabled = false;
            this.NumSensorsValue.IsEnabled = false;
            this.NumAvgsValue.IsEnabled = false;

            // All sixteen sensor rows are disabled, including rows the protocol hid. Hidden rows
            // still pass IsControlReady, so they never block an export.
            for (int i = 0; i < PositionValues.Length; i++)
            {
                PositionValues[i].IsEnabled = false;
            }
            for (int i = 0; i < SlopeValues.Length; i++)
            {
                SlopeValues[i].IsEnabled = false;
            }
            for (int i = 0; i < InterceptValues.Length; i++)
            {
                InterceptValues[i].IsEnabled = false;
            }
            this.DensityUnitsValue.IsEnabled = false;
            this.VolumeUnitsValue.IsEnabled = false;
            this.MassUnitsValue.IsEnabled = false;
            this.TempCorrectionMethodValue.IsEnabled = false;
            this.APIGravityValue.IsEnabled = false;
            this.TECValue.IsEnabled = false;
            this.ReferenceTempValue.IsEnabled = false;
            this.DensityValue.IsEnabled = false;
            this.SphereRadiusValue.IsEnabled = false;
            this.SphereOffsetValue.IsEnabled = false;
            this.WorkingCapValue.IsEnabled = false;
            this.PVMappingValue.IsEnabled = false;
            this.SVMappingValue.IsEnabled = false;
            this.TVMappingValue.IsEnabled = false;
            this.ProductZeroValue.IsEnabled = false;
            this.ProductSpanValue.IsEnabled = false;
            this.InterfaceZeroValue.IsEnabled = false;
            this.InterfaceSpanValue.IsEnabled = false;
            this.TempZeroValue.IsEnabled = false;
            this.TempSpanValue.IsEnabled = false;
        }
    }
}
