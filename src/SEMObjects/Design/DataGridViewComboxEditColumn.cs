using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Text column of the editor grids whose cells are edited in a drop-down
    /// (DataGridViewComboxControl); the grid fills the list in its EditingControlShowing handler.
    /// </summary>
    public class DataGridViewComboxEditColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewComboxEditColumn()
        {
            this.CellTemplate = new DataGridViewComboxEditCell();
        }
    }
}
