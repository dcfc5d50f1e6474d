namespace GarveRel.Search.AdManagement
{
    partial class BeidouUploadDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouUploadDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panelValidation = new System.Windows.Forms.Panel();
            this.btnPublish = new GarveRel.Search.Presentation.Controls.SageButton();
            this.tcAds = new GarveRel.Search.Presentation.Controls.SageTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvChanges = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvValidationError = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validateProgress = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblCurrentInfo = new System.Windows.Forms.Label();
            this.panelPublish = new System.Windows.Forms.Panel();
            this.btnExportError = new GarveRel.Search.Presentation.Controls.SageButton();
            this.dgvPublish = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnOpenOtherAccount = new GarveRel.Search.Presentation.Controls.SageButton();
            this.publishProgress = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPublishExcludeWord = new System.Windows.Forms.Label();
            this.lblExcludeWord = new System.Windows.Forms.Label();
            this.lblPublishExcludeInterest = new System.Windows.Forms.Label();
            this.lblPublishInterest = new System.Windows.Forms.Label();
            this.labelExcludeInterest = new System.Windows.Forms.Label();
            this.labelInterest = new System.Windows.Forms.Label();
            this.lblPublishWordAd = new System.Windows.Forms.Label();
            this.lblPublishImageAd = new System.Windows.Forms.Label();
            this.lblPublishAdGroup = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPublishCampaign = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPublishQT = new System.Windows.Forms.Label();
            this.lblPublishSite = new System.Windows.Forms.Label();
            this.lblPublishTrade = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblPublishCT = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPublishExcludeSite = new System.Windows.Forms.Label();
            this.lblExcludePeople = new System.Windows.Forms.Label();
            this.lblExcludeIp = new System.Windows.Forms.Label();
            this.lblPublishExcludePeople = new System.Windows.Forms.Label();
            this.lblPublishExcludeIp = new System.Windows.Forms.Label();
            this.panelValidation.SuspendLayout();
            this.tcAds.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChanges)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidationError)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.panelPublish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublish)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // panelValidation
            // 
            this.panelValidation.AccessibleDescription = null;
            this.panelValidation.AccessibleName = null;
            resources.ApplyResources(this.panelValidation, "panelValidation");
            this.panelValidation.BackgroundImage = null;
            this.panelValidation.Controls.Add(this.btnPublish);
            this.panelValidation.Controls.Add(this.tcAds);
            this.panelValidation.Controls.Add(this.validateProgress);
            this.panelValidation.Controls.Add(this.btnCancel);
            this.panelValidation.Font = null;
            this.panelValidation.Name = "panelValidation";
            // 
            // btnPublish
            // 
            this.btnPublish.AccessibleDescription = null;
            this.btnPublish.AccessibleName = null;
            resources.ApplyResources(this.btnPublish, "btnPublish");
            this.btnPublish.BackgroundImage = null;
            this.btnPublish.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnPublish.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnPublish.MinimumSize = new System.Drawing.Size(95, 26);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnPublish.UseVisualStyleBackColor = true;
            this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
            // 
            // tcAds
            // 
            this.tcAds.AccessibleDescription = null;
            this.tcAds.AccessibleName = null;
            resources.ApplyResources(this.tcAds, "tcAds");
            this.tcAds.BackgroundImage = null;
            this.tcAds.Controls.Add(this.tabPage1);
            this.tcAds.Controls.Add(this.tabPage2);
            this.tcAds.Font = null;
            this.tcAds.Name = "tcAds";
            this.tcAds.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.dgvChanges);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            // 
            // dgvChanges
            // 
            this.dgvChanges.AccessibleDescription = null;
            this.dgvChanges.AccessibleName = null;
            this.dgvChanges.AllowUserToAddRows = false;
            this.dgvChanges.AllowUserToDeleteRows = false;
            this.dgvChanges.AllowUserToOrderColumns = true;
            this.dgvChanges.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvChanges, "dgvChanges");
            this.dgvChanges.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvChanges.BackgroundImage = null;
            this.dgvChanges.ColumnHeadersVisible = false;
            this.dgvChanges.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn2,
            this.dataGridViewTextBoxColumn8});
            this.dgvChanges.EnableHeadersVisualStyles = false;
            this.dgvChanges.FirstSelectRowIndex = -1;
            this.dgvChanges.Font = null;
            this.dgvChanges.MultiSelect = false;
            this.dgvChanges.Name = "dgvChanges";
            this.dgvChanges.OffSetWidth = true;
            this.dgvChanges.PreviousSelectedRow = null;
            this.dgvChanges.ReadOnly = true;
            this.dgvChanges.RowHeight = 22;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = null;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewImageColumn2.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.dgvValidationError);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            // 
            // dgvValidationError
            // 
            this.dgvValidationError.AccessibleDescription = null;
            this.dgvValidationError.AccessibleName = null;
            this.dgvValidationError.AllowUserToAddRows = false;
            this.dgvValidationError.AllowUserToDeleteRows = false;
            this.dgvValidationError.AllowUserToOrderColumns = true;
            this.dgvValidationError.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvValidationError, "dgvValidationError");
            this.dgvValidationError.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvValidationError.BackgroundImage = null;
            this.dgvValidationError.ColumnHeadersVisible = false;
            this.dgvValidationError.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn3,
            this.dataGridViewTextBoxColumn9});
            this.dgvValidationError.EnableHeadersVisualStyles = false;
            this.dgvValidationError.FirstSelectRowIndex = -1;
            this.dgvValidationError.Font = null;
            this.dgvValidationError.MultiSelect = false;
            this.dgvValidationError.Name = "dgvValidationError";
            this.dgvValidationError.OffSetWidth = true;
            this.dgvValidationError.PreviousSelectedRow = null;
            this.dgvValidationError.ReadOnly = true;
            this.dgvValidationError.RowHeight = 22;
            // 
            // dataGridViewImageColumn3
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewImageColumn3.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn3, "dataGridViewImageColumn3");
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // validateProgress
            // 
            this.validateProgress.AccessibleDescription = null;
            this.validateProgress.AccessibleName = null;
            resources.ApplyResources(this.validateProgress, "validateProgress");
            this.validateProgress.BackColor = System.Drawing.Color.Transparent;
            this.validateProgress.BackgroundImage = null;
            this.validateProgress.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            this.validateProgress.Font = null;
            this.validateProgress.Name = "validateProgress";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnCancel.MinimumSize = new System.Drawing.Size(77, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.AccessibleDescription = null;
            this.panelTitle.AccessibleName = null;
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.BackgroundImage = null;
            this.panelTitle.Controls.Add(this.lblCurrentInfo);
            this.panelTitle.Font = null;
            this.panelTitle.Name = "panelTitle";
            // 
            // lblCurrentInfo
            // 
            this.lblCurrentInfo.AccessibleDescription = null;
            this.lblCurrentInfo.AccessibleName = null;
            resources.ApplyResources(this.lblCurrentInfo, "lblCurrentInfo");
            this.lblCurrentInfo.Font = null;
            this.lblCurrentInfo.Name = "lblCurrentInfo";
            // 
            // panelPublish
            // 
            this.panelPublish.AccessibleDescription = null;
            this.panelPublish.AccessibleName = null;
            resources.ApplyResources(this.panelPublish, "panelPublish");
            this.panelPublish.BackgroundImage = null;
            this.panelPublish.Controls.Add(this.btnExportError);
            this.panelPublish.Controls.Add(this.dgvPublish);
            this.panelPublish.Controls.Add(this.btnClose);
            this.panelPublish.Controls.Add(this.btnOpenOtherAccount);
            this.panelPublish.Controls.Add(this.publishProgress);
            this.panelPublish.Controls.Add(this.groupBox1);
            this.panelPublish.Font = null;
            this.panelPublish.Name = "panelPublish";
            // 
            // btnExportError
            // 
            this.btnExportError.AccessibleDescription = null;
            this.btnExportError.AccessibleName = null;
            resources.ApplyResources(this.btnExportError, "btnExportError");
            this.btnExportError.BackgroundImage = null;
            this.btnExportError.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.MinimumSize = new System.Drawing.Size(95, 26);
            this.btnExportError.Name = "btnExportError";
            this.btnExportError.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.UseVisualStyleBackColor = true;
            this.btnExportError.Click += new System.EventHandler(this.btnExportError_Click);
            // 
            // dgvPublish
            // 
            this.dgvPublish.AccessibleDescription = null;
            this.dgvPublish.AccessibleName = null;
            this.dgvPublish.AllowUserToAddRows = false;
            this.dgvPublish.AllowUserToDeleteRows = false;
            this.dgvPublish.AllowUserToOrderColumns = true;
            this.dgvPublish.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvPublish, "dgvPublish");
            this.dgvPublish.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPublish.BackgroundImage = null;
            this.dgvPublish.ColumnHeadersVisible = false;
            this.dgvPublish.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn1,
            this.dataGridViewTextBoxColumn7});
            this.dgvPublish.EnableHeadersVisualStyles = false;
            this.dgvPublish.FirstSelectRowIndex = -1;
            this.dgvPublish.Font = null;
            this.dgvPublish.MultiSelect = false;
            this.dgvPublish.Name = "dgvPublish";
            this.dgvPublish.OffSetWidth = true;
            this.dgvPublish.PreviousSelectedRow = null;
            this.dgvPublish.ReadOnly = true;
            this.dgvPublish.RowHeight = 22;
            this.dgvPublish.VirtualMode = true;
            this.dgvPublish.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPublish_CellValueNeeded);
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewImageColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnClose.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnClose.MinimumSize = new System.Drawing.Size(77, 26);
            this.btnClose.Name = "btnClose";
            this.btnClose.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOpenOtherAccount
            // 
            this.btnOpenOtherAccount.AccessibleDescription = null;
            this.btnOpenOtherAccount.AccessibleName = null;
            resources.ApplyResources(this.btnOpenOtherAccount, "btnOpenOtherAccount");
            this.btnOpenOtherAccount.BackgroundImage = null;
            this.btnOpenOtherAccount.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnOpenOtherAccount.MinimumSize = new System.Drawing.Size(135, 26);
            this.btnOpenOtherAccount.Name = "btnOpenOtherAccount";
            this.btnOpenOtherAccount.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnOpenOtherAccount.UseVisualStyleBackColor = true;
            this.btnOpenOtherAccount.Click += new System.EventHandler(this.btnOpenOtherAccount_Click);
            // 
            // publishProgress
            // 
            this.publishProgress.AccessibleDescription = null;
            this.publishProgress.AccessibleName = null;
            resources.ApplyResources(this.publishProgress, "publishProgress");
            this.publishProgress.BackColor = System.Drawing.Color.Transparent;
            this.publishProgress.BackgroundImage = null;
            this.publishProgress.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            this.publishProgress.Font = null;
            this.publishProgress.Name = "publishProgress";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.lblPublishExcludeIp);
            this.groupBox1.Controls.Add(this.lblPublishExcludePeople);
            this.groupBox1.Controls.Add(this.lblExcludeIp);
            this.groupBox1.Controls.Add(this.lblExcludePeople);
            this.groupBox1.Controls.Add(this.lblPublishExcludeSite);
            this.groupBox1.Controls.Add(this.lblPublishExcludeWord);
            this.groupBox1.Controls.Add(this.lblExcludeWord);
            this.groupBox1.Controls.Add(this.lblPublishExcludeInterest);
            this.groupBox1.Controls.Add(this.lblPublishInterest);
            this.groupBox1.Controls.Add(this.labelExcludeInterest);
            this.groupBox1.Controls.Add(this.labelInterest);
            this.groupBox1.Controls.Add(this.lblPublishWordAd);
            this.groupBox1.Controls.Add(this.lblPublishImageAd);
            this.groupBox1.Controls.Add(this.lblPublishAdGroup);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblPublishCampaign);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblPublishQT);
            this.groupBox1.Controls.Add(this.lblPublishSite);
            this.groupBox1.Controls.Add(this.lblPublishTrade);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblPublishExcludeWord
            // 
            this.lblPublishExcludeWord.AccessibleDescription = null;
            this.lblPublishExcludeWord.AccessibleName = null;
            resources.ApplyResources(this.lblPublishExcludeWord, "lblPublishExcludeWord");
            this.lblPublishExcludeWord.Font = null;
            this.lblPublishExcludeWord.Name = "lblPublishExcludeWord";
            // 
            // lblExcludeWord
            // 
            this.lblExcludeWord.AccessibleDescription = null;
            this.lblExcludeWord.AccessibleName = null;
            resources.ApplyResources(this.lblExcludeWord, "lblExcludeWord");
            this.lblExcludeWord.Font = null;
            this.lblExcludeWord.Name = "lblExcludeWord";
            // 
            // lblPublishExcludeInterest
            // 
            this.lblPublishExcludeInterest.AccessibleDescription = null;
            this.lblPublishExcludeInterest.AccessibleName = null;
            resources.ApplyResources(this.lblPublishExcludeInterest, "lblPublishExcludeInterest");
            this.lblPublishExcludeInterest.Font = null;
            this.lblPublishExcludeInterest.Name = "lblPublishExcludeInterest";
            // 
            // lblPublishInterest
            // 
            this.lblPublishInterest.AccessibleDescription = null;
            this.lblPublishInterest.AccessibleName = null;
            resources.ApplyResources(this.lblPublishInterest, "lblPublishInterest");
            this.lblPublishInterest.Font = null;
            this.lblPublishInterest.Name = "lblPublishInterest";
            // 
            // labelExcludeInterest
            // 
            this.labelExcludeInterest.AccessibleDescription = null;
            this.labelExcludeInterest.AccessibleName = null;
            resources.ApplyResources(this.labelExcludeInterest, "labelExcludeInterest");
            this.labelExcludeInterest.Font = null;
            this.labelExcludeInterest.Name = "labelExcludeInterest";
            // 
            // labelInterest
            // 
            this.labelInterest.AccessibleDescription = null;
            this.labelInterest.AccessibleName = null;
            resources.ApplyResources(this.labelInterest, "labelInterest");
            this.labelInterest.Font = null;
            this.labelInterest.Name = "labelInterest";
            // 
            // lblPublishWordAd
            // 
            this.lblPublishWordAd.AccessibleDescription = null;
            this.lblPublishWordAd.AccessibleName = null;
            resources.ApplyResources(this.lblPublishWordAd, "lblPublishWordAd");
            this.lblPublishWordAd.Font = null;
            this.lblPublishWordAd.Name = "lblPublishWordAd";
            // 
            // lblPublishImageAd
            // 
            this.lblPublishImageAd.AccessibleDescription = null;
            this.lblPublishImageAd.AccessibleName = null;
            resources.ApplyResources(this.lblPublishImageAd, "lblPublishImageAd");
            this.lblPublishImageAd.Font = null;
            this.lblPublishImageAd.Name = "lblPublishImageAd";
            // 
            // lblPublishAdGroup
            // 
            this.lblPublishAdGroup.AccessibleDescription = null;
            this.lblPublishAdGroup.AccessibleName = null;
            resources.ApplyResources(this.lblPublishAdGroup, "lblPublishAdGroup");
            this.lblPublishAdGroup.Font = null;
            this.lblPublishAdGroup.Name = "lblPublishAdGroup";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // lblPublishCampaign
            // 
            this.lblPublishCampaign.AccessibleDescription = null;
            this.lblPublishCampaign.AccessibleName = null;
            resources.ApplyResources(this.lblPublishCampaign, "lblPublishCampaign");
            this.lblPublishCampaign.Font = null;
            this.lblPublishCampaign.Name = "lblPublishCampaign";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // lblPublishQT
            // 
            this.lblPublishQT.AccessibleDescription = null;
            this.lblPublishQT.AccessibleName = null;
            resources.ApplyResources(this.lblPublishQT, "lblPublishQT");
            this.lblPublishQT.Font = null;
            this.lblPublishQT.Name = "lblPublishQT";
            // 
            // lblPublishSite
            // 
            this.lblPublishSite.AccessibleDescription = null;
            this.lblPublishSite.AccessibleName = null;
            resources.ApplyResources(this.lblPublishSite, "lblPublishSite");
            this.lblPublishSite.Font = null;
            this.lblPublishSite.Name = "lblPublishSite";
            // 
            // lblPublishTrade
            // 
            this.lblPublishTrade.AccessibleDescription = null;
            this.lblPublishTrade.AccessibleName = null;
            resources.ApplyResources(this.lblPublishTrade, "lblPublishTrade");
            this.lblPublishTrade.Font = null;
            this.lblPublishTrade.Name = "lblPublishTrade";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // lblPublishCT
            // 
            this.lblPublishCT.AccessibleDescription = null;
            this.lblPublishCT.AccessibleName = null;
            resources.ApplyResources(this.lblPublishCT, "lblPublishCT");
            this.lblPublishCT.Font = null;
            this.lblPublishCT.Name = "lblPublishCT";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn2.FillWeight = 97.1831F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn3.FillWeight = 105.6338F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn4.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // colErrorMsg
            // 
            this.colErrorMsg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colErrorMsg, "colErrorMsg");
            this.colErrorMsg.Name = "colErrorMsg";
            this.colErrorMsg.ReadOnly = true;
            // 
            // lblPublishExcludeSite
            // 
            this.lblPublishExcludeSite.AccessibleDescription = null;
            this.lblPublishExcludeSite.AccessibleName = null;
            resources.ApplyResources(this.lblPublishExcludeSite, "lblPublishExcludeSite");
            this.lblPublishExcludeSite.Font = null;
            this.lblPublishExcludeSite.Name = "lblPublishExcludeSite";
            // 
            // lblExcludePeople
            // 
            this.lblExcludePeople.AccessibleDescription = null;
            this.lblExcludePeople.AccessibleName = null;
            resources.ApplyResources(this.lblExcludePeople, "lblExcludePeople");
            this.lblExcludePeople.Font = null;
            this.lblExcludePeople.Name = "lblExcludePeople";
            // 
            // lblExcludeIp
            // 
            this.lblExcludeIp.AccessibleDescription = null;
            this.lblExcludeIp.AccessibleName = null;
            resources.ApplyResources(this.lblExcludeIp, "lblExcludeIp");
            this.lblExcludeIp.Font = null;
            this.lblExcludeIp.Name = "lblExcludeIp";
            // 
            // lblPublishExcludePeople
            // 
            this.lblPublishExcludePeople.AccessibleDescription = null;
            this.lblPublishExcludePeople.AccessibleName = null;
            resources.ApplyResources(this.lblPublishExcludePeople, "lblPublishExcludePeople");
            this.lblPublishExcludePeople.Font = null;
            this.lblPublishExcludePeople.Name = "lblPublishExcludePeople";
            // 
            // lblPublishExcludeIp
            // 
            this.lblPublishExcludeIp.AccessibleDescription = null;
            this.lblPublishExcludeIp.AccessibleName = null;
            resources.ApplyResources(this.lblPublishExcludeIp, "lblPublishExcludeIp");
            this.lblPublishExcludeIp.Font = null;
            this.lblPublishExcludeIp.Name = "lblPublishExcludeIp";
            this.lblPublishExcludeIp.Click += new System.EventHandler(this.label12_Click);
            // 
            // BeidouUploadDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panelPublish);
            this.Controls.Add(this.panelValidation);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouUploadDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.BeidouUploadDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadDialog_FormClosing);
            this.panelValidation.ResumeLayout(false);
            this.tcAds.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChanges)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidationError)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelPublish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPublish)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErrorMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.Panel panelValidation;
        private GarveRel.Search.Presentation.Controls.SageButton btnPublish;
        private GarveRel.Search.Presentation.Controls.SageTabControl tcAds;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private GarveRel.Search.Presentation.Controls.SageProgressBar validateProgress;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblCurrentInfo;
        private System.Windows.Forms.Panel panelPublish;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPublishQT;
        private System.Windows.Forms.Label lblPublishWordAd;
        private System.Windows.Forms.Label lblPublishImageAd;
        private GarveRel.Search.Presentation.Controls.SageProgressBar publishProgress;
        private GarveRel.Search.Presentation.Controls.SageButton btnClose;
        private GarveRel.Search.Presentation.Controls.SageButton btnOpenOtherAccount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblPublishAdGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPublishCampaign;
        private System.Windows.Forms.Label label6;
        private GarveRel.Search.Presentation.Controls.SageGridView dgvPublish;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private GarveRel.Search.Presentation.Controls.SageGridView dgvChanges;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private GarveRel.Search.Presentation.Controls.SageGridView dgvValidationError;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private GarveRel.Search.Presentation.Controls.SageButton btnExportError;
        private System.Windows.Forms.Label lblPublishCT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPublishSite;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblPublishTrade;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelExcludeInterest;
        private System.Windows.Forms.Label labelInterest;
        private System.Windows.Forms.Label lblPublishExcludeInterest;
        private System.Windows.Forms.Label lblPublishInterest;
        private System.Windows.Forms.Label lblPublishExcludeWord;
        private System.Windows.Forms.Label lblExcludeWord;
        private System.Windows.Forms.Label lblPublishExcludeSite;
        private System.Windows.Forms.Label lblExcludeIp;
        private System.Windows.Forms.Label lblExcludePeople;
        private System.Windows.Forms.Label lblPublishExcludeIp;
        private System.Windows.Forms.Label lblPublishExcludePeople;
    }
}
