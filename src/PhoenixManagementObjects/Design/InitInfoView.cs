/*
 * Shows a no-data notice whose blue, hand-cursor label runs the caller-supplied GetLatestAO
 * callback when clicked, if one is set.
 */
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 输出当前结果为无数据的控件
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public partial class InitInfoView : UserControl
    {
        public System.Action GetLatestAO;
        public InitInfoView()
        {
            InitializeComponent();
            pictMark.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.High_Quality_Idea];
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
            if(GetLatestAO != null)
                GetLatestAO();
        }

        public void SetCenter()
        {
            // Needs a parent; the view fills it and centres the label, e.g. a 400x300 parent and a
            // 100x14 label give (150,143).
            this.Width = this.Parent.Width;
            this.Height = this.Parent.Height;
            this.label1.Location = new Point( Width / 2 - this.label1.Width / 2, Height / 2 - this.label1.Height / 2);
            pictMark.Visible = false;
        }
    }

 
}
