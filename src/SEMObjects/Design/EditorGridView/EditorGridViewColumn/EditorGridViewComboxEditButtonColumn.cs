namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Column whose value is picked from a list: its current cell shows a drop-down button that
    /// calls EditButtonClickHandler, which opens the list.
    /// </summary>
    public class EditorGridViewComboxEditButtonColumn : EditorGridViewTextBoxEditButtonColumn
    {
        public EditorGridViewComboxEditButtonColumn()
        {
            this.CellTemplate = new EditorGridViewTextBoxEditButtonCell(EditorGridViewTextBoxEditButtonCell.ButtonKind.DropDown);
        }
    }
}
