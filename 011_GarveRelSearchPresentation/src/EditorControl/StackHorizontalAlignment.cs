namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// How a horizontal stack places each item in its height.
    /// </summary>
    public enum StackHorizontalAlignment
    {
        Top,
        Middle,
        Bottom,
    }
}
