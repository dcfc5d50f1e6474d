using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A check box column whose cells (EditorDataGridViewCheckBoxCell) can each be disabled.
    /// </summary>
    public class EditorDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public EditorDataGridViewCheckBoxColumn()
        {
            this.CellTemplate = new EditorDataGridViewCheckBoxCell();
        }
    }
}
