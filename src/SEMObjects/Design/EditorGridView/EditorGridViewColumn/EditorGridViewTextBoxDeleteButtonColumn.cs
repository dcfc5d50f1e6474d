using System;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Text column whose current cell shows a delete button; a click on it calls
    /// DeleteButtonClickHandler with the cell's column and row (e.g. to take the row's item out
    /// of a list).
    /// </summary>
    public class EditorGridViewTextBoxDeleteButtonColumn : EditorGridViewTextBoxEditButtonColumn
    {
        private Action<int, int> deleteButtonClickHandler;

        public EditorGridViewTextBoxDeleteButtonColumn()
        {
            this.CellTemplate = new EditorGridViewTextBoxEditButtonCell(EditorGridViewTextBoxEditButtonCell.ButtonKind.Delete);
        }

        /// <summary>
        /// Called when the delete button of a cell is clicked.
        /// </summary>
        public Action<int, int> DeleteButtonClickHandler
        {
            get { return deleteButtonClickHandler; }
            set
            {
                deleteButtonClickHandler = value;
                this.EditButtonClickHandler = value == null ? null : new EditButtonClickFunc((column, row) =>
                {
                    value(column, row);
                    return (int)EditButtonResponse.Refresh;
                });
            }
        }
    }
}
