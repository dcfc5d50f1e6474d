using System;
using System.Drawing;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A text drawn on a single line; its hint size is the measured size of the text.
    /// </summary>
    public class OneLineText : ILineText, ILayout
    {
        private Size _size;
        private string _text;
        private bool _bTextChanged;
        private StringFormat _strFmt;
        private Rectangle _area;
        private Color _textColor = Color.Black;

        public OneLineText()
        {
            _strFmt = new StringFormat();
            _strFmt.Alignment = StringAlignment.Center;
            _strFmt.LineAlignment = StringAlignment.Center;
            _strFmt.FormatFlags = StringFormatFlags.NoWrap;
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    _bTextChanged = true;
                }
            }
        }

        /// <summary>
        /// Colour used by Draw(Graphics, Font).
        /// </summary>
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Where Draw(Graphics, Font) draws; set by the layout container (AdjustPosition) or
        /// directly.
        /// </summary>
        public Rectangle Area
        {
            get { return _area; }
            set { _area = value; }
        }

        public Size GetHintSize()
        {
            return _size;
        }

        /// <summary>
        /// Measures again only when the text changed since the last measure.
        /// </summary>
        public void UpdateTextSize(Graphics g, Font font)
        {
            if (_bTextChanged)
            {
                if (string.IsNullOrEmpty(_text))
                {
                    _size = Size.Empty;
                }
                else
                {
                    SizeF size = g.MeasureString(_text, font);
                    _size = new Size((int)size.Width + 1, (int)size.Height + 1);
                }
                _bTextChanged = false;
            }
        }

        public void Draw(Graphics g, Font font, Brush brush, Rectangle rect)
        {
            UpdateTextSize(g, font);
            if (string.IsNullOrEmpty(_text))
            {
                return;
            }
            // The text is centred in rect.
            int x = rect.Left + (rect.Width - _size.Width) / 2;
            int y = rect.Top + (rect.Height - _size.Height) / 2;
            g.DrawString(_text, font, brush, new Rectangle(x, y, _size.Width, _size.Height), _strFmt);
        }

        /// <summary>
        /// Draws the text in its own colour in the area given by the last layout.
        /// </summary>
        public void Draw(Graphics g, Font font)
        {
            using (Brush brush = new SolidBrush(_textColor))
            {
                Draw(g, font, brush, _area);
            }
        }

        void ILayout.AdjustSize()
        {
        }

        void ILayout.AdjustPosition(Rectangle rectArea)
        {
            _area = rectArea;
        }
    }
}
