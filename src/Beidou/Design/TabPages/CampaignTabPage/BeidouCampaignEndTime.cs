/*
 * Modal dialog for a campaign's end date. The constructor sets the radio buttons and the calendar
 * from the dates it is given, and getTime reads those same controls back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.CampaignTabPage
{
    /// <summary>
    /// Sets a campaign's end date: either none ("不设置结束日期") or a date on the calendar, which
    /// starts at the later of today and the start date. getTime gives the choice, null for none.
    /// </summary>
    public class BeidouCampaignEndTime : SageForm
    {
        private RadioButton rbNoEnd;
        private RadioButton rbEndDate;
        private MonthCalendar calendar;
        private Button btnOK;
        private Button btnCancel;

        public BeidouCampaignEndTime(DateTime? startTime, DateTime? endTime)
        {
            InitializeComponent();
            // Worked example: a start date next Monday gives a minimum of next Monday, while a
            // start date last week gives a minimum of today.
            DateTime min = DateTime.Today;
            if (startTime.HasValue && startTime.Value.Date > min)
            {
                min = startTime.Value.Date;
            }
            this.calendar.MinDate = min;
            // An end date earlier than the minimum is replaced by the minimum, so SetDate never
            // gets a date below MinDate. The end-date radio is still checked in that case, so
            // getTime then returns the minimum, not the old end date.
            this.calendar.SetDate(endTime.HasValue && endTime.Value.Date >= min ? endTime.Value.Date : min);
            this.rbNoEnd.Checked = !endTime.HasValue;
            this.rbEndDate.Checked = endTime.HasValue;
            this.calendar.Enabled = endTime.HasValue;
            // Only rbEndDate needs a handler. Radio buttons in the same container uncheck each
            // other, so ticking rbNoEnd also fires this handler and disables the calendar.
            this.rbEndDate.CheckedChanged += (sender, e) => this.calendar.Enabled = this.rbEndDate.Checked;
        }

        /// <summary>
        /// The end date chosen, or null when the campaign is to have none.
        /// </summary>
        public DateTime? getTime()
        {
            if (this.rbNoEnd.Checked)
            {
                return null;
            }
            // .Date drops the time part, so the caller always gets midnight of the day picked.
            return this.calendar.SelectionStart.Date;
        }

        private void InitializeComponent()
        {
            this.rbNoEnd = new RadioButton();
            this.rbEndDate = new RadioButton();
            this.calendar = new MonthCalendar();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbNoEnd
            // 
            this.rbNoEnd.AutoSize = true;
            this.rbNoEnd.Location = new Point(12, 10);
            this.rbNoEnd.Name = "rbNoEnd";
            this.rbNoEnd.TabIndex = 0;
            this.rbNoEnd.Text = "不设置结束日期";
            // 
            // rbEndDate
            // 
            this.rbEndDate.AutoSize = true;
            this.rbEndDate.Location = new Point(12, 34);
            this.rbEndDate.Name = "rbEndDate";
            this.rbEndDate.TabIndex = 1;
            this.rbEndDate.Text = "结束日期：";
            // 
            // calendar
            // 
            this.calendar.Location = new Point(12, 58);
            this.calendar.MaxSelectionCount = 1;
            this.calendar.Name = "calendar";
            this.calendar.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(40, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(125, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // BeidouCampaignEndTime
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 265);
            this.Controls.Add(this.rbNoEnd);
            this.Controls.Add(this.rbEndDate);
            this.Controls.Add(this.calendar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouCampaignEndTime";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置结束日期";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
