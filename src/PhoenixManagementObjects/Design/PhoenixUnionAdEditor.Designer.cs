namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class PhoenixUnionAdEditor
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoenixUnionAdEditor));
            this.LBLinkUrl = new System.Windows.Forms.Label();
            this.lblShowUrlCount = new System.Windows.Forms.Label();
            this.lblDesc2Count = new System.Windows.Forms.Label();
            this.lblDesc1Count = new System.Windows.Forms.Label();
            this.lblTitleCount = new System.Windows.Forms.Label();
            this.LBStatus = new System.Windows.Forms.Label();
            this.LBTitle = new System.Windows.Forms.Label();
            this.LBDesc1 = new System.Windows.Forms.Label();
            this.LBDesc2 = new System.Windows.Forms.Label();
            this.LBShowUrl = new System.Windows.Forms.Label();
            this.lblLinkUrlCount = new System.Windows.Forms.Label();
            this.LBAction = new System.Windows.Forms.Label();
            this.cbPaused = new System.Windows.Forms.ComboBox();
            this.btInsKeyTitle = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btInsKeyDes1 = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btInsKeyDes2 = new GarveRel.Search.Presentation.Controls.SageButton();
            this.lblCreativeStatusValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOnline = new GarveRel.Search.Presentation.Controls.SageButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.normalAdPreview = new NormalAdPreview();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMUrl = new System.Windows.Forms.TableLayoutPanel();
            this.txtMLinkUrl = new PhoenixTextInputEditor();
            this.lblMLinkUrlCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btMLinkUrlOnline = new GarveRel.Search.Presentation.Controls.SageButton();
            this.txtMShowUrl = new PhoenixTextInputEditor();
            this.btMShowUrlOnline = new GarveRel.Search.Presentation.Controls.SageButton();
            this.lblMShowUrlCount = new System.Windows.Forms.Label();
            this.LBMShowUrl = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtTitle = new PhoenixBaiduTextInputEditor();
            this.txtDescription2 = new PhoenixBaiduTextInputEditor();
            this.txtDescription1 = new PhoenixBaiduTextInputEditor();
            this.tableLayoutPanelPCUrl = new System.Windows.Forms.TableLayoutPanel();
            this.txtShowUrl = new PhoenixTextInputEditor();
            this.txtLinkUrl = new PhoenixTextInputEditor();
            this.btShowUrlOnline = new GarveRel.Search.Presentation.Controls.SageButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolTipStatus = new System.Windows.Forms.ToolTip(this.components);
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelMUrl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelPCUrl.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBLinkUrl
            // 
            resources.ApplyResources(this.LBLinkUrl, "LBLinkUrl");
            this.LBLinkUrl.AutoEllipsis = true;
            this.LBLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBLinkUrl.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBLinkUrl.Name = "LBLinkUrl";
            // 
            // lblShowUrlCount
            // 
            resources.ApplyResources(this.lblShowUrlCount, "lblShowUrlCount");
            this.lblShowUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblShowUrlCount.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblShowUrlCount.Name = "lblShowUrlCount";
            this.lblShowUrlCount.Tag = "";
            // 
            // lblDesc2Count
            // 
            resources.ApplyResources(this.lblDesc2Count, "lblDesc2Count");
            this.lblDesc2Count.ForeColor = System.Drawing.Color.DimGray;
            this.lblDesc2Count.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblDesc2Count.Name = "lblDesc2Count";
            // 
            // lblDesc1Count
            // 
            resources.ApplyResources(this.lblDesc1Count, "lblDesc1Count");
            this.lblDesc1Count.ForeColor = System.Drawing.Color.DimGray;
            this.lblDesc1Count.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblDesc1Count.Name = "lblDesc1Count";
            // 
            // lblTitleCount
            // 
            resources.ApplyResources(this.lblTitleCount, "lblTitleCount");
            this.lblTitleCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitleCount.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblTitleCount.Name = "lblTitleCount";
            // 
            // LBStatus
            // 
            resources.ApplyResources(this.LBStatus, "LBStatus");
            this.LBStatus.AutoEllipsis = true;
            this.LBStatus.BackColor = System.Drawing.Color.Transparent;
            this.LBStatus.ForeColor = System.Drawing.Color.DimGray;
            this.LBStatus.Name = "LBStatus";
            // 
            // LBTitle
            // 
            resources.ApplyResources(this.LBTitle, "LBTitle");
            this.LBTitle.ForeColor = System.Drawing.Color.DimGray;
            this.LBTitle.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBTitle.Name = "LBTitle";
            // 
            // LBDesc1
            // 
            resources.ApplyResources(this.LBDesc1, "LBDesc1");
            this.LBDesc1.ForeColor = System.Drawing.Color.DimGray;
            this.LBDesc1.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBDesc1.Name = "LBDesc1";
            // 
            // LBDesc2
            // 
            resources.ApplyResources(this.LBDesc2, "LBDesc2");
            this.LBDesc2.ForeColor = System.Drawing.Color.DimGray;
            this.LBDesc2.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBDesc2.Name = "LBDesc2";
            // 
            // LBShowUrl
            // 
            resources.ApplyResources(this.LBShowUrl, "LBShowUrl");
            this.LBShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBShowUrl.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBShowUrl.Name = "LBShowUrl";
            // 
            // lblLinkUrlCount
            // 
            resources.ApplyResources(this.lblLinkUrlCount, "lblLinkUrlCount");
            this.lblLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblLinkUrlCount.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblLinkUrlCount.Name = "lblLinkUrlCount";
            // 
            // LBAction
            // 
            resources.ApplyResources(this.LBAction, "LBAction");
            this.LBAction.AutoEllipsis = true;
            this.LBAction.ForeColor = System.Drawing.Color.DimGray;
            this.LBAction.Name = "LBAction";
            // 
            // cbPaused
            // 
            resources.ApplyResources(this.cbPaused, "cbPaused");
            this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            // 
            // btInsKeyTitle
            // 
            resources.ApplyResources(this.btInsKeyTitle, "btInsKeyTitle");
            this.btInsKeyTitle.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btInsKeyTitle.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btInsKeyTitle.Name = "btInsKeyTitle";
            this.btInsKeyTitle.TabStop = false;
            this.btInsKeyTitle.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btInsKeyTitle.UseVisualStyleBackColor = true;
            this.btInsKeyTitle.Click += new System.EventHandler(this.llbInsKeyTitle_Click);
            // 
            // btInsKeyDes1
            // 
            resources.ApplyResources(this.btInsKeyDes1, "btInsKeyDes1");
            this.btInsKeyDes1.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btInsKeyDes1.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btInsKeyDes1.Name = "btInsKeyDes1";
            this.btInsKeyDes1.TabStop = false;
            this.btInsKeyDes1.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btInsKeyDes1.UseVisualStyleBackColor = true;
            this.btInsKeyDes1.Click += new System.EventHandler(this.llbInsKeyDes1_Click);
            // 
            // btInsKeyDes2
            // 
            resources.ApplyResources(this.btInsKeyDes2, "btInsKeyDes2");
            this.btInsKeyDes2.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btInsKeyDes2.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btInsKeyDes2.Name = "btInsKeyDes2";
            this.btInsKeyDes2.TabStop = false;
            this.btInsKeyDes2.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btInsKeyDes2.UseVisualStyleBackColor = true;
            this.btInsKeyDes2.Click += new System.EventHandler(this.llbInsKeyDes2_Click);
            // 
            // lblCreativeStatusValue
            // 
            resources.ApplyResources(this.lblCreativeStatusValue, "lblCreativeStatusValue");
            this.lblCreativeStatusValue.AutoEllipsis = true;
            this.lblCreativeStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCreativeStatusValue.Name = "lblCreativeStatusValue";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Name = "panel1";
            // 
            // btOnline
            // 
            resources.ApplyResources(this.btOnline, "btOnline");
            this.btOnline.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btOnline.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btOnline.Name = "btOnline";
            this.btOnline.TabStop = false;
            this.btOnline.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btOnline.UseVisualStyleBackColor = true;
            this.btOnline.Click += new System.EventHandler(this.btOnline_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.normalAdPreview);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // normalAdPreview
            // 
            resources.ApplyResources(this.normalAdPreview, "normalAdPreview");
            this.normalAdPreview.Name = "normalAdPreview";
            this.normalAdPreview.NormalAdPreviewTool = null;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.tableLayoutPanel2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Name = "panel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelMUrl, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelPCUrl, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanelMUrl
            // 
            resources.ApplyResources(this.tableLayoutPanelMUrl, "tableLayoutPanelMUrl");
            this.tableLayoutPanelMUrl.Controls.Add(this.txtMLinkUrl, 1, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.lblMLinkUrlCount, 3, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.btMLinkUrlOnline, 2, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.txtMShowUrl, 5, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.btMShowUrlOnline, 6, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.lblMShowUrlCount, 7, 0);
            this.tableLayoutPanelMUrl.Controls.Add(this.LBMShowUrl, 4, 0);
            this.tableLayoutPanelMUrl.Name = "tableLayoutPanelMUrl";
            // 
            // txtMLinkUrl
            // 
            resources.ApplyResources(this.txtMLinkUrl, "txtMLinkUrl");
            this.txtMLinkUrl.AllowNullValue = false;
            this.txtMLinkUrl.DefaultMultiDisplayText = null;
            this.txtMLinkUrl.DefaultSingleDisplayText = null;
            this.txtMLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtMLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtMLinkUrl.GetSignDefaultValueFunc = null;
            this.txtMLinkUrl.IsTypeError = false;
            this.txtMLinkUrl.MaxByteLength = 0;
            this.txtMLinkUrl.MaxDouble = null;
            this.txtMLinkUrl.MinDouble = null;
            this.txtMLinkUrl.Name = "txtMLinkUrl";
            this.txtMLinkUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtMLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMLinkUrl.Leave += new System.EventHandler(this.txtMLinkUrl_Leave);
            // 
            // lblMLinkUrlCount
            // 
            resources.ApplyResources(this.lblMLinkUrlCount, "lblMLinkUrlCount");
            this.lblMLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblMLinkUrlCount.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblMLinkUrlCount.Name = "lblMLinkUrlCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoEllipsis = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.MinimumSize = new System.Drawing.Size(100, 24);
            this.label1.Name = "label1";
            // 
            // btMLinkUrlOnline
            // 
            resources.ApplyResources(this.btMLinkUrlOnline, "btMLinkUrlOnline");
            this.btMLinkUrlOnline.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btMLinkUrlOnline.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btMLinkUrlOnline.Name = "btMLinkUrlOnline";
            this.btMLinkUrlOnline.TabStop = false;
            this.btMLinkUrlOnline.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btMLinkUrlOnline.UseVisualStyleBackColor = true;
            this.btMLinkUrlOnline.Click += new System.EventHandler(this.btMLinkUrlOnline_Click);
            // 
            // txtMShowUrl
            // 
            resources.ApplyResources(this.txtMShowUrl, "txtMShowUrl");
            this.txtMShowUrl.AllowNullValue = false;
            this.txtMShowUrl.DefaultMultiDisplayText = null;
            this.txtMShowUrl.DefaultSingleDisplayText = null;
            this.txtMShowUrl.GetMultiDefaultValueFunc = null;
            this.txtMShowUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtMShowUrl.GetSignDefaultValueFunc = null;
            this.txtMShowUrl.IsTypeError = false;
            this.txtMShowUrl.MaxByteLength = 0;
            this.txtMShowUrl.MaxDouble = null;
            this.txtMShowUrl.MinDouble = null;
            this.txtMShowUrl.Name = "txtMShowUrl";
            this.txtMShowUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtMShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // btMShowUrlOnline
            // 
            resources.ApplyResources(this.btMShowUrlOnline, "btMShowUrlOnline");
            this.btMShowUrlOnline.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btMShowUrlOnline.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btMShowUrlOnline.Name = "btMShowUrlOnline";
            this.btMShowUrlOnline.TabStop = false;
            this.btMShowUrlOnline.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btMShowUrlOnline.UseVisualStyleBackColor = true;
            this.btMShowUrlOnline.Click += new System.EventHandler(this.btMShowUrlOnline_Click);
            // 
            // lblMShowUrlCount
            // 
            resources.ApplyResources(this.lblMShowUrlCount, "lblMShowUrlCount");
            this.lblMShowUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblMShowUrlCount.MinimumSize = new System.Drawing.Size(40, 24);
            this.lblMShowUrlCount.Name = "lblMShowUrlCount";
            this.lblMShowUrlCount.Tag = "";
            // 
            // LBMShowUrl
            // 
            resources.ApplyResources(this.LBMShowUrl, "LBMShowUrl");
            this.LBMShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBMShowUrl.MinimumSize = new System.Drawing.Size(100, 24);
            this.LBMShowUrl.Name = "LBMShowUrl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtTitle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDesc2Count, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDesc1Count, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTitleCount, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.LBTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.LBDesc1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.LBDesc2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btInsKeyDes2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btInsKeyDes1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btInsKeyTitle, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.AllowNullValue = false;
            this.txtTitle.DefaultMultiDisplayText = null;
            this.txtTitle.DefaultSingleDisplayText = null;
            this.txtTitle.ForeColor = System.Drawing.Color.Black;
            this.txtTitle.GetMultiDefaultValueFunc = null;
            this.txtTitle.GetMultiDefaultValueLeaveFunc = null;
            this.txtTitle.GetSignDefaultValueFunc = null;
            this.txtTitle.IsTypeError = false;
            this.txtTitle.MaxByteLength = 0;
            this.txtTitle.MaxDouble = null;
            this.txtTitle.MinDouble = null;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtTitle.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtDescription2
            // 
            resources.ApplyResources(this.txtDescription2, "txtDescription2");
            this.txtDescription2.AllowNullValue = false;
            this.txtDescription2.DefaultMultiDisplayText = null;
            this.txtDescription2.DefaultSingleDisplayText = null;
            this.txtDescription2.GetMultiDefaultValueFunc = null;
            this.txtDescription2.GetMultiDefaultValueLeaveFunc = null;
            this.txtDescription2.GetSignDefaultValueFunc = null;
            this.txtDescription2.IsTypeError = false;
            this.txtDescription2.MaxByteLength = 0;
            this.txtDescription2.MaxDouble = null;
            this.txtDescription2.MinDouble = null;
            this.txtDescription2.Name = "txtDescription2";
            this.txtDescription2.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtDescription2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtDescription1
            // 
            resources.ApplyResources(this.txtDescription1, "txtDescription1");
            this.txtDescription1.AllowNullValue = false;
            this.txtDescription1.DefaultMultiDisplayText = null;
            this.txtDescription1.DefaultSingleDisplayText = null;
            this.txtDescription1.GetMultiDefaultValueFunc = null;
            this.txtDescription1.GetMultiDefaultValueLeaveFunc = null;
            this.txtDescription1.GetSignDefaultValueFunc = null;
            this.txtDescription1.IsTypeError = false;
            this.txtDescription1.MaxByteLength = 0;
            this.txtDescription1.MaxDouble = null;
            this.txtDescription1.MinDouble = null;
            this.txtDescription1.Name = "txtDescription1";
            this.txtDescription1.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtDescription1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tableLayoutPanelPCUrl
            // 
            resources.ApplyResources(this.tableLayoutPanelPCUrl, "tableLayoutPanelPCUrl");
            this.tableLayoutPanelPCUrl.Controls.Add(this.LBShowUrl, 4, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.lblLinkUrlCount, 3, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.btOnline, 2, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.LBLinkUrl, 0, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.txtShowUrl, 5, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.txtLinkUrl, 1, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.lblShowUrlCount, 7, 0);
            this.tableLayoutPanelPCUrl.Controls.Add(this.btShowUrlOnline, 6, 0);
            this.tableLayoutPanelPCUrl.Name = "tableLayoutPanelPCUrl";
            // 
            // txtShowUrl
            // 
            resources.ApplyResources(this.txtShowUrl, "txtShowUrl");
            this.txtShowUrl.AllowNullValue = false;
            this.txtShowUrl.DefaultMultiDisplayText = null;
            this.txtShowUrl.DefaultSingleDisplayText = null;
            this.txtShowUrl.GetMultiDefaultValueFunc = null;
            this.txtShowUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtShowUrl.GetSignDefaultValueFunc = null;
            this.txtShowUrl.IsTypeError = false;
            this.txtShowUrl.MaxByteLength = 0;
            this.txtShowUrl.MaxDouble = null;
            this.txtShowUrl.MinDouble = null;
            this.txtShowUrl.Name = "txtShowUrl";
            this.txtShowUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // txtLinkUrl
            // 
            resources.ApplyResources(this.txtLinkUrl, "txtLinkUrl");
            this.txtLinkUrl.AllowNullValue = false;
            this.txtLinkUrl.DefaultMultiDisplayText = null;
            this.txtLinkUrl.DefaultSingleDisplayText = null;
            this.txtLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtLinkUrl.GetSignDefaultValueFunc = null;
            this.txtLinkUrl.IsTypeError = false;
            this.txtLinkUrl.MaxByteLength = 0;
            this.txtLinkUrl.MaxDouble = null;
            this.txtLinkUrl.MinDouble = null;
            this.txtLinkUrl.Name = "txtLinkUrl";
            this.txtLinkUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtLinkUrl.Leave += new System.EventHandler(this.txtLinkUrl_Leave);
            // 
            // btShowUrlOnline
            // 
            resources.ApplyResources(this.btShowUrlOnline, "btShowUrlOnline");
            this.btShowUrlOnline.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btShowUrlOnline.ExtraTextSize = new System.Drawing.Size(3, 0);
            this.btShowUrlOnline.Name = "btShowUrlOnline";
            this.btShowUrlOnline.TabStop = false;
            this.btShowUrlOnline.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btShowUrlOnline.UseVisualStyleBackColor = true;
            this.btShowUrlOnline.Click += new System.EventHandler(this.btShowUrlOnline_Click);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.lblCreativeStatusValue);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.cbPaused);
            this.panel4.Controls.Add(this.LBAction);
            this.panel4.Controls.Add(this.LBStatus);
            this.panel4.Name = "panel4";
            // 
            // PhoenixUnionAdEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "PhoenixUnionAdEditor";
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanelMUrl.ResumeLayout(false);
            this.tableLayoutPanelMUrl.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanelPCUrl.ResumeLayout(false);
            this.tableLayoutPanelPCUrl.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LBLinkUrl;
        private PhoenixBaiduTextInputEditor txtTitle;
        private PhoenixBaiduTextInputEditor txtDescription1;
        private PhoenixBaiduTextInputEditor txtDescription2;
        private PhoenixTextInputEditor txtShowUrl;
        private PhoenixTextInputEditor txtLinkUrl;
        private System.Windows.Forms.Label lblShowUrlCount;
        private System.Windows.Forms.Label lblDesc2Count;
        private System.Windows.Forms.Label lblDesc1Count;
        private System.Windows.Forms.Label lblTitleCount;
        private System.Windows.Forms.Label LBStatus;
        private System.Windows.Forms.Label LBTitle;
        private System.Windows.Forms.Label LBDesc1;
        private System.Windows.Forms.Label LBDesc2;
        private System.Windows.Forms.Label LBShowUrl;
        private System.Windows.Forms.Label lblLinkUrlCount;
        private System.Windows.Forms.Label LBAction;
        private System.Windows.Forms.ComboBox cbPaused;
        private GarveRel.Search.Presentation.Controls.SageButton btInsKeyTitle;
        private GarveRel.Search.Presentation.Controls.SageButton btInsKeyDes1;
        private GarveRel.Search.Presentation.Controls.SageButton btInsKeyDes2;
        private System.Windows.Forms.Label lblCreativeStatusValue;
        private System.Windows.Forms.Panel panel1;
        private GarveRel.Search.Presentation.Controls.SageButton btOnline;
        private System.Windows.Forms.Panel panel2;
        private NormalAdPreview normalAdPreview;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPCUrl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private GarveRel.Search.Presentation.Controls.SageButton btShowUrlOnline;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMUrl;
        private GarveRel.Search.Presentation.Controls.SageButton btMLinkUrlOnline;
        private PhoenixTextInputEditor txtMLinkUrl;
        private System.Windows.Forms.Label label1;
        private GarveRel.Search.Presentation.Controls.SageButton btMShowUrlOnline;
        private System.Windows.Forms.Label lblMLinkUrlCount;
        private PhoenixTextInputEditor txtMShowUrl;
        private System.Windows.Forms.Label lblMShowUrlCount;
        private System.Windows.Forms.Label LBMShowUrl;
        private System.Windows.Forms.ToolTip toolTipStatus;
    }
}
