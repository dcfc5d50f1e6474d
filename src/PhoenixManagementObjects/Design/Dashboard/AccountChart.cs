/*
 * Draws a dashboard line chart of up to two daily performance columns over a date range, each
 * column on its own Y axis, with year labels under the date axis, zooming along X and a hover
 * readout. Callers pick columns through FirstChoose and then SecChoose, set AxisXRange, pass the
 * daily values through DataCollection2 and DataCollection1, and finally call AlignYAxis.
 * AlignYAxis picks step sizes so both axes share gridlines, and through the private Y1Max and
 * Y2Max setters it writes the Y labels and reloads the series points. The scroll-bar, view-changed
 * and label handlers share the X zoom state, and label1 is enabled only while the axis is zoomed,
 * so clicking it can undo the zoom. Mouse moves snap to the nearest axis unit, look up each
 * visible series' value there, and repaint two marker circles and an info panel over the chart.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;
using GarveRel.PhoenixManagementObjects.Design.Chart;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;

#endregion

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    public partial class AccountChart : SageUserControl
    {
        #region property

        /// <summary>
        /// Hides the zoom-reset label. InitUI shows it again, disabled, which is the same state the
        /// constructor leaves it in.
        /// </summary>
        public void ResetUI()
        {
            label1.Visible = false;
        }

        public void InitUI()
        {
            label1.Visible = true;
            label1.Enabled = false;
        }

        /// <summary>
        /// Number of series slots the hover code handles. ShowOneDayInfo indexes _keyPointCircles
        /// up to this count, so InitKeyPointCircles must create at least this many circles.
        /// </summary>
        private const int SERIES_COUNT = 2;
        /// <summary>
        /// Display names of the five columns as read at construction. GetName compares series names
        /// against these, so CultureChanged reloads them only after it has mapped the old names.
        /// </summary>
        public string IMPER = SR.Performance_Column_Impressions;
        public string CLICKS = SR.Performance_Column_Clicks;
        public string CTR = SR.Performance_Column_CTR;
        public string TRANSFER = SR.Performance_Trans;
        public string COST = SR.Performance_Column_Cost;
        /// <summary>
        /// Line and Y-label colors per column, picked by GetColor; a name outside these five falls
        /// back to black.
        /// </summary>
        private Color IMPER_COLOR = ColorTranslator.FromHtml("#FF3502");
        private Color CLICKS_COLOR = ColorTranslator.FromHtml("#64D3D1");
        private Color CTR_COLOR = ColorTranslator.FromHtml("#FFA817");
        private Color TRANSFER_COLOR = ColorTranslator.FromHtml("#972EF7");
        private Color COST_COLOR = ColorTranslator.FromHtml("#0C8BF5");
        /// <summary>
        /// Color of the year labels that AxisXRange writes on the second label row.
        /// </summary>
        private Color X_LABEL_COLOR = ColorTranslator.FromHtml("#3c3c3c");
        /// <summary>
        /// When false, SeriesToolTip shows a dash in place of every value.
        /// </summary>
        public bool IsValidData = true;

        #endregion

        #region Construct function

        /// <summary>
        /// Caches the chart area and both series by the names InitializeComponent gives them. These
        /// name lookups happen only here, so later renaming by FirstChoose and SecChoose leaves the
        /// cached references valid. The second series and secondary axis start disabled until
        /// DataCollection2 receives data.
        /// </summary>
        public AccountChart()
        {
            InitializeComponent();

            chartArea = Chart1.ChartAreas[0];
            chartArea.AxisY2.Enabled = AxisEnabled.False;
            seriesFirst = Chart1.Series["Default"];
            seriesSec = Chart1.Series["Series2"];
            seriesSec.Enabled = false;

            Chart1.BorderlineColor = Color.FromArgb(0, 0, 0, 0);
            chartArea.AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.All;

            label1.Text = SR.Chart_All;

            // Both handlers end in ResetAllLinkStatus, which keeps label1's enabled state in step
            // with the zoom.
            Chart1.AxisScrollBarClicked += Chart1_AxisScrollBarClicked;
            Chart1.CursorPositionChanged += Chart1_CursorPositionChanged;

            label1.Enabled = false;
            label1.Visible = true;

            // The hover circles, info panel and mouse and paint handlers are set up last, after
            // Chart1 exists.
            InitLineChart();
        }

        private void Chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            ResetAllLinkStatus();
        }

        /// <summary>
        /// One ZoomReset call undoes one zoom level, so the loop repeats it until no zoom remains
        /// and the whole date range is visible again.
        /// </summary>
        private void Chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            if (e.ButtonType == ScrollBarButtonType.ZoomReset)
                while (chartArea.AxisX.ScaleView.IsZoomed)
                    chartArea.AxisX.ScaleView.ZoomReset();
            ResetAllLinkStatus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: one chart area named Default, a legend docked at the top, two
        /// DateTime line series and the clickable label. The second series is bound to the
        /// secondary Y axis, which ShowOneDayInfo relies on when it pairs slot 1 with AxisY2.
        /// AxisViewChanged and label1's Click are wired here; the other chart events are wired in
        /// the constructor and InitLineChartEvent. The sample custom labels added here are cleared
        /// once AxisXRange and the Y-max setters write their own.
        /// </summary>
        private void InitializeComponent()
        {
            var chartArea1 = new ChartArea();
            var customLabel1 = new CustomLabel();
            var customLabel2 = new CustomLabel();
            var customLabel3 = new CustomLabel();
            var customLabel4 = new CustomLabel();
            var legend1 = new Legend();
            var series1 = new Series();
            var series2 = new Series();
            var title1 = new Title();
            Chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            label1 = new Label();
            ((ISupportInitialize)(Chart1)).BeginInit();
            SuspendLayout();
            // 
            // Chart1
            // 
            Chart1.BorderlineDashStyle = ChartDashStyle.Solid;
            Chart1.BorderSkin.BackColor = Color.White;
            customLabel1.ForeColor = Color.Red;
            customLabel1.LabelMark = LabelMarkStyle.LineSideMark;
            customLabel1.RowIndex = 1;
            customLabel1.Text = "df";
            customLabel1.ToPosition = 8000D;
            chartArea1.AxisX.CustomLabels.Add(customLabel1);
            chartArea1.AxisX.InterlacedColor = Color.White;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.ForeColor = Color.Gray;
            chartArea1.AxisX.LabelStyle.Format = "MM.dd";
            chartArea1.AxisX.LineColor = Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = Color.FromArgb(237, 237, 237);
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.ScaleView.MinSize = 0D;
            customLabel2.FromPosition = -10D;
            customLabel2.Text = "12902";
            customLabel2.ToPosition = 10D;
            customLabel3.Text = "12345";
            customLabel3.ToPosition = 40D;
            customLabel4.FromPosition = 20D;
            customLabel4.Text = "2345676";
            customLabel4.ToPosition = 60D;
            chartArea1.AxisY.CustomLabels.Add(customLabel2);
            chartArea1.AxisY.CustomLabels.Add(customLabel3);
            chartArea1.AxisY.CustomLabels.Add(customLabel4);
            chartArea1.AxisY.Interval = 20D;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font("微软雅黑", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = Color.OliveDrab;
            chartArea1.AxisY.LineColor = Color.FromArgb(235, 235, 235);
            chartArea1.AxisY.LineDashStyle = ChartDashStyle.NotSet;
            chartArea1.AxisY.MajorGrid.LineColor = Color.FromArgb(237, 237, 237);
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Maximum = 100D;
            chartArea1.AxisY.TextOrientation = TextOrientation.Horizontal;
            chartArea1.AxisY.TitleAlignment = StringAlignment.Near;
            chartArea1.AxisY2.Enabled = AxisEnabled.False;
            chartArea1.AxisY2.Interval = 20D;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font("微软雅黑", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = Color.OliveDrab;
            chartArea1.AxisY2.LineColor = Color.FromArgb(235, 235, 235);
            chartArea1.AxisY2.MajorGrid.LineColor = Color.FromArgb(237, 237, 237);
            chartArea1.AxisY2.MajorTickMark.Enabled = false;
            chartArea1.AxisY2.Maximum = 100D;
            chartArea1.BackColor = Color.White;
            chartArea1.BackSecondaryColor = Color.Transparent;
            chartArea1.BorderColor = Color.Transparent;
            chartArea1.BorderDashStyle = ChartDashStyle.Solid;
            chartArea1.Name = "Default";
            Chart1.ChartAreas.Add(chartArea1);
            Chart1.Dock = DockStyle.Fill;
            Chart1.IsSoftShadows = false;
            legend1.Alignment = StringAlignment.Far;
            legend1.BackColor = Color.Transparent;
            legend1.Docking = Docking.Top;
            legend1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.LegendStyle = LegendStyle.Row;
            legend1.Name = "Default";
            Chart1.Legends.Add(legend1);
            Chart1.Location = new Point(0, 0);
            Chart1.Name = "Chart1";
            series1.BorderColor = Color.FromArgb(180, 26, 59, 105);
            series1.BorderWidth = 2;
            series1.ChartArea = "Default";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.FromArgb(255, 0, 0);
            series1.Legend = "Default";
            series1.Name = "Default";
            series1.XValueType = ChartValueType.DateTime;
            series2.BorderColor = Color.FromArgb(180, 0, 0, 255);
            series2.BorderWidth = 2;
            series2.ChartArea = "Default";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.FromArgb(100, 211, 209);
            series2.Legend = "Default";
            series2.Name = "Series2";
            series2.XValueType = ChartValueType.DateTime;
            series2.YAxisType = AxisType.Secondary;
            Chart1.Series.Add(series1);
            Chart1.Series.Add(series2);
            Chart1.Size = new Size(459, 279);
            Chart1.TabIndex = 0;
            title1.Name = "Title1";
            Chart1.Titles.Add(title1);
            Chart1.AxisViewChanged += Chart1_ScaleViewChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Cursor = Cursors.Hand;
            label1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(0)));
            label1.ForeColor = Color.Blue;
            label1.Location = new Point(31, 10);
            label1.Name = "label1";
            label1.Size = new Size(33, 14);
            label1.TabIndex = 2;
            label1.Text = "全部";
            label1.Click += label1_Click;
            Controls.Add(label1);
            Controls.Add(Chart1);
            Name = "AccountChart";
            Size = new Size(459, 279);
            ((ISupportInitialize)(Chart1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion

        #region fields

        public System.Windows.Forms.DataVisualization.Charting.Chart Chart1;
        /// <summary>
        /// Chart1.ChartAreas[0], cached by the constructor; all axis changes below go through it.
        /// </summary>
        private ChartArea chartArea;
        private Series seriesFirst;
        /// <summary>
        /// Drawn against the secondary axis. Its Enabled flag decides whether AlignYAxis, the hover
        /// readout, SaveImage and CultureChanged include it.
        /// </summary>
        private Series seriesSec;
        private bool clickFlag;
        /// <summary>
        /// Enabled only while the X axis is zoomed; clicking it resets the zoom.
        /// </summary>
        private Label label1;
        public bool IsImperZero;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private Container components = null;

        private string firstChoose;
        private string secChoose;
        /// <summary>
        /// Last range given to AxisXRange, with Start and End cast to DateTime. The Y-max setters,
        /// SaveImage and the view-change handler all read it, so AxisXRange must be set before
        /// AlignYAxis.
        /// </summary>
        private AxisRange axisXRange;
        /// <summary>
        /// One value per day, starting at axisXRange.Start, plotted by LoadData.
        /// </summary>
        private List<double> dataCol1;
        private List<double> dataCol2;
        /// <summary>
        /// Set by AlignYAxis when a column's maximum is zero; the Y-max setters then write a single
        /// zero label instead of a scale.
        /// </summary>
        private bool firstSerieZero;
        private bool secSerieZero;
        /// <summary>
        /// Label step per axis, computed by AlignYAxis before the Y-max setters read it.
        /// </summary>
        private int firstAxisInterval;
        private int secondAxisInterval;
        public PerformanceDatePicker datapicker;
        /// <summary>
        /// One marker per series slot: index 0 follows seriesFirst and index 1 follows seriesSec.
        /// </summary>
        private List<KeyPointCircle> _keyPointCircles;
        /// <summary>
        /// Floating readout of the hovered day and the series values, drawn in chartLine_Paint.
        /// </summary>
        private DataInfoPanel _dataInfoPanel;

        /// <summary>
        ///     Gets or sets first choose item.
        /// </summary>
        public string FirstChoose
        {
            get { return firstChoose; }
            set
            {
                firstChoose = value;
                // The second series is cleared and disabled before the first is renamed and
                // recolored, so a second column has to be chosen through SecChoose after this
                // setter runs.
                if (seriesSec != null)
                {
                    seriesSec.Name = "";
                    seriesSec.Enabled = false;
                }
                seriesFirst.Name = value;
                // GetColor calls Equals on value, so a null value throws here.
                seriesFirst.Color = GetColor(value);
                chartArea.AxisY.LabelStyle.ForeColor = GetColor(value);
            }
        }

        /// <summary>
        ///     Gets or sets second choose item.
        /// </summary>
        public string SecChoose
        {
            get { return secChoose; }
            set
            {
                secChoose = value;
                // Turns the second series on, but AxisY2 stays disabled until DataCollection2
                // receives a non-empty list.
                seriesSec.Enabled = true;
                seriesSec.Name = value;
                seriesSec.Color = GetColor(value);
                chartArea.AxisY2.LabelStyle.ForeColor = GetColor(value);
            }
        }

        /// <summary>
        ///     Gets or sets AxisX range.
        /// </summary>
        public AxisRange AxisXRange
        {
            get { return axisXRange; }
            set
            {
                // Reset the graph state.
                while (chartArea.AxisX.ScaleView.IsZoomed)
                    chartArea.AxisX.ScaleView.ZoomReset();

                // label1 is disabled because the zoom has just been cleared.
                label1.Enabled = false;
                axisXRange = value;
                // Start and End must hold DateTime values, or the casts throw. The stored range
                // keeps the caller's dates; the widened dates below apply only to the axis.
                var startDate = (DateTime)value.Start;
                var endDate = (DateTime)value.End;
                // A single-day range is widened by one day on each side, so the axis has a
                // non-zero width and the lone point sits in its middle.
                if (startDate == endDate)
                {
                    startDate = startDate.AddDays(-1);
                    endDate = endDate.AddDays(1);
                    chartArea.AxisX.Interval = 1;
                }
                else
                {
                    // counts is the number of days shown, both ends included. The label step grows
                    // by one for every 18 days: 10 days gives 1 + 10/18 = 1, 18 days gives 2, and
                    // 40 days gives 3.
                    int counts = (endDate - startDate).Days + 1;
                    chartArea.AxisX.Interval = 1 + counts / 18;
                    // With a step of one (fewer than 18 days) every day already has a label, so
                    // zooming and cursor selection are turned off; longer ranges allow them.
                    if (chartArea.AxisX.Interval == 1)
                    {
                        chartArea.AxisX.ScaleView.Zoomable = false;
                        chartArea.CursorX.IsUserSelectionEnabled = false;
                    }
                    else
                    {
                        chartArea.AxisX.ScaleView.Zoomable = true;
                        chartArea.CursorX.IsUserSelectionEnabled = true;
                    }
                }

                // Set scale axix boundary.
                chartArea.AxisX.Minimum = startDate.ToOADate();
                // Axis limits are OLE Automation dates, the same unit LoadData uses for point X
                // values, so one day is 1.0 on this axis.
                chartArea.AxisX.Maximum = endDate.ToOADate();

                // Set horinzontal axis' CustomLabel.
                chartArea.AxisX.CustomLabels.Clear();
                CustomLabel customLabel;
                // Year labels go on label row 1, below the day labels. yearDiff counts the
                // calendar-year boundaries crossed, and IsChange is true when the range starts in
                // a year other than the current one.
                var yearDiff = endDate.Year - startDate.Year;
                DateTime nowTime = DateTime.Now;
                var IsChange = nowTime.Year - startDate.Year == 0 ? false : true;
                // For a range that crosses years, the first label runs from the axis minimum to
                // the next January 1, each middle year covers a whole year, and the last label
                // runs from its January 1 to the axis maximum. A range crossing one boundary
                // therefore gets two labels.
                if (yearDiff != 0)
                {
                    customLabel = null;
                    var axisLeft = chartArea.AxisX.Minimum;
                    var dateTime = new DateTime(startDate.Year, 1, 1);
                    // axisRight holds a width in days, not a position; each label ends at axisLeft
                    // + axisRight.
                    double axisRight = dateTime.AddYears(1).ToOADate() - axisLeft;
                    customLabel = new CustomLabel(axisLeft, axisLeft + axisRight,
                        startDate.Year.ToString(),
                        1, LabelMarkStyle.LineSideMark);
                    customLabel.ForeColor = X_LABEL_COLOR;
                    chartArea.AxisX.CustomLabels.Add(customLabel);
                    for (int i = 1; i <= yearDiff; ++i)
                    {
                        dateTime = dateTime.AddYears(1);
                        axisLeft = dateTime.ToOADate();
                        if (i == yearDiff)
                            axisRight = chartArea.AxisX.Maximum - axisLeft;
                        else
                            axisRight = dateTime.AddYears(1).ToOADate() - axisLeft;
                        customLabel = new CustomLabel(axisLeft, axisLeft + axisRight,
                            dateTime.Year.ToString(),
                            1, LabelMarkStyle.LineSideMark);
                        customLabel.ForeColor = X_LABEL_COLOR;
                        chartArea.AxisX.CustomLabels.Add(customLabel);
                    }
                }
                else
                {
                    // Within a single year, the year label is drawn only when that year is the
                    // current year; otherwise the X axis gets no year row.
                    if (!IsChange)
                    {
                        CustomLabel cLabel = null;
                        double cAxisLeft = chartArea.AxisX.Minimum;
                        double cAxisRight = chartArea.AxisX.Maximum;
                        cLabel = new CustomLabel(cAxisLeft, cAxisRight,
                            startDate.Year.ToString(),
                            1, LabelMarkStyle.LineSideMark);
                        cLabel.ForeColor = X_LABEL_COLOR;
                        chartArea.AxisX.CustomLabels.Add(cLabel);
                    }
                }
            }
        }

        /// <summary>
        ///     Sets first ValueColumn's AxisY range.
        /// </summary>
        [Obsolete]
        public AxisRange AxisYRange1
        {
            set
            {
                // Sets the primary Y limits directly, without rebuilding labels or reloading data
                // as the Y1Max path used by AlignYAxis does.
                chartArea.AxisY.Minimum = (double)value.Start;
                chartArea.AxisY.Maximum = (double)value.End;
            }
        }

        /// <summary>
        ///     Sets second ValueColumn's AxisY range.
        /// </summary>
        [Obsolete]
        public AxisRange AxisYRange2
        {
            set
            {
                chartArea.AxisY2.Minimum = (double)value.Start;
                chartArea.AxisY2.Maximum = (double)value.End;
            }
        }

        /// <summary>
        ///     Gets first ValueColumn's AxisY max.
        /// </summary>
        private double Y1Max
        {
            get { return chartArea.AxisY.Maximum; }
            set
            {
                chartArea.AxisY.Maximum = value;
                // The step must already have been computed by AlignYAxis. length is that step
                // truncated to an integer and serves as the half-width of each label's span.
                chartArea.AxisY.Interval = firstAxisInterval;
                var length = (int)chartArea.AxisY.Interval;

                //Need to put operation here for custom label with unit indication.
                chartArea.AxisY.CustomLabels.Clear();
                var interval = chartArea.AxisY.Interval;
                CustomLabel label = null;
                // An all-zero column gets a single label, zero plus the unit, centred on zero.
                if (firstSerieZero)
                {
                    label = new CustomLabel(-length, length, "0(" + GetUnit(firstChoose) + ")", 0,
                        LabelMarkStyle.None);
                    chartArea.AxisY.CustomLabels.Add(label);
                }
                else
                {
                    double labelValue = 0;
                    // Otherwise labels run from 0 up to and including the new maximum in steps of
                    // interval, and only the zero label carries the unit. With interval 25 and
                    // maximum 150 this writes seven labels: the zero label with its unit, then 25,
                    // 50 and so on up to 150.
                    while (labelValue <= Y1Max)
                    {
                        if (labelValue == 0)
                            label = new CustomLabel(labelValue - length, labelValue + length, labelValue + "(" + GetUnit(firstChoose) + ")", 0,
                                LabelMarkStyle.None);
                        else
                            label = new CustomLabel(labelValue - length, labelValue + length, labelValue.ToString(), 0,
                                LabelMarkStyle.None);

                        chartArea.AxisY.CustomLabels.Add(label);
                        labelValue += interval;
                    }
                }


                // Points are reloaded here, so each axis update redraws its series. This needs
                // axisXRange to be set and dataCol1 to be assigned.
                LoadData(dataCol1, (DateTime)axisXRange.Start, (DateTime)axisXRange.End, seriesFirst);
            }
        }

        /// <summary>
        ///     Gets second ValueColumn's AxisY max.
        /// </summary>
        private double Y2Max
        {
            get
            {
                return chartArea.AxisY2.Maximum;
            }
            set
            {
                chartArea.AxisY2.Maximum = value;
                // Mirrors the Y1Max setter, using AxisY2, secondAxisInterval, secSerieZero,
                // secChoose and dataCol2.
                chartArea.AxisY2.Interval = secondAxisInterval;
                var length = (int)chartArea.AxisY2.Interval;

                //Need to put operation here for custom label with unit indication.
                chartArea.AxisY2.CustomLabels.Clear();
                var interval = chartArea.AxisY2.Interval;
                CustomLabel label = null;
                if (secSerieZero)
                {
                    label = new CustomLabel(-length, length, "0(" + GetUnit(secChoose) + ")", 0,
                        LabelMarkStyle.None);
                    chartArea.AxisY2.CustomLabels.Add(label);
                }
                else
                {
                    double labelValue = 0;
                    while (labelValue <= Y2Max)
                    {
                        if (labelValue == 0)
                            label = new CustomLabel(labelValue - length, labelValue + length, labelValue + "(" + GetUnit(secChoose) + ")", 0,
                                LabelMarkStyle.None);
                        else
                            label = new CustomLabel(labelValue - length, labelValue + length, labelValue.ToString(), 0, LabelMarkStyle.None);
                        chartArea.AxisY2.CustomLabels.Add(label);
                        labelValue += interval;
                    }
                }

                // Reloads seriesSec; a null dataCol2 leaves the series empty.
                LoadData(dataCol2, (DateTime)axisXRange.Start, (DateTime)axisXRange.End, seriesSec);
            }
        }

        /// <summary>
        ///     Sets first collection of ValueColumn in double type.
        /// </summary>
        public List<double> DataCollection1
        {
            set
            {
                dataCol1 = value;
                // A null or empty first list is replaced by the second list, and the second slot
                // is then emptied, which also disables AxisY2 and the second series. This fallback
                // needs DataCollection2 to have been set first; if dataCol2 is still null, it
                // throws.
                if (value == null || value.Count == 0)
                {
                    if (dataCol2 == null)
                    {
                        throw new Exception("exception:dataCol2 is null");
                    }
                    dataCol1 = dataCol2;
                    DataCollection2 = null;
                }
            }
        }

        /// <summary>
        ///     Sets second collection of ValueColumn in double type.
        /// </summary>
        public List<double> DataCollection2
        {
            set
            {
                dataCol2 = value;
                // The secondary axis and series are switched on for any new value and switched off
                // again when the list is null or empty. After this setter they are enabled exactly
                // when the list has data.
                if (chartArea.AxisY2.Enabled == AxisEnabled.False)
                {
                    chartArea.AxisY2.Enabled = AxisEnabled.True;
                    seriesSec.Enabled = true;
                }
                if (value == null || dataCol2.Count == 0)
                {
                    chartArea.AxisY2.Enabled = AxisEnabled.False;
                    seriesSec.Enabled = false;
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Picks a step and a step count for each axis, then sets the maxima, which writes labels
        /// and loads points. The raw step is max/6 rounded up, then raised to a multiple of 5 that
        /// is at least 5. The step count is max/step rounded up, or 1 for an all-zero column. Needs
        /// a non-empty dataCol1, since Max throws on an empty list.
        /// </summary>
        public void AlignYAxis()
        {
            var max = dataCol1.Max();
            if (max == 0)
            {
                firstSerieZero = true;
            }
            else
            {
                firstSerieZero = false;
            }
            // Example: max 130 gives 130/6 = 21.67, so the raw step is 22, rounded up to 25;
            // 130/25 = 5.2 gives 6 steps, so AxisY ends at 150. A fractional maximum such as 2.5
            // gives raw step 1, step 5 and a single step.
            var rawInterval = max % 6 == 0 ? (int)(max / 6) : (int)(max / 6) + 1;
            firstAxisInterval = rawInterval <= 5 ? 5 : rawInterval % 5 == 0 ? rawInterval : rawInterval - rawInterval % 5 + 5;


            int firstAxisSteps = firstSerieZero ? 1 : max % firstAxisInterval == 0 ? (int)(max / firstAxisInterval) : (int)(max / firstAxisInterval) + 1;

            int secondAxisSteps = 0;
            if (seriesSec.Enabled)
            {
                max = dataCol2.Max();
                if (max == 0)
                {
                    secSerieZero = true;
                }
                else
                {
                    secSerieZero = false;
                }
                rawInterval = max % 6 == 0 ? (int)(max / 6) : 1 + (int)(max / 6);
                secondAxisInterval = rawInterval <= 5 ? 5 : rawInterval % 5 == 0 ? rawInterval : rawInterval - rawInterval % 5 + 5;
                secondAxisSteps = secSerieZero ? 1 : max % secondAxisInterval == 0 ? (int)(max / secondAxisInterval) : (int)(max / secondAxisInterval) + 1;

                // When the step counts differ and the larger is not a multiple of the smaller,
                // GetDegreeNum may raise the smaller count so both axes end on the same number of
                // gridlines. Example: a second maximum of 40 gives raw step 7, rounded to 10, and
                // 4 steps. Against 6 steps on the first axis, 6 % 4 = 2 and GetDegreeNum(6, 4)
                // returns 6, so AxisY2 ends at 60.
                if (firstAxisSteps > secondAxisSteps)
                {
                    // secondAxisSteps is at least 1 here, because an all-zero series gets one step, so the
                    // modulo cannot divide by zero.
                    if (firstAxisSteps % secondAxisSteps != 0)
                    {
                        secondAxisSteps = GetDegreeNum(firstAxisSteps, secondAxisSteps);
                    }
                }
                else if (secondAxisSteps > firstAxisSteps)
                {
                    if (secondAxisSteps % firstAxisSteps != 0)
                    {
                        firstAxisSteps = GetDegreeNum(secondAxisSteps, firstAxisSteps);
                    }
                }

                // Y2Max is set before Y1Max. The setter redraws labels from secondAxisInterval and reloads
                // seriesSec from dataCol2, so both of those must already hold their new values.
                Y2Max = secondAxisInterval * secondAxisSteps;
            }

            // Y1Max is set on every call, whether or not the second series is enabled.
            Y1Max = firstAxisInterval * firstAxisSteps;
        }

        /// <summary>
        /// Plots one point per list entry on consecutive days from start, with X set to the day's
        /// OLE Automation date. Old points are cleared first, so a null list leaves the series
        /// empty. A list with more entries than there are days from start to end inclusive raises
        /// an exception once its date passes end.
        /// </summary>
        private void LoadData(List<double> data, DateTime start, DateTime end, Series series)
        {
            var date = start;
            series.Points.Clear();
            if (data == null)
            {
                return;
            }
            for (int i = 0; i < data.Count; i++)
            {
                series.Points.AddXY(date.ToOADate(), data[i]);
                if (date > end)
                    throw new Exception("The date overflow in function loadData() in AccountChart.");
                date = date.AddDays(1);
            }
        }

        /// <summary>
        /// Runs after the user zooms or scrolls. A view of NewSize days gets a label step of 1 +
        /// NewSize/15, so a 45-day view gets 4. NewSize is NaN after a reset; the step is then
        /// recomputed from the full axisXRange by the same rule as the AxisXRange setter.
        /// </summary>
        private void Chart1_ScaleViewChanged(object sender, ViewEventArgs e)
        {
            if (!Double.IsNaN(e.NewSize))
            {
                e.Axis.Interval = 1 + (int)(e.NewSize / 15);
            }
            else
            {
                var startDate = (DateTime)axisXRange.Start;
                var endDate = (DateTime)axisXRange.End;
                if (startDate == endDate)
                {
                    startDate = startDate.AddDays(-1);
                    endDate = endDate.AddDays(1);
                    chartArea.AxisX.Interval = 1;
                }
                else
                {
                    int totalCount = (endDate - startDate).Days + 1;
                    chartArea.AxisX.Interval = 1 + totalCount / 18;
                }
            }
        }

        /// <summary>
        /// Sets the thread culture and UI culture from CultureChanger, then compares name with the
        /// SR strings read at that point; an unknown name yields black.
        /// </summary>
        private Color GetColor(string name)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            if (name.Equals(SR.Performance_Column_Impressions))
            {
                return IMPER_COLOR;
            }
            if (name.Equals(SR.Performance_Column_Clicks))
            {
                return CLICKS_COLOR;
            }
            if (name.Equals(SR.Performance_Column_CTR))
            {
                return CTR_COLOR;
            }
            if (name.Equals(SR.Performance_Trans))
            {
                return TRANSFER_COLOR;
            }
            if (name.Equals(SR.Performance_Column_Cost))
            {
                return COST_COLOR;
            }
            return Color.Black;
        }

        /// <summary>
        /// Maps a series name from the text held in the IMPER to COST fields to the matching SR
        /// string read now; an unknown name yields an empty string. CultureChanged relies on these
        /// fields still holding their previous values when it calls this.
        /// </summary>
        private string GetName(string name)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            if (name.Equals(IMPER))
            {
                return SR.Performance_Column_Impressions;
            }
            if (name.Equals(CLICKS))
            {
                return SR.Performance_Column_Clicks;
            }
            if (name.Equals(CTR))
            {
                return SR.Performance_Column_CTR;
            }
            if (name.Equals(TRANSFER))
            {
                return SR.Performance_Trans;
            }
            if (name.Equals(COST))
            {
                return SR.Performance_Column_Cost;
            }
            return "";
        }

        /// <summary>
        /// Unit suffix for Y labels and the hover text: CTR gets a percent sign, cost gets
        /// SR.Unit_Cny, the three count columns share SR.Unit_Times, and anything else gets an
        /// empty string.
        /// </summary>
        private string GetUnit(string name)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            if (name.Equals(SR.Performance_Column_Impressions))
            {
                return SR.Unit_Times;
            }
            if (name.Equals(SR.Performance_Column_Clicks))
            {
                return SR.Unit_Times;
            }
            if (name.Equals(SR.Performance_Column_CTR))
            {
                return "%";
            }
            if (name.Equals(SR.Performance_Trans))
            {
                return SR.Unit_Times;
            }
            if (name.Equals(SR.Performance_Column_Cost))
            {
                return SR.Unit_Cny;
            }
            return "";
        }

        /// <summary>
        /// Offers a JPEG path with a default name that joins, by underscores, the account name, the
        /// series names and the start and end dates in FormatDate form. The second series name is
        /// included only when that series is enabled.
        /// </summary>
        public bool SaveImage(SEMAccountBase accout)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            const bool saveFlag = false;
            var dlg = new SaveFileDialog
                          {
                              Filter = " jpg files(*.jpg)|*.jpg",
                              RestoreDirectory = true,
                              FileName = accout.Name + "_" + seriesFirst.Name
                          };
            if (seriesSec.Enabled)
                dlg.FileName += "_" + seriesSec.Name;
            dlg.FileName += "_" + FormatDate((DateTime)axisXRange.Start) + "_" + FormatDate((DateTime)axisXRange.End);
            // On OK, every zoom level is undone and AxisXRange is reapplied, so the saved image
            // shows the full range with its normal label step and year labels.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bool rangeSaved = false;
                AxisRange savedRange = null;
                while (chartArea.AxisX.ScaleView.IsZoomed)
                {
                    if (!rangeSaved)
                    {
                        double olda = chartArea.AxisX.ScaleView.ViewMinimum;
                        double oldb = chartArea.AxisX.ScaleView.ViewMaximum;
                        savedRange = axisXRange;
                        double oldinterval = chartArea.AxisX.Interval;
                        rangeSaved = true;
                    }
                    chartArea.AxisX.ScaleView.ZoomReset();
                }
                if (rangeSaved && savedRange != null)
                {
                    AxisXRange = savedRange;
                }
                string filename = dlg.FileName;
                Chart1.SaveImage(filename, ChartImageFormat.Jpeg);
                // label1 is disabled now that the zoom is gone; a message box and a trace entry
                // then record the save.
                ResetAllLinkStatus();
                SageMessageBox.Show(SR.Image_Save_Suc, SR.Image_Save_Tip, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                TraceUtils.GetInstance().TraceClickActionMain(2210);
            }
            return saveFlag;
        }

        /// <summary>
        /// Re-reads label text and series names after a culture switch. Each series name is mapped
        /// from its old text to the new one with GetName, and the zero label at index 0, written by
        /// the Y-max setters, gets the new unit. The IMPER to COST fields are refreshed last,
        /// because GetName needs their old values to recognise the current names.
        /// </summary>
        public void CultureChanged()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            label1.Text = SR.Chart_All;
            string curFirst = GetName(seriesFirst.Name);
            seriesFirst.Name = curFirst;
            firstChoose = curFirst;
            chartArea.AxisY.CustomLabels[0].Text = "0(" + GetUnit(seriesFirst.Name) + ")";
            if (seriesSec.Enabled)
            {
                string curSec = GetName(seriesSec.Name);
                seriesSec.Name = curSec;
                secChoose = curSec;
                chartArea.AxisY2.CustomLabels[0].Text = "0(" + GetUnit(seriesSec.Name) + ")";
            }

            IMPER = SR.Performance_Column_Impressions;
            CLICKS = SR.Performance_Column_Clicks;
            CTR = SR.Performance_Column_CTR;
            TRANSFER = SR.Performance_Trans;
            COST = SR.Performance_Column_Cost;
        }

        /// <summary>
        /// Builds a compact year-month-day string with month and day padded to two digits, so month
        /// 3 and day 7 become 03 and 07; used for SaveImage's default file name.
        /// </summary>
        private string FormatDate(DateTime dt)
        {
            return dt.Year.ToString() + string.Format("{0:D2}", dt.Month) + string.Format("{0:D2}", dt.Day);
        }

        /// <summary>
        /// Rounds to two decimals. CTR and cost always show two decimals, so 3.1 becomes 3.10.
        /// Other columns drop trailing zeros, so 3.1 stays 3.1 and 1200.456 becomes 1200.46.
        /// </summary>
        private string FormatDouble(double d, string name)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            if (name.Equals(SR.Performance_Column_CTR))
            {
                return Math.Round(d, 2).ToString("F2");
            }
            if (name.Equals(SR.Performance_Column_Cost))
            {
                return Math.Round(d, 2).ToString("F2");
            }
            return Math.Round(d, 2).ToString();
        }

        public bool IsConversionNull { get; set; }

        /// <summary>
        /// Builds one line of the hover panel for a series at dtCursor. A dash replaces the value
        /// when IsValidData is false, when impressions or CTR fall on a day the current
        /// DataPerfOrder reports as having no impressions, or when conversions fall on a day it
        /// reports as having no conversions.
        /// </summary>
        private string SeriesToolTip(Series s, double p, DateTime dtCursor)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureChanger.CurrentCultureInfo;

            string name = s.Name;

            if (!IsValidData)
            {
                return string.Format(SR.Chart_Colon, s.Name, "-", null);
            }
            if (name == SR.Performance_Column_Impressions ||
                name == SR.Performance_Column_CTR)
            {
                if (DataPerfOrderManager.Manager.CurrentDataPerfOrder.IsNoImpression(dtCursor))
                {
                    return string.Format(SR.Chart_Colon, s.Name, "-", null);
                }
            }
            if (name == SR.Performance_Trans)
            {
                if (DataPerfOrderManager.Manager.CurrentDataPerfOrder.IsNoConversion(dtCursor))
                {
                    return string.Format(SR.Chart_Colon, s.Name, "-", null);
                }
            }

            // A series named by the literal Consumption passes the unit before the number to
            // SR.Chart_Colon; every other series passes the number first, then the unit.
            if (name == "Consumption")
                return string.Format(SR.Chart_Colon, s.Name, GetUnit(s.Name), FormatDouble(p, s.Name));
            else
                return string.Format(SR.Chart_Colon, s.Name, FormatDouble(p, s.Name), GetUnit(s.Name));
        }

        /// <summary>
        /// Undoes every zoom level. If any level was undone, it reapplies the saved AxisXRange to
        /// restore the full-range label step, zoom settings and year labels.
        /// </summary>
        private void AllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool rangeSaved = false;
            AxisRange savedRange = null;
            while (chartArea.AxisX.ScaleView.IsZoomed)
            {
                if (!rangeSaved)
                {
                    double olda = chartArea.AxisX.ScaleView.ViewMinimum;
                    double oldb = chartArea.AxisX.ScaleView.ViewMaximum;
                    savedRange = axisXRange;
                    double oldinterval = chartArea.AxisX.Interval;
                    rangeSaved = true;
                }
                chartArea.AxisX.ScaleView.ZoomReset();
            }
            if (rangeSaved && savedRange != null)
            {
                AxisXRange = savedRange;
            }
        }

        /// <summary>
        /// Same zoom reset as AllLinkLabel_LinkClicked, followed by ResetAllLinkStatus, which
        /// disables label1 once nothing is zoomed.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            bool rangeSaved = false;
            AxisRange savedRange = null;
            while (chartArea.AxisX.ScaleView.IsZoomed)
            {
                if (!rangeSaved)
                {

                    double olda = chartArea.AxisX.ScaleView.ViewMinimum;
                    double oldb = chartArea.AxisX.ScaleView.ViewMaximum;
                    savedRange = axisXRange;
                    double oldinterval = chartArea.AxisX.Interval;
                    rangeSaved = true;
                }
                chartArea.AxisX.ScaleView.ZoomReset();
            }
            if (rangeSaved && savedRange != null)
            {
                AxisXRange = savedRange;
            }
            ResetAllLinkStatus();
        }

        /// <summary>
        /// 根据中心刻度来改变高值以得到最佳度数。
        /// </summary>
        private int GetDegreeNum(int high, int low)
        {
            // Called only when high is not a multiple of low. Raises low to high for the pairs
            // (6,4), (6,5), (5,2), (5,3), (5,4), (4,3) and (3,2). Other pairs, including any high
            // above 6, return low unchanged, so (7,3) stays 3.
            switch (high)
            {
                case 6:
                    if (low == 4 || low == 5)
                    {
                        return 6;
                    }
                    return low;
                case 5:
                    {
                        switch (low)
                        {
                            case 1:
                            case 5:
                                return low;
                        }
                        return 5;
                    }
                case 4:
                    if (low == 3)
                    {
                        return 4;
                    }
                    return low;
                case 3:
                    if (low == 2)
                    {
                        return 3;
                    }
                    return low;
                default:
                    return low;
            }
        }

        /// <summary>
        /// Keeps label1 enabled exactly while the X axis is zoomed, so it offers a click only when
        /// there is a zoom to undo.
        /// </summary>
        private void ResetAllLinkStatus()
        {
            if (chartArea.AxisX.ScaleView.IsZoomed)
            {
                label1.Enabled = true;
            }
            else
            {
                label1.Enabled = false;
            }
        }
        #endregion

        #region InitLineChart

        /// <summary>
        /// Alias for Chart1, used by the hover code; TheLineChartArea below does the same for
        /// chartArea.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartLine
        {
            get { return Chart1; }
        }

        private ChartArea TheLineChartArea
        {
            get { return chartArea; }
        }

        /// <summary>
        /// Builds the markers and panel before hooking the mouse and paint events, because the
        /// handlers use them at once.
        /// </summary>
        private void InitLineChart()
        {
            InitKeyPointCircles();
            InitDataInfoPanel();
            InitLineChartEvent();
        }

        /// <summary>
        /// Two circles, one per series slot, matching SERIES_COUNT.
        /// </summary>
        private void InitKeyPointCircles()
        {
            _keyPointCircles = new List<KeyPointCircle>
                {
                    new KeyPointCircle(),
                    new KeyPointCircle(),
                };
        }

        private void InitDataInfoPanel()
        {
            _dataInfoPanel = new DataInfoPanel();
        }

        private void InitLineChartEvent()
        {
            ChartLine.MouseMove += chartLine_MouseMove;
            ChartLine.MouseLeave += chartLine_MouseLeave;
            ChartLine.Paint += chartLine_Paint;
        }

        #endregion

        #region LineChartEvent

        /// <summary>
        /// Each mouse move recomputes the hovered position and repaints, so the circles and panel
        /// follow the pointer; drawing happens in chartLine_Paint.
        /// </summary>
        private void chartLine_MouseMove(object sender, MouseEventArgs e)
        {
            ChoosePosition(e.Location);
            ChartLine.Invalidate();
        }

        private void chartLine_Paint(object sender, PaintEventArgs e)
        {
            // Circles are drawn before the panel, so the panel covers a circle wherever they
            // overlap.
            DrawCircle(e.Graphics);
            DrawDataInfoPanel(e.Graphics);
        }

        private void chartLine_MouseLeave(object sender, EventArgs e)
        {
            // Hides every marker and the panel once the pointer leaves the chart.
            foreach (KeyPointCircle circle in _keyPointCircles)
            {
                circle.Visible = false;
            }
            _dataInfoPanel.Visible = false;
            ChartLine.Invalidate();
        }

        #endregion

        #region DrawCircle

        private void DrawCircle(Graphics g)
        {
            // Anti-aliasing applies only while the circles are drawn; the saved graphics state is
            // then restored for any later drawing on this Graphics.
            var old = g.Save();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (KeyPointCircle circle in _keyPointCircles)
            {
                circle.Draw(g);
            }

            g.Restore(old);
        }

        #endregion

        #region DrawDataInfoPanel

        private void DrawDataInfoPanel(Graphics g)
        {
            _dataInfoPanel.Draw(g, this.Font);
        }

        #endregion

        #region ChoosePosition(s), ShowOneDayInfo

        /// <summary>
        /// 使X轴的像素位置有效。
        /// </summary>
        private bool CheckMouseHorPixelPosAvailable(int mouseHorPixelPos)
        {
            // A pointer column counts as inside only when it lies between the pixel positions of
            // the visible X range. Any exception from the conversion is treated as outside, and
            // ChoosePosition then leaves the markers as they were.
            double viewMax = TheLineChartArea.AxisX.ScaleView.ViewMaximum;
            double viewMin = TheLineChartArea.AxisX.ScaleView.ViewMinimum;
            try
            {
                double pixelMax = TheLineChartArea.AxisX.ValueToPixelPosition(viewMax);
                double pixelMin = TheLineChartArea.AxisX.ValueToPixelPosition(viewMin);

                return (mouseHorPixelPos <= pixelMax) && (mouseHorPixelPos >= pixelMin);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 选择鼠标所处Y轴的位置。
        /// </summary>
        private void ChoosePosition(Point mouseLocation)
        {
            #region IfValidPoint

            int mouseHorPixelPos = mouseLocation.X;

            if (!CheckMouseHorPixelPosAvailable(mouseHorPixelPos))
            {
                return;
            }

            #endregion

            #region GetValue

            // Rounding snaps the pointer to the nearest whole axis value; one unit on this axis is
            // one day.
            double horValue
                = Math.Round(TheLineChartArea.AxisX.PixelPositionToValue(mouseHorPixelPos));

            #endregion

            ShowOneDayInfo(horValue);
        }

        /// <summary>
        /// 根据X轴的值，显示出此时数据列表。
        /// </summary>
        private void ShowOneDayInfo(double horValue)
        {
            #region GetVerVluesAndSeries

            #region PrepareVerValuesAndSeries

            // Holds one value per enabled series, in the same order as validSeriesList, so index 0
            // always belongs to the first series.
            List<double> verValues = new List<double>();

            List<Series> validSeriesList = new List<Series>
                {
                    seriesFirst
                };
            if (seriesSec.Enabled)
            {
                validSeriesList.Add(seriesSec);
            }

            #endregion

            foreach (Series series in validSeriesList)
            {
                double verValue;
                TryGetYValue(series, horValue, out verValue);

                verValues.Add(verValue);
            }

            #endregion

            #region DrawCircles&infoPanel

            double min = TheLineChartArea.AxisX.ScaleView.ViewMinimum;
            double max = TheLineChartArea.AxisX.ScaleView.ViewMaximum;

            // Rounding can push horValue just outside the visible range, for instance near the
            // edge of a zoomed view; in that case every marker and the panel are hidden.
            if (horValue >= min - double.Epsilon && horValue <= max + double.Epsilon)
            {
                double horPixel = TheLineChartArea.AxisX.ValueToPixelPosition(horValue);

                List<Axis> axes = new List<Axis>
                    {
                        TheLineChartArea.AxisY,
                        TheLineChartArea.AxisY2
                    };

                // Slot i pairs series i with axes[i]: the first series with AxisY and the second
                // with AxisY2, where InitializeComponent places it. Slots beyond the enabled
                // series are hidden.
                for (int i = 0; i < SERIES_COUNT; i++)
                {
                    #region ShowPorintCircle

                    if (i < validSeriesList.Count)
                    {
                        #region Makevisible

                        _keyPointCircles[i].Visible = true;
                        _keyPointCircles[i].BorderColor = validSeriesList[i].Color;

                        #endregion

                        #region Locate

                        Axis axis = axes[i];

                        double verValue = verValues[i];
                        double verPixel = axis.ValueToPixelPosition(verValue);

                        _keyPointCircles[i].Location = new PointF((float)horPixel, (float)verPixel);

                        #endregion
                    }
                    else
                    {
                        _keyPointCircles[i].Visible = false;
                    }

                    #endregion
                }

                #region Show dataInfoPanel

                _dataInfoPanel.Visible = true;
                // The panel's text and size are set before LocateDataInfoPanel places it at the
                // pointer column.
                PrepareDataInfoPanel(DateTime.FromOADate(horValue), verValues);
                LocateDataInfoPanel((int)horPixel);

                #endregion
            }
            else
            {
                foreach (KeyPointCircle p in _keyPointCircles)
                {
                    p.Visible = false;
                }
                _dataInfoPanel.Visible = false;
            }

            // Repaints so the new marker and panel state appears.
            ChartLine.Invalidate();

            #endregion
        }

        #endregion

        #region PrivateHelper

        private bool TryGetYValue(Series series, double horValue, out double verValue)
        {
            // Returns MSChartUtils.TryGetFirstYValue's result and out value unchanged.
            return MSChartUtils.TryGetFirstYValue(series, horValue, out verValue);
        }

        #endregion

        #region ShowPanel

        private void PrepareDataInfoPanel(DateTime dateTime, List<double> values)
        {
            _dataInfoPanel.DateTime = dateTime;

            // A two-entry values list means the second series is included, so a second color and
            // text line are added in parallel with the first.
            bool thereIsSecSerie = (values.Count == 2);

            List<Color> allColor = new List<Color>
                {
                    seriesFirst.Color,
                };

            List<string> allText = new List<string>
                {
                    SeriesToolTip(seriesFirst, values[0], dateTime),
                };

            if (thereIsSecSerie)
            {
                allColor.Add(seriesSec.Color);

                allText.Add(SeriesToolTip(seriesSec, values[1], dateTime));

            }

            _dataInfoPanel.AllColor = allColor;
            _dataInfoPanel.AllText = allText;

            // The panel is resized with a temporary Graphics from CreateGraphics, which the using
            // block disposes.
            using (Graphics g = CreateGraphics())
            {
                _dataInfoPanel.AdjustHintSize(g, this.Font);
            }
        }

        private void LocateDataInfoPanel(int horPixel)
        {
            // Positioning is delegated to DataInfoPanelUtils, given the chart area and the
            // pointer's pixel column.
            DataInfoPanelUtils.LocateDataInfoPanel(_dataInfoPanel, TheLineChartArea, horPixel);
        }

        #endregion
    }
}
