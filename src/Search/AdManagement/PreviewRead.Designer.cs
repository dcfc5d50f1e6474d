namespace GarveRel.Search.AdManagement
{
    partial class PreviewRead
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelBrowsing = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.sageGridViewParent = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.newParentLabel = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sageGridViewParent)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBrowsing
            // 
            this.panelBrowsing.AccessibleName = "panelBrowsing";
            this.panelBrowsing.AutoScroll = true;
            this.panelBrowsing.AutoSize = true;
            this.panelBrowsing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBrowsing.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBrowsing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowsing.Location = new System.Drawing.Point(0, 123);
            this.panelBrowsing.Margin = new System.Windows.Forms.Padding(0);
            this.panelBrowsing.MinimumSize = new System.Drawing.Size(730, 324);
            this.panelBrowsing.Name = "panelBrowsing";
            this.panelBrowsing.Size = new System.Drawing.Size(730, 324);
            this.panelBrowsing.TabIndex = 4;
            // 
            // panelTop
            // 
            this.panelTop.AccessibleName = "panelTop";
            this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.sageGridViewParent);
            this.panelTop.Controls.Add(this.newParentLabel);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Font = new System.Drawing.Font("Tahoma", 9F);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.MinimumSize = new System.Drawing.Size(730, 123);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(730, 123);
            this.panelTop.TabIndex = 5;
            // 
            // sageGridViewParent
            // 
            this.sageGridViewParent.AccessibleName = "sageGridViewParent";
            this.sageGridViewParent.AllowSelect = false;
            this.sageGridViewParent.AllowUserToAddRows = false;
            this.sageGridViewParent.AllowUserToDeleteRows = false;
            this.sageGridViewParent.AllowUserToOrderColumns = true;
            this.sageGridViewParent.AllowUserToResizeRows = false;
            this.sageGridViewParent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sageGridViewParent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sageGridViewParent.FirstSelectRowIndex = -1;
            this.sageGridViewParent.GridColor = System.Drawing.SystemColors.GrayText;
            this.sageGridViewParent.GroupRowFont = new System.Drawing.Font("Tahoma", 9F);
            this.sageGridViewParent.Location = new System.Drawing.Point(2, 22);
            this.sageGridViewParent.Margin = new System.Windows.Forms.Padding(0);
            this.sageGridViewParent.Name = "sageGridViewParent";
            this.sageGridViewParent.ReadOnly = true;
            this.sageGridViewParent.RowHeight = 22;
            this.sageGridViewParent.Size = new System.Drawing.Size(726, 85);
            this.sageGridViewParent.StyleName = "gridView";
            this.sageGridViewParent.TabIndex = 0;
            // 
            // newParentLabel
            // 
            this.newParentLabel.AccessibleName = "newParentLabel";
            this.newParentLabel.AutoSize = true;
            this.newParentLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.newParentLabel.ForeColor = System.Drawing.Color.Black;
            this.newParentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.newParentLabel.Location = new System.Drawing.Point(2, 4);
            this.newParentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.newParentLabel.Name = "newParentLabel";
            this.newParentLabel.Size = new System.Drawing.Size(46, 14);
            this.newParentLabel.TabIndex = 0;
            this.newParentLabel.Text = "新增的";
            this.newParentLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Campaign Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 256;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Ad Group Name";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 256;
            // 
            // PreviewRead
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelBrowsing);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(730, 447);
            this.Name = "PreviewRead";
            this.Size = new System.Drawing.Size(730, 447);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sageGridViewParent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelBrowsing;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private GarveRel.Search.Presentation.Controls.SageGridView sageGridViewParent;
        private System.Windows.Forms.Label newParentLabel;
    }
}
