using System;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Column of check boxes: a click on a row's box turns it and calls CheckBoxClick with the
    /// row and column; with an EditorGridViewCheckBoxColumnHeaderCell as header, a click on the
    /// header's box turns CheckAll and calls HeaderCheckBoxClick.
    /// </summary>
    public class EditorGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public EditorGridViewCheckBoxColumn()
        {
            this.CellTemplate = new EditorGridViewCheckBoxCell();
        }

        /// <summary>
        /// Called with (row, column) after a row's box was clicked.
        /// </summary>
        public Action<int, int> CheckBoxClick { get; set; }

        /// <summary>
        /// Called with (-1, column) after the header's box was clicked.
        /// </summary>
        public Action<int, int> HeaderCheckBoxClick { get; set; }

        public override object Clone()
        {
            EditorGridViewCheckBoxColumn column = (EditorGridViewCheckBoxColumn)base.Clone();
            column.CheckBoxClick = this.CheckBoxClick;
            column.HeaderCheckBoxClick = this.HeaderCheckBoxClick;
            return column;
        }
    }
}
