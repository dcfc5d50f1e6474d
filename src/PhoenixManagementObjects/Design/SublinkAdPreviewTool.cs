/*
 * Renders an HTML preview of a sublink ad. SublinkAdPreviewTool owns one SublinkAdPreviewFormat,
 * which starts with the phone template. Callers pick a style, push in the selected object or raw
 * link pairs, and then call GetPreivewHtmlString. The formatter keeps the creative fields, up to
 * five sublink names and URLs, the previous ("old") sublinks and a flag for them. When formatting,
 * it adds an http prefix to the URLs and trims names and URLs. It then turns each array into a
 * comma-separated list of quoted, escaped strings for the template, alongside the flag and the
 * local icon path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// This front end holds no state of its own beyond the formatter. Every setter forwards to it,
    /// and the preview reflects whatever values were set last.
    /// </summary>
    public class SublinkAdPreviewTool
    {
        private SublinkAdPreviewFormat _previewFormat;

        public SublinkAdPreviewTool()
        {
            // The phone template is the starting style, matching the PreviewStyle set on the next
            // line.
            _previewFormat = new SublinkAdPreviewFormat(AdPreviewTemplateDefinition.PreviewTempStr_Sublink_PP());
            this._previewFormat.PreviewStyle = AdPreviewStyle.PhoneScreen;
        }

        /// <summary>
        /// 切换预览样式。
        /// </summary>
        public void SwitchPreviewStyle(AdPreviewStyle style)
        {
            this._previewFormat.PreviewStyle = style;
            // Phone and browser styles swap the row template. Any other style value updates
            // PreviewStyle but keeps the current template.
            switch (style)
            {
                case AdPreviewStyle.PhoneScreen:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Sublink_PP());
                    break;
                case AdPreviewStyle.BrowserScreen:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Sublink_PPIM());
                    break;
            }
        }

        /// <summary>
        /// 获取预览
        /// </summary>
        public string GetPreivewHtmlString()
        {
            return this._previewFormat.Format();
        }

        /// <summary>
        /// 设置选择对象。
        /// </summary>
        public void SetSelectedObject(SelectedObject selectedObject)
        {
            // Only a single selection with an active object fills real values. Multi-selection, or
            // no active object, falls through to the empty state below.
            if (selectedObject.SelectMode == SourceMode.Single)
            {
                if (selectedObject.ActiveObject != null)
                {
                    PhoenixSublinkAd activeSublinkAd = selectedObject.ActiveObject as PhoenixSublinkAd;
                    PhoenixAd creative;
                    // The lowest-id creative of the sublink ad supplies title, descriptions and
                    // URLs. When none is found, sample placeholder text is shown instead of
                    // blanks.
                    if (SublinkAdPreviewUtility.TryGetLowestIdCreative(activeSublinkAd, out creative))
                    {
                        this._previewFormat.SetNormalAdValue(creative);
                    }
                    else
                    {
                        this._previewFormat.SetNormalAdDefaultValue();
                    }

                    // SetSublinkValues does nothing if the active object is not a
                    // PhoenixSublinkAd, because the cast then yields null.
                    this._previewFormat.SetSublinkValues(activeSublinkAd);
                    return;
                }
            }

            // Empty state: blank creative fields, empty sublink arrays, and HasOldSublink cleared
            // so no previous sublinks are flagged.
            this._previewFormat.SetNormalAdNullValue();
            this._previewFormat.SetSublinkValuesWithKeyValuePairs(null);
            this._previewFormat.HasOldSublink = false;
        }

        /// <summary>
        /// 设置子链值。
        /// </summary>
        public void SetSublinkValuesWithKeyValuePairs(IEnumerable<KeyValuePair<string, string>> links)
        {
            this._previewFormat.SetSublinkValuesWithKeyValuePairs(links);
        }
    }

    #region 子链预览格式化
    internal class SublinkAdPreviewFormat : AdPreviewFormatBase
    {
        /// <summary>
        /// This is resolved once, when the type is first used, as the application startup directory
        /// plus Img\sublink_icon.png.
        /// </summary>
        private static readonly string SUBLINK_ICON_LOCAL_PATH = System.IO.Path.Combine(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Img"), "sublink_icon.png");

        public SublinkAdPreviewFormat(string rawTemplateString)
            : base(rawTemplateString)
        {
        }

        public string[] SublinkNames
        {
            get;
            private set;
        }

        public string[] OldSublinkNames
        {
            get;
            private set;
        }

        public string[] SublinkUrls
        {
            get;
            private set;
        }

        public string[] OldSublinkUrls
        {
            get;
            private set;
        }

        /// <summary>
        /// This is public and settable so SublinkAdPreviewTool can clear it directly in the empty
        /// state.
        /// </summary>
        public bool HasOldSublink
        {
            set;
            get;
        }

        #region SetValue
        /// <summary>
        /// 设置姿与创意
        /// </summary>
        public void SetNormalAdValue(PhoenixAd ad)
        {
            SetAdValue(ad.Title, ad.Description1, ad.Description2, ad.ShowUrl, ad.LinkUrl);
        }

        /// <summary>
        /// 设置为空创意。
        /// </summary>
        public void SetNormalAdNullValue()
        {
            SetAdValue(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// 设置姿与创意
        /// </summary>
        public void SetNormalAdValue(string title, string des1, string des2, string displayUrl, string linkUrl)
        {
            SetAdValue(title, des1, des2, displayUrl, linkUrl);
        }

        public void SetNormalAdDefaultValue()
        {
            // These placeholder values are shown when the selected ad has no creative.
            SetAdValue("示例推广创意标题", "创意描述1", "创意描述2", "www.sample-ads.example", "http://www.sample-ads.example");
        }

        public void SetSublinkValues(PhoenixSublinkAd sublinkAd)
        {
            if (sublinkAd != null)
            {
                List<KeyValuePair<string, string>> list = sublinkAd.GetSublinkKeyValuePairList();
                // Pairs with a null or empty key are dropped before names and URLs are split. For
                // example, {("", u1), ("A", null)} leaves only ("A", ""), since null URLs become
                // empty.
                IEnumerable<KeyValuePair<string, string>> linkPairs = list.Where((pair) => { return !string.IsNullOrEmpty(pair.Key); });
                SetSublinkValuesWithKeyValuePairs(linkPairs);

                List<KeyValuePair<string, string>> oldlist = sublinkAd.GetOldSublinkKeyValuePairList();
                IEnumerable<KeyValuePair<string, string>> oldlinkPairs = oldlist.Where((pair) => { return !string.IsNullOrEmpty(pair.Key); });
                // The flag is true only if at least one old pair has a non-empty key. The old
                // arrays are still replaced, with empty arrays when nothing remains.
                HasOldSublink = oldlinkPairs.Count() > 0;
                SetOldSublinkNames(oldlinkPairs.Select(pair => pair.Key));
                SetOldSublinkUrls(oldlinkPairs.Select(pair => pair.Value ?? string.Empty));
            }
        }

        public void SetSublinkValuesWithKeyValuePairs(IEnumerable<KeyValuePair<string, string>> links)
        {
            // Names and URLs come from the same pairs, and GetSublinkArray caps both at five. This
            // keeps SublinkNames[i] and SublinkUrls[i] from the same link. A null input clears
            // both to empty arrays.
            SetSublinkNames(links == null ? null : links.Select(pair => pair.Key));
            SetSublinkUrls(links == null ? null : links.Select(pair => pair.Value ?? string.Empty));
        }

        private void SetSublinkNames(IEnumerable<string> names)
        {
            this.SublinkNames = GetSublinkArray(names);
        }

        private void SetOldSublinkNames(IEnumerable<string> names)
        {
            this.OldSublinkNames = GetSublinkArray(names);
        }

        private void SetSublinkUrls(IEnumerable<string> urls)
        {
            this.SublinkUrls = GetSublinkArray(urls);
        }

        private void SetOldSublinkUrls(IEnumerable<string> urls)
        {
            this.OldSublinkUrls = GetSublinkArray(urls);
        }

        /// <summary>
        /// Null or empty input gives an empty array rather than null, so later steps always see an
        /// array.
        /// </summary>
        private static string[] GetSublinkArray(IEnumerable<string> args)
        {
            if (args == null || args.Count() == 0)
            {
                return new string[0];
            }

            // Only the first five sublinks are kept. For example, seven names become the first
            // five, in their original order.
            if (args.Count() > 5)
            {
                return args.Take(5).ToArray(); // 最多只取五个。
            }

            return args.ToArray();
        }
        #endregion // SetValue

        /// <summary>
        /// This works in place on the property arrays. URLs get their http prefix before trimming,
        /// so the added prefix counts toward the 1024 limit.
        /// </summary>
        protected override void TrimValues()
        {
            base.TrimValues();

            this.AutoHttpPrefixStringArray(SublinkUrls);
            this.AutoHttpPrefixStringArray(OldSublinkUrls);
            // Names are cut to 16 and URLs to 1024 through GetSuitSizeSubString. That runs after
            // the base class has trimmed the creative fields.
            TrimStringArray(SublinkNames, 16);
            TrimStringArray(OldSublinkNames, 16);
            TrimStringArray(SublinkUrls, 1024);
            TrimStringArray(OldSublinkUrls, 1024);
        }

        /// <summary>
        /// The array values become quoted lists, and an empty array becomes an empty string.
        /// Dictionary.Add throws on a duplicate key, so the base must not already add hasOldSublink
        /// or sublinkIconUrl.
        /// </summary>
        protected override void FillFormatArgs(Dictionary<string, string> args)
        {
            base.FillFormatArgs(args);

            FormatBase.AddElement(args, "sublinkNames", ArrayToScriptString(this.SublinkNames));
            FormatBase.AddElement(args, "oldSublinkNames", ArrayToScriptString(this.OldSublinkNames));
            FormatBase.AddElement(args, "sublinkUrls", ArrayToScriptString(this.SublinkUrls));
            FormatBase.AddElement(args, "oldSublinkUrls", ArrayToScriptString(this.OldSublinkUrls));
            // The flag is written as the literal true or false so the template can use it directly
            // as a script boolean.
            args.Add(@"hasOldSublink", this.HasOldSublink ? "true" : "false");
            args.Add(@"sublinkIconUrl", ToAvailableJsString(SUBLINK_ICON_LOCAL_PATH));
        }

        private void TrimStringArray(string[] strs, int maxLength)
        {
            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = PhoenixSyntaxUtility.GetSuitSizeSubString(strs[i], maxLength);
                }
            }
        }

        private void AutoHttpPrefixStringArray(string[] strs)
        {
            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = SEMObjectDesignUtils.AutoHttpPrefix(strs[i]);
                }
            }
        }

        /// <summary>
        /// For example, {"A", "B"} becomes "A","B". Each item is script-escaped first and then
        /// passed through HTMLTranslate, and commas go only between items.
        /// </summary>
        private string ArrayToScriptString(string[] values)
        {
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (i != 0)
                {
                    stringBuilder.Append(@",");
                }

                // Escaping happens before HTMLTranslate, so quotes inside a value are
                // backslash-escaped and cannot close the surrounding double quotes.
                stringBuilder.Append(@"""").Append(HTMLTranslate(ToAvailableJsString(values[i]))).Append(@"""");
            }

            return stringBuilder.ToString();
        }

        private string ToAvailableJsString(string text)
        {
            // Backslashes are doubled first, so the backslashes added for quotes are not doubled
            // again. For example, C:\a'b becomes C:\\a\'b.
            return text.Replace(@"\", @"\\").Replace(@"'", @"\'").Replace(@"""", @"\""");
        }
    }
    #endregion // 子链预览格式化
}
