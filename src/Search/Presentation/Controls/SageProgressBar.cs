using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Flat progress bar: a light track with a border, filled from the left in BarColor in
    /// proportion to Value between Minimum and Maximum.
    /// </summary>
    public class SageProgressBar : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private Color barColor = Color.FromArgb(0, 211, 40);
        private readonly Color trackColor = Color.FromArgb(240, 240, 240);
        private readonly Color borderColor = Color.FromArgb(180, 180, 180);

        public SageProgressBar()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.Size = new Size(100, 12);
        }

        [DefaultValue(0)]
        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                if (this.maximum < value) this.maximum = value;
                if (this.value < value) this.value = value;
                this.Invalidate();
            }
        }

        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                if (this.minimum > value) this.minimum = value;
                if (this.value > value) this.value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Current position; kept between Minimum and Maximum.
        /// </summary>
        [DefaultValue(0)]
        public int Value
        {
            get { return this.value; }
            set
            {
                if (value < this.minimum || value > this.maximum)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (this.value != value)
                {
                    this.value = value;
                    this.Invalidate();
                }
            }
        }

        public Color BarColor
        {
            get { return this.barColor; }
            set
            {
                this.barColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bounds = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            using (Brush track = new SolidBrush(this.trackColor))
            {
                e.Graphics.FillRectangle(track, bounds);
            }
            int range = this.maximum - this.minimum;
            if (range > 0 && this.value > this.minimum)
            {
                int width = (int)((long)(bounds.Width - 1) * (this.value - this.minimum) / range);
                if (width > 0)
                {
                    Rectangle bar = new Rectangle(bounds.X + 1, bounds.Y + 1, width, bounds.Height - 1);
                    using (Brush brush = new LinearGradientBrush(bar, ControlPaint.Light(this.barColor), this.barColor, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                }
            }
            using (Pen pen = new Pen(this.borderColor))
            {
                e.Graphics.DrawRectangle(pen, bounds);
            }
        }
    }
}
