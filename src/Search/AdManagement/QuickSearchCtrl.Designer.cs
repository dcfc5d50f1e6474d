namespace GarveRel.Search.AdManagement
{
    partial class QuickSearchCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSearchCtrl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.imgSearch = new System.Windows.Forms.PictureBox();
            this.txtInput = new GarveRel.Search.Presentation.Controls.EditorTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.imgSearch);
            this.panel1.Controls.Add(this.txtInput);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(160, 25);
            this.panel1.TabIndex = 0;
            // 
            // imgSearch
            // 
            this.imgSearch.Image = global::GarveRel.Search.AdManagement.Properties.Resources.Search_Default;
            this.imgSearch.Location = new System.Drawing.Point(137, 4);
            this.imgSearch.Name = "imgSearch";
            this.imgSearch.Size = new System.Drawing.Size(16, 16);
            this.imgSearch.TabIndex = 0;
            this.imgSearch.TabStop = false;
            // 
            // txtInput
            // 
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtInput.HintText = null;
            this.txtInput.HintTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtInput.Location = new System.Drawing.Point(5, 5);
            this.txtInput.Name = "txtInput";
            this.txtInput.NormalTextColor = System.Drawing.Color.Black;
            this.txtInput.Size = new System.Drawing.Size(147, 14);
            this.txtInput.TabIndex = 1;
            // 
            // QuickSearchCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "QuickSearchCtrl";
            this.Size = new System.Drawing.Size(160, 25);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private GarveRel.Search.Presentation.Controls.EditorTextBox txtInput;
        private System.Windows.Forms.PictureBox imgSearch;
    }
}
