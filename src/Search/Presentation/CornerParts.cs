/*
 * Flag set of rectangle corners, one hex digit per corner. Left, Right, Top and Bottom each
 * combine two corners, and All (0x1111) sets all four.
 */
using System;

namespace GarveRel.Search.Presentation
{
    [FlagsAttribute()]
    public enum CornerParts
    {
        None = 0x0000,
        LeftTop = 0x0001,
        LeftBottom = 0x0010,
        RightTop = 0x0100,
        RightBottom = 0x1000,
        Left = LeftTop | LeftBottom,
        Right = RightTop | RightBottom,
        Top = LeftTop | RightTop,
        Bottom = LeftBottom | RightBottom,
        All = 0x1111,
    }
}
