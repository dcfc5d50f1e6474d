using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage
{
    partial class SiteEditor
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteEditor));
            this.LBSite = new System.Windows.Forms.Label();
            this.txtSite = new PhoenixBaiduTextInputEditor();
            this.txtPrice = new PhoenixBaiduTextInputEditor();
            this.LBPrice = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LBSite
            // 
            resources.ApplyResources(this.LBSite, "LBSite");
            this.LBSite.ForeColor = System.Drawing.Color.DimGray;
            this.LBSite.Name = "LBSite";
            // 
            // txtSite
            // 
            resources.ApplyResources(this.txtSite, "txtSite");
            this.txtSite.AllowNullValue = false;
            this.txtSite.DefaultMultiDisplayText = null;
            this.txtSite.DefaultSingleDisplayText = null;
            this.txtSite.ForeColor = System.Drawing.Color.Black;
            this.txtSite.GetMultiDefaultValueFunc = null;
            this.txtSite.GetMultiDefaultValueLeaveFunc = null;
            this.txtSite.GetSignDefaultValueFunc = null;
            this.txtSite.MaxByteLength = 0;
            this.txtSite.MaxDouble = null;
            this.txtSite.MinDouble = null;
            this.txtSite.Name = "txtSite";
            this.txtSite.GotFocus += new System.EventHandler(this.txtSite_GotFocus);
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.AllowNullValue = false;
            this.txtPrice.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.txtPrice.DefaultMultiDisplayText = null;
            this.txtPrice.DefaultSingleDisplayText = null;
            this.txtPrice.ForeColor = System.Drawing.Color.Black;
            this.txtPrice.GetMultiDefaultValueFunc = null;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtPrice.GetSignDefaultValueFunc = null;
            this.txtPrice.MaxByteLength = 0;
            this.txtPrice.MaxDouble = null;
            this.txtPrice.MinDouble = null;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.GotFocus += new System.EventHandler(this.txtPrice_GotFocus);
            // 
            // LBPrice
            // 
            resources.ApplyResources(this.LBPrice, "LBPrice");
            this.LBPrice.ForeColor = System.Drawing.Color.DimGray;
            this.LBPrice.Name = "LBPrice";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.ForeColor = System.Drawing.Color.DimGray;
            this.lblUnit.Name = "lblUnit";
            // 
            // SiteEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.txtSite);
            this.Controls.Add(this.LBPrice);
            this.Controls.Add(this.LBSite);
            this.Name = "SiteEditor";
            this.BackColor = System.Drawing.Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PhoenixBaiduTextInputEditor txtSite;
        private System.Windows.Forms.Label LBSite;
        private PhoenixBaiduTextInputEditor txtPrice;
        private System.Windows.Forms.Label LBPrice;
        private System.Windows.Forms.Label lblUnit;
    }
}
