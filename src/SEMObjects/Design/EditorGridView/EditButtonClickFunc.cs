namespace GarveRel.SEMObjects.Design.EditorGridView
{
    /// <summary>
    /// Runs when the edit button drawn in a grid cell is clicked; gets the cell's column and row
    /// index and returns an EditButtonResponse value.
    /// </summary>
    public delegate int EditButtonClickFunc(int columnIndex, int rowIndex);
}
