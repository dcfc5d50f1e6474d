/*
 * Shows keyword-recommendation results in a virtual-mode grid under a toolbar and passes words the
 * user picks to handlers the owner assigns. The grid stores no values. CellValueNeeded reads every
 * cell from resultSet by row index, so resultSet and the grid's RowCount must always change
 * together, which SetKRResultSet does. Any change to the results, the selection or CanAddKeywords
 * recomputes the toolbar through UpdateToolStripState. Adding is blocked by canAddKeywords inside
 * AddKeywords, while recommending from the selection is never blocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Result panel of a successful keyword-recommendation query: the result toolbar (add all, add
    /// selected, recommend from selected) over a grid of the result keywords with their daily PV
    /// and reason. Double-clicking a row adds that keyword.
    /// </summary>
    public class KRQuerySucceed : UserControl
    {
        /// <summary>
        /// Matched by name in GridView_CellValueNeeded; the other two columns are matched by the
        /// names KRGridViewUtils gives them.
        /// </summary>
        private const string ColDailyPVName = "colDailyPV";

        /// <summary>
        /// Called with the words to add; fields, so a caller may assign or add a handler.
        /// </summary>
        public Action<string[]> AddKeywordsHandler;
        /// <summary>
        /// Called with the selected words to query recommendations for them in turn.
        /// </summary>
        public Action<string[]> RecommendKeywordsHandler;

        private readonly KRResultToolStrip toolStrip;
        private readonly DataGridView gridView;
        /// <summary>
        /// Never null, because SetKRResultSet replaces null with an empty array, so Length and
        /// indexing need no null check anywhere.
        /// </summary>
        private KRUserResult[] resultSet = new KRUserResult[0];
        private bool canAddKeywords = true;

        public KRQuerySucceed()
        {
            gridView = new DataGridView();
            gridView.Dock = DockStyle.Fill;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToDeleteRows = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ReadOnly = true;
            gridView.MultiSelect = true;
            gridView.RowHeadersVisible = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.BackgroundColor = System.Drawing.Color.White;
            gridView.BorderStyle = BorderStyle.None;
            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // In virtual mode each cell's value is requested through CellValueNeeded when it is
            // drawn, not stored in the rows.
            gridView.VirtualMode = true;

            var colKeyword = KRGridViewUtils.BuildKeywordNameColumn();
            // In Fill mode the weights 50, 20 and 30 share the width, so a 500-pixel-wide grid
            // gives about 250, 100 and 150 pixels.
            colKeyword.FillWeight = 50;
            var colDailyPV = new DataGridViewTextBoxColumn();
            colDailyPV.Name = ColDailyPVName;
            colDailyPV.HeaderText = SR.KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV;
            colDailyPV.ReadOnly = true;
            colDailyPV.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDailyPV.FillWeight = 20;
            var colReason = KRGridViewUtils.BuildReasonColumn();
            colReason.FillWeight = 30;
            gridView.Columns.AddRange(new DataGridViewColumn[] { colKeyword, colDailyPV, colReason });
            gridView.CellValueNeeded += GridView_CellValueNeeded;
            gridView.CellDoubleClick += GridView_CellDoubleClick;
            // Selecting or deselecting rows changes which toolbar actions are available.
            gridView.SelectionChanged += (s, e) => UpdateToolStripState();

            toolStrip = new KRResultToolStrip(0);
            toolStrip.Dock = DockStyle.Top;
            // Takes every result word in result order, whatever is selected; AddKeywords still
            // drops the request when adding is disabled.
            toolStrip.OnAddAllKeywordClicked = () => AddKeywords(resultSet.Select(x => x.Word).ToArray());
            toolStrip.OnAddSelectedKeywordClicked = () => AddKeywords(GetSelectedWords());
            toolStrip.OnRecommendSelectedKeywordClicked = RecommendSelectedKeywords;

            this.Controls.Add(gridView);
            this.Controls.Add(toolStrip);
        }

        /// <summary>
        /// Whether keywords may be added from the results; with false only "recommend" stays
        /// available.
        /// </summary>
        public bool CanAddKeywords
        {
            get { return canAddKeywords; }
            set
            {
                canAddKeywords = value;
                // The toolbar reflects the new value immediately, without waiting for a selection
                // change.
                UpdateToolStripState();
            }
        }

        /// <summary>
        /// Shows the results (null shows none) with no row selected.
        /// </summary>
        public void SetKRResultSet(KRUserResult[] results)
        {
            resultSet = results ?? new KRUserResult[0];
            // Dropping to zero rows first makes the grid rebuild every row even when the new
            // result count equals the old one.
            gridView.RowCount = 0;
            gridView.RowCount = resultSet.Length;
            // Rebuilt rows must start with nothing selected, as the summary promises, so any
            // selection left by the rebuild is cleared.
            gridView.ClearSelection();
            gridView.Invalidate();
            UpdateToolStripState();
        }

        /// <summary>
        /// Shows the results again, keeping selected the words that are still among them.
        /// </summary>
        protected void SetKRResultSetKeepSelection(KRUserResult[] results)
        {
            // Words are captured before SetKRResultSet clears the selection. Because they are
            // matched by word and not by row index, a word that moved to another row is still
            // reselected, and every row with that word is reselected.
            var selectedWords = new HashSet<string>(GetSelectedWords());
            SetKRResultSet(results);
            for (int i = 0; i < resultSet.Length; i++)
            {
                if (selectedWords.Contains(resultSet[i].Word))
                {
                    gridView.Rows[i].Selected = true;
                }
            }
            // Counted again because the rows reselected above change the selected count from the
            // zero that SetKRResultSet saw.
            UpdateToolStripState();
        }

        /// <summary>
        /// Shows the current results again, keeping the selection.
        /// </summary>
        public virtual void RefreshResultSet()
        {
            // The same array goes back in, so the rows are rebuilt from unchanged data and the
            // selection survives.
            SetKRResultSetKeepSelection(resultSet);
        }

        public int GetSelectedRowCount()
        {
            return gridView.SelectedRows.Count;
        }

        private string[] GetSelectedWords()
        {
            // SelectedRows comes in the order the selection was made, so sorting by index returns
            // the words top to bottom. The range check skips any row that resultSet does not
            // cover.
            return gridView.SelectedRows.Cast<DataGridViewRow>()
                .Where(r => r.Index >= 0 && r.Index < resultSet.Length)
                .OrderBy(r => r.Index)
                .Select(r => resultSet[r.Index].Word)
                .ToArray();
        }

        private void AddKeywords(string[] words)
        {
            // Nothing happens when adding is disabled, when the list is empty (for example Add All
            // with no results) or when no handler is assigned.
            if (canAddKeywords && words.Length > 0 && AddKeywordsHandler != null)
            {
                AddKeywordsHandler(words);
            }
        }

        private void RecommendSelectedKeywords()
        {
            string[] words = GetSelectedWords();
            // Not blocked by canAddKeywords, so recommending still works where adding is turned
            // off.
            if (words.Length > 0 && RecommendKeywordsHandler != null)
            {
                RecommendKeywordsHandler(words);
            }
        }

        private void UpdateToolStripState()
        {
            int selectedCount = GetSelectedRowCount();
            // With 12 results and 3 rows selected this passes (12, true, true); with adding
            // disabled it passes (0, false, true), and with nothing selected the last two values
            // are false.
            toolStrip.SetMultiKeywordAddState(canAddKeywords ? resultSet.Length : 0, canAddKeywords && selectedCount > 0, selectedCount > 0);
        }

        private void GridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Requests outside the current results are ignored and leave the cell empty.
            if (e.RowIndex < 0 || e.RowIndex >= resultSet.Length)
            {
                return;
            }
            KRUserResult item = resultSet[e.RowIndex];
            switch (gridView.Columns[e.ColumnIndex].Name)
            {
                case KRGridViewUtils.KeywordNameColumnName:
                    e.Value = item.Word;
                    break;
                case ColDailyPVName:
                    // The daily PV text depends on the match type set in KRQueryUtil as well as on
                    // the result.
                    e.Value = KRResultUtil.GetDailyPVStr(KRQueryUtil.KRQueryMatchType, item);
                    break;
                case KRGridViewUtils.ReasonColumnName:
                    // Both flags are converted with ConvertToBinaryInts before being turned into
                    // the reason text, and Flag1Specified is passed along with them.
                    e.Value = KRReasonUtility.GetReasonTooltips(KRReasonUtility.ConvertToBinaryInts(item.Flag1),
                        KRReasonUtility.ConvertToBinaryInts(item.Flag2), item.Flag1Specified);
                    break;
            }
        }

        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the header gives a RowIndex of -1, which this check ignores.
            if (0 <= e.RowIndex && e.RowIndex < resultSet.Length)
            {
                AddKeywords(new string[] { resultSet[e.RowIndex].Word });
            }
        }
    }
}
