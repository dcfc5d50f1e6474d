using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Lays its items out in one row, left to right in the order added, Spacing pixels apart; its
    /// hint size is the row's width and its tallest item's height. Each item is placed in the
    /// row's height by Alignment.
    /// </summary>
    public class StackHorizontalLayout : ILayoutContainer
    {
        private readonly List<ILayout> _layouts = new List<ILayout>();
        private Size _hintSize = Size.Empty;

        public StackHorizontalLayout()
        {
            Alignment = StackHorizontalAlignment.Middle;
            Spacing = 4;
        }

        public StackHorizontalAlignment Alignment { get; set; }

        public int Spacing { get; set; }

        public void AddLayout(ILayout layout)
        {
            _layouts.Add(layout);
        }

        public Size GetHintSize()
        {
            return _hintSize;
        }

        public void AdjustSize()
        {
            int width = 0;
            int height = 0;
            foreach (ILayout layout in _layouts)
            {
                layout.AdjustSize();
                Size size = layout.GetHintSize();
                if (width > 0)
                {
                    width += Spacing;
                }
                width += size.Width;
                height = Math.Max(height, size.Height);
            }
            _hintSize = new Size(width, height);
        }

        public void AdjustPosition(Rectangle rectArea)
        {
            int x = rectArea.Left;
            foreach (ILayout layout in _layouts)
            {
                Size size = layout.GetHintSize();
                int y;
                switch (Alignment)
                {
                    case StackHorizontalAlignment.Top:
                        y = rectArea.Top;
                        break;
                    case StackHorizontalAlignment.Bottom:
                        y = rectArea.Bottom - size.Height;
                        break;
                    default:
                        y = rectArea.Top + (rectArea.Height - size.Height) / 2;
                        break;
                }
                layout.AdjustPosition(new Rectangle(new Point(x, y), size));
                x += size.Width + Spacing;
            }
        }
    }
}
