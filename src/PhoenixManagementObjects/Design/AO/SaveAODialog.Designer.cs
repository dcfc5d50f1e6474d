namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class SaveAODialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAODialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblCurrentInfo = new System.Windows.Forms.Label();
            this.saveProgressBar = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.infoGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.closeBtn = new GarveRel.Search.Presentation.Controls.SageButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentInfo
            // 
            this.lblCurrentInfo.AccessibleDescription = null;
            this.lblCurrentInfo.AccessibleName = null;
            resources.ApplyResources(this.lblCurrentInfo, "lblCurrentInfo");
            this.lblCurrentInfo.Font = null;
            this.lblCurrentInfo.Name = "lblCurrentInfo";
            // 
            // saveProgressBar
            // 
            this.saveProgressBar.AccessibleDescription = null;
            this.saveProgressBar.AccessibleName = null;
            resources.ApplyResources(this.saveProgressBar, "saveProgressBar");
            this.saveProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.saveProgressBar.BackgroundImage = null;
            this.saveProgressBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.saveProgressBar.Font = null;
            this.saveProgressBar.Name = "saveProgressBar";
            // 
            // infoGridView
            // 
            this.infoGridView.AccessibleDescription = null;
            this.infoGridView.AccessibleName = null;
            this.infoGridView.AllowUserToAddRows = false;
            this.infoGridView.AllowUserToDeleteRows = false;
            this.infoGridView.AllowUserToOrderColumns = true;
            this.infoGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.infoGridView, "infoGridView");
            this.infoGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.infoGridView.BackgroundImage = null;
            this.infoGridView.ColumnHeadersVisible = false;
            this.infoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.infoGridView.EnableHeadersVisualStyles = false;
            this.infoGridView.FirstSelectRowIndex = -1;
            this.infoGridView.Font = null;
            this.infoGridView.MultiSelect = false;
            this.infoGridView.Name = "infoGridView";
            this.infoGridView.PreviousSelectedRow = null;
            this.infoGridView.ReadOnly = true;
            this.infoGridView.RowHeight = 22;
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // closeBtn
            // 
            this.closeBtn.AccessibleDescription = null;
            this.closeBtn.AccessibleName = null;
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.BackgroundImage = null;
            this.closeBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.TextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = this.infoGridView.Width;
            // 
            // SaveAODialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.infoGridView);
            this.Controls.Add(this.saveProgressBar);
            this.Controls.Add(this.lblCurrentInfo);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveAODialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.saveAODialog_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCurrentInfo;
        private GarveRel.Search.Presentation.Controls.SageProgressBar saveProgressBar;
        private GarveRel.Search.Presentation.Controls.SageGridView infoGridView;
        private GarveRel.Search.Presentation.Controls.SageButton closeBtn;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }
}
