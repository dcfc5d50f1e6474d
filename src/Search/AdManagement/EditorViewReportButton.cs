using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The "view report" button above the editor pane: one line of text (the chosen report date
    /// range) with a drop-down triangle on its right; the panels open the date range popup under
    /// it on a left mouse press. Drawn in the ribbon's small-button style.
    /// </summary>
    public class EditorViewReportButton : RibbonButtonBaseControl
    {
        /// <summary>
        /// Right padding of 14 leaves room for the triangle.
        /// </summary>
        public EditorViewReportButton()
            : base(false, new Padding(3, 3, 14, 3))
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            this.Paint += new PaintEventHandler(this.EditorViewReportButton_Paint);
        }

        private void EditorViewReportButton_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            if (IsMouseDown)
            {
                RibbonPaintUtils.PaintSmallWhenMouseDown(theme, e.Graphics, this.ClientRectangle, 0, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintSmallWhenMouseHover(theme, e.Graphics, this.ClientRectangle, 0, false);
            }

            RibbonPaintUtils.PaintSmallTriangle(e.Graphics, this.ClientRectangle, HorizontalAlignment.Right, System.Windows.Forms.VisualStyles.VerticalAlignment.Center, 5, new Padding(5, 5, 5, 5), GetForeColor());
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
        }
    }
}
