/*
 * Lays out and paints one line made of a gray prefix followed by black content, as an ILayout
 * item. AdjustPosition only stores the area, UpdateTextSize measures both texts, and Draw places
 * the two pieces inside the stored area using the measured sizes.
 */
using GarveRel.Search.Presentation.EditorControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls.Common
{

    internal class NavigationLevel : ILayout
    {
        /// <summary>
        /// Gap in pixels between prefix and content, used both in measuring and in drawing, so the
        /// two stay consistent.
        /// </summary>
        private const int SPACING = 10;
        
        private OneLineText _prefix = new OneLineText();
        private OneLineText _content = new OneLineText();
        private Rectangle _rectArea;

        public NavigationLevel(string prefix, string content)
        {
            this.PrefixText = prefix;
            this.ContentText = content;
        }

        public string PrefixText
        {
            get { return _prefix.Text; }
            set { _prefix.Text = value; }
        }

        public string ContentText
        {
            get { return _content.Text; }
            set { _content.Text = value; }
        }

        public Size GetHintSize()
        {
            Size prefixSize = _prefix.GetHintSize();
            Size contentSize = _content.GetHintSize();

            // Width adds both texts and the gap, and height is the taller text; for example, sizes
            // 40x14 and 60x16 give 110x16.
            return new Size(prefixSize.Width + SPACING + contentSize.Width, Math.Max(prefixSize.Height,contentSize.Height));
        }

        public void AdjustSize()
        {}

        public void AdjustPosition(Rectangle rectArea)
        {
            _rectArea = rectArea;
        }

        public void UpdateTextSize(Graphics g, Font font)
        {
            _prefix.UpdateTextSize(g, font);
            _content.UpdateTextSize(g, font);
        }

        public void Draw(Graphics g, Font font)
        {
            int left = _rectArea.Left;
            int top = 0;
            Size prefixSize = _prefix.GetHintSize();
            Size contentSize = _content.GetHintSize();

            // Each piece is centered vertically on its own, so texts of different heights share a
            // middle line; in a 30-pixel area, a 14-pixel prefix starts (30 - 14) / 2 = 8 pixels
            // below the top.
            top = _rectArea.Top + (_rectArea.Height - prefixSize.Height) / 2;
            Rectangle rectPrefix = new Rectangle(new Point(left, top), prefixSize);

            left += (prefixSize.Width + SPACING);
            top = _rectArea.Top + (_rectArea.Height - contentSize.Height) / 2;
            Rectangle rectContent = new Rectangle(new Point(left, top), contentSize);

            _prefix.Draw(g, font, Brushes.Gray, rectPrefix);
            _content.Draw(g, font, Brushes.Black, rectContent);
        }
    }
}
