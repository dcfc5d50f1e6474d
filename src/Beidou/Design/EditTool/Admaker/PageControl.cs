/*
 * Displays a pager with previous and next links around a sliding window of up to three numbered
 * page links. Setting PageCount chooses how many numbered links show, then redraws through the
 * same path as setting CurrentPage: CurrentPageChanged highlights the link whose text equals the
 * current page, sets whether previous and next are enabled, and calls RefreshLayout to resize the
 * control and place the links. Every click handler updates CurrentPage, sliding the window's
 * labels when stepping past its edge, and then invokes PageClick. The link texts are the only
 * record of which pages the window currently shows.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    public partial class PageControl : SageUserControl
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        private int currentPage = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        private int pageCount;

        /// <summary>
        /// 设置页码控件两侧的间距
        /// </summary>
        private int pageNumMargin = 13;

        /// <summary>
        /// 页码控件右侧到下一页控件的距离
        /// </summary>
        private int pagePadding = 4;

        /// <summary>
        /// 当前处于显示中的页码数
        /// </summary>
        private int pageDisplayCount = 3;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置需要显示的总页数
        /// </summary>
        public int PageCount
        { 
            get { return pageCount; }
            set
            {
                // The field is stored before redrawing because PageCountChanged reads it back
                // through PageCount.
                pageCount = value;
                PageCountChanged();
            }
        }

        /// <summary>
        /// 获取或设置当前页码
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                // The setter has no range check; the value is stored first so that handlers
                // reading currentPage after a redraw see the new page.
                currentPage = value;
                CurrentPageChanged(value);
            }
        }

        /// <summary>
        /// 页面点击事件处理委托
        /// </summary>
        public Action PageClick;

        /// <summary>
        /// 设置所有页码控件的可用性
        /// </summary>
        /// <param name="enable"></param>
        private void EnableAll(bool enable)
        {
           // A chained assignment, so all five links get the same enabled state.
           lkbLastPage.Enabled = lkbNextPage.Enabled = 
               linkFirstPage.Enabled = linkSecondPage.Enabled = linkThirdPage.Enabled = enable;
        }

        /// <summary>
        /// 重绘页码控件各控件的位置
        /// </summary>
        public void RefreshLayout()
        {
            // The width grows with each visible page link. With the designer sizes and three
            // visible links: 2*4 + 53 + 53 + (3+1)*13 + 3*11 = 199.
            this.Width = 2 * pagePadding + lkbLastPage.Width + lkbNextPage.Width + (pageDisplayCount + 1) * pageNumMargin +
                (linkFirstPage.Visible ? linkFirstPage.Width : 0) + (linkSecondPage.Visible ? linkSecondPage.Width : 0) + (linkThirdPage.Visible ? linkThirdPage.Width : 0);

            // The first page link always follows the previous link plus one margin, e.g. 4 + 53 +
            // 13 = 70. Hidden links are given a Left of 0 and add nothing to the width.
            linkFirstPage.Left = lkbLastPage.Left + lkbLastPage.Width + pageNumMargin;
            linkSecondPage.Left = linkSecondPage.Visible ? linkFirstPage.Left + linkFirstPage.Width + pageNumMargin : 0;
            linkThirdPage.Left = linkThirdPage.Visible ? linkSecondPage.Left + linkSecondPage.Width + pageNumMargin : 0;

            // This runs after Width is assigned, so the next link is placed relative to the new
            // right edge.
            lkbNextPage.Left = Width - 56;
        }

        /// <summary>
        /// 设置显示的页码属性
        /// </summary>
        public void JumpToFirstPage()
        {
            // Only the labels are reset. The highlight and the enabled states follow them only the
            // next time CurrentPage or PageCount is set.
            linkFirstPage.Text = "1";
            linkSecondPage.Text = "2";
            linkThirdPage.Text = "3";
        }

        /// <summary>
        /// 根据总页数值重绘网页控件界面
        /// </summary>
        private void PageCountChanged()
        {
            // A count of 0 or 1 shows only the first link. Any other value except 2, including a
            // negative one, shows all three.
            if (PageCount==1||PageCount==0)
            {
                // With current page 1, CurrentPageChanged then re-enables only the visible links
                // that do not match the page. It also disables next because 1 >= count and
                // previous because the page is 1, so everything stays disabled.
                EnableAll(false);
                linkSecondPage.Visible = false;
                linkThirdPage.Visible = false;
                pageDisplayCount = 1;
            }
            else if (PageCount == 2)
            {
                EnableAll(true);
                linkSecondPage.Visible = true;
                linkThirdPage.Visible = false;
                pageDisplayCount = 2;
            }
            else
            {
                EnableAll(true);
                linkSecondPage.Visible = true;
                linkThirdPage.Visible = true;
                pageDisplayCount = 3;
            }

            // Rerunning the page redraw reapplies the highlight and the previous and next states
            // for the new count.
            CurrentPageChanged(currentPage);
        }

        /// <summary>
        /// 根据当前页码绘制页面控件
        /// </summary>
        /// <param name="pageNum"></param>
        private void CurrentPageChanged(int pageNum)
        {
            int linkPageNum = 0;
            System.Drawing.Font FontP1 = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold); ;
            System.Drawing.Font FontP2 = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular); 

            // Each branch matches the page number against a link's text, not its position. If no
            // label equals the page, no link is highlighted or changed.
            if (int.TryParse(linkFirstPage.Text, out linkPageNum) && linkPageNum == pageNum)
            {
                //第一个页码选中，后边两个页码（如果有）变为可选
                linkFirstPage.Font = FontP1;
                linkFirstPage.Enabled = false;
                // A sibling link is clickable only if it is visible, so hidden links stay
                // disabled.
                linkSecondPage.Enabled = linkSecondPage.Visible;
                linkThirdPage.Enabled = linkThirdPage.Visible;
                // The selected link is centred vertically because its 12pt bold font is taller.
                // The others go back to a top of 6.
                linkFirstPage.Top = (Height - linkFirstPage.Height) / 2 - 1;
                if (linkSecondPage.Font.Bold)
                    linkSecondPage.Font= FontP2;
                if (linkThirdPage.Font.Bold)
                    linkThirdPage.Font = FontP2;
                linkSecondPage.Top = linkThirdPage.Top = 6;
            }
            else if (int.TryParse(linkSecondPage.Text, out linkPageNum) && linkPageNum == pageNum)
            {
                //第二个页码页选中，则第一个和第三个页码（如果有）均可选
                linkSecondPage.Font = FontP1;
                linkSecondPage.Enabled = false;
                linkFirstPage.Enabled = linkFirstPage.Visible;
                linkThirdPage.Enabled = linkThirdPage.Visible;
                linkSecondPage.Top = (Height - linkSecondPage.Height) / 2 - 1;
                if (linkFirstPage.Font.Bold)
                    linkFirstPage.Font = FontP2;
                if (linkThirdPage.Font.Bold)
                    linkThirdPage.Font = FontP2;
                linkFirstPage.Top = linkThirdPage.Top = 6;
            }
            else if (int.TryParse(linkThirdPage.Text, out linkPageNum) && linkPageNum == pageNum)
            {
                //第三个页码选中时第一个和第二个页面（如果可见）均设置为可选状态
                linkThirdPage.Font = FontP1;
                linkThirdPage.Enabled = false;
                linkFirstPage.Enabled = linkFirstPage.Visible;
                linkSecondPage.Enabled = linkSecondPage.Visible;
                linkThirdPage.Top = (Height - linkThirdPage.Height) / 2 - 1;
                if (linkSecondPage.Font.Bold)
                    linkSecondPage.Font = FontP2;
                if (linkFirstPage.Font.Bold)
                    linkFirstPage.Font = FontP2;
                linkSecondPage.Top = linkFirstPage.Top = 6;
            }

            // Both navigation links are re-enabled before the end checks, so a state left over
            // from an earlier page never persists.
            lkbNextPage.Enabled = lkbLastPage.Enabled = true;

            //导航到最后一页，取消下一页可选状态
            if (pageNum >= pageCount)
                lkbNextPage.Enabled = false;
            //导航到第一页，取消上一页可选状态
            if (pageNum == 1)
                lkbLastPage.Enabled = false;

            // The layout is redone last because the font changes above alter the AutoSize widths.
            RefreshLayout();
        }

        /// <summary>
        /// “下一页”超链接被单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lkbNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int thirdPageNum = 0;

            // This shifts the window only when the current page sits in the visible third slot.
            // For example, labels 1,2,3 with page 3 become 2,3,4, and the increment below then
            // highlights 4 in the third slot.
            if (linkThirdPage.Visible && int.TryParse(linkThirdPage.Text, out thirdPageNum) && thirdPageNum == currentPage)
            {
                linkFirstPage.Text = (currentPage - 1).ToString();
                linkSecondPage.Text = currentPage.ToString();
                linkThirdPage.Text = (currentPage + 1).ToString();
            }

            // Going through the property triggers the redraw before PageClick fires.
            CurrentPage++;
            OnPageClick();
        }

        /// <summary>
        /// 上一页超链接被单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lkbLastPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int firstPageNum = 0;

            // This is the mirror of the next handler. For example, labels 4,5,6 with page 4 become
            // 3,4,5, and the decrement then highlights 3 in the first slot.
            if (int.TryParse(linkFirstPage.Text, out firstPageNum) && firstPageNum == currentPage)
            {
                linkFirstPage.Text = (currentPage - 1).ToString();
                linkSecondPage.Text = currentPage.ToString();
                linkThirdPage.Text = (currentPage + 1).ToString();
            }

            CurrentPage--;
            OnPageClick();
        }

        /// <summary>
        /// 第一个页码被单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkFirstPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pageNum = 0;
            // If the label is not numeric, the page is left unchanged, but PageClick is still
            // raised.
            if (int.TryParse(linkFirstPage.Text, out pageNum))
                CurrentPage = pageNum;
            OnPageClick();
        }

        /// <summary>
        /// 第二个页码被单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkSecondPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pageNum = 0;
            if (int.TryParse(linkSecondPage.Text, out pageNum))
                CurrentPage = pageNum;
            OnPageClick();
        }

        /// <summary>
        /// 第三个页码被单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkThirdPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pageNum = 0;
            if (int.TryParse(linkThirdPage.Text, out pageNum))
                CurrentPage = pageNum;
            OnPageClick();
        }

        /// <summary>
        /// 页码被点击到页面控件事件
        /// </summary>
        private void OnPageClick()
        {
            // PageClick is called only after CurrentPage has been updated, so a subscriber reading
            // CurrentPage sees the newly selected page.
            if (PageClick != null)
                PageClick();
        }
    }
}
