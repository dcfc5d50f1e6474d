/*
 * Shows progress while suggestion packages download, with a loading picture, a message and a
 * cancel link. The owner sets PackageTypes. A confirmed left click on the link sets Cancel on each
 * type's downloader for the current account. SetCenter fits the panel to its parent and centres
 * the layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class DownloadAOInfoView : UserControl
    {
        /// <summary>
        /// 取消下载
        /// </summary>
        public Action OnCancel;

        /// <summary>
        /// 要下载的类型数组
        /// </summary>
        public AOPackageType[] PackageTypes{get;set;}

        public DownloadAOInfoView()
        {
            InitializeComponent();
            this.pictMark.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Summary_24];
            lblCancel.Enabled = true;
        }

        /// <summary>
        /// 设置元素位置居中
        /// </summary>
        public void SetCenter()
        {
            this.Width = this.Parent.Width;
            this.Height = this.Parent.Height;
            pictMark.Visible = false;
            // Example: in a 400×200 panel, a 100×20 label goes to (150, 90), a 16 px loading
            // picture to X 124, and an 80 px cancel link to (160, 115).
            this.label1.Location = new Point(this.Width / 2 - label1.Width / 2,
               this.Height / 2 - label1.Height / 2);
            pictureBox1.Location = new Point(label1.Location.X - pictureBox1.Width - 10,
                this.Height / 2 - pictureBox1.Height / 2);

            this.lblCancel.Location = new Point(this.Width / 2 - lblCancel.Width / 2,
                label1.Location.Y + label1.Height + 5);
        }

        private void lblCancel_Click(object sender, MouseEventArgs e)
        {
            // Right clicks, or an unset PackageTypes, do nothing and show no prompt.
            if (e.Button != MouseButtons.Left || PackageTypes == null)
            {
                return;
            }
            if (DialogResult.Yes == 
                SageMessageBox.Show(SR.AO_Getting_Package_Cancel_Tip, SR.MessageBox_Caption_Information,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information))
            {
                // Stays disabled after a confirmed cancel; in this class only the constructor
                // enables it.
                this.lblCancel.Enabled = false;//防止重复点击
                // Duplicates are kept out in case types share a downloader, and types with no
                // downloader are skipped.
                List<AODownloader> lstDownloader = new List<AODownloader>();
                foreach (AOPackageType packageType in PackageTypes)
                {
                    AODownloader downloader = null;
                    bool isOK = AODownloadManager.Instance.TryGetDownloader(SEMObjectManagementManager.Manager.CurrentAccount.ID, packageType, out downloader);
                    if (isOK)
                    {
                        if (!lstDownloader.Contains(downloader))
                        {
                            lstDownloader.Add(downloader);
                        }
                    }
                }
                if (lstDownloader.Count > 0)
                {
                    lstDownloader.ForEach(x => x.Cancel = true);
                }
            }
        }
    }
}
