using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
namespace GarveRel.PhoenixManagementObjects.Design.AO {
	partial class AOCoreWordsEditorPanel {
		
		private IContainer components;
		private Label lblName;
		private PhoenixTextInputEditor txtKeywordName;
		private Label lblBid;
		private SEMObjectInputTypePropertyEditor txtPrice;
		private Panel panel1;
		private Label lblCamp;
		private Label lblAdgroup;
		private Label lblCampName;
		private Label lblAdgroupName;
		private Panel panel2;
		private Label lblQuality;
		private Label lblPause;
		private PictureBox imgQuality;
		private ComboBox cbPaused;
		private ToolTip qualityTooltips;
		
		#region Component Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			 this.components = new System.ComponentModel.Container();
			 System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AOCoreWordsEditorPanel));
			this.lblName = new System.Windows.Forms.Label();
			this.lblBid = new System.Windows.Forms.Label();
			this.txtPrice = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCamp = new System.Windows.Forms.Label();
			this.lblAdgroup = new System.Windows.Forms.Label();
			this.lblCampName = new System.Windows.Forms.Label();
			this.lblAdgroupName = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblQuality = new System.Windows.Forms.Label();
			this.lblPause = new System.Windows.Forms.Label();
			this.cbPaused = new System.Windows.Forms.ComboBox();
			this.qualityTooltips = new System.Windows.Forms.ToolTip(this.components);
			this.imgQuality = new System.Windows.Forms.PictureBox();
			this.txtKeywordName = new PhoenixTextInputEditor();
			((System.ComponentModel.ISupportInitialize)(this.imgQuality)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AccessibleDescription = null;
			this.lblName.AccessibleName = null;
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Font = null;
			this.lblName.Name = "lblName";
			this.qualityTooltips.SetToolTip(this.lblName, resources.GetString("lblName.ToolTip"));
			// 
			// lblBid
			// 
			this.lblBid.AccessibleDescription = null;
			this.lblBid.AccessibleName = null;
			resources.ApplyResources(this.lblBid, "lblBid");
			this.lblBid.Font = null;
			this.lblBid.Name = "lblBid";
			this.qualityTooltips.SetToolTip(this.lblBid, resources.GetString("lblBid.ToolTip"));
			// 
			// txtPrice
			// 
			this.txtPrice.AccessibleDescription = null;
			this.txtPrice.AccessibleName = null;
			this.txtPrice.AllowNullValue = false;
			resources.ApplyResources(this.txtPrice, "txtPrice");
			this.txtPrice.BackgroundImage = null;
			this.txtPrice.DefaultMultiDisplayText = null;
			this.txtPrice.DefaultSingleDisplayText = null;
			this.txtPrice.Font = null;
			this.txtPrice.ForeColor = System.Drawing.Color.Black;
			this.txtPrice.GetMultiDefaultValueFunc = null;
			this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
			this.txtPrice.GetSignDefaultValueFunc = null;
			this.txtPrice.MaxByteLength = 0;
			this.txtPrice.MaxDouble = null;
			this.txtPrice.MinDouble = null;
			this.txtPrice.Name = "txtPrice";
			this.qualityTooltips.SetToolTip(this.txtPrice, resources.GetString("txtPrice.ToolTip"));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.BackgroundImage = null;
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.qualityTooltips.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// lblCamp
			// 
			this.lblCamp.AccessibleDescription = null;
			this.lblCamp.AccessibleName = null;
			resources.ApplyResources(this.lblCamp, "lblCamp");
			this.lblCamp.Font = null;
			this.lblCamp.Name = "lblCamp";
			this.qualityTooltips.SetToolTip(this.lblCamp, resources.GetString("lblCamp.ToolTip"));
			// 
			// lblAdgroup
			// 
			this.lblAdgroup.AccessibleDescription = null;
			this.lblAdgroup.AccessibleName = null;
			resources.ApplyResources(this.lblAdgroup, "lblAdgroup");
			this.lblAdgroup.Font = null;
			this.lblAdgroup.Name = "lblAdgroup";
			this.qualityTooltips.SetToolTip(this.lblAdgroup, resources.GetString("lblAdgroup.ToolTip"));
			// 
			// lblCampName
			// 
			this.lblCampName.AccessibleDescription = null;
			this.lblCampName.AccessibleName = null;
			resources.ApplyResources(this.lblCampName, "lblCampName");
			this.lblCampName.Font = null;
			this.lblCampName.Name = "lblCampName";
			this.qualityTooltips.SetToolTip(this.lblCampName, resources.GetString("lblCampName.ToolTip"));
			// 
			// lblAdgroupName
			// 
			this.lblAdgroupName.AccessibleDescription = null;
			this.lblAdgroupName.AccessibleName = null;
			resources.ApplyResources(this.lblAdgroupName, "lblAdgroupName");
			this.lblAdgroupName.Font = null;
			this.lblAdgroupName.Name = "lblAdgroupName";
			this.qualityTooltips.SetToolTip(this.lblAdgroupName, resources.GetString("lblAdgroupName.ToolTip"));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.BackgroundImage = null;
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			this.qualityTooltips.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			// 
			// lblQuality
			// 
			this.lblQuality.AccessibleDescription = null;
			this.lblQuality.AccessibleName = null;
			resources.ApplyResources(this.lblQuality, "lblQuality");
			this.lblQuality.Font = null;
			this.lblQuality.Name = "lblQuality";
			this.qualityTooltips.SetToolTip(this.lblQuality, resources.GetString("lblQuality.ToolTip"));
			// 
			// lblPause
			// 
			this.lblPause.AccessibleDescription = null;
			this.lblPause.AccessibleName = null;
			resources.ApplyResources(this.lblPause, "lblPause");
			this.lblPause.Font = null;
			this.lblPause.Name = "lblPause";
			this.qualityTooltips.SetToolTip(this.lblPause, resources.GetString("lblPause.ToolTip"));
			// 
			// cbPaused
			// 
			this.cbPaused.AccessibleDescription = null;
			this.cbPaused.AccessibleName = null;
			resources.ApplyResources(this.cbPaused, "cbPaused");
			this.cbPaused.BackgroundImage = null;
			this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPaused.Font = null;
			this.cbPaused.FormattingEnabled = true;
			this.cbPaused.Name = "cbPaused";
			this.qualityTooltips.SetToolTip(this.cbPaused, resources.GetString("cbPaused.ToolTip"));
			// 
			// imgQuality
			// 
			this.imgQuality.AccessibleDescription = null;
			this.imgQuality.AccessibleName = null;
			resources.ApplyResources(this.imgQuality, "imgQuality");
			this.imgQuality.BackgroundImage = null;
			this.imgQuality.Font = null;
			this.imgQuality.ImageLocation = null;
			this.imgQuality.Name = "imgQuality";
			this.imgQuality.TabStop = false;
			this.qualityTooltips.SetToolTip(this.imgQuality, resources.GetString("imgQuality.ToolTip"));
			// 
			// txtKeywordName
			// 
			this.txtKeywordName.AccessibleDescription = null;
			this.txtKeywordName.AccessibleName = null;
			this.txtKeywordName.AllowNullValue = false;
			resources.ApplyResources(this.txtKeywordName, "txtKeywordName");
			this.txtKeywordName.BackgroundImage = null;
			this.txtKeywordName.DefaultMultiDisplayText = null;
			this.txtKeywordName.DefaultSingleDisplayText = null;
			this.txtKeywordName.Font = null;
			this.txtKeywordName.ForeColor = System.Drawing.Color.Black;
			this.txtKeywordName.GetMultiDefaultValueFunc = null;
			this.txtKeywordName.GetMultiDefaultValueLeaveFunc = null;
			this.txtKeywordName.GetSignDefaultValueFunc = null;
			this.txtKeywordName.MaxByteLength = 0;
			this.txtKeywordName.MaxDouble = null;
			this.txtKeywordName.MinDouble = null;
			this.txtKeywordName.Name = "txtKeywordName";
			this.txtKeywordName.GotFocus += new System.EventHandler(this.txtKeywordName_GotFocus);
			this.qualityTooltips.SetToolTip(this.txtKeywordName, resources.GetString("txtKeywordName.ToolTip"));
			// 
			// AOCoreWordsEditorPanel
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.cbPaused);
			this.Controls.Add(this.imgQuality);
			this.Controls.Add(this.lblPause);
			this.Controls.Add(this.lblQuality);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblAdgroupName);
			this.Controls.Add(this.lblCampName);
			this.Controls.Add(this.lblAdgroup);
			this.Controls.Add(this.lblCamp);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtPrice);
			this.Controls.Add(this.lblBid);
			this.Controls.Add(this.txtKeywordName);
			this.Controls.Add(this.lblName);
			this.Font = null;
			this.Name = "AOCoreWordsEditorPanel";
			this.qualityTooltips.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.imgQuality)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
