namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What a property input box accepts: any text (None) or a number (Double).
    /// </summary>
    public enum EditorMode
    {
        None,
        Double,
    }
}
