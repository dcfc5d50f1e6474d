/*
 * Sets up a fixed, modal-style dialog with a selection tree, an include-images check box and
 * import, export and cancel buttons. Both action handlers pass the work to the shared
 * BeidouBackupManagement.Manager and read back a nullable result. A null result leaves the dialog
 * as it is. A true or false result is reported through CloseWith, which sets DialogResult OK only
 * on success. A failure therefore keeps the window open so the user can try again.
 */
using System;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Controls;

namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// 网盟物料备份: the user ticks the campaigns and ad groups to back up, then exports them
    /// (optionally with their images) to a .bwb file, or imports such a file into the current
    /// account. Both jobs are done by BeidouBackupManagement.
    /// </summary>
    public class BeidouAccountBackupDialog : Form
    {
        /// <summary>
        /// Supplies the selection through GetExportSource; only the export handler reads it.
        /// </summary>
        private readonly ExportSEMObjectTreeView treeView;
        private readonly CheckBox chkIncludeImage;
        private readonly Button btnExport;
        private readonly Button btnImport;
        private readonly Button btnCancel;

        public BeidouAccountBackupDialog()
        {
            this.Text = "网盟物料备份";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(420, 460);

            this.treeView = new ExportSEMObjectTreeView();
            this.treeView.Title = "选择要备份的物料";
            this.treeView.SetBounds(10, 10, 400, 380);

            this.chkIncludeImage = new CheckBox();
            this.chkIncludeImage.Text = "包含图片";
            this.chkIncludeImage.AutoSize = true;
            this.chkIncludeImage.Location = new System.Drawing.Point(10, 400);

            // Import sits alone at the left, apart from export and cancel. Its handler reads
            // neither the tree nor the image box.
            this.btnImport = new Button();
            this.btnImport.Text = "导入副本";
            this.btnImport.SetBounds(10, 425, 90, 25);
            this.btnImport.Click += this.BtnImport_Click;

            this.btnExport = new Button();
            this.btnExport.Text = "导出副本";
            this.btnExport.SetBounds(220, 425, 90, 25);
            this.btnExport.Click += this.BtnExport_Click;

            this.btnCancel = new Button();
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(320, 425, 90, 25);
            // Giving the button DialogResult Cancel and making it the form's CancelButton lets
            // both a click and Esc close a modal dialog with Cancel, with no click handler needed.
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.CancelButton = this.btnCancel;
            this.Controls.AddRange(new Control[] { this.treeView, this.chkIncludeImage, this.btnImport, this.btnExport, this.btnCancel });
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            ExportSource source = this.treeView.GetExportSource();
            // A null source gets a warning and an early return, so neither the manager nor any
            // save dialog is reached.
            if (source == null)
            {
                MessageBox.Show(this, "请选择要备份的物料。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // null: the save dialog or the export was cancelled; the dialog stays open.
            bool? res = BeidouBackupManagement.Manager.Export(source, this.chkIncludeImage.Checked);
            if (res.HasValue)
            {
                this.CloseWith(res.Value, "导出副本");
            }
        }

        private void BtnImport_Click(object sender, EventArgs e)
        {
            bool? res = BeidouBackupManagement.Manager.Import();
            if (res.HasValue)
            {
                this.CloseWith(res.Value, "导入副本");
            }
        }

        /// <summary>
        /// Shows the job name with a success or failure suffix. Setting DialogResult on a modally
        /// shown form closes it, so only success ends the dialog.
        /// </summary>
        private void CloseWith(bool success, string job)
        {
            MessageBox.Show(this, job + (success ? "成功。" : "失败。"), this.Text, MessageBoxButtons.OK,
                success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            if (success)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
