namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Called when the header of a column is clicked (rowIndex is -1).
    /// </summary>
    public delegate void HeaderClickHandler(int columnIndex, int rowIndex);
}
