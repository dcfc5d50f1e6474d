using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    partial class FileSelectionCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectionCtrl));
            this.fileNameTextbox = new System.Windows.Forms.TextBox();
            this.selectedFileBtn = new GarveRel.Search.Presentation.Controls.SageButton();
            this.SuspendLayout();
            // 
            // fileNameTextbox
            // 
            resources.ApplyResources(this.fileNameTextbox, "fileNameTextbox");
            this.fileNameTextbox.Name = "fileNameTextbox";
            // 
            // selectedFileBtn
            // 
            this.selectedFileBtn.DescriptionFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.selectedFileBtn, "selectedFileBtn");
            this.selectedFileBtn.Name = "selectedFileBtn";
            this.selectedFileBtn.TabStop = false;
            this.selectedFileBtn.TextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedFileBtn.UseVisualStyleBackColor = true;
            // 
            // FileSelectionCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectedFileBtn);
            this.Controls.Add(this.fileNameTextbox);
            this.Name = "FileSelectionCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox fileNameTextbox;
        private SageButton selectedFileBtn;
    }
}
