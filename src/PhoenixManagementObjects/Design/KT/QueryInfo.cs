/*
 * Shows a loading icon beside a status text and centres the pair horizontally whenever SetSize
 * resizes the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    /// <summary>
    /// 查询状态的显示内容
    /// </summary>
    public partial class QueryInfo : UserControl
    {
        public QueryInfo()
        {
            InitializeComponent();
        }

        #region 公开属性

        public String QueryInfoText
        {
            get
            {
                return this.queryInfoText.Text;
            }
            set
            {
                this.queryInfoText.Text = value;
            }
        }

        #endregion

        public void SetSize(int width, int height)
        {
            this.SetSize(new Size(width, height));
        }

        public void SetSize(Size size)
        {
            this.SuspendLayout();

            this.Width = size.Width;
            this.Height = size.Height;
            // Measures the current text, so set QueryInfoText before calling SetSize or the pair
            // will not be centred.
            Size textSize = TextRenderer.MeasureText(this.queryInfoText.Text, this.queryInfoText.Font);
            // Example: with width 200, height 40 and text 60 wide, the text lands at x
            // (200-60)/2+5 = 75 and the 16-pixel icon at x 70-16+5 = 59. Both tops sit at y 20,
            // half the height.
            this.queryInfoImg.Location = new Point((this.Width - textSize.Width) / 2 - this.queryInfoImg.Width + 5,
                                                   this.Height/2);
            this.queryInfoText.Location = new Point((this.Width - textSize.Width)/2 + 5, this.Height/2);

            this.ResumeLayout();
            this.PerformLayout();
        }
    }
}
