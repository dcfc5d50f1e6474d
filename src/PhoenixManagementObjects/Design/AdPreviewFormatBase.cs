/*
 * Turns a creative's title, two description lines, display URL and link URL into the arguments of
 * an HTML preview template, building on the FormatBase template machinery. SetAdValue stores the
 * raw values in the properties. PrepareValues copies them into private _element fields, with null
 * replaced by an empty string. TrimValues then shortens those fields according to PreviewStyle,
 * and FillFormatArgs HTML-translates them, adds markup and stores them under fixed keys.
 * TrimValues and FillFormatArgs read only the _element fields, so a property set after
 * PrepareValues has run has no effect until PrepareValues runs again.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 创意预览HTML文件模板
    /// </summary>
    internal class AdPreviewFormatBase : FormatBase
    {
        /// <summary>
        /// title的文本元素
        /// </summary>
        private string _elementTitle;
        /// <summary>
        /// description1的文本元素
        /// </summary>
        private string _elementDescription1;
        /// <summary>
        /// description2的文本元素
        /// </summary>
        private string _elementDescription2;
        /// <summary>
        /// display_url的文本元素
        /// </summary>
        private string _elementDisplayUrl;
        /// <summary>
        /// link的文本元素
        /// </summary>
        private string _elementLinkUrl;

        /// <summary>
        /// 获取或设置预览的风格
        /// </summary>
        public AdPreviewStyle PreviewStyle { get; set; }

        /// <summary>
        /// 获取或设置标题
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        /// 获取或设置第一行描述,xhtml规范末尾不得包含“.”
        /// </summary>
        public string Description1 { get; protected set; }

        /// <summary>
        /// 获取或设置第二行描述
        /// </summary>
        public string Description2 { get; protected set; }

        /// <summary>
        /// 获取或设置需要展现的URL
        /// </summary>
        public string DisplayUrl { get; protected set; }

        /// <summary>
        /// 获取或设置指向网址
        /// </summary>
        public string LinkUrl { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rawTemplateString">原始模板字符串</param>
        protected AdPreviewFormatBase(string rawTemplateString)
            : base(rawTemplateString) {
            // PP is the default style, and it falls into the plain branch of
            // TrimTitleAndDescriptions, which only strips line breaks and cuts lengths.
            this.PreviewStyle = AdPreviewStyle.PP;
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        /// <param name="ad"></param>
        protected void SetAdValue(PhoenixAd ad) {
            // The ad's members are read without a null check, so ad must not be null. ShowUrl is
            // the value that ends up in DisplayUrl.
            this.SetAdValue(ad.Title, ad.Description1, ad.Description2, ad.ShowUrl, ad.LinkUrl);
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        protected void SetAdValue(string title, string des1, string des2, string displayUrl,string linkUrl) {
            // Values are stored exactly as given, nulls included; nulls become empty strings only
            // later, in PrepareValues.
            this.Title = title;
            this.Description1 = des1;
            this.Description2 = des2;
            this.DisplayUrl = displayUrl;
            this.LinkUrl = linkUrl;
        }

        /// <summary>
        /// 产生字符串前的准备工作
        /// </summary>
        protected override void PrepareValues() {
            // Copying into the _element fields leaves the public properties untouched, so trimming
            // for one style never shortens the values that a later style switch will trim again.
            this._elementTitle = this.Title ?? string.Empty;
            this._elementDescription1 = this.Description1 ?? string.Empty;
            this._elementDescription2 = this.Description2 ?? string.Empty;
            this._elementDisplayUrl = this.DisplayUrl ?? string.Empty;
            this._elementLinkUrl = this.LinkUrl ?? string.Empty;
        }
        
        /// <summary>
        /// 截取字符串的规则达到页面要求
        /// </summary>
        protected override void TrimValues() {
            // Both helpers take ref parameters so that subclasses can run them on their own field
            // sets, as NormalAdPreviewFormat does for its old-version fields.
            TrimTitleAndDescriptions(ref this._elementTitle,ref this._elementDescription1,ref this._elementDescription2);
            TrimUrls(ref this._elementDisplayUrl, ref this._elementLinkUrl);
        }

        /// <summary>
        /// 截取标题描述部分
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <param name="description2"></param>
        protected void TrimTitleAndDescriptions(ref string title, ref string description1, ref string description2) {
            // Mobile style: every line break is removed, the title is cut to 50 and each
            // description to 80. The two descriptions are then joined into description1 and
            // description2 is emptied, so only one description line reaches the template.
            if (PreviewStyle == AdPreviewStyle.Mobile) {
                title = PhoenixSyntaxUtility.RemoveAllEnter(title);
                title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 50);
                description1 = PhoenixSyntaxUtility.RemoveAllEnter(description1);
                description1 = PhoenixSyntaxUtility.GetSuitSizeSubString(description1, 80);
                description2 = PhoenixSyntaxUtility.RemoveAllEnter(description2);
                description2 = PhoenixSyntaxUtility.GetSuitSizeSubString(description2, 80);
                description1 = description1 + description2;
                description2 = string.Empty;
                // Example: if GetStringLen reports 140 for the joined text, it is cut to fit 126
                // and ".." is appended. At 126 or less it is left unchanged.
                if (PhoenixSyntaxUtility.GetStringLen(description1) > 126) {
                    description1 = PhoenixSyntaxUtility.GetSuitSizeSubString(description1, 126);
                    description1 = description1 + "..";
                }
            } else if (PreviewStyle == AdPreviewStyle.Right) {
                // Right style: after RemoveAllExceptFirstEnter, the title is cut at its first '^',
                // so "Shoes^Sale" becomes "Shoes", and then it is limited to 28.
                title = PhoenixSyntaxUtility.RemoveAllExceptFirstEnter(title);
                int hatPos = title.IndexOf('^');
                if (hatPos != -1) title = title.Substring(0, hatPos);
                title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 28);
                // Description1 gets an overall limit of 80, and 40 is passed to both
                // RemoveEnterIfOverLen and GetLimitSecondLineString. Description2 is left
                // untrimmed in this style.
                description1 = PhoenixSyntaxUtility.RemoveAllExceptFirstEnter(description1);
                description1 = PhoenixSyntaxUtility.RemoveEnterIfOverLen(description1, 40);
                description1 = PhoenixSyntaxUtility.GetSuitSizeSubString(description1, 80);
                description1 = PhoenixSyntaxUtility.GetLimitSecondLineString(description1, 40);
            } else {
                // Any other style, PP and PPIM included, strips all line breaks and cuts the title
                // to 50 and each description to 80, keeping both description lines.
                title = PhoenixSyntaxUtility.RemoveAllEnter(title);
                title = PhoenixSyntaxUtility.GetSuitSizeSubString(title, 50);
                description1 = PhoenixSyntaxUtility.RemoveAllEnter(description1);
                description1 = PhoenixSyntaxUtility.GetSuitSizeSubString(description1, 80);
                description2 = PhoenixSyntaxUtility.RemoveAllEnter(description2);
                description2 = PhoenixSyntaxUtility.GetSuitSizeSubString(description2, 80);
            }
        }

        /// <summary>
        /// 截取URL部分
        /// </summary>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        protected void TrimUrls(ref string displayUrl, ref string linkUrl) {
            // The same limits apply in every style: 36 for the display URL and 1024 for the link
            // URL.
            displayUrl = PhoenixSyntaxUtility.GetSuitSizeSubString(displayUrl, 36);
            linkUrl = PhoenixSyntaxUtility.GetSuitSizeSubString(linkUrl, 1024);
        }

        /// <summary>
        /// 制定要替换字段的参数列表
        /// </summary>
        /// <param name="args">字典</param>

        protected override void FillFormatArgs(Dictionary<string, string> args) {
            // HTMLTranslate runs before the <br /> and <u> markup is inserted, so the added tags
            // do not pass through it. A line break left in the title becomes <br />, and each '^'
            // in des1 becomes <br />. des2 gets no break markup, and the URLs get neither break
            // nor wildcard markup.
            AddElement(args, "title", ReplaceWildcard(this.HTMLTranslate(this._elementTitle)).Replace(System.Environment.NewLine, @"<br />"));
            AddElement(args, "des1", ReplaceWildcard(this.HTMLTranslate(this._elementDescription1)).Replace(@"^", @"<br />"));
            AddElement(args, "des2", ReplaceWildcard(this.HTMLTranslate(this._elementDescription2)));
            AddElement(args, "displayUrl", this.HTMLTranslate(this._elementDisplayUrl));
            AddElement(args, "linkUrl", this.HTMLTranslate(this._elementLinkUrl));
            // These three keys use Dictionary.Add, which throws if the key already exists, so no
            // subclass may add preview, modifiedCreative or onlineCreative itself.
            args.Add("preview", SR.Ad_Preview_Preview);
            args.Add("modifiedCreative", SR.Ad_Preview_Modiefied_Creative);
            args.Add("onlineCreative", SR.Ad_Preview_Online_Creative);
        }

        /// <summary>
        /// 替换通配符
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        protected static string ReplaceWildcard(string text) {
            // Delegates to PhoenixSyntaxUtility, passing <u> and </u> as the surrounding markup
            // and true as the last argument.
            return PhoenixSyntaxUtility.ReplaceWildcard(text, @"<u>", @"</u>", true);
        }
    }
}
