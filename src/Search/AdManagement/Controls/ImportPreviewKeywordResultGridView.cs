/*
 * Lists keyword-research results as checkable rows and reports each check change to the caller.
 * SetDataCollection refills the grid with every row unchecked and enables it only when rows exist.
 * A check box drawn over the first column's header checks or clears all rows at once and raises
 * OnColumnHeaderCheckChanged a single time. A click on a row's check cell is committed at once, so
 * CellValueChanged raises OnRowCheckChanged for that row. The settingChecks flag stops these
 * events while the code sets check values itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The keyword-research results of an import preview: one row per recommended keyword with a
    /// check box, the keyword, its daily searches for the match type the research used and its
    /// competition score. Checking a row or the header reports the change.
    /// </summary>
    public class ImportPreviewKeywordResultGridView : DataGridView
    {
        /// <summary>
        /// Cells are looked up by these names, while Rows.Add in SetDataCollection fills them by
        /// position, so the column order must stay check, keyword, searches, score.
        /// </summary>
        private const string CheckColumnName = "CHECK";
        private const string KeywordColumnName = "KEYWORD";
        private const string SearchColumnName = "DAILY_SEARCH_PV";
        private const string ScoreColumnName = "QUOTE_SCORE";

        private readonly CheckBox headerCheckBox = new CheckBox();
        /// <summary>
        /// True while the grid writes check values itself: row events are not raised, and the
        /// header handler does not run again.
        /// </summary>
        private bool settingChecks;

        /// <summary>Row index, keyword and whether the row is now checked.</summary>
        public event Action<int, string, bool> OnRowCheckChanged;

        /// <summary>Whether the header box checked or cleared every row.</summary>
        public event Action<bool> OnColumnHeaderCheckChanged;

        public ImportPreviewKeywordResultGridView()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = System.Drawing.SystemColors.Window;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 25;
            RowTemplate.Height = 22;

            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.Name = CheckColumnName;
            check.HeaderText = string.Empty;
            check.Width = 30;
            check.SortMode = DataGridViewColumnSortMode.NotSortable;
            Columns.Add(check);
            Columns.Add(CreateTextColumn(KeywordColumnName, "Keyword", 304));
            Columns.Add(CreateTextColumn(SearchColumnName, "Daily searches", 125));
            Columns.Add(CreateTextColumn(ScoreColumnName, "Competition", 125));

            headerCheckBox.Size = new System.Drawing.Size(14, 14);
            headerCheckBox.BackColor = System.Drawing.Color.Transparent;
            headerCheckBox.CheckedChanged += new EventHandler(HeaderCheckBox_CheckedChanged);
            // The header box is a child of the grid, so its location is in grid coordinates, over
            // the header cell of column 0.
            Controls.Add(headerCheckBox);
            PlaceHeaderCheckBox();

            // A check box cell keeps a click as a pending edit until the cell is left; committing
            // it here makes CellValueChanged fire on every click.
            CurrentCellDirtyStateChanged += delegate
            {
                if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
                    CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            CellValueChanged += new DataGridViewCellEventHandler(Grid_CellValueChanged);
            // Keeps the header box centred when a column resizes and shifts the header cell.
            ColumnWidthChanged += delegate { PlaceHeaderCheckBox(); };
        }

        /// <summary>
        /// True when at least one result row is checked.
        /// </summary>
        public bool HasCheckedRows
        {
            // Cast is needed because the row collection is not generic; a row whose check value is
            // not a true bool counts as unchecked.
            get { return Rows.Cast<DataGridViewRow>().Any(IsChecked); }
        }

        /// <summary>
        /// True when a selected row can be checked, that is the grid is enabled and holds results.
        /// </summary>
        public bool HasSelectedEnabledRow()
        {
            return Enabled && SelectedRows.Count > 0;
        }

        /// <summary>
        /// Sets the widths of the columns named in the map; the others keep theirs.
        /// </summary>
        public void SetColumnDefaultWidth(Dictionary<string, int> widths)
        {
            foreach (KeyValuePair<string, int> pair in widths)
            {
                // Names the grid has no column for are skipped without an error.
                if (Columns.Contains(pair.Key))
                    Columns[pair.Key].Width = pair.Value;
            }
            PlaceHeaderCheckBox();
        }

        /// <summary>
        /// Fills the grid with the results, all unchecked. Without results (hasResult false or
        /// no array) the grid is empty and disabled.
        /// </summary>
        public void SetDataCollection(KRUserResult[] results, bool hasResult, MatchType matchType)
        {
            // With the flag set, clearing the header box below neither writes to rows nor raises
            // OnColumnHeaderCheckChanged, and added rows raise no row events.
            settingChecks = true;
            try
            {
                Rows.Clear();
                headerCheckBox.Checked = false;
                if (hasResult && results != null)
                {
                    foreach (KRUserResult result in results)
                    {
                        Rows.Add(false, result.Word, GetSearchCount(result, matchType), result.Competition);
                    }
                }
                // With no rows the grid is disabled, so HasSelectedEnabledRow returns false.
                Enabled = Rows.Count > 0;
                headerCheckBox.Enabled = Enabled;
            }
            finally
            {
                settingChecks = false;
            }
        }

        private static long GetSearchCount(KRUserResult result, MatchType matchType)
        {
            // For example, PhraseMatch shows PhrasePV and BroadMatch shows BroadPV; any other
            // match type falls back to ExactPV.
            switch (matchType)
            {
                case MatchType.PhraseMatch:
                    return result.PhrasePV;
                case MatchType.BroadMatch:
                    return result.BroadPV;
                default:
                    return result.ExactPV;
            }
        }

        private static DataGridViewTextBoxColumn CreateTextColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = header;
            column.Width = width;
            column.ReadOnly = true;
            return column;
        }

        private static bool IsChecked(DataGridViewRow row)
        {
            // A null or non-bool cell value counts as unchecked rather than causing a cast
            // failure.
            return row.Cells[CheckColumnName].Value is bool && (bool)row.Cells[CheckColumnName].Value;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1), changes in other columns and changes the grid makes itself
            // are ignored.
            if (settingChecks || e.RowIndex < 0 || Columns[e.ColumnIndex].Name != CheckColumnName)
                return;
            DataGridViewRow row = Rows[e.RowIndex];
            Action<int, string, bool> handler = OnRowCheckChanged;
            if (handler != null)
                handler(e.RowIndex, Convert.ToString(row.Cells[KeywordColumnName].Value), IsChecked(row));
        }

        private void HeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (settingChecks)
                return;
            settingChecks = true;
            try
            {
                // Ends any edit in progress before the cell values are set directly.
                EndEdit();
                foreach (DataGridViewRow row in Rows)
                {
                    row.Cells[CheckColumnName].Value = headerCheckBox.Checked;
                }
            }
            finally
            {
                settingChecks = false;
            }
            // Raised once, after every row is set and the flag is cleared, instead of once per
            // row.
            Action<bool> handler = OnColumnHeaderCheckChanged;
            if (handler != null)
                handler(headerCheckBox.Checked);
        }

        private void PlaceHeaderCheckBox()
        {
            // Row -1 gives the header cell of column 0. For example, a 30 by 25 cell at (0,0) puts
            // the 14 by 14 box at ((30-14)/2, (25-14)/2) = (8, 5).
            System.Drawing.Rectangle cell = GetCellDisplayRectangle(0, -1, true);
            headerCheckBox.Location = new System.Drawing.Point(
                cell.X + (cell.Width - headerCheckBox.Width) / 2,
                cell.Y + (cell.Height - headerCheckBox.Height) / 2);
        }
    }
}
