/*
 * A top-level tab control that passes a 35-pixel tab strip height and a 3-pixel line height to its
 * base class. It paints the strip area as a light grey band, with a blue separator line and a blue
 * bar below it.
 */
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement
{
    class BeidouTabControl : TopLevelStyleTabControl
    {
        //顶层Tab的高度
        private const int TOP_TAB_HEIGHT = 35;
        //蓝色线条的下装饰线的高度
        private const int DARK_LINE_HEIGHT = 3;
        public BeidouTabControl()
            : base(TOP_TAB_HEIGHT,DARK_LINE_HEIGHT)
        { }

        //绘制自定义的panel
        protected override void OnPaintPanelTabLevel(Graphics g)
        {
            //添加背景色
            using (SolidBrush sb = new SolidBrush(Color.FromArgb(255, 247, 247, 247)))
            {
                // With ClientRectangle.Top at 0, this fills the full width from y 0 down to y 35,
                // the height of the tab strip.
                Rectangle rect = new Rectangle(ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width, ClientRectangle.Top + TOP_TAB_HEIGHT);
                g.FillRectangle(sb, rect);
            }
            //添加蓝色分隔线
            using (Pen pen = new Pen(ColorTranslator.FromHtml("#5C81D8")))
            {
                // The separator sits at y = Top + 35, just under the grey band, and the filled bar
                // below starts one pixel lower.
                g.DrawLine(pen, new Point(ClientRectangle.Left, ClientRectangle.Top + TOP_TAB_HEIGHT), new Point(ClientRectangle.Right, ClientRectangle.Top + TOP_TAB_HEIGHT));
            }
            using (SolidBrush sb = new SolidBrush(ColorTranslator.FromHtml("#5C81D8")))
            {
                Rectangle rect = new Rectangle(ClientRectangle.Left, ClientRectangle.Top + TOP_TAB_HEIGHT + 1, ClientRectangle.Width, ClientRectangle.Top + TOP_TAB_HEIGHT + DARK_LINE_HEIGHT);
                g.FillRectangle(sb, rect);
            }
        }
    }
}
