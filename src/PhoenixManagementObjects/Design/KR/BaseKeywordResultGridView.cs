/*
 * Hosts a DataGridView in virtual mode, so results are never copied into cells. Instead, the grid
 * asks GetCellValue for each cell it draws, which picks the result by row and the field by column
 * Name. A subclass must call InitControl, which creates the grid, before InitData, which installs
 * the subclass's columns and reapplies the stored results. Double-clicks go to
 * OnGridViewCellDoubleClick, which does nothing unless overridden.
 */
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// A read-only grid of keyword-recommendation results, one row a result. Subclasses choose the
    /// columns (built by KRGridViewUtils) and what a double-click on a row does.
    /// </summary>
    public abstract class BaseKeywordResultGridView : UserControl
    {
        private DataGridView gridView;
        private KRUserResult[] dataCollection;

        /// <summary>
        /// The results shown, in row order; setting it refills the grid (null shows no rows).
        /// </summary>
        public KRUserResult[] DataCollection
        {
            get { return dataCollection; }
            set
            {
                dataCollection = value;
                // Before InitControl the array is only stored; InitData applies it later.
                if (gridView != null)
                {
                    // Going through 0 discards every existing row before the new count is set,
                    // even when the new array has the same length.
                    gridView.RowCount = 0;
                    gridView.RowCount = value == null ? 0 : value.Length;
                    gridView.Invalidate();
                }
            }
        }

        protected abstract DataGridViewColumn[] BuildColumns();

        protected virtual void OnGridViewCellDoubleClick(DataGridViewCellEventArgs e)
        {
        }

        protected void InitControl()
        {
            gridView = new DataGridView();
            gridView.Dock = DockStyle.Fill;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToDeleteRows = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.BackgroundColor = System.Drawing.Color.White;
            gridView.BorderStyle = BorderStyle.None;
            gridView.VirtualMode = true;
            gridView.CellValueNeeded += (s, e) => e.Value = GetCellValue(e.RowIndex, e.ColumnIndex);
            gridView.CellDoubleClick += (s, e) => OnGridViewCellDoubleClick(e);
            this.Controls.Add(gridView);
        }

        protected void InitData()
        {
            gridView.Columns.Clear();
            gridView.Columns.AddRange(BuildColumns());
            // Reassigning the stored array sizes the rows again now that the columns are in place.
            DataCollection = dataCollection;
        }

        private object GetCellValue(int rowIndex, int columnIndex)
        {
            // A null array or an out-of-range row or column index gives null, which shows an empty
            // cell.
            if (dataCollection == null || rowIndex < 0 || rowIndex >= dataCollection.Length || columnIndex < 0)
            {
                return null;
            }
            KRUserResult item = dataCollection[rowIndex];
            // Columns are matched by Name rather than position, so subclasses may order them
            // freely; a column with any other name shows empty.
            switch (gridView.Columns[columnIndex].Name)
            {
                case KRGridViewUtils.KeywordNameColumnName:
                    return item.Word;
                case KRGridViewUtils.ReasonColumnName:
                    // The reason text is built from both flag values, each split by
                    // ConvertToBinaryInts, with Flag1Specified passed along.
                    return KRReasonUtility.GetReasonTooltips(KRReasonUtility.ConvertToBinaryInts(item.Flag1),
                        KRReasonUtility.ConvertToBinaryInts(item.Flag2), item.Flag1Specified);
                default:
                    return null;
            }
        }
    }
}
