using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.SEMObjects.Design.Performance
{
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    /// <summary>
    /// Dialog for a custom date range of the performance pickers. On OK, Tag holds the range as
    /// object[] { start, end } (the earlier date first), once <see cref="CheckDateRange"/> (when
    /// set) has accepted it; a rejected range keeps the dialog open.
    /// </summary>
    public class SelectDateRange2 : SageForm
    {
        private readonly DateTimePicker startPicker;
        private readonly DateTimePicker endPicker;

        public SelectDateRange2()
        {
            this.Text = SR.DatePicker_Cutomize;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 90);

            this.startPicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(12, 15), Width = 120 };
            this.endPicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(168, 15), Width = 120 };
            Label dash = new Label { Text = "-", AutoSize = true, Location = new Point(145, 19) };
            SageButton ok = new SageButton { Text = SR.AdvancedEdit_OK, Location = new Point(132, 55), Size = new Size(75, 23) };
            SageButton cancel = new SageButton { Text = SR.AdvancedEdit_Cancel, Location = new Point(213, 55), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            ok.Click += new EventHandler(this.OkClick);

            this.Controls.AddRange(new Control[] { this.startPicker, dash, this.endPicker, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;

            DateTime yesterday = DateTime.Today.AddDays(-1);
            this.startPicker.Value = yesterday;
            this.endPicker.Value = yesterday;
        }

        /// <summary>
        /// Opens on the given range { start, end } (ignored unless it holds both dates).
        /// </summary>
        public SelectDateRange2(DateTime[] dateRange)
            : this()
        {
            if (dateRange != null && dateRange.Length >= 2)
            {
                this.startPicker.Value = dateRange[0].Date;
                this.endPicker.Value = dateRange[1].Date;
            }
        }

        /// <summary>
        /// Decides whether a chosen range (start, end) is accepted; null accepts every range.
        /// </summary>
        public Func<DateTime, DateTime, bool> CheckDateRange { get; set; }

        private void OkClick(object sender, EventArgs e)
        {
            DateTime start = this.startPicker.Value.Date;
            DateTime end = this.endPicker.Value.Date;
            if (end < start)
            {
                DateTime earlier = end;
                end = start;
                start = earlier;
            }

            if (this.CheckDateRange != null && !this.CheckDateRange(start, end))
            {
                return;
            }

            this.Tag = new object[] { start, end };
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
