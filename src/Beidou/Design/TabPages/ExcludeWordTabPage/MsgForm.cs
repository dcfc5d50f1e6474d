/*
 * Modal Yes/No confirmation. The caller constructs it with a mode and calls Show(tip). The mode is
 * stored before InitializeComponent runs and is read twice: for the checkbox's visibility and
 * again after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// Confirmation asked before a keyword or site moves between the chosen and the excluded
    /// lists: Show(tip) displays the tip with OK and Cancel and returns the button pressed. In
    /// ExcludeWord mode it also offers "不再提示"; ticking it and pressing OK turns the tip off for
    /// the current account (SEMObjectManagementManager.BeidouNeedTip).
    /// </summary>
    public class MsgForm : SageForm
    {
        private readonly MsgFormMode mode;
        private PictureBox picIcon;
        private Label lblTip;
        private CheckBox chkNoTip;
        private Button btnOK;
        private Button btnCancel;

        public MsgForm(MsgFormMode mode)
        {
            this.mode = mode;
            InitializeComponent();
            // Outside ExcludeWord mode the checkbox is hidden. Show also checks the mode, so a
            // hidden checkbox can never switch the tip off.
            this.chkNoTip.Visible = mode == MsgFormMode.ExcludeWord;
        }

        public DialogResult Show(string tip)
        {
            this.lblTip.Text = tip;
            DialogResult result = this.ShowDialog();
            // The setting is written only after OK. Cancelling with "不再提示" ticked leaves the tip
            // on.
            if (result == DialogResult.OK && this.mode == MsgFormMode.ExcludeWord && this.chkNoTip.Checked)
            {
                SEMObjectManagementManager.Manager.BeidouNeedTip = false;
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.picIcon = new PictureBox();
            this.lblTip = new Label();
            this.chkNoTip = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = SystemIcons.Question.ToBitmap();
            this.picIcon.Location = new Point(16, 18);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // lblTip
            // 
            this.lblTip.Location = new Point(60, 18);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(290, 60);
            // 
            // chkNoTip
            // 
            this.chkNoTip.AutoSize = true;
            this.chkNoTip.Location = new Point(60, 88);
            this.chkNoTip.Name = "chkNoTip";
            this.chkNoTip.TabIndex = 2;
            this.chkNoTip.Text = "不再提示";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(184, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(270, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // MsgForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(364, 156);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.chkNoTip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
