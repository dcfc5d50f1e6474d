using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// A small close button drawn as a cross: darker while the mouse is over it or presses it.
    /// A click raises ButtonClick; ResetState clears the hover and pressed looks (e.g. when the
    /// tab it sits on is selected or deselected).
    /// </summary>
    public class CloseButton : Control
    {
        private static readonly Color NormalColor = Color.FromArgb(120, 120, 120);
        private static readonly Color HotColor = Color.FromArgb(40, 40, 40);
        private static readonly Color HotBackColor = Color.FromArgb(220, 228, 238);

        private bool isHot;
        private bool isPressed;

        public CloseButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            Size = new Size(16, 16);
        }

        /// <summary>Raised when the button is clicked with the left button.</summary>
        public event EventHandler ButtonClick;

        /// <summary>
        /// The close button of a selected tab.
        /// </summary>
        public static CloseButton CreateSelectedTabCloseButton()
        {
            return new CloseButton();
        }

        /// <summary>
        /// Back to the plain look.
        /// </summary>
        public void ResetState()
        {
            isHot = false;
            isPressed = false;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isHot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ResetState();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                isPressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool wasPressed = isPressed;
            isPressed = false;
            Invalidate();
            if (wasPressed && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
            {
                EventHandler handler = ButtonClick;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = ClientRectangle;
            if (isHot || isPressed)
            {
                using (SolidBrush back = new SolidBrush(HotBackColor))
                {
                    e.Graphics.FillRectangle(back, rc);
                }
            }
            int inset = Math.Max(3, Math.Min(rc.Width, rc.Height) / 4);
            using (Pen pen = new Pen(isHot || isPressed ? HotColor : NormalColor, 1.5f))
            {
                e.Graphics.DrawLine(pen, rc.Left + inset, rc.Top + inset, rc.Right - inset - 1, rc.Bottom - inset - 1);
                e.Graphics.DrawLine(pen, rc.Right - inset - 1, rc.Top + inset, rc.Left + inset, rc.Bottom - inset - 1);
            }
        }
    }
}
