/*
 * Base panel that double-buffers its painting, repaints fully on resize, keeps a theme style name
 * and draws one-pixel border lines in a fixed blue-grey on the chosen sides. HasBorder is a
 * shortcut over BorderAnchor, and setting either invalidates the control so OnPaint draws the new
 * set of lines.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Base of the program's panels: double-buffered painting and a style name for the theme.
    /// </summary>
    public class SageUserControl : UserControl
    {
        private string styleName = "SageUserControl";
        private EditorBorderAnchorStyles borderAnchor = EditorBorderAnchorStyles.None;
        /// <summary>
        /// The border colour is fixed here and readonly; neither the theme nor StyleName changes
        /// it.
        /// </summary>
        private readonly Color borderColor = Color.FromArgb(181, 196, 215);

        public SageUserControl()
        {
            // ResizeRedraw makes a resize repaint the whole client area, so right and bottom lines
            // from the old size are not left standing inside the new one.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Name of the control style in the runtime theme; null or empty means "SageUserControl".
        /// </summary>
        [DefaultValue("SageUserControl")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                this.styleName = string.IsNullOrEmpty(value) ? "SageUserControl" : value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sides on which a one-pixel border line is drawn (None: no line).
        /// </summary>
        [DefaultValue(EditorBorderAnchorStyles.None)]
        public EditorBorderAnchorStyles BorderAnchor
        {
            get { return this.borderAnchor; }
            set
            {
                this.borderAnchor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Whether a border line is drawn: true draws it on all four sides, false on none.
        /// </summary>
        [DefaultValue(false)]
        public bool HasBorder
        {
            // Any single side makes this true, but setting true replaces the sides with all four.
            get { return this.borderAnchor != EditorBorderAnchorStyles.None; }
            set
            {
                this.BorderAnchor = value
                    ? EditorBorderAnchorStyles.Left | EditorBorderAnchorStyles.Top | EditorBorderAnchorStyles.Right | EditorBorderAnchorStyles.Bottom
                    : EditorBorderAnchorStyles.None;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The lines are drawn after the base painting so they sit over the background.
            base.OnPaint(e);
            Rectangle bounds = this.ClientRectangle;
            // A zero-sized client area, as when the control is collapsed, gets no lines.
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            // Right and Bottom lie one pixel past the area, so a width of 100 puts the right line
            // at x = 99, inside the control.
            int right = bounds.Right - 1;
            int bottom = bounds.Bottom - 1;
            using (Pen pen = new Pen(this.borderColor))
            {
                // Each side is tested on its own, so Left with Top draws two lines that share the
                // top-left pixel.
                if ((this.borderAnchor & EditorBorderAnchorStyles.Left) == EditorBorderAnchorStyles.Left)
                {
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bottom);
                }
                if ((this.borderAnchor & EditorBorderAnchorStyles.Top) == EditorBorderAnchorStyles.Top)
                {
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, right, bounds.Top);
                }
                if ((this.borderAnchor & EditorBorderAnchorStyles.Right) == EditorBorderAnchorStyles.Right)
                {
                    e.Graphics.DrawLine(pen, right, bounds.Top, right, bottom);
                }
                if ((this.borderAnchor & EditorBorderAnchorStyles.Bottom) == EditorBorderAnchorStyles.Bottom)
                {
                    e.Graphics.DrawLine(pen, bounds.Left, bottom, right, bottom);
                }
            }
        }
    }
}
