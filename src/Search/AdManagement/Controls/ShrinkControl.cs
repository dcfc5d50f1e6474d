using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The thin bar between a grid and its editor with an arrow in the middle; clicking it folds
    /// the editor away or shows it again. The owner sets the arrow image and the callbacks.
    /// </summary>
    public class ShrinkControl : UserControl
    {
        private readonly Color borderColor;
        private Image image;

        /// <summary>Called when the bar is clicked.</summary>
        public Action click;

        /// <summary>Called when the pointer enters the bar.</summary>
        public Action MouseEnterAction;

        /// <summary>Called when the pointer leaves the bar.</summary>
        public Action MouseLeaveAction;

        public ShrinkControl()
            : this(Color.FromArgb(183, 193, 208), Color.FromArgb(242, 244, 247))
        {
        }

        public ShrinkControl(Color borderColor, Color backColor)
        {
            this.borderColor = borderColor;
            this.BackColor = backColor;
            this.Height = 9;
            this.Cursor = Cursors.Hand;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public void setImage(Image image)
        {
            this.image = image;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(borderColor))
            {
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
                e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            if (image != null)
            {
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (click != null)
                click();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (MouseEnterAction != null)
                MouseEnterAction();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (MouseLeaveAction != null)
                MouseLeaveAction();
        }
    }
}
