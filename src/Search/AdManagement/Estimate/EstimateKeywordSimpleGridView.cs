using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    /// Grid of the keywords in the estimate store (EstimateKeywordManagement.EstimateKeywordsView)
    /// with their estimate columns: keyword, match type, bid, estimate state and rank. A check
    /// column in front picks the keywords to take over (GetSelectedEstimateKeywords); a click on
    /// its header checks or unchecks all rows.
    /// </summary>
    public class EstimateKeywordSimpleGridView : SEMObjectGridViewBase
    {
        protected const string CheckColumnName = "Check";

        private readonly HashSet<SEMObjectBase> checkedKeywords = new HashSet<SEMObjectBase>();
        private bool isShowSelectColumn = true;
        private bool allChecked;

        /// <summary>
        /// The rows shown, in order.
        /// </summary>
        protected List<SEMObjectBase> keywords = new List<SEMObjectBase>();

        /// <summary>
        /// Raised with the new state when the check box of one row is clicked.
        /// </summary>
        public event Action<bool> OnCheckBoxClicked;

        /// <summary>
        /// Raised with the new state when the check box of the header checks or unchecks all rows.
        /// </summary>
        public event Action<bool> HeaderCellCheckBoxClicked;

        public EstimateKeywordSimpleGridView()
        {
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.CurrentCellDirtyStateChanged += delegate
            {
                // A check box is written back at once, not when the cell is left.
                if (this.dataGridView.IsCurrentCellDirty && this.dataGridView.CurrentCell is DataGridViewCheckBoxCell)
                {
                    this.dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
        }

        /// <summary>
        /// Whether the column menu of the headers (choosing the columns shown) is offered.
        /// </summary>
        public bool IsShowSelectColumn
        {
            get { return this.isShowSelectColumn; }
            set
            {
                this.isShowSelectColumn = value;
                if (!value)
                {
                    SetColumnSelectionBtnDisable();
                }
            }
        }

        /// <summary>
        /// Whether the grid has the check column.
        /// </summary>
        protected virtual bool HasCheckColumn
        {
            get { return true; }
        }

        /// <summary>
        /// Takes the rows again from the estimate store; checks of rows no longer there are dropped.
        /// </summary>
        public void BindingGridView()
        {
            LoadCollection();
            this.checkedKeywords.IntersectWith(this.keywords);
            SetRowCount();
        }

        /// <summary>
        /// Redraws the rows.
        /// </summary>
        public void RefreshGrid()
        {
            this.dataGridView.Invalidate();
        }

        /// <summary>
        /// The checked keywords, in row order.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetSelectedEstimateKeywords()
        {
            return this.keywords.Where(k => this.checkedKeywords.Contains(k)).ToList();
        }

        /// <summary>
        /// All keywords shown, in row order.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllEstimateKeywords()
        {
            return this.keywords.ToList();
        }

        protected override void LoadCollection()
        {
            this.keywords = EstimateKeywordManagement.Instance.EstimateKeywordsView.ToList();
            this.TotalCount = this.keywords.Count;
        }

        /// <summary>
        /// The columns take 580 pixels with the check column, so they fit the estimate tool's grid
        /// (608 wide) beside its vertical scroll bar.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            if (HasCheckColumn)
            {
                columns.Add(new DataGridViewCheckBoxColumn() { Name = CheckColumnName, HeaderText = string.Empty, Width = 30, SortMode = DataGridViewColumnSortMode.Programmatic });
            }
            columns.Add(TextColumn(PhoenixKeywordProperty.Keyword, SR.ExportColumnName_Keyword, 180));
            columns.Add(TextColumn(PhoenixKeywordProperty.MatchType, SR.ExportColumnName_KeywordMatchType, 100));
            columns.Add(TextColumn(PhoenixKeywordProperty.Bid, SR.ExportEstimateColumnName_KeywordPrice, 70));
            columns.Add(TextColumn(PhoenixKeywordProperty.EstimateState, SR.ExportColumnName_EstimateState, 110));
            columns.Add(TextColumn(PhoenixKeywordProperty.EstimateRank, SR.ExportColumnName_EstimateRank, 90));
            return columns.ToArray();
        }

        private static DataGridViewColumn TextColumn(PhoenixKeywordProperty property, string text, int width)
        {
            return new DataGridViewTextBoxColumn() { Name = property.ToString(), HeaderText = text, Width = width, ReadOnly = true };
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.keywords.Count)
            {
                return;
            }
            SEMObjectBase row = this.keywords[e.RowIndex];
            e.Value = GetCellValue(row, this.dataGridView.Columns[e.ColumnIndex].Name);
        }

        /// <summary>
        /// The text of a column for a keyword (the check state for the check column).
        /// </summary>
        protected object GetCellValue(SEMObjectBase row, string columnName)
        {
            if (columnName == CheckColumnName)
            {
                return this.checkedKeywords.Contains(row);
            }
            PhoenixEstimateKeyword keyword = row as PhoenixEstimateKeyword;
            if (keyword == null)
            {
                return string.Empty;
            }
            switch ((PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), columnName))
            {
                case PhoenixKeywordProperty.Keyword:
                    return keyword.Name;
                case PhoenixKeywordProperty.MatchType:
                    return PhoenixObjectUtils.GetKeywordType(keyword.MatchType);
                case PhoenixKeywordProperty.Bid:
                    return PhoenixObjectUtils.GetKeywordPrice(keyword);
                case PhoenixKeywordProperty.EstimateState:
                    return keyword.phoenixEstimateResult == null ? string.Empty : keyword.phoenixEstimateResult.EstimateState;
                case PhoenixKeywordProperty.EstimateRank:
                    return PhoenixObjectUtils.GetEstimateRank(keyword.phoenixEstimateResult);
                default:
                    return string.Empty;
            }
        }

        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.keywords.Count || this.dataGridView.Columns[e.ColumnIndex].Name != CheckColumnName)
            {
                return;
            }
            bool state = e.Value is bool && (bool)e.Value;
            SetChecked(this.keywords[e.RowIndex], state);
            Action<bool> handler = OnCheckBoxClicked;
            if (handler != null)
            {
                handler(state);
            }
        }

        /// <summary>
        /// A click on the header of the check column checks all rows, the next one unchecks them.
        /// </summary>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            if (this.dataGridView.Columns[sortColumnIndex].Name != CheckColumnName)
            {
                base.SortDataGridColumn(sortColumnIndex);
                return;
            }
            this.allChecked = !this.allChecked;
            foreach (SEMObjectBase keyword in this.keywords)
            {
                SetChecked(keyword, this.allChecked);
            }
            this.dataGridView.Invalidate();
            Action<bool> handler = HeaderCellCheckBoxClicked;
            if (handler != null)
            {
                handler(this.allChecked && this.keywords.Count > 0);
            }
        }

        private void SetChecked(SEMObjectBase keyword, bool state)
        {
            if (state)
            {
                this.checkedKeywords.Add(keyword);
            }
            else
            {
                this.checkedKeywords.Remove(keyword);
            }
        }
    }
}
