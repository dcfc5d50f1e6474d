/*
 * Holds the text of one ad creative and turns it into template arguments sized for the chosen
 * preview style. SetAdValue stores the raw values in the public properties. PrepareValues copies
 * them into the private element fields, with null turned into empty strings. TrimValues then
 * shortens those fields in place, and FillFormatArgs writes them into the argument dictionary
 * under the template keys. Each step reads what the one before it wrote, so they must run in that
 * order; for the app style, title and first description are also fitted to a pixel width measured
 * in 13-point Arial.
 */
using GarveRel.SEMObjects.Design;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// 展现节点的格式化
    /// </summary>
    internal class AdPreviewFormatBase : FormatBase
    {
        /// <summary>
        /// Working copies filled by PrepareValues and shortened by TrimValues, while the public
        /// properties keep the values as they were set.
        /// </summary>
        private string _elementIcon;
        private string _elementTitle;
        private string _elementDescription1;
        private string _elementDescription2;
        private string _elementDisplayUrl;
        private string _elementLinkUrl;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rawTemplateString">模板原始字符串资源</param>
        protected AdPreviewFormatBase(string rawTemplateString) : base(rawTemplateString)
        {
            // A new formatter starts in the PC style until PreviewStyle is assigned.
            PreviewStyle = AdPreviewStyle.NormalPcPreview;
        }

        /// <summary>
        /// Selects which limits TrimTitleAndDescriptions applies; it is read at trim time, not when
        /// the values are set.
        /// </summary>
        public AdPreviewStyle PreviewStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 创意图标
        /// </summary>
        public string Icon
        {
            get;
            protected set;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get;
            protected set;
        }

        /// <summary>
        /// 描述1
        /// </summary>
        public string Description1
        {
            get;
            protected set;
        }

        /// <summary>
        /// 描述2
        /// </summary>
        public string Description2
        {
            get;
            protected set;
        }

        /// <summary>
        /// 展现URL
        /// </summary>
        public string DisplayUrl
        {
            get;
            protected set;
        }

        /// <summary>
        /// 链接URL
        /// </summary>
        public string LinkUrl 
        { 
            get; 
            protected set; 
        }
        /// <summary>
        /// 设置推广展现的值
        /// </summary>
        /// <param name="ad"></param>
        protected void SetAdValue(BeidouCreative ad)
        {
            // Forwards the creative's image full name as the icon and its show URL as the display
            // URL.
            this.SetAdValue(ad.ImageFullName, ad.Title, ad.Description1, ad.Description2, ad.ShowUrl, ad.LinkUrl);
        }
        /// <summary>
        /// 设置推广展现的值
        /// </summary>
        /// <param name="imgUri"></param>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        protected void SetAdValue(string imgUri, string title, string des1, string des2, string displayUrl, string linkUrl)
        {
            this.Icon = imgUri;
            this.Title = title;
            this.Description1 = des1;
            this.Description2 = des2;
            this.DisplayUrl = displayUrl;
            this.LinkUrl = linkUrl;
        }
        protected override void PrepareValues()
        {
            // Null coalescing here means the trim and fill steps never receive null from these six
            // properties.
            _elementIcon = this.Icon ?? string.Empty;
            _elementTitle = this.Title ?? string.Empty;
            _elementDescription1 = this.Description1 ?? string.Empty;
            _elementDescription2 = this.Description2 ?? string.Empty;
            _elementDisplayUrl = this.DisplayUrl ?? string.Empty;
            _elementLinkUrl = this.LinkUrl ?? string.Empty;
        }

        protected override void TrimValues()
        {
            TrimTitleAndDescriptions(ref _elementTitle, ref _elementDescription1, ref _elementDescription2);
            TrimUrls(ref _elementDisplayUrl, ref _elementLinkUrl);
        }
        /// <summary>
        /// 截断标题和描述
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <param name="description2"></param>
        protected void TrimTitleAndDescriptions(ref string title, ref string description1, ref string description2)
        {
            if (PreviewStyle == AdPreviewStyle.Mobile) // 无线预览直接去描述，不采用"..."这种形式
            {
                title = BeidouSyntaxUtility.GetSuitSizeSubString(title, 50);
                description1 = string.Empty;
                description2 = string.Empty;
            }
            else if (PreviewStyle == AdPreviewStyle.AppPreview) 
            {
                // App style: the size limits run first, then RegularTitleAndDes may shorten title
                // and first description further by pixel width, and the second description is
                // always dropped.
                title = BeidouSyntaxUtility.GetSuitSizeSubString(title, 50);
                description1 = BeidouSyntaxUtility.GetSuitSizeSubString(description1, 40);
                RegularTitleAndDes(ref title, ref description1);
                description2 = string.Empty;
            }
            else
            {
                // PC and any other style keep all three texts, cut only to 50, 40 and 40 by
                // GetSuitSizeSubString, with no ellipsis added here.
                title = BeidouSyntaxUtility.GetSuitSizeSubString(title, 50);
                description1 = BeidouSyntaxUtility.GetSuitSizeSubString(description1, 40);
                description2 = BeidouSyntaxUtility.GetSuitSizeSubString(description2, 40);
            }
        }

        /// <summary>
        /// Also called by the subclass, which applies the same limits of 35 and 1024 to its mobile
        /// URLs.
        /// </summary>
        protected void TrimUrls(ref string displayUrl, ref string linkUrl)
        {
            displayUrl = BeidouSyntaxUtility.GetSuitSizeSubString(displayUrl, 35);
            // 链接URL最大1kb
            linkUrl = BeidouSyntaxUtility.GetSuitSizeSubString(linkUrl, 1024);
        }

        protected override void FillFormatArgs(Dictionary<string, string> args)
        {
            // Keys match the constants in AdPreviewTemplateDefinition, and the values go in as
            // trimmed, with no further translation at this level.
            AddElement(args, "iconUrl", _elementIcon);
            AddElement(args, "title", _elementTitle);
            AddElement(args, "des1", _elementDescription1);
            AddElement(args, "des2", _elementDescription2);
            AddElement(args, "displayUrl", _elementDisplayUrl);
            AddElement(args, "linkUrl", _elementLinkUrl);
        }
        /// <summary>
        /// 规则化标题和描述1,加入无logo的情况
        /// </summary>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        private void RegularTitleAndDes1(ref string title, ref string des1)
        {
            int titleLen = 0;
            int des1Len = 0;
            if (string.IsNullOrEmpty(this.Icon))
            {
                titleLen = 20;
                des1Len = 24;
            }
            else
            {
                titleLen = 14;
                des1Len = 18;
            }

            if (BeidouSyntaxUtility.GetStringLen(title) > titleLen)
            {
                title = BeidouSyntaxUtility.GetSuitSizeSubString(title, titleLen) + "...";
            }

            if (BeidouSyntaxUtility.GetStringLen(des1) > des1Len)
            {
                des1 = BeidouSyntaxUtility.GetSuitSizeSubString(des1, des1Len) + "...";
            }
        }

        /// <summary>
        /// 规则化标题和描述1
        /// </summary>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        private void RegularTitleAndDes(ref string title, ref string des1)
        {
            // Without an icon the text may use 270 pixels and with one 230. The title is measured
            // bold and the description regular, and each gets "..." only when its full width
            // exceeds its limit.
            int widthTitle = 0;
            int widthDes1 = 0;
            if (string.IsNullOrEmpty(this.Icon))
            {
                widthTitle = widthDes1 = 270;
            }
            else
            {
                widthTitle = widthDes1 = 230;
            }

            if (GetTextWidth(title, true) > widthTitle)
            {
                title = GetTextPre(title, widthTitle, true) + "...";
            }
            if (GetTextWidth(des1, false) > widthDes1)
            {
                des1 = GetTextPre(des1, widthDes1, false) + "...";
            }
        }
        /// <summary>
        /// 根据给定宽度获取字符串的前半部分
        /// </summary>
        /// <param name="text">需要裁剪的文本</param>
        /// <param name="width">给定宽度</param>
        /// <param name="isbold">是否需要加粗</param>
        /// <returns>字符串的前半部分</returns>
        private string GetTextPre(string text, int width, bool isbold)
        {
            // Room for the ellipsis is reserved: characters are added one by one and the cut falls
            // before the first character whose running width plus the width of "..." exceeds the
            // limit. Suppose each character measures 10 and "..." measures 12 with a limit of 230:
            // at the 22nd character 220 + 12 > 230, so cutIndex is 21 and 21 characters are kept.
            // If the limit is never crossed, the whole text is returned.
            int ellipsis = GetTextWidth("...", isbold);
            int cutIndex = text.Length;
            int tempWidth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                tempWidth += GetTextWidth(text[i].ToString(), isbold);
                if (tempWidth + ellipsis > width)
                {
                    cutIndex = i;
                    break;
                }
            }
            return text.Substring(0, cutIndex);
        }
        /// <summary>
        /// 获取string的宽度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isbold"></param>
        /// <returns></returns>
        private int GetTextWidth(string text, bool isbold)
        {
            // Returns the pixel width TextRenderer.MeasureText reports for the text in 13-point
            // Arial, bold when isbold is set.
            Font font = null;
            if (isbold)
            {
                font = new Font("Arial", 13f, FontStyle.Bold);
            }
            else
            {
                font = new Font("Arial", 13f);
            }
            return TextRenderer.MeasureText(text, font).Width;
        }

    }
}
