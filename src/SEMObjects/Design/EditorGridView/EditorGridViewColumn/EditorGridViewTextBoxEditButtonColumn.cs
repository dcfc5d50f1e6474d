namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Text column whose current cell shows an edit button at its right end (when
    /// ShowEditButtonFuncHandler is not set or answers ModifyButton); a click on it calls
    /// EditButtonClickHandler with the cell's column and row.
    /// </summary>
    public class EditorGridViewTextBoxEditButtonColumn : EditorGridViewTextBoxColumnBase
    {
        public EditorGridViewTextBoxEditButtonColumn()
        {
            this.CellTemplate = new EditorGridViewTextBoxEditButtonCell();
        }

        /// <summary>
        /// Called when the edit button of a cell is clicked.
        /// </summary>
        public EditButtonClickFunc EditButtonClickHandler { get; set; }

        /// <summary>
        /// Asked whether the current cell shows the edit button (ModifyButton: shown).
        /// </summary>
        public ShowColumnEditButtonFunc ShowEditButtonFuncHandler { get; set; }

        /// <summary>
        /// Whether the cell at rowIndex shows its edit button now: only the current cell of
        /// the grid does, when the column has a click handler and the show handler allows it.
        /// </summary>
        internal bool ShowsEditButton(int rowIndex)
        {
            if (this.EditButtonClickHandler == null || this.DataGridView == null)
            {
                return false;
            }
            System.Windows.Forms.DataGridViewCell current = this.DataGridView.CurrentCell;
            if (current == null || current.ColumnIndex != this.Index || current.RowIndex != rowIndex)
            {
                return false;
            }
            return this.ShowEditButtonFuncHandler == null
                || this.ShowEditButtonFuncHandler() == (int)EditButtonType.ModifyButton;
        }

        public override object Clone()
        {
            EditorGridViewTextBoxEditButtonColumn column = (EditorGridViewTextBoxEditButtonColumn)base.Clone();
            column.EditButtonClickHandler = this.EditButtonClickHandler;
            column.ShowEditButtonFuncHandler = this.ShowEditButtonFuncHandler;
            return column;
        }
    }
}
