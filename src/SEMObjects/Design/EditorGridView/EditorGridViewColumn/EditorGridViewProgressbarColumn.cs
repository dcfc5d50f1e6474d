/*
 * Provides a grid column whose cells draw their numeric value as a horizontal bar followed by the
 * value as text. The cell parses the raw value with the invariant culture, clamps it to 0..100,
 * and splits the cell width between a bar area and the measured label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Column that shows a number from 0 to 100 as a bar filled to that share of the cell, with
    /// the number (one decimal) written beside it; an empty cell shows no bar.
    /// </summary>
    public class EditorGridViewProgressbarColumn : DataGridViewColumn
    {
        public EditorGridViewProgressbarColumn()
            : base(new ProgressbarCell())
        {
        }

        private class ProgressbarCell : DataGridViewTextBoxCell
        {
            private static readonly Color BarColor = Color.FromArgb(126, 174, 213);

            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                // Background, border and selection as a text cell, without its text.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText,
                    cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

                double percent;
                // A null or DBNull value, or text that does not parse as a number, ends painting
                // here and leaves only the background.
                if (value == null || value == DBNull.Value
                    || !double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                        System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out percent))
                {
                    return;
                }
                // Out-of-range values are clamped, so 150 draws a full bar labelled 100.0 and -5
                // draws an empty bar labelled 0.0.
                percent = Math.Max(0, Math.Min(100, percent));

                string text = percent.ToString("0.0");
                Size textSize = TextRenderer.MeasureText(text, cellStyle.Font);
                // The bar area is what remains after the measured text and 8 pixels of margin. For
                // a 120-wide cell and a 30-wide label that is 82 pixels, and a value of 42.5 fills
                // (int)(82 × 0.425) = 34 of them.
                int barMaxWidth = Math.Max(0, cellBounds.Width - textSize.Width - 8);
                // The bar height is the cell height less 8, kept between 2 and 10, and the bar is
                // centred: a 22-high cell gets a 10-high bar 6 pixels from the top.
                int barHeight = Math.Max(2, Math.Min(10, cellBounds.Height - 8));
                Rectangle bar = new Rectangle(cellBounds.Left + 3, cellBounds.Top + (cellBounds.Height - barHeight) / 2,
                    (int)(barMaxWidth * percent / 100.0), barHeight);
                if (bar.Width > 0)
                {
                    using (Brush brush = new SolidBrush(BarColor))
                    {
                        graphics.FillRectangle(brush, bar);
                    }
                }
                // The label starts after the full bar area, not after the filled part, so it stays
                // in place as the value changes.
                Rectangle textBounds = new Rectangle(cellBounds.Left + 3 + barMaxWidth + 2, cellBounds.Top,
                    textSize.Width + 2, cellBounds.Height);
                // Selected cells use the selection fore colour so the label stays readable on the
                // selection background.
                bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(graphics, text, cellStyle.Font, textBounds,
                    selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
