namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Asks the owner of an object tree to show the context menu of the selected object at a point.
    /// </summary>
    public delegate void ShowContextMenuHandler(SEMObjectBase selectedObj, System.Drawing.Point showPoint);
}
