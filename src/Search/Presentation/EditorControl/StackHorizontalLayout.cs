using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Lays its elements out side by side in the order added: the hint size is the sum of their
    /// widths by the largest height, and each element is centred vertically in the row.
    /// </summary>
    public class StackHorizontalLayout : ILayoutContainer
    {
        private readonly List<ILayout> layouts = new List<ILayout>();
        private Size hintSize = Size.Empty;

        public StackHorizontalLayout()
        {
            Alignment = StackHorizontalAlignment.Left;
        }

        /// <summary>
        /// Where the row goes inside the area given to AdjustPosition.
        /// </summary>
        public StackHorizontalAlignment Alignment { get; set; }

        public void AddLayout(ILayout layout)
        {
            if (layout != null)
            {
                layouts.Add(layout);
            }
        }

        public Size GetHintSize()
        {
            return hintSize;
        }

        /// <summary>
        /// Sizes the elements, then the row from them.
        /// </summary>
        public void AdjustSize()
        {
            int width = 0;
            int height = 0;
            foreach (ILayout layout in layouts)
            {
                layout.AdjustSize();
                Size size = layout.GetHintSize();
                width += size.Width;
                height = System.Math.Max(height, size.Height);
            }
            hintSize = new Size(width, height);
        }

        /// <summary>
        /// Places the elements from left to right in rectArea.
        /// </summary>
        public void AdjustPosition(Rectangle rectArea)
        {
            int x = rectArea.Left;
            if (Alignment == StackHorizontalAlignment.Middle)
            {
                x += (rectArea.Width - hintSize.Width) / 2;
            }
            foreach (ILayout layout in layouts)
            {
                Size size = layout.GetHintSize();
                int y = rectArea.Top + (rectArea.Height - size.Height) / 2;
                layout.AdjustPosition(new Rectangle(x, y, size.Width, size.Height));
                x += size.Width;
            }
        }
    }
}
