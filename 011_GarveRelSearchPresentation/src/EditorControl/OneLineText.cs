using System;
using System.Drawing;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A single line of hand-drawn text: measured once per text change, laid out by a layout
    /// container through ILayout, and drawn at the area it was given.
    /// </summary>
    public class OneLineText : ILineText, ILayout
    {
        #region  数据成员
        private Size _size;
        private string _text;
        private bool _bTextChanged;
        private Rectangle _area;
        private Color _textColor = Color.Black;
        private StringFormat _strFmt;
        #endregion  数据成员

        public OneLineText()
        {
            _strFmt = new StringFormat();
            _strFmt.Alignment = StringAlignment.Near;
            _strFmt.LineAlignment = StringAlignment.Center;
            _strFmt.FormatFlags = StringFormatFlags.NoWrap;
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    // Measured again on the next UpdateTextSize or Draw.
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
        /// Where the text is drawn; set by the layout container (AdjustPosition) or directly.
        /// </summary>
        public Rectangle Area
        {
            get { return _area; }
            set { _area = value; }
        }

        #region ILineText

        public Size GetHintSize()
        {
            return _size;
        }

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
                    // The +1 rounds truncated sizes up so the last glyph is not clipped.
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
            g.DrawString(_text, font, brush, rect, _strFmt);
        }

        /// <summary>
        /// Draws the text in its own colour at the area given by the last layout.
        /// </summary>
        public void Draw(Graphics g, Font font)
        {
            using (Brush brush = new SolidBrush(_textColor))
            {
                Draw(g, font, brush, _area);
            }
        }
        #endregion ILineText

        #region ILayout

        void ILayout.AdjustSize()
        {
        }

        void ILayout.AdjustPosition(Rectangle rectArea)
        {
            _area = rectArea;
        }

        #endregion
    }
}
