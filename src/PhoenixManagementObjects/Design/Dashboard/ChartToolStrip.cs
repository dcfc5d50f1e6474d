using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjectManagement.Report;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// Tool strip over the dashboard's trend chart: picks the date range and the two metrics
    /// shown, keeps them in the account's ChartSourceObject (DashBoardConfig) and loads the
    /// chart's daily data into the account's DashBoardPerfSource.
    /// </summary>
    public class ChartToolStrip : UserControl
    {
        /// <summary>
        /// Metric keys of DashBoardPerfSource.ChartPerfData, in menu order.
        /// </summary>
        private static readonly string[] METRICS = { "Impressions", "Clicks", "CTR", "Conversion", "Cost" };

        private readonly AccountChart chartView;
        private readonly SplitContainer splitContainer;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip;
        private PerformanceDatePicker datePicker;
        private ToolStripDropDownButton btnFirst;
        private ToolStripDropDownButton btnSec;
        private ToolStripButton btnSaveImage;
        private ToolStripButton btnShrink;

        /// <summary>
        /// Raised with the picked range before the picker applies it.
        /// </summary>
        public Action<DateTime, DateTime> DateChanged;

        public ChartToolStrip(AccountChart chartView, SplitContainer split)
        {
            this.chartView = chartView;
            this.splitContainer = split;
            InitControls();
        }

        /// <summary>
        /// The picker's date range (start, end).
        /// </summary>
        public DateTime[] DateRange
        {
            get { return datePicker.DateRange; }
        }

        private ChartSourceObject ChartSource
        {
            get { return DashBoardConfig.Instance.ChartSource; }
        }

        private void InitControls()
        {
            sageToolStrip = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            sageToolStrip.Dock = DockStyle.Fill;
            sageToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            sageToolStrip.StyleName = "EditorToolStrip";

            datePicker = new PerformanceDatePicker();
            datePicker.InitControl();
            datePicker.BeforeDateChanged = datePicker_BeforeDateChanged;
            datePicker.DateChangedHandler += datePicker_DateChangedHandler;
            chartView.datapicker = datePicker;

            btnFirst = new ToolStripDropDownButton();
            btnSec = new ToolStripDropDownButton();
            BuildMetricMenu(btnFirst, false);
            BuildMetricMenu(btnSec, true);

            btnSaveImage = new TraceToolStripButton("ChartToolStrip->saveAsImage");
            btnSaveImage.Text = SR.Image_Save_Tip;
            btnSaveImage.Alignment = ToolStripItemAlignment.Right;
            btnSaveImage.Click += btnSaveImage_Click;

            btnShrink = new ToolStripButton();
            btnShrink.Text = SR.AO_Suggestions_Shrink;
            btnShrink.Alignment = ToolStripItemAlignment.Right;
            btnShrink.Click += btnShrink_Click;

            sageToolStrip.Items.Add(datePicker);
            sageToolStrip.Items.Add(btnFirst);
            sageToolStrip.Items.Add(btnSec);
            sageToolStrip.Items.Add(btnShrink);
            sageToolStrip.Items.Add(btnSaveImage);
            Controls.Add(sageToolStrip);
        }

        /// <summary>
        /// One item per metric, its key in Tag; the second menu starts with a "none" item.
        /// </summary>
        private void BuildMetricMenu(ToolStripDropDownButton button, bool second)
        {
            if (second)
            {
                ToolStripMenuItem none = new ToolStripMenuItem(SR.Editor_NoneSelected_Value);
                none.Click += metric_Click;
                button.DropDownItems.Add(none);
            }
            foreach (string key in METRICS)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(MetricName(key));
                item.Tag = key;
                item.Click += metric_Click;
                button.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// The chart's (localized) series name of a metric key.
        /// </summary>
        private string MetricName(string key)
        {
            switch (key)
            {
                case "Impressions": return chartView.IMPER;
                case "Clicks": return chartView.CLICKS;
                case "CTR": return chartView.CTR;
                case "Conversion": return chartView.TRANSFER;
                default: return chartView.COST;
            }
        }

        /// <summary>
        /// Restores the account's saved date range and metrics.
        /// </summary>
        public void InitData()
        {
            ChartSourceObject source = ChartSource;
            datePicker.InitControlState(source);
            if (source != null && string.IsNullOrEmpty(source.FirstChoose))
            {
                source.FirstChoose = "Cost";
            }
            ShowChoices();
        }

        /// <summary>
        /// Takes the account's saved range into the picker and publishes it as the chart's
        /// requested range.
        /// </summary>
        public DateTime[] GetRequestDateRange()
        {
            ChartSourceObject source = ChartSource;
            DateTime[] range = source != null ? source.LastDateRange : DashBoardUtils.GetLast7Days();
            datePicker.InitDateRange = range;
            DashboardManager.Instance.ChartChanedDaterange = range;
            return range;
        }

        /// <summary>
        /// Loads the daily performance of the current account over the picked range (queried again
        /// only when the range changed or the dashboard flags an update) and draws the chosen
        /// metrics.
        /// </summary>
        public void ReloadData()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            DateTime[] range = DashBoardUtils.FilterDateTime(datePicker.DateRange);
            DashBoardPerfSource perf = DashBoardConfig.Instance.PerfSource;
            if (account == null || range == null || perf == null)
            {
                return;
            }
            DateTime[] cached = perf.ChartDateRange;
            if (DashboardManager.Instance.NeedUpdateChart || cached == null || cached[0] != range[0] || cached[1] != range[1])
            {
                DashboardManager.Instance.NeedUpdateChart = false;
                Dictionary<DateTime, SEMObjectSimplePerfBase> daily;
                perf.IsValidData = PhoenixReportService.Manager.QueryAccountReport(range[0], range[1], out daily);
                FillPerfData(perf, range, daily);
                perf.ChartDateRange = range;
            }

            chartView.IsValidData = perf.IsValidData;
            ShowChoices();
            ChartSourceObject source = ChartSource;
            string first = source != null && !string.IsNullOrEmpty(source.FirstChoose) ? source.FirstChoose : "Cost";
            string sec = source != null ? source.SecChoose : null;

            chartView.AxisXRange = new AxisRange(range[0], range[1]);
            chartView.FirstChoose = MetricName(first);
            chartView.DataCollection2 = null;
            if (sec != null && sec != first)
            {
                chartView.SecChoose = MetricName(sec);
                chartView.DataCollection2 = perf.ChartPerfData[sec];
            }
            chartView.DataCollection1 = perf.ChartPerfData[first];
            chartView.AlignYAxis();
        }

        /// <summary>
        /// One value per day of the range for every metric; a day the report lacks counts as 0.
        /// </summary>
        internal static void FillPerfData(DashBoardPerfSource perf, DateTime[] range, Dictionary<DateTime, SEMObjectSimplePerfBase> daily)
        {
            foreach (string key in METRICS)
            {
                perf.ChartPerfData[key] = new List<double>();
            }
            for (DateTime day = range[0]; day <= range[1]; day = day.AddDays(1))
            {
                SEMObjectSimplePerfBase item = null;
                if (daily != null)
                {
                    daily.TryGetValue(day, out item);
                }
                long impressions = item != null ? item.Impressions ?? 0 : 0;
                long clicks = item != null ? item.Clicks ?? 0 : 0;
                perf.ChartPerfData["Impressions"].Add(impressions);
                perf.ChartPerfData["Clicks"].Add(clicks);
                perf.ChartPerfData["CTR"].Add(item != null && item.CTR.HasValue ? item.CTR.Value : (impressions == 0 ? 0 : (double)clicks / impressions));
                perf.ChartPerfData["Conversion"].Add(item != null ? item.Conversion ?? 0 : 0);
                perf.ChartPerfData["Cost"].Add(item != null ? item.Cost ?? 0 : 0);
            }
        }

        /// <summary>
        /// Puts the saved metric names on the two buttons.
        /// </summary>
        private void ShowChoices()
        {
            ChartSourceObject source = ChartSource;
            string first = source != null && !string.IsNullOrEmpty(source.FirstChoose) ? source.FirstChoose : "Cost";
            string sec = source != null ? source.SecChoose : null;
            btnFirst.Text = MetricName(first);
            btnSec.Text = sec == null ? SR.Editor_NoneSelected_Value : MetricName(sec);
        }

        private void metric_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            ChartSourceObject source = ChartSource;
            if (item == null || source == null)
            {
                return;
            }
            string key = item.Tag as string;
            if (item.OwnerItem == btnFirst)
            {
                source.FirstChoose = key;
            }
            else
            {
                source.SecChoose = key;
            }
            ReloadData();
        }

        /// <summary>
        /// Same rule as the rank strip: DateChanged first, then the picker applies the range only
        /// if the last dashboard refresh succeeded.
        /// </summary>
        private bool datePicker_BeforeDateChanged(DateTime[] dr)
        {
            if (this.DateChanged != null)
            {
                this.DateChanged(dr[0], dr[1]);
            }
            return DashBoardConfig.Instance.IsRefreshSuc;
        }

        private void datePicker_DateChangedHandler()
        {
            if (datePicker.DateRange == null || datePicker.DateRange.Length < 2)
            {
                return;
            }
            if (DashboardManager.Instance.ReLoadDataAction != null)
            {
                DashboardManager.Instance.ReLoadDataAction();
            }
            else
            {
                ReloadData();
            }
        }

        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account != null)
            {
                chartView.SaveImage(account);
            }
        }

        /// <summary>
        /// Hides or shows the chart panel of the split container.
        /// </summary>
        private void btnShrink_Click(object sender, EventArgs e)
        {
            splitContainer.Panel1Collapsed = !splitContainer.Panel1Collapsed;
            btnShrink.Text = splitContainer.Panel1Collapsed ? SR.AO_Suggestions_Expand : SR.AO_Suggestions_Shrink;
        }

        /// <summary>
        /// Back to the default look before an account switch: last seven days, cost only.
        /// </summary>
        public void ResetUI()
        {
            datePicker.Text = SR.DatePicker_Last7Days;
            btnFirst.Text = chartView.COST;
            btnSec.Text = SR.Editor_NoneSelected_Value;
        }

        /// <summary>
        /// Shows the current account's saved metrics on the buttons.
        /// </summary>
        public void InitUI()
        {
            ShowChoices();
        }
    }
}
