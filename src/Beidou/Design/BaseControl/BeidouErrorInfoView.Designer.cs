namespace GarveRel.Beidou.Design.BaseControl
{
    partial class BeidouErrorInfoView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouErrorInfoView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.PBDisplay = new System.Windows.Forms.PictureBox();
            this.DGVErrorInfo = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.panelTop = new GarveRel.Search.Presentation.Controls.SageUserControl();
            this.LBErrorCaption = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Validation = new System.Windows.Forms.DataGridViewImageColumn();
            this.CStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.PBDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVErrorInfo)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBDisplay
            // 
            resources.ApplyResources(this.PBDisplay, "PBDisplay");
            this.PBDisplay.BackColor = System.Drawing.Color.Transparent;
            this.PBDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBDisplay.Name = "PBDisplay";
            this.PBDisplay.TabStop = false;
            this.PBDisplay.Click += new System.EventHandler(this.PBDisplay_Click);
            // 
            // DGVErrorInfo
            // 
            resources.ApplyResources(this.DGVErrorInfo, "DGVErrorInfo");
            this.DGVErrorInfo.AllowSelect = false;
            this.DGVErrorInfo.AllowUserToAddRows = false;
            this.DGVErrorInfo.AllowUserToDeleteRows = false;
            this.DGVErrorInfo.AllowUserToOrderColumns = true;
            this.DGVErrorInfo.AllowUserToResizeColumns = false;
            this.DGVErrorInfo.AllowUserToResizeRows = false;
            this.DGVErrorInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DGVErrorInfo.ColumnHeadersVisible = false;
            this.DGVErrorInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Validation,
            this.CStatus,
            this.CMessage});
            this.DGVErrorInfo.FirstSelectRowIndex = -1;
            this.DGVErrorInfo.MultiSelect = false;
            this.DGVErrorInfo.Name = "DGVErrorInfo";
            this.DGVErrorInfo.PreviousSelectedRow = null;
            this.DGVErrorInfo.ReadOnly = true;
            this.DGVErrorInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DGVErrorInfo.RowHeight = 22;
            this.DGVErrorInfo.StyleName = "ErrorGridView";
            this.DGVErrorInfo.SelectionChanged += new System.EventHandler(this.DGVErrorInfo_SelectionChanged);
            this.DGVErrorInfo.Click += new System.EventHandler(this.DGVErrorInfo_Click);
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Controls.Add(this.LBErrorCaption);
            this.panelTop.Controls.Add(this.PBDisplay);
            this.panelTop.Name = "panelTop";
            this.panelTop.StyleName = "ErrorTopPanelControl";
            // 
            // LBErrorCaption
            // 
            resources.ApplyResources(this.LBErrorCaption, "LBErrorCaption");
            this.LBErrorCaption.BackColor = System.Drawing.Color.Transparent;
            this.LBErrorCaption.Name = "LBErrorCaption";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // Validation
            // 
            this.Validation.FillWeight = 30F;
            resources.ApplyResources(this.Validation, "Validation");
            this.Validation.Name = "Validation";
            this.Validation.ReadOnly = true;
            // 
            // CStatus
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.NullValue = null;
            this.CStatus.DefaultCellStyle = dataGridViewCellStyle2;
            this.CStatus.FillWeight = 50F;
            resources.ApplyResources(this.CStatus, "CStatus");
            this.CStatus.Name = "CStatus";
            this.CStatus.ReadOnly = true;
            // 
            // CMessage
            // 
            this.CMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.CMessage, "CMessage");
            this.CMessage.Name = "CMessage";
            this.CMessage.ReadOnly = true;
            // 
            // BeidouErrorInfoView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DGVErrorInfo);
            this.Controls.Add(this.panelTop);
            this.Name = "BeidouErrorInfoView";
            this.StyleName = "ErrorControl";
            ((System.ComponentModel.ISupportInitialize)(this.PBDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVErrorInfo)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LBErrorCaption;
        private System.Windows.Forms.PictureBox PBDisplay;
        private GarveRel.Search.Presentation.Controls.SageGridView DGVErrorInfo;
        private GarveRel.Search.Presentation.Controls.SageUserControl panelTop;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn Validation;
        private System.Windows.Forms.DataGridViewTextBoxColumn CStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn CMessage;
    }
}
