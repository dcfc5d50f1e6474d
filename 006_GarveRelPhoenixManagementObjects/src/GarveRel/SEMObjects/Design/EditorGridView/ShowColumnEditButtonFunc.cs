namespace GarveRel.SEMObjects.Design.EditorGridView
{
    /// <summary>
    /// Asked by a grid column whether its cells show the edit button: 1 (EditButtonType.ModifyButton)
    /// shows it, 0 hides it, -1 when the selection does not allow a check.
    /// </summary>
    public delegate int ShowColumnEditButtonFunc();
}
