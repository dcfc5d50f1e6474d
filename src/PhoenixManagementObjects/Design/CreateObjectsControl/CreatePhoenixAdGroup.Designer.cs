namespace GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl
{
    partial class CreatePhoenixAdGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatePhoenixAdGroup));
            this.labName = new System.Windows.Forms.Label();
            this.txbName = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.labPrice = new System.Windows.Forms.Label();
            this.txbPrice = new System.Windows.Forms.NumericUpDown();
            this.labStatus = new System.Windows.Forms.Label();
            this.comboxStatus = new System.Windows.Forms.ComboBox();
            this.panelAdGroup = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txbPrice)).BeginInit();
            this.panelAdGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            resources.ApplyResources(this.labName, "labName");
            this.labName.MinimumSize = new System.Drawing.Size(0, 26);
            this.labName.Name = "labName";
            // 
            // txbName
            // 
            resources.ApplyResources(this.txbName, "txbName");
            this.txbName.AllowNullValue = false;
            this.txbName.DefaultMultiDisplayText = null;
            this.txbName.DefaultSingleDisplayText = null;
            this.txbName.GetMultiDefaultValueFunc = null;
            this.txbName.GetMultiDefaultValueLeaveFunc = null;
            this.txbName.GetSignDefaultValueFunc = null;
            this.txbName.IsTypeError = false;
            this.txbName.MaxByteLength = 0;
            this.txbName.MaxDouble = null;
            this.txbName.MinDouble = null;
            this.txbName.Name = "txbName";
            // 
            // labPrice
            // 
            resources.ApplyResources(this.labPrice, "labPrice");
            this.labPrice.MinimumSize = new System.Drawing.Size(0, 26);
            this.labPrice.Name = "labPrice";
            // 
            // txbPrice
            // 
            resources.ApplyResources(this.txbPrice, "txbPrice");
            this.txbPrice.DecimalPlaces = 2;
            this.txbPrice.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            131072});
            this.txbPrice.Name = "txbPrice";
            // 
            // labStatus
            // 
            resources.ApplyResources(this.labStatus, "labStatus");
            this.labStatus.MinimumSize = new System.Drawing.Size(0, 26);
            this.labStatus.Name = "labStatus";
            // 
            // comboxStatus
            // 
            resources.ApplyResources(this.comboxStatus, "comboxStatus");
            this.comboxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxStatus.FormattingEnabled = true;
            this.comboxStatus.Name = "comboxStatus";
            // 
            // panelAdGroup
            // 
            this.panelAdGroup.Controls.Add(this.label5);
            this.panelAdGroup.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelAdGroup, "panelAdGroup");
            this.panelAdGroup.Name = "panelAdGroup";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.comboxStatus, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txbPrice, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labStatus, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txbName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labPrice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.MinimumSize = new System.Drawing.Size(0, 26);
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.MinimumSize = new System.Drawing.Size(0, 26);
            this.label4.Name = "label4";
            // 
            // CreatePhoenixAdGroup
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAdGroup);
            this.Name = "CreatePhoenixAdGroup";
            ((System.ComponentModel.ISupportInitialize)(this.txbPrice)).EndInit();
            this.panelAdGroup.ResumeLayout(false);
            this.panelAdGroup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labName;
        private GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor txbName;
        private System.Windows.Forms.Label labPrice;
        private System.Windows.Forms.NumericUpDown txbPrice;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.ComboBox comboxStatus;
        private System.Windows.Forms.Panel panelAdGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

    }
}
