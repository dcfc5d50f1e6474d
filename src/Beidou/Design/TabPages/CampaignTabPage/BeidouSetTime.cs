/*
 * Modal dialog for a campaign's start date. The constructor fixes the date the calendar opens on,
 * and a DateChanged handler compares each new pick with that date to decide when OK becomes
 * usable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.CampaignTabPage
{
    /// <summary>
    /// Picks a campaign's start date: a calendar from today on, opened on the current start date
    /// (or today when there is none or it has passed). OK stays disabled until another date is
    /// picked, unless enableOKButton turns it on. Value is the date picked.
    /// </summary>
    public class BeidouSetTime : SageForm
    {
        private MonthCalendar calendar;
        private Label lblTip;
        private Button btnOK;
        private Button btnCancel;
        private readonly DateTime initialDate;

        public BeidouSetTime(DateTime? startTime)
        {
            InitializeComponent();
            DateTime today = DateTime.Today;
            this.calendar.MinDate = today;
            // Worked example: a start date three days ago, or no start date at all, opens the
            // calendar on today. A start date next week opens it on that day.
            this.initialDate = startTime.HasValue && startTime.Value.Date >= today ? startTime.Value.Date : today;
            this.calendar.SetDate(this.initialDate);
            // OK starts disabled so that closing with OK normally means a new date was picked.
            this.btnOK.Enabled = false;
            this.calendar.DateChanged += (sender, e) =>
            {
                // The handler only ever enables OK. Picking another date and then going back to
                // initialDate leaves OK enabled.
                if (this.calendar.SelectionStart.Date != this.initialDate)
                {
                    this.btnOK.Enabled = true;
                }
            };
        }

        /// <summary>
        /// The start date picked.
        /// </summary>
        public DateTime Value
        {
            // This reads the calendar whatever button closed the dialog, so callers should check
            // the DialogResult first.
            get { return this.calendar.SelectionStart.Date; }
        }

        /// <summary>
        /// Lets the caller override the initial state in either direction, for example to allow
        /// confirming the unchanged date.
        /// </summary>
        public void enableOKButton(bool enable)
        {
            this.btnOK.Enabled = enable;
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.calendar = new MonthCalendar();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "开始日期：";
            // 
            // calendar
            // 
            this.calendar.Location = new Point(12, 30);
            this.calendar.MaxSelectionCount = 1;
            this.calendar.Name = "calendar";
            this.calendar.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(40, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(125, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // BeidouSetTime
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 237);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.calendar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouSetTime";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置开始日期";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
