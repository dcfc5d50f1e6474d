namespace GarveRel.Search.AdManagement
{
    partial class SuggestionsForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionsForm));
            this.lblInformation = new System.Windows.Forms.Label();
            this.txtSuggestions = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lbProblemTitle = new System.Windows.Forms.Label();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.lbContact = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.cbUser = new System.Windows.Forms.ComboBox();
            this.lbUserType = new System.Windows.Forms.Label();
            this.lblInform = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lsblSuggestions = new System.Windows.Forms.Label();
            this.plLogo = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInformation
            // 
            this.lblInformation.AccessibleDescription = null;
            this.lblInformation.AccessibleName = null;
            resources.ApplyResources(this.lblInformation, "lblInformation");
            this.lblInformation.Name = "lblInformation";
            // 
            // txtSuggestions
            // 
            this.txtSuggestions.AccessibleDescription = null;
            this.txtSuggestions.AccessibleName = null;
            resources.ApplyResources(this.txtSuggestions, "txtSuggestions");
            this.txtSuggestions.BackgroundImage = null;
            this.txtSuggestions.Font = null;
            this.txtSuggestions.ForeColor = System.Drawing.Color.DarkGray;
            this.txtSuggestions.Name = "txtSuggestions";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Name = "label16";
            // 
            // lbProblemTitle
            // 
            this.lbProblemTitle.AccessibleDescription = null;
            this.lbProblemTitle.AccessibleName = null;
            resources.ApplyResources(this.lbProblemTitle, "lbProblemTitle");
            this.lbProblemTitle.Name = "lbProblemTitle";
            // 
            // txtContact
            // 
            this.txtContact.AccessibleDescription = null;
            this.txtContact.AccessibleName = null;
            resources.ApplyResources(this.txtContact, "txtContact");
            this.txtContact.BackgroundImage = null;
            this.txtContact.Font = null;
            this.txtContact.ForeColor = System.Drawing.Color.Black;
            this.txtContact.Name = "txtContact";
            // 
            // lbContact
            // 
            this.lbContact.AccessibleDescription = null;
            this.lbContact.AccessibleName = null;
            resources.ApplyResources(this.lbContact, "lbContact");
            this.lbContact.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbContact.Name = "lbContact";
            // 
            // lblCompany
            // 
            this.lblCompany.AccessibleDescription = null;
            this.lblCompany.AccessibleName = null;
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCompany.Name = "lblCompany";
            // 
            // txtCompany
            // 
            this.txtCompany.AccessibleDescription = null;
            this.txtCompany.AccessibleName = null;
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.BackgroundImage = null;
            this.txtCompany.Font = null;
            this.txtCompany.ForeColor = System.Drawing.Color.Black;
            this.txtCompany.Name = "txtCompany";
            // 
            // txtUserName
            // 
            this.txtUserName.AccessibleDescription = null;
            this.txtUserName.AccessibleName = null;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.BackgroundImage = null;
            this.txtUserName.Font = null;
            this.txtUserName.ForeColor = System.Drawing.Color.DarkGray;
            this.txtUserName.Name = "txtUserName";
            // 
            // cbUser
            // 
            this.cbUser.AccessibleDescription = null;
            this.cbUser.AccessibleName = null;
            resources.ApplyResources(this.cbUser, "cbUser");
            this.cbUser.BackgroundImage = null;
            this.cbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUser.Font = null;
            this.cbUser.FormattingEnabled = true;
            this.cbUser.Name = "cbUser";
            // 
            // lbUserType
            // 
            this.lbUserType.AccessibleDescription = null;
            this.lbUserType.AccessibleName = null;
            resources.ApplyResources(this.lbUserType, "lbUserType");
            this.lbUserType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbUserType.Name = "lbUserType";
            // 
            // lblInform
            // 
            this.lblInform.AccessibleDescription = null;
            this.lblInform.AccessibleName = null;
            resources.ApplyResources(this.lblInform, "lblInform");
            this.lblInform.Font = null;
            this.lblInform.ForeColor = System.Drawing.Color.DarkGray;
            this.lblInform.Name = "lblInform";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label1.Name = "label1";
            // 
            // lsblSuggestions
            // 
            this.lsblSuggestions.AccessibleDescription = null;
            this.lsblSuggestions.AccessibleName = null;
            resources.ApplyResources(this.lsblSuggestions, "lsblSuggestions");
            this.lsblSuggestions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lsblSuggestions.Name = "lsblSuggestions";
            // 
            // plLogo
            // 
            this.plLogo.AccessibleDescription = null;
            this.plLogo.AccessibleName = null;
            resources.ApplyResources(this.plLogo, "plLogo");
            this.plLogo.BackgroundImage = global::GarveRel.Search.AdManagement.Properties.Resources.Feedback_Logo;
            this.plLogo.Font = null;
            this.plLogo.Name = "plLogo";
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleDescription = null;
            this.btnSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.Font = null;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // SuggestionsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.plLogo);
            this.Controls.Add(this.lsblSuggestions);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInform);
            this.Controls.Add(this.txtSuggestions);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lbProblemTitle);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.lbContact);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.cbUser);
            this.Controls.Add(this.lbUserType);
            this.Controls.Add(this.lblInformation);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuggestionsForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.TextBox txtSuggestions;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbProblemTitle;
        private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label lbContact;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.ComboBox cbUser;
        private System.Windows.Forms.Label lbUserType;
        private System.Windows.Forms.Label lblInform;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lsblSuggestions;
        private System.Windows.Forms.Panel plLogo;
        private System.Windows.Forms.Button btnSubmit;
    }
}
