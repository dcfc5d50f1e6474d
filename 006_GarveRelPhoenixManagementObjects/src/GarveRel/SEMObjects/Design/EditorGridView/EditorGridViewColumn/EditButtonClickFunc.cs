namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Called when the edit button of the cell (columnIndex, rowIndex) is clicked.
    /// </summary>
    public delegate int EditButtonClickFunc(int columnIndex, int rowIndex);
}
