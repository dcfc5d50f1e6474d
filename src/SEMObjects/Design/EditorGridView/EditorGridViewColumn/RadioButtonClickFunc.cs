namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Called when the choice drawn in the cell (columnIndex, rowIndex) is clicked.
    /// </summary>
    public delegate void RadioButtonClickFunc(int columnIndex, int rowIndex);
}
