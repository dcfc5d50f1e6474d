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

        void ILayout.AdjustSize()
        {
        }

        void ILayout.AdjustPosition(Rectangle rectArea)
        {
        }
    }
}
