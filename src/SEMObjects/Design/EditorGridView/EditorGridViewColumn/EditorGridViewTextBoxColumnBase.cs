using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Text column of the editor grids.
    /// </summary>
    public class EditorGridViewTextBoxColumnBase : DataGridViewTextBoxColumn
    {
        public EditorGridViewTextBoxColumnBase()
        {
        }

        /// <summary>
        /// Whether the column's values can be filtered (its Tag names the filter condition).
        /// </summary>
        public bool IsFilterColumn { get; set; }

        public override object Clone()
        {
            EditorGridViewTextBoxColumnBase column = (EditorGridViewTextBoxColumnBase)base.Clone();
            column.IsFilterColumn = this.IsFilterColumn;
            return column;
        }
    }
}
