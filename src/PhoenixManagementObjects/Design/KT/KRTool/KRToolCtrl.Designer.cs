using GarveRel.Search.Presentation.Controls;
namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    partial class KRToolCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KRToolCtrl));
            this.panelKRToolTopBar = new System.Windows.Forms.Panel();
            this.labelKeywordTool = new System.Windows.Forms.Label();
            this.panelKRSearch = new System.Windows.Forms.Panel();
            this.panelKRResult = new System.Windows.Forms.Panel();
            this.panelKRToolTopBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelKRToolTopBar
            // 
            this.panelKRToolTopBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panelKRToolTopBar.Controls.Add(this.labelKeywordTool);
            resources.ApplyResources(this.panelKRToolTopBar, "panelKRToolTopBar");
            this.panelKRToolTopBar.Name = "panelKRToolTopBar";
            // 
            // labelKeywordTool
            // 
            resources.ApplyResources(this.labelKeywordTool, "labelKeywordTool");
            this.labelKeywordTool.Name = "labelKeywordTool";
            // 
            // panelKRSearch
            // 
            this.panelKRSearch.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.panelKRSearch, "panelKRSearch");
            this.panelKRSearch.Name = "panelKRSearch";
            // 
            // panelKRResult
            // 
            resources.ApplyResources(this.panelKRResult, "panelKRResult");
            this.panelKRResult.Name = "panelKRResult";
            // 
            // KRToolCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelKRResult);
            this.Controls.Add(this.panelKRSearch);
            this.Controls.Add(this.panelKRToolTopBar);
            this.Name = "KRToolCtrl";
            this.panelKRToolTopBar.ResumeLayout(false);
            this.panelKRToolTopBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelKRToolTopBar;
        private System.Windows.Forms.Label labelKeywordTool;
        private System.Windows.Forms.Panel panelKRSearch;
        private System.Windows.Forms.Panel panelKRResult;

    }
}
