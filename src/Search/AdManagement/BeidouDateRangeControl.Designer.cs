namespace GarveRel.Search.AdManagement
{
    partial class BeidouDateRangeControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouDateRangeControl));
            this.linkLabelYesterday = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLast7Days = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLastWeek = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelThisMonth = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLastMonth = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.to = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.btnClose = new GarveRel.Search.AdManagement.Controls.ThreeStateButton();
            this.linkLabelRecentUse = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.lblTips = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabelYesterday
            // 
            resources.ApplyResources(this.linkLabelYesterday, "linkLabelYesterday");
            this.linkLabelYesterday.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelYesterday.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelYesterday.Name = "linkLabelYesterday";
            this.linkLabelYesterday.TabStop = true;
            // 
            // linkLabelLast7Days
            // 
            resources.ApplyResources(this.linkLabelLast7Days, "linkLabelLast7Days");
            this.linkLabelLast7Days.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLast7Days.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLast7Days.Name = "linkLabelLast7Days";
            this.linkLabelLast7Days.TabStop = true;
            // 
            // linkLabelLastWeek
            // 
            resources.ApplyResources(this.linkLabelLastWeek, "linkLabelLastWeek");
            this.linkLabelLastWeek.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLastWeek.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLastWeek.Name = "linkLabelLastWeek";
            this.linkLabelLastWeek.TabStop = true;
            // 
            // linkLabelThisMonth
            // 
            resources.ApplyResources(this.linkLabelThisMonth, "linkLabelThisMonth");
            this.linkLabelThisMonth.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelThisMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelThisMonth.Name = "linkLabelThisMonth";
            this.linkLabelThisMonth.TabStop = true;
            // 
            // linkLabelLastMonth
            // 
            resources.ApplyResources(this.linkLabelLastMonth, "linkLabelLastMonth");
            this.linkLabelLastMonth.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLastMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLastMonth.Name = "linkLabelLastMonth";
            this.linkLabelLastMonth.TabStop = true;
            // 
            // dateTimePickerBegin
            // 
            resources.ApplyResources(this.dateTimePickerBegin, "dateTimePickerBegin");
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // dateTimePickerEnd
            // 
            resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // to
            // 
            resources.ApplyResources(this.to, "to");
            this.to.BackColor = System.Drawing.Color.Transparent;
            this.to.Name = "to";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.ImagePushDown = null;
            this.btnClose.Name = "btnClose";
            // 
            // linkLabelRecentUse
            // 
            resources.ApplyResources(this.linkLabelRecentUse, "linkLabelRecentUse");
            this.linkLabelRecentUse.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelRecentUse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelRecentUse.Name = "linkLabelRecentUse";
            this.linkLabelRecentUse.TabStop = true;
            // 
            // lblTips
            // 
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Name = "lblTips";
            // 
            // BeidouDateRangeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.linkLabelRecentUse);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.to);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.linkLabelLastMonth);
            this.Controls.Add(this.linkLabelLastWeek);
            this.Controls.Add(this.linkLabelThisMonth);
            this.Controls.Add(this.linkLabelLast7Days);
            this.Controls.Add(this.linkLabelYesterday);
            this.Name = "BeidouDateRangeControl";
            this.Load += new System.EventHandler(this.DateRangeControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DateRangeControl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelYesterday;
        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLast7Days;
        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLastWeek;
        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelThisMonth;
        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLastMonth;
        private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label to;
        private Controls.ThreeStateButton btnClose;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelRecentUse;
        private System.Windows.Forms.Label lblTips;

    }
}
