/*
 * A small auto-sizing bubble that shows content controls beside a close icon and raises
 * CloseBubble when that icon is clicked. InitializeComponent builds a right-to-left flow panel
 * holding only the close label. SetContentControl then adds content to that panel. With
 * GrowAndShrink auto-sizing, the container then follows the panel's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// 移除、移动的泡泡控件
    /// </summary>
    public class BubbleControlContainer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close label is added to the flow panel first. With RightToLeft flow, it stays at the
        /// right edge and content added later flows to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelClose = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.labelClose);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(50, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(50, 12);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // labelClose
            // 
            this.labelClose.Image = Properties.Resources.pop_default;
            this.labelClose.Location = new System.Drawing.Point(38, 0);
            this.labelClose.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(12, 12);
            this.labelClose.TabIndex = 2;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // BubbleControlContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BubbleControlContainer";
            this.Size = new System.Drawing.Size(50, 12);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public BubbleControlContainer()
        {
            InitializeComponent();
        }

        #region public event

        /// <summary>
        /// Close事件
        /// </summary>
        public event EventHandler CloseBubble;
        #endregion

        #region public method
        /// <summary>
        /// 设置主容器Control
        /// </summary>
        /// <param name="contentControl">主容器Control</param>
        public void SetContentControl(Control contentControl)
        {
            // Layout is suspended while the content is added, then run once, so the auto-sized
            // container resizes a single time.
            flowLayoutPanel1.SuspendLayout();
            // Each call adds another control rather than replacing one. In the right-to-left flow,
            // each newer control lands further left of the ones before it.
            flowLayoutPanel1.Controls.Add(contentControl);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
        }
        #endregion

        private void labelClose_Click(object sender, EventArgs e)
        {
            // The sender passed on is the close label, not this container.
            if (this.CloseBubble != null)
            {
                // With no subscribers, a click on the icon does nothing, and the container never
                // removes or hides itself.
                this.CloseBubble(sender, e);
            }
        }
    }
}
