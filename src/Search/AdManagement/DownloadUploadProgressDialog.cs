/*
 * Shows a small fixed dialog that names the server activity in progress. When the dialog is built,
 * InitData asks ServerSycnUtils.IsSyncing for the busy account and its status and puts them into
 * lblMessage, or shows a no-activity message instead. The single button only closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement
{
    public class DownloadUploadProgressDialog : SageForm
    {
        private IContainer components = null;

        private SageButton btnCancel;
        private Label lblMessage;

        public DownloadUploadProgressDialog()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates lblMessage. The text is set once
            // here and does not update if the sync state changes while the dialog is open.
            InitData();
        }

        private void InitData()
        {
            SEMAccountBase currentAccount;
            SyncStatus syncStatus;
            // When this returns true, the account and status come from the first busy manager in
            // IsSyncing's check order, so only one activity is named even if several are running.
            if (ServerSycnUtils.IsSyncing(out currentAccount, out syncStatus))
            {
                lblMessage.Text = SR.ServerSyncingMessage2(currentAccount.Name, ServerSycnUtils.ToText(syncStatus));
            }
            else
            {
                lblMessage.Text = SR.DownloadUpload_NoActivityIsInProgress;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is both AcceptButton and CancelButton, so Enter and Esc also close the
            // dialog.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources.
        /// Because btnCancel's DialogResult is Cancel, ShowDialog returns Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadUploadProgressDialog));
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // DownloadUploadProgressDialog
            // 
            this.AcceptButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadUploadProgressDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
