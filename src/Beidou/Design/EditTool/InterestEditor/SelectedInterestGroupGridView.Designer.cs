namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    partial class SelectedInterestGroupGridView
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
            this.selectInterestGroupGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            ((System.ComponentModel.ISupportInitialize)(this.selectInterestGroupGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // selectInterestGroupGridView
            // 
            this.selectInterestGroupGridView.AllowUserToAddRows = false;
            this.selectInterestGroupGridView.AllowUserToDeleteRows = false;
            this.selectInterestGroupGridView.AllowUserToOrderColumns = true;
            this.selectInterestGroupGridView.AllowUserToResizeRows = false;
            this.selectInterestGroupGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectInterestGroupGridView.FirstSelectRowIndex = -1;
            this.selectInterestGroupGridView.GroupRowFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.selectInterestGroupGridView.Location = new System.Drawing.Point(0, 0);
            this.selectInterestGroupGridView.Name = "selectInterestGroupGridView";
            this.selectInterestGroupGridView.PreviousSelectedRow = null;
            this.selectInterestGroupGridView.RowHeight = 22;
            this.selectInterestGroupGridView.Size = new System.Drawing.Size(150, 150);
            this.selectInterestGroupGridView.TabIndex = 0;
            // 
            // SelectedInterestGroupGridView
            // 
            this.Controls.Add(this.selectInterestGroupGridView);
            this.Name = "SelectedInterestGroupGridView";
            ((System.ComponentModel.ISupportInitialize)(this.selectInterestGroupGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GarveRel.Search.Presentation.Controls.SageGridView selectInterestGroupGridView;
    }
}
