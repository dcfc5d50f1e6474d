/*
 * A toolbar drop-down button that lets the user pick the date range for a ranking view. It offers
 * six fixed periods (yesterday, last 7 days, this week, last week, this month, last month),
 * followed by up to five user-chosen ranges. Each menu item carries its range as a start/end
 * DateTime[] in its Tag. date_changed is the shared click handler: it offers that range to
 * BeforeDateChanged, then checks the item, sets DateRange and writes the choice back to the
 * RankingSourceObject. InitControl or InitControlState builds the menu, and GetRankTimePhase,
 * CultrueChanged and the custom-range code expect the fixed items at positions 0 to 5. DateRange
 * raises DateChangedHandler for user picks, while InitDateRange raises DateInitHandler for a
 * default or restored range.
 */
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    public partial class PerformanceDatePicker : ToolStripDropDownButton
    {
        /// <summary>
        /// Cap on user-chosen ranges; when one more is added, the oldest is dropped from both
        /// customizeRanges and the menu.
        /// </summary>
        private const int MAX_CUSTOMIZE_ITEMS = 5;
        /// <summary>
        /// Custom ranges in the order they were added, each a two-element start/end array. After
        /// InitSourceObject this is the same list object as the source's CustomizeRanges, so
        /// additions made here show up there too.
        /// </summary>
        private List<DateTime[]> customizeRanges = new List<DateTime[]>();
        /// <summary>
        /// These labels are read from the resources once, when the control is constructed, so they
        /// keep the culture in effect at that moment.
        /// </summary>
        private string YESTERDAY = SR.DatePicker_Yesterday;
        private string LAST7DAYS = SR.DatePicker_Last7Days;
        private string THISMONTH = SR.DatePicker_ThisMonth;
        private string CUSTOMIZEDATE = SR.DatePicker_Cutomize;
        /// <summary>
        /// Saved state of the ranking view: the checked item's index, its last range and the custom
        /// ranges. It is null until InitControlState receives a source; after that,
        /// SaveSourceObject and ResetMenu write to it.
        /// </summary>
        private RankingSourceObject module2SourceObject;
        /// <summary>
        /// Set only by InitControl; CultrueChanged uses it as a sign that the fixed items exist.
        /// </summary>
        private ToolStripItem[] toolBarItemTimeList;
        /// <summary>
        /// Current range as a start/end pair; it is written through DateRange or InitDateRange so
        /// that the tooltip and the matching event follow it.
        /// </summary>
        private DateTime[] dateRange;
        /// <summary>
        /// Called with the clicked range before it is applied; returning false keeps the current
        /// check mark and DateRange.
        /// </summary>
        public Func<DateTime[], bool> BeforeDateChanged;


        /// <summary>
        /// Only creates the designer container; the menu stays empty until InitControl or
        /// InitControlState runs.
        /// </summary>
        public PerformanceDatePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only from outside and set only by date_changed, so its event marks a choice made by
        /// the user.
        /// </summary>
        public DateTime[] DateRange
        {
            get { return dateRange; }
            private set
            {
                dateRange = value;
                // The tooltip is refreshed before listeners run, so handlers that read ToolTipText
                // see the new range.
                ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                if (dateChangedHandler != null)
                {
                    dateChangedHandler();
                }

            }
        }

        #region event
        /// <summary>
        /// Private backing delegate; the public DateChangedHandler accessors add and remove
        /// handlers on it, and the DateRange setter invokes it with no arguments.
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

        /// <summary>
        /// Raised by InitDateRange instead of dateChangedHandler, so listeners can tell a default
        /// or restored range apart from a user's pick.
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

        /// <summary>
        /// Write-only; it sets the same dateRange field as DateRange but raises DateInitHandler.
        /// InitControl uses it for yesterday, and InitControlState uses it for the saved
        /// LastDateRange.
        /// </summary>
        public DateTime[] InitDateRange
        {
            set
            {
                dateRange = value;
                ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                if (dateInitHandler != null)
                {
                    dateInitHandler();
                }
            }
        }


        /// <summary>
        /// This rechecks the item at the saved DateMenuIndex and overwrites LastDateRange with that
        /// item's current Tag. An index outside the menu is ignored.
        /// </summary>
        public void ResetMenu()
        {
            if (module2SourceObject != null)
            {
                if (module2SourceObject.DateMenuIndex != null && module2SourceObject.DateMenuIndex <= DropDownItems.Count - 1)
                {
                    ToolStripMenuItem toolItem = this.DropDownItems[module2SourceObject.DateMenuIndex.Value] as ToolStripMenuItem;
                    if (toolItem != null)
                    {
                        clearCheckState();
                        toolItem.Checked = true;
                        module2SourceObject.LastDateRange = (DateTime[])toolItem.Tag;
                        // Only the labels and the saved LastDateRange change here; dateRange keeps
                        // its old value and no event is raised.
                        this.Text = ToolTipText = toolItem.Text;
                    }
                }
            }
        }
        #endregion

        #region method
        /// <summary>
        /// 得到Ranking选定的时间段
        /// </summary>
        /// <returns></returns>
        public RankTimePhrase GetRankTimePhase()
        {
            // Maps the checked fixed item to a period by position: 0 yesterday, 1 last 7 days, 2
            // this week, 3 last week, 4 this month, 5 last month. If none of these is checked (for
            // example a custom item at index 6 is checked, or AddOldRangeMenu cleared all checks),
            // the result is RankCustom. The menu must hold at least six items.
            if (this.DropDownItems[0] is ToolStripMenuItem && (this.DropDownItems[0] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankYesterday;
            }
            else if (this.DropDownItems[1] is ToolStripMenuItem && (this.DropDownItems[1] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankLast7Day;
            }
            else if (this.DropDownItems[2] is ToolStripMenuItem && (this.DropDownItems[2] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankThisWeek;
            }
            else if (this.DropDownItems[3] is ToolStripMenuItem && (this.DropDownItems[3] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankLastWeek;
            }
            else if (this.DropDownItems[4] is ToolStripMenuItem && (this.DropDownItems[4] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankThisMonth;
            }
            else if (this.DropDownItems[5] is ToolStripMenuItem && (this.DropDownItems[5] as ToolStripMenuItem).Checked)
            {
                return RankTimePhrase.RankLastMonth;
            }

            return RankTimePhrase.RankCustom;
        }
        /// <summary>
        /// Shows a range that matches no menu item: the button text and tooltip become that range
        /// and every check mark is cleared, so GetRankTimePhase then reports RankCustom. No item is
        /// added to the menu, and a null range changes nothing.
        /// </summary>
        public void AddOldRangeMenu(DateTime[] range)
        {
            if (range == null)
            {
                return;
            }

            Text = ToolTipText = DashBoardUtils.ConvertToString(range);
            clearCheckState();

        }

        public void InitControl()
        {
            // Resource lookups below follow the current thread's cultures, so both are first set
            // to the culture chosen in CultureChanger.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            this.Enabled = Enabled;
            this.Text = ToolTipText = SR.DatePicker_Yesterday;
            ImageScaling = ToolStripItemImageScaling.None;

            // Only the six fixed items are added here; custom ranges come in through
            // InitControlState or the custom dialog.
            toolBarItemTimeList = BuildMenuItem_Time();
            this.DropDownItems.AddRange(toolBarItemTimeList);
            this.Margin = new Padding(35, 4, 0, 4);
            // Starts at yesterday to match the check that BuildMenuItem_Time puts on item 0; this
            // raises DateInitHandler, not DateChangedHandler.
            InitDateRange = DashBoardUtils.GetYesterday();


        }

        /// <summary>
        /// Rebuilds the menu from a saved RankingSourceObject: first the six fixed items, then one
        /// item per stored custom range, then the checked item and the last range are restored. A
        /// null source leaves the menu and the range untouched.
        /// </summary>
        public void InitControlState(RankingSourceObject SourceObject)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            InitSourceObject(SourceObject);

            if (module2SourceObject != null)
            {
                // Clearing first keeps the fixed items at indexes 0 to 5 and the custom ones from
                // 6 on, which GetRankTimePhase, CultrueChanged and the removal at index 6 rely on.
                DropDownItems.Clear();
                DropDownItems.AddRange(BuildMenuItem_Time());
                DropDownItems.AddRange(InitBuildCustmizedMenu());

                ToolStripMenuItem toolItem = null;
                // DateMenuIndex may point past the rebuilt menu. An index beyond the last item
                // is ignored, and the button keeps the "yesterday" check set by BuildMenuItem_Time.
                if (module2SourceObject.DateMenuIndex != null && module2SourceObject.DateMenuIndex <= DropDownItems.Count - 1)
                {
                    clearCheckState();
                    toolItem = this.DropDownItems[module2SourceObject.DateMenuIndex.Value] as ToolStripMenuItem;
                    if (toolItem != null)
                    {
                        toolItem.Checked = true;
                        Text = toolItem.Text;
                    }
                }

                // Tag of the restored item. It is null when no item was restored or the item has
                // no Tag, such as a disabled this-week or this-month entry.
                DateTime[] menuDate = toolItem != null ? toolItem.Tag as DateTime[] : null;

                InitDateRange = module2SourceObject.LastDateRange;

                if (menuDate != null)
                {
                    // The restored item's Tag is built anew on every rebuild, so it can differ
                    // from the saved LastDateRange. When either end differs, the saved range wins
                    // and is shown through AddOldRangeMenu with no item checked.
                    if (menuDate[0] != dateRange[0] || menuDate[1] != dateRange[1])
                    {
                        AddOldRangeMenu(dateRange);
                    }
                }
            }
            if (module2SourceObject != null)
            {
                // Publishes the restored range to the dashboard the same way date_changed does on
                // a click.
                DashboardManager.Instance.RankChanedDaterange = module2SourceObject.LastDateRange;
            }
        }

        /// <summary>
        /// Relabels the six fixed items with the current culture's strings and refreshes their
        /// tooltips. It does nothing before InitControl has run, and custom items keep their range
        /// text.
        /// </summary>
        public void CultrueChanged()
        {
            if (toolBarItemTimeList != null)
            {
                DropDownItems[0].Text = SR.DatePicker_Yesterday;
                DropDownItems[1].Text = SR.DatePicker_Last7Days;
                DropDownItems[2].Text = SR.DatePicker_ThisWeek;
                DropDownItems[3].Text = SR.DatePicker_LastWeek;
                DropDownItems[4].Text = SR.DatePicker_ThisMonth;
                DropDownItems[5].Text = SR.DatePicker_LastMonth;

                // The button text follows whichever fixed item is checked; with a custom item
                // checked, or none, the text is left as it is.
                if ((DropDownItems[0] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_Yesterday;
                }
                else if ((DropDownItems[1] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_Last7Days;
                }
                else if ((DropDownItems[2] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_ThisWeek;
                }
                else if ((DropDownItems[3] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_LastWeek;
                }
                else if ((DropDownItems[4] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_ThisMonth;
                }
                else if ((DropDownItems[5] as ToolStripMenuItem).Checked)
                {
                    this.Text = SR.DatePicker_LastMonth;
                }

                // dateRange, not the checked item's Tag, drives the button tooltip, so a range
                // shown by AddOldRangeMenu keeps its own tooltip.
                this.ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                DateTime[] tag = (DateTime[])DropDownItems[0].Tag;
                DropDownItems[0].ToolTipText = DashBoardUtils.ConvertToString(tag);
                tag = (DateTime[])DropDownItems[1].Tag;
                DropDownItems[1].ToolTipText = DashBoardUtils.ConvertToString(tag);
                // Items 2 and 4 have no Tag when they were built disabled, so they use a
                // null-checked "as" while the others cast directly.
                tag = DropDownItems[2].Tag as DateTime[];
                if (tag != null)
                {
                    DropDownItems[2].ToolTipText = DashBoardUtils.ConvertToString(tag);
                }
                tag = (DateTime[])DropDownItems[3].Tag;
                DropDownItems[3].ToolTipText = DashBoardUtils.ConvertToString(tag);
                tag = DropDownItems[4].Tag as DateTime[];
                if (tag != null)
                {
                    DropDownItems[4].ToolTipText = DashBoardUtils.ConvertToString(tag);
                }
                tag = (DateTime[])DropDownItems[5].Tag;
                DropDownItems[5].ToolTipText = DashBoardUtils.ConvertToString(tag);


            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Shared click handler for every item, fixed or custom; BuildCustomizeTimeRangeMenu also
        /// calls it directly with null EventArgs.
        /// </summary>
        private void date_changed(object sender, EventArgs e)
        {
            bool rangeAccepted = false;
            ToolStripMenuItem currentItem = sender as ToolStripMenuItem;
            // The trace code is chosen by comparing the item's label with the current resource
            // strings. Custom items, whose label is a formatted range, fall through to the last
            // branch.
            if (currentItem.Text.Equals(SR.DatePicker_ThisMonth))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2215);
            }
            else if (currentItem.Text.Equals(SR.DatePicker_LastMonth))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2216);
            }
            else if (currentItem.Text.Equals(SR.DatePicker_ThisWeek))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2213);
            }
            else if (currentItem.Text.Equals(SR.DatePicker_LastWeek))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2214);
            }
            else if (currentItem.Text.Equals(SR.DatePicker_Last7Days))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2212);
            }
            else if (currentItem.Text.Equals(SR.DatePicker_Yesterday))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2211);
            }
            else
            {
                TraceUtils.GetInstance().TraceClickActionMain(2217);
            }

            // Every item that subscribes this handler is given a Tag in the same place, so range
            // is the item's start/end pair.
            DateTime[] range = (DateTime[])currentItem.Tag;
            //是否要刷新排名
            DashboardManager.Instance.RankChanedDaterange = range;
            // BeforeDateChanged can veto the change. If it is not set, rangeAccepted stays false, so the
            // check mark, DateRange and the saved state never change. The only effect is that
            // DashboardManager's range was already set on the line above.
            if (BeforeDateChanged != null)
            {
                rangeAccepted = BeforeDateChanged(range);

            }

            if (rangeAccepted)
            {
                // Clearing all checks before checking the clicked item leaves a single checked
                // entry, which SaveSourceObject and GetRankTimePhase depend on.
                clearCheckState();
                //刷新排名需要点击之后刷新一次
                RankManagement.Instance.IsNeedGetPerf = true;
                currentItem.Checked = true;
                // Setting DateRange raises DateChangedHandler before the button text is updated,
                // so handlers still see the old label.
                DateRange = range;
                this.Text = currentItem.Text;
                this.ToolTipText = DashBoardUtils.ConvertToString(dateRange);

                // Stores the checked index and its range so that InitControlState and ResetMenu
                // can restore this choice.
                SaveSourceObject();
            }
        }

        /// <summary>
        /// Opens the range dialog seeded with the current DateRange. On OK, the dialog's Tag is
        /// read as an object array whose first two elements are the start and end, and the range is
        /// then added or reused by BuildCustomizeTimeRangeMenu.
        /// </summary>
        private void customize_Click(object sender, EventArgs e)
        {
            using (SelectDateRange2 sirForm = new SelectDateRange2(DateRange))
            {
                if (sirForm.ShowDialog() == DialogResult.OK)
                {
                    object[] check = sirForm.Tag as object[];
                    DateTime[] range = new DateTime[] { (DateTime)check[0], (DateTime)check[1] };
                    BuildCustomizeTimeRangeMenu(range);
                }
            }
        }

        /// <summary>
        /// Builds the six fixed items in the order GetRankTimePhase expects; each gets its range as
        /// Tag and date_changed as its click handler, and only yesterday starts checked. This week
        /// and this month are disabled with a fixed notice tooltip when their range text comes back
        /// empty, and then get no Tag and no handler.
        /// </summary>
        private ToolStripItem[] BuildMenuItem_Time()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            List<ToolStripItem> toolBarItemTimeList = new List<ToolStripItem>();
            ToolStripMenuItem toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->yesterday", SR.DatePicker_Yesterday);
            toolItem.ToolTipText = DashBoardUtils.ConvertToString(DashBoardUtils.GetYesterday());
            toolItem.Enabled = this.Enabled;
            toolItem.Click += new EventHandler(date_changed);
            toolItem.Tag = DashBoardUtils.GetYesterday();
            toolItem.Checked = true;
            toolBarItemTimeList.Add(toolItem);

            toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->last7Days", SR.DatePicker_Last7Days);
            toolItem.ToolTipText = DashBoardUtils.ConvertToString(DashBoardUtils.GetLast7Days());
            toolItem.Enabled = Enabled;
            toolItem.Click += date_changed;
            toolItem.Tag = DashBoardUtils.GetLast7Days();
            toolBarItemTimeList.Add(toolItem);

            toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->thisWeek", SR.DatePicker_ThisWeek);
            string weekStr = DashBoardUtils.ConvertThisWeekToStr();
            // An empty result means there is no range to show for this week; the item stays in the
            // list so that the indexes of later items do not shift.
            if (string.IsNullOrEmpty(weekStr))
            {
                toolItem.Enabled = false;
                toolItem.ToolTipText = "本周周二起可以查看本周的统计报告";
            }
            else
            {
                toolItem.ToolTipText = weekStr;
                toolItem.Enabled = Enabled;
                toolItem.Click += date_changed;
                toolItem.Tag = DashBoardUtils.GetThisWeek();
            }
            toolBarItemTimeList.Add(toolItem);

            toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->lastWeek", SR.DatePicker_LastWeek);
            toolItem.ToolTipText = DashBoardUtils.ConvertToString(DashBoardUtils.GetLastWeek());
            toolItem.Enabled = Enabled;
            toolItem.Click += date_changed;
            toolItem.Tag = DashBoardUtils.GetLastWeek();
            toolBarItemTimeList.Add(toolItem);

            toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->thisMonth", SR.DatePicker_ThisMonth);
            string monthStr = DashBoardUtils.ConvertThisMonthToStr(1);
            if (string.IsNullOrEmpty(monthStr))
            {
                toolItem.Enabled = false;
                toolItem.ToolTipText = "本月2日起可以查看本月的统计报告";
            }
            else
            {
                toolItem.ToolTipText = monthStr;
                toolItem.Enabled = Enabled;
                toolItem.Click += date_changed;
                toolItem.Tag = DashBoardUtils.GetThisMonth();
            }
            toolBarItemTimeList.Add(toolItem);

            toolItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->lastMonth", SR.DatePicker_LastMonth);
            toolItem.ToolTipText = DashBoardUtils.ConvertToString(DashBoardUtils.GetLastMonth());
            toolItem.Enabled = Enabled;
            toolItem.Click += date_changed;
            toolItem.Tag = DashBoardUtils.GetLastMonth();
            toolBarItemTimeList.Add(toolItem);

            return toolBarItemTimeList.ToArray();

        }

        /// <summary>
        /// Shares, rather than copies, the source's custom list, so customizeRanges and the source
        /// object stay in step. A null source keeps the current list.
        /// </summary>
        private void InitSourceObject(RankingSourceObject source)
        {
            module2SourceObject = source;

            if (module2SourceObject != null)
            {
                customizeRanges = module2SourceObject.CustomizeRanges;
            }
        }

        private void SaveSourceObject()
        {
            if (module2SourceObject == null)
            {
                return;
            }

            //find checked item
            for (int i = 0; i < DropDownItems.Count; i++)
            {
                ToolStripMenuItem menuItem = this.DropDownItems[i] as ToolStripMenuItem;
                if (menuItem != null)
                {
                    if (menuItem.Checked)
                    {
                        module2SourceObject.DateMenuIndex = i;
                        module2SourceObject.LastDateRange = (DateTime[])menuItem.Tag;
                    }
                }
            }
        }


        /// <summary>
        /// Appends one item per custom range to the given list; it builds the same items as the
        /// parameterless overload below, which InitControlState uses.
        /// </summary>
        private void InitBuildCustmizedMenu(List<ToolStripItem> menuItems)
        {
            if (customizeRanges.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < customizeRanges.Count; ++i)
            {
                DateTime[] range = customizeRanges[i];
                ToolStripMenuItem item = new TraceToolStripMenuItem("RankPerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
                item.Enabled = Enabled;
                item.Click += date_changed;
                item.Tag = range;
                item.BackColor = Color.FromArgb(174, 209, 244);

                menuItems.Add(item);

            }
        }

        /// <summary>
        /// Builds one light blue item per stored custom range, labelled with the formatted range
        /// and sharing date_changed; an empty list gives an empty array.
        /// </summary>
        private ToolStripItem[] InitBuildCustmizedMenu()
        {
            List<ToolStripItem> menuItems = new List<ToolStripItem>();
            for (int i = 0; i < customizeRanges.Count; ++i)
            {
                DateTime[] range = customizeRanges[i];
                ToolStripMenuItem item = new TraceToolStripMenuItem("RankPerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
                item.Enabled = Enabled;
                item.Click += date_changed;
                item.Tag = range;
                item.BackColor = Color.FromArgb(174, 209, 244);

                menuItems.Add(item);

            }
            return menuItems.ToArray();
        }


        /// <summary>
        /// Adds a range chosen in the dialog. If any item, fixed or custom, already holds the same
        /// start and end, that item is selected instead of adding a duplicate. Otherwise the range
        /// is appended to both customizeRanges and the menu, evicting the oldest when five are
        /// stored, and is selected through date_changed, so BeforeDateChanged can still reject it.
        /// </summary>
        private void BuildCustomizeTimeRangeMenu(DateTime[] range)
        {
            if (range == null)
            {
                return;
            }

            //先查找是否存在
            ToolStripMenuItem existingItem = null;
            foreach (ToolStripItem item in DropDownItems)
            {
                ToolStripMenuItem titem = item as ToolStripMenuItem;
                if (titem != null)
                {
                    // Items built disabled have a null Tag, hence the null test before comparing
                    // the ends.
                    DateTime[] dt = (DateTime[])titem.Tag;
                    if (dt != null && dt[0] == range[0] && dt[1] == range[1])
                    {
                        existingItem = titem;
                        break;
                    }
                }
            }
            if (existingItem != null)
            {
                date_changed(existingItem, null);
                return;
            }

            // Example: with five custom ranges at indexes 6 to 10, the one at 6 and
            // customizeRanges[0] are removed, and the new range lands at index 10 as the fifth.
            if (customizeRanges.Count == MAX_CUSTOMIZE_ITEMS)
            {
                customizeRanges.RemoveAt(0);
                // The oldest custom range sits at index 6, just after the six fixed items.
                DropDownItems.RemoveAt(6);
            }

            customizeRanges.Add(range);
            ToolStripMenuItem newItem = new TraceToolStripMenuItem("RankPerformanceDatePicker->newCustomize", DashBoardUtils.ConvertToString(range));
            newItem.Enabled = Enabled;
            newItem.Click += date_changed;
            newItem.Tag = range;
            newItem.BackColor = Color.FromArgb(174, 209, 244);

            DropDownItems.Add(newItem);

            // The new item stays in the menu and in customizeRanges even if BeforeDateChanged
            // rejects it.
            date_changed(newItem, null);
        }

        /// <summary>
        /// Unchecks every menu item; separators or other non-menu items are skipped.
        /// </summary>
        private void clearCheckState()
        {
            for (int i = 0; i < DropDownItems.Count; ++i)
            {
                ToolStripMenuItem toolitem = this.DropDownItems[i] as ToolStripMenuItem;
                if (toolitem != null)
                {
                    (DropDownItems[i] as ToolStripMenuItem).Checked = false;
                }
            }
        }



        #endregion


        /// <summary>
        /// Adds nothing to the base painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
