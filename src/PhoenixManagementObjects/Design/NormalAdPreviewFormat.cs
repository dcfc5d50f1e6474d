/*
 * Extends the base preview format with mobile URLs and with the old version of a creative, so a
 * template can show an ad before and after a change. SetNormalAdValue fills the properties from a
 * PhoenixAd or from plain strings, and SetNormalAdNullValue empties them. Each override calls the
 * base step first and then repeats that step for the extra fields. PrepareValues copies them with
 * nulls replaced, TrimValues applies the same style rules to the old text and trims the URLs, and
 * FillFormatArgs adds the old-version keys, the mobile keys and hasOldAd. Mobile URLs are derived
 * and written only for the Mobile style.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 创意预览HTML文件模板
    /// </summary>
    internal class NormalAdPreviewFormat : AdPreviewFormatBase
    {
        /// <summary>
        /// 改版后移动display_url的文本元素
        /// </summary>
        private string _elementMobileDisplayUrl;
        /// <summary>
        /// 改版后移动link的文本元素
        /// </summary>
        private string _elementMobileLinkUrl;
        /// <summary>
        /// 改版前title的文本元素
        /// </summary>
        private string _elementOldTitle;
        /// <summary>
        /// 改版前description1的文本元素
        /// </summary>
        private string _elementOldDescription1;
        /// <summary>
        /// 改版前description2的文本元素
        /// </summary>
        private string _elementOldDescription2;
        /// <summary>
        /// 改版前display_url的文本元素
        /// </summary>
        private string _elementOldDisplayUrl;
        /// <summary>
        /// 改版前link的文本元素
        /// </summary>
        private string _elementOldLinkUrl;
        /// <summary>
        /// 改版前移动display_url的文本元素
        /// </summary>
        private string _elementOldMobileDisplayUrl;
        /// <summary>
        /// 改版前移动link的文本元素
        /// </summary>
        private string _elementOldMobileLinkUrl;
        /// <summary>
        /// 获取或设置改版后移动端的URL
        /// </summary>
        public string MobileDisplayUrl { get; protected set; }

        /// <summary>
        /// 获取或设置改版后移动端的URL
        /// </summary>
        public string MobileLinkUrl { get; protected set; }

        /// <summary>
        /// 创意是否是改版后的创意
        /// </summary>
        public bool HasOldAd { get; set; }

        /// <summary>
        /// 获取或设置改版前的标题
        /// </summary>
        public string OldTitle { get; protected set; }

        /// <summary>
        /// 获取或设置改版前的第一行描述,xhtml规范末尾不得包含“.”
        /// </summary>
        public string OldDescription1 { get; protected set; }

        /// <summary>
        /// 获取或设置改版前的第二行描述
        /// </summary>
        public string OldDescription2 { get; protected set; }

        /// <summary>
        /// 获取或设置改版前的显示URL
        /// </summary>
        public string OldDisplayUrl { get; protected set; }

        /// <summary>
        /// 获取或设置改版前的链接URL
        /// </summary>
        public string OldLinkUrl { get; protected set; }

        /// <summary>
        /// 获取或设置改版前移动端的URL
        /// </summary>
        public string OldMobileDisplayUrl { get; protected set; }

        /// <summary>
        /// 获取或设置改版前移动端的URL
        /// </summary>
        public string OldMobileLinkUrl { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rawTemplateString">原始模板字符串</param>
        public NormalAdPreviewFormat(string rawTemplateString)
            : base(rawTemplateString) {
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        /// <param name="ad"></param>
        public void SetNormalAdValue(PhoenixAd ad) {
            // Rejects null before SetAdValue reads the ad's members, so the caller gets
            // ArgumentNullException rather than a null reference exception.
            if (ad == null) throw new ArgumentNullException();
            this.SetAdValue(ad);
            this.SetMobileUrl(ad.MobileShowUrl, ad.MobileLinkUrl);
            // HasOldAd comes from PhoenixObjectUtils and becomes the hasOldAd template argument.
            // The old values are copied whatever it returns, with null turned into an empty
            // string.
            this.HasOldAd = PhoenixObjectUtils.IncludeOldProperty(ad);
            this.OldTitle = ad.OldTitle ?? string.Empty;
            this.OldDescription1 = ad.OldDescription1 ?? string.Empty;
            this.OldDescription2 = ad.OldDescription2 ?? string.Empty;
            this.OldDisplayUrl = ad.OldShowUrl ?? string.Empty;
            this.OldLinkUrl = ad.OldLinkUrl ?? string.Empty;
            this.OldMobileDisplayUrl = ad.OldMShowUrl ?? string.Empty;
            this.OldMobileLinkUrl = ad.OldMLinkUrl ?? string.Empty;
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        /// <param name="mobileDisplayUrl"></param>
        /// <param name="mobileLinkUrl"></param>
        public void SetNormalAdValue(string title, string des1, string des2, string displayUrl,
                                     string linkUrl,string mobileDisplayUrl,string mobileLinkUrl) {
            // HasOldAd and the old-version properties are left untouched, so values from an
            // earlier SetNormalAdValue(PhoenixAd) call still appear next to the new text.
            this.SetAdValue(title, des1, des2, displayUrl, linkUrl);
            this.SetMobileUrl(mobileDisplayUrl, mobileLinkUrl);
        }

        /// <summary>
        /// 设置mobileUrl
        /// </summary>
        /// <param name="mobileDisplayUrl"></param>
        /// <param name="mobileLinkUrl"></param>
        private void SetMobileUrl(string mobileDisplayUrl, string mobileLinkUrl) {
            this.MobileDisplayUrl = mobileDisplayUrl;
            this.MobileLinkUrl = mobileLinkUrl;
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        public void SetNormalAdNullValue() {
            // Empties the current texts and URLs and turns the old-version flag off.
            this.SetAdValue(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            this.SetMobileUrl(string.Empty,string.Empty);
            this.HasOldAd = false;
            this.OldTitle = string.Empty;
            this.OldDescription1 = string.Empty;
            this.OldDescription2 = string.Empty;
            this.OldDisplayUrl = string.Empty;
            this.OldLinkUrl = string.Empty;
        }

        /// <summary>
        /// 产生字符串前的准备工作
        /// </summary>
        protected override void PrepareValues() {
            // The base step runs first, so the current-version _element fields are filled before
            // the old and mobile ones.
            base.PrepareValues();
            this._elementOldTitle = this.OldTitle ?? string.Empty;
            this._elementOldDescription1 = this.OldDescription1 ?? string.Empty;
            this._elementOldDescription2 = this.OldDescription2 ?? string.Empty;
            this._elementOldDisplayUrl = this.OldDisplayUrl ?? string.Empty;
            this._elementOldLinkUrl = this.OldLinkUrl ?? string.Empty;
            // The mobile fields are derived only for the Mobile style. For the other styles they
            // are left as they are, and FillFormatArgs does not write their keys.
            if (this.PreviewStyle == AdPreviewStyle.Mobile) {
                // Each mobile value falls back to its desktop counterpart when empty: a null or
                // empty MobileDisplayUrl yields DisplayUrl, and if DisplayUrl is also null the
                // result is an empty string.
                this._elementMobileDisplayUrl = this.GetMobileUrl(this.MobileDisplayUrl, this.DisplayUrl);
                this._elementMobileLinkUrl = this.GetMobileUrl(this.MobileLinkUrl, this.LinkUrl); 
                this._elementOldMobileDisplayUrl = this.GetMobileUrl(this.OldMobileDisplayUrl, this.OldDisplayUrl);
                this._elementOldMobileLinkUrl = this.GetMobileUrl(this.OldMobileLinkUrl, this.OldLinkUrl); 
            }
        }

        private string GetMobileUrl(string mobileUrl, string defaultUrl) {
            // ?? binds tighter than ?:, so this reads as: mobileUrl empty ? (defaultUrl ?? empty)
            // : mobileUrl.
            return string.IsNullOrEmpty(mobileUrl) ? defaultUrl ?? string.Empty : mobileUrl;
        }

        /// <summary>
        /// 截取字符串的规则达到页面要求
        /// </summary>
        protected override void TrimValues() {
            // The old title and descriptions go through the same style-dependent rules as the
            // current ones, so both versions are cut the same way.
            base.TrimValues();
            base.TrimTitleAndDescriptions(ref this._elementOldTitle, ref this._elementOldDescription1, ref this._elementOldDescription2);
            // The current mobile URLs and the old desktop URLs get the 36 and 1024 limits in every
            // style; the old mobile URLs get them only in Mobile style.
            TrimUrls(ref this._elementMobileDisplayUrl, ref this._elementMobileLinkUrl);
            TrimUrls(ref this._elementOldDisplayUrl, ref this._elementOldLinkUrl);
            if (this.PreviewStyle == AdPreviewStyle.Mobile) {
                TrimUrls(ref this._elementOldMobileDisplayUrl, ref this._elementOldMobileLinkUrl);
            }
        }

        /// <summary>
        /// 制定要替换字段的参数列表
        /// </summary>
        /// <param name="args">字典</param>
        protected override void FillFormatArgs(Dictionary<string, string> args) {
            base.FillFormatArgs(args);
            // The old texts get wildcard markup but, unlike the base title and des1, no <br />
            // replacement.
            AddElement(args, "oldTitle", AdPreviewFormatBase.ReplaceWildcard(HTMLTranslate(this._elementOldTitle)));
            AddElement(args, "oldDes1", AdPreviewFormatBase.ReplaceWildcard(HTMLTranslate(this._elementOldDescription1)));
            AddElement(args, "oldDes2", AdPreviewFormatBase.ReplaceWildcard(HTMLTranslate(this._elementOldDescription2)));
            AddElement(args, "oldDisplayUrl", HTMLTranslate(this._elementOldDisplayUrl));
            AddElement(args, "oldLinkUrl", HTMLTranslate(this._elementOldLinkUrl));
            // The mobile keys are added to the dictionary only in Mobile style, so templates for
            // the other styles get no value for them.
            if (this.PreviewStyle == AdPreviewStyle.Mobile) {
                AddElement(args, "mobileLinkUrl", HTMLTranslate(this._elementMobileLinkUrl));
                AddElement(args, "mobileDisplayUrl", HTMLTranslate(this._elementMobileDisplayUrl));
                AddElement(args, "oldMobileLinkUrl", HTMLTranslate(this._elementOldMobileLinkUrl));
                AddElement(args, "oldMobileDisplayUrl", HTMLTranslate(this._elementOldMobileDisplayUrl));
            }
            // Written as the lowercase strings "true" or "false". args.Add throws if a hasOldAd
            // key is already present.
            args.Add("hasOldAd", this.HasOldAd ? "true" : "false");
        }
    }
}
