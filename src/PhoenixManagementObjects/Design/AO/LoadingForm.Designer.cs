using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO {
	partial class LoadingForm {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblMessage;
		private SageButton cancelBtn;
		private SageProgressBar progressBar;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
			this.lblMessage = new System.Windows.Forms.Label();
			this.cancelBtn = new SageButton();
			this.progressBar = new SageProgressBar();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.AccessibleDescription = null;
			this.lblMessage.AccessibleName = null;
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Font = null;
			this.lblMessage.Name = "lblMessage";
			// 
			// cancelBtn
			// 
			this.cancelBtn.AccessibleDescription = null;
			this.cancelBtn.AccessibleName = null;
			resources.ApplyResources(this.cancelBtn, "cancelBtn");
			this.cancelBtn.BackgroundImage = null;
			this.cancelBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cancelBtn.ExtraTextSize = new System.Drawing.Size(2, 0);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelBtn.UseVisualStyleBackColor = true;
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// progressBar
			// 
			this.progressBar.AccessibleDescription = null;
			this.progressBar.AccessibleName = null;
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.BackColor = System.Drawing.Color.Transparent;
			this.progressBar.BackgroundImage = null;
			this.progressBar.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
			this.progressBar.Font = null;
			this.progressBar.Name = "progressBar";
			// 
			// LoadingForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.lblMessage);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.VisibleChanged += new System.EventHandler(this.LoadingForm_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
