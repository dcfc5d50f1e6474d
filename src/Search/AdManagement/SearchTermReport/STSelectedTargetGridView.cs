/*
 * Paints each row's own background before its cells draw: selected rows get one fill colour and
 * others get white, with a grey one-pixel divider along the bottom of every row.
 */
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    class STSelectedTargetGridView : SageGridView
    {
        static readonly Color COLOR_FILL_SELECTED = ColorTranslator.FromHtml("#FEEEB6");
        static readonly Color COLOR_FILL_NORMAL = Color.White;
        static readonly Color COLOR_LINE = ColorTranslator.FromHtml("#BBBBBB");

        public STSelectedTargetGridView()
        {
            RowTemplate.Height = 30;
            // With VirtualMode on, the grid asks for cell values through CellValueNeeded instead
            // of holding them itself.
            VirtualMode = true;
            ColumnHeadersVisible = false;
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            Rectangle rec = e.RowBounds;
            Graphics g = e.Graphics;

            Color fillColor;
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                fillColor = COLOR_FILL_SELECTED;
            }
            else
            {
                fillColor = COLOR_FILL_NORMAL;
            }

            using (Brush brush = new SolidBrush(fillColor))
            {
                // The fill stops one pixel short so the divider is not covered; a 30-pixel row
                // fills 29 pixels.
                g.FillRectangle(brush, new Rectangle(rec.Left, rec.Top, rec.Width, rec.Height - 1));
            }

            using (Pen pen = new Pen(COLOR_LINE))
            {
                // Rectangle Bottom and Right are exclusive, so subtracting one puts the line on
                // the row's last pixel row.
                g.DrawLine(pen, new Point(rec.Left, rec.Bottom - 1), new Point(rec.Right - 1, rec.Bottom - 1));
            }
        }
    }
}
