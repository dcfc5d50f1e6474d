using System.ComponentModel;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    partial class FileImportMode
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileImportMode));
            this.label1 = new System.Windows.Forms.Label();
            this.importOnlyKeywordRadioBtn = new System.Windows.Forms.RadioButton();
            this.importByStruRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // importOnlyKeywordRadioBtn
            // 
            this.importOnlyKeywordRadioBtn.AccessibleDescription = null;
            this.importOnlyKeywordRadioBtn.AccessibleName = null;
            resources.ApplyResources(this.importOnlyKeywordRadioBtn, "importOnlyKeywordRadioBtn");
            this.importOnlyKeywordRadioBtn.BackgroundImage = null;
            this.importOnlyKeywordRadioBtn.Font = null;
            this.importOnlyKeywordRadioBtn.Name = "importOnlyKeywordRadioBtn";
            this.importOnlyKeywordRadioBtn.TabStop = true;
            this.importOnlyKeywordRadioBtn.UseVisualStyleBackColor = true;
            // 
            // importByStruRadioBtn
            // 
            this.importByStruRadioBtn.AccessibleDescription = null;
            this.importByStruRadioBtn.AccessibleName = null;
            resources.ApplyResources(this.importByStruRadioBtn, "importByStruRadioBtn");
            this.importByStruRadioBtn.BackgroundImage = null;
            this.importByStruRadioBtn.Font = null;
            this.importByStruRadioBtn.Name = "importByStruRadioBtn";
            this.importByStruRadioBtn.TabStop = true;
            this.importByStruRadioBtn.UseVisualStyleBackColor = true;
            // 
            // FileImportMode
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.importByStruRadioBtn);
            this.Controls.Add(this.importOnlyKeywordRadioBtn);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "FileImportMode";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton importOnlyKeywordRadioBtn;
        private System.Windows.Forms.RadioButton importByStruRadioBtn;
    }
}
