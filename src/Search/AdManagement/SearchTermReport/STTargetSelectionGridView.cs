using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// The objects picked as targets of the search term report, one row each with a delete link.
    /// The link hands its object to OnDeleteObjects; OnSelectedChanged tells whether any row is
    /// selected, and GetSelectedObjects returns the selected rows' objects.
    /// </summary>
    public class STTargetSelectionGridView : UserControl
    {
        private const int NameColumnIndex = 0;
        private const int DeleteColumnIndex = 1;

        private readonly STSelectedTargetGridView gridView = new STSelectedTargetGridView();
        private List<SEMObjectBase> dataCollection = new List<SEMObjectBase>();

        /// <summary>Called with the objects the user deletes from the list.</summary>
        public Action<IEnumerable<SEMObjectBase>> OnDeleteObjects;

        /// <summary>Called with true when rows are selected, false when none is.</summary>
        public Action<bool> OnSelectedChanged;

        public STTargetSelectionGridView()
        {
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersVisible = false;
            this.gridView.MultiSelect = true;
            this.gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.FillWeight = 85;
            this.gridView.Columns.Add(nameColumn);
            // The link text comes through CellValueNeeded: Mono's link column throws when Text or
            // UseColumnTextForLinkValue is set before it is in a grid, and its cells ignore the latter.
            DataGridViewLinkColumn deleteColumn = new DataGridViewLinkColumn();
            deleteColumn.FillWeight = 15;
            this.gridView.Columns.Add(deleteColumn);

            this.gridView.CellValueNeeded += new DataGridViewCellValueEventHandler(this.gridView_CellValueNeeded);
            this.gridView.CellContentClick += new DataGridViewCellEventHandler(this.gridView_CellContentClick);
            this.gridView.SelectionChanged += new EventHandler(this.gridView_SelectionChanged);
            this.Controls.Add(this.gridView);
        }

        /// <summary>
        /// Shows the objects, none selected.
        /// </summary>
        public void SetDataCollection(IEnumerable<SEMObjectBase> objects)
        {
            this.dataCollection = objects == null ? new List<SEMObjectBase>() : objects.ToList();
            this.gridView.RowCount = 0;
            this.gridView.RowCount = this.dataCollection.Count;
            this.gridView.ClearSelection();
            this.gridView.Invalidate();
            this.RaiseSelectedChanged();
        }

        /// <summary>
        /// The objects of the selected rows.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetSelectedObjects()
        {
            return this.gridView.SelectedRows.Cast<DataGridViewRow>()
                .Where(row => row.Index >= 0 && row.Index < this.dataCollection.Count)
                .OrderBy(row => row.Index)
                .Select(row => this.dataCollection[row.Index])
                .ToList();
        }

        private void gridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == NameColumnIndex && e.RowIndex >= 0 && e.RowIndex < this.dataCollection.Count)
            {
                e.Value = this.dataCollection[e.RowIndex].Name;
            }
            else if (e.ColumnIndex == DeleteColumnIndex && e.RowIndex >= 0 && e.RowIndex < this.dataCollection.Count)
            {
                e.Value = SR.ST_Target_Delete;
            }
        }

        private void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != DeleteColumnIndex || e.RowIndex < 0 || e.RowIndex >= this.dataCollection.Count)
            {
                return;
            }
            if (this.OnDeleteObjects != null)
            {
                this.OnDeleteObjects(new SEMObjectBase[] { this.dataCollection[e.RowIndex] });
            }
        }

        private void gridView_SelectionChanged(object sender, EventArgs e)
        {
            this.RaiseSelectedChanged();
        }

        private void RaiseSelectedChanged()
        {
            if (this.OnSelectedChanged != null)
            {
                this.OnSelectedChanged(this.gridView.SelectedRows.Count > 0);
            }
        }
    }
}
