/*
 * Splits a caption into at most two centred lines and draws them stacked inside a given rectangle.
 * Setting Text only marks the text dirty. The split and the measured size are computed lazily by
 * UpdateTextSize, which Draw also calls. So GetHintSize returns the size from the last split until
 * one of those has run with a Graphics and font. Short text stays on one line, and text with
 * exactly one separator splits there. Longer word lists split near half their measured width, and
 * text without separators is cut by character at half its width.
 */
using System;
using System.Text;
using System.Drawing;

namespace GarveRel.Search.Presentation.EditorControl
{
    public class TwoLineText : ILineText,ILayout
    {
        public const int ROW_GAP = 0;

        #region  数据成员
        private Size _size;
        private string _text;
        private string _line1;
        private string _line2;
        private StringFormat _strFmtLine1;
        private StringFormat _strFmtLine2;

        /// <summary>
        /// Set by the Text setter and cleared after a split, so repeated draws of unchanged text
        /// skip all measuring.
        /// </summary>
        private bool _bTextChanged;
        #endregion  数据成员

        public TwoLineText()
        {
            _strFmtLine1 = new StringFormat();
            _strFmtLine1.Alignment = StringAlignment.Center;
            _strFmtLine1.LineAlignment = StringAlignment.Near;
            _strFmtLine1.FormatFlags = StringFormatFlags.NoWrap;

            _strFmtLine2 = new StringFormat();
            _strFmtLine2.Alignment = StringAlignment.Center;
            _strFmtLine2.LineAlignment = StringAlignment.Far;
            _strFmtLine2.FormatFlags = StringFormatFlags.NoWrap;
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
                    _bTextChanged = true;
                }
            }
        }

        public string Line1
        {
            get
            {
                return _line1;
            }
        }

        public string Line2
        {
            get
            {
                return _line2;
            }
        }

        #region ILineText

        public System.Drawing.Size GetHintSize()
        {
            return _size;
        }

        public void UpdateTextSize(System.Drawing.Graphics g, System.Drawing.Font font)
        {
            if (_bTextChanged)
            {
                SeparateTextToTowLine(g, font);
                _bTextChanged = false;   
            }
        }
        #endregion ILineText

        #region ILayout

        public void Draw(Graphics g, Font font, Brush brush, Rectangle rect)
        {
            UpdateTextSize(g, font);

            // Centres the measured block in rect. For example, a 100-wide rect with a 60-wide
            // block starts 20 pixels right of rect.Left, and a block larger than rect gives a
            // negative offset.
            int x = rect.Left + (rect.Width - _size.Width) / 2;
            int y = rect.Top + (rect.Height - _size.Height) / 2;
            Rectangle rectDraw = new Rectangle(x, y, _size.Width, _size.Height);

            g.DrawString(_line1, font, brush, rectDraw, _strFmtLine1);
            if (!string.IsNullOrEmpty(_line2))
            {
                g.DrawString(_line2, font, brush, rectDraw, _strFmtLine2);
            }
        }
        /// <summary>
        /// Height is the sum of both lines' heights and width is the wider line. Each is truncated
        /// to int and then increased by one, so the block is never smaller than the measured text.
        /// </summary>
        private void CalcTowLineSize(Graphics g, Font font)
        {
            float nWidth = 0;
            float nHeight = 0;
            nHeight = 0;
            string[] lines = { _line1, _line2 };
            for (int i = 0; i < 2; i++)
            {
                SizeF sizeLine = g.MeasureString(lines[i], font);
                nHeight += sizeLine.Height;
                nWidth = Math.Max(nWidth, sizeLine.Width);
            }

            _size.Width = (int)nWidth + 1;
            _size.Height = (int)nHeight + 1;
        }

        private void SeparateTextToTowLine(Graphics g, Font font)
        {
            if (string.IsNullOrEmpty(_text))
            {
                _line1 = string.Empty;
                _line2 = string.Empty;

                _size.Width = 0;
                _size.Height = 0;

                return;
            }

            //确定宽度
            SizeF size = g.MeasureString(_text, font);
            // Text of four characters or fewer, or no wider than 60 pixels, stays as a single
            // line.
            if (_text.Length <= 4 || size.Width <= 60)
            {
                _line1 = _text;
                _line2 = string.Empty;

                _size.Width = (int)size.Width + 1;
                _size.Height = (int)size.Height + 1;

                return;
            }

            char[] sep = { ' ', '\n', '\t' };
            // Split keeps empty entries, so two adjacent separators produce an extra, empty piece.
            string[] aName = _text.Split(sep);
            // With exactly one separator, each side becomes a line as it is.
            if (aName.Length == 2)
            {
                _line1 = aName[0];
                _line2 = aName[1];

                CalcTowLineSize(g, font);
                return;
            }

            string[] atomName = _text.Split(sep);
            if (atomName.Length > 2)//按宽度均分成2端
            {
                float[] widths = new float[atomName.Length];
                float widthTotal = 0;
                for (int i = 0; i < atomName.Length; i++)
                {
                    SizeF sizeN = g.MeasureString(atomName[i], font);
                    widths[i] = sizeN.Width;
                    widthTotal += widths[i];
                }

                float widthTmp = 0;
                int nSeperator = 1;
                for (int i = 0; i < atomName.Length; i++)
                {
                    widthTmp += widths[i];
                    if(widthTmp >= widthTotal/2)
                    {
                        nSeperator  = i+1;
                        break;
                    }
                }

                if (nSeperator == atomName.Length)
                {
                    nSeperator--;
                }

                _line1 = string.Join(" ", atomName, 0, nSeperator);
                _line2 = string.Join(" ", atomName, nSeperator, atomName.Length - nSeperator);

                CalcTowLineSize(g, font);
                return;
            }

            {
                // For a single piece, characters are added until the prefix is wider than half the
                // whole text, and the cut falls just after that character.
                SizeF sizeN = g.MeasureString(_text, font);
                float widthTmp = sizeN.Width;
                StringBuilder sbAtomName = new StringBuilder();
                string strJoinedAtom = string.Empty;
                int nSeperator = 1;
                for (int i = 0; i < _text.Length; i++)
                {
                    sbAtomName.Append(_text[i]);

                    strJoinedAtom = sbAtomName.ToString();
                    if (g.MeasureString(strJoinedAtom, font).Width > widthTmp/2)
                    {
                        nSeperator = i + 1;
                        break;
                    }

                }
                _line1 = _text.Substring(0, nSeperator);
                if (nSeperator < _text.Length)
                {
                    _line2 = _text.Substring(nSeperator, _text.Length - nSeperator);
                }

                CalcTowLineSize(g, font);
            }
        }

        void ILayout.AdjustSize()
        {
        }

        void ILayout.AdjustPosition(Rectangle rectArea)
        {
        }

        #endregion
    }
}
