using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The chosen sub-industries, each with a delete link. A click on it hands the row to
    /// OnDeleteBusiness, which takes it out of the collection, and shows the collection again.
    /// </summary>
    public class SelectedBusinessGridView : UserControl
    {
        private const int DeleteColumnIndex = 2;

        private readonly DataGridView grid = new DataGridView();
        private IList<EosSecondBusiness> dataCollection = new List<EosSecondBusiness>();

        /// <summary>
        /// Called with the sub-industries the user deletes.
        /// </summary>
        public Action<List<EosSecondBusiness>> OnDeleteBusiness;

        public SelectedBusinessGridView()
        {
            this.grid.Dock = DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.BackgroundColor = EOSInterfaceStyle.whiteColor;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_FirstBusiness, 40));
            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_SecondBusiness, 40));
            DataGridViewLinkColumn deleteColumn = new DataGridViewLinkColumn();
            deleteColumn.HeaderText = SR.EOS_Business_Column_Delete;
            deleteColumn.FillWeight = 20;
            this.grid.Columns.Add(deleteColumn);

            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.Controls.Add(this.grid);
        }

        /// <summary>
        /// Shows the collection (kept, and shown again after each delete).
        /// </summary>
        public void SetDataCollection(IList<EosSecondBusiness> businesses)
        {
            this.dataCollection = businesses ?? new List<EosSecondBusiness>();
            this.RefreshRows();
        }

        private void RefreshRows()
        {
            this.grid.Rows.Clear();
            foreach (EosSecondBusiness business in this.dataCollection)
            {
                // The link text is the row's value: Mono's link column cannot take Text before it
                // is in a grid, and its cells ignore UseColumnTextForLinkValue.
                int index = this.grid.Rows.Add(business.FirstBuzName, business.Name, SR.EOS_Business_Column_Delete);
                this.grid.Rows[index].Tag = business;
            }
        }

        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != DeleteColumnIndex)
            {
                return;
            }

            EosSecondBusiness business = this.grid.Rows[e.RowIndex].Tag as EosSecondBusiness;
            if (business != null && this.OnDeleteBusiness != null)
            {
                this.OnDeleteBusiness(new List<EosSecondBusiness> { business });
            }
            this.RefreshRows();
        }

        private static DataGridViewTextBoxColumn NewTextColumn(string header, float weight)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.FillWeight = weight;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }
    }
}
