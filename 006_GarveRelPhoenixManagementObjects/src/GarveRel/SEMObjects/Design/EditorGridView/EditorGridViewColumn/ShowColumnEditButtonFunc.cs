namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Asked whether the current cell of a column shows its edit button: 0 shows it, -1 hides it.
    /// </summary>
    public delegate int ShowColumnEditButtonFunc();
}
