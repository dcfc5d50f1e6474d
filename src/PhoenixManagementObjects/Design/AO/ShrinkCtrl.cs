/*
 * Draws a thin strip with a line along its top edge and a 40-by-11 picture kept horizontally
 * centred; clicking the picture invokes the caller-assigned click callback, and setImage swaps the
 * picture.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class ShrinkCtrl : UserControl
    {
        public static Color lineColor = Color.FromArgb(104, 128, 151);
        /// <summary>
        /// Shared static pen, used by every instance's OnPaint.
        /// </summary>
        public static Pen linePen = new Pen(lineColor);
        public Action click;

        private System.ComponentModel.IContainer components;
        private PictureBox shrinkPictureBox;

        public ShrinkCtrl()
        {
            InitializeComponent();
        }

        private void ShrinkControl_SizeChanged(object sender, EventArgs e)
        {
            // Subtracts half the picture's 40-pixel width to centre it; at the designer width of
            // 495 this gives x = 227.
            shrinkPictureBox.Location = new Point(this.Width / 2 - 20, 0);
        }

        public void setImage(Image image)
        {
            shrinkPictureBox.Image = image;
        }

        private void ShrinkPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored when no callback is assigned.
            if (click != null)
            {
                click();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(linePen, 0, 0, this.Width, 0);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.shrinkPictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.shrinkPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // shrinkPictureBox
            // 
            this.shrinkPictureBox.Image = GarveRel.PhoenixManagementObjects.Design.Properties.Resources.SplitArrowDown;
            this.shrinkPictureBox.InitialImage = GarveRel.PhoenixManagementObjects.Design.Properties.Resources.SplitArrowDown;
            this.shrinkPictureBox.Location = new Point(217, 0);
            this.shrinkPictureBox.Name = "shrinkPictureBox";
            this.shrinkPictureBox.Size = new Size(40, 11);
            this.shrinkPictureBox.TabIndex = 0;
            this.shrinkPictureBox.TabStop = false;
            this.shrinkPictureBox.MouseClick += new MouseEventHandler(this.ShrinkPictureBox_MouseClick);
            // 
            // ShrinkCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(219, 225, 231);
            this.Controls.Add(this.shrinkPictureBox);
            this.Name = "ShrinkCtrl";
            this.Size = new Size(495, 11);
            this.SizeChanged += new EventHandler(this.ShrinkControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.shrinkPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
