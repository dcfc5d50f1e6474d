namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Asks the owner of an object tree to close the context menu it shows.
    /// </summary>
    public delegate void CloseContextmenuHandler();
}
