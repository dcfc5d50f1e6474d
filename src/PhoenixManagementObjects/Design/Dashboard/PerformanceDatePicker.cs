/*
 * A toolbar drop-down that lets a user pick the date range for dashboard charts. It offers fixed
 * entries for the last seven days and the current month, a button that opens a range dialog, and
 * up to five remembered custom ranges. Every selectable entry keeps its two-element start/end
 * array in Tag. A click goes through date_changed, which publishes the range to DashboardManager
 * and asks BeforeDateChanged for approval; if approved, it checks the item, raises the change
 * event and writes the selection back to the ChartSourceObject. InitControl must run first to
 * build the menu, and InitControlState later rebuilds it from a chart's saved ranges and restores
 * the saved choice.
 */
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.Dashboard;
using System.Collections.Generic;
using System.Drawing;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.SEMObjects.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System;
namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// DropDownItems follow a fixed layout that the index-based code relies on: 0 is the
    /// last-seven-days item, 1 the this-month item, 2 a separator, 3 the customize button, and 4
    /// onward the custom ranges in the same order as customizeRanges.
    /// </summary>
    public class PerformanceDatePicker : ToolStripDropDownButton
    {
        #region private member variable
        /// <summary>
        /// Set by InitControlState; while it is null, ResetMenu and SaveSourceObject do nothing.
        /// </summary>
        private ChartSourceObject chartSource;

        /// <summary>
        /// Assigned only in InitControl, so CultrueChanged uses it as the sign that the fixed items
        /// exist.
        /// </summary>
        private ToolStripItem[] toolBarItemTimeList;

        /// <summary>
        /// Read from SR once at construction; CultrueChanged reads SR directly rather than these
        /// fields.
        /// </summary>
        string YESTERDAY = SR.DatePicker_Yesterday;

        string LAST7DAYS = SR.DatePicker_Last7Days;

        string THISMONTH = SR.DatePicker_ThisMonth;

        string CUSTOMIZEDATE = SR.DatePicker_Cutomize;

        /// <summary>
        /// Cap on remembered custom ranges; once it is reached, the oldest is evicted before a new
        /// one is added.
        /// </summary>
        private int MAX_CUSTOMIZE_ITEMS = 5;

        /// <summary>
        /// Kept parallel to the custom menu items from index 4, so customizeRanges[0] and
        /// DropDownItems[4] are the same oldest entry and are removed together.
        /// </summary>
        List<DateTime[]> customizeRanges = new List<DateTime[]>();

        /// <summary>
        /// Two elements, start then end, which are compared element by element when matching menu
        /// items.
        /// </summary>
        private DateTime[] dateRange;

        /// <summary>
        /// The hour at which the current range was last set, not the current hour;
        /// BelowYesterday12Hour reads it.
        /// </summary>
        private int hour;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceDatePicker"/> class.
        /// </summary>
        public PerformanceDatePicker()
        {
            InitializeComponent();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the date range.
        /// </summary>
        /// <value>The date range.</value>
        public DateTime[] DateRange
        {
            get
            {
                return dateRange;
            }

            private set
            {
                dateRange = value;
                // Recording the hour here lets BelowYesterday12Hour know whether the selection was
                // made before noon.
                Hour = DateTime.Now.Hour;
                this.ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                // Raised only on user-driven changes; initial loads go through InitDateRange and
                // its own event instead.
                if (dateChangedHandler != null)
                {
                    dateChangedHandler();
                }
            }
        }
        /// <summary>
        /// Gets the hour.
        /// </summary>
        /// <value>The hour.</value>
        public int Hour
        {
            get
            {
                return hour;
            }
            private set
            {
                hour = value;
            }
        }

        /// <summary>
        /// Gets or sets the init date range.
        /// </summary>
        /// <value>The init date range.</value>
        public DateTime[] InitDateRange
        {
            // Same steps as the DateRange setter, but raises dateInitHandler so listeners can tell
            // a load from a user choice.
            set
            {
                dateRange = value;
                Hour = DateTime.Now.Hour;
                this.ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                if (dateInitHandler != null)
                {
                    dateInitHandler();
                }
            }
        }

        /// <summary>
        /// Approval hook that date_changed calls with the requested range; returning true accepts
        /// it. If several delegates are combined, only the last one's return value counts.
        /// </summary>
        public Func<DateTime[], bool> BeforeDateChanged;

        #endregion

        /// <summary>
        /// Inits the control.
        /// </summary>
        public void InitControl()
        {
            this.Enabled = this.Enabled;
            // The caption starts as the last-seven-days label to match the item that
            // BuildMenuItem_Time checks by default.
            this.Text = LAST7DAYS;

            this.ImageScaling = ToolStripItemImageScaling.None;
            toolBarItemTimeList = BuildMenuItem_Time();
            this.DropDownItems.AddRange(toolBarItemTimeList);
            this.Margin = new Padding(35, 4, 0, 4);


            // Goes through InitDateRange so that dateInitHandler fires rather than the change
            // event.
            this.InitDateRange = DashBoardUtils.GetLast7Days();
        }

        /// <summary>
        /// Inits the state of the control.
        /// </summary>
        /// <param name="source">The source.</param>
        public void InitControlState(ChartSourceObject source)
        {
            chartSource = source;
            DateTime[] range = null;
            if (chartSource != null)
            {
                // Takes the chart's saved custom ranges as the list that later additions and
                // evictions work on.
                customizeRanges = chartSource.CustomizeRanges;
                // The menu is rebuilt from scratch, fixed items first and then one item per saved
                // range, which keeps indices from 4 onward aligned with customizeRanges.
                this.DropDownItems.Clear();
                this.DropDownItems.AddRange(BuildMenuItem_Time());
                this.DropDownItems.AddRange(InitBuildCustmizedMenu());

                ToolStripMenuItem menuItem = null;

                // DateMenuIndex is nullable, and the bound check keeps an index saved from a
                // longer menu from throwing. Index 2 is the separator, so the as-cast yields null
                // and nothing is checked.
                if (chartSource.DateMenuIndex != null && chartSource.DateMenuIndex <= this.DropDownItems.Count - 1)
                {
                    menuItem = this.DropDownItems[chartSource.DateMenuIndex.Value] as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        range = (DateTime[])menuItem.Tag;

                        // An item without a Tag, such as the customize button or a disabled
                        // this-month entry, cannot supply a range. The chart then falls back to
                        // the last seven days, and the saved LastDateRange is not applied.
                        if(range == null)
                        {
                            DashboardManager.Instance.ChartChanedDaterange = DashBoardUtils.GetLast7Days();
                            return;
                        }

                        clearCheckState();
                        menuItem.Checked = true;

                        this.Text = menuItem.Text;
                    }
                }

                // Recomputed so that range is null whenever no menu item was found.
                range = menuItem != null ? (DateTime[])menuItem.Tag : null;
                // The saved LastDateRange wins over the indexed item's range, since it is what the
                // chart last showed.
                this.InitDateRange = chartSource.LastDateRange;

                // When no item matched, or the saved range differs from the indexed item's range,
                // AddOldRangeMenu finds or appends a custom entry for it. Example: index 0 is
                // saved but LastDateRange is an earlier week, so that week is checked as a custom
                // item and shown as the caption.
                if (range == null || range[0] != dateRange[0] || range[1] != dateRange[1])
                {
                    AddOldRangeMenu(dateRange);
                }

                // Publishing the range lets other dashboard code read which range this chart uses.
                DashboardManager.Instance.ChartChanedDaterange = chartSource.LastDateRange;
            }
            else
            {
                DashboardManager.Instance.ChartChanedDaterange = DashBoardUtils.GetLast7Days();
            }
        }

        /// <summary>
        /// Resets the menu.
        /// </summary>
        public void ResetMenu()
        {
            if (chartSource!=null)
            {
                ToolStripMenuItem menuItem = null;

                // Indexes DropDownItems directly, so the stored index has to lie within the
                // current item list.
                if (chartSource.DateMenuIndex != null)
                {
                    menuItem = this.DropDownItems[chartSource.DateMenuIndex.Value] as ToolStripMenuItem;
                    if (menuItem != null)
                    {
                        clearCheckState();
                        menuItem.Checked = true;
                        // Writes the item's range back as the chart's last range, so the source
                        // and the menu agree again.
                        chartSource.LastDateRange = (DateTime[])menuItem.Tag;

                        this.Text = this.ToolTipText = menuItem.Text;
                    }
                }
            }

        }

        /// <summary>
        /// Adds the old range menu.
        /// </summary>
        /// <param name="range">The range.</param>
        public void AddOldRangeMenu(DateTime[] range)
        {
            if (range == null)
            {
                return;
            }

            // Shows the date string itself, since the range may not match a named entry.
            this.Text = this.ToolTipText = DashBoardUtils.ConvertToString(range);

            clearCheckState();
            // Only custom entries are searched, and a match needs both start and end to be equal.
            for (int i = 4; i < this.DropDownItems.Count; i++)
            {
                var item = this.DropDownItems[i] as ToolStripMenuItem;
                if (item != null)
                {
                    DateTime[] dtRange = (DateTime[])item.Tag;
                    if (dtRange != null && dtRange[0] == range[0] && dtRange[1] == range[1])
                    {
                        item.Checked = true;
                        return;
                    }
                }
            }

            // Example: with five custom items at indices 4 to 8, the one at 4 and
            // customizeRanges[0] are removed, the rest shift to 4 to 7, and the new item lands at
            // 8.
            if (customizeRanges.Count == MAX_CUSTOMIZE_ITEMS)
            {
                customizeRanges.RemoveAt(0);
                this.DropDownItems.RemoveAt(4);
            }

            customizeRanges.Add(range);

            // Unlike date_changed, this neither consults BeforeDateChanged nor raises the change
            // event or saves to the source.
            ToolStripMenuItem toolstripCustom = new TraceToolStripMenuItem("PerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
            toolstripCustom.Enabled = this.Enabled;
            toolstripCustom.Click += date_changed;
            toolstripCustom.Tag = range;
            toolstripCustom.Checked = true;
            toolstripCustom.BackColor = Color.FromArgb(174, 209, 244);

            this.DropDownItems.Add(toolstripCustom);
        }

        /// <summary>
        /// Cultrues the changed.
        /// </summary>
        public void CultrueChanged()
        {
            // Does nothing before InitControl has built the fixed items, and it relies on indices
            // 0, 1 and 3 holding them.
            if (toolBarItemTimeList != null)
            {
                this.DropDownItems[0].Text = SR.DatePicker_Last7Days;
                this.DropDownItems[1].Text = SR.DatePicker_ThisMonth;
                this.DropDownItems[3].Text = SR.DatePicker_Cutomize;

                // The caption keeps a localized name only for the two named entries; any other
                // selection shows its date string.
                if ((this.DropDownItems[0] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_Last7Days;
                }
                else if ((this.DropDownItems[1] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_ThisMonth;
                }
                else
                {
                    this.Text = DashBoardUtils.ConvertToString(dateRange);
                }

                this.ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                DateTime[] itemRange = (DateTime[])this.DropDownItems[0].Tag;
                this.DropDownItems[0].ToolTipText = DashBoardUtils.ConvertToString(itemRange);
                // The this-month item has no Tag when it was built disabled, hence the soft cast
                // and the null check.
                itemRange = this.DropDownItems[1].Tag as DateTime[];
                if (itemRange != null)
                {
                    this.DropDownItems[1].ToolTipText = DashBoardUtils.ConvertToString(itemRange);
                }

                if (this.DropDownItems.Count > 4)
                {
                    // Custom items are re-rendered from their Tag so that their date strings
                    // follow the new culture's formatting.
                    for (int i = 4; i < this.DropDownItems.Count; i++)
                    {
                        ToolStripMenuItem menuItem = this.DropDownItems[i] as ToolStripMenuItem;
                        if (menuItem != null)
                        {
                            itemRange = menuItem.Tag as DateTime[];
                            if (itemRange != null)
                            {
                                menuItem.Text = DashBoardUtils.ConvertToString(itemRange);
                                menuItem.ToolTipText = DashBoardUtils.ConvertToString(itemRange);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If day < yesday && hour < 12
        /// </summary>
        /// <param name="rangeStart"></param>
        /// <param name="rangeEnd"></param>
        /// <returns></returns>
        public bool BelowYesterday12Hour(DateTime rangeStart, DateTime rangeEnd)
        {
            // Returns true when [rangeStart, rangeEnd] contains the first element of the range
            // from DashBoardUtils.GetYesterday and the stored Hour is before 12. Example: a
            // seven-day range covering yesterday that was chosen at hour 9 gives true; the same
            // range chosen at hour 14 gives false.
            DateTime[] range = DashBoardUtils.GetYesterday();
            if (rangeStart <= range[0] && rangeEnd >= range[0] && Hour < 12)
            {
                return true;
            }

            return false;
        }

        #region private method

        /// <summary>
        /// Date_changeds the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void date_changed(object sender, EventArgs e)
        {
            bool rangeAccepted = false;
            // Also called directly by BuildCustomizeTimeRangeMenu with null EventArgs, so only the
            // sender is used.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // The item's text is compared with the current SR strings, so the trace code picked
            // depends on captions having been refreshed by CultrueChanged. Custom items fall
            // through to the last branch.
            if (menuItem.Text.Equals(SR.DatePicker_ThisMonth))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2203);
            }
            else if (menuItem.Text.Equals(SR.DatePicker_Last7Days))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2202);
            }
            else if (menuItem.Text.Equals(SR.DatePicker_Yesterday))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2201);
            }
            else
            {
                TraceUtils.GetInstance().TraceClickActionMain(2204);
            }

            // Every item wired to this handler carries a two-element range in Tag.
            DateTime[] dtTime = (DateTime[])menuItem.Tag;
            DashboardManager.Instance.ChartChanedDaterange = dtTime;
            // With no BeforeDateChanged subscriber, rangeAccepted stays false. The menu and DateRange are
            // then left unchanged, although ChartChanedDaterange was already set above.
            if(this.BeforeDateChanged != null)
            {
                rangeAccepted = this.BeforeDateChanged(dtTime);
            }

            if (rangeAccepted)
            {
                // A new custom item arrives here without a Click handler and outside the menu. It
                // is wired and appended only now, after approval, so a rejected range leaves no
                // stray entry.
                if (isCustomizeMenu)
                {
                    menuItem.Click += date_changed;

                    // Same eviction rule as AddOldRangeMenu, which keeps customizeRanges and the
                    // items from index 4 aligned.
                    if (customizeRanges.Count == MAX_CUSTOMIZE_ITEMS)
                    {
                        customizeRanges.RemoveAt(0);
                        this.DropDownItems.RemoveAt(4);
                    }

                    customizeRanges.Add(dtTime);
                    this.DropDownItems.Add(menuItem);

                    isCustomizeMenu = false;
                }

                // Exactly one item ends up checked, which SaveSourceObject relies on to find the
                // selected index.
                clearCheckState();
                menuItem.Checked = true;
                // Setting DateRange records the hour, updates the tooltip and raises the change
                // event before the caption and source are updated.
                DateRange = dtTime;
                this.Text = menuItem.Text;

                SaveSourceObject();
            }
            else
            {
                // Resetting here keeps a rejected custom range from carrying the flag into the
                // next click.
                isCustomizeMenu = false;
            }
        }

        /// <summary>
        /// Customizes the_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void customize_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the block ends, whether or not the user confirmed.
            using (SelectDateRange2 dateRange = new SelectDateRange2())
            {
                // Validator that the dialog calls before accepting; it rejects an identical start
                // and end.
                dateRange.CheckDateRange = CheckDateRangeFromSameDay;
                if (dateRange.ShowDialog() == DialogResult.OK)
                {
                    // The dialog returns its result in Tag as an object array, with start at 0 and
                    // end at 1.
                    object[] result = (object[])dateRange.Tag;
                    DateTime[] items = new DateTime[] { (DateTime)result[0], (DateTime)result[1] };

                    BuildCustomizeTimeRangeMenu(items);
                }
            }
        }

        private bool CheckDateRangeFromSameDay(DateTime dtStart, DateTime dtEnd)
        {
            // Compares full DateTime values, so only an exactly identical start and end is
            // rejected, and the user is shown SR.Alert_Msg.
            if (dtStart == dtEnd)
            {
                SageMessageBox.Show(SR.Alert_Msg);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds the menu item_ time.
        /// </summary>
        /// <returns></returns>
        private ToolStripItem[] BuildMenuItem_Time()
        {
            // Builds the four fixed items in the index order the rest of the class expects. Fresh
            // instances are returned on each call, because InitControlState clears and rebuilds
            // the menu.
            List<ToolStripItem> items = new List<ToolStripItem>();
            ToolStripMenuItem LastN_days = new TraceToolStripMenuItem("PerformanceDatePicker->last7Days", SR.DatePicker_Last7Days);
            LastN_days.ToolTipText = DashBoardUtils.ConvertToString(DashBoardUtils.GetLast7Days());
            LastN_days.Enabled = this.Enabled;
            LastN_days.Click += new EventHandler(date_changed);
            LastN_days.Checked = true;
            // GetLast7Days is called separately for the tooltip and for the Tag.
            LastN_days.Tag = DashBoardUtils.GetLast7Days();
            items.Add(LastN_days);
            ToolStripMenuItem currentMonth = new TraceToolStripMenuItem("PerformanceDatePicker->thisMonth", SR.DatePicker_ThisMonth);
            string thisMonthText = DashBoardUtils.ConvertThisMonthToStr(2);
            // An empty result leaves the item disabled, with no Tag and no Click handler, so it
            // can never reach date_changed.
            if (string.IsNullOrEmpty(thisMonthText))
            {
                currentMonth.Enabled = false;
                currentMonth.ToolTipText = "本月3日起可以查看本月的统计图表";
            }
            else
            {
                currentMonth.ToolTipText = thisMonthText;
                currentMonth.Enabled = this.Enabled;
                currentMonth.Click += new EventHandler(date_changed);
                currentMonth.Tag = DashBoardUtils.GetThisMonth();
            }
            items.Add(currentMonth);
            items.Add(new ToolStripSeparator());
            ToolStripMenuItem customize = new TraceToolStripMenuItem("PerformanceDatePicker->customize", SR.DatePicker_Cutomize);
            customize.Enabled = this.Enabled;
            // Opens the range dialog instead of changing the date directly; this item has no Tag.
            customize.Click += new EventHandler(customize_Click);
            customize.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            customize.ImageScaling = ToolStripItemImageScaling.None;
            customize.ImageAlign = ContentAlignment.MiddleLeft;
            customize.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MenuItemCalendar];
            customize.BackColor = Color.FromArgb(174, 209, 244);
            items.Add(customize);
            return items.ToArray();
        }

        /// <summary>
        /// Inits the source object.
        /// </summary>
        /// <param name="source">The source.</param>
        private void InitSourceObject(ChartSourceObject source)
        {
            if (source != null)
            {
                // Replaces the list with the source's saved ranges, and leaves it unchanged for a
                // null source.
                customizeRanges = source.CustomizeRanges;
            }
        }

        /// <summary>
        /// Saves the source object.
        /// </summary>
        private void SaveSourceObject()
        {
            if (chartSource == null)
            {
                return;
            }

            // The loop does not stop at the first match, so if several items were checked the last
            // one wins; if none is checked, nothing is written.
            for (int i = 0; i < this.DropDownItems.Count; i++)
            {
                ToolStripMenuItem menuItem = this.DropDownItems[i] as ToolStripMenuItem;
                if (menuItem != null && menuItem.Checked)
                {
                    chartSource.DateMenuIndex = i;

                    chartSource.LastDateRange = (DateTime[])menuItem.Tag;
                }
            }
        }

        /// <summary>
        /// Inits the build custmized menu.
        /// </summary>
        /// <returns></returns>
        private ToolStripItem[] InitBuildCustmizedMenu()
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            // Items come out unchecked and in list order, and InitControlState checks the saved
            // one afterwards.
            for (int i = 0; i < customizeRanges.Count; i++)
            {
                var range = customizeRanges[i];
                ToolStripMenuItem toolstripCustom = new TraceToolStripMenuItem("PerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
                toolstripCustom.ToolTipText = DashBoardUtils.ConvertToString(range);
                toolstripCustom.Enabled = this.Enabled;
                toolstripCustom.Click += date_changed;
                toolstripCustom.Tag = range;
                toolstripCustom.BackColor = Color.FromArgb(174, 209, 244);

                items.Add(toolstripCustom);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Builds the customize time range menu.
        /// </summary>
        /// <param name="range">The range.</param>
        private void BuildCustomizeTimeRangeMenu(DateTime[] range)
        {
            if (range == null)
            {
                return;
            }

            ToolStripMenuItem existItem = null;

            // Looks for an existing custom entry with the same start and end, so that a repeated
            // choice reselects it instead of adding a duplicate.
            for (int i = 4; i < this.DropDownItems.Count; i++)
            {
                var item = this.DropDownItems[i] as ToolStripMenuItem;
                if (item != null)
                {
                    DateTime[] dtRange = (DateTime[])item.Tag;
                    if (dtRange != null && dtRange[0] == range[0] && dtRange[1] == range[1])
                    {
                        existItem = item;
                        break;
                    }
                }
            }

            if (existItem != null)
            {
                // Clearing the flag makes date_changed treat the found item as already in the
                // menu.
                isCustomizeMenu = false;
                date_changed(existItem, null);

                return;
            }

            // The new item gets no Click handler and is not added here; date_changed does both
            // only if BeforeDateChanged accepts the range.
            ToolStripMenuItem toolstripCustom = new TraceToolStripMenuItem("PerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
            toolstripCustom.Enabled = this.Enabled;
            toolstripCustom.ToolTipText = DashBoardUtils.ConvertToString(range);
            toolstripCustom.Tag = range;
            toolstripCustom.BackColor = Color.FromArgb(174, 209, 244);
            isCustomizeMenu = true;
            date_changed(toolstripCustom, null);
        }

        /// <summary>
        /// 清除子项Checked状态
        /// </summary>
        private void clearCheckState()
        {
            // The as-cast skips the separator, which has no check state.
            for (int i = 0; i < this.DropDownItems.Count; i++)
            {
                if (this.DropDownItems[i] as ToolStripMenuItem != null)
                {
                    (this.DropDownItems[i] as ToolStripMenuItem).Checked = false;
                }
            }
        }

        #endregion

        #region override method

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.ToolStripItem.Paint"/> event.
        /// </summary>
        /// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #endregion
        /// <summary>
        /// Set only by BuildCustomizeTimeRangeMenu just before it calls date_changed, which reads
        /// it and resets it to false on both paths.
        /// </summary>
        private bool isCustomizeMenu = false;

        #region DateChangedHandler
        /// <summary>
        /// Raised by the DateRange setter once a user selection has been accepted.
        /// </summary>
        private event DateChanged dateChangedHandler;

        public event DateChanged DateChangedHandler
        {
            add
            {
                dateChangedHandler += value;
            }
            remove
            {
                dateChangedHandler -= value;
            }
        }
        #endregion

        #region public event

        /// <summary>
        /// Raised by the InitDateRange setter during InitControl and InitControlState.
        /// </summary>
        private event DateChanged dateInitHandler;


        public event DateChanged DateInitHandler
        {
            add
            {
                dateInitHandler += value;
            }
            remove
            {
                dateInitHandler -= value;
            }
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container comes from InitializeComponent, which the constructor calls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }


}
