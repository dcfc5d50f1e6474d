// Stand-in for the chart control of System.Windows.Forms.DataVisualization (Mono's throws as soon
// as a chart area is added): a control that lays out one plot area per chart area and draws its
// axes, grid, labels and series (lines, columns, points, pies) plainly with GDI+, with the axis
// views, cursors and events the dashboard and AO charts use.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        internal Chart chart;
        internal RectangleF plot;

        public ChartArea()
        {
            AxisX = new Axis(this, true, AxisType.Primary);
            AxisY = new Axis(this, false, AxisType.Primary);
            AxisY2 = new Axis(this, false, AxisType.Secondary);
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Cursor CursorX { get; } = new Cursor();
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BorderColor { get; set; } = Color.Empty;
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color BackSecondaryColor { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>Axis ranges follow the series' values unless set, so there is nothing to keep.</summary>
        public void RecalculateAxesScale()
        {
        }

        internal IEnumerable<Series> SeriesOf()
        {
            return chart == null ? Enumerable.Empty<Series>()
                : chart.Series.Where(s => s.Enabled && (s.ChartArea == Name || (string.IsNullOrEmpty(s.ChartArea) && chart.ChartAreas.IndexOf(this) == 0)));
        }
    }

    public class Axis
    {
        private readonly ChartArea area;
        private readonly bool horizontal;
        private double minimum = double.NaN, maximum = double.NaN;

        internal Axis(ChartArea area, bool horizontal, AxisType type)
        {
            this.area = area;
            this.horizontal = horizontal;
            AxisType = type;
            ScaleView = new AxisScaleView { axis = this };
            // Every axis in the library starts with Enabled set to Auto, so a secondary Y axis
            // appears there once a series uses it. Here the secondary axis starts at False and is
            // drawn only when set to True or Auto.
            Enabled = type == AxisType.Primary ? AxisEnabled.Auto : AxisEnabled.False;
        }

        internal AxisType AxisType { get; private set; }
        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; }
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public TextOrientation TextOrientation { get; set; }
        public double Interval { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        public Color InterlacedColor { get; set; } = Color.Empty;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public AxisScaleView ScaleView { get; private set; }
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

        /// <summary>The axis' lowest value: the one set, else from the series' values.</summary>
        public double Minimum
        {
            // The library rounds an automatic range out to whole intervals when it lays out the
            // chart. Here an unset bound is worked out from the raw data on every read: a Y range
            // always takes in zero, and an X range gets half a unit on each side, so X values 1 to
            // 7 give 0.5 to 7.5.
            get { return double.IsNaN(minimum) ? DataRange().Item1 : minimum; }
            set { minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return double.IsNaN(maximum) ? DataRange().Item2 : maximum; }
            set { maximum = value; Invalidate(); }
        }

        internal bool Shown
        {
            get { return Enabled == AxisEnabled.True || (Enabled == AxisEnabled.Auto && (AxisType == AxisType.Primary || Values().Any())); }
        }

        /// <summary>The pixel, within the chart control, at which the value lies.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            RectangleF plot = Plot();
            double min = ScaleView.ViewMinimum, max = ScaleView.ViewMaximum;
            double share = max > min ? (axisValue - min) / (max - min) : 0;
            return horizontal ? plot.Left + share * plot.Width : plot.Bottom - share * plot.Height;
        }

        public double PixelPositionToValue(double position)
        {
            RectangleF plot = Plot();
            double min = ScaleView.ViewMinimum, max = ScaleView.ViewMaximum;
            double share = horizontal ? (position - plot.Left) / Math.Max(1, plot.Width) : (plot.Bottom - position) / Math.Max(1, plot.Height);
            return min + share * (max - min);
        }

        internal void Invalidate()
        {
            if (area.chart != null)
            {
                area.chart.Invalidate();
            }
        }

        private RectangleF Plot()
        {
            if (area.chart != null && area.plot.Width <= 0)
            {
                area.chart.Layout(area);
            }
            return area.plot;
        }

        private IEnumerable<double> Values()
        {
            foreach (Series series in area.SeriesOf().Where(s => s.ChartType != SeriesChartType.Pie && s.ChartType != SeriesChartType.Doughnut))
            {
                bool mine = horizontal || series.YAxisType == AxisType;
                if (!mine)
                {
                    continue;
                }
                foreach (DataPoint point in series.Points.Where(p => !p.IsEmpty))
                {
                    if (horizontal)
                    {
                        yield return point.XValue;
                    }
                    else
                    {
                        foreach (double y in point.YValues)
                        {
                            yield return y;
                        }
                    }
                }
            }
        }

        private Tuple<double, double> DataRange()
        {
            List<double> values = Values().ToList();
            if (values.Count == 0)
            {
                return Tuple.Create(0.0, horizontal ? 1.0 : 100.0);
            }
            double min = values.Min(), max = values.Max();
            if (!horizontal)
            {
                min = Math.Min(0, min);
                max = Math.Max(0, max);
            }
            if (horizontal)
            {
                min -= 0.5;
                max += 0.5;
            }
            if (max <= min)
            {
                max = min + 1;
            }
            return Tuple.Create(min, max);
        }

        /// <summary>The values at which labels and grid lines stand: every Interval from the view's start.</summary>
        internal IEnumerable<double> Marks()
        {
            double min = ScaleView.ViewMinimum, max = ScaleView.ViewMaximum;
            double step = Interval > 0 ? Interval : NiceStep(max - min);
            double first = horizontal ? Math.Ceiling(min) : Math.Ceiling(min / step) * step;
            for (int i = 0; i < 200; i++)
            {
                double value = first + i * step;
                if (value > max + step * 1e-9)
                {
                    yield break;
                }
                yield return value;
            }
        }

        private static double NiceStep(double range)
        {
            double rough = range / 5, power = Math.Pow(10, Math.Floor(Math.Log10(Math.Max(rough, 1e-9))));
            double[] steps = { 1, 2, 5, 10 };
            return steps.Select(s => s * power).First(s => s >= rough);
        }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection { series = this };
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; private set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public bool Enabled { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public AxisType YAxisType { get; set; }
        public ChartValueType XValueType { get; set; }
        public Font Font { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class ChartPaintEventArgs : EventArgs
    {
    }

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis, double newPosition, double newSize)
        {
            Axis = axis;
            NewPosition = newPosition;
            NewSize = newSize;
        }

        public Axis Axis { get; private set; }
        public ChartArea ChartArea { get; internal set; }
        public double NewPosition { get; set; }
        public double NewSize { get; set; }
    }

    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
        {
            ChartArea = chartArea;
            Axis = axis;
            NewPosition = newPosition;
        }

        public ChartArea ChartArea { get; private set; }
        public Axis Axis { get; private set; }
        public double NewPosition { get; set; }
    }

    public class ScrollBarEventArgs : EventArgs
    {
        public ScrollBarEventArgs(Axis axis, ScrollBarButtonType buttonType)
        {
            Axis = axis;
            ButtonType = buttonType;
        }

        public Axis Axis { get; private set; }
        public ChartArea ChartArea { get; internal set; }
        public ScrollBarButtonType ButtonType { get; private set; }
    }

    public class FormatNumberEventArgs : EventArgs
    {
        internal FormatNumberEventArgs(double value, string format, ChartValueType valueType, string localizedValue, ChartElementType elementType)
        {
            Value = value;
            Format = format;
            ValueType = valueType;
            LocalizedValue = localizedValue;
            ElementType = elementType;
        }

        public double Value { get; private set; }
        public string Format { get; private set; }
        public ChartValueType ValueType { get; private set; }
        public string LocalizedValue { get; set; }
        public ChartElementType ElementType { get; private set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] palette = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
        private readonly ChartAreaCollection chartAreas = new OwnedAreas();
        private double selectionStart = double.NaN;

        public Chart()
        {
            ((OwnedAreas)chartAreas).chart = this;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get { return chartAreas; } }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public Color BorderlineColor { get; set; } = Color.Empty;
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public bool IsSoftShadows { get; set; }
        public BorderSkin BorderSkin { get; } = new BorderSkin();

        public event EventHandler<ChartPaintEventArgs> PrePaint;
        public event EventHandler<ViewEventArgs> AxisViewChanged;
        public event EventHandler<CursorEventArgs> CursorPositionChanged;
        public event EventHandler<ScrollBarEventArgs> AxisScrollBarClicked;
        public event EventHandler<FormatNumberEventArgs> FormatNumber;

        public void BeginInit() { }

        public void EndInit() { }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                // The library writes each ChartImageFormat in its own format. Here anything but
                // Jpeg and Bmp, including Gif, Tiff and the Emf kinds, is saved as PNG under the
                // file name given.
                bitmap.Save(imageFileName, format == ChartImageFormat.Jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg : format == ChartImageFormat.Bmp ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        private class OwnedAreas : ChartAreaCollection
        {
            internal Chart chart;

            protected override void InsertItem(int index, ChartArea item)
            {
                item.chart = chart;
                base.InsertItem(index, item);
            }
        }

        /// <summary>Places each visible chart area's plot: the areas share the height, the titles above.</summary>
        internal void Layout(ChartArea area)
        {
            List<ChartArea> areas = chartAreas.Where(a => a.Visible).ToList();
            int titles = Titles.Count(t => !string.IsNullOrEmpty(t.Text)) * (Font.Height + 4) + LegendRow();
            // The library places each area by its position settings. Here the visible areas always
            // split the height left under the titles and a top legend equally, one above another
            // in a single column.
            float height = (Height - titles) / (float)Math.Max(1, areas.Count);
            int index = Math.Max(0, areas.IndexOf(area));
            var bounds = new RectangleF(0, titles + index * height, Width, height);
            bool pie = area.SeriesOf().Any(s => s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut);
            if (pie)
            {
                float side = Math.Max(1, Math.Min(bounds.Width, bounds.Height) - 16);
                area.plot = new RectangleF(bounds.Left + (bounds.Width - side) / 2, bounds.Top + (bounds.Height - side) / 2, side, side);
                return;
            }
            float left = area.AxisY.Shown ? Math.Max(60, LabelWidth(area.AxisY)) : 10, right = area.AxisY2.Shown ? Math.Max(60, LabelWidth(area.AxisY2)) : 15;
            float bottom = area.AxisX.Shown ? Font.Height * (1 + area.AxisX.CustomLabels.Select(l => l.RowIndex).DefaultIfEmpty(0).Max()) + 10 : 10;
            // Room is kept below the plot for the scroll bar while the X view is zoomed, but no
            // scroll bar is ever drawn into it, unlike the library, which draws the bar with its
            // buttons and thumb.
            float scroll = area.AxisX.ScaleView.IsZoomed && area.AxisX.ScrollBar.Enabled ? (float)area.AxisX.ScrollBar.Size : 0;
            area.plot = RectangleF.FromLTRB(bounds.Left + left, bounds.Top + 10, Math.Max(bounds.Left + left + 1, bounds.Right - right), Math.Max(bounds.Top + 11, bounds.Bottom - bottom - scroll));
        }

        /// <summary>The height of the row that a legend docked at the top takes under the titles.</summary>
        private int LegendRow()
        {
            return Legends.Any(l => l.Enabled && l.Docking == Docking.Top) ? Font.Height + 10 : 0;
        }

        /// <summary>The room beside the plot that an axis' widest custom label needs.</summary>
        private float LabelWidth(Axis axis)
        {
            return axis.CustomLabels.Select(l => TextRenderer.MeasureText(l.Text ?? "", axis.LabelStyle.Font ?? Font).Width + 10).DefaultIfEmpty(0).Max();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (PrePaint != null)
            {
                // The library raises PrePaint once for each chart element, with the element and
                // its graphics in the arguments, and has PostPaint as well. Here it is raised once
                // per paint, before anything is drawn, with empty arguments.
                PrePaint(this, new ChartPaintEventArgs());
            }
            float top = 2;
            // Titles are all drawn centred at the top, whatever docking or alignment the library
            // would give them, and each advances by the chart's font height even when the title's
            // own font is taller.
            foreach (Title title in Titles.Where(t => !string.IsNullOrEmpty(t.Text)))
            {
                using (var brush = new SolidBrush(title.ForeColor))
                {
                    SizeF size = g.MeasureString(title.Text, title.Font ?? Font);
                    g.DrawString(title.Text, title.Font ?? Font, brush, (Width - size.Width) / 2, top);
                    top += Font.Height + 4;
                }
            }
            foreach (ChartArea area in chartAreas.Where(a => a.Visible))
            {
                Layout(area);
                List<Series> series = area.SeriesOf().ToList();
                if (series.Any(s => s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut))
                {
                    DrawPie(g, area, series.First(s => s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut));
                    continue;
                }
                DrawAxes(g, area);
                int index = 0;
                foreach (Series s in series)
                {
                    DrawSeries(g, area, s, index++, series.Count(x => x.ChartType == SeriesChartType.Column));
                }
                DrawCursor(g, area);
            }
            DrawLegends(g);
            if (BorderlineColor != Color.Empty && BorderlineDashStyle != ChartDashStyle.NotSet)
            {
                using (var pen = new Pen(BorderlineColor))
                {
                    // The border is drawn solid and one pixel wide whatever dash style is set,
                    // where the library draws the chosen style.
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            base.OnPaint(e);
        }

        private string FormatValue(Axis axis, double value, bool horizontal, Series series)
        {
            string format = axis.LabelStyle.Format ?? "";
            bool date = horizontal && series != null && (series.XValueType == ChartValueType.DateTime || series.XValueType == ChartValueType.Date);
            string text;
            // Unlike the library, which treats X values as dates only by the series' XValueType, a
            // value over 10000 on the X axis is also turned into a date through
            // DateTime.FromOADate when the label format holds M, d or y. So a value such as 43831
            // with format MM-dd shows as a date, not as a number.
            if (date || (horizontal && format.IndexOfAny(new[] { 'M', 'd', 'y' }) >= 0 && value > 10000))
            {
                text = DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(format) ? "d" : format, CultureInfo.CurrentCulture);
            }
            else
            {
                try
                {
                    text = value.ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    text = value.ToString(CultureInfo.CurrentCulture);
                }
            }
            if (FormatNumber != null)
            {
                // FormatNumber is raised here only for axis labels, while the library also raises
                // it for the other numbers it formats, such as point labels and tooltips.
                var args = new FormatNumberEventArgs(value, format, date ? ChartValueType.DateTime : ChartValueType.Double, text, ChartElementType.AxisLabels);
                FormatNumber(this, args);
                text = args.LocalizedValue;
            }
            return text;
        }

        private void DrawAxes(Graphics g, ChartArea area)
        {
            RectangleF plot = area.plot;
            if (area.BackColor != Color.Transparent && area.BackColor != Color.Empty)
            {
                using (var brush = new SolidBrush(area.BackColor))
                {
                    g.FillRectangle(brush, plot);
                }
            }
            Series first = area.SeriesOf().FirstOrDefault();
            // The area's border, its secondary back colour, each axis' Title and the major tick
            // marks are kept but never drawn, while the library draws them. Grid lines are drawn
            // only for the primary axes.
            foreach (Axis axis in new[] { area.AxisX, area.AxisY, area.AxisY2 }.Where(a => a.Shown))
            {
                bool horizontal = axis == area.AxisX, secondary = axis == area.AxisY2;
                using (var grid = new Pen(axis.MajorGrid.LineColor, axis.MajorGrid.LineWidth) { DashStyle = Dash(axis.MajorGrid.LineDashStyle) })
                using (var line = new Pen(axis.LineColor, axis.LineWidth) { DashStyle = Dash(axis.LineDashStyle) })
                using (var text = new SolidBrush(axis.LabelStyle.ForeColor))
                {
                    Font font = axis.LabelStyle.Font ?? Font;
                    if (horizontal)
                    {
                        g.DrawLine(line, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                    }
                    else
                    {
                        float x = secondary ? plot.Right : plot.Left;
                        g.DrawLine(line, x, plot.Top, x, plot.Bottom);
                    }
                    var labels = new List<Tuple<double, double, string, int>>();
                    if (axis.CustomLabels.Count > 0)
                    {
                        labels.AddRange(axis.CustomLabels.Select(l => Tuple.Create(l.FromPosition, l.ToPosition, l.Text, l.RowIndex)));
                    }
                    // Custom labels replace the automatic ones only in their own row.
                    if (!axis.CustomLabels.Any(l => l.RowIndex == 0))
                    {
                        labels.AddRange(axis.Marks().Select(v => Tuple.Create(v, v, axis.LabelStyle.Enabled ? FormatValue(axis, v, horizontal, first) : "", 0)));
                    }
                    foreach (double mark in axis.Marks())
                    {
                        float p = (float)axis.ValueToPixelPosition(mark);
                        if (axis.MajorGrid.Enabled && !secondary)
                        {
                            if (horizontal && p > plot.Left && p <= plot.Right)
                            {
                                g.DrawLine(grid, p, plot.Top, p, plot.Bottom);
                            }
                            else if (!horizontal && p >= plot.Top && p < plot.Bottom)
                            {
                                g.DrawLine(grid, plot.Left, p, plot.Right, p);
                            }
                        }
                    }
                    double min = axis.ScaleView.ViewMinimum, max = axis.ScaleView.ViewMaximum;
                    foreach (Tuple<double, double, string, int> label in labels.Where(l => !string.IsNullOrEmpty(l.Item3)))
                    {
                        double middle = (label.Item1 + label.Item2) / 2;
                        if (middle < min - 1e-9 || middle > max + 1e-9)
                        {
                            continue;
                        }
                        float p = (float)axis.ValueToPixelPosition(middle);
                        SizeF size = g.MeasureString(label.Item3, font);
                        if (horizontal)
                        {
                            g.DrawString(label.Item3, font, text, Math.Max(0, Math.Min(p - size.Width / 2, Width - size.Width)), plot.Bottom + 4 + label.Item4 * font.Height);
                        }
                        else if (secondary)
                        {
                            g.DrawString(label.Item3, font, text, plot.Right + 4, p - size.Height / 2);
                        }
                        else
                        {
                            g.DrawString(label.Item3, font, text, plot.Left - 4 - size.Width, p - size.Height / 2);
                        }
                    }
                }
            }
        }

        private static DashStyle Dash(ChartDashStyle style)
        {
            switch (style)
            {
                case ChartDashStyle.Dash: return DashStyle.Dash;
                case ChartDashStyle.DashDot: return DashStyle.DashDot;
                case ChartDashStyle.DashDotDot: return DashStyle.DashDotDot;
                case ChartDashStyle.Dot: return DashStyle.Dot;
                default: return DashStyle.Solid;
            }
        }

        private Color ColorOf(Series series)
        {
            return series.Color != Color.Empty ? series.Color : palette[Math.Max(0, Series.IndexOf(series)) % palette.Length];
        }

        private void DrawSeries(Graphics g, ChartArea area, Series series, int index, int columns)
        {
            Axis x = area.AxisX;
            Axis y = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
            List<PointF> points = series.Points.Where(p => !p.IsEmpty && p.YValues.Length > 0)
                .Select(p => new PointF((float)x.ValueToPixelPosition(p.XValue), (float)y.ValueToPixelPosition(p.YValues[0]))).ToList();
            Region clip = g.Clip;
            g.SetClip(RectangleF.Inflate(area.plot, 1, 1));
            using (var pen = new Pen(ColorOf(series), Math.Max(1, series.BorderWidth)) { DashStyle = Dash(series.BorderDashStyle) })
            using (var brush = new SolidBrush(ColorOf(series)))
            {
                switch (series.ChartType)
                {
                    case SeriesChartType.Column:
                    case SeriesChartType.StackedColumn:
                    case SeriesChartType.Bar:
                        // Columns take half of each point's slot, shared among the area's Column
                        // series, where the library's default point width is 0.8 of the slot.
                        // StackedColumn and Bar are drawn as the same upright, side-by-side
                        // columns, not stacked or lying on their side.
                        float width = Math.Max(2, area.plot.Width / Math.Max(1, series.Points.Count) / 2 / Math.Max(1, columns));
                        float zero = (float)y.ValueToPixelPosition(Math.Max(y.ScaleView.ViewMinimum, 0));
                        foreach (PointF p in points)
                        {
                            float left = p.X - width * columns / 2 + index * width;
                            g.FillRectangle(brush, left, Math.Min(p.Y, zero), width, Math.Abs(zero - p.Y));
                        }
                        break;
                    case SeriesChartType.Point:
                    case SeriesChartType.FastPoint:
                    // A bubble is a fixed six-pixel dot here. Its size value, which the library
                    // uses to size the bubble, is ignored.
                    case SeriesChartType.Bubble:
                        foreach (PointF p in points)
                        {
                            g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                        }
                        break;
                    // Every other type, Area, Spline and StepLine among them, is drawn as straight
                    // lines between points, with no fill, curve or steps. Point labels are never
                    // drawn for any type.
                    default:
                        if (points.Count > 1)
                        {
                            g.DrawLines(pen, points.ToArray());
                        }
                        if (points.Count == 1)
                        {
                            foreach (PointF p in points)
                            {
                                g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                            }
                        }
                        break;
                }
            }
            g.Clip = clip;
        }

        private void DrawPie(Graphics g, ChartArea area, Series series)
        {
            // A doughnut is drawn as a full pie, without the library's hole, and slices whose
            // first Y value is zero or less are left out.
            List<DataPoint> points = series.Points.Where(p => !p.IsEmpty && p.YValues.Length > 0 && p.YValues[0] > 0).ToList();
            double total = points.Sum(p => p.YValues[0]);
            if (total <= 0)
            {
                return;
            }
            float start = -90;
            for (int i = 0; i < points.Count; i++)
            {
                float sweep = (float)(points[i].YValues[0] / total * 360);
                Color color = points[i].Color != Color.Empty ? points[i].Color : palette[i % palette.Length];
                using (var brush = new SolidBrush(color))
                {
                    g.FillPie(brush, area.plot.X, area.plot.Y, area.plot.Width, area.plot.Height, start, sweep);
                }
                start += sweep;
            }
        }

        private void DrawCursor(Graphics g, ChartArea area)
        {
            Cursor cursor = area.CursorX;
            if (!double.IsNaN(cursor.SelectionStart) && !double.IsNaN(cursor.SelectionEnd) && cursor.SelectionStart != cursor.SelectionEnd)
            {
                float a = (float)area.AxisX.ValueToPixelPosition(cursor.SelectionStart), b = (float)area.AxisX.ValueToPixelPosition(cursor.SelectionEnd);
                using (var brush = new SolidBrush(Color.FromArgb(80, Color.LightGray)))
                {
                    g.FillRectangle(brush, Math.Min(a, b), area.plot.Top, Math.Abs(b - a), area.plot.Height);
                }
            }
        }

        private void DrawLegends(Graphics g)
        {
            foreach (Legend legend in Legends.Where(l => l.Enabled))
            {
                List<Series> shown = Series.Where(s => s.Enabled && (s.Legend == legend.Name || (string.IsNullOrEmpty(s.Legend) && Legends.IndexOf(legend) == 0))).ToList();
                // Only top docking is honoured. Any other docking, including Right, which is the
                // library's default, puts the legend in one row along the bottom left of the
                // control.
                bool top = legend.Docking == Docking.Top;
                float x = top && legend.Alignment == StringAlignment.Far ? Width - 4 - shown.Sum(s => 16 + g.MeasureString(s.Name, legend.Font ?? Font).Width) : 4;
                float y = top ? Titles.Count(t => !string.IsNullOrEmpty(t.Text)) * (Font.Height + 4) + 5 : Height - Font.Height - 2;
                foreach (Series s in shown)
                {
                    string text = s.Name;
                    using (var brush = new SolidBrush(ColorOf(s)))
                    {
                        g.FillRectangle(brush, x, y + 3, 10, Font.Height - 6);
                    }
                    g.DrawString(text, legend.Font ?? Font, Brushes.Black, x + 12, y);
                    x += 16 + g.MeasureString(text, legend.Font ?? Font).Width;
                }
            }
        }

        // A drag along a chart area's x axis selects a range, which zooms its view where the
        // axis may zoom; a click on the zoom reset corner of the scroll bar resets it.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ChartArea area = AreaAt(e.Location);
            if (area == null)
            {
                return;
            }
            // Any click below the plot and within ScrollBar.Size of its left edge counts as the
            // zoom reset button, because the scroll bar has no other buttons here. The reset
            // always follows the event, since these ScrollBarEventArgs lack the library's
            // IsHandled, which would let a handler stop it.
            if (area.AxisX.ScaleView.IsZoomed && e.Y > area.plot.Bottom && e.X < area.plot.Left + area.AxisX.ScrollBar.Size)
            {
                if (AxisScrollBarClicked != null)
                {
                    AxisScrollBarClicked(this, new ScrollBarEventArgs(area.AxisX, ScrollBarButtonType.ZoomReset) { ChartArea = area });
                }
                area.AxisX.ScaleView.ZoomReset();
                return;
            }
            if (area.CursorX.IsUserSelectionEnabled)
            {
                selectionStart = area.AxisX.PixelPositionToValue(e.X);
                area.CursorX.SelectionStart = area.CursorX.SelectionEnd = selectionStart;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ChartArea area = AreaAt(e.Location);
            if (area != null && !double.IsNaN(selectionStart) && e.Button == MouseButtons.Left)
            {
                area.CursorX.SelectionEnd = area.AxisX.PixelPositionToValue(e.X);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ChartArea area = AreaAt(e.Location);
            if (area == null || double.IsNaN(selectionStart))
            {
                return;
            }
            double end = area.AxisX.PixelPositionToValue(e.X);
            double from = Math.Min(selectionStart, end), to = Math.Max(selectionStart, end);
            selectionStart = double.NaN;
            if (CursorPositionChanged != null)
            {
                CursorPositionChanged(this, new CursorEventArgs(area, area.AxisX, end));
            }
            area.CursorX.SelectionStart = area.CursorX.SelectionEnd = double.NaN;
            if (to - from >= 1 && area.AxisX.ScaleView.Zoomable)
            {
                var args = new ViewEventArgs(area.AxisX, Math.Floor(from), Math.Ceiling(to) - Math.Floor(from)) { ChartArea = area };
                area.AxisX.ScaleView.Zoom(args.NewPosition, args.NewPosition + args.NewSize);
                if (AxisViewChanged != null)
                {
                    AxisViewChanged(this, args);
                }
            }
            Invalidate();
        }

        private ChartArea AreaAt(Point location)
        {
            return chartAreas.FirstOrDefault(a => a.Visible && a.plot.Contains(location.X, Math.Min(location.Y, a.plot.Bottom - 1)));
        }
    }
}
