namespace GarveRel.Search.AdManagement.SearchTermReport
{
    partial class STDateRangeControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STDateRangeControl));
            this.linkLabelYesterday = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLast7Days = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLastWeek = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelThisMonth = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelCustomize = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.to = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new GarveRel.Search.AdManagement.Controls.ThreeStateButton();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabelYesterday
            // 
            this.linkLabelYesterday.AccessibleDescription = null;
            this.linkLabelYesterday.AccessibleName = null;
            resources.ApplyResources(this.linkLabelYesterday, "linkLabelYesterday");
            this.linkLabelYesterday.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelYesterday.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelYesterday.Name = "linkLabelYesterday";
            this.linkLabelYesterday.TabStop = true;
            // 
            // linkLabelLast7Days
            // 
            this.linkLabelLast7Days.AccessibleDescription = null;
            this.linkLabelLast7Days.AccessibleName = null;
            resources.ApplyResources(this.linkLabelLast7Days, "linkLabelLast7Days");
            this.linkLabelLast7Days.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLast7Days.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLast7Days.Name = "linkLabelLast7Days";
            this.linkLabelLast7Days.TabStop = true;
            // 
            // linkLabelLastWeek
            // 
            this.linkLabelLastWeek.AccessibleDescription = null;
            this.linkLabelLastWeek.AccessibleName = null;
            resources.ApplyResources(this.linkLabelLastWeek, "linkLabelLastWeek");
            this.linkLabelLastWeek.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLastWeek.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLastWeek.Name = "linkLabelLastWeek";
            this.linkLabelLastWeek.TabStop = true;
            // 
            // linkLabelThisMonth
            // 
            this.linkLabelThisMonth.AccessibleDescription = null;
            this.linkLabelThisMonth.AccessibleName = null;
            resources.ApplyResources(this.linkLabelThisMonth, "linkLabelThisMonth");
            this.linkLabelThisMonth.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelThisMonth.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelThisMonth.Name = "linkLabelThisMonth";
            this.linkLabelThisMonth.TabStop = true;
            // 
            // linkLabelCustomize
            // 
            this.linkLabelCustomize.AccessibleDescription = null;
            this.linkLabelCustomize.AccessibleName = null;
            resources.ApplyResources(this.linkLabelCustomize, "linkLabelCustomize");
            this.linkLabelCustomize.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelCustomize.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelCustomize.Name = "linkLabelCustomize";
            this.linkLabelCustomize.TabStop = true;
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.AccessibleDescription = null;
            this.dateTimePickerBegin.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerBegin, "dateTimePickerBegin");
            this.dateTimePickerBegin.BackgroundImage = null;
            this.dateTimePickerBegin.CalendarFont = null;
            this.dateTimePickerBegin.Font = null;
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.AccessibleDescription = null;
            this.dateTimePickerEnd.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerEnd, "dateTimePickerEnd");
            this.dateTimePickerEnd.BackgroundImage = null;
            this.dateTimePickerEnd.CalendarFont = null;
            this.dateTimePickerEnd.Font = null;
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            // 
            // to
            // 
            this.to.AccessibleDescription = null;
            this.to.AccessibleName = null;
            resources.ApplyResources(this.to, "to");
            this.to.BackColor = System.Drawing.Color.Transparent;
            this.to.Font = null;
            this.to.Name = "to";
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Name = "label1";
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = null;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = null;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.ImagePushDown = null;
            this.btnClose.Name = "btnClose";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = null;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Name = "label2";
            // 
            // STDateRangeControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.to);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.linkLabelCustomize);
            this.Controls.Add(this.linkLabelLastWeek);
            this.Controls.Add(this.linkLabelThisMonth);
            this.Controls.Add(this.linkLabelLast7Days);
            this.Controls.Add(this.linkLabelYesterday);
            this.Font = null;
            this.Name = "STDateRangeControl";
            this.Load += new System.EventHandler(this.DateRangeControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DateRangeControl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelYesterday;
        private GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLast7Days;
        private GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLastWeek;
        private GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelThisMonth;
        private GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelCustomize;
        private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label to;
        private GarveRel.Search.AdManagement.Controls.ThreeStateButton btnClose;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
