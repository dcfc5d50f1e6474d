/*
 * Shows sub-industries in a grid with a check-box column and keeps the user's ticks in a set of
 * the objects themselves rather than in the rows. SetBusiness replaces the list and clears the
 * ticks. RefreshGrid rebuilds every row from the list and the set. It drops ticks on rows that the
 * HasBusinessAdded callback reports as chosen and greys those rows. Clicks on the check column
 * toggle set membership, and GetSelectedBusiness reads the set back in list order, filtered
 * through the callback again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.AO.EOS;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The recommended sub-industries, one row each with a check box. Rows already chosen
    /// (HasBusinessAdded) are greyed and cannot be checked; GetSelectedBusiness returns the
    /// checked rows that are not chosen yet.
    /// </summary>
    public class BusinessGridView : UserControl
    {
        /// <summary>
        /// The constructor adds the check-box column first, so it is column 0; the click handler
        /// and RefreshGrid's cell order rely on that.
        /// </summary>
        private const int CheckColumnIndex = 0;

        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Ticks live here rather than in the cells, so they survive RefreshGrid clearing the rows;
        /// membership uses the element type's own equality.
        /// </summary>
        private readonly HashSet<EosSecondBusiness> checkedBusiness = new HashSet<EosSecondBusiness>();
        private List<EosSecondBusiness> businessList = new List<EosSecondBusiness>();

        public BusinessGridView()
        {
            this.grid.Dock = DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.RowHeadersVisible = false;
            this.grid.BackgroundColor = EOSInterfaceStyle.whiteColor;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            checkColumn.Width = 30;
            checkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.grid.Columns.Add(checkColumn);
            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_Trade, 20));
            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_FirstBusiness, 20));
            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_SecondBusiness, 20));
            this.grid.Columns.Add(NewTextColumn(SR.EOS_Business_Column_ExampleWords, 40));

            // Rows are made read-only in RefreshGrid, so the grid does not edit the check cell
            // itself; grid_CellContentClick updates the set and writes the cell value.
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.Controls.Add(this.grid);
        }

        /// <summary>
        /// Tells whether a sub-industry is chosen already.
        /// </summary>
        public Func<EosSecondBusiness, bool> HasBusinessAdded { get; set; }

        /// <summary>
        /// Shows the sub-industries, none checked.
        /// </summary>
        public void SetBusiness(List<EosSecondBusiness> businesses)
        {
            this.businessList = businesses ?? new List<EosSecondBusiness>();
            this.checkedBusiness.Clear();
            this.RefreshGrid();
        }

        /// <summary>
        /// The checked sub-industries that are not chosen yet.
        /// </summary>
        public List<EosSecondBusiness> GetSelectedBusiness()
        {
            // The result keeps businessList order. A business that became chosen after it was
            // ticked is left out even if RefreshGrid has not run since.
            return this.businessList.Where(x => this.checkedBusiness.Contains(x) && !this.IsAdded(x)).ToList();
        }

        /// <summary>
        /// Shows the rows again after the choice changed: chosen rows lose their check and grey out.
        /// </summary>
        public void RefreshGrid()
        {
            // Ticks on chosen rows are dropped before the rows are rebuilt, so a chosen row never
            // shows a tick.
            this.checkedBusiness.RemoveWhere(this.IsAdded);
            this.grid.Rows.Clear();
            foreach (EosSecondBusiness business in this.businessList)
            {
                bool added = this.IsAdded(business);
                // Cell values follow column order: tick state, trade, first business, sub-industry
                // name, example words.
                int index = this.grid.Rows.Add(this.checkedBusiness.Contains(business), business.ParentTradeName,
                    business.FirstBuzName, business.Name, business.ExampleWords);
                DataGridViewRow row = this.grid.Rows[index];
                // Tag links the row back to its object for the click handler.
                row.Tag = business;
                row.ReadOnly = true;
                if (added)
                {
                    row.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
            }
        }

        private bool IsAdded(EosSecondBusiness business)
        {
            // With no callback set, nothing counts as chosen, so every row can be ticked.
            return this.HasBusinessAdded != null && this.HasBusinessAdded(business);
        }

        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and clicks outside the check column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != CheckColumnIndex)
            {
                return;
            }

            DataGridViewRow row = this.grid.Rows[e.RowIndex];
            EosSecondBusiness business = row.Tag as EosSecondBusiness;
            // A chosen row ignores clicks, so it can never be ticked.
            if (business == null || this.IsAdded(business))
            {
                return;
            }

            // Toggle: Remove returns false when the business was not ticked, and it is then added
            // instead.
            if (!this.checkedBusiness.Remove(business))
            {
                this.checkedBusiness.Add(business);
            }
            row.Cells[CheckColumnIndex].Value = this.checkedBusiness.Contains(business);
        }

        private static DataGridViewTextBoxColumn NewTextColumn(string header, float weight)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            // Fill weights are relative: with 20, 20, 20 and 40, the example-word column gets
            // twice the width of each other text column, after the fixed 30-pixel check column.
            column.FillWeight = weight;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }
    }
}
