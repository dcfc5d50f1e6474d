/*
 * Popup control for choosing a report date range, either through a preset link or through two date
 * pickers limited to the 30 days ending yesterday. The constructor builds the child controls, tags
 * each preset link with its CommonDateRange and wires only the ones CommonDateRangeUtils supports.
 * A caller may then call SetCommonDateRange to show the current choice. A preset click or OK
 * removes the popup through PopupMenuTool and raises DateRangeChoosed with the range and its begin
 * and end dates, while the custom link only highlights itself and moves focus to the begin picker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public partial class STDateRangeControl : UserControl
    {
        // Fields
        private int _originHeight;
        /// <summary>
        /// Backing delegate for DateRangeChoosed, invoked directly by DateRange_Click and
        /// buttonOK_Click after a null check, so nothing is raised when there are no subscribers.
        /// </summary>
        private Action<CommonDateRange, DateTime, DateTime> _dateRangeChoosed;
        public event Action<CommonDateRange, DateTime, DateTime> DateRangeChoosed
        {
            // Synchronized locks on the instance, so concurrent subscribes or unsubscribes cannot
            // overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._dateRangeChoosed = (Action<CommonDateRange, DateTime, DateTime>)
                    Delegate.Combine(this._dateRangeChoosed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._dateRangeChoosed = (Action<CommonDateRange, DateTime, DateTime>)
                    Delegate.Remove(this._dateRangeChoosed, value);
            }
        }

        public STDateRangeControl()
        {
            // InitializeComponent must run first because the two Init methods set properties on
            // the controls it creates.
            InitializeComponent();
            InitCloseButton();
            InitControl();
        }

        private void DateRangeControl_Load(object sender, EventArgs e)
        {
            // Saves the height from the designer resources so the picker drop-down handlers can
            // enlarge the control and then restore it exactly.
            _originHeight = Height;
        }

        private void InitCloseButton()
        {
            btnClose.ImageNormal = Resources.pop_default;
            btnClose.ImageHover = Resources.pop_mouseover;
            btnClose.ImagePushDown = Resources.pop_mouseover;
            btnClose.ButtonClick += new EventHandler(btnClose_ButtonClick);
        }

        void btnClose_ButtonClick(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }


        private void InitCommonDateRange()
        {
            // Both pickers span yesterday and the 29 days before it, so the earliest selectable
            // date is today minus 30 days and the latest is today minus 1.
            DateTime earlyDate = DateTime.Today.AddDays(-1);
            // Called here because InitCommonDateRange runs before the ContainsDateRange checks in
            // InitControl.
            CommonDateRangeUtils.InitDateRange();
            dateTimePickerBegin.MinDate = dateTimePickerEnd.MinDate = earlyDate.AddDays(-29);
            dateTimePickerBegin.MaxDate = dateTimePickerEnd.MaxDate = earlyDate;
        }

        private void InitControl()
        {
            this.InitCommonDateRange();
            // The Tags hold the range each link stands for; SetCommonDateRange and DateRange_Click
            // read them back by casting.
            linkLabelYesterday.Tag = CommonDateRange.Yesterday;
            linkLabelLast7Days.Tag = CommonDateRange.Last7Days;
            linkLabelLastWeek.Tag = CommonDateRange.LastWeek;
            linkLabelThisMonth.Tag = CommonDateRange.ThisMonth;
            linkLabelCustomize.Tag = CommonDateRange.CustomDateRange;
            Control[] dateLinks = new Control[] { linkLabelYesterday, linkLabelLast7Days, linkLabelLastWeek, linkLabelThisMonth, linkLabelCustomize };
            foreach (Control c in dateLinks)
            {
                // A preset that CommonDateRangeUtils does not contain is disabled and gets no
                // click handler, while the custom link is always wired.
                if (!CommonDateRangeUtils.ContainsDateRange((CommonDateRange)c.Tag) &&
                    (((CommonDateRange)c.Tag) != CommonDateRange.CustomDateRange))
                {
                    c.Enabled = false;
                }
                else
                {
                    c.Click += new EventHandler(DateRange_Click);
                }
            }
        }

        private void SetCustomDateRange(DateTime dtBegin, DateTime dtEnd)
        {
            dateTimePickerBegin.Value = dtBegin;
            dateTimePickerEnd.Value = dtEnd;
        }

        /// <summary>
        /// Public entry for showing an existing choice. A custom range uses the given dates, a
        /// preset uses the dates from TryGetDateRange, and a preset that TryGetDateRange rejects
        /// leaves the pickers unchanged. Any dates written must lie between the pickers' MinDate
        /// and MaxDate, or DateTimePicker throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetCommonDateRange(CommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            LinkLabel[] labels = new LinkLabel[] { linkLabelYesterday, linkLabelLast7Days, linkLabelLastWeek, linkLabelThisMonth, linkLabelCustomize };
            DateTime[] times = null;
            if (commonDateRange == CommonDateRange.CustomDateRange)
            {
                this.SetCustomDateRange(dtBegin, dtEnd);
            }
            else if (CommonDateRangeUtils.TryGetDateRange(commonDateRange, out times))
            {
                this.SetCustomDateRange(times[0], times[1]);
            }
            foreach (LinkLabel label in labels)
            {
                // Only the matching link is bolded and turned black; the other links keep whatever
                // style they already have.
                if (commonDateRange == ((CommonDateRange)label.Tag))
                {
                    Point location = label.Location;
                    Size size = label.Size;
                    label.LinkColor = Color.Black;
                    label.Font = new Font(label.Font, FontStyle.Bold);
                    Size boldSize = label.Size;
                    // Shifts the label by half of any size change so it stays centred on its old
                    // spot; for example, if it grows from 40 to 46 pixels wide, X moves by
                    // (40-46)/2 = -3.
                    label.Location = new Point(location.X + ((size.Width - boldSize.Width) / 2), location.Y + ((size.Height - boldSize.Height) / 2));
                }
            }
        }

        /// <summary>
        /// The custom link keeps the popup open so the user can pick dates and press OK. Every
        /// other link closes the popup before raising the event, so handlers run after it is
        /// removed.
        /// </summary>
        private void DateRange_Click(object sender, EventArgs e)
        {
            // Compares references, so only the linkLabelCustomize instance itself takes this
            // branch.
            if ((sender as RButtonIgnoredLinkLabel) == linkLabelCustomize)
            {
                TraceUtils.GetInstance().TraceClickActionMain(3011);
                linkLabelCustomize.LinkColor = Color.Black;
                linkLabelCustomize.Font = new Font(linkLabelCustomize.Font, FontStyle.Bold);
                linkLabelYesterday.LinkColor = Color.Blue;
                linkLabelYesterday.Font = new Font(linkLabelYesterday.Font, FontStyle.Regular);
                linkLabelLast7Days.LinkColor = Color.Blue;
                linkLabelLast7Days.Font = new Font(linkLabelLast7Days.Font, FontStyle.Regular);
                linkLabelLastWeek.LinkColor = Color.Blue;
                linkLabelLastWeek.Font = new Font(linkLabelLastWeek.Font, FontStyle.Regular);
                linkLabelThisMonth.LinkColor = Color.Blue;
                linkLabelThisMonth.Font = new Font(linkLabelThisMonth.Font, FontStyle.Regular);
                this.dateTimePickerBegin.Select();
            }
            else
            {
                PopupMenuTool.RemovePopup(this);
                Control c = sender as Control;
                CommonDateRange def = (CommonDateRange)c.Tag;
                DateTime[] times = null;
                // The event fires only if TryGetDateRange succeeds, so a preset without computable
                // dates closes the popup silently.
                if (CommonDateRangeUtils.TryGetDateRange(def, out times) && (_dateRangeChoosed != null))
                {
                    _dateRangeChoosed(def, times[0], times[1]);
                }           
                // The trace code is chosen by the label's displayed text, which ApplyResources
                // sets, so a label whose text matches none of these strings records no trace.
                if (c.Text.Equals("最近7天"))
                {
                    TraceUtils.GetInstance().TraceClickActionMain(3009);
                }
                else if (c.Text.Equals("上周"))
                {
                    TraceUtils.GetInstance().TraceClickActionMain(3010);
                }
                else if (c.Text.Equals("本月"))
                {
                    TraceUtils.GetInstance().TraceClickActionMain(3012);
                }
                else if (c.Text.Equals("昨日"))
                {
                    TraceUtils.GetInstance().TraceClickActionMain(3013);
                }
            }
        }

        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            // Both pickers share this handler. The control is 180 pixels taller while a calendar
            // is open, and CloseUp returns it to the height saved on Load.
            this.Height = this._originHeight + 180;
        }

        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            this.Height = this._originHeight;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            DateTime beginDate = new DateTime();
            DateTime endDate = new DateTime();
            // Orders the two picker values, so a begin date later than the end date is reported
            // swapped; begin on day 10 and end on day 3 gives 3 to 10.
            if (this.dateTimePickerBegin.Value <= this.dateTimePickerEnd.Value)
            {
                beginDate = this.dateTimePickerBegin.Value;
                endDate = this.dateTimePickerEnd.Value;
            }
            else
            {
                beginDate = this.dateTimePickerEnd.Value;
                endDate = this.dateTimePickerBegin.Value;
            }
            if (this._dateRangeChoosed != null)
            {
                this._dateRangeChoosed(CommonDateRange.CustomDateRange, beginDate, endDate);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void DateRangeControl_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel line across the top row, then fills every row from 1 to the bottom
            // with a near-white background.
            using (SolidBrush brushLineColor = new SolidBrush(Color.FromArgb(0xff, 0x7e, 0xae, 0xd5)))
            {
                Rectangle rectLine = new Rectangle(0, 0, Width, 1);
                e.Graphics.FillRectangle(brushLineColor, rectLine);
            }
            using (SolidBrush brushControlBackColor = new SolidBrush(Color.FromArgb(0xff, 250, 250, 250)))
            {
                Rectangle rectangle = new Rectangle(0, 1, Width, Height - 1);
                e.Graphics.FillRectangle(brushControlBackColor, rectangle);
            }
        }  
    }
}
