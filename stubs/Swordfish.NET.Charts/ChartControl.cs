// Stand-in for the line chart of the third-party Swordfish.NET.Charts library (ChartControl,
// ChartPrimitiveXY, ChartPrimitiveHBar): it holds the plotted primitives and their points with the
// members the program uses; it draws nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Swordfish.NET.Charts
{
    public class ChartPrimitive
    {
        public bool IsDashed { get; set; }
        public bool IsHitTest { get; set; }
        public double LineThickness { get; set; }
    }

    public class ChartPrimitiveXY : ChartPrimitive
    {
        private readonly List<Point> points = new List<Point>();
        public string Label { get; set; }
        public bool ShowPoints { get; set; }
        public Color FillColor { get; set; }
        public Color LineColor { get; set; }
        public double? MaxYOverride { get; set; }

        public void AddPoint(double x, double y)
        {
            points.Add(new Point(x, y));
        }

        public Point GetFirstPoint()
        {
            return points[0];
        }
    }

    public class ChartPrimitiveHBar : ChartPrimitive
    {
        /// <summary>
        /// The height argument is ignored in this stub, which keeps only the centre point; the
        /// library's horizontal bar uses it as the bar's height.
        /// </summary>
        public ChartPrimitiveHBar(double centerPoint, double height)
        {
            this.centerPoint = centerPoint;
        }

        private double centerPoint;
        private readonly List<(double Start, double End, Color LineColor, Color FillColor)> segments = new List<(double, double, Color, Color)>();

        public void SetCenterPoint(double centerPoint)
        {
            this.centerPoint = centerPoint;
        }

        public void AddSegment(double start, double end, Color lineColor, Color fillColor)
        {
            segments.Add((start, end, lineColor, fillColor));
        }

        public void ClearSegments()
        {
            segments.Clear();
        }
    }

    public class ChartControl : UserControl
    {
        private readonly List<ChartPrimitive> primitives = new List<ChartPrimitive>();
        public string YAxisTitle { get; set; }
        public Brush GridLabelXAxisBrush { get; set; }
        public Brush GridLabelYAxisBrush { get; set; }
        public Pen GridLineXAxisPen { get; set; }
        public Pen GridLineYAxisPen { get; set; }

        public ChartPrimitiveXY CreateXY()
        {
            return new ChartPrimitiveXY();
        }

        public ChartPrimitiveHBar CreateHBar(double centerPoint, double height)
        {
            return new ChartPrimitiveHBar(centerPoint, height);
        }

        public void AddPrimitive(ChartPrimitive primitive)
        {
            primitives.Add(primitive);
        }

        public void Reset()
        {
            primitives.Clear();
        }

        public void RedrawPlotLines()
        {
            InvalidateVisual();
        }

        public void Destroy()
        {
            primitives.Clear();
        }
    }
}
