// Stand-in for the chart control of System.Windows.Forms.DataVisualization, which Mono implements
// only in part (adding a chart area throws there): the elements of a chart that the dashboard and
// the AO charts use. Chart.cs draws them plainly with GDI+.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum AxisEnabled { Auto, True, False }
    public enum AxisType { Primary, Secondary }
    public enum TickMarkStyle { None, OutsideArea, InsideArea, AcrossAxis }
    public enum LegendStyle { Column, Row, Table }
    public enum TextOrientation { Auto, Horizontal, Rotated90, Rotated270, Stacked }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracking, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf, EmfDual, EmfPlus }
    public enum ScrollBarButtonType { ThumbTracker, SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, ZoomReset }
    public enum Docking { Top, Right, Bottom, Left }

    /// <summary>An element with a name, kept in a chart's collections.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>Named elements; an element is found by its name.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException("No chart element named " + name);
            }
        }

        public T Add(string name)
        {
            T item = (T)Activator.CreateInstance(typeof(T));
            item.Name = name;
            Add(item);
            return item;
        }

        /// <summary>
        /// A name already in the collection is added again here, unlike the library, which throws
        /// an ArgumentException for a duplicate name. A blank name becomes the type name plus Count
        /// + 1, so after a removal it can repeat one still held: with Series1 and Series2 present
        /// and Series1 removed, the next blank Series is named Series2.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = typeof(T).Name + (Count + 1);
            }
            base.InsertItem(index, item);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { }
    public class SeriesCollection : ChartNamedElementCollection<Series> { }
    public class LegendCollection : ChartNamedElementCollection<Legend> { }
    public class TitleCollection : ChartNamedElementCollection<Title> { }

    public class Title : ChartNamedElement
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Docking Docking { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
        public LegendStyle LegendStyle { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
        public Font Font { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public bool IsTextAutoFit { get; set; } = true;
    }

    public class BorderSkin
    {
        public Color BackColor { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public string Format { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public double Interval { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.LightGray;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        public double Interval { get; set; }
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; } = TickMarkStyle.OutsideArea;
        public float Size { get; set; } = 1;
    }

    public class CustomLabel
    {
        public CustomLabel() { }
        public CustomLabel(double fromPosition, double toPosition, string text, int labelRow, LabelMarkStyle markStyle)
        {
            FromPosition = fromPosition;
            ToPosition = toPosition;
            Text = text;
            RowIndex = labelRow;
            LabelMark = markStyle;
        }
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
        public int RowIndex { get; set; }
        public LabelMarkStyle LabelMark { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public string ToolTip { get; set; }
    }

    public enum LabelMarkStyle { None, SideMark, LineSideMark, Box }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            var label = new CustomLabel(fromPosition, toPosition, text, 0, LabelMarkStyle.None);
            Add(label);
            return label;
        }
    }

    /// <summary>The part of an axis shown: all of it, or a view scrolled or zoomed to.</summary>
    public class AxisScaleView
    {
        internal Axis axis;
        private double position = double.NaN, size = double.NaN;

        public double Position { get { return position; } set { position = value; } }
        public double Size { get { return size; } set { size = value; } }
        public double MinSize { get; set; } = double.NaN;
        public bool Zoomable { get; set; } = true;

        public bool IsZoomed { get { return !double.IsNaN(size); } }

        public double ViewMinimum
        {
            get { return IsZoomed && !double.IsNaN(position) ? Math.Max(position, axis.Minimum) : axis.Minimum; }
        }

        public double ViewMaximum
        {
            get { return IsZoomed ? Math.Min(ViewMinimum + size, axis.Maximum) : axis.Maximum; }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            position = viewStart;
            size = viewEnd - viewStart;
            axis.Invalidate();
        }

        public void ZoomReset()
        {
            position = size = double.NaN;
            axis.Invalidate();
        }
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public double Size { get; set; } = 14;
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public Color BackColor { get; set; }
        public Color LineColor { get; set; }
    }

    [Flags]
    public enum ScrollBarButtonStyles { None = 0, ResetZoom = 1, SmallScroll = 2, All = 3 }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public double SelectionStart { get; set; } = double.NaN;
        public double SelectionEnd { get; set; } = double.NaN;
    }

    public class DataPoint
    {
        public DataPoint() { }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[] { 0 };
        public string Label { get; set; }
        public string ToolTip { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series series;

        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint();
            point.XValue = ToX(xValue, Count, point);
            point.YValues = Array.ConvertAll(yValue, v => Convert.ToDouble(v));
            Add(point);
            return Count - 1;
        }

        public void DataBindXY(Collections.IEnumerable xValue, params Collections.IEnumerable[] yValues)
        {
            Clear();
            var xs = new List<object>();
            foreach (object x in xValue)
            {
                xs.Add(x);
            }
            var ys = new List<List<object>>();
            foreach (Collections.IEnumerable column in yValues)
            {
                var list = new List<object>();
                foreach (object y in column)
                {
                    list.Add(y);
                }
                ys.Add(list);
            }
            for (int i = 0; i < xs.Count; i++)
            {
                var point = new DataPoint();
                point.XValue = ToX(xs[i], i, point);
                point.YValues = ys.ConvertAll(column => i < column.Count ? Convert.ToDouble(column[i]) : 0).ToArray();
                Add(point);
            }
        }

        // Dates are kept as OLE automation dates, as the chart keeps them; a text stands at its
        // index (from 1).
        private static double ToX(object x, int index, DataPoint point)
        {
            if (x is DateTime)
            {
                return ((DateTime)x).ToOADate();
            }
            if (x is string)
            {
                return index + 1;
            }
            return Convert.ToDouble(x);
        }
    }
}
