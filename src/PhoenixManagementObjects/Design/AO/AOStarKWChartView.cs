/*
 * Shows three daily series, one per quality level, as lines beside a pie chart that splits the
 * selected day among them, plus a color legend, a per-level change panel and a localized header.
 * SetLineChartData binds the series and axes, then ShowLastDayValues sends the last date to
 * ShowOneDayInfo, which reads the three Y values, places the markers and info bubble, and passes
 * the values to SetPieChartData; mouse moves rerun it for the day under the pointer.
 * SetQualityChangeData drives the change panel separately. Three-element lists run level 3, 2, 1,
 * except the bubble lists, which run 1, 2, 3.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.PhoenixManagementObjects.Design.Chart;

#endregion

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 推广计划优选内容质量度折线图控件。
    /// </summary>
    public partial class AOStarKWChartView : UserControl
    {

        /// <summary>
        /// The line chart starts with seven zero-value placeholder days, so HasChartData is already
        /// true and markers show before real data arrives. The culture handler is attached last and
        /// removed again in Dispose.
        /// </summary>
        public AOStarKWChartView()
        {
            InitializeComponent();
            InitLineChart();
            InitPieChart();
            InitChartLegend();
            InitChangePanel();
            SetHeaderText();
            RegisterEvent();
        }

        /// <summary>
        /// Subscribes to the shared CultureChanger instance, which then holds a reference to this
        /// control through the handler; UnregisterEvent in Dispose removes it so the control can be
        /// released.
        /// </summary>
        private void RegisterEvent()
        {
            CultureChanger.Instance.cultureChanged += OnCultureChanged;
        }

        private void UnregisterEvent()
        {
            CultureChanger.Instance.cultureChanged -= OnCultureChanged;
        }

        /// <summary>
        /// Re-reads the localized legend, change-panel and header strings, then re-measures and
        /// re-positions them. ShowLastDayValues rebuilds the bubble text and moves the selection
        /// back to the last day, so a day picked with the mouse is replaced. Invalidate(true)
        /// repaints the child panels and charts as well.
        /// </summary>
        private void OnCultureChanged(object sender, CultureChangeEvent e)
        {
            UpdateLegendQualityText();
            AdjustLegendLayout();

            UpdateChangePanelUI();

            SetHeaderText();
            ShowLastDayValues();

            this.Invalidate(true);
        }

        // 所有颜色对象按顺序排列。
        private List<Color> AllColors
        {
            // Returns a new list on every read, in level 3, 2, 1 order, so callers such as
            // PrepareDataInfoPanel can reverse it without touching the color fields.
            get
            {
                return new List<Color>() { _colorStar_3, _colorStar_2, _colorStar_1 };
            }
        }

        /// <summary>
        /// Only changes the fields. The lines, circles and legend samples copy their colors during
        /// construction, while the pie reads the fields again on each SetPieChartValue.
        /// </summary>
        private void SetLineColor(Color color3, Color color2, Color color1)
        {
            _colorStar_3 = color3;
            _colorStar_2 = color2;
            _colorStar_1 = color1;
        }

        /// <summary>获取泡泡提示的优选内容质量度名称列表。</summary>
        public List<string> GetBubbleQualityTextList()
        {
            // Ordered level 1, 2, 3, which matches the reversed colors and values that
            // PrepareDataInfoPanel gives the bubble.
            return(new List<string>(){SR.AO_QUALITY_CHART_BUBBLE_QUALITY_1,
                                SR.AO_QUALITY_CHART_BUBBLE_QUALITY_2,
                                SR.AO_QUALITY_CHART_BUBBLE_QUALITY_3});
        }

        /// <summary>获取图例的优选内容质量度名称列表。</summary>
        /// <remarks>排列顺序不同于泡泡提示的优选内容质量度名称列表。</remarks>
        private List<string> GetLegendQualityTextList()
        {
            // Ordered level 3, 2, 1, so entry i lines up with AllColors[i] in InitChartLegend.
            return (new List<string>(){SR.AO_QUALITY_CHART_LEGEND_QUALITY_3,
                                SR.AO_QUALITY_CHART_LEGEND_QUALITY_2,
                                SR.AO_QUALITY_CHART_LEGEND_QUALITY_1});
        }

        /// <summary>在加载控件时处理。</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Places the markers on the last day once the control is loaded. The PrePaint and
            // SizeChanged handlers repeat this when layout moves the axis pixels.
            ShowLastDayValues();
        }
        #region 折线图

        /// <summary>
        /// Series names run opposite to level numbers: Series1 holds level 3 and Series3 holds
        /// level 1.
        /// </summary>
        private Series Line_3
        {
            get { return chartLine.Series["Series1"]; }
        }

        private Series Line_2
        {
            get { return chartLine.Series["Series2"]; }
        }

        private Series Line_1
        {
            get { return chartLine.Series["Series3"]; }
        }

        private List<Series> GetAllLines()
        {
            return new List<Series>() { Line_3, Line_2, Line_1 };
        }

        private ChartArea TheLineChartArea
        {
            get { return chartLine.ChartAreas["ChartArea1"]; }
        }

        private void InitLineChart()
        {
            InitLineChartAxisStyle();
            InitLineChartLineStyle();
            InitKeyPointCircles();
            InitDataInfoPanel();
            
            // The built-in legend is turned off; the legend that shows is drawn by
            // panelHeader_Paint on panelLegend.
            foreach (var legend in chartLine.Legends)
            {
                legend.Enabled = false;
            }

            InitLineChartEvent();
            InitGenerateLineChartData();
        }

        /// <summary>初始化坐标轴的样式。</summary>
        private void InitLineChartAxisStyle()
        {
            TheLineChartArea.AxisX.LineColor = Color.Gray;
            TheLineChartArea.AxisY.LineColor = Color.Gray;

            TheLineChartArea.AxisX.MajorGrid.LineColor = Color.LightGray;
            TheLineChartArea.AxisY.MajorGrid.LineColor = Color.LightGray;

            TheLineChartArea.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            TheLineChartArea.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;

            TheLineChartArea.AxisX.LabelStyle.ForeColor = Color.Gray;
            TheLineChartArea.AxisY.LabelStyle.ForeColor = Color.Gray;

            TheLineChartArea.AxisX.LabelStyle.Format = "MM-dd"; // 设置水平坐标轴的文本格式为月和日
            // FORMAT_CUSTOM is only a marker that chartLine_FormatNumber looks for when it
            // rewrites the Y labels.
            TheLineChartArea.AxisY.LabelStyle.Format = FORMAT_CUSTOM;
        }

        /// <summary>初始化直线的样式。</summary>
        private void InitLineChartLineStyle()
        {
            Line_3.BorderWidth = 2;
            Line_2.BorderWidth = 2;
            Line_1.BorderWidth = 2;

            Line_3.Color = _colorStar_3;
            Line_2.Color = _colorStar_2;
            Line_1.Color = _colorStar_1;

            GetAllLines();
        }

        private void SetSeriesShadow(Series series)
        {
            series.ShadowColor = Color.FromArgb(128, series.Color);
            series.ShadowOffset = 1;
        }

        /// <summary>初始化关键点圆圈。</summary>
        private void InitKeyPointCircles()
        {
            // Index order matches the value list in ShowOneDayInfo, level 3 first, so circle i
            // sits on the point of line i.
            _keyPointCircles = new List<KeyPointCircle>(){new KeyPointCircle(){BorderColor = _colorStar_3},
                                                          new KeyPointCircle(){BorderColor = _colorStar_2},
                                                          new KeyPointCircle(){BorderColor = _colorStar_1}};
        }

        /// <summary>初始化数据信息提示框。</summary>
        private void InitDataInfoPanel()
        {
            _dataInfoPanel = new DataInfoPanel();
        }

        /// <summary>初始化折线图的事件处理。</summary>
        private void InitLineChartEvent()
        {
            // MouseMove and MouseLeave drive the hover selection. Paint overlays the frame lines,
            // markers and bubble after the chart has drawn. PrePaint runs once to place the first
            // markers.
            chartLine.AxisViewChanged += chartLine_AxisViewChanged;
            chartLine.FormatNumber += chartLine_FormatNumber;
            chartLine.MouseMove += chartLine_MouseMove;
            chartLine.MouseLeave += chartLine_MouseLeave;
            chartLine.Paint += chartLine_Paint;
            chartLine.SizeChanged += chartLine_SizeChanged;
            chartLine.PrePaint += chartLine_PrePaint;
        }

        private void chartLine_PrePaint(object sender, ChartPaintEventArgs e)
        {
            // Runs during the first paint, once the chart area has been laid out, so
            // ValueToPixelPosition in ShowOneDayInfo returns pixels that match the drawn plot.
            ShowLastDayValues();
            chartLine.PrePaint -= chartLine_PrePaint; // 仅运行一次。
        }

        /// <summary>当坐标轴的视图更新时处理。</summary>
        private void chartLine_AxisViewChanged(object sender, ViewEventArgs e)
        {
            // Keeps the X and Y grid intervals in step with the visible range after each view
            // change.
            AdjustView();
        }

        /// <summary>当规整数字时处理，设置自定义的数字格式。</summary>
        private void chartLine_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            // Only the Y axis format is set to FORMAT_CUSTOM, so the X date labels keep their
            // MM-dd form.
            if (e.ElementType == ChartElementType.AxisLabels 
                && e.ValueType == ChartValueType.Double
                && e.Format == FORMAT_CUSTOM)
            {
                // Labels under 10 in magnitude keep the plain ToString form, so 2.5 stays 2.5.
                // Larger ones get group separators and no decimals: 12345.6 becomes 12,346 with
                // the current culture's separator.
                if (Math.Abs(e.Value) < 10)
                {
                    e.LocalizedValue = e.Value.ToString();
                }
                else
                {
                    e.LocalizedValue = string.Format("{0:0,0}", e.Value);
                }
            }
        }

        /// <summary>当鼠标移动时处理。</summary>
        /// <remarks>如果当前有折线图数据，显示最近值。</remarks>
        private void chartLine_MouseMove(object sender, MouseEventArgs e)
        {
            // Without data there is nothing to snap to, so pointer moves are ignored.
            if (HasChartData())
            {       
                ChoosePosition(e.Location);
                // Also repaints when ChoosePosition returned early because the pointer lies
                // outside the plotted range.
                chartLine.Invalidate(); // 刷新重绘
            }
        }

        /// <summary>当鼠标离开折线图控件时处理。</summary>
        /// <remarks>显示最近值。</remarks> 
        private void chartLine_MouseLeave(object sender, EventArgs e)
        {
            // Returns the display to the last day when the pointer leaves, so the pie and bubble
            // do not stay on a hovered day.
            ShowLastDayValues();
        }

        /// <summary>当控件重绘时处理。</summary>
        private void chartLine_Paint(object sender, PaintEventArgs e)
        {
            // Draws on top of the rendered chart: the frame lines first, then the markers, then
            // the bubble last so it covers them.
            DrawTopLine(e.Graphics);
            DrawRightLine(e.Graphics);

            DrawCircle(e.Graphics);
            DrawDataInfoPanel(e.Graphics);
        }

        /// <summary>当控件大小改变时处理。</summary>
        private void chartLine_SizeChanged(object sender, EventArgs e)
        {
            // Resizing moves the axis pixels, so the markers and bubble are placed again for the
            // last day.
            ShowLastDayValues();
        }

        /// <summary>检查是否有图表数据。</summary>
        private bool HasChartData()
        {
            // All three series must have points. One empty series makes the whole chart count as
            // empty, which also turns off hover handling.
            foreach (var series in new[] { Line_3, Line_2, Line_1 })
            {
                if (series.Points == null || series.Points.Count == 0)
                {
                    return false;
                }
            }

            return true;
        }

        private static void SetSeriesData(Series series, List<DateTime> dateList, List<double> valueList)
        {
            // When a list is null or empty, or the lengths differ, the series keeps its old points
            // untouched. Otherwise each Y value pairs with the date at the same index.
            if (dateList != null && valueList != null && dateList.Count > 0 && dateList.Count == valueList.Count)
            {
                // 使用水平方向列表、垂直方向列表绑定折线对象。
                series.Points.DataBindXY(dateList, new[] { valueList });
            }
        }

        /// <summary>根据总数和网格数获取合适的间隔。</summary>
        /// <remarks>使得间隔尽量均匀分布。</remarks>
        private static int GetInterval(int totalCount, int grid)
        {
            // Ceiling division, so at most grid intervals fit: 29 over 18 gives (29 + 17) / 18 =
            // 2, and an exact multiple such as 36 gives (36 + 17) / 18 = 2.
            return (totalCount + grid - 1) / grid;
        }

        /// <summary>调整视图，使得显示完整的水平坐标轴。</summary>
        private void AdjustView()
        {
            // 水平方向
            var delta = DateTime.FromOADate(TheLineChartArea.AxisX.ScaleView.ViewMaximum).Subtract(DateTime.FromOADate(TheLineChartArea.AxisX.ScaleView.ViewMinimum)).Days;
            // delta is the whole number of days between the view ends. A seven-day view spans 6
            // days, giving GetInterval(6, 18) = 1, one label per day; a 30-day view spans 29 days
            // and gives 2.
            var interval = GetInterval(delta, 18); // 水平方向作为分隔的支线总数。
            TheLineChartArea.AxisX.Interval = interval;

            // 禁止视图缩放的方案是设置条件为永 false。
            bool isZoomable = false;
            TheLineChartArea.AxisX.ScaleView.Zoomable = isZoomable;
            TheLineChartArea.CursorX.IsUserSelectionEnabled = isZoomable;

            // 垂直方向
            var totalCount = TheLineChartArea.AxisY.ScaleView.ViewMaximum - TheLineChartArea.AxisY.ScaleView.ViewMinimum;
            // The Y view range minus one is split into GRID_COUNT steps: a 0 to 5 view gives (4 +
            // 4) / 5 = 1, and a 0 to 30000 view gives (29999 + 4) / 5 = 6000. The cast drops any
            // fraction of the range.
            TheLineChartArea.AxisY.Interval = GetInterval((int)totalCount - 1, GRID_COUNT);
        }

        /// <summary>
        /// Adds a second row of X labels naming the year, only when the visible range crosses a
        /// year boundary. Each label runs from the previous boundary to the next 1 January, and the
        /// last ends at the view maximum: a view from late December of year Y to mid-January gives
        /// label Y up to 1 January of Y+1, then label Y+1 to the end.
        /// </summary>
        private void SetYearLabel()
        {
            double start = TheLineChartArea.AxisX.ScaleView.ViewMinimum;
            double end = TheLineChartArea.AxisX.ScaleView.ViewMaximum;
            DateTime startDate = DateTime.FromOADate(start);
            DateTime endDate = DateTime.FromOADate(end);

            if (startDate.Year != endDate.Year)
            {
                double labelStart = start;
                double labelEnd;
                for (int year = startDate.Year; year <= endDate.Year; year++)
                {
                    if (year == endDate.Year)
                    {
                        labelEnd = end;
                    }
                    else
                    {
                        labelEnd = new DateTime(year + 1, 1, 1).ToOADate();
                    }

                    // Row index 1 puts these year labels on the second label row, below the MM-dd
                    // labels.
                    CustomLabel label = new CustomLabel(labelStart, labelEnd, year.ToString(), 1, LabelMarkStyle.LineSideMark);
                    TheLineChartArea.AxisX.CustomLabels.Add(label);

                    labelStart = labelEnd;
                }
            }
        }

        /// <summary>
        /// Expects dateList and the three value lists to be non-null, and when dates exist the
        /// value lists must be non-empty because Max throws on an empty sequence. The steps run in
        /// order: bind the series, fix and rescale the X range, reset zoom, then AdjustView and
        /// SetYearLabel read the new view and ShowLastDayValues places the markers on it. An empty
        /// date list clears the lines, markers, bubble and pie instead.
        /// </summary>
        public void SetLineChartData(List<DateTime> dateList, List<double> valueList3, List<double> valueList2, List<double> valueList1)
        {
            if (dateList.Count > 0)
            {
                // 数据最大值
                var maxvalue = Math.Max(Math.Max(valueList1.Max(), valueList2.Max()), valueList3.Max());

                // 由于折线长度固定，数据过小时，折线图会撑满垂直高度，这样不合理。
                // 因此对于最大值为 0 的数据情况，将垂直方向的最大值设为 5，使折线不至于撑满整个垂直高度。
                if (Math.Abs(maxvalue) <= double.Epsilon)
                {
                    TheLineChartArea.AxisY.Maximum = GRID_COUNT;
                }
                else
                {
                    // NaN hands the maximum back to the chart's automatic scaling, replacing a
                    // fixed 5 left from earlier zero data or from the placeholder days.
                    TheLineChartArea.AxisY.Maximum = double.NaN;
                }

                // The Y axis always starts at 0, whatever the data.
                TheLineChartArea.AxisY.Minimum = 0;

                // 设置折线表示的数据对象。
                SetSeriesData(Line_3, dateList, valueList3);
                SetSeriesData(Line_2, dateList, valueList2);
                SetSeriesData(Line_1, dateList, valueList1);

                // 设置水平坐标轴的范围，必须先设置此范围再调用 AdjustView（否则单独的水平坐标轴不会更新）。
                double valueMinimum = dateList.First().ToOADate();
                double valueMaximum = dateList.Last().ToOADate();
                TheLineChartArea.AxisX.Minimum = valueMinimum;
                TheLineChartArea.AxisX.Maximum = valueMaximum;
                TheLineChartArea.RecalculateAxesScale(); // 强制图表控件重算坐标轴的比例。

                // 重置缩放视图。
                while (TheLineChartArea.AxisX.ScaleView.IsZoomed)
                {
                    // Each ZoomReset call undoes one saved zoom step, so the loop runs until none
                    // remain.
                    TheLineChartArea.AxisX.ScaleView.ZoomReset();
                }

                // 调整视图。
                AdjustView();
                // Year labels are computed from the view range just set, so this call comes after
                // the axis range update and AdjustView.
                SetYearLabel();

                // 显示最近值。
                ShowLastDayValues();
            }
            else
            {
                // Clearing all three series makes HasChartData false, which turns off hover until
                // new data arrives.
                Line_3.Points.Clear();
                Line_2.Points.Clear();
                Line_1.Points.Clear();

                foreach (var c in _keyPointCircles)
                {
                    c.Visible = false;
                }
                _dataInfoPanel.Visible = false;
                chartLine.Invalidate();
                ClearPieChartData();
            }
        }

        /// <summary>显示最近的一天数据，同时联动饼图显示。</summary>
        public void ShowLastDayValues()
        {
            if (HasChartData())
            {
                // AxisX.Maximum holds the OADate of the last date, set by SetLineChartData or by
                // the placeholder data, so this selects the final day.
                double horValue = TheLineChartArea.AxisX.Maximum;
                ShowOneDayInfo(horValue);
            }
        }

        /// <summary>生成折线图控件开始时的假数据。</summary>
        public void InitGenerateLineChartData()
        {
            // Builds seven dates at midnight, from seven days ago up to yesterday, each with value
            // 0; all three lines are bound to the same value list.
            List<DateTime> dateList = new List<DateTime>();
            List<double> valueList = new List<double>();

            // 从一周以前开始
            DateTime now = DateTime.Now;
            DateTime date = now.Date.AddDays(-7);
            for (int i = 0; i < 7; i++)
            {
                dateList.Add(date);
                date = date.AddDays(1);

                valueList.Add(0);
            }

            SetSeriesData(Line_3, dateList, valueList);
            SetSeriesData(Line_2, dateList, valueList);
            SetSeriesData(Line_1, dateList, valueList);

            // 设置水平坐标轴的范围与标签
            TheLineChartArea.AxisX.Minimum = dateList.First().ToOADate();
            TheLineChartArea.AxisX.Maximum = dateList.Last().ToOADate();
            AdjustView();
            SetYearLabel();

            // 设置垂直坐标轴的范围
            TheLineChartArea.AxisY.Maximum = GRID_COUNT;
            // The Y maximum is set to GRID_COUNT before rescaling, so the zero lines lie along the
            // bottom of a 0 to 5 axis.
            TheLineChartArea.RecalculateAxesScale();
        }

        /// <summary>根据中心位置与宽、高获取矩形。</summary>
        private static Rectangle GetBound(Point pt, int width, int height)
        {
            // Centers the rectangle on pt using integer division: width 5 at X 10 gives Left 8.
            return new Rectangle(pt.X - width / 2, pt.Y - height / 2, width, height);
        }

        /// <summary>使用另一种方式根据中心位置与宽、高获取矩形。</summary>
        private static RectangleF GetBoundF(PointF pt, float width, float height)
        {
            // Same centering in floats with no rounding: width 5 at X 10 gives Left 7.5.
            return new RectangleF(pt.X - width / 2, pt.Y - height / 2, width, height);
        }

        /// <summary>绘制顶端的线条。</summary>
        private void DrawTopLine(Graphics g)
        {
            // The plot-area edges in pixels come from GetLeft, GetRight and GetTop on the chart
            // area, rounded to whole pixels.
            int left = (int)Math.Round(TheLineChartArea.GetLeft());
            int right = (int)Math.Round(TheLineChartArea.GetRight());
            int top = (int)Math.Round(TheLineChartArea.GetTop());

            g.DrawLine(Pens.LightGray, new Point(left + 1, top), new Point(right, top));
        }

        /// <summary>绘制右端的线条。</summary>
        private void DrawRightLine(Graphics g)
        {
            // Together with DrawTopLine this closes the plot frame on the top and right; the line
            // ends one pixel above the bottom edge.
            int right = (int)Math.Round(TheLineChartArea.GetRight());
            int top = (int)Math.Round(TheLineChartArea.GetTop());
            int bottom = (int)Math.Round(TheLineChartArea.GetBottom());

            g.DrawLine(Pens.LightGray, new Point(right, top), new Point(right, bottom - 1));
        }

        /// <summary>绘制圆圈。</summary>
        private void DrawCircle(Graphics g)
        {
            // Saving and restoring the state keeps anti-aliasing from carrying over into
            // DrawDataInfoPanel and any later drawing on this Graphics.
            var state = g.Save();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (var c in _keyPointCircles)
            {
                c.Draw(g);
            }

            g.Restore(state);
        }

        /// <summary>绘制数据信息提示窗口。</summary>
        private void DrawDataInfoPanel(Graphics g)
        {
            _dataInfoPanel.Draw(g, Font);
        }

        /// <summary>检查当前鼠标的水平像素位置是否可用。</summary>
        /// <remarks>当水平像素位置不在水平方向坐标轴两端之间是不可用，应用部分方法忽略。</remarks>
        private bool CheckMouseHorPixelPosAvailable(int mouseHorPixelPos)
        {
            // Compares in pixels against the ends of the visible view, inclusive at both edges.
            // Outside this band ChoosePosition leaves the current selection as it is.
            double max = TheLineChartArea.AxisX.ScaleView.ViewMaximum;
            double min = TheLineChartArea.AxisX.ScaleView.ViewMinimum;

            var pixelMax = TheLineChartArea.AxisX.ValueToPixelPosition(max);
            var pixelMin = TheLineChartArea.AxisX.ValueToPixelPosition(min);

            return (mouseHorPixelPos <= pixelMax && mouseHorPixelPos >= pixelMin);
        }

        /// <summary>确定显示点的坐标。</summary>
        private void ChoosePosition(Point mouseLocation)
        {
            int mouseHorPixelPos = mouseLocation.X;

            if (!CheckMouseHorPixelPosAvailable(mouseHorPixelPos))
            {
                return;
            }

            // OADate whole numbers are days and the dates sit at midnight, so rounding snaps the
            // pointer to the nearest day; a pointer past the midpoint between two days selects the
            // later one.
            double mouseHorValue = Math.Round(TheLineChartArea.AxisX.PixelPositionToValue(mouseHorPixelPos));
            ShowOneDayInfo(mouseHorValue);
        }

        /// <summary>
        /// Reads the Y value of each line at horValue in level 3, 2, 1 order. If horValue lies
        /// inside the visible X view, with an epsilon margin, each circle moves to its line's point
        /// and the bubble is filled and placed; otherwise both are hidden.
        /// </summary>
        private void ShowOneDayInfo(double horValue)
        {
            List<double> valueList = new List<double>();
            var lineList = new List<Series>() { Line_3, Line_2, Line_1 };

            foreach (var line in lineList)
            {
                double verValue;
                TryGetYValue(line, horValue, out verValue);
                valueList.Add(verValue);
            }

            double min = TheLineChartArea.AxisX.ScaleView.ViewMinimum;
            double max = TheLineChartArea.AxisX.ScaleView.ViewMaximum;
            if (horValue >= min - double.Epsilon && horValue <= max + double.Epsilon)
            {
                var horPixel = TheLineChartArea.AxisX.ValueToPixelPosition(horValue);

                for (int i = 0; i < 3; ++i)
                {
                    _keyPointCircles[i].Visible = true;

                    var verPixel = TheLineChartArea.AxisY.ValueToPixelPosition(valueList[i]);
                    _keyPointCircles[i].Location = new PointF((float)horPixel, (float)verPixel);
                }

                _dataInfoPanel.Visible = true;

                // The (int) cast truncates, so 2.9 shows in the bubble as 2 and -2.9 as -2.
                PrepareDataInfoPanel(DateTime.FromOADate(horValue), valueList.Select(x => (int)x).ToList());
                LocateDataInfoPanel((int)horPixel);
            }
            else
            {
                foreach (var c in _keyPointCircles)
                {
                    c.Visible = false;
                }
                _dataInfoPanel.Visible = false;
            }

            chartLine.Invalidate();
            // Runs even when the day lies outside the view, so the pie always reflects the values
            // just read.
            SetPieChartData(valueList);
        }

        private bool TryGetYValue(Series series, double horValue, out double verValue)
        {
            // Delegates to MSChartUtils.TryGetFirstYValue. ShowOneDayInfo ignores the returned
            // flag and uses whatever value comes back.
            return MSChartUtils.TryGetFirstYValue(series, horValue, out verValue);
        }

        /// <summary>设置数据信息提示框的位置。</summary>
        private void LocateDataInfoPanel(int horPixel)
        {
            DataInfoPanelUtils.LocateDataInfoPanel(_dataInfoPanel, TheLineChartArea, horPixel);
        }

        /// <summary>
        /// Fills the bubble for one day. The colors are assigned only the first time, reversed from
        /// AllColors to level 1, 2, 3. The values are reversed on a copy, so the caller's list
        /// keeps level 3 first. The bubble size is then measured with a temporary Graphics that the
        /// using block disposes.
        /// </summary>
        private void PrepareDataInfoPanel(DateTime dateTime, List<int> values)
        {
            _dataInfoPanel.DateTime = dateTime;

            if (_dataInfoPanel.ColorStar == null)
            {
                var allColors = AllColors;
                allColors.Reverse();
                _dataInfoPanel.ColorStar = allColors;
            }

            _dataInfoPanel.TextStar = GetBubbleQualityTextList();

            var valueStarCopy = new List<int>(values);
            valueStarCopy.Reverse();
            _dataInfoPanel.ValueStar = valueStarCopy;

            using (var g = this.CreateGraphics())
            {
                _dataInfoPanel.AdjustHintSize(g, Font);
            }
        }

        /// <summary>产生随机数据。</summary>
        public void GenerateRandomData()
        {
            // Fills thirty consecutive days with random values below 30000, 20000 and 10000 for
            // levels 3, 2 and 1, then goes through the normal SetLineChartData path.
            List<DateTime> dateList = new List<DateTime>();
            List<double> valueList3 = new List<double>();
            List<double> valueList2 = new List<double>();
            List<double> valueList1 = new List<double>();

            DateTime date = new DateTime(2012, 10, 1);
            Random r = new Random();
            for (int i = 0; i < 30; i++)
            {
                dateList.Add(date);
                date = date.AddDays(1);

                var v3 = r.NextDouble() * 30000;
                var v2 = r.NextDouble() * 20000;
                var v1 = r.NextDouble() * 10000;

                valueList3.Add(v3);
                valueList2.Add(v2);
                valueList1.Add(v1);
            }

            SetLineChartData(dateList, valueList3, valueList2, valueList1);
        }
        #endregion

        #region 饼图表

        private Series SeriesPie
        {
            get { return chartPie.Series["Series1"]; }
        }

        private ChartArea ThePieChartArea
        {
            get { return chartPie.ChartAreas["ChartArea1"]; }
        }

        /// <summary>
        /// Starts the pie in its empty state: one gray slice with 0% drawn over it by
        /// chartPie_Paint.
        /// </summary>
        private void InitPieChart()
        {
            InitPieChartStyle();
            InitPieChartEvent();

            ClearPieChartData();
        }

        /// <summary>初始化饼图的样式。</summary>
        private void InitPieChartStyle()
        {
            SeriesPie.ChartType = SeriesChartType.Pie;

            // The built-in pie legend is off; the shared legend panel names the colors.
            foreach (var legend in chartPie.Legends)
            {
                legend.Enabled = false;
            }

            SeriesPie.BorderColor = Color.White;
            SetPieChartBorder(true);

            SeriesPie.LabelForeColor = Color.White;
        }

        /// <summary>设置饼图是否具有边框。</summary>
        /// <remarks>有边框时，扇形之间具有白色间隔；没有边框时，扇形之间无间隔。</remarks>
        private void SetPieChartBorder(bool hasBorder)
        {
            if (hasBorder)
            {
                SeriesPie.BorderWidth = 2;
            }
            else
            {
                SeriesPie.BorderWidth = 0;
            }
        }

        /// <summary>初始化饼图的事件。</summary>
        private void InitPieChartEvent()
        {
            chartPie.Paint += chartPie_Paint;
        }

        /// <summary>当饼状图绘制时处理。</summary>
        private void chartPie_Paint(object sender, PaintEventArgs e)
        {
            // ClearPieChartData sets _isPieNullData and SetPieChartValue resets it, so 0% shows
            // only over the gray placeholder slice, centered in the clip rectangle by
            // _pieNullDataStringFormat.
            if (_isPieNullData)
            {
                e.Graphics.DrawString("0%", Font, Brushes.Black, e.ClipRectangle, _pieNullDataStringFormat);
            }
        }

        /// <summary>将三个数据对象添加到饼图。</summary>
        private void SetPieChartValue(IEnumerable<string> xValues, IEnumerable<double> yValues)
        {
            // xValues become the slice labels (percent strings) and yValues the slice sizes.
            // Exactly three are expected because the loop below reads points 0 to 2;
            // SetPieChartData makes sure of that.
            SeriesPie.Points.DataBindXY(xValues.ToArray(), new[] { yValues.ToArray() });

            // Slice colors follow the same level 3, 2, 1 order as the lines.
            var colors = new[] { _colorStar_3, _colorStar_2, _colorStar_1 };

            for (int i = 0; i < 3; ++i)
            {
                var data = SeriesPie.Points[i];
                data.Color = colors[i];
            }

            // Leaves the empty state: 0% is no longer drawn and the white gaps between slices come
            // back.
            _isPieNullData = false;
            SetPieChartBorder(true);
        }

        /// <summary>清除饼状图中的数据。</summary>
        private void ClearPieChartData()
        {
            // A single slice of value 1 fills the whole circle in light gray.
            SeriesPie.Points.DataBindXY(new[] { string.Empty }, new[] { new double[] { 1 } });
            SeriesPie.Points[0].Color = System.Drawing.Color.LightGray;

            _isPieNullData = true;
            SetPieChartBorder(false);
            chartPie.Invalidate();
        }

        /// <summary>设置饼状图的数据。</summary>
        public void SetPieChartData(IEnumerable<double> values)
        {
            var sum = values != null ? values.Sum() : 0;

            // A null list, a count other than three, or a sum at or below epsilon clears the pie.
            // Negative values can bring the sum down as well: 5, -5, 0 sums to 0 and also clears
            // it.
            if (values == null || values.Count() != 3 || sum <= double.Epsilon)
            {
                ClearPieChartData();
                return;
            }

            // 计算百分比的整数部分。
            int thirdPercent = (int)Math.Round(values.ElementAt(2) * 100.00 / sum, 0);

            // 由于扇形的弧度是按浮点数转换的，使用四舍五入后的结果，总和超过 100% 了，所以求最小值。
            int secondPercent = Math.Min((int)Math.Round(values.ElementAt(1) * 100.00 / sum, 0), 100 - thirdPercent);
            // The first two percentages are rounded, and the remainder goes to the last so the
            // labels add up to 100. For example, 1, 1, 1 gives 33 and 33, then 34. Capping the
            // second value at 100 - thirdPercent keeps the remainder from going below zero.
            int firstPercent = 100 - thirdPercent - secondPercent;

            // The labels follow the position of the values: firstPercent labels the first value, thirdPercent
            // the last.
            var percentItems = new[] { firstPercent, secondPercent, thirdPercent }.Select(x => x.ToString() + "%");

            // Math.Round uses banker's rounding by default, so 12.5 becomes 12. Values 1, 1, 2
            // give 50 for the last, min(25, 50) = 25 for the middle and 100 - 50 - 25 = 25 for the
            // first.
            SetPieChartValue(percentItems, values); // 饼图绘制部分。        
        }
        #endregion

        #region 每种优选内容质量度区分图例

        /// <summary>初始化图例。</summary>
        private void InitChartLegend()
        {
            // For each level adds a text and then a color sample to one horizontal layout, in
            // level 3, 2, 1 order, so AllColors[i] matches GetLegendQualityTextList()[i].
            for (int i = 0; i < QUALITY_LEVEL_COUNT; i++)
            {
                var textElement = new OneLineText();
                // The color reaches qualityGraphElement_Paint as its param. The 45 by 10 box is
                // wider than the 25-pixel line drawn in it, which leaves a gap before the next
                // label.
                var qualityGraph = new FreeLayoutGraphicPanel(qualityGraphElement_Paint, AllColors[i], new Size(45, 10));

                // 对象作为容器绑定。
                _legendQualityText.Add(textElement);
                _legendQualityGraph.Add(qualityGraph);

                _stackHorLayout.AddLayout(textElement);
                _stackHorLayout.AddLayout(qualityGraph);
            }

            // The texts are set before AdjustLegendLayout, which measures them.
            UpdateLegendQualityText();
            AdjustLegendLayout();
        }

        /// <summary>
        /// Measures the texts, sizes the layout, then places it at LEGEND_LEFT_OFFSET, aligned to
        /// the bottom of panelLegend: in a 25-pixel panel a 15-pixel-high layout gets top 10.
        /// </summary>
        private void AdjustLegendLayout()
        {
            // 调整图例中文本的大小。
            AdjustAllOneLineTextSize();

            // 调整横向布局对象的大小如同调整纵向布局对象的大小。
            _stackHorLayout.AdjustSize();

            Size stackLayoutSize = _stackHorLayout.GetHintSize();

            // 图例横向放在底部
            Rectangle legendArea = new Rectangle(new Point(LEGEND_LEFT_OFFSET, panelLegend.Height - stackLayoutSize.Height), stackLayoutSize);

            _stackHorLayout.AdjustPosition(legendArea);
            panelLegend.Invalidate();
        }

        /// <summary>更新图例当中的优选内容质量度文本。</summary>
        private void UpdateLegendQualityText()
        {
            var list = GetLegendQualityTextList();

            // Works only when both lists hold exactly three entries; otherwise the old texts stay.
            if (list != null && list.Count == QUALITY_LEVEL_COUNT
                && _legendQualityText != null && _legendQualityText.Count == QUALITY_LEVEL_COUNT)
            {
                for (int i = 0; i < QUALITY_LEVEL_COUNT; ++i)
                {
                    _legendQualityText[i].Text = list[i];
                }
            }
        }

        /// <summary>调整图例中所有文本的大小。</summary>
        private void AdjustAllOneLineTextSize()
        {
            if (_legendQualityText != null)
            {
                // Text is measured with a Graphics from CreateGraphics, which the using block
                // disposes right after.
                using (var g = this.CreateGraphics())
                {
                    foreach (var textElement in _legendQualityText)
                    {
                        textElement.UpdateTextSize(g, this.Font);
                    }
                }
            }
        }

        /// <summary>
        /// Hooked in the designer to the Paint event of panelLegend; it draws the legend texts and
        /// color samples in the areas AdjustLegendLayout gave them.
        /// </summary>
        private void panelHeader_Paint(object sender, PaintEventArgs e)
        {
            foreach (var textElement in _legendQualityText)
            {
                textElement.Draw(e.Graphics, Font);
            }

            foreach (var graphPanel in _legendQualityGraph)
            {
                graphPanel.Draw(sender, e);
            }
        }

        private void qualityGraphElement_Paint(Graphics g, Rectangle bounds, object param)
        {
            Color color = (Color)param;

            using (var pen = new Pen(color, 2))
            {
                int y = (bounds.Top + bounds.Bottom) / 2;
                g.DrawLine(pen, bounds.Left, y, bounds.Left + 25, y);
            }
        }
        #endregion

        #region 优选内容质量度变化面板

        private void InitChangePanel()
        {
            InitChangePanelUI();
            InitChangePanelEvent();
        }

        private void InitChangePanelEvent()
        {
            panelChange.Paint += panelChange_Paint;
        }

        private void panelChange_Paint(object sender, PaintEventArgs e)
        {
            // HasChangeValues chooses between the full row of texts and icons and the single
            // no-data text; UpdateChangePanelUI lays out both.
            if (HasChangeValues)
            {
                foreach (var textElement in _changePanelAllText)
                {
                    textElement.Draw(e.Graphics, Font);
                }

                foreach (var iconElement in _change_inc_dec_image)
                {
                    iconElement.Draw(sender, e);
                }
            }
            else // 没有变化的信息
            {
                // 显示为横排
                _change_no_data.Draw(e.Graphics, Font);
            }
        }

        /// <summary>
        /// Builds the row: the description, then for each level a 15-pixel spacer, the name, the
        /// change word, a 20 by 20 icon and the number. Icons have a null param until a change
        /// value arrives, so they draw nothing. _change_no_data is created before
        /// UpdateChangePanelUI, which uses it when no values are set.
        /// </summary>
        private void InitChangePanelUI()
        {
            // 填优选内容质量度变化的描述
            _change_Description = new OneLineText();
            _chagnePanelStackHorLayout.AddLayout(_change_Description);

            // 1，2，3优选内容质量度变化情况
            for (int i = 0; i < QUALITY_LEVEL_COUNT; i++)
            {
                var name = new OneLineText();
                var change = new OneLineText();
                var image = new FreeLayoutGraphicPanel(ChangeIncDecImage_Paint, null, new Size(20, 20));
                var value = new OneLineText();

                _change_quality_name[i] = name;
                _change_quality_change[i] = change;
                _change_inc_dec_image[i] = image;
                _change_quality_value[i] = value;

                _chagnePanelStackHorLayout.AddLayout(FreeLayoutGraphicPanel.CreateSpacingPanel(new Size(15, 0)));
                _chagnePanelStackHorLayout.AddLayout(name);
                _chagnePanelStackHorLayout.AddLayout(change);
                _chagnePanelStackHorLayout.AddLayout(image);
                _chagnePanelStackHorLayout.AddLayout(value);
            }

            // 集合
            _changePanelAllText.Add(_change_Description);
            // _changePanelAllText holds every text element, so measuring and drawing loop over one
            // list; the icons are not in it and are drawn separately.
            _changePanelAllText.AddRange(_change_quality_name);
            _changePanelAllText.AddRange(_change_quality_change);
            _changePanelAllText.AddRange(_change_quality_value);

            // 没有变动信息时，填入
            _change_no_data = new OneLineText();

            // 读取图片
            _imgIncrease = Properties.Resources.cost_rate_up;
            _imgDecrease = Properties.Resources.cost_rate_down;
            _imgEqual = Properties.Resources.cost_rate_none;

            UpdateChangePanelUI();
        }

        /// <summary>
        /// With values, fills the texts, re-measures them and lays out the row at
        /// LEGEND_LEFT_OFFSET, aligned to the panel bottom; without values, lays out only the
        /// no-data text. Runs at construction, on new data and on culture change.
        /// </summary>
        private void UpdateChangePanelUI()
        {
            if (HasChangeValues)
            {
                _change_Description.Text = SR.AO_QUALITY_CHART_CHANGE_DES;

                List<string> questList = new List<string>() { SR.AO_QUALITY_CHART_CHANGE_QUALITY_1,
                                SR.AO_QUALITY_CHART_CHANGE_QUALITY_2,
                                SR.AO_QUALITY_CHART_CHANGE_QUALITY_3 };

                for (int i = 0; i < QUALITY_LEVEL_COUNT; ++i)
                {
                    // 先填优选内容质量度名称
                    _change_quality_name[i].Text = questList[i];

                    // 处理优选内容质量度变化
                    int changeValue;
                    if (TryGetChangeValue(i, out changeValue))
                    {
                        string des;
                        Image image;
                        Color color;
                        GetChangeValueInfo(changeValue, out des, out image, out color);

                        _change_quality_change[i].Text = des;

                        _change_inc_dec_image[i].Param = image;

                        // Only the magnitude is shown, and the sign is carried by the word, icon
                        // and color: -3 gives the decrease text, the down icon and 3 in green,
                        // while 0 gives the equal text, the level icon and no number.
                        int value = Math.Abs(changeValue);
                        _change_quality_value[i].Text = (value != 0 ? value.ToString() : string.Empty);
                        _change_quality_value[i].TextColor = color;
                    }
                }

                using (var g = this.CreateGraphics())
                {
                    foreach (var textElement in _changePanelAllText)
                    {
                        textElement.UpdateTextSize(g, this.Font);
                    }
                }

                // Sizes the layout from the element sizes measured just above, then places it.
                _chagnePanelStackHorLayout.AdjustSize();

                Size stackLayoutSize = _chagnePanelStackHorLayout.GetHintSize();
                Rectangle legendArea = new Rectangle(new Point(LEGEND_LEFT_OFFSET, panelChange.Height - stackLayoutSize.Height), stackLayoutSize);
                _chagnePanelStackHorLayout.AdjustPosition(legendArea);
            }
            else
            {
                _change_no_data.Text = SR.AO_QUALITY_CHART_CHANGE_NO_DATA;
                using (var g = this.CreateGraphics())
                {
                    _change_no_data.UpdateTextSize(g, this.Font);
                }

                Size textSize = _change_no_data.GetHintSize();
                // The no-data text is placed like the full row, at LEGEND_LEFT_OFFSET and aligned
                // to the panel bottom.
                _change_no_data.Area = new Rectangle(new Point(LEGEND_LEFT_OFFSET, panelChange.Height - textSize.Height), textSize);
            }

            panelChange.Invalidate(); // 对文本和布局调整后，无论成功与否，进行重绘
        }

        /// <summary>是否有变化值</summary>
        private bool HasChangeValues
        {
            get
            {
                // Only exactly three values count; SetQualityChangeData stores null for anything
                // else.
                return _listChangeValues != null && _listChangeValues.Count == QUALITY_LEVEL_COUNT;
            }
        }
        
        private bool TryGetChangeValue(int index, out int value)
        {
            // With no data or an out-of-range index this gives 0 and false, and
            // UpdateChangePanelUI then leaves that level's texts unchanged.
            if (HasChangeValues && index >= 0 && index < QUALITY_LEVEL_COUNT)
            {
                value = _listChangeValues[index];
                return true;
            }

            value = 0;
            return false;
        }

        private void GetChangeValueInfo(int value, out string des, out Image image, out Color color)
        {
            if (value > 0)
            {
                des = SR.AO_QUALITY_CHART_CHANGE_INCREASE;
                image = _imgIncrease;
                color = _colorIncrease;
            }
            else if (value < 0)
            {
                des = SR.AO_QUALITY_CHART_CHANGE_DECREASE;
                image = _imgDecrease;
                color = _colorDecrease;
            }
            else
            {
                des = SR.AO_QUALITY_CHART_CHANGE_EQUAL;
                image = _imgEqual;
                color = _colorEqual;
            }
        }

        public void SetQualityChangeData(List<int> changeValues)
        {
            // The caller's list itself is stored, not a copy, so later edits by the caller show up
            // at the next UpdateChangePanelUI.
            if (changeValues != null && changeValues.Count == QUALITY_LEVEL_COUNT)
            {
                _listChangeValues = changeValues;
            }
            else
            {
                _listChangeValues = null;
            }

            UpdateChangePanelUI(); // 调整UI
        }

        /// <summary>生成三个随机优选内容质量度变化数据。</summary>
        public void GenarateRandomQulityChangeData()
        {
            Random r = new Random();

            List<int> changeValues = new List<int>();
            for (int i = 0; i < QUALITY_LEVEL_COUNT; ++i)
            {
                // Next(10) gives 0 to 9, so the values range from -5 to 4.
                changeValues.Add(r.Next(10) - 5);
            }

            SetQualityChangeData(changeValues);
        }

        private void ChangeIncDecImage_Paint(Graphics g, Rectangle bounds, object param)
        {
            // param holds the Image set by UpdateChangePanelUI, or null before any change value,
            // in which case nothing is drawn.
            Image image = param as Image;

            if (image != null)
            {
                var imgSize = image.Size;
                // Centers the image in bounds: bounds 20 wide starting at x 100 with a 12-pixel
                // image give x = (100 + 120 - 12) / 2 = 104.
                int x = (bounds.Left + bounds.Right - imgSize.Width) / 2;
                int y = (bounds.Top + bounds.Bottom - imgSize.Height) / 2;

                g.DrawImage(image, new Rectangle(new Point(x, y), imgSize));
            }
        }
        #endregion

        /// <summary>设置标题文本。</summary>
        public void SetHeaderText()
        {
            // Also called from OnCultureChanged, so the header picks up the current localized
            // string.
            labelHeader.Text = SR.AO_QUALITY_CHART_HEADER_DES;
        }

        #region 集合常量

        /// <summary>
        /// Loops over the levels use this count, but ShowOneDayInfo and SetPieChartValue use a
        /// literal 3 and the color lists hold three entries, so all of these must agree.
        /// </summary>
        private const int QUALITY_LEVEL_COUNT = 3; // 优选内容质量度水平
        private const int LEGEND_LEFT_OFFSET = 55; // 图例与其它元素的水平偏移空格（如优选内容质量度变化的图例）
        /// <summary>
        /// Used both as the Y divisor in AdjustView and as the fixed Y maximum for all-zero data.
        /// </summary>
        private const int GRID_COUNT = 5; // 垂直方向的网格数

        // 折线颜色
        private Color _colorStar_3 = Color.FromArgb(0, 120, 202); //#0078CA
        /// <summary>
        /// Every color list built from these fields runs star 3, 2, 1, the same order as the lines.
        /// </summary>
        private Color _colorStar_2 = Color.FromArgb(36, 159, 1);  //#249F01
        private Color _colorStar_1 = Color.FromArgb(236, 65, 12); //#EC410C

        /// <summary>自定义数据格式</summary>
        private const string FORMAT_CUSTOM = "yes!Custom";

        /// <summary>饼图中没有数据时的字符串格式。</summary>
        private StringFormat _pieNullDataStringFormat = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        // 优先内容质量度水平文本
        private List<OneLineText> _legendQualityText = new List<OneLineText>();
        /// <summary>
        /// Parallel to _legendQualityText: entry i is the color sample for the text at i.
        /// </summary>
        private List<FreeLayoutGraphicPanel> _legendQualityGraph = new List<FreeLayoutGraphicPanel>();
        // 图例的布局
        private StackHorizontalLayout _stackHorLayout = new StackHorizontalLayout()
        {
            Alignment = StackHorizontalAlignment.Left
        };
        #endregion

        #region 集合变量

        // 关键点圆圈
        private List<KeyPointCircle> _keyPointCircles;

        // 数据信息提示窗口
        private DataInfoPanel _dataInfoPanel;

        // 饼图中是否为空数据。
        private bool _isPieNullData;

        // 比较项文本
        private OneLineText _change_Description;

        // 优选内容质量度变化图标
        private Image _imgIncrease;
        private Image _imgDecrease;
        private Image _imgEqual;

        private Color _colorIncrease = Color.Red;
        private Color _colorDecrease = Color.Green;
        private Color _colorEqual = Color.Gray;

        private StackHorizontalLayout _chagnePanelStackHorLayout = new StackHorizontalLayout()
        {
            Alignment = StackHorizontalAlignment.Left
        };

        /// <summary>
        /// One element per level, indexed like questList in UpdateChangePanelUI and filled by
        /// InitChangePanelUI.
        /// </summary>
        OneLineText[] _change_quality_name = new OneLineText[QUALITY_LEVEL_COUNT];
        OneLineText[] _change_quality_change = new OneLineText[QUALITY_LEVEL_COUNT];
        OneLineText[] _change_quality_value = new OneLineText[QUALITY_LEVEL_COUNT];
        FreeLayoutGraphicPanel[] _change_inc_dec_image = new FreeLayoutGraphicPanel[QUALITY_LEVEL_COUNT];

        // 显示变化信息
        List<OneLineText> _changePanelAllText = new List<OneLineText>();
        OneLineText _change_no_data;
        /// <summary>
        /// Either null or exactly three values; it is set only through SetQualityChangeData.
        /// </summary>
        List<int> _listChangeValues;

        #endregion
    }
}
