using System;
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.Search.AdManagement
{
    public class NewsLabel : TableLayoutPanel
    {

        private const int NewsWeight = 212;
        private const int NewsHeight = 26;

        private PhoenixManagementObjects.PhoenixNews news;
        public PhoenixManagementObjects.PhoenixNews News
        {
            get
            {
                return news;
            }
            set
            {
                news = value;
                ReloadNews();
            }
        }

        private ToolTip tooltip;
        private Label lbText;
        private Panel plImage;
        private Bitmap bgImage;

        public NewsLabel()
            : this(null)
        {
        }

        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewsLabel));

        public NewsLabel(PhoenixManagementObjects.PhoenixNews news)
        {
            // The unread icon is loaded once here and reused on every reload that finds the item
            // still New.
            bgImage = (Bitmap)resources.GetObject("News_NewMessage.Image");
            this.SuspendLayout();

            lbText = new Label();
            lbText.TextAlign = ContentAlignment.MiddleLeft;
            lbText.Anchor = AnchorStyles.Left;
            lbText.Padding = new Padding(0);
            lbText.Margin = new Padding(0);
            lbText.MouseHover += new EventHandler(lbText_MouseHover);
            lbText.MouseLeave += new EventHandler(lbText_MouseLeave);
            lbText.MouseUp += new MouseEventHandler(lbText_MouseUp);
            lbText.MouseEnter += new EventHandler(lbText_MouseEnter);
            lbText.BackColor = Color.Transparent;

            plImage = new Panel();
            // The image column has a fixed width of 22 pixels. ResizeTextLabel takes this width
            // away from the control width to get the space left for the text.
            plImage.Size = new Size(22, 7);
            plImage.Anchor = AnchorStyles.Left;
            plImage.Padding = new Padding(0);
            plImage.Margin = new Padding(0);
            plImage.BackgroundImage = bgImage;
            plImage.BackgroundImageLayout = ImageLayout.Center;
            plImage.MouseEnter += new EventHandler(plImage_MouseEnter);
            plImage.MouseLeave += new EventHandler(plImage_MouseLeave);

            this.ColumnCount = 2;
            this.RowCount = 1;
            this.Name = "NewsLabel";
            this.BorderStyle = BorderStyle.None;
            this.Size = new Size(NewsWeight, NewsHeight);
            this.Font = new Font("Tahoma", 9, FontStyle.Regular);
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
            this.Controls.Add(lbText, 0, 0);
            this.Controls.Add(plImage, 1, 0);
            this.news = news;
            ReloadNews();
            this.ResumeLayout(false);

        }

        private void ReloadNews()
        {
            // When there is no news, the text and the unread icon are cleared, and the font,
            // colour and tooltip are left as they were.
            if (news == null)
            {
                lbText.Text = null;
                plImage.BackgroundImage = null;
                return;
            }

            lbText.Font = new Font("Tahoma", 9, news.IsBold ? FontStyle.Bold : FontStyle.Regular);
            string colorStr = news.Color;
            // A colour without a leading "#" gets one added, so "FF0000" is read as hex. If the
            // colour is null, empty, or cannot be parsed, the text falls back to black.
            if (!string.IsNullOrEmpty(news.Color))
            {
                if (!news.Color.StartsWith("#"))
                {
                    colorStr = "#" + news.Color;
                }
                else
                {
                    colorStr = news.Color;
                }
            }
            ColorConverter colorConverter = new ColorConverter();
            Color color = Color.Black;
            try
            {
                color = (Color)colorConverter.ConvertFromString(colorStr);
            }
            catch
            {
                //invalide color
                color = Color.Black;
            }
            lbText.ForeColor = color;
            lbText.Text = news.Title;
            ResizeTextLabel();

            if (news.ClientStatus == PhoenixManagementObjects.NewsClientStatus.UnReaded)
            {
                plImage.BackgroundImage = bgImage;
            }
            else
            {
                plImage.BackgroundImage = null;
            }

            if (!string.IsNullOrEmpty(news.Summary))//add new tooltips
            {
                // Throws away the previous tooltip before making a new one, so they do not pile up
                // over repeated reloads. When the new summary is empty, the old tooltip stays in
                // place.
                if (tooltip != null)
                {
                    tooltip.Dispose();
                }
                tooltip = new ToolTip();
                tooltip.ShowAlways = true;
                tooltip.AutomaticDelay = 500;
                tooltip.AutoPopDelay = 5000;
                tooltip.ReshowDelay = 500;
                tooltip.SetToolTip(lbText, news.Summary == null ? String.Empty : news.Summary);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Each resize reloads the item, so the title is cut again to fit the new width and the
            // tooltip is built again.
            ReloadNews();
        }

        private void ResizeTextLabel()
        {
            System.Drawing.Graphics graphics = this.CreateGraphics();
            System.Drawing.SizeF textSize = graphics.MeasureString(lbText.Text, lbText.Font);
            // The budget is counted in width units, not characters. For "ab中" it is 1 + 1 + 2 = 4,
            // and the first pass keeps GetPrefix(title, 2) = "ab".
            int prefixLen = GetStringLen(news.Title);
            lbText.Width = this.Size.Width - plImage.Size.Width;

            // Stops when the measured width fits inside the label width less the 2 + 1 pixel
            // margin, or when the budget runs out. Each pass cuts the budget by one unit and the
            // shown prefix is two units shorter than the budget, which leaves room for the "...".
            while (Math.Ceiling(textSize.Width) > lbText.Width - 2 - 1 && prefixLen > 0)
            {
                lbText.Text = GetPrefix(news.Title, prefixLen - 2) + "...";
                textSize = graphics.MeasureString(lbText.Text, lbText.Font);
                prefixLen--;
            }
            // The final size adds the same 3 pixels back to the text width, so a title that
            // already fits keeps its full text and is not cut.
            lbText.Size = new Size((int)(Math.Ceiling(textSize.Width)) + 2 + 1, (int)Math.Ceiling(textSize.Height));
            graphics.Dispose();
        }

        #region lbText Event Handler

        private void lbText_MouseHover(object sender, EventArgs e)
        {
            lbText.Font = new Font(lbText.Font, lbText.Font.Style | FontStyle.Underline);
        }

        private void lbText_MouseEnter(object sender, EventArgs e)
        {
            lbText.Font = new Font(lbText.Font, lbText.Font.Style | FontStyle.Underline);
            if (tooltip != null)
            {
                // Turning the tooltip off and back on resets it, so the summary shows again each
                // time the pointer enters the text.
                tooltip.Active = false;
                tooltip.Active = true;
            }
            OnMouseEnter(e);
        }

        private void lbText_MouseLeave(object sender, EventArgs e)
        {
            lbText.Font = new Font(lbText.Font, lbText.Font.Style & (~FontStyle.Underline));
            OnMouseLeave(e);
        }

        private void lbText_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                // Only an item that is still New is marked Read and saved. OnMouseUp is raised
                // only on that change, so a click on an item already read fires no MouseUp on this
                // control.
                if (news.ClientStatus == PhoenixManagementObjects.NewsClientStatus.UnReaded)
                {
                    news.ClientStatus = PhoenixManagementObjects.NewsClientStatus.Readed;
                    DataAccess.IDataService dataSrv = DataAccess.DataServiceFactroy.CreateDataService(null, null);
                    dataSrv.Common.UpdateNews(news);
                    ReloadNews();
                    OnMouseUp(e);
                }

                if (!news.Link.StartsWith("http://")
                    && !news.Link.StartsWith("https://"))
                {
                    news.Link = "http://" + news.Link;
                }

                // Opening the link goes to the shell. If it fails, the error is logged and shown
                // to the user, and the click does not throw.
                try
                {
                    System.Diagnostics.Process.Start(news.Link);
                }
                catch (Exception err)
                {
                    Shared.ExceptionHandler.LogError(err);
                    GarveRel.Search.Presentation.Controls.SageMessageBox.Show(this, SR.Browser_Error(news.Link), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region plImage Event Handler

        private void plImage_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void plImage_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        #endregion

        #region String Counter

        private bool IsCharOrNumber(char c)
        {
            // The pattern is built again for every character it checks, so measuring a long title
            // builds it once per character on each truncation pass.
            System.Text.RegularExpressions.Regex verify = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9\-_\{\}\(\)!@#\$%\^\&\*<>\?\.,\[\]\\\/\+=\s]+$");
            return verify.IsMatch(c.ToString());
        }

        /// <summary>
        /// 不同的字符串按不同的长度计算方法返回字符串的长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int GetStringLen(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            int len = 0;

            foreach (char c in str)
            {
                // Characters that match the pattern count as 1 and every other character counts as
                // 2, which roughly tracks how wide each one draws.
                len += IsCharOrNumber(c) ? 1 : 2;
            }

            return len;
        }

        private string GetPrefix(string str, int prefixLen)
        {
            int len = 0;
            int charLen = 0;
            int totalLen = 0;
            string prefix = string.Empty;
            if (string.IsNullOrEmpty(str) || prefixLen <= 0)
            {
                return string.Empty;
            }

            foreach (char c in str)
            {
                charLen = IsCharOrNumber(c) ? 1 : 2;
                totalLen = len + charLen;

                // A character is only taken if it fits the budget. A two-unit character that would
                // go one past the limit ends the prefix, so the prefix can come out one unit short
                // of prefixLen.
                if (totalLen < prefixLen)
                {
                    len = totalLen;
                    prefix += c;
                }
                else if (totalLen == prefixLen)
                {
                    prefix += c;
                    break;
                }
                else
                {
                    break;
                }
            }
            return prefix;
        }

        #endregion

    }
}
