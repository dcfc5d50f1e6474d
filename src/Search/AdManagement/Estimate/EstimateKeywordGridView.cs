using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    /// Grid of the estimate copies of account keywords (batch estimate): the estimate columns
    /// without the check column, the bid editable in the cell. A bid typed in is reported through
    /// ChangedEstimateKeyword (the copies are changed by the listener); the selected rows are
    /// published through SelectObjectsChanged for the editor.
    /// </summary>
    public class EstimateKeywordGridView : EstimateKeywordSimpleGridView
    {
        /// <summary>
        /// Raised with the edited keywords, the property name and the new value.
        /// </summary>
        public event Action<IEnumerable<SEMObjectBase>, string, object> ChangedEstimateKeyword;

        protected override bool HasCheckColumn
        {
            get { return false; }
        }

        /// <summary>
        /// Builds the columns anew and shows the keywords of the estimate store.
        /// </summary>
        public void ShowSEMObjectsByNewGridView(QuickEditorSourceObject sourceObject)
        {
            this.GridViewColumns = null;
            ShowSEMObjects(sourceObject);
        }

        /// <summary>
        /// Selects the first row (nothing when the grid is empty) and publishes the selection.
        /// </summary>
        public void SelecFirstRow()
        {
            if (this.dataGridView.RowCount > 0)
            {
                this.dataGridView.ClearSelection();
                this.dataGridView.Rows[0].Selected = true;
            }
            SelectedCompleted = true;
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            DataGridViewColumn[] columns = base.BuildColumns();
            foreach (DataGridViewColumn column in columns)
            {
                column.ReadOnly = column.Name != PhoenixKeywordProperty.Bid.ToString();
            }
            return columns;
        }

        protected override SelectedObject GetSelection()
        {
            List<SEMObjectBase> selected = new List<SEMObjectBase>();
            foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
            {
                if (row.Index >= 0 && row.Index < this.keywords.Count)
                {
                    selected.Add(this.keywords[row.Index]);
                }
            }
            selected = selected.OrderBy(k => this.keywords.IndexOf(k)).ToList();
            return new SelectedObject(this.SEMObjectParent, selected);
        }

        /// <summary>
        /// A bid typed into a cell is parsed; a text that is no bid is dropped.
        /// </summary>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.keywords.Count)
            {
                return;
            }
            string propertyName;
            object propertyValue;
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, Convert.ToString(e.Value), out propertyName, out propertyValue))
            {
                Action<IEnumerable<SEMObjectBase>, string, object> handler = ChangedEstimateKeyword;
                if (handler != null)
                {
                    handler(new List<SEMObjectBase>() { this.keywords[e.RowIndex] }, propertyName, propertyValue);
                }
            }
        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyName = PhoenixKeywordProperty.Price.ToString();
            propertyValue = null;
            if (this.dataGridView.Columns[columnIndex].Name != PhoenixKeywordProperty.Bid.ToString())
            {
                return false;
            }
            double? price = PhoenixObjectUtils.GetKeywordPrice(cellValue);
            if (price == null)
            {
                return false;
            }
            propertyValue = price;
            return true;
        }
    }
}
