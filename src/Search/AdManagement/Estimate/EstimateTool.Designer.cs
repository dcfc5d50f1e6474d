namespace GarveRel.Search.AdManagement.Estimate
{
    partial class EstimateTool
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EstimateTool));
            this.btnEstimate = new GarveRel.Search.Presentation.Controls.SageButton();
            this.labMaxBidPrice = new System.Windows.Forms.Label();
            this.labRegionTargetsTitle = new System.Windows.Forms.Label();
            this.RegionTargetsEdit = new System.Windows.Forms.LinkLabel();
            this.numericUpDownBidPrice = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbKeywords = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.btnAddKeyword = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnExportResult = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnClose = new GarveRel.Search.Presentation.Controls.SageButton();
            this.label2 = new System.Windows.Forms.Label();
            this.labHelperMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labInputLine = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBidPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEstimate
            // 
            resources.ApplyResources(this.btnEstimate, "btnEstimate");
            this.btnEstimate.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEstimate.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnEstimate.Name = "btnEstimate";
            this.btnEstimate.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEstimate.UseVisualStyleBackColor = true;
            this.btnEstimate.Click += new System.EventHandler(this.btnEstimate_Click);
            // 
            // labMaxBidPrice
            // 
            resources.ApplyResources(this.labMaxBidPrice, "labMaxBidPrice");
            this.labMaxBidPrice.Name = "labMaxBidPrice";
            // 
            // labRegionTargetsTitle
            // 
            resources.ApplyResources(this.labRegionTargetsTitle, "labRegionTargetsTitle");
            this.labRegionTargetsTitle.Name = "labRegionTargetsTitle";
            // 
            // RegionTargetsEdit
            // 
            resources.ApplyResources(this.RegionTargetsEdit, "RegionTargetsEdit");
            this.RegionTargetsEdit.Name = "RegionTargetsEdit";
            this.RegionTargetsEdit.TabStop = true;
            this.RegionTargetsEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ddlRegionTargetsEdit_LinkClicked);
            // 
            // numericUpDownBidPrice
            // 
            this.numericUpDownBidPrice.DecimalPlaces = 2;
            this.numericUpDownBidPrice.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownBidPrice, "numericUpDownBidPrice");
            this.numericUpDownBidPrice.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            131072});
            this.numericUpDownBidPrice.Name = "numericUpDownBidPrice";
            this.numericUpDownBidPrice.ValueChanged += new System.EventHandler(this.numericUpDownBidPrice_ValueChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbKeywords
            // 
            resources.ApplyResources(this.tbKeywords, "tbKeywords");
            this.tbKeywords.Name = "tbKeywords";
            this.tbKeywords.TextChanged += new System.EventHandler(this.customTextBox_TextChanged);
            // 
            // btnAddKeyword
            // 
            resources.ApplyResources(this.btnAddKeyword, "btnAddKeyword");
            this.btnAddKeyword.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddKeyword.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnAddKeyword.Name = "btnAddKeyword";
            this.btnAddKeyword.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddKeyword.UseVisualStyleBackColor = true;
            this.btnAddKeyword.Click += new System.EventHandler(this.btnAddKeyword_Click);
            // 
            // btnExportResult
            // 
            resources.ApplyResources(this.btnExportResult, "btnExportResult");
            this.btnExportResult.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportResult.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnExportResult.Name = "btnExportResult";
            this.btnExportResult.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportResult.UseVisualStyleBackColor = true;
            this.btnExportResult.Click += new System.EventHandler(this.btnExportResult_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(232)))), ((int)(((byte)(237)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labHelperMessage
            // 
            this.labHelperMessage.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labHelperMessage, "labHelperMessage");
            this.labHelperMessage.Name = "labHelperMessage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            // 
            // labInputLine
            // 
            resources.ApplyResources(this.labInputLine, "labInputLine");
            this.labInputLine.Name = "labInputLine";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // EstimateTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labInputLine);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labHelperMessage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labRegionTargetsTitle);
            this.Controls.Add(this.RegionTargetsEdit);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExportResult);
            this.Controls.Add(this.btnAddKeyword);
            this.Controls.Add(this.btnEstimate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.numericUpDownBidPrice);
            this.Controls.Add(this.tbKeywords);
            this.Controls.Add(this.labMaxBidPrice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "EstimateTool";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBidPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarveRel.Search.Presentation.Controls.SageButton btnEstimate;
        private System.Windows.Forms.Label labMaxBidPrice;
        private System.Windows.Forms.Label labRegionTargetsTitle;
        private System.Windows.Forms.LinkLabel RegionTargetsEdit;
        private System.Windows.Forms.NumericUpDown numericUpDownBidPrice;
        private System.Windows.Forms.Panel panel1;
        private GarveRel.Search.Presentation.Controls.CustomTextBox tbKeywords;
        private GarveRel.Search.Presentation.Controls.SageButton btnAddKeyword;
        private GarveRel.Search.Presentation.Controls.SageButton btnExportResult;
        private GarveRel.Search.Presentation.Controls.SageButton btnClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labHelperMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labInputLine;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
    }
}
