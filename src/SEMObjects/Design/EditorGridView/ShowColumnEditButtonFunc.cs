namespace GarveRel.SEMObjects.Design.EditorGridView
{
    /// <summary>
    /// Asked by a grid column whether its current cell shows the edit button: 0
    /// (EditButtonType.ModifyButton) shows it; a negative answer (-1: the selection allows no
    /// edit) hides it.
    /// </summary>
    public delegate int ShowColumnEditButtonFunc();
}
