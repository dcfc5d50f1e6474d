namespace GarveRel.Beidou.Design.EditTool
{
    partial class BeidouAdvancedReplaceUrlDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouAdvancedReplaceUrlDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.rbReplaceUrl = new System.Windows.Forms.RadioButton();
            this.txtReplaceUrlForLink = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.btnChange = new GarveRel.Search.Presentation.Controls.SageButton();
            this.rbAppendText = new System.Windows.Forms.RadioButton();
            this.txtAppendText = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.rbRemoveParameter = new System.Windows.Forms.RadioButton();
            this.txtRemoveParameter = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.cbLinkUrl = new System.Windows.Forms.CheckBox();
            this.cbShowUrl = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLinkUrl = new System.Windows.Forms.Label();
            this.lblShowUrl = new System.Windows.Forms.Label();
            this.txtReplaceUrlForShow = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rbReplaceUrl
            // 
            resources.ApplyResources(this.rbReplaceUrl, "rbReplaceUrl");
            this.rbReplaceUrl.Name = "rbReplaceUrl";
            this.rbReplaceUrl.UseVisualStyleBackColor = true;
            this.rbReplaceUrl.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtReplaceUrlForLink
            // 
            resources.ApplyResources(this.txtReplaceUrlForLink, "txtReplaceUrlForLink");
            this.txtReplaceUrlForLink.Name = "txtReplaceUrlForLink";
            this.txtReplaceUrlForLink.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChange.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnChange.Name = "btnChange";
            this.btnChange.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // rbAppendText
            // 
            resources.ApplyResources(this.rbAppendText, "rbAppendText");
            this.rbAppendText.Name = "rbAppendText";
            this.rbAppendText.TabStop = true;
            this.rbAppendText.UseVisualStyleBackColor = true;
            this.rbAppendText.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtAppendText
            // 
            resources.ApplyResources(this.txtAppendText, "txtAppendText");
            this.txtAppendText.Name = "txtAppendText";
            this.txtAppendText.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // rbRemoveParameter
            // 
            resources.ApplyResources(this.rbRemoveParameter, "rbRemoveParameter");
            this.rbRemoveParameter.Name = "rbRemoveParameter";
            this.rbRemoveParameter.TabStop = true;
            this.rbRemoveParameter.UseVisualStyleBackColor = true;
            this.rbRemoveParameter.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtRemoveParameter
            // 
            resources.ApplyResources(this.txtRemoveParameter, "txtRemoveParameter");
            this.txtRemoveParameter.Name = "txtRemoveParameter";
            this.txtRemoveParameter.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbLinkUrl
            // 
            resources.ApplyResources(this.cbLinkUrl, "cbLinkUrl");
            this.cbLinkUrl.Checked = true;
            this.cbLinkUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLinkUrl.Name = "cbLinkUrl";
            this.cbLinkUrl.UseVisualStyleBackColor = true;
            this.cbLinkUrl.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // cbShowUrl
            // 
            resources.ApplyResources(this.cbShowUrl, "cbShowUrl");
            this.cbShowUrl.Checked = true;
            this.cbShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowUrl.Name = "cbShowUrl";
            this.cbShowUrl.UseVisualStyleBackColor = true;
            this.cbShowUrl.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Name = "label2";
            // 
            // lblLinkUrl
            // 
            resources.ApplyResources(this.lblLinkUrl, "lblLinkUrl");
            this.lblLinkUrl.Name = "lblLinkUrl";
            // 
            // lblShowUrl
            // 
            resources.ApplyResources(this.lblShowUrl, "lblShowUrl");
            this.lblShowUrl.Name = "lblShowUrl";
            // 
            // txtReplaceUrlForShow
            // 
            resources.ApplyResources(this.txtReplaceUrlForShow, "txtReplaceUrlForShow");
            this.txtReplaceUrlForShow.Name = "txtReplaceUrlForShow";
            this.txtReplaceUrlForShow.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // BeidouAdvancedReplaceUrlDialog
            // 
            this.AcceptButton = this.btnChange;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtReplaceUrlForShow);
            this.Controls.Add(this.lblShowUrl);
            this.Controls.Add(this.lblLinkUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbShowUrl);
            this.Controls.Add(this.cbLinkUrl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.txtRemoveParameter);
            this.Controls.Add(this.txtAppendText);
            this.Controls.Add(this.txtReplaceUrlForLink);
            this.Controls.Add(this.rbRemoveParameter);
            this.Controls.Add(this.rbAppendText);
            this.Controls.Add(this.rbReplaceUrl);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouAdvancedReplaceUrlDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbReplaceUrl;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtReplaceUrlForLink;
        private GarveRel.Search.Presentation.Controls.SageButton btnChange;
        private System.Windows.Forms.RadioButton rbAppendText;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtAppendText;
        private System.Windows.Forms.RadioButton rbRemoveParameter;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtRemoveParameter;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.CheckBox cbLinkUrl;
        private System.Windows.Forms.CheckBox cbShowUrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLinkUrl;
        private System.Windows.Forms.Label lblShowUrl;
        private GarveRel.Search.Presentation.Controls.CustomTextBox txtReplaceUrlForShow;
    }
}
