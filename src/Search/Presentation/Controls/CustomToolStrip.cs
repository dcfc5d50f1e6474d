using System;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Themed tool strip whose owner can paint under the items (drawPhoenixStyle), e.g. the
    /// navigation bar's border lines.
    /// </summary>
    public class CustomToolStrip : SageToolStrip
    {
        /// <summary>
        /// Painted before the strip's own painting, so the items end up on top.
        /// </summary>
        public Action<PaintEventArgs> drawPhoenixStyle;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.drawPhoenixStyle != null)
            {
                this.drawPhoenixStyle(e);
            }
            base.OnPaint(e);
        }
    }
}
