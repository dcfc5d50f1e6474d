/*
 * Offers a fixed dialog with a selection tree and export and cancel buttons. The export handler
 * passes the chosen objects to the shared BeidouImageExport.Instance, reports a true or false
 * result and closes with OK only on success.
 */
using System;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Controls;

namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// 导出图片: the user ticks the campaigns and ad groups whose image creatives are zipped by
    /// BeidouImageExport.
    /// </summary>
    public class BeidouImageExportForm : Form
    {
        private readonly ExportSEMObjectTreeView treeView;
        private readonly Button btnExport;
        private readonly Button btnCancel;

        public BeidouImageExportForm()
        {
            this.Text = "导出图片";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(420, 435);

            this.treeView = new ExportSEMObjectTreeView();
            this.treeView.Title = "选择要导出图片的物料";
            this.treeView.SetBounds(10, 10, 400, 380);

            this.btnExport = new Button();
            this.btnExport.Text = "导出";
            this.btnExport.SetBounds(220, 400, 90, 25);
            this.btnExport.Click += this.BtnExport_Click;

            this.btnCancel = new Button();
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(320, 400, 90, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            // With AcceptButton set, Enter runs the same export click handler as the button.
            this.AcceptButton = this.btnExport;
            this.CancelButton = this.btnCancel;
            this.Controls.AddRange(new Control[] { this.treeView, this.btnExport, this.btnCancel });
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            ExportSource source = this.treeView.GetExportSource();
            // An empty selection gets a warning and returns before the exporter is called.
            if (source == null)
            {
                MessageBox.Show(this, "请选择要导出图片的物料。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // null: the save dialog or the export was cancelled; the dialog stays open.
            bool? res = BeidouImageExport.Instance.Export(source);
            if (res.HasValue)
            {
                MessageBox.Show(this, res.Value ? "导出图片成功。" : "导出图片失败。", this.Text, MessageBoxButtons.OK,
                    res.Value ? MessageBoxIcon.Information : MessageBoxIcon.Error);
                // A failed export shows an error but leaves DialogResult unset, so the dialog
                // stays open for another try.
                if (res.Value)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
