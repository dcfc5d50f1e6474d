namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Side of its anchor on which a popup opens.
    /// </summary>
    public enum PopupLocation
    {
        /// <summary>Below the anchor.</summary>
        Bottom,
        /// <summary>Below the anchor (same as Bottom).</summary>
        Below,
        /// <summary>Below the anchor (same as Bottom).</summary>
        Down,
        /// <summary>Below the anchor, extending to the left from its right edge.</summary>
        BelowLeft,
        /// <summary>Below the anchor, extending to the left from its right edge.</summary>
        BottomLeft,
        /// <summary>Below the anchor, extending to the left from its right edge.</summary>
        LeftBottom,
        /// <summary>Left of the anchor.</summary>
        Left,
    }
}
