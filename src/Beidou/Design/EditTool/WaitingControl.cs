/*
 * Draws a busy indicator of eight dots on a ring, with one dark dot stepping round every 100 ms
 * and a fading trail behind it, and the Text on one line beside the ring. A timer advances step
 * and invalidates the control, and OnPaint reads step to shade each dot. The timer follows
 * Visible, and setting Text repaints at once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// "Please wait" box shown over a pane while a request runs: a turning ring of dots followed
    /// by Text. The ring turns only while the control is visible.
    /// </summary>
    public class WaitingControl : UserControl
    {
        private const int DotCount = 8;
        private const int RingSize = 24;
        private readonly Timer timer;
        private readonly Color dotColor = Color.FromArgb(0, 122, 204);
        private readonly Color textColor = Color.FromArgb(51, 51, 51);
        private int step;

        public WaitingControl()
        {
            // Double-buffered user painting avoids flicker on each 100 ms repaint, and
            // ResizeRedraw keeps the ring centred when the height changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Size = new Size(200, 40);
            this.BackColor = Color.White;
            this.timer = new Timer();
            this.timer.Interval = 100;
            this.timer.Tick += (sender, e) =>
            {
                // step cycles through 0..7, so one full turn takes 8 × 100 = 800 ms.
                this.step = (this.step + 1) % DotCount;
                this.Invalidate();
            };
        }

        /// <summary>
        /// Overridden so that new text repaints at once; Browsable exposes it in the designer.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the control stops the timer, so a hidden indicator causes no repaints.
            this.timer.Enabled = this.Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The ring's left edge sits 8 px in, so with RingSize 24 the centre is at x = 20, and
            // each dot lies 24/2 − 3 = 9 px from it.
            Point centre = new Point(8 + RingSize / 2, this.Height / 2);
            for (int i = 0; i < DotCount; i++)
            {
                double angle = 2 * Math.PI * i / DotCount;
                float x = centre.X + (float)(Math.Cos(angle) * (RingSize / 2 - 3));
                float y = centre.Y + (float)(Math.Sin(angle) * (RingSize / 2 - 3));
                // The dot at the current step is the darkest; the ones behind it fade out.
                int age = (this.step - i + DotCount) % DotCount;
                // 200 / 8 = 25 in integer division; with step 3, dot 3 gets alpha 255, dot 2 gets
                // 230, and dot 4, the oldest, gets 255 − 7 × 25 = 80.
                int alpha = 255 - age * (200 / DotCount);
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, this.dotColor)))
                {
                    g.FillEllipse(brush, x - 2.5f, y - 2.5f, 5, 5);
                }
            }
            // Text starts at 16 + 24 = 40 px; the width is floored at 0 so a narrow control never
            // gives a negative rectangle, and long text ends in an ellipsis.
            Rectangle textBounds = new Rectangle(16 + RingSize, 0, Math.Max(this.Width - 16 - RingSize, 0), this.Height);
            TextRenderer.DrawText(g, this.Text, this.Font, textBounds, this.textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created by this control, so it is released here.
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
