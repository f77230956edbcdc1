/*
 * Shows a device's volume readings as rows of text and as a bar chart, through one shared instance
 * that the static field creates and GetControl hands out. Of all the IDataControl calls, only
 * SetVolumeData and SetConfigurationData act, and both queue their work on the UI thread with
 * Dispatcher.BeginInvoke. A volume update writes the text rows, keeps the numbers in fields and
 * then copies them into the chart's data points. A configuration update switches the product and
 * interface flags, rebuilds the chart's series and palette when a flag changes, and sets the text
 * grid's row heights and font sizes.
 */
using System;
using System.Text;
using Library;
using Library.Enumeration;
using System.Windows;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for VolumeControl.xaml
    /// </summary>
    public partial class VolumeControl : IDataControl
    {
        /// <summary>
        /// The constructor is private, so this instance, reached through GetControl, is the only
        /// VolumeControl there is.
        /// </summary>
        private static VolumeControl Control = new VolumeControl();

        /// <summary>
        /// These indexes are used by both _data and _series, so each reading's data point and its
        /// series sit at the same position.
        /// </summary>
        private const Int32 GOVPLineIndex = 0;
        private const Int32 GOVILineIndex = 1;
        private const Int32 GOVTLineIndex = 2;
        private const Int32 GOVULineIndex = 3;
        private const Int32 NSVPLineIndex = 4;
        /// <summary>
        /// The objects in this array are the same ones put into the series, so writing a Number
        /// here changes the point the chart's model already holds, without building the series
        /// again.
        /// </summary>
        private ChartData[] _data = new ChartData[5];
        private ChartSeries[] _series = new ChartSeries[5];
        private ChartModel model = new ChartModel();
        /// <summary>
        /// These flags record which optional series the chart shows now; UpdateConfiguration
        /// compares them with the new configuration so the chart is rebuilt only on a change.
        /// </summary>
        private Boolean IsProductShown = false;
        private Boolean IsInterfaceShown = false;
        /// <summary>
        /// The units from the last SetVolumeData; they are 255 until the first one arrives.
        /// </summary>
        private UInt32 VolumeUnits = 255;
        private UInt32 MassUnits = 255;
        /// <summary>
        /// The last readings; UpdateLineGraphData copies the first five into _data, while Mass is
        /// shown only as text and has no chart entry.
        /// </summary>
        private Single GOVP = 0.0f;
        private Single GOVI = 0.0f;
        private Single GOVU = 0.0f;
        private Single GOVT = 0.0f;
        private Single NSVP = 0.0f;
        private Single Mass = 0.0f;

        private VolumeControl()
        {
            // InitializeComponent must run first, because ResetBarGraph below uses VolumeBarChart
            // and FindResource.
            this.InitializeComponent();
            // initialize data model
            _data[GOVPLineIndex] = new ChartData { Category = "GOVP", Number = 0f };         
            _data[GOVILineIndex] = new ChartData { Category = "GOVI", Number = 0f };
            _data[GOVTLineIndex] = new ChartData { Category = "GOVT", Number = 0f };
            _data[GOVULineIndex] = new ChartData { Category = "GOVU", Number = 0f };
            _data[NSVPLineIndex] = new ChartData { Category = "NSVP", Number = 0f };
            // Each series holds just one data point, and every series has the same display name.
            _series[GOVPLineIndex] = new ChartSeries { DisplayName = "Volume", Items = new System.Collections.ObjectModel.ObservableCollection<ChartData> { _data[GOVPLineIndex] } };
            _series[GOVILineIndex] = new ChartSeries { DisplayName = "Volume", Items = new System.Collections.ObjectModel.ObservableCollection<ChartData> { _data[GOVILineIndex] } };
            _series[GOVTLineIndex] = new ChartSeries { DisplayName = "Volume", Items = new System.Collections.ObjectModel.ObservableCollection<ChartData> { _data[GOVTLineIndex] } };
            _series[GOVULineIndex] = new ChartSeries { DisplayName = "Volume", Items = new System.Collections.ObjectModel.ObservableCollection<ChartData> { _data[GOVULineIndex] } };
            _series[NSVPLineIndex] = new ChartSeries { DisplayName = "Volume", Items = new System.Collections.ObjectModel.ObservableCollection<ChartData> { _data[NSVPLineIndex] } };
            // Both flags are still false here, so the first chart shows only GOVT and GOVU.
            this.ResetBarGraph();
        }

        public static VolumeControl GetControl()
        {
            return (VolumeControl.Control);
        }

        public void Initialize()
        {
        }

        public void Shutdown()
        {
        }

        public void EnableLabels()
        {
            // BeginInvoke lets a caller on any thread change the grid; it returns at once and the
            // change happens later on the UI thread.
            Dispatcher.BeginInvoke(new Action(() => { this.TextGrid.IsEnabled = true; }));
        }

        public void DisableLabels()
        {
            Dispatcher.BeginInvoke(new Action(() => { this.TextGrid.IsEnabled = false; }));
        }

        public void GetConfigurationData(ref LLDevice.ConfigurationData data)
        {
        }

        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }

        public void GetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        public void GetFaultData(ref LLDevice.FaultData data)
        {
        }

        public void GetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        public void GetLevelData(ref LLDevice.LevelData data)
        {
        }

        public void GetPositionData(ref LLDevice.PositionData data)
        {
        }

        public void GetSignalData(ref LLDevice.SignalData data)
        {
        }

        public void GetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        public void GetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void GetVolumeData(ref LLDevice.VolumeData data)
        {
        }

        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data)
        {
        }

        public void SetCurrentData(ref LLDevice.CurrentData data)
        {
        }

        public void SetFaultData(ref LLDevice.FaultData data)
        {
        }

        public void SetLevelData(ref LLDevice.LevelData data)
        {
        }

        public void SetPositionData(ref LLDevice.PositionData data)
        {
        }

        public void SetSignalData(ref LLDevice.SignalData data)
        {
        }

        public void SetTemperatureData(ref LLDevice.TemperatureData data)
        {
        }

        public void SetTempSettingsData(ref LLDevice.TempSettingsData data)
        {
        }

        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data)
        {
        }

        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data)
        {
        }

        public void SetAlarmData(ref LLDevice.AlarmData data)
        {
        }

        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // C# doesn't allow a lambda to use a ref parameter, so the data goes in as the
            // argument of BeginInvoke; UpdateConfiguration runs later on the UI thread.
            Dispatcher.BeginInvoke(new Action<LLDevice.ConfigurationData>(d => { UpdateConfiguration(new DeviceConfiguration(d.Configuration)); }), data);
        }

        public void SetVolumeData(ref LLDevice.VolumeData data)
        {
            // For each reading, the text is the number in the current culture's format, a space
            // and the short unit name, so a GOVP of 12.5 reads "12.5" followed by the short name
            // of d.VolumeUnits.
            Dispatcher.BeginInvoke(new Action<LLDevice.VolumeData>(d => 
            { 
                this.VolumeUnits = d.VolumeUnits;
                this.SubHeading.Text = "Device volume in " + Converter.VolumeUnitConverter.Convert(d.VolumeUnits);
                this.MassUnits = d.MassUnits;
                this.GOVPValue.Text = d.GOVP.ToString() + " " + Converter.VolumeUnitConverter.ConvertShort(d.VolumeUnits);
                this.GOVP = d.GOVP;
                this.GOVIValue.Text = d.GOVI.ToString() + " " + Converter.VolumeUnitConverter.ConvertShort(d.VolumeUnits);
                this.GOVI = d.GOVI;
                this.GOVTValue.Text = d.GOVT.ToString() + " " + Converter.VolumeUnitConverter.ConvertShort(d.VolumeUnits);
                this.GOVT = d.GOVT;
                this.GOVUValue.Text = d.GOVU.ToString() + " " + Converter.VolumeUnitConverter.ConvertShort(d.VolumeUnits);
                this.GOVU = d.GOVU;
                this.NSVPValue.Text = d.NSVP.ToString() + " " + Converter.VolumeUnitConverter.ConvertShort(d.VolumeUnits);
                this.NSVP = d.NSVP;
                this.MassValue.Text = d.Mass.ToString() + " " + Converter.MassUnitConverter.ConvertShort(d.MassUnits);
                this.Mass = d.Mass;                
                // This comes last, so the chart receives all five values from the same update at
                // once.
                this.UpdateLineGraphData(); 
            }), data);
        }
        private void ResetBarGraph()
        {
            // clear the old data
            this.DataContext = null;
            // The DataContext is cleared before the series change and set to the model again at
            // the end, which makes the chart bind anew to the rebuilt series list.
            model.Series.Clear();
            // A new palette replaces the old one, and each series added below brings one brush, so
            // brushes and series are added in the same order and stay in step.
            this.VolumeBarChart.Palette = new De.TorstenMandelkow.MetroChart.ResourceDictionaryCollection();

            // add new lines to the panel
            if (IsProductShown)
            {
                model.Series.Add(_series[GOVPLineIndex]);
                // FindResource throws if a colour key is not in the resources reachable from this
                // control, so each of the five keys must be defined.
                ResourceDictionary rd = new ResourceDictionary();
                rd.Add("GOVPColorDictionary", (System.Windows.Media.SolidColorBrush)this.FindResource("GOVPColor"));
                this.VolumeBarChart.Palette.Add(rd);
            }
            if (IsInterfaceShown)
            {
                model.Series.Add(_series[GOVILineIndex]);
                ResourceDictionary rd1 = new ResourceDictionary();
                rd1.Add("GOVIColorDictionary", (System.Windows.Media.SolidColorBrush)this.FindResource("GOVIColor"));
                this.VolumeBarChart.Palette.Add(rd1);
            }

            // GOVT and GOVU are added whatever the flags are; with product on and interface off
            // the order is GOVP, GOVT, GOVU, NSVP, with four brushes.
            model.Series.Add(_series[GOVTLineIndex]);
            ResourceDictionary rd2 = new ResourceDictionary();
            rd2.Add("GOVTColorDictionary", (System.Windows.Media.SolidColorBrush)this.FindResource("GOVTColor"));
            this.VolumeBarChart.Palette.Add(rd2);

            model.Series.Add(_series[GOVULineIndex]);
            ResourceDictionary rd3 = new ResourceDictionary();
            rd3.Add("GOVUColorDictionary", (System.Windows.Media.SolidColorBrush)this.FindResource("GOVUColor"));
            this.VolumeBarChart.Palette.Add(rd3);

            // NSVP goes with the product flag, not with a flag of its own, and is added last.
            if (IsProductShown)
            {
                model.Series.Add(_series[NSVPLineIndex]);
                ResourceDictionary rd4 = new ResourceDictionary();
                rd4.Add("NSVPColorDictionary", (System.Windows.Media.SolidColorBrush)this.FindResource("NSVPColor"));
                this.VolumeBarChart.Palette.Add(rd4);
            }

            // reset the chart
            this.DataContext = model;
        }

        private void UpdateConfiguration(DeviceConfiguration config)
        {
            Double tableFlagCaptionFontSize;
            Double tableFlagValueFontSize;

            // With temperature enabled the sizes are smaller: a caption size of 12 and a row
            // height of 17, against 15 and 25 otherwise.
            if (config.TemperatureEnabled)
            {
                tableFlagCaptionFontSize = 12;
                tableFlagValueFontSize = 17;
            }
            else
            {
                tableFlagCaptionFontSize = 15;
                tableFlagValueFontSize = 25;
            }

            // Product and interface are checked separately, so when both change in one update the
            // chart is rebuilt twice and the second build shows both new flags.
            if (config.ProductEnabled && !IsProductShown)
            {
                IsProductShown = true;
                this.ResetBarGraph();
            }
            else if (!config.ProductEnabled && IsProductShown)
            {
                IsProductShown = false;
                this.ResetBarGraph();
            }
            if (config.InterfaceEnabled && !IsInterfaceShown)
            {
                IsInterfaceShown = true;
                this.ResetBarGraph();
            }
            else if (!config.InterfaceEnabled && IsInterfaceShown)
            {
                IsInterfaceShown = false;
                this.ResetBarGraph();
            }

            // collapse text grid rows of measurements that are not enabled
            if (IsProductShown)
            {
                this.TextGrid.RowDefinitions[1].Height = new GridLength(tableFlagValueFontSize);
                this.TextGrid.RowDefinitions[5].Height = new GridLength(tableFlagValueFontSize);
            }
            else
            {
                this.TextGrid.RowDefinitions[1].Height = new GridLength(0);
                this.TextGrid.RowDefinitions[5].Height = new GridLength(0);
            }
            if (IsInterfaceShown)
            {
                this.TextGrid.RowDefinitions[2].Height = new GridLength(tableFlagValueFontSize);
            }
            else
            {
                this.TextGrid.RowDefinitions[2].Height = new GridLength(0);
            }
            // The row heights come from tableFlagValueFontSize, while every font below, captions
            // and values alike, uses tableFlagCaptionFontSize.
            this.TextGrid.RowDefinitions[3].Height = new GridLength(tableFlagValueFontSize);
            this.TextGrid.RowDefinitions[4].Height = new GridLength(tableFlagValueFontSize);
            this.TextGrid.RowDefinitions[6].Height = new GridLength(tableFlagValueFontSize);

            // Fonts are set on every update, even for hidden rows, so a row that is shown again
            // already has the current size.
            this.GOVPText.FontSize = tableFlagCaptionFontSize;
            this.GOVIText.FontSize = tableFlagCaptionFontSize;
            this.GOVTText.FontSize = tableFlagCaptionFontSize;
            this.GOVUText.FontSize = tableFlagCaptionFontSize;
            this.NSVPText.FontSize = tableFlagCaptionFontSize;
            this.MassText.FontSize = tableFlagCaptionFontSize;
            this.GOVPValue.FontSize = tableFlagCaptionFontSize;
            this.GOVIValue.FontSize = tableFlagCaptionFontSize;
            this.GOVTValue.FontSize = tableFlagCaptionFontSize;
            this.GOVUValue.FontSize = tableFlagCaptionFontSize;
            this.NSVPValue.FontSize = tableFlagCaptionFontSize;
            this.MassValue.FontSize = tableFlagCaptionFontSize;
        }

        /// <summary>
        /// Only the stored field values are used here, so SetVolumeData must set the fields before
        /// it calls this method.
        /// </summary>
        private void UpdateLineGraphData()
        {
            // set the line graph data            
            _data[GOVPLineIndex].Number = GOVP;
            _data[GOVILineIndex].Number = GOVI;          
            _data[GOVULineIndex].Number = GOVU;
            _data[GOVTLineIndex].Number = GOVT;
            _data[NSVPLineIndex].Number = NSVP;
        }
    }
}
