/*
 * Flag set of editor border edges; All combines Left, Top, Right and Bottom (value 30) without
 * None.
 */
using System;

namespace GarveRel.Search.Presentation.Controls
{
    [Flags]
    public enum EditorBorderAnchorStyles
    {
        None = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        All = Left | Top | Right | Bottom
    }
}
