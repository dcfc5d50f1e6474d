namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// How objects were put on the editor's clipboard.
    /// </summary>
    public enum ClipboardType
    {
        Normal,
        Copy,
        Cut,
    }
}
