/*
 * Shows a 7-row by 24-column grid in which each row is a weekday and each cell an hour, and
 * converts between that grid and arrays of ScheduleTypeSchedule hour ranges. Load builds the rows
 * and columns and attaches the mouse, key and selection handlers once. As the user drags,
 * SelectionChanged passes the grid's selected cells to SelectionCellCollection, which works out
 * which cells entered or left the selection so that each of them is toggled. SelectionSchedule
 * paints a given schedule, using a distinct image for hours that are also recommended.
 * TryGetSelectionSchedule turns the toggled cells back into ranges and rejects any day with more
 * than 12 ranges. The currentSchedule and needValidation fields carry the result between these
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design.Utils;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOScheduleControl : UserControl
    {
        /// <summary>
        /// InitControl divides the grid's pixel size by these counts using integer division, so a
        /// 490-pixel-wide grid gets 20-pixel columns and 10 pixels are left over.
        /// </summary>
        private const int TimeScale = 24;
        private const int DayScale = 7;
        /// <summary>
        /// A day whose selected cells form more than this many separate runs fails
        /// TryCreateCurrentSchedule; 12 runs pass and 13 fail.
        /// </summary>
        private const int MAX_SCHEDULE_COUNT_IN_A_DAY = 12;

        private static readonly Color InvalidColor = Color.Red;
        private static readonly Color ValidColor = Color.Black;
        /// <summary>
        /// The same EventArgs instance is passed on every SelectedScheduleChanged raise.
        /// </summary>
        private static readonly EventArgs egs = new EventArgs();

        private int columnWidth;
        private int rowHeight;
        /// <summary>
        /// Guards the Load handler so columns, rows and event handlers are added only once even if
        /// Load fires again.
        /// </summary>
        private bool isInited;
        /// <summary>
        /// Holds the last schedule known to be valid. User toggles set it to null,
        /// TryCreateCurrentSchedule rebuilds it, and SelectionSchedule assigns the caller's array
        /// directly.
        /// </summary>
        private com.phoenix.v2.ScheduleTypeSchedule[] currentSchedule;
        private com.phoenix.v2.ScheduleTypeSchedule[] recommendSchedule;
        /// <summary>
        /// A 7 by 24 table with 1 wherever an hour lies inside recommendSchedule;
        /// SelectionOneRowForSchedule reads it to choose the recommend image.
        /// </summary>
        private int[,] recmScheduleTable;
        /// <summary>
        /// True when the grid has changed since currentSchedule was set. It starts true, so a
        /// TryGetSelectionSchedule call before any SelectionSchedule call builds the result from
        /// the grid.
        /// </summary>
        private bool needValidation;
        /// <summary>
        /// Cleared on MouseDown and set by UpdateSelection, so MouseUp can tell whether a
        /// SelectionChanged already handled the press.
        /// </summary>
        private bool selectionChangeProcessed;
        /// <summary>
        /// Created in InitEvent before the handlers that use it are attached.
        /// </summary>
        private SelectionCellCollection selectionCellCollection;

        public event EventHandler SelectedScheduleChanged;

        /// <summary>
        /// Raised only from UpdateSelection, after a user gesture has toggled at least one cell;
        /// SelectionSchedule does not raise it.
        /// </summary>
        protected void OnSelectedScheduleChanged()
        {
            if (SelectedScheduleChanged != null)
            {
                SelectedScheduleChanged(this, egs);
            }
        }

        public AOScheduleControl()
        {
            InitializeComponent();

            isInited = false;
            needValidation = true;
        }

        /// <summary>
        /// Building the grid here rather than in the constructor lets InitControl size its cells
        /// from the grid's laid-out size.
        /// </summary>
        private void ScheduleControl_Load(object sender, EventArgs e)
        {
            if (!isInited)
            {
                InitControl();
                InitEvent();

                isInited = true;
            }
        }

        /// <summary>
        /// While Ctrl or Shift is held, the flags make SelectionCellCollection ignore updates, so
        /// modifier-based multi-selection toggles nothing; the visible grid selection is then
        /// dropped.
        /// </summary>
        private void dgvSchedule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                selectionCellCollection.IsControl = true;
            }

            if (e.Shift)
            {
                selectionCellCollection.IsShift = true;
            }

            dgvSchedule.ClearSelection();
        }

        /// <summary>
        /// A flag is cleared only when its modifier is no longer down, so releasing some other key
        /// leaves a held Ctrl or Shift in effect.
        /// </summary>
        private void dgvSchedule_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                selectionCellCollection.IsControl = false;
            }

            if (!e.Shift)
            {
                selectionCellCollection.IsShift = false;
            }
        }

        private void dgvSchedule_MouseDown(object sender, MouseEventArgs e)
        {
            selectionChangeProcessed = false;
        }

        /// <summary>
        /// If no SelectionChanged came during the press, the collection records the current grid
        /// selection here. The ClearSelection that follows raises SelectionChanged when cells were
        /// selected, so UpdateSelection sees an empty selection and toggles the recorded cells
        /// through the cancel list. Clear then empties the collection so the next gesture starts
        /// from nothing.
        /// </summary>
        private void dgvSchedule_MouseUp(object sender, MouseEventArgs e)
        {
            if (!selectionChangeProcessed)
            {
                selectionCellCollection.UpdateSelectCells(dgvSchedule.SelectedCells.ToList());
                dgvSchedule.ClearSelection();
            }
            selectionCellCollection.Clear();
        }

        private void dgvSchedule_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }

        private void imgHelp_MouseHover(object sender, EventArgs e)
        {
            toolTip.Show(toolTip.GetToolTip(imgHelp), imgHelp);
        }

        private void InitControl()
        {
            // Column width and row height come from the grid's size; 7 is passed as the row count,
            // the same value as DayScale.
            columnWidth = dgvSchedule.Size.Width / TimeScale;
            rowHeight = dgvSchedule.Size.Height / DayScale;
            dgvSchedule.Columns.Clear();
            dgvSchedule.Columns.AddRange(CreateScheduleColumns(TimeScale, columnWidth));
            dgvSchedule.Rows.AddRange(CreateDataGridViewRow(7, rowHeight));
            dgvSchedule.ClearSelection();
        }

        private void InitEvent()
        {
            // The collection must exist before these handlers are attached, because each handler
            // dereferences it.
            selectionCellCollection = new SelectionCellCollection();
            dgvSchedule.MouseDown += new MouseEventHandler(dgvSchedule_MouseDown);
            dgvSchedule.MouseUp += new MouseEventHandler(dgvSchedule_MouseUp);
            dgvSchedule.KeyDown += new KeyEventHandler(dgvSchedule_KeyDown);
            dgvSchedule.KeyUp += new KeyEventHandler(dgvSchedule_KeyUp);
            dgvSchedule.SelectionChanged += new EventHandler(dgvSchedule_SelectionChanged);
        }

        /// <summary>
        /// Cells that newly entered the drag rectangle flip on and cells that left it flip back, so
        /// a cell crossed twice ends up unchanged. Any change clears currentSchedule and sets
        /// needValidation, so the next TryGetSelectionSchedule rebuilds the schedule from the grid.
        /// </summary>
        private void UpdateSelection()
        {
            selectionChangeProcessed = true;
            if (selectionCellCollection.UpdateSelectCells(dgvSchedule.SelectedCells.ToList()))
            {
                currentSchedule = null;
                needValidation = true;
                dgvSchedule.SuspendLayout();
                foreach (var item in selectionCellCollection.AppendSelectCells)
                {
                    ScheduleCell.ReverseStatus(item);
                }

                foreach (var item in selectionCellCollection.CancelSelectCells)
                {
                    ScheduleCell.ReverseStatus(item);
                }
                
                dgvSchedule.ResumeLayout();
                OnSelectedScheduleChanged();
            }
        }

        /// <summary>
        /// Groups selected cells by row and turns each row into runs. For example, if Monday has 13
        /// separate single hours, that row gives 13 ranges, row 0 is marked invalid, labWeek1 turns
        /// red and false is returned with currentSchedule left unchanged. Otherwise the ranges of
        /// all rows become currentSchedule.
        /// </summary>
        private bool TryCreateCurrentSchedule()
        {
            Dictionary<int, List<int>> cellGroup = GetSelectedCellGroupByRow();
            List<com.phoenix.v2.ScheduleTypeSchedule> scheduleList = new List<com.phoenix.v2.ScheduleTypeSchedule>(cellGroup.Count * 2);
            List<com.phoenix.v2.ScheduleTypeSchedule> scheduleListSingleRow;
            List<int> invalidRow = new List<int>(DayScale);

            foreach (var item in cellGroup)
            {
                scheduleListSingleRow = CreateSchedulesForOneRow(item.Key, item.Value);
                scheduleList.AddRange(scheduleListSingleRow);
                if (scheduleListSingleRow.Count > MAX_SCHEDULE_COUNT_IN_A_DAY)
                {
                    invalidRow.Add(item.Key);
                }
            }

            needValidation = invalidRow.Count != 0;
            if (!needValidation)
            {
                currentSchedule = scheduleList.ToArray();
                return true;
            }
            else
            {
                MarkRowsColor(invalidRow);
                return false;
            }
        }

        /// <summary>
        /// Keys are row indexes, and a row with no selected cell has no entry. Each list holds
        /// column indexes in scan order, and CreateSchedulesForOneRow sorts it.
        /// </summary>
        private Dictionary<int, List<int>> GetSelectedCellGroupByRow()
        {
            Dictionary<int, List<int>> selectionCell = new Dictionary<int, List<int>>(7);
            List<int> cellList;

            foreach (DataGridViewRow dgvRow in dgvSchedule.Rows)
            {
                foreach (DataGridViewCell cell in dgvRow.Cells)
                {
                    if (ScheduleCell.IsSelected(cell))
                    {
                        if (!selectionCell.TryGetValue(cell.RowIndex, out cellList))
                        {
                            cellList = new List<int>(TimeScale);
                            selectionCell.Add(cell.RowIndex, cellList);
                        }

                        cellList.Add(cell.ColumnIndex);
                    }
                }
            }
            return selectionCell;
        }

        /// <summary>
        /// Merges sorted hour columns into ranges whose end hour is exclusive. With cells 1, 2, 3
        /// and 7, prev grows from 2 to 4 over the first run, and the jump to 7 closes the range as
        /// 1 to 4 and opens a new one, which ends with end 8. A selected column 23 produces an end
        /// time of 24.
        /// </summary>
        private List<com.phoenix.v2.ScheduleTypeSchedule> CreateSchedulesForOneRow(int rowIndex, List<int> cells)
        {
            cells.Sort();
            com.phoenix.v2.ScheduleTypeScheduleWeekDay scheduleType = RowIndexToScheduleType(rowIndex);
            List<com.phoenix.v2.ScheduleTypeSchedule> scheduleList = new List<com.phoenix.v2.ScheduleTypeSchedule>(3);
            com.phoenix.v2.ScheduleTypeSchedule item = null;
            int prev = -1;

            foreach (var cell in cells)
            {
                if (prev != cell)
                {
                    if (item != null)
                    {
                        item.endTime = prev;
                        scheduleList.Add(item);
                    }
                    item = new com.phoenix.v2.ScheduleTypeSchedule()
                    {
                        weekDay = scheduleType,
                        startTime = cell
                    };
                    prev = cell + 1;
                }
                else
                {
                    prev += 1;
                }
            }

            if (item != null)
            {
                item.endTime = prev;
                scheduleList.Add(item);
            }

            return scheduleList;
        }

        /// <summary>
        /// Row indexes 0 to 6 map to labWeek1 through labWeek7, the same order as
        /// RowIndexToScheduleType (Monday through Sunday). A null or empty list restores every
        /// label to the valid color.
        /// </summary>
        private void MarkRowsColor(IList<int> invalidRow)
        {
            if (invalidRow == null || invalidRow.Count == 0)
            {
                RefreshLabelColor(labWeek1, false);
                RefreshLabelColor(labWeek2, false);
                RefreshLabelColor(labWeek3, false);
                RefreshLabelColor(labWeek4, false);
                RefreshLabelColor(labWeek5, false);
                RefreshLabelColor(labWeek6, false);
                RefreshLabelColor(labWeek7, false);
                return;
            }

            RefreshLabelColor(labWeek1, invalidRow.Contains(0));
            RefreshLabelColor(labWeek2, invalidRow.Contains(1));
            RefreshLabelColor(labWeek3, invalidRow.Contains(2));
            RefreshLabelColor(labWeek4, invalidRow.Contains(3));
            RefreshLabelColor(labWeek5, invalidRow.Contains(4));
            RefreshLabelColor(labWeek6, invalidRow.Contains(5));
            RefreshLabelColor(labWeek7, invalidRow.Contains(6));
        }

        /// <summary>
        /// The recommend table must be built before painting, because SelectionOneRowForSchedule
        /// reads it. Clearing needValidation makes TryGetSelectionSchedule return the caller's
        /// array as given, including null, until the user changes a cell.
        /// </summary>
        private void InnerSelectionSchedule(com.phoenix.v2.ScheduleTypeSchedule[] scheduleList, com.phoenix.v2.ScheduleTypeSchedule[] recommendScheduleList)
        {
            currentSchedule = scheduleList;
            recommendSchedule = recommendScheduleList;
            BuildRecomendScheduleTable();
            
            needValidation = false;
            dgvSchedule.SuspendLayout();
            RevertSelection();
            if (scheduleList != null)
            {
                foreach (var item in scheduleList)
                {
                    SelectionOneRowForSchedule(item);
                }
            }
            dgvSchedule.ResumeLayout();
        }

        /// <summary>
        /// Repaints the grid from scheduleList using the recommend table last built by
        /// BuildRecomendScheduleTable, and leaves currentSchedule and needValidation unchanged.
        /// </summary>
        private void InnerRecommendSchedule(com.phoenix.v2.ScheduleTypeSchedule[] scheduleList)
        {
            recommendSchedule = scheduleList;
            
            dgvSchedule.SuspendLayout();
            RevertSelection();
            if (scheduleList != null)
            {
                foreach (var item in scheduleList)
                {
                    SelectionOneRowForSchedule(item);
                }
            }
            dgvSchedule.ResumeLayout();
        }

        /// <summary>
        /// The end hour is clamped to 24, so a range from 20 to 30 paints columns 20 through 23.
        /// Each painted cell gets the recommend image where the table holds 1, and the selected
        /// image elsewhere.
        /// </summary>
        private void SelectionOneRowForSchedule(com.phoenix.v2.ScheduleTypeSchedule schedule)
        {
            int rowIndex = ScheduleTypeToRowIndex(schedule.weekDay);
            DataGridViewRow row = dgvSchedule.Rows[rowIndex];
            int toColumnIndex = Math.Min(TimeScale, schedule.endTime);
            bool isRecommend;

            for (int i = schedule.startTime; i < toColumnIndex; ++i)
            {
                isRecommend = (recmScheduleTable[rowIndex, i] == 1);
                ScheduleCell.SetSelect(row.Cells[i], isRecommend);
            }
        }

        /// <summary>
        /// Every cell returns to the default image with Status false, so painting a schedule
        /// replaces the previous one instead of adding to it.
        /// </summary>
        private void RevertSelection()
        {
            foreach (DataGridViewRow dgvRow in dgvSchedule.Rows)
            {
                foreach (DataGridViewCell cell in dgvRow.Cells)
                {
                    ScheduleCell.UnSelect(cell);
                }
            }
        }

        /// <summary>
        /// Unlike ScheduleTypeToRowIndex, the row here comes from the weekday's numeric enum value
        /// minus one. End hours are clamped to 24 in the same way as in SelectionOneRowForSchedule.
        /// </summary>
        private void BuildRecomendScheduleTable()
        {
            recmScheduleTable = new Int32[7, TimeScale];
            int row, col;
            for (row = 0; row < 7; row++)
            {
                for (col = 0; col < TimeScale; col++)
                {
                    recmScheduleTable[row, col] = (int)0;
                }
            }
            if (recommendSchedule == null)
            {
                return;
            }
            int tempRow, toTmpCol, tmpCol;
            foreach (com.phoenix.v2.ScheduleTypeSchedule item in recommendSchedule)
            {
                tempRow = ((int)item.weekDay) - 1;

                toTmpCol = Math.Min(TimeScale, item.endTime);
                for (tmpCol = item.startTime; tmpCol < toTmpCol; tmpCol++)
                {
                    recmScheduleTable[tempRow, tmpCol] = 1;
                }
            }
        }

        public void SelectionSchedule(com.phoenix.v2.ScheduleTypeSchedule[] schedule, com.phoenix.v2.ScheduleTypeSchedule[] recommendSchedule)
        {
            InnerSelectionSchedule(schedule, recommendSchedule);
        }

        /// <summary>
        /// Uses the cached currentSchedule when nothing has changed; otherwise it rebuilds from the
        /// grid. On failure it can show an error box, returns false and sets schedules to null.
        /// </summary>
        public bool TryGetSelectionSchedule(out com.phoenix.v2.ScheduleTypeSchedule[] schedules, bool ifErrorShowDialog)
        {
            if (!needValidation || TryCreateCurrentSchedule())
            {
                schedules = currentSchedule;
                return true;
            }
            else
            {
                if (ifErrorShowDialog)
                {
                    SageMessageBox.Show(SR.Validation_Campaign_Schedule, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                schedules = null;
                return false;
            }
        }

        /// <summary>
        /// This overload never shows a dialog, so on failure the caller sees only the false result.
        /// </summary>
        public bool TryGetSelectionSchedule(out com.phoenix.v2.ScheduleTypeSchedule[] schedules)
        {
            return TryGetSelectionSchedule(out schedules, false);
        }

        private static void RefreshLabelColor(Label lab, bool isInvalid)
        {
            lab.ForeColor = isInvalid ? AOScheduleControl.InvalidColor : AOScheduleControl.ValidColor;
        }

        private static ScheduleColumn[] CreateScheduleColumns(int count)
        {
            ScheduleColumn[] columns = new ScheduleColumn[count];

            for (int i = 0; i < count; i++)
            {
                columns[i] = new ScheduleColumn();
            }
            return columns;
        }

        /// <summary>
        /// Gives each of the count columns the same fixed width; InitControl calls this with 24
        /// columns.
        /// </summary>
        private static ScheduleColumn[] CreateScheduleColumns(int count, int columnWidth)
        {
            ScheduleColumn[] columns = new ScheduleColumn[count];

            for (int i = 0; i < count; i++)
            {
                columns[i] = new ScheduleColumn()
                {
                    Width = columnWidth
                };
            }
            return columns;
        }

        private static DataGridViewRow[] CreateDataGridViewRow(int count, int height)
        {
            DataGridViewRow[] dgvRows = new DataGridViewRow[count];

            for (int i = 0; i < count; i++)
            {
                dgvRows[i] = new DataGridViewRow()
                {
                    Height = height
                };
            }
            return dgvRows;
        }

        /// <summary>
        /// Sun and any value not listed map to the last row, 6.
        /// </summary>
        private static int ScheduleTypeToRowIndex(com.phoenix.v2.ScheduleTypeScheduleWeekDay scheduleType)
        {
            switch (scheduleType)
            {
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Mon:
                    return 0;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Tue:
                    return 1;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Wed:
                    return 2;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Thu:
                    return 3;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Fri:
                    return 4;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Sat:
                    return 5;
                case com.phoenix.v2.ScheduleTypeScheduleWeekDay.Sun:
                default:
                    return 6;
            }
        }

        /// <summary>
        /// Index 6 and any other index outside 0 to 5 map to Sun.
        /// </summary>
        private static com.phoenix.v2.ScheduleTypeScheduleWeekDay RowIndexToScheduleType(int rowIndex)
        {
            switch (rowIndex)
            {
                case 0:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Mon;
                case 1:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Tue;
                case 2:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Wed;
                case 3:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Thu;
                case 4:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Fri;
                case 5:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Sat;
                case 6:
                default:
                    return com.phoenix.v2.ScheduleTypeScheduleWeekDay.Sun;
            }
        }

        /// <summary>
        /// Passing false to the base constructor means cell values are Images, not Icons. The
        /// ScheduleCell template makes every cell the grid creates a ScheduleCell, and the static
        /// helpers depend on that when they cast.
        /// </summary>
        private class ScheduleColumn : DataGridViewImageColumn
        {
            public ScheduleColumn()
                : base(false)
            {
                this.CellTemplate = new ScheduleCell();
                this.ReadOnly = true;
                this.Resizable = DataGridViewTriState.False;
            }
        }

        /// <summary>
        /// Status is the selection state that the schedule logic reads; Value is only the image
        /// shown for it.
        /// </summary>
        private class ScheduleCell : DataGridViewImageCell
        {
            private static readonly Image DefaultImage = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.GreenImage;
            private static readonly Image SelectedImage = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.GaryImage;
            private static readonly Image RecommendImage = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.SugImage;

            public bool Status
            {
                get;
                private set;
            }

            public ScheduleCell()
                : base(false)
            {
                this.Value = DefaultImage;
                Status = false;
            }

            /// <summary>
            /// Cells are equal when they share a position, which lets SelectionCellCollection match
            /// cells taken from different SelectedCells snapshots.
            /// </summary>
            public override bool Equals(object obj)
            {
                ScheduleCell cell = obj as ScheduleCell;

                if (cell == null)
                {
                    return false;
                }

                return (cell.RowIndex == this.RowIndex) && (cell.ColumnIndex == this.ColumnIndex);
            }

            /// <summary>
            /// Joins the row and column digits, so row 2, column 5 gives 25. Row 0, column 12 and
            /// row 1, column 2 both give 12, and Equals still tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                int rowIndex = this.RowIndex;
                return int.Parse(rowIndex.ToString() + this.ColumnIndex.ToString());
            }

            public static void SetSelect(DataGridViewCell cell, bool isRecommend)
            {
                SetSelect(cell as ScheduleCell, isRecommend);
            }

            public static void SetSelect(ScheduleCell cell, bool isRecommend)
            {
                cell.Value = isRecommend ? RecommendImage : SelectedImage;
                cell.Status = true;
            }

            public static void UnSelect(DataGridViewCell cell)
            {
                UnSelect(cell as ScheduleCell);
            }

            public static void UnSelect(ScheduleCell cell)
            {
                cell.Value = DefaultImage;
                cell.Status = false;
            }

            public static void ReverseStatus(DataGridViewCell cell)
            {
                ReverseStatus(cell as ScheduleCell);
            }

            /// <summary>
            /// Turning a cell on always uses the selected image, so a recommended hour the user
            /// toggles loses the recommend image. A cell that is not a ScheduleCell is left
            /// untouched.
            /// </summary>
            public static void ReverseStatus(ScheduleCell cell)
            {
                if (cell != null)
                {
                    cell.Status = !cell.Status;
                    cell.Value = cell.Status ? SelectedImage : DefaultImage;
                }
            }

            public static bool IsSelected(DataGridViewCell cell)
            {
                return IsSelected(cell as ScheduleCell);
            }

            /// <summary>
            /// A cell that is not a ScheduleCell counts as unselected.
            /// </summary>
            public static bool IsSelected(ScheduleCell cell)
            {
                return (cell == null) ? false : cell.Status;
            }
        }

        /// <summary>
        /// Remembers the selection passed at the previous update within one mouse gesture and, from
        /// the next one, works out which cells were added and which were dropped.
        /// </summary>
        private class SelectionCellCollection
        {
            public List<DataGridViewCell> CancelSelectCells
            {
                get;
                private set;
            }

            public List<DataGridViewCell> AppendSelectCells
            {
                get;
                private set;
            }

            public List<DataGridViewCell> CurrentSelectCells
            {
                get;
                private set;
            }

            public bool IsControl;
            public bool IsShift;

            public SelectionCellCollection()
            {
                CancelSelectCells = new List<DataGridViewCell>();
                AppendSelectCells = new List<DataGridViewCell>();
                CurrentSelectCells = new List<DataGridViewCell>();
            }

            public bool UpdateSelectCells(List<DataGridViewCell> currentSelectCells)
            {
                return InternalUpdateSelectCells(currentSelectCells);
            }

            /// <summary>
            /// With previous cells A and B and new cells B and C, the intersection is B, the append
            /// list is C and the cancel list is A, and the stored selection becomes B and C. It
            /// returns true when either list is non-empty, and returns false without changing
            /// anything while Ctrl or Shift is held.
            /// </summary>
            private bool InternalUpdateSelectCells(List<DataGridViewCell> currentSelectCells)
            {
                if (IsControl || IsShift)
                {
                    return false;
                }

                var intersectCells = CurrentSelectCells.Intersect(currentSelectCells).ToList();
                AppendSelectCells.Clear();
                CancelSelectCells.Clear();

                foreach (var item in currentSelectCells)
                {
                    if (!intersectCells.Contains(item))
                    {
                        AppendSelectCells.Add(item);
                    }
                }

                foreach (var item in intersectCells)
                {
                    CurrentSelectCells.Remove(item);
                }

                CancelSelectCells.AddRange(CurrentSelectCells);
                CurrentSelectCells.Clear();
                CurrentSelectCells.AddRange(currentSelectCells);

                return (CancelSelectCells.Count != 0 || AppendSelectCells.Count != 0);
            }

            /// <summary>
            /// Empties all three lists, so the next update treats every selected cell as newly
            /// appended.
            /// </summary>
            public void Clear()
            {
                CancelSelectCells.Clear();
                AppendSelectCells.Clear();
                CurrentSelectCells.Clear();
            }
        }
    }
}
