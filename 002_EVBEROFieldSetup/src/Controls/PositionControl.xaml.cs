/*
 * Plots three float positions (product, interface and roof) as time-series lines on a Swordfish
 * chart, with a dashed horizontal bar at the level offset. Device data arrives through the
 * IDataControl setters; only configuration, position and level data are handled, and the other
 * members do nothing. Each handled setter stores the data in dataModel and queues the UI work on
 * the Dispatcher. A worker thread started in the constructor appends one point per line about once
 * a second from the latest stored values and applies a shared Y maximum. Configuration changes
 * rebuild the chart through ResetCharts, which clears ConfigurationEvent while it runs; the
 * sampling loop waits on that event every cycle.
 */
using Swordfish.NET.Charts;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LP_FieldSetup.Controls
{
    /// <summary>
    /// Interaction logic for PositionControl.xaml
    /// </summary>
    public partial class PositionControl : UserControl, IDataControl
    {
        #region Members

        /// <summary>
        /// Single shared instance created by the static initializer, so the control belongs to the
        /// Dispatcher of whichever thread first touches this class; the private constructor leaves
        /// GetControl as the only way in.
        /// </summary>
        private static PositionControl Control = new PositionControl();

        /// <summary>
        /// Holds all three lines, indexed by ProductLineIndex, InterfaceLineIndex and
        /// RoofLineIndex, and is refilled by every ResetCharts whether or not a line is shown.
        /// </summary>
        private ChartPrimitiveXY[] _lines = new ChartPrimitiveXY[3];
        private Library.ChartModel model = new Library.ChartModel();
        /// <summary>
        /// Position values at or above this limit never raise MaxYOverride.
        /// </summary>
        private const double MaxValue = 2000000.0;
        private const float LevelScaling = 1000.0f;

        ChartPrimitiveHBar OffsetBar;

        /// <summary>
        /// X coordinate of the next sample; it rises by one per loop pass and restarts at 0 on
        /// every ResetCharts.
        /// </summary>
        double chartIndex = 0.0;
        /// <summary>
        /// Track which lines are currently added to the chart, so UpdateConfiguration only rebuilds
        /// when a channel's enabled state differs from these.
        /// </summary>
        bool IsProductShown = false;
        bool IsInterfaceShown = false;
        bool IsRoofShown = false;

        private const int ProductLineIndex = 0;
        private const int InterfaceLineIndex = 1;
        private const int RoofLineIndex = 2;

        /// <summary>
        /// Starts at 255, so any first Units value that differs resets MaxYOverride.
        /// </summary>
        private uint LengthUnits = 255;

        private Thread UpdateThread;
        private bool IsUpdating = false;

        private float ProductValue = 0.0f;
        private float InterfaceValue = 0.0f;
        private float RoofValue = 0.0f;
        /// <summary>
        /// Running maximum of the product, interface, roof and offset values; it only grows, except
        /// that Initialize and a change of length units reset it to 0.
        /// </summary>
        private double MaxYOverride = 0.0;
        private double Offset = 0.0;
        private Library.Enumeration.DeviceConfiguration Configuration = new Library.Enumeration.DeviceConfiguration(0);
        /// <summary>
        /// Created signalled so the sampling loop runs until ResetCharts first clears it.
        /// </summary>
        private ManualResetEvent ConfigurationEvent = new ManualResetEvent(true);

        private LLDevice.DeviceDataModel dataModel = new LLDevice.DeviceDataModel();

        #endregion

        #region Constructors

        /// <summary>
        /// ResetCharts needs the XAML elements and resources from InitializeComponent, and the
        /// thread starts last because its loop dereferences _lines and OffsetBar.
        /// </summary>
        private PositionControl()
        {
            InitializeComponent();
            this.TriggerGrid.Children.Add(Controls.TriggerControl.GetControl());

            ResetCharts();

            IsUpdating = true;
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Shutdown clears IsUpdating.
            UpdateThread = new Thread(UpdateLineGraphData);
            UpdateThread.Start();
        }

        #endregion

        #region Methods

        public static PositionControl GetControl()
        {
            return Control;
        }

        /// <summary>
        /// Clears the shown flags without touching the chart, so the next UpdateConfiguration
        /// treats every enabled channel as newly enabled and rebuilds the chart to add it.
        /// </summary>
        public void Initialize()
        {
            IsProductShown = false;
            IsInterfaceShown = false;
            IsRoofShown = false;

            MaxYOverride = 0.0;
        }

        public void Shutdown()
        {
            // The loop checks this flag once per pass, so it exits after its current sleep and
            // wait finish.
            IsUpdating = false;

            if (null != levelChart)
            {
                levelChart.Destroy();
            }
        }

        public void EnableLabels()
        {
            // Queued on the Dispatcher because callers may be on non-UI threads.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ProductValueGrid.IsEnabled = true;
                InterfaceValueGrid.IsEnabled = true;
                RoofValueGrid.IsEnabled = true;
            }));
        }

        public void DisableLabels()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ProductValueGrid.IsEnabled = false;
                InterfaceValueGrid.IsEnabled = false;
                RoofValueGrid.IsEnabled = false;
            }));
        }

        public void GetConfigurationData(ref LLDevice.ConfigurationData data) { }
        public void GetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
        public void GetCurrentData(ref LLDevice.CurrentData data) { }
        public void GetFaultData(ref LLDevice.FaultData data) { }
        public void GetAlarmData(ref LLDevice.AlarmData data) { }
        public void GetLevelData(ref LLDevice.LevelData data) { }
        public void GetPositionData(ref LLDevice.PositionData data) { }
        public void GetSignalData(ref LLDevice.SignalData data) { }
        public void GetTemperatureData(ref LLDevice.TemperatureData data) { }
        public void GetTempSettingsData(ref LLDevice.TempSettingsData data) { }
        public void GetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void GetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void GetVolumeData(ref LLDevice.VolumeData data) { }
        public void SetCurrentConfigData(ref LLDevice.CurrentConfigData data) { }
        public void SetCurrentData(ref LLDevice.CurrentData data) { }
        public void SetFaultData(ref LLDevice.FaultData data) { }
        public void SetSignalData(ref LLDevice.SignalData data) { }
        public void SetTemperatureData(ref LLDevice.TemperatureData data) { }
        public void SetTempSettingsData(ref LLDevice.TempSettingsData data) { }
        public void SetVolumeConfigData(ref LLDevice.VolumeConfigData data) { }
        public void SetVolumeStrappingTableData(ref LLDevice.VolumeStrappingTableData data) { }
        public void SetVolumeData(ref LLDevice.VolumeData data) { }
        public void SetAlarmData(ref LLDevice.AlarmData data) { }

        public void SetConfigurationData(ref LLDevice.ConfigurationData data)
        {
            // Stored on the calling thread; the queued action reads dataModel when it runs, so it
            // sees the latest data even if another call arrived in between.
            dataModel.configurationData = data;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                Configuration = new Library.Enumeration.DeviceConfiguration(dataModel.configurationData.Configuration);
                UpdateConfiguration();
            }));
        }

        public void SetPositionData(ref LLDevice.PositionData data)
        {
            dataModel.positionData = data;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // If the units changed, then reset the max Y value
                if (LengthUnits != dataModel.positionData.Units)
                {
                    MaxYOverride = 0.0;
                }

                LengthUnits = dataModel.positionData.Units;
                levelChart.YAxisTitle = Converter.LengthUnitConverter.Convert(LengthUnits);
                SubHeading.Text = "Level float position in " + Converter.LengthUnitConverter.Convert(LengthUnits);

                // Product
                ProductValue = dataModel.positionData.Product;
                // For example, with MaxYOverride at 10 a product value of 12.5 raises it to 12.5,
                // while 2,500,000 is ignored because it is not below MaxValue.
                if (ProductValue > MaxYOverride && ProductValue < MaxValue)
                {
                    MaxYOverride = ProductValue;
                }
                // N3 gives three decimals with group separators in the current culture, followed
                // by the short unit name.
                ProductTextValue.Text = ProductValue.ToString("N3") + " " + Converter.LengthUnitConverter.ConvertShort(LengthUnits);

                // Interface
                InterfaceValue = dataModel.positionData.Interface;
                if (InterfaceValue > MaxYOverride && InterfaceValue < MaxValue)
                {
                    MaxYOverride = InterfaceValue;
                }
                InterfaceTextValue.Text = InterfaceValue.ToString("N3") + " " + Converter.LengthUnitConverter.ConvertShort(LengthUnits);

                // Roof
                RoofValue = dataModel.positionData.Roof;
                if (RoofValue > MaxYOverride && RoofValue < MaxValue)
                {
                    MaxYOverride = RoofValue;
                }
                RoofTextValue.Text = RoofValue.ToString("N3") + " " + Converter.LengthUnitConverter.ConvertShort(LengthUnits);
            }));
        }

        public void SetLevelData(ref LLDevice.LevelData data)
        {
            dataModel.levelData = data;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                Offset = dataModel.levelData.Level1Offset;
                // Moves the dashed bar to Y = Offset on the chart.
                OffsetBar.SetCenterPoint(Offset);

                // Unlike the position values, the offset is not compared against MaxValue.
                if (Offset > MaxYOverride)
                {
                    MaxYOverride = Offset;
                }
            }));
        }

        /// <summary>
        /// Rebuilds the chart from scratch: all three lines are created and seeded with a point at
        /// (0,0), but only the shown ones are added to the chart and have their value grids made
        /// visible.
        /// </summary>
        private void ResetCharts()
        {
            // Cleared for the length of the rebuild and set again at the end.
            ConfigurationEvent.Reset();

            // Reset level chart
            levelChart.Reset();
            chartIndex = 0.0;

            _lines[ProductLineIndex] = levelChart.CreateXY();
            _lines[ProductLineIndex].Label = "Product";
            _lines[ProductLineIndex].IsDashed = false;
            _lines[ProductLineIndex].IsHitTest = true;
            _lines[ProductLineIndex].LineThickness = 1.5;
            _lines[ProductLineIndex].ShowPoints = false;
            _lines[ProductLineIndex].AddPoint(0.0, 0.0);
            _lines[ProductLineIndex].FillColor = ((SolidColorBrush)FindResource("ProductFillColor")).Color;
            _lines[ProductLineIndex].LineColor = ((SolidColorBrush)FindResource("ProductColor")).Color;
            // Removes any maximum; the sampling loop applies MaxYOverride again on its next pass.
            _lines[ProductLineIndex].MaxYOverride = null;

            _lines[InterfaceLineIndex] = levelChart.CreateXY();
            _lines[InterfaceLineIndex].Label = "Interface";
            _lines[InterfaceLineIndex].IsDashed = false;
            _lines[InterfaceLineIndex].IsHitTest = true;
            _lines[InterfaceLineIndex].LineThickness = 1.5;
            _lines[InterfaceLineIndex].ShowPoints = false;
            _lines[InterfaceLineIndex].AddPoint(0.0, 0.0);
            _lines[InterfaceLineIndex].FillColor = ((SolidColorBrush)FindResource("InterfaceFillColor")).Color;
            _lines[InterfaceLineIndex].LineColor = ((SolidColorBrush)FindResource("InterfaceColor")).Color;
            _lines[InterfaceLineIndex].MaxYOverride = null;

            _lines[RoofLineIndex] = levelChart.CreateXY();
            _lines[RoofLineIndex].Label = "HI Limit";
            _lines[RoofLineIndex].IsDashed = false;
            _lines[RoofLineIndex].IsHitTest = true;
            _lines[RoofLineIndex].LineThickness = 1.5;
            _lines[RoofLineIndex].ShowPoints = false;
            _lines[RoofLineIndex].AddPoint(0.0, 0.0);
            _lines[RoofLineIndex].FillColor = ((SolidColorBrush)FindResource("RoofFillColor")).Color;
            _lines[RoofLineIndex].LineColor = ((SolidColorBrush)FindResource("RoofColor")).Color;
            _lines[RoofLineIndex].MaxYOverride = null;

            OffsetBar = levelChart.CreateHBar(Offset, 0.01);
            OffsetBar.IsDashed = true;
            OffsetBar.LineThickness = 0.5;
            OffsetBar.IsHitTest = true;
            // The offset bar is added on every rebuild, whatever channels are enabled.
            levelChart.AddPrimitive(OffsetBar);

            if (IsProductShown)
            {
                levelChart.AddPrimitive(_lines[ProductLineIndex]);
                ProductValueGrid.Visibility = Visibility.Visible;
            }
            else
            {
                ProductValueGrid.Visibility = Visibility.Collapsed;
            }

            if (IsInterfaceShown)
            {
                levelChart.AddPrimitive(_lines[InterfaceLineIndex]);
                InterfaceValueGrid.Visibility = Visibility.Visible;
            }
            else
            {
                InterfaceValueGrid.Visibility = Visibility.Collapsed;
            }

            if (IsRoofShown)
            {
                levelChart.AddPrimitive(_lines[RoofLineIndex]);
                RoofValueGrid.Visibility = Visibility.Visible;
            }
            else
            {
                RoofValueGrid.Visibility = Visibility.Collapsed;
            }

            // Transparent X-axis labels and grid lines leave only the Y-axis grid visible.
            levelChart.GridLabelXAxisBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
            levelChart.GridLabelYAxisBrush = (SolidColorBrush)FindResource("GridForeground");
            levelChart.GridLineXAxisPen = new System.Windows.Media.Pen(new SolidColorBrush(System.Windows.Media.Colors.Transparent), 1.0);
            levelChart.GridLineYAxisPen = new System.Windows.Media.Pen((SolidColorBrush)FindResource("GridForeground"), 1.0);

            // Releases the sampling loop if it is waiting on this event.
            ConfigurationEvent.Set();
        }

        /// <summary>
        /// Each channel whose state changed triggers its own full ResetCharts, so enabling product
        /// and interface together rebuilds twice and restarts X at 0; if nothing changed, the chart
        /// is left as it is.
        /// </summary>
        private void UpdateConfiguration()
        {
            // Works from a local copy of the configuration.
            Library.Enumeration.DeviceConfiguration config = Configuration;

            // Product
            if (config.ProductEnabled && !IsProductShown)
            {
                IsProductShown = true;
                ResetCharts();
            }
            else if (!config.ProductEnabled && IsProductShown)
            {
                IsProductShown = false;
                ResetCharts();
            }

            // Interface
            if (config.InterfaceEnabled && !IsInterfaceShown)
            {
                IsInterfaceShown = true;
                ResetCharts();
            }
            else if (!config.InterfaceEnabled && IsInterfaceShown)
            {
                IsInterfaceShown = false;
                ResetCharts();
            }

            // Roof
            if (config.RoofEnabled && !IsRoofShown)
            {
                IsRoofShown = true;
                ResetCharts();
            }
            else if (!config.RoofEnabled && IsRoofShown)
            {
                IsRoofShown = false;
                ResetCharts();
            }
        }

        /// <summary>
        /// Runs on the worker thread; each pass queues the drawing on the Dispatcher, and the
        /// queued action reads chartIndex and the three values when it runs, not when it is queued.
        /// </summary>
        private void UpdateLineGraphData()
        {
            while (IsUpdating)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Points go to all three lines, including ones not added to the chart, since
                    // _lines always holds all three.
                    _lines[ProductLineIndex].AddPoint(chartIndex, ProductValue);
                    _lines[InterfaceLineIndex].AddPoint(chartIndex, InterfaceValue);
                    _lines[RoofLineIndex].AddPoint(chartIndex, RoofValue);

                    OffsetBar.ClearSegments();
                    // The red segment spans from the X of the product line's first point to the
                    // current index, so the offset bar grows with the plotted data.
                    OffsetBar.AddSegment(_lines[ProductLineIndex].GetFirstPoint().X, chartIndex, System.Windows.Media.Colors.Red, System.Windows.Media.Colors.Red);

                    levelChart.RedrawPlotLines();
                    // All three lines get the same Y maximum, so the plotted lines share one
                    // vertical scale.
                    _lines[RoofLineIndex].MaxYOverride = MaxYOverride;
                    _lines[ProductLineIndex].MaxYOverride = MaxYOverride;
                    _lines[InterfaceLineIndex].MaxYOverride = MaxYOverride;
                }));

                chartIndex++;
                Thread.Sleep(1000);
                // Blocks only while ConfigurationEvent is cleared, otherwise returns at once.
                ConfigurationEvent.WaitOne();
            }
        }

        #endregion
    }
}
