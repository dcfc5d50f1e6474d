/*
 * Shows a message when loading suggestions fails, with a link that runs the GetLatestAO delegate
 * on a left click. SetCenter fits the panel to its parent and lays out the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class DownloadAOFailedView : UserControl
    {
        /// <summary>
        /// 点击获取最新优化建议
        /// </summary>
        public Action GetLatestAO;

        public DownloadAOFailedView()
        {
            InitializeComponent();
            
            this.pictMark.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Summary_24];
        }

        private void lblGetAO_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (GetLatestAO != null)
                {
                    GetLatestAO();
                }
            }
        }

        /// <summary>
        /// 设置元素位置居中
        /// </summary>
        public void SetCenter()
        {
            // Needs a parent. Example: in a 400×200 parent, a 100×20 label sits at (150, 90) and
            // the link starts at X 250 on the same row.
            this.Width = this.Parent.Width;
            this.Height = this.Parent.Height;
            this.label1.Location = new Point(this.Width/2 - label1.Width/2, this.Height/2 - label1.Height/2);
            this.lblGetAO.Location = new Point(label1.Location.X + label1.Width, label1.Location.Y); 
            this.pictMark.Visible =false;//加载失败不显示
        }
    }
}
