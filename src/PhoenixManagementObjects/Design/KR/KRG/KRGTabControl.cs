/*
 * Tab control for the KRG dialog with a 32-pixel tab row, no dark line, a 10-pixel top margin, no
 * spacing between tabs and no painted panel background.
 */
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.Presentation.Controls;
using System.Drawing;
using System.Windows.Forms;//for layout


namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public class KRGTabControl:TopLevelStyleTabControl
    {
        private const int TOP_TAB_HEIGHT=32;//顶部tab页高度
        private const int DARK_LINE_HEIGHT = 0;//暗线高度
        public KRGTabControl():base(TOP_TAB_HEIGHT,DARK_LINE_HEIGHT)
        {
            // KRGSelectCampaignAdgroup's InitializeComponent later sets TabLevelHeight to 38,
            // replacing this value in that dialog.
            this.TabLevelHeight = TOP_TAB_HEIGHT;
            this.LayoutMargin = new Padding(0, 10, 0, 0);
            this.Spacing = 0;
        }

        /// <summary>
        /// 不绘制背景
        /// </summary>
        /// <param name="g"></param>
        protected override void OnPaintPanelTabLevel(Graphics g)
        {
            

        }

        

    }
}
