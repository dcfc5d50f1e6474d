using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    public partial class FeedbackDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 控件

        private GarveRel.Search.Presentation.Controls.SageProgressBar progressBar;
        private System.Windows.Forms.Label lbProcess;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackDialog));
            this.progressBar = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.lbProcess = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            this.progressBar.Location = new System.Drawing.Point(20, 50);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(450, 25);
            this.progressBar.TabIndex = 0;
            this.progressBar.Maximum = 100;
            // 
            // lbProcess
            // 
            resources.ApplyResources(this.lbProcess, "lbProcess");
            this.lbProcess.Location = new System.Drawing.Point(20, 20);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new System.Drawing.Size(400, 20);
            this.lbProcess.TabIndex = 1;
            this.lbProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // FeedbackDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 92);
            this.Controls.Add(this.lbProcess);
            this.Controls.Add(this.progressBar);
            this.Name = "FeedbackDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Shown += this.Feedback_Activated;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
