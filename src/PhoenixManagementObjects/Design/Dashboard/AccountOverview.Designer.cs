namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    partial class AccountOverview
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountOverview));
            this.lblRegionTargetValue = new System.Windows.Forms.Label();
            this.labExcludeIPValue = new System.Windows.Forms.Label();
            this.lblExcludeIP = new System.Windows.Forms.Label();
            this.lblRegionTarget = new System.Windows.Forms.Label();
            this.labBudget = new System.Windows.Forms.Label();
            this.tabLayoutRegionTarget = new System.Windows.Forms.TableLayoutPanel();
            this.lblBudgetErrFix = new System.Windows.Forms.Label();
            this.lblBudgetValue = new System.Windows.Forms.Label();
            this.lblBalance = new System.Windows.Forms.Label();
            this.lblBalanceValue = new System.Windows.Forms.Label();
            this.lblLastDayCost = new System.Windows.Forms.Label();
            this.lblCostRate = new System.Windows.Forms.Label();
            this.lblLastDayCostValue = new System.Windows.Forms.Label();
            this.lblCostRateValue = new System.Windows.Forms.Label();
            this.pnlEditorAccountNameArea = new System.Windows.Forms.Panel();
            this.toolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblBudgetErr = new System.Windows.Forms.Label();
            this.ptxCostRate = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlEditorAccountNameArea.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxCostRate)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRegionTargetValue
            // 
            resources.ApplyResources(this.lblRegionTargetValue, "lblRegionTargetValue");
            this.lblRegionTargetValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRegionTargetValue.ForeColor = System.Drawing.Color.Blue;
            this.lblRegionTargetValue.Name = "lblRegionTargetValue";
            // 
            // labExcludeIPValue
            // 
            resources.ApplyResources(this.labExcludeIPValue, "labExcludeIPValue");
            this.labExcludeIPValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labExcludeIPValue.ForeColor = System.Drawing.Color.Blue;
            this.labExcludeIPValue.Name = "labExcludeIPValue";
            // 
            // lblExcludeIP
            // 
            resources.ApplyResources(this.lblExcludeIP, "lblExcludeIP");
            this.lblExcludeIP.ForeColor = System.Drawing.Color.DimGray;
            this.lblExcludeIP.Name = "lblExcludeIP";
            // 
            // lblRegionTarget
            // 
            resources.ApplyResources(this.lblRegionTarget, "lblRegionTarget");
            this.lblRegionTarget.ForeColor = System.Drawing.Color.DimGray;
            this.lblRegionTarget.Name = "lblRegionTarget";
            // 
            // labBudget
            // 
            resources.ApplyResources(this.labBudget, "labBudget");
            this.labBudget.ForeColor = System.Drawing.Color.DimGray;
            this.labBudget.Name = "labBudget";
            // 
            // tabLayoutRegionTarget
            // 
            resources.ApplyResources(this.tabLayoutRegionTarget, "tabLayoutRegionTarget");
            this.tabLayoutRegionTarget.ForeColor = System.Drawing.Color.Blue;
            this.tabLayoutRegionTarget.Name = "tabLayoutRegionTarget";
            // 
            // lblBudgetErrFix
            // 
            resources.ApplyResources(this.lblBudgetErrFix, "lblBudgetErrFix");
            this.lblBudgetErrFix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBudgetErrFix.ForeColor = System.Drawing.Color.Blue;
            this.lblBudgetErrFix.Name = "lblBudgetErrFix";
            // 
            // lblBudgetValue
            // 
            resources.ApplyResources(this.lblBudgetValue, "lblBudgetValue");
            this.lblBudgetValue.Name = "lblBudgetValue";
            // 
            // lblBalance
            // 
            resources.ApplyResources(this.lblBalance, "lblBalance");
            this.lblBalance.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblBalance.ForeColor = System.Drawing.Color.DimGray;
            this.lblBalance.Name = "lblBalance";
            // 
            // lblBalanceValue
            // 
            resources.ApplyResources(this.lblBalanceValue, "lblBalanceValue");
            this.lblBalanceValue.Name = "lblBalanceValue";
            // 
            // lblLastDayCost
            // 
            resources.ApplyResources(this.lblLastDayCost, "lblLastDayCost");
            this.lblLastDayCost.ForeColor = System.Drawing.Color.DimGray;
            this.lblLastDayCost.Name = "lblLastDayCost";
            // 
            // lblCostRate
            // 
            resources.ApplyResources(this.lblCostRate, "lblCostRate");
            this.lblCostRate.ForeColor = System.Drawing.Color.DimGray;
            this.lblCostRate.Name = "lblCostRate";
            // 
            // lblLastDayCostValue
            // 
            resources.ApplyResources(this.lblLastDayCostValue, "lblLastDayCostValue");
            this.lblLastDayCostValue.Name = "lblLastDayCostValue";
            // 
            // lblCostRateValue
            // 
            resources.ApplyResources(this.lblCostRateValue, "lblCostRateValue");
            this.lblCostRateValue.Name = "lblCostRateValue";
            // 
            // pnlEditorAccountNameArea
            // 
            resources.ApplyResources(this.pnlEditorAccountNameArea, "pnlEditorAccountNameArea");
            this.pnlEditorAccountNameArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlEditorAccountNameArea.Controls.Add(this.toolStrip1);
            this.pnlEditorAccountNameArea.Name = "pnlEditorAccountNameArea";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.StyleName = "DashboardAOToolStrip";
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblPrompt.Name = "lblPrompt";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pnlEditorAccountNameArea);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Controls.Add(this.lblPrompt);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources._1319115604_refresh;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Paint += new System.Windows.Forms.PaintEventHandler(this.btnRefresh_Paint);
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblBudgetErr
            // 
            resources.ApplyResources(this.lblBudgetErr, "lblBudgetErr");
            this.lblBudgetErr.ForeColor = System.Drawing.Color.Red;
            this.lblBudgetErr.Name = "lblBudgetErr";
            // 
            // ptxCostRate
            // 
            this.ptxCostRate.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.cost_rate_none;
            resources.ApplyResources(this.ptxCostRate, "ptxCostRate");
            this.ptxCostRate.Name = "ptxCostRate";
            this.ptxCostRate.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labBudget);
            this.flowLayoutPanel1.Controls.Add(this.lblBudgetValue);
            this.flowLayoutPanel1.Controls.Add(this.lblBudgetErr);
            this.flowLayoutPanel1.Controls.Add(this.lblBudgetErrFix);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // AccountOverview
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ptxCostRate);
            this.Controls.Add(this.lblCostRateValue);
            this.Controls.Add(this.lblLastDayCostValue);
            this.Controls.Add(this.lblCostRate);
            this.Controls.Add(this.lblLastDayCost);
            this.Controls.Add(this.lblRegionTargetValue);
            this.Controls.Add(this.labExcludeIPValue);
            this.Controls.Add(this.lblExcludeIP);
            this.Controls.Add(this.lblRegionTarget);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblBalanceValue);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.tabLayoutRegionTarget);
            this.Name = "AccountOverview";
            this.pnlEditorAccountNameArea.ResumeLayout(false);
            this.pnlEditorAccountNameArea.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxCostRate)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRegionTargetValue;
        private System.Windows.Forms.Label labExcludeIPValue;
        private System.Windows.Forms.Label lblExcludeIP;
        private System.Windows.Forms.Label lblRegionTarget;
        private System.Windows.Forms.Label labBudget;
        private System.Windows.Forms.TableLayoutPanel tabLayoutRegionTarget;
        private System.Windows.Forms.Label lblBudgetErrFix;
        private System.Windows.Forms.Label lblBudgetValue;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label lblBalanceValue;
        private System.Windows.Forms.Label lblLastDayCost;
        private System.Windows.Forms.Label lblCostRate;
        private System.Windows.Forms.Label lblLastDayCostValue;
        private System.Windows.Forms.Label lblCostRateValue;
        private System.Windows.Forms.Panel pnlEditorAccountNameArea;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblBudgetErr;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox ptxCostRate;
        private GarveRel.Search.Presentation.Controls.SageToolStrip toolStrip1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
