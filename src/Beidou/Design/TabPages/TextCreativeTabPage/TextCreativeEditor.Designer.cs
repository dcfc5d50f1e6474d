namespace GarveRel.Beidou.Design.TabPages.TextCreativeTabPage
{
    partial class TextCreativeEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextCreativeEditor));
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
            this.lblReplaceText = new System.Windows.Forms.LinkLabel();
            this.lblAdvancedUrl = new System.Windows.Forms.LinkLabel();
            this.lblAppendText = new System.Windows.Forms.LinkLabel();
            this.lblCreativeStatusValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLinkUrl = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.txtShowUrl = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.txtDescription2 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.txtDescription1 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.txtTitle = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.AdPreviewLabel = new System.Windows.Forms.Label();
            this.iconLabel = new System.Windows.Forms.Label();
            this.uploadIconLabel = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMobile = new System.Windows.Forms.TableLayoutPanel();
            this.LBMLinkUrl = new System.Windows.Forms.Label();
            this.txtMLinkUrl = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.lblMLinkUrlCount = new System.Windows.Forms.Label();
            this.LBMShowUrl = new System.Windows.Forms.Label();
            this.txtMShowUrl = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.lblMShowUrlCount = new System.Windows.Forms.Label();
            this.tableLayoutPanelPC = new System.Windows.Forms.TableLayoutPanel();
            this.islLastImg = new GarveRel.Beidou.Design.EditTool.IconsLib.IconsSelector();
            this.islNotUseImg = new GarveRel.Beidou.Design.EditTool.IconsLib.IconsSelector();
            this.beidouAdPreview = new NormalAdPreview();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelMobile.SuspendLayout();
            this.tableLayoutPanelPC.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBLinkUrl
            // 
            resources.ApplyResources(this.LBLinkUrl, "LBLinkUrl");
            this.LBLinkUrl.AutoEllipsis = true;
            this.LBLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBLinkUrl.Name = "LBLinkUrl";
            // 
            // lblShowUrlCount
            // 
            resources.ApplyResources(this.lblShowUrlCount, "lblShowUrlCount");
            this.lblShowUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblShowUrlCount.Name = "lblShowUrlCount";
            this.lblShowUrlCount.Tag = "";
            // 
            // lblDesc2Count
            // 
            resources.ApplyResources(this.lblDesc2Count, "lblDesc2Count");
            this.lblDesc2Count.ForeColor = System.Drawing.Color.DimGray;
            this.lblDesc2Count.Name = "lblDesc2Count";
            // 
            // lblDesc1Count
            // 
            resources.ApplyResources(this.lblDesc1Count, "lblDesc1Count");
            this.lblDesc1Count.ForeColor = System.Drawing.Color.DimGray;
            this.lblDesc1Count.Name = "lblDesc1Count";
            // 
            // lblTitleCount
            // 
            resources.ApplyResources(this.lblTitleCount, "lblTitleCount");
            this.lblTitleCount.ForeColor = System.Drawing.Color.DimGray;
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
            this.LBTitle.Name = "LBTitle";
            // 
            // LBDesc1
            // 
            resources.ApplyResources(this.LBDesc1, "LBDesc1");
            this.LBDesc1.ForeColor = System.Drawing.Color.DimGray;
            this.LBDesc1.Name = "LBDesc1";
            // 
            // LBDesc2
            // 
            resources.ApplyResources(this.LBDesc2, "LBDesc2");
            this.LBDesc2.ForeColor = System.Drawing.Color.DimGray;
            this.LBDesc2.Name = "LBDesc2";
            // 
            // LBShowUrl
            // 
            resources.ApplyResources(this.LBShowUrl, "LBShowUrl");
            this.LBShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBShowUrl.Name = "LBShowUrl";
            // 
            // lblLinkUrlCount
            // 
            resources.ApplyResources(this.lblLinkUrlCount, "lblLinkUrlCount");
            this.lblLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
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
            this.cbPaused.Items.AddRange(BeidouObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            // 
            // lblReplaceText
            // 
            resources.ApplyResources(this.lblReplaceText, "lblReplaceText");
            this.lblReplaceText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblReplaceText.Name = "lblReplaceText";
            this.lblReplaceText.TabStop = true;
            this.lblReplaceText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblReplaceText_LinkClicked);
            // 
            // lblAdvancedUrl
            // 
            resources.ApplyResources(this.lblAdvancedUrl, "lblAdvancedUrl");
            this.lblAdvancedUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblAdvancedUrl.Name = "lblAdvancedUrl";
            this.lblAdvancedUrl.TabStop = true;
            this.lblAdvancedUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAdvancedUrl_LinkClicked);
            // 
            // lblAppendText
            // 
            resources.ApplyResources(this.lblAppendText, "lblAppendText");
            this.lblAppendText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblAppendText.Name = "lblAppendText";
            this.lblAppendText.TabStop = true;
            this.lblAppendText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAppendText_LinkClicked);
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
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Name = "panel1";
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
            this.txtLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtLinkUrl.GotFocus += new System.EventHandler(this.txtLinkUrl_GotFocus);
            // After the box has stored its link (Leave comes first): the show URL it fills refreshes the boxes.
            this.txtLinkUrl.Validated += new System.EventHandler(this.txtLinkUrl_Leave);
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
            this.txtShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtShowUrl.GotFocus += new System.EventHandler(this.txtShowUrl_GotFocus);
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
            this.txtDescription2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtDescription2.GotFocus += new System.EventHandler(this.txtDescription2_GotFocus);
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
            this.txtDescription1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtDescription1.GotFocus += new System.EventHandler(this.txtDescription1_GotFocus);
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
            this.txtTitle.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtTitle.GotFocus += new System.EventHandler(this.txtTitle_GotFocus);
            // 
            // AdPreviewLabel
            // 
            resources.ApplyResources(this.AdPreviewLabel, "AdPreviewLabel");
            this.AdPreviewLabel.AutoEllipsis = true;
            this.AdPreviewLabel.BackColor = System.Drawing.Color.Transparent;
            this.AdPreviewLabel.ForeColor = System.Drawing.Color.DimGray;
            this.AdPreviewLabel.Name = "AdPreviewLabel";
            // 
            // iconLabel
            // 
            resources.ApplyResources(this.iconLabel, "iconLabel");
            this.iconLabel.AutoEllipsis = true;
            this.iconLabel.ForeColor = System.Drawing.Color.DimGray;
            this.iconLabel.Name = "iconLabel";
            // 
            // uploadIconLabel
            // 
            resources.ApplyResources(this.uploadIconLabel, "uploadIconLabel");
            this.uploadIconLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.uploadIconLabel.Name = "uploadIconLabel";
            this.uploadIconLabel.TabStop = true;
            this.uploadIconLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uploadIconLabel_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelMobile, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelPC, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanelMobile
            // 
            resources.ApplyResources(this.tableLayoutPanelMobile, "tableLayoutPanelMobile");
            this.tableLayoutPanelMobile.Controls.Add(this.LBMLinkUrl, 0, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.txtMLinkUrl, 1, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.lblMLinkUrlCount, 2, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.LBMShowUrl, 4, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.txtMShowUrl, 5, 0);
            this.tableLayoutPanelMobile.Controls.Add(this.lblMShowUrlCount, 6, 0);
            this.tableLayoutPanelMobile.Name = "tableLayoutPanelMobile";
            // 
            // LBMLinkUrl
            // 
            resources.ApplyResources(this.LBMLinkUrl, "LBMLinkUrl");
            this.LBMLinkUrl.AutoEllipsis = true;
            this.LBMLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBMLinkUrl.Name = "LBMLinkUrl";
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
            this.txtMLinkUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMLinkUrl.GotFocus += new System.EventHandler(this.txtMLinkUrl_GotFocus);
            this.txtMLinkUrl.Validated += new System.EventHandler(this.txtMLinkUrl_Leave);
            // 
            // lblMLinkUrlCount
            // 
            resources.ApplyResources(this.lblMLinkUrlCount, "lblMLinkUrlCount");
            this.lblMLinkUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblMLinkUrlCount.Name = "lblMLinkUrlCount";
            // 
            // LBMShowUrl
            // 
            resources.ApplyResources(this.LBMShowUrl, "LBMShowUrl");
            this.LBMShowUrl.ForeColor = System.Drawing.Color.DimGray;
            this.LBMShowUrl.Name = "LBMShowUrl";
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
            this.txtMShowUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtMShowUrl.GotFocus += new System.EventHandler(this.txtMShowUrl_GotFocus);
            // 
            // lblMShowUrlCount
            // 
            resources.ApplyResources(this.lblMShowUrlCount, "lblMShowUrlCount");
            this.lblMShowUrlCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblMShowUrlCount.Name = "lblMShowUrlCount";
            this.lblMShowUrlCount.Tag = "";
            // 
            // tableLayoutPanelPC
            // 
            resources.ApplyResources(this.tableLayoutPanelPC, "tableLayoutPanelPC");
            this.tableLayoutPanelPC.Controls.Add(this.LBLinkUrl, 0, 0);
            this.tableLayoutPanelPC.Controls.Add(this.txtLinkUrl, 1, 0);
            this.tableLayoutPanelPC.Controls.Add(this.lblLinkUrlCount, 2, 0);
            this.tableLayoutPanelPC.Controls.Add(this.LBShowUrl, 4, 0);
            this.tableLayoutPanelPC.Controls.Add(this.txtShowUrl, 5, 0);
            this.tableLayoutPanelPC.Controls.Add(this.lblShowUrlCount, 6, 0);
            this.tableLayoutPanelPC.Name = "tableLayoutPanelPC";
            // 
            // islLastImg
            // 
            this.islLastImg.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.islLastImg, "islLastImg");
            this.islLastImg.Name = "islLastImg";
            // 
            // islNotUseImg
            // 
            this.islNotUseImg.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.islNotUseImg, "islNotUseImg");
            this.islNotUseImg.Name = "islNotUseImg";
            // 
            // beidouAdPreview
            // 
            resources.ApplyResources(this.beidouAdPreview, "beidouAdPreview");
            this.beidouAdPreview.BackColor = System.Drawing.Color.White;
            this.beidouAdPreview.Name = "beidouAdPreview";
            // 
            // TextCreativeEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.islLastImg);
            this.Controls.Add(this.islNotUseImg);
            this.Controls.Add(this.iconLabel);
            this.Controls.Add(this.AdPreviewLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCreativeStatusValue);
            this.Controls.Add(this.LBStatus);
            this.Controls.Add(this.txtDescription2);
            this.Controls.Add(this.txtDescription1);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.beidouAdPreview);
            this.Controls.Add(this.lblAppendText);
            this.Controls.Add(this.lblAdvancedUrl);
            this.Controls.Add(this.uploadIconLabel);
            this.Controls.Add(this.lblReplaceText);
            this.Controls.Add(this.LBDesc2);
            this.Controls.Add(this.LBDesc1);
            this.Controls.Add(this.LBTitle);
            this.Controls.Add(this.cbPaused);
            this.Controls.Add(this.LBAction);
            this.Controls.Add(this.lblDesc2Count);
            this.Controls.Add(this.lblDesc1Count);
            this.Controls.Add(this.lblTitleCount);
            this.Name = "TextCreativeEditor";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelMobile.ResumeLayout(false);
            this.tableLayoutPanelMobile.PerformLayout();
            this.tableLayoutPanelPC.ResumeLayout(false);
            this.tableLayoutPanelPC.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LBLinkUrl;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor txtTitle;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor txtDescription1;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor txtDescription2;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor txtShowUrl;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor txtLinkUrl;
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
        private NormalAdPreview beidouAdPreview;
        private System.Windows.Forms.LinkLabel lblReplaceText;
        private System.Windows.Forms.LinkLabel lblAdvancedUrl;
        private System.Windows.Forms.LinkLabel lblAppendText;
        private System.Windows.Forms.Label lblCreativeStatusValue;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label AdPreviewLabel;
        private System.Windows.Forms.Label iconLabel;
        private System.Windows.Forms.LinkLabel uploadIconLabel;
        private GarveRel.Beidou.Design.EditTool.IconsLib.IconsSelector islLastImg;
        private GarveRel.Beidou.Design.EditTool.IconsLib.IconsSelector islNotUseImg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMobile;
        private System.Windows.Forms.Label LBMLinkUrl;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor txtMLinkUrl;
        private System.Windows.Forms.Label lblMLinkUrlCount;
        private System.Windows.Forms.Label LBMShowUrl;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor txtMShowUrl;
        private System.Windows.Forms.Label lblMShowUrlCount;
    }
}
