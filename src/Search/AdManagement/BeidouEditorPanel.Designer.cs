namespace GarveRel.Search.AdManagement
{
    partial class BeidouEditorPanel
    {
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new GarveRel.Search.Presentation.Controls.SageMenuStrip();
            this.ToolStripMenuItemFile = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemOpenAccount = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExport = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccount = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccountInfo = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccountPerformance = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccountForToolStrip = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccountInfoForToolStrip = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemExportAccountPerformanceForToolStrip = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemInportAccount = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItemEdit = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemCopy = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemPaste = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemDelete = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemAdvanceEdit = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemReplaceText = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemAppendText = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemAdvancedUrl = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItemDownLoadUpload = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemDownload = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemUpload = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemShowProgress = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItemOperation = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItemTool = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemAdvancedSearch = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemSetting = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItemHelp = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemSupport = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemNews = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemFeedback = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemCheckUpdate = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLicense = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItemAbout = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this._tSMIDebug = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this._tSMIUserSandbox = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this._tSMIShowQuestionUpdate = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this._tSMIThrowException = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this._tSMIJoinCEIP = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.toolStripButtonSwitch = new GarveRel.Shared.TraceControl.TraceToolStripButton();
            this.splitMainLayout = new GarveRel.Search.Presentation.Controls.EditorSplitContainer();
            this.menuStrip1.SuspendLayout();
            this.sageToolStrip1.SuspendLayout();
            this.splitMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFile,
            this.ToolStripMenuItemEdit,
            this.ToolStripMenuItemDownLoadUpload,
            this.ToolStripMenuItemOperation,
            this.ToolStripMenuItemTool,
            this.ToolStripMenuItemHelp,
            this._tSMIDebug});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(6, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(946, 30);
            this.menuStrip1.StyleName = "MenuToolStrip";
            this.menuStrip1.TabIndex = 8;
            // 
            // ToolStripMenuItemFile
            // 
            this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenAccount,
            this.toolStripMenuItemExport,
            this.toolStripMenuItemInportAccount,
            this.toolStripSeparator5,
            this.toolStripMenuItemExit});
            this.ToolStripMenuItemFile.Name = "ToolStripMenuItemFile";
            this.ToolStripMenuItemFile.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemFile.Size = new System.Drawing.Size(50, 26);
            this.ToolStripMenuItemFile.Text = "文件(&F)";
            // 
            // toolStripMenuItemOpenAccount
            // 
            this.toolStripMenuItemOpenAccount.Name = "toolStripMenuItemOpenAccount";
            this.toolStripMenuItemOpenAccount.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemOpenAccount.Text = "打开账户...";
            // 
            // toolStripMenuItemExport
            // 
            this.toolStripMenuItemExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExportAccountInfo,
            this.toolStripMenuItemExportAccountPerformance,
            this.toolStripMenuItemExportAccount});
            this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
            this.toolStripMenuItemExport.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExport.Text = "导出...";
            this.toolStripMenuItemExport.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportExcel];
            this.toolStripMenuItemExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccountInfo
            // 
            this.toolStripMenuItemExportAccountInfo.Name = "toolStripMenuItemExportAccountInfo";
            this.toolStripMenuItemExportAccountInfo.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccountInfo.Text = "导出账户信息";
            this.toolStripMenuItemExportAccountInfo.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouAccount];
            this.toolStripMenuItemExportAccountInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccountPerformance
            // 
            this.toolStripMenuItemExportAccountPerformance.Name = "toolStripMenuItemExportAccountPerformance";
            this.toolStripMenuItemExportAccountPerformance.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccountPerformance.Text = "导出统计报告";
            this.toolStripMenuItemExportAccountPerformance.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouPerformance];
            this.toolStripMenuItemExportAccountPerformance.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccount
            // 
            this.toolStripMenuItemExportAccount.Name = "toolStripMenuItemExportAccount";
            this.toolStripMenuItemExportAccount.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccount.Text = "导出副本";
            this.toolStripMenuItemExportAccount.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouAccountFile];
            this.toolStripMenuItemExportAccount.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccountInfoForToolStrip
            // 
            this.toolStripMenuItemExportAccountInfoForToolStrip.Name = "toolStripMenuItemExportAccountInfoForToolStrip";
            this.toolStripMenuItemExportAccountInfoForToolStrip.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccountInfoForToolStrip.Text = "导出账户信息";
            this.toolStripMenuItemExportAccountInfoForToolStrip.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouAccount];
            this.toolStripMenuItemExportAccountInfoForToolStrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccountPerformanceForToolStrip
            // 
            this.toolStripMenuItemExportAccountPerformanceForToolStrip.Name = "toolStripMenuItemExportAccountPerformanceForToolStrip";
            this.toolStripMenuItemExportAccountPerformanceForToolStrip.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccountPerformanceForToolStrip.Text = "导出统计报告";
            this.toolStripMenuItemExportAccountPerformanceForToolStrip.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouPerformance];
            this.toolStripMenuItemExportAccountPerformanceForToolStrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemExportAccountForToolStrip
            // 
            this.toolStripMenuItemExportAccountForToolStrip.Name = "toolStripMenuItemExportAccountForToolStrip";
            this.toolStripMenuItemExportAccountForToolStrip.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExportAccountForToolStrip.Text = "导出副本";
            this.toolStripMenuItemExportAccountForToolStrip.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ExportBeidouAccountFile];
            this.toolStripMenuItemExportAccountForToolStrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripMenuItemInportAccount
            // 
            this.toolStripMenuItemInportAccount.Name = "toolStripMenuItemInportAccount";
            this.toolStripMenuItemInportAccount.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemInportAccount.Text = "导入副本...";
            this.toolStripMenuItemInportAccount.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.ImportBeidouAccountFile];
            this.toolStripMenuItemInportAccount.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(130, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemExit.Text = "退出";
            // 
            // ToolStripMenuItemEdit
            // 
            this.ToolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItem1,
            this.toolStripMenuItemAdvanceEdit});
            this.ToolStripMenuItemEdit.Name = "ToolStripMenuItemEdit";
            this.ToolStripMenuItemEdit.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemEdit.Size = new System.Drawing.Size(51, 26);
            this.ToolStripMenuItemEdit.Text = "编辑(&E)";
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(221, 22);
            this.toolStripMenuItemCopy.Text = "复制                     Ctrl+C";
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.Size = new System.Drawing.Size(221, 22);
            this.toolStripMenuItemPaste.Text = "粘贴                     Ctrl+V";
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(221, 22);
            this.toolStripMenuItemDelete.Text = "删除                     Delete";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(218, 6);
            // 
            // toolStripMenuItemAdvanceEdit
            // 
            this.toolStripMenuItemAdvanceEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReplaceText,
            this.toolStripMenuItemAppendText,
            this.toolStripMenuItemAdvancedUrl});
            this.toolStripMenuItemAdvanceEdit.Name = "toolStripMenuItemAdvanceEdit";
            this.toolStripMenuItemAdvanceEdit.Size = new System.Drawing.Size(221, 22);
            this.toolStripMenuItemAdvanceEdit.Text = "高级编辑";
            // 
            // toolStripMenuItemReplaceText
            // 
            this.toolStripMenuItemReplaceText.Name = "toolStripMenuItemReplaceText";
            this.toolStripMenuItemReplaceText.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemReplaceText.Text = "文字替换...";
            // 
            // toolStripMenuItemAppendText
            // 
            this.toolStripMenuItemAppendText.Name = "toolStripMenuItemAppendText";
            this.toolStripMenuItemAppendText.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemAppendText.Text = "前后缀插入...";
            // 
            // toolStripMenuItemAdvancedUrl
            // 
            this.toolStripMenuItemAdvancedUrl.Name = "toolStripMenuItemAdvancedUrl";
            this.toolStripMenuItemAdvancedUrl.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemAdvancedUrl.Text = "高级网址更改...";
            // 
            // ToolStripMenuItemDownLoadUpload
            // 
            this.ToolStripMenuItemDownLoadUpload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDownload,
            this.toolStripMenuItemUpload,
            this.toolStripMenuItem2,
            this.toolStripMenuItemShowProgress});
            this.ToolStripMenuItemDownLoadUpload.Name = "ToolStripMenuItemDownLoadUpload";
            this.ToolStripMenuItemDownLoadUpload.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemDownLoadUpload.Size = new System.Drawing.Size(82, 26);
            this.ToolStripMenuItemDownLoadUpload.Text = "上传/下载(&D)";
            // 
            // toolStripMenuItemDownload
            // 
            this.toolStripMenuItemDownload.Name = "toolStripMenuItemDownload";
            this.toolStripMenuItemDownload.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItemDownload.Text = "下载账户信息...";
            // 
            // toolStripMenuItemUpload
            // 
            this.toolStripMenuItemUpload.Name = "toolStripMenuItemUpload";
            this.toolStripMenuItemUpload.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItemUpload.Text = "检查并上传更改...";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 6);
            // 
            // toolStripMenuItemShowProgress
            // 
            this.toolStripMenuItemShowProgress.Name = "toolStripMenuItemShowProgress";
            this.toolStripMenuItemShowProgress.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItemShowProgress.Text = "查看进度";
            // 
            // ToolStripMenuItemOperation
            // 
            this.ToolStripMenuItemOperation.Name = "ToolStripMenuItemOperation";
            this.ToolStripMenuItemOperation.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemOperation.Size = new System.Drawing.Size(54, 26);
            this.ToolStripMenuItemOperation.Text = "操作(&O)";
            // 
            // ToolStripMenuItemTool
            // 
            this.ToolStripMenuItemTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdvancedSearch,
            this.toolStripMenuItemSetting});
            this.ToolStripMenuItemTool.Name = "ToolStripMenuItemTool";
            this.ToolStripMenuItemTool.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemTool.Size = new System.Drawing.Size(51, 26);
            this.ToolStripMenuItemTool.Text = "工具(&T)";
            // 
            // toolStripMenuItemAdvancedSearch
            // 
            this.toolStripMenuItemAdvancedSearch.Name = "toolStripMenuItemAdvancedSearch";
            this.toolStripMenuItemAdvancedSearch.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemAdvancedSearch.Text = "高级搜索...";
            // 
            // toolStripMenuItemSetting
            // 
            this.toolStripMenuItemSetting.Name = "toolStripMenuItemSetting";
            this.toolStripMenuItemSetting.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemSetting.Text = "系统设置...";
            // 
            // ToolStripMenuItemHelp
            // 
            this.ToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSupport,
            this.toolStripMenuItemNews,
            this.toolStripMenuItemFeedback,
            this.toolStripMenuItemCheckUpdate,
            this.toolStripMenuItem5,
            this.toolStripMenuItemLicense,
            this.toolStripMenuItemAbout});
            this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
            this.ToolStripMenuItemHelp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ToolStripMenuItemHelp.Size = new System.Drawing.Size(53, 26);
            this.ToolStripMenuItemHelp.Text = "帮助(&H)";
            // 
            // toolStripMenuItemSupport
            // 
            this.toolStripMenuItemSupport.Name = "toolStripMenuItemSupport";
            this.toolStripMenuItemSupport.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItemSupport.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemSupport.Text = "在线支持中心";
            this.toolStripMenuItemSupport.Click += new System.EventHandler(this.toolStripMenuItemSupport_Click);
            // 
            // toolStripMenuItemNews
            // 
            this.toolStripMenuItemNews.Name = "toolStripMenuItemNews";
            this.toolStripMenuItemNews.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemNews.Text = "最新动态";
            this.toolStripMenuItemNews.Click += new System.EventHandler(this.toolStripMenuItemNews_Click);
            // 
            // toolStripMenuItemFeedback
            // 
            this.toolStripMenuItemFeedback.Name = "toolStripMenuItemFeedback";
            this.toolStripMenuItemFeedback.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemFeedback.Text = "建议与反馈";
            this.toolStripMenuItemFeedback.Click += new System.EventHandler(this.toolStripMenuItemFeedback_Click);
            // 
            // toolStripMenuItemCheckUpdate
            // 
            this.toolStripMenuItemCheckUpdate.Name = "toolStripMenuItemCheckUpdate";
            this.toolStripMenuItemCheckUpdate.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemCheckUpdate.Text = "检查更新";
            this.toolStripMenuItemCheckUpdate.Click += new System.EventHandler(this.toolStripMenuItemCheckUpdate_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(169, 6);
            // 
            // toolStripMenuItemLicense
            // 
            this.toolStripMenuItemLicense.Name = "toolStripMenuItemLicense";
            this.toolStripMenuItemLicense.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemLicense.Text = "使用许可协议";
            this.toolStripMenuItemLicense.Click += new System.EventHandler(this.toolStripMenuItemLicense_Click);
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            this.toolStripMenuItemAbout.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemAbout.Text = "关于百度推广客户端";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // _tSMIDebug
            // 
            this._tSMIDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tSMIUserSandbox,
            this._tSMIShowQuestionUpdate,
            this._tSMIThrowException,
            this._tSMIJoinCEIP});
            this._tSMIDebug.Name = "_tSMIDebug";
            this._tSMIDebug.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this._tSMIDebug.Size = new System.Drawing.Size(51, 26);
            this._tSMIDebug.Text = "Debug";
            // 
            // _tSMIUserSandbox
            // 
            this._tSMIUserSandbox.Name = "_tSMIUserSandbox";
            this._tSMIUserSandbox.Size = new System.Drawing.Size(252, 22);
            this._tSMIUserSandbox.Text = "User Sandbox";
            // 
            // _tSMIShowQuestionUpdate
            // 
            this._tSMIShowQuestionUpdate.Name = "_tSMIShowQuestionUpdate";
            this._tSMIShowQuestionUpdate.Size = new System.Drawing.Size(252, 22);
            this._tSMIShowQuestionUpdate.Text = "Show Question Update Dialog";
            // 
            // _tSMIThrowException
            // 
            this._tSMIThrowException.Name = "_tSMIThrowException";
            this._tSMIThrowException.Size = new System.Drawing.Size(252, 22);
            this._tSMIThrowException.Text = "Throw Exception";
            // 
            // _tSMIJoinCEIP
            // 
            this._tSMIJoinCEIP.Name = "_tSMIJoinCEIP";
            this._tSMIJoinCEIP.Size = new System.Drawing.Size(252, 22);
            this._tSMIJoinCEIP.Text = "Join CEIP";
            // 
            // sageToolStrip1
            // 
            this.sageToolStrip1.AutoSize = false;
            this.sageToolStrip1.ImageScalingSize = new System.Drawing.Size(70, 24);
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSwitch});
            this.sageToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.sageToolStrip1.Location = new System.Drawing.Point(0, 30);
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.sageToolStrip1.Size = new System.Drawing.Size(946, 40);
            this.sageToolStrip1.StyleName = "TopToolStrip";
            this.sageToolStrip1.TabIndex = 9;
            this.sageToolStrip1.Text = "sageToolStrip1";
            // 
            // toolStripButtonSwitch
            // 
            this.toolStripButtonSwitch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonSwitch.Name = "toolStripButtonSwitch";
            this.toolStripButtonSwitch.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripButtonSwitch.Size = new System.Drawing.Size(40, 33);
            // 
            // splitMainLayout
            // 
            this.splitMainLayout.AccessibleDescription = "splitMainLayout";
            this.splitMainLayout.AccessibleName = "splitMainLayout";
            this.splitMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainLayout.FavoriteDistance = 220;
            this.splitMainLayout.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMainLayout.IsHideLeftPanel = false;
            this.splitMainLayout.Location = new System.Drawing.Point(0, 70);
            this.splitMainLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.splitMainLayout.Name = "splitMainLayout";
            this.splitMainLayout.Panel1MinSize = 1;
            this.splitMainLayout.Panel2MinSize = 0;
            this.splitMainLayout.Size = new System.Drawing.Size(946, 504);
            this.splitMainLayout.SplitterDistance = 220;
            this.splitMainLayout.SplitterWidth = 8;
            this.splitMainLayout.TabIndex = 10;
            // 
            // BeidouEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMainLayout);
            this.Controls.Add(this.sageToolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "BeidouEditorPanel";
            this.Size = new System.Drawing.Size(946, 574);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.splitMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
