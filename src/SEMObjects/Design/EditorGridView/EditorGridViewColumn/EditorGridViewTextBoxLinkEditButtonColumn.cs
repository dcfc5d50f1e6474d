using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewCell;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Column whose cells show their text as a link and a choice box at their right end: a
    /// click on the link calls EditButtonClickHandler, a click on the box turns the cell's
    /// ApplyTopFirst and calls RadioButtonClickHandler (both with the cell's column and row).
    /// </summary>
    public class EditorGridViewTextBoxLinkEditButtonColumn : EditorGridViewTextBoxEditButtonColumn
    {
        public EditorGridViewTextBoxLinkEditButtonColumn()
        {
            this.CellTemplate = new EditorGridViewTextBoxLinkEditButtonCell();
        }

        /// <summary>
        /// Called when the choice box of a cell is clicked.
        /// </summary>
        public RadioButtonClickFunc RadioButtonClickHandler { get; set; }

        public override object Clone()
        {
            EditorGridViewTextBoxLinkEditButtonColumn column = (EditorGridViewTextBoxLinkEditButtonColumn)base.Clone();
            column.RadioButtonClickHandler = this.RadioButtonClickHandler;
            return column;
        }
    }
}
