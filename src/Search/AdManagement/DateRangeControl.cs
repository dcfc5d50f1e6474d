/*
 * A popup for picking a reporting period. The constructor lays out the controls, then uses
 * CommonDateRangeUtils to bound both pickers and to turn on only the preset links whose range is
 * available. The caller then calls SetCommonDateRange to show the current choice. A preset link or
 * OK sends the chosen range and dates through DateRangeChoosed, and the hide-report link raises
 * HideReport. Every action that ends the popup removes it through PopupMenuTool before any event
 * fires. Both pickers share _originHeight, which is captured on Load, so the control can grow
 * while a calendar is open and shrink back afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Popup for choosing a reporting period, either a preset range from the links or a custom
    /// begin/end pair from the pickers. It reports the choice through DateRangeChoosed and reports
    /// hide requests through HideReport.
    /// </summary>
    public class DateRangeControl : UserControl
    {
        /// <summary>
        /// Gives the range kind, begin and end. Preset links pass the looked-up dates, and OK
        /// passes CustomDateRange with begin never after end.
        /// </summary>
        public event Action<CommonDateRange, DateTime, DateTime> DateRangeChoosed;
        /// <summary>
        /// Raised only by the hide-report link, after the popup has been removed.
        /// </summary>
        public event Action HideReport;
        /// <summary>
        /// Stays zero until Load runs. It is read only by the two picker handlers.
        /// </summary>
        private int _originHeight;

        /// <summary>
        /// InitializeComponent must run first, because the next two steps set properties on the
        /// controls it creates. InitCloseButton also replaces the null images the designer assigns.
        /// </summary>
        public DateRangeControl()
        {
            InitializeComponent();
            InitCloseButton();
            InitControl();
        }

        private void DateRangeControl_Load(object sender, EventArgs e)
        {
            // The height is captured on Load, after the designer layout has been applied. Both
            // pickers grow from and shrink back to this value.
            _originHeight = this.Height;
        }

        /// <summary>
        /// The close button's handler only removes the popup, so closing it raises neither event.
        /// </summary>
        private void InitCloseButton()
        {
            btnClose.ImageNormal = Properties.Resources.pop_default;
            btnClose.ImageHover = Properties.Resources.pop_mouseover;
            btnClose.ImagePushDown = Properties.Resources.pop_mouseover;
            btnClose.ButtonClick += new EventHandler(btnClose_ButtonClick);
        }

        private void btnClose_ButtonClick(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void InitCommonDateRange()
        {
            // This runs before any range lookup, both here and in InitControl's ContainsDateRange
            // checks.
            CommonDateRangeUtils.InitDateRange();
            // TryGetDateRange fills index 0 with the begin date and index 1 with the end date, and
            // both methods here index it that way.
            DateTime[] dates;
            if (CommonDateRangeUtils.TryGetDateRange(CommonDateRange.MaxDateRange, out dates))
            {
                // Both pickers are limited to the All range. If that lookup fails, they keep the
                // DateTimePicker default bounds.
                this.dateTimePickerBegin.MinDate = this.dateTimePickerEnd.MinDate = dates[0];
                this.dateTimePickerBegin.MaxDate = this.dateTimePickerEnd.MaxDate = dates[1];
            }
        }

        /// <summary>
        /// The hide-report link is not in this list. The designer wires it through LinkClicked
        /// rather than Click.
        /// </summary>
        private void InitControl()
        {
            InitCommonDateRange();
            this.linkLabelYesterday.Tag = CommonDateRange.Yesterday;
            this.linkLabelLast7Days.Tag = CommonDateRange.Last7Days;
            this.linkLabelLastWeek.Tag = CommonDateRange.LastWeek;
            this.linkLabelThisMonth.Tag = CommonDateRange.ThisMonth;
            this.linkLabelLastMonth.Tag = CommonDateRange.LastMonth;
            // Each link's Tag must hold its CommonDateRange, because the check below and
            // DateRange_Click cast it back.
            Control[] controls = { this.linkLabelYesterday, this.linkLabelLast7Days, this.linkLabelLastWeek, this.linkLabelThisMonth, this.linkLabelLastMonth };
            foreach (Control control in controls)
            {
                // A range that is not available leaves its link disabled with no click handler, so
                // DateRange_Click only sees available ranges.
                if (!CommonDateRangeUtils.ContainsDateRange((CommonDateRange)control.Tag))
                {
                    control.Enabled = false;
                }
                else
                {
                    control.Click += new EventHandler(DateRange_Click);
                }
            }
        }

        /// <summary>
        /// DateTimePicker throws ArgumentOutOfRangeException for a value outside the MinDate and
        /// MaxDate set in InitCommonDateRange, so callers must pass dates inside the All range.
        /// </summary>
        private void SetCustomDateRange(DateTime dtBegin, DateTime dtEnd)
        {
            this.dateTimePickerBegin.Value = dtBegin;
            this.dateTimePickerEnd.Value = dtEnd;
        }

        /// <summary>
        /// NullDateRange disables the hide-report link, Custom loads the pickers, and any other value
        /// bolds the matching preset link.
        /// </summary>
        public void SetCommonDateRange(CommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            // The same five links as in InitControl. Because no tag here is NullDateRange or
            // CustomDateRange, those two values never reach the matching loop.
            LinkLabel[] linkLabels = { this.linkLabelYesterday, this.linkLabelLast7Days, this.linkLabelLastWeek, this.linkLabelThisMonth, this.linkLabelLastMonth };
            if (commonDateRange == CommonDateRange.NullDateRange)
            {
                this.linkLabelHideReport.Enabled = false;
            }
            else if (commonDateRange == CommonDateRange.CustomDateRange)
            {
                SetCustomDateRange(dtBegin, dtEnd);
            }
            else
            {
                foreach (LinkLabel link in linkLabels)
                {
                    // Only the link whose tag matches is restyled. A CustomDateRange call fills
                    // the pickers but makes no link bold.
                    if (commonDateRange == (CommonDateRange)link.Tag)
                    {
                        Point ptOld = link.Location;
                        Size szOld = link.Size;
                        link.LinkColor = System.Drawing.Color.Black;
                        // The size is read before and after the font change, so the shift below is
                        // computed from the label's actual resize. Integer division truncates
                        // toward zero, so a width going from 60 to 65 gives (60 - 65) / 2 = -2,
                        // not -2.5.
                        link.Font = new Font(link.Font, FontStyle.Bold);
                        Size szNew = link.Size;
                        // A bold font can resize the label, so this shifts it by half the size
                        // change to keep it centred. For example, a width going from 60 to 66
                        // moves X left by 3.
                        link.Location = new Point(ptOld.X + (szOld.Width - szNew.Width) / 2, ptOld.Y + (szOld.Height - szNew.Height) / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Only links whose range was available at construction are wired here, and the Tag cast
        /// relies on InitControl having set it.
        /// </summary>
        private void DateRange_Click(object sender, EventArgs e)
        {
            // The popup is closed before subscribers are notified.
            PopupMenuTool.RemovePopup(this);
            Control control = sender as Control;
            CommonDateRange dateRange = (CommonDateRange)control.Tag;
            DateTime[] dates;
            // If the lookup fails, no event is raised, but the click is still traced below.
            if (CommonDateRangeUtils.TryGetDateRange(dateRange, out dates))
            {
                if (this.DateRangeChoosed != null)
                {
                    this.DateRangeChoosed(dateRange, dates[0], dates[1]);
                }
            }

            // Trace ids are chosen by the label's display text. Changing that text in the
            // resources stops the matching id from being recorded.
            if (control.Text.Equals("最近7天"))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2071);
            }
            else if (control.Text.Equals("上周"))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2072);
            }
            else if (control.Text.Equals("上月"))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2073);
            }
            else if (control.Text.Equals("本月"))
            {
                TraceUtils.GetInstance().TraceClickActionMain(2074);
            }
            else if (control.Text.Equals("昨日"))
            {
                // String.Equals here is an exact ordinal comparison, so text that matches none of
                // the five strings skips tracing entirely.
                TraceUtils.GetInstance().TraceClickActionMain(2079);
            }
        }

        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            // Both pickers share this handler. It adds 180 pixels so the opened calendar stays
            // inside the popup.
            this.Height = _originHeight + 180;
        }

        /// <summary>
        /// Whichever picker opened the calendar, this returns the control to the height captured on
        /// Load.
        /// </summary>
        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            this.Height = _originHeight;
        }

        /// <summary>
        /// The comparison uses the full Value, including its time of day, even though the Short
        /// format shows only the date.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            // Both branches overwrite these initial values. For example, begin on day 5 and end on
            // day 2 take the else branch and become begin day 2, end day 5.
            DateTime dtBegin = new DateTime(), dtEnd = new DateTime();
            // A reversed selection is swapped so begin never follows end. Equal dates are passed
            // through as a single-day range.
            if (this.dateTimePickerBegin.Value <= this.dateTimePickerEnd.Value)
            {
                dtBegin = this.dateTimePickerBegin.Value;
                dtEnd = this.dateTimePickerEnd.Value;
            }
            else
            {
                dtEnd = this.dateTimePickerBegin.Value;
                dtBegin = this.dateTimePickerEnd.Value;
            }
            // The event is always tagged CustomDateRange, even when the picked dates equal a
            // preset range.
            if (DateRangeChoosed != null)
            {
                DateRangeChoosed(CommonDateRange.CustomDateRange, dtBegin, dtEnd);
            }
        }

        /// <summary>
        /// No event is raised, so the caller's current selection is left as it was.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        /// <summary>
        /// The null check lets the link work when nothing has subscribed to HideReport.
        /// </summary>
        private void DoHideReport()
        {
            if (this.HideReport != null)
            {
                this.HideReport();
            }
        }

        /// <summary>
        /// The popup is removed before HideReport runs, so subscribers see it already closed.
        /// </summary>
        private void linkLabelHideReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
            DoHideReport();
        }

        /// <summary>
        /// With Height 200, row 0 gets the border colour and rows 1 to 199 get the background fill.
        /// </summary>
        private void DateRangeControl_Paint(object sender, PaintEventArgs e)
        {
            // The first row is a one-pixel border line, and everything below it is filled with the
            // background colour.
            using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0xff, 0x7e, 0xae, 0xd5)))
            {
                e.Graphics.FillRectangle(sb, new Rectangle(0, 0, this.Width, 1));
            }

            using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0xff, 0xfa, 0xfa, 0xfa)))
            {
                e.Graphics.FillRectangle(sb, new Rectangle(0, 1, this.Width, this.Height - 1));
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Dispose disposes this container only when it is non-null. Child controls in Controls are
        /// disposed by base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The five preset links get their CommonDateRange tags in InitControl.
        /// </summary>
        private RButtonIgnoredLinkLabel linkLabelYesterday;
        private RButtonIgnoredLinkLabel linkLabelLast7Days;
        private RButtonIgnoredLinkLabel linkLabelLastWeek;
        private RButtonIgnoredLinkLabel linkLabelThisMonth;
        private RButtonIgnoredLinkLabel linkLabelLastMonth;
        private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        /// <summary>
        /// Its text and position come from the resources.
        /// </summary>
        private System.Windows.Forms.Label to;
        private ThreeStateButton btnClose;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private RButtonIgnoredLinkLabel linkLabelHideReport;
        /// <summary>
        /// Shows the objectTabSeparate image as a separator.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// components is released before base.Dispose disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from resources through ApplyResources. Both pickers are
        /// hooked to the same DropDown and CloseUp handlers, and Load and Paint are wired here as
        /// well. Layout is suspended during setup so all changes apply in one pass at ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangeControl));
            this.linkLabelYesterday = new RButtonIgnoredLinkLabel();
            this.linkLabelLast7Days = new RButtonIgnoredLinkLabel();
            this.linkLabelLastWeek = new RButtonIgnoredLinkLabel();
            this.linkLabelThisMonth = new RButtonIgnoredLinkLabel();
            this.linkLabelLastMonth = new RButtonIgnoredLinkLabel();
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.to = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.linkLabelHideReport = new RButtonIgnoredLinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new ThreeStateButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabelYesterday
            // 
            resources.ApplyResources(this.linkLabelYesterday, "linkLabelYesterday");
            this.linkLabelYesterday.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelYesterday.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelYesterday.Name = "linkLabelYesterday";
            this.linkLabelYesterday.TabStop = true;
            // 
            // linkLabelLast7Days
            // 
            resources.ApplyResources(this.linkLabelLast7Days, "linkLabelLast7Days");
            this.linkLabelLast7Days.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLast7Days.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLast7Days.Name = "linkLabelLast7Days";
            this.linkLabelLast7Days.TabStop = true;
            // 
            // linkLabelLastWeek
            // 
            resources.ApplyResources(this.linkLabelLastWeek, "linkLabelLastWeek");
            this.linkLabelLastWeek.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLastWeek.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLastWeek.Name = "linkLabelLastWeek";
            this.linkLabelLastWeek.TabStop = true;
            // 
            // linkLabelThisMonth
            // 
            resources.ApplyResources(this.linkLabelThisMonth, "linkLabelThisMonth");
            this.linkLabelThisMonth.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelThisMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelThisMonth.Name = "linkLabelThisMonth";
            this.linkLabelThisMonth.TabStop = true;
            // 
            // linkLabelLastMonth
            // 
            resources.ApplyResources(this.linkLabelLastMonth, "linkLabelLastMonth");
            this.linkLabelLastMonth.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLastMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLastMonth.Name = "linkLabelLastMonth";
            this.linkLabelLastMonth.TabStop = true;
            // 
            // dateTimePickerBegin
            // 
            resources.ApplyResources(this.dateTimePickerBegin, "dateTimePickerBegin");
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // dateTimePickerEnd
            // 
            resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // to
            // 
            resources.ApplyResources(this.to, "to");
            this.to.BackColor = System.Drawing.Color.Transparent;
            this.to.Name = "to";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // linkLabelHideReport
            // 
            resources.ApplyResources(this.linkLabelHideReport, "linkLabelHideReport");
            this.linkLabelHideReport.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelHideReport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelHideReport.Name = "linkLabelHideReport";
            this.linkLabelHideReport.TabStop = true;
            this.linkLabelHideReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHideReport_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.objectTabSeparate;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.ImagePushDown = null;
            this.btnClose.Name = "btnClose";
            // 
            // DateRangeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkLabelHideReport);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.to);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.linkLabelLastMonth);
            this.Controls.Add(this.linkLabelLastWeek);
            this.Controls.Add(this.linkLabelThisMonth);
            this.Controls.Add(this.linkLabelLast7Days);
            this.Controls.Add(this.linkLabelYesterday);
            this.Name = "DateRangeControl";
            this.Load += new System.EventHandler(this.DateRangeControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DateRangeControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
