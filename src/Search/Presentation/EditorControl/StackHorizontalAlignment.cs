namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Where a StackHorizontalLayout puts its row inside the area it is given.
    /// </summary>
    public enum StackHorizontalAlignment
    {
        /// <summary>At the left end of the area.</summary>
        Left,
        /// <summary>In the middle of the area.</summary>
        Middle,
    }
}
