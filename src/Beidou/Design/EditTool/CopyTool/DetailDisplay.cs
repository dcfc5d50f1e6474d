/*
 * Displays one creative's title, two description lines and display URL in fixed labels that
 * ShowDetail fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public class DetailDisplay : UserControl
    {
        private IContainer components;
        private Label lblTitleValue;
        private Label lblDesc1Value;
        private Label lblDesc2Value;
        private Label lblShowUrlValue;
        private Label lblLinkUrlValue;

        public DetailDisplay()
        {
            InitializeComponent();
        }
        private void DetailDisplay_Load(object sender, EventArgs e)
        {

        }
        public void ShowDetail(BeidouCreative wordAd)
        {
            // A null creative returns early, so the labels keep whatever text they showed before,
            // including the designer placeholder text on first use.
            if (wordAd == null)
            {
                return;
            }
            lblTitleValue.Text = wordAd.Title;
            lblDesc1Value.Text = wordAd.Description1;
            lblDesc2Value.Text = wordAd.Description2;
            lblShowUrlValue.Text = wordAd.ShowUrl;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The value labels use AutoEllipsis at fixed widths, so long titles or URLs are cut short
        /// with an ellipsis instead of widening the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitleValue = new System.Windows.Forms.Label();
            this.lblDesc1Value = new System.Windows.Forms.Label();
            this.lblDesc2Value = new System.Windows.Forms.Label();
            this.lblShowUrlValue = new System.Windows.Forms.Label();
            this.lblLinkUrlValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitleValue
            // 
            this.lblTitleValue.AutoEllipsis = true;
            this.lblTitleValue.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitleValue.ForeColor = System.Drawing.Color.Blue;
            this.lblTitleValue.Location = new System.Drawing.Point(13, 9);
            this.lblTitleValue.Name = "lblTitleValue";
            this.lblTitleValue.Size = new System.Drawing.Size(263, 15);
            this.lblTitleValue.TabIndex = 0;
            this.lblTitleValue.Text = "lblTitleValuelblTitleValuelblTitleValue";
            // 
            // lblDesc1Value
            // 
            this.lblDesc1Value.AutoEllipsis = true;
            this.lblDesc1Value.Location = new System.Drawing.Point(14, 28);
            this.lblDesc1Value.Name = "lblDesc1Value";
            this.lblDesc1Value.Size = new System.Drawing.Size(262, 15);
            this.lblDesc1Value.TabIndex = 0;
            this.lblDesc1Value.Text = "lblDesc1Value";
            // 
            // lblDesc2Value
            // 
            this.lblDesc2Value.AutoEllipsis = true;
            this.lblDesc2Value.Location = new System.Drawing.Point(14, 45);
            this.lblDesc2Value.Name = "lblDesc2Value";
            this.lblDesc2Value.Size = new System.Drawing.Size(262, 15);
            this.lblDesc2Value.TabIndex = 0;
            this.lblDesc2Value.Text = "lblDesc2Value";
            // 
            // lblShowUrlValue
            // 
            this.lblShowUrlValue.AutoEllipsis = true;
            this.lblShowUrlValue.ForeColor = System.Drawing.Color.Green;
            this.lblShowUrlValue.Location = new System.Drawing.Point(13, 62);
            this.lblShowUrlValue.Name = "lblShowUrlValue";
            this.lblShowUrlValue.Size = new System.Drawing.Size(263, 15);
            this.lblShowUrlValue.TabIndex = 0;
            this.lblShowUrlValue.Text = "lblShowUrlValue";
            // 
            // lblLinkUrlValue
            // 
            this.lblLinkUrlValue.AutoSize = true;
            this.lblLinkUrlValue.Location = new System.Drawing.Point(7, 76);
            this.lblLinkUrlValue.Name = "lblLinkUrlValue";
            this.lblLinkUrlValue.Size = new System.Drawing.Size(0, 12);
            this.lblLinkUrlValue.TabIndex = 2;
            // 
            // DetailDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLinkUrlValue);
            this.Controls.Add(this.lblShowUrlValue);
            this.Controls.Add(this.lblDesc2Value);
            this.Controls.Add(this.lblDesc1Value);
            this.Controls.Add(this.lblTitleValue);
            this.Name = "DetailDisplay";
            this.Size = new System.Drawing.Size(290, 103);
            this.Load += new System.EventHandler(this.DetailDisplay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
