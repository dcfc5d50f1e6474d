using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
namespace GarveRel.PhoenixManagementObjects.Design.KT.Import {
    partial class AccountImportDialog {
        private IContainer components;
        private Panel accountInfoPanel;
        private Panel accountImportPanel;
        private SageButton okButton;
        private SageButton cancelBtn;
        private SageGridView accountGridView;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountImportDialog));
            this.accountInfoPanel = new Panel();
            this.accountGridView = new SageGridView();
            this.accountImportPanel = new Panel();
            this.okButton = new SageButton();
            this.cancelBtn = new SageButton();
            this.accountInfoPanel.SuspendLayout();
            ((ISupportInitialize)this.accountGridView).BeginInit();
            this.SuspendLayout();
            // 
            // accountInfoPanel
            // 
            this.accountInfoPanel.Controls.Add(this.accountGridView);
            resources.ApplyResources(this.accountInfoPanel, "accountInfoPanel");
            this.accountInfoPanel.Name = "accountInfoPanel";
            // 
            // accountGridView
            // 
            this.accountGridView.AllowUserToAddRows = false;
            this.accountGridView.AllowUserToDeleteRows = false;
            this.accountGridView.AllowUserToOrderColumns = true;
            this.accountGridView.AllowUserToResizeRows = false;
            this.accountGridView.FirstSelectRowIndex = -1;
            resources.ApplyResources(this.accountGridView, "accountGridView");
            this.accountGridView.Name = "accountGridView";
            this.accountGridView.PreviousSelectedRow = null;
            this.accountGridView.RowHeight = 22;
            // 
            // accountImportPanel
            // 
            this.accountImportPanel.BackColor = Color.White;
            resources.ApplyResources(this.accountImportPanel, "accountImportPanel");
            this.accountImportPanel.Name = "accountImportPanel";
            // 
            // okButton
            // 
            this.okButton.DescriptionFont = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.TextFont = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DescriptionFont = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.TextFont = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // AccountImportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.accountImportPanel);
            this.Controls.Add(this.accountInfoPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountImportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.accountInfoPanel.ResumeLayout(false);
            ((ISupportInitialize)this.accountGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
