namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// How a popup lines up with its anchor along the side it opens on.
    /// </summary>
    public enum PopupAlignment
    {
        /// <summary>Left edges in line (popups below the anchor).</summary>
        Left,
        /// <summary>Left edges in line (same as Left).</summary>
        LeftEdge,
        /// <summary>Left edges in line (same as Left).</summary>
        TopLeft,
        /// <summary>Left edges in line (same as Left).</summary>
        BaiduControlLeft,
        /// <summary>Right edges in line.</summary>
        Right,
        /// <summary>Top edges in line (popups beside the anchor).</summary>
        Top,
        /// <summary>The popup opens at the top-left corner of the rectangle given, at its own height.</summary>
        SpecifiedMenuHeight,
    }
}
