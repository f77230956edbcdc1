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
        public List<Point> Points { get; } = new List<Point>();
        public string Label { get; set; }
        public bool ShowPoints { get; set; }
        public Color FillColor { get; set; }
        public Color LineColor { get; set; }
        public double? MaxYOverride { get; set; }

        public void AddPoint(double x, double y)
        {
            Points.Add(new Point(x, y));
        }

        public Point GetFirstPoint()
        {
            return Points[0];
        }
    }

    public class ChartPrimitiveHBar : ChartPrimitive
    {
        public ChartPrimitiveHBar(double centerPoint, double height)
        {
            CenterPoint = centerPoint;
            Height = height;
        }

        public double CenterPoint { get; private set; }
        public double Height { get; }
        public List<(double Start, double End, Color LineColor, Color FillColor)> Segments { get; } = new List<(double, double, Color, Color)>();

        public void SetCenterPoint(double centerPoint)
        {
            CenterPoint = centerPoint;
        }

        public void AddSegment(double start, double end, Color lineColor, Color fillColor)
        {
            Segments.Add((start, end, lineColor, fillColor));
        }

        public void ClearSegments()
        {
            Segments.Clear();
        }
    }

    public class ChartControl : UserControl
    {
        public List<ChartPrimitive> Primitives { get; } = new List<ChartPrimitive>();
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
            Primitives.Add(primitive);
        }

        public void Reset()
        {
            Primitives.Clear();
        }

        public void RedrawPlotLines()
        {
            InvalidateVisual();
        }

        public void Destroy()
        {
            Primitives.Clear();
        }
    }
}
