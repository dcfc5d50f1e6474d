/*
 * Lays out a check-box grid of 7 rows for Monday to Sunday by 24 columns for the hours, and ticks
 * the cells covered by the incoming ScheduleType entries. The user toggles cells or clears them
 * all. CurrentSchedules then scans each row and turns every run of consecutive ticked hours back
 * into one entry. The grid is the only state, so entries are rebuilt on each read and overlapping
 * or adjoining input comes back merged. OK and Cancel close through their DialogResult without any
 * check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits a campaign's schedule on a grid of the 7 weekdays by 24 hours. As the campaign keeps
    /// it, the schedule lists the paused hours: a ticked cell is an hour the ads do not run.
    /// CurrentSchedules gives one entry (weekDay 1-7, startTime, endTime exclusive) per run of
    /// ticked hours, null when nothing is ticked (the ads run all week).
    /// </summary>
    public class BeidouScheduleDialog : SageForm
    {
        /// <summary>
        /// Row order matches the weekDay numbering: row 0 is weekDay 1.
        /// </summary>
        private static readonly string[] WeekDayNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };

        private Label lblTip;
        private DataGridView grid;
        private Button btnClear;
        private Button btnOK;
        private Button btnCancel;

        public BeidouScheduleDialog(ScheduleType[] schedules)
        {
            InitializeComponent();
            BuildGrid();
            SetSchedules(schedules);
            // A ticked cell counts at once, not only when the cell is left.
            this.grid.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (this.grid.IsCurrentCellDirty)
                {
                    this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
        }

        /// <summary>
        /// Opens with the schedule of the active campaign, or an empty one.
        /// </summary>
        public BeidouScheduleDialog(SelectedObject selectedObject)
            : this(selectedObject == null || !(selectedObject.ActiveObject is BeidouCampaign)
                ? null : ((BeidouCampaign)selectedObject.ActiveObject).Schedule)
        {
        }

        /// <summary>
        /// The paused hours chosen, null for none.
        /// </summary>
        public ScheduleType[] CurrentSchedules
        {
            get
            {
                List<ScheduleType> result = new List<ScheduleType>();
                for (int day = 0; day < 7; day++)
                {
                    int hour = 0;
                    // The inner loop moves hour past a whole run, so the outer loop resumes at the
                    // first unticked hour after it and each row is walked once.
                    while (hour < 24)
                    {
                        if (!IsTicked(day, hour))
                        {
                            hour++;
                            continue;
                        }
                        int start = hour;
                        while (hour < 24 && IsTicked(day, hour))
                        {
                            hour++;
                        }
                        ScheduleType item = new ScheduleType();
                        item.weekDay = day + 1;
                        item.startTime = start;
                        // endTime is the first unticked hour, or 24. For example, ticks at 9, 10
                        // and 11 on Tuesday give weekDay 2, startTime 9, endTime 12.
                        item.endTime = hour;
                        result.Add(item);
                    }
                }
                // With no cell ticked this returns null rather than an empty array.
                return result.Count == 0 ? null : result.ToArray();
            }
        }

        private bool IsTicked(int day, int hour)
        {
            // The grid indexer takes the column first and then the row, so hour comes before day.
            // true.Equals counts a null value as unticked.
            return true.Equals(this.grid[hour, day].Value);
        }

        private void BuildGrid()
        {
            for (int hour = 0; hour < 24; hour++)
            {
                DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                column.HeaderText = hour.ToString();
                column.Width = 24;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.grid.Columns.Add(column);
            }
            for (int day = 0; day < 7; day++)
            {
                int row = this.grid.Rows.Add();
                this.grid.Rows[row].HeaderCell.Value = WeekDayNames[day];
                for (int hour = 0; hour < 24; hour++)
                {
                    this.grid[hour, row].Value = false;
                }
            }
        }

        private void SetSchedules(ScheduleType[] schedules)
        {
            if (schedules == null)
            {
                return;
            }
            foreach (ScheduleType item in schedules)
            {
                // Null entries and any weekDay outside 1 to 7 are skipped. Hours are clamped to 0
                // to 24, so startTime -2 with endTime 30 ticks the whole day, and startTime at or
                // above endTime ticks nothing.
                if (item == null || item.weekDay < 1 || item.weekDay > 7)
                {
                    continue;
                }
                for (int hour = Math.Max(0, item.startTime); hour < Math.Min(24, item.endTime); hour++)
                {
                    this.grid[hour, item.weekDay - 1].Value = true;
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // With every cell unticked, CurrentSchedules returns null, meaning no paused
                    // hours.
                    cell.Value = false;
                }
            }
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.grid = new DataGridView();
            this.btnClear = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "勾选的时段暂停投放，不勾选则全天投放。";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new Point(12, 32);
            this.grid.Name = "grid";
            this.grid.RowHeadersWidth = 70;
            this.grid.Size = new Size(660, 210);
            this.grid.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(12, 254);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 25);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "全部投放";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(516, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(597, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // BeidouScheduleDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(684, 291);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouScheduleDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "投放时段";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
