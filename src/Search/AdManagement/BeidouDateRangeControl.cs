/*
 * A popup control for picking a date range for one SEMObjectDetailType, either from preset link
 * labels or from two date pickers. The constructor sets up the close button and the preset layout,
 * limits both pickers to the Recent30 span, and preselects Yesterday, or RecentUse when one
 * exists. Clicking a preset or OK removes the popup through PopupMenuTool and raises
 * DateRangeChoosed; Cancel and the close button only remove it. While a picker's calendar is open
 * the control is taller, and _originHeight, captured on Load, is used to restore that height and
 * to decide when the over-31-day tip shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Beidou.Performance;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouDateRangeControl : UserControl
    {
        /// <summary>
        /// Arguments are the detail type, the range kind, the begin date and the end date; for OK
        /// the kind is Custom and begin is never after end.
        /// </summary>
        public event Action<SEMObjectDetailType, BeidouCommonDateRange, DateTime, DateTime> DateRangeChoosed;

        SEMObjectDetailType objectDetailType;

        /// <summary>
        /// lblStart is the x of the first preset link and lblDistance is the pixel gap between
        /// neighbouring links.
        /// </summary>
        int lblStart = 9;
        int lblDistance = 5;

        /// <summary>
        /// Stays 0 until Load, so value changes made during construction take the tip-hiding branch
        /// in dateTimePicker_ValueChanged unless the control's own height is also 0.
        /// </summary>
        int _originHeight;

        /// <summary>
        /// InitializeComponent must run first because the later steps use the designer-created
        /// controls. InitControl's preselection relies on the picker limits that it sets before
        /// preselecting.
        /// </summary>
        public BeidouDateRangeControl(SEMObjectDetailType type)
        {
            this.objectDetailType = type;
            InitializeComponent();
            InitCloseButton();
            InitButtonLayout();
            InitControl();
        }

        private void DateRangeControl_Load(object sender, EventArgs e)
        {
            _originHeight = this.Height;
        }

        private void InitCloseButton()
        {
            btnClose.ImageNormal = Resources.pop_default;
            btnClose.ImageHover = Resources.pop_mouseover;
            btnClose.ImagePushDown = Resources.pop_mouseover;
            btnClose.ButtonClick += new EventHandler(btnClose_ButtonClick);
        }

        /// <summary>
        /// The links are chained left to right: each X is the previous link's Right plus
        /// lblDistance. With lblStart 9 and a 40-pixel Yesterday link, Last7Days starts at 54.
        /// Every preset shares Yesterday's Y, while RecentUse keeps its own Y.
        /// </summary>
        private void InitButtonLayout()
        {
            if (!BeidouCommonDateRangeUtils.HasRecentUse)
            {
                linkLabelYesterday.Location = new Point(lblStart, linkLabelYesterday.Location.Y);
                linkLabelLast7Days.Location = new Point(linkLabelYesterday.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelLastWeek.Location = new Point(linkLabelLast7Days.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelThisMonth.Location = new Point(linkLabelLastWeek.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelLastMonth.Location = new Point(linkLabelThisMonth.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelRecentUse.Visible = false;
            }
            else
            {
                linkLabelRecentUse.Location = new Point(lblStart, linkLabelRecentUse.Location.Y);
                linkLabelYesterday.Location = new Point(linkLabelRecentUse.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelLast7Days.Location = new Point(linkLabelYesterday.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelLastWeek.Location = new Point(linkLabelLast7Days.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelThisMonth.Location = new Point(linkLabelLastWeek.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelLastMonth.Location = new Point(linkLabelThisMonth.Right + lblDistance, linkLabelYesterday.Location.Y);
                linkLabelRecentUse.Visible = true;
            }
        }

        private void btnClose_ButtonClick(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        /// <summary>
        /// 取北斗账户选择范围
        /// </summary>
        private void InitBeidouCommonDateRange()
        {
            // The ranges are initialised before the lookup. If the Recent30 lookup fails, both
            // pickers keep their designer limits; otherwise they get identical Min and Max dates.
            BeidouCommonDateRangeUtils.InitDateRange();
            DateTime[] dates;
            if (BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.Recent30, objectDetailType, out dates))
            {
                dateTimePickerBegin.MinDate = dateTimePickerEnd.MinDate = dates[0];
                dateTimePickerBegin.MaxDate = dateTimePickerEnd.MaxDate = dates[1];
            }
        }

        private void InitControl()
        {
            InitBeidouCommonDateRange();
            this.dateTimePickerBegin.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
            this.dateTimePickerEnd.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
            this.linkLabelYesterday.Tag = BeidouCommonDateRange.Yesterday;
            this.linkLabelLast7Days.Tag = BeidouCommonDateRange.Recent7;
            this.linkLabelLastWeek.Tag = BeidouCommonDateRange.LastWeek;
            this.linkLabelThisMonth.Tag = BeidouCommonDateRange.ThisMonth;
            this.linkLabelLastMonth.Tag = BeidouCommonDateRange.LastMonth;
            this.linkLabelRecentUse.Tag = BeidouCommonDateRange.RecentUse;

            Control[] links = { linkLabelYesterday, linkLabelLast7Days, linkLabelLastWeek, linkLabelThisMonth, linkLabelLastMonth, linkLabelRecentUse };
            foreach (Control ctl in links)
            {
                // A preset whose range is not available is disabled and never gets a Click
                // handler, so DateRange_Click only sees enabled links. The cast holds because all
                // six Tags were set just above.
                if (!BeidouCommonDateRangeUtils.ContainsDateRange((BeidouCommonDateRange)ctl.Tag))
                {
                    ctl.Enabled = false;
                    continue;
                }
                ctl.Click += new EventHandler(DateRange_Click);
            }
            //默认需要展示昨日数据
            DateTime[] dateRange;     
            // This uses the lookup overload without a detail type and ignores its return value.
            // The preset is applied only when exactly two dates come back.
            if (!BeidouCommonDateRangeUtils.HasRecentUse)
            {
                BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.Yesterday, out dateRange);
                if (dateRange.Length == 2)
                {
                    SetBeidouCommonDateRange(BeidouCommonDateRange.Yesterday, dateRange[0], dateRange[1]);
                }
            }
            else
            {
                BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.RecentUse, out dateRange);
                if (dateRange.Length == 2)
                {
                    SetBeidouCommonDateRange(BeidouCommonDateRange.RecentUse, dateRange[0], dateRange[1]);
                }
            }
        }

        /// <summary>
        /// The red tip shows when the pickers are more than 31 whole days apart, in either order;
        /// for example, Jan 1 to Feb 2 is 32 days. While a calendar is open the height differs from
        /// _originHeight, so the tip is hidden, and CloseUp checks again.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (this.Height == _originHeight)
            {
                if (Math.Abs((dateTimePickerBegin.Value - dateTimePickerEnd.Value).Days) > 31)
                {
                    lblTips.Visible = true;
                }
                else
                {
                    lblTips.Visible = false;
                }
            }
            else
            {
                lblTips.Visible = false;
            }
        }

        /// <summary>
        /// Each date below its picker's MinDate is raised to that MinDate before it is assigned.
        /// </summary>
        private void SetCustomDateRange(DateTime dtBegin, DateTime dtEnd)
        {
            dateTimePickerBegin.Value = (dtBegin < dateTimePickerBegin.MinDate ? dateTimePickerBegin.MinDate : dtBegin);
            dateTimePickerEnd.Value = (dtEnd < dateTimePickerEnd.MinDate ? dateTimePickerEnd.MinDate : dtEnd);
        }

        /// <summary>
        /// None changes nothing, and Custom only fills the pickers. Any other kind bolds and
        /// blackens the link whose Tag matches, then fills the pickers. Earlier highlights are not
        /// cleared here.
        /// </summary>
        public void SetBeidouCommonDateRange(BeidouCommonDateRange dateRange, DateTime dtBegin, DateTime dtEnd)
        {
            LinkLabel[] links = { linkLabelYesterday, linkLabelLast7Days, linkLabelLastWeek, linkLabelThisMonth, linkLabelLastMonth, linkLabelRecentUse };
            if (dateRange == BeidouCommonDateRange.None)
            {
                return;
            }
            else if (dateRange == BeidouCommonDateRange.Custom)
            {
                SetCustomDateRange(dtBegin, dtEnd);
                return;
            }
            Point pt;
            Size sizeOld;
            Size sizeNew;
            foreach (LinkLabel link in links)
            {
                if (dateRange == (BeidouCommonDateRange)link.Tag)
                {
                    pt = link.Location;
                    sizeOld = link.Size;
                    link.LinkColor = Color.Black;
                    link.Font = new Font(link.Font, FontStyle.Bold);
                    sizeNew = link.Size;
                    // If the bold font changes the link's size, half the change is shifted so the
                    // link stays centred. A 40-to-44 width moves X left by 2, and integer division
                    // drops odd remainders.
                    link.Location = new Point(
                        pt.X + (sizeOld.Width - sizeNew.Width) / 2,
                        pt.Y + (sizeOld.Height - sizeNew.Height) / 2
                    );
                }
            }
            SetCustomDateRange(dtBegin, dtEnd);
        }

        private void DateRange_Click(object sender, EventArgs e)
        {
            // The popup is removed before the range is resolved, so a failed lookup closes it
            // without raising the event.
            PopupMenuTool.RemovePopup(this);
            var link = sender as Control;
            BeidouCommonDateRange dateRange = (BeidouCommonDateRange)link.Tag;

            // The dates come from the detail-type overload, unlike the preselection in
            // InitControl.
            DateTime[] dates;
            // Raised only when the range resolves and someone subscribes; dates[0] is the begin
            // and dates[1] the end.
            if (BeidouCommonDateRangeUtils.TryGetDateRange(dateRange, objectDetailType, out dates) && DateRangeChoosed != null)
            {
                DateRangeChoosed(objectDetailType, dateRange, dates[0], dates[1]);
            }
        }

        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            // The control grows 180 pixels while a calendar is open. This changed height is also
            // what makes dateTimePicker_ValueChanged keep the tip hidden.
            this.Height =  _originHeight + 180;
        }

        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            // The height is restored first, then the 31-day check is repeated, because value
            // changes made while the calendar was open were not checked.
            this.Height =  _originHeight;
            if (Math.Abs((dateTimePickerBegin.Value - dateTimePickerEnd.Value).Days) > 31)
            {
                lblTips.Visible = true;
            }
            else
            {
                lblTips.Visible = false;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            DateTime begin = new DateTime();
            DateTime end = new DateTime();
            // The two picker values are put in order, so a begin picker on Mar 10 and an end
            // picker on Mar 3 raise Mar 3 to Mar 10.
            if (this.dateTimePickerBegin.Value <= this.dateTimePickerEnd.Value)
            {
                begin = this.dateTimePickerBegin.Value;
                end = this.dateTimePickerEnd.Value;
            }
            else
            {
                begin = this.dateTimePickerEnd.Value;
                end = this.dateTimePickerBegin.Value;
            }

            if (DateRangeChoosed != null)
            {
                DateRangeChoosed(this.objectDetailType, BeidouCommonDateRange.Custom, begin, end);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void DateRangeControl_Paint(object sender, PaintEventArgs e)
        {
            // A 1-pixel border line is drawn across the top, and the rest of the control below it
            // is filled with a near-white background.
            using (SolidBrush brushBorder = new SolidBrush(Color.FromArgb(255, 126, 174, 213)))
            {
                var borderRect = new System.Drawing.Rectangle(0, 0, Width, 1);
                e.Graphics.FillRectangle(brushBorder, borderRect);
            }
            using (SolidBrush brushBag = new SolidBrush(Color.FromArgb(255, 250, 250, 250)))
            {
                var borderRect = new Rectangle(0, 1, Width, Height - 1);
                e.Graphics.FillRectangle(brushBag, borderRect);
            }
        }
    }
}
