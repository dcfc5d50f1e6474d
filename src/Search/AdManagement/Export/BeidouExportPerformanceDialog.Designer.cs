using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation.EditorControl;
namespace GarveRel.Search.AdManagement.Export
{
    public partial class BeidouExportPerformanceDialog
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

        private System.Windows.Forms.Label lblDateRange;
        private System.Windows.Forms.Label lblPerformanceRange;
        private ExportSEMObjectTreeView exportSEMObjectTreeView1;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblPerformanceType;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label lblEveryDay;
        private System.Windows.Forms.RadioButton rbtEveryDay;
        private System.Windows.Forms.RadioButton rbtSummaryWithoutInfo;
        private System.Windows.Forms.RadioButton rbtSummaryWithInfo;
        protected GarveRel.Search.Presentation.Controls.SageButton btnOk;
        protected GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDateWarning;
        private EditorDropdownList comboReportType;

        private object[] WithCampaign = new object[] { "推广计划", "推广组", "创意", "关键词", "投放网络","兴趣" };
        private object[] WithOutCampaign = new object[] { "推广组", "创意", "关键词", "投放网络","兴趣" };

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lblDateRange = new System.Windows.Forms.Label();
            this.lblPerformanceRange = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblPerformanceType = new System.Windows.Forms.Label();
            this.comboReportType = new GarveRel.Search.Presentation.EditorControl.EditorDropdownList();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblEveryDay = new System.Windows.Forms.Label();
            this.rbtEveryDay = new System.Windows.Forms.RadioButton();
            this.rbtSummaryWithoutInfo = new System.Windows.Forms.RadioButton();
            this.rbtSummaryWithInfo = new System.Windows.Forms.RadioButton();
            this.btnOk = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.exportSEMObjectTreeView1 = new GarveRel.Search.AdManagement.Controls.ExportSEMObjectTreeView();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDateWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDateRange
            // 
            this.lblDateRange.AutoSize = true;
            this.lblDateRange.Location = new System.Drawing.Point(26, 22);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(65, 12);
            this.lblDateRange.TabIndex = 0;
            this.lblDateRange.Text = "日期范围：";
            // 
            // lblPerformanceRange
            // 
            this.lblPerformanceRange.AutoSize = true;
            this.lblPerformanceRange.Location = new System.Drawing.Point(26, 50);
            this.lblPerformanceRange.Name = "lblPerformanceRange";
            this.lblPerformanceRange.Size = new System.Drawing.Size(65, 12);
            this.lblPerformanceRange.TabIndex = 2;
            this.lblPerformanceRange.Text = "统计范围：";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTips.Location = new System.Drawing.Point(89, 403);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(281, 12);
            this.lblTips.TabIndex = 4;
            this.lblTips.Text = "统计范围过大时导出速度较慢，建议分计划导出报告";
            // 
            // lblPerformanceType
            // 
            this.lblPerformanceType.AutoSize = true;
            this.lblPerformanceType.Location = new System.Drawing.Point(26, 450);
            this.lblPerformanceType.Name = "lblPerformanceType";
            this.lblPerformanceType.Size = new System.Drawing.Size(65, 12);
            this.lblPerformanceType.TabIndex = 5;
            this.lblPerformanceType.Text = "报告内容：";
            // 
            // comboReportType
            // 
            this.comboReportType.DisableItemIndexs = null;
            this.comboReportType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportType.FormattingEnabled = true;
            this.comboReportType.ItemFont = new System.Drawing.Font("宋体", 9F);
            this.comboReportType.Items.AddRange(new object[] {
            "请选择",
            "推广计划",
            "推广组",
            "创意",
            "关键词",
            "投放网络",
            "兴趣"});
            this.comboReportType.Location = new System.Drawing.Point(91, 445);
            this.comboReportType.Name = "comboReportType";
            this.comboReportType.Size = new System.Drawing.Size(130, 22);
            this.comboReportType.TabIndex = 6;
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(2)))), ((int)(((byte)(0)))));
            this.lblWarning.Location = new System.Drawing.Point(227, 450);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(353, 12);
            this.lblWarning.TabIndex = 7;
            this.lblWarning.Text = "报告内容不能大于统计范围，请重新选择报告内容或调整统计范围";
            this.lblWarning.Visible = false;
            // 
            // lblEveryDay
            // 
            this.lblEveryDay.AutoSize = true;
            this.lblEveryDay.Location = new System.Drawing.Point(20, 484);
            this.lblEveryDay.Name = "lblEveryDay";
            this.lblEveryDay.Size = new System.Drawing.Size(71, 12);
            this.lblEveryDay.TabIndex = 8;
            this.lblEveryDay.Text = "分天/汇总：";
            // 
            // rbtEveryDay
            // 
            this.rbtEveryDay.AutoSize = true;
            this.rbtEveryDay.Location = new System.Drawing.Point(91, 482);
            this.rbtEveryDay.Name = "rbtEveryDay";
            this.rbtEveryDay.Size = new System.Drawing.Size(71, 16);
            this.rbtEveryDay.TabIndex = 9;
            this.rbtEveryDay.TabStop = true;
            this.rbtEveryDay.Text = "分天报告";
            this.rbtEveryDay.UseVisualStyleBackColor = true;
            // 
            // rbtSummaryWithoutInfo
            // 
            this.rbtSummaryWithoutInfo.AutoSize = true;
            this.rbtSummaryWithoutInfo.Checked = true;
            this.rbtSummaryWithoutInfo.Location = new System.Drawing.Point(198, 482);
            this.rbtSummaryWithoutInfo.Name = "rbtSummaryWithoutInfo";
            this.rbtSummaryWithoutInfo.Size = new System.Drawing.Size(107, 16);
            this.rbtSummaryWithoutInfo.TabIndex = 10;
            this.rbtSummaryWithoutInfo.TabStop = true;
            this.rbtSummaryWithoutInfo.Text = "汇总无属性信息";
            this.rbtSummaryWithoutInfo.UseVisualStyleBackColor = true;
            // 
            // rbtSummaryWithInfo
            // 
            this.rbtSummaryWithInfo.AutoSize = true;
            this.rbtSummaryWithInfo.Location = new System.Drawing.Point(334, 482);
            this.rbtSummaryWithInfo.Name = "rbtSummaryWithInfo";
            this.rbtSummaryWithInfo.Size = new System.Drawing.Size(107, 16);
            this.rbtSummaryWithInfo.TabIndex = 11;
            this.rbtSummaryWithInfo.TabStop = true;
            this.rbtSummaryWithInfo.Text = "汇总有属性信息";
            this.rbtSummaryWithInfo.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(474, 530);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(78, 22);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "确认";
            this.btnOk.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(558, 530);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 22);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // exportSEMObjectTreeView1
            // 
            this.exportSEMObjectTreeView1.Location = new System.Drawing.Point(91, 50);
            this.exportSEMObjectTreeView1.Name = "exportSEMObjectTreeView1";
            this.exportSEMObjectTreeView1.Padding = new System.Windows.Forms.Padding(16, 7, 16, 0);
            this.exportSEMObjectTreeView1.Size = new System.Drawing.Size(545, 343);
            this.exportSEMObjectTreeView1.TabIndex = 3;
            this.exportSEMObjectTreeView1.Title = "请选择要导出的推广计划和推广单元：";
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.White;
            this.lblDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDate.Location = new System.Drawing.Point(91, 16);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(232, 24);
            this.lblDate.TabIndex = 14;
            this.lblDate.Text = "date";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateWarning
            // 
            this.lblDateWarning.AutoSize = true;
            this.lblDateWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(2)))), ((int)(((byte)(0)))));
            this.lblDateWarning.Location = new System.Drawing.Point(332, 22);
            this.lblDateWarning.Name = "lblDateWarning";
            this.lblDateWarning.Size = new System.Drawing.Size(239, 12);
            this.lblDateWarning.TabIndex = 15;
            this.lblDateWarning.Text = "您只能下载2011.6.23以后的关键词统计报告";
            this.lblDateWarning.Visible = false;
            // 
            // BeidouExportPerformanceDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(655, 562);
            this.Controls.Add(this.lblDateWarning);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rbtSummaryWithInfo);
            this.Controls.Add(this.rbtSummaryWithoutInfo);
            this.Controls.Add(this.rbtEveryDay);
            this.Controls.Add(this.lblEveryDay);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.comboReportType);
            this.Controls.Add(this.lblPerformanceType);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.exportSEMObjectTreeView1);
            this.Controls.Add(this.lblPerformanceRange);
            this.Controls.Add(this.lblDateRange);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(671, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(671, 600);
            this.Name = "BeidouExportPerformanceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出统计报告";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
