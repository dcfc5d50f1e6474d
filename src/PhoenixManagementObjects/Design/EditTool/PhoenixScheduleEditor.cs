/*
 * Shows the handed-in schedule on an AOScheduleControl and, when OK succeeds, keeps the control's
 * schedule as CurrentSchedules. Cancel leaves CurrentSchedules as the array handed in. A failed
 * read disables OK, and any change in the grid enables it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.Presentation.Controls;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Edits a campaign's schedule on the week-by-hour grid. It opens on the schedule handed in
    /// (null: runs all week); on OK CurrentSchedules holds the paused ranges chosen. OK is refused
    /// while the grid holds no valid schedule.
    /// </summary>
    public class PhoenixScheduleEditor : SageForm
    {
        private readonly ScheduleTypeSchedule[] originalSchedules;
        private ScheduleTypeSchedule[] currentSchedules;
        private Label labTitle;
        private AOScheduleControl scheduleControl;
        private SageButton btOK;
        private SageButton btCancel;

        public PhoenixScheduleEditor(ScheduleTypeSchedule[] schedules)
        {
            // Both fields start on the same array, so a cancelled dialog returns the input array
            // itself.
            this.originalSchedules = schedules;
            this.currentSchedules = schedules;
            InitializeComponent();
            // Re-enables OK after a failed read disabled it.
            this.scheduleControl.SelectedScheduleChanged += (s, e) => this.btOK.Enabled = true;
        }

        public ScheduleTypeSchedule[] CurrentSchedules
        {
            get { return this.currentSchedules; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The grid is filled from the input once the form is shown, not in the constructor.
            this.scheduleControl.SelectionSchedule(this.originalSchedules, null);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            ScheduleTypeSchedule[] schedules;
            // When the grid gives no schedule, the dialog stays open with OK disabled until the
            // selection changes.
            if (!this.scheduleControl.TryGetSelectionSchedule(out schedules, true))
            {
                this.btOK.Enabled = false;
                return;
            }
            this.currentSchedules = schedules;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Buttons are placed from the schedule control's size: OK at right - 156 ends at right -
        /// 81, leaving a 6-pixel gap before Cancel at right - 75.
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new Label();
            this.scheduleControl = new AOScheduleControl();
            this.btOK = new SageButton();
            this.btCancel = new SageButton();
            this.SuspendLayout();

            this.labTitle.AutoSize = true;
            this.labTitle.Location = new Point(12, 10);
            this.labTitle.Text = SR.Campaign_Column_Schedule;

            this.scheduleControl.Location = new Point(12, 32);

            int bottom = this.scheduleControl.Bottom + 12;
            int right = this.scheduleControl.Right;
            this.btOK.Size = new Size(75, 25);
            this.btOK.Location = new Point(right - 156, bottom);
            this.btOK.Text = "确定";
            this.btOK.Click += new EventHandler(this.btOK_Click);

            this.btCancel.Size = new Size(75, 25);
            this.btCancel.Location = new Point(right - 75, bottom);
            this.btCancel.Text = "取消";
            this.btCancel.DialogResult = DialogResult.Cancel;

            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(right + 12, bottom + 37);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.scheduleControl);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.Campaign_Column_Schedule;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
