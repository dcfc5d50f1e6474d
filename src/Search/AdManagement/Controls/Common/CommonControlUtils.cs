/*
 * Holds shared helpers for controls: a guarded dispose and the painting of a popup window's
 * background with a one-pixel line along the top edge.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.Search.AdManagement.Controls.Common
{
    public static class CommonControlUtils
    {
        #region Methods

        /// <summary>
        /// A null or already disposed control is skipped.
        /// </summary>
        public static void DisposeControl(Control control)
        {
            if (control != null && !control.IsDisposed)
            {
                control.Dispose();
            }
        }

        #endregion

        #region Commonly used paint methods

        static Color _popupWindowBackColor = Color.FromArgb(0xFF, 0xFA, 0xFA, 0xFA);
        public static Color PopupWindowBackColor
        {
            get { return _popupWindowBackColor; }
        }
        /// <summary>
        /// Draws from the origin and ignores area.X and area.Y. For a 200×100 area, the line fills
        /// (0,0,200,1) and the background fills (0,1,200,99).
        /// </summary>
        public static void PaintPopupWindowBackground(Graphics g, Rectangle area)
        {
            // 蓝色线
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(0xFF, 0x7E, 0xAE, 0xD5)))
            {
                Rectangle rect = new Rectangle(0, 0, area.Width, 1);
                g.FillRectangle(brush, rect);
            }

            // 背景
            using (SolidBrush brush = new SolidBrush(PopupWindowBackColor))
            {
                Rectangle rect = new Rectangle(0, 1, area.Width, area.Height - 1);
                g.FillRectangle(brush, rect);
            }
        }

        #endregion
    }
}
