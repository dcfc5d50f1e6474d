/*
 * Builds an HTML export report for an account tree (account, campaign, ad group, keywords, ads and
 * sublink ads) by cutting one embedded template into static section strings and filling them with
 * string.Format. The static constructor loads and splits the template, and reloads it on every
 * culture change, so the section fields are shared by all instances and always match the current
 * language. A report is assembled from the Start, DupFormat, DupEnd and End pieces of each level,
 * nested the way the template orders them. Summary counts of children come from a recursive count
 * that skips objects flagged ApiDelete, and keyword rows get alternating row classes and quality
 * stars.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.MobilePhoenix;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    ///     新老版输出html导出类。
    /// </summary>
    public sealed class PhoenixObjectToExpHTML : SEMObjectToHTMLBase
    {
        #region Private Const Members

        /// <summary>
        ///     关键词奇列class名
        /// </summary>
        private const string ClassNameKeywordTabRowOdd = "odd";

        /// <summary>
        ///     关键词偶列class名
        /// </summary>
        private const string ClassNameKeywordTabRowEven = "even";

        /// <summary>
        ///     关键词元素Bold class名
        /// </summary>
        private const string ClassNamePriceBold = "boldprc";

        /// <summary>
        ///     推广质量第一个字符
        /// </summary>
        private const char QualityStartChar = '☆';

        /// <summary>
        ///     多分块拆分标记
        /// </summary>
        private const string SectionDupMark = "<!--SectionDup-->";

        #endregion

        #region Private Static Members

        /// <summary>
        /// ExportHTML.html文件模板路径。
        /// </summary>
        private static string ExpTemplateName = "GarveRel.PhoenixManagementObjects.Design.HTMLReport.";

        /// <summary>
        ///     文档标题
        /// </summary>
        private static string SectionDocumentTitle;

        /// <summary>
        ///     页面头...
        /// </summary>
        private static string SectionHeaderContent;

        /// <summary>
        ///     账户层级开始
        /// </summary>
        private static string SectionAccountStart;

        /// <summary>
        ///     账户多个重复块
        /// </summary>
        private static string SectionAccountDupFormat;

        /// <summary>
        ///     账户多个重复块结束
        /// </summary>
        private static string SectionAccountDupEnd;

        /// <summary>
        ///     账户层级结束
        /// </summary>
        private static string SectionAccountEnd;

        /// <summary>
        ///     推广组层级开始
        /// </summary>
        private static string SectionCampaignStart;

        /// <summary>
        ///     推广组多个重复块
        /// </summary>
        private static string SectionCampaignDupFormat;

        /// <summary>
        ///     推广组多个重复块结束
        /// </summary>
        private static string SectionCampaignDupEnd;

        /// <summary>
        ///     推广组层级结束
        /// </summary>
        private static string SectionCampaignEnd;

        /// <summary>
        ///     推广计划层级开始
        /// </summary>
        private static string SectionAdGroupStart;

        /// <summary>
        ///     推广计划多个重复块
        /// </summary>
        private static string SectionAdGroupDupFormat;

        /// <summary>
        ///     推广计划多个重复块结束
        /// </summary>
        private static string SectionAdGroupDupEnd;

        /// <summary>
        ///     推广计划层级结束
        /// </summary>
        private static string SectionAdGroupEnd;

        /// <summary>
        ///     关键词层级开始
        /// </summary>
        private static string SectionKeywordStart;

        /// <summary>
        ///     关键词多个重复块
        /// </summary>
        private static string SectionKeywordDupFormat;

        /// <summary>
        ///     关键词层级结束
        /// </summary>
        private static string SectionKeywordEnd;

        /// <summary>
        ///     创意层级开始
        /// </summary>
        private static string SectionAdStart;

        /// <summary>
        ///     创意多个重复块
        /// </summary>
        private static string SectionAdDupFormat;

        /// <summary>
        ///     创意层级结束
        /// </summary>
        private static string SectionAdEnd;

        /// <summary>
        ///     下拉创意层级开始
        /// </summary>
        private static string SectionSublinkAdStart;

        /// <summary>
        ///     下拉创意多个重复块
        /// </summary>
        private static string SectionSublinkAdDupFormat;

        /// <summary>
        ///     下拉创意层级结束
        /// </summary>
        private static string SectionSublinkAdEnd;

        /// <summary>
        ///     导出模板
        /// </summary>
        private static string ExpTemplate;

        #endregion

        /// <summary>
        ///     类初始化
        /// </summary>
        static PhoenixObjectToExpHTML()
        {
            // Must run before any instance method is used. Every section field starts out null,
            // and string.Format throws ArgumentNullException on a null format string.
            InitHTMLTemplate();

            // 订阅语言转化事件
            SubscribeCultureChangedEvent();
        }

        #region Private static method

        private static void SubscribeCultureChangedEvent()
        {
            // After a culture change the handler reloads the template, so exports that follow use
            // the template and labels of the new language.
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// The sender and event data are ignored. Any culture change rebuilds every section field
        /// from scratch.
        /// </summary>
        private static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitHTMLTemplate();
        }

        /// <summary>
        /// Splits the template on "&lt;!--Section--&gt;" and SectionDupMark, treating both as the
        /// same separator. The template must yield at least 23 pieces in exactly the order assigned
        /// below. With fewer pieces an IndexOutOfRangeException is thrown, and any extra pieces are
        /// ignored.
        /// </summary>
        private static void InitHTMLTemplate()
        {
            // The fixed resource prefix plus a localized file name lets each culture embed its own
            // template file under the same prefix.
            ExpTemplateName = "GarveRel.PhoenixManagementObjects.Design.HTMLReport." + SR.HTML_Report_Template_Name;
            // Reads the embedded resource from this class's own assembly through the base helper.
            ExpTemplate = GetTemplateString(typeof (PhoenixObjectToExpHTML).Assembly, ExpTemplateName);

            // 分段
            var contents = ExpTemplate.Split(new[] {"<!--Section-->", SectionDupMark}, StringSplitOptions.None);
            // Shared cursor; each assignment below takes the next piece, so reordering these lines
            // shifts every later section.
            var idx = 0;
            // Trim drops the whitespace and line breaks that surround the markers in the template
            // file.
            SectionDocumentTitle = contents[idx++].Trim();
            SectionHeaderContent = contents[idx++].Trim();
            SectionAccountStart = contents[idx++].Trim();
            SectionAccountDupFormat = contents[idx++].Trim();
            SectionAccountDupEnd = contents[idx++].Trim();
            SectionCampaignStart = contents[idx++].Trim();
            SectionCampaignDupFormat = contents[idx++].Trim();
            SectionCampaignDupEnd = contents[idx++].Trim();
            SectionAdGroupStart = contents[idx++].Trim();
            SectionAdGroupDupFormat = contents[idx++].Trim();
            SectionAdGroupDupEnd = contents[idx++].Trim();
            SectionKeywordStart = contents[idx++].Trim();
            SectionKeywordDupFormat = contents[idx++].Trim();
            SectionKeywordEnd = contents[idx++].Trim();
            SectionAdStart = contents[idx++].Trim();
            SectionAdDupFormat = contents[idx++].Trim();
            SectionAdEnd = contents[idx++].Trim();
            SectionSublinkAdStart = contents[idx++].Trim();
            SectionSublinkAdDupFormat = contents[idx++].Trim();
            SectionSublinkAdEnd = contents[idx++].Trim();
            // The outer levels close last, mirroring the nesting. The ad group ends after its
            // keyword, ad and sublink ad sections, then the campaign ends, and the account end is
            // the final piece.
            SectionAdGroupEnd = contents[idx++].Trim();
            SectionCampaignEnd = contents[idx++].Trim();
            SectionAccountEnd = contents[idx++].Trim();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// To Export HTML Template File Name.
        /// </summary>
        protected override string TemplateName
        {
            // Reflects the name chosen by the latest InitHTMLTemplate call, including its
            // culture-specific file name.
            get { return ExpTemplateName; }
        }

        /// <summary>
        /// 确保模板字符串存在。
        /// </summary>
        protected override void EnsureTemplate()
        {
            // Hands the base class the whole unsplit template text that was cached at load time,
            // so no resource is read again here.
            template = ExpTemplate;
        }

        /// <summary>
        /// 获取导出账户层级Html段落(开始)。
        /// </summary>
        /// <param name="phoenixObj">当前导出账户层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetAccountStart(PhoenixAccount phoenixObj)
        {
            // ToLongDateString follows the current culture, so the date wording matches the
            // template language.
            var date = DateTime.Now.ToLongDateString();
            // The name is entity-escaped once and reused in both the page title and the account
            // heading.
            var name = HTMLTranslation.TranslationNamedEntity(phoenixObj.Name);

            var sb = new StringBuilder(1024);
            // Emits the document title and page header before the account section, so this must be
            // the first piece of a report. SectionAccountStart takes {0} the name, {1} the
            // subtitle with the date, and {2} the child count summary.
            sb.Append(string.Format(SectionDocumentTitle, SR.ExportTemplate_Account_PageTitle(name, date)))
              .Append(SectionHeaderContent)
              .Append(string.Format(SectionAccountStart, name, SR.ExportTemplate_Account_SubTitle(date),
                                    GetSummaryChildren(phoenixObj)));

            return sb.ToString();
        }

        /// <summary>
        ///     获取账户层级重复段落
        /// </summary>
        public string GetAccountDupFormat(PhoenixAccount account)
        {
            var sb = new StringBuilder(128);
            // The same label/value format is applied once per property, giving three rows: budget,
            // region target and excluded IPs. Each value is entity-escaped before insertion.
            sb.Append(string.Format(SectionAccountDupFormat, PhoenixAccountProperty.Budget.GetText(),
                                    HTMLTranslation.TranslationNamedEntity(PhoenixObjectUtils.GetAccountPrice(account.Budget))))
              .Append(string.Format(SectionAccountDupFormat, PhoenixAccountProperty.RegionTarget.GetText(),
                                    HTMLTranslation.TranslationNamedEntity(
                                        PhoenixObjectUtils.GetRegionTargetDisplayText(account.RegionTarget,
                                                                                      SEMObjectDetailType.PhoenixAccount))))
              .Append(string.Format(SectionAccountDupFormat, PhoenixAccountProperty.ExcludeIp.GetText(),
                                    HTMLTranslation.TranslationNamedEntity(
                                        PhoenixObjectUtils.GetAdvanceExcludeIPDisplayText(account.ExcludeIp))));

            return sb.ToString();
        }

        /// <summary>
        /// 获取账户层级重复段落(结束)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetAccountDupEnd()
        {
            return SectionAccountDupEnd;
        }

        /// <summary>
        /// 获取账户层级Html段落(结束)。
        /// </summary>
        public string GetAccountEnd()
        {
            return SectionAccountEnd;
        }

        /// <summary>
        /// 获取推广组层级Html段落(开始)。
        /// </summary>
        /// <param name="phoenixObj">当前导出推广组层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetCampaignStart(PhoenixCampaign phoenixObj)
        {
            // The title and the child summary are joined into a single string that fills
            // placeholder {0}.
            return string.Format(SectionCampaignStart,
                                 SR.ExportTemplate_Campaign_Title(HTMLTranslation.TranslationNamedEntity(phoenixObj.Name)) +
                                 GetSummaryChildren(phoenixObj));
        }

        /// <summary>
        /// 获取推广组层级重复段落。
        /// </summary>
        /// <param name="phoenixObj">当前导出推广组层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetCampaignDupFormat(PhoenixCampaign phoenixObj)
        {
            var sbCampaignDup = new StringBuilder(512);

            // A null or empty offline time is shown as "0".
            var offlineTime = PhoenixObjectUtils.GetCampaignBudgetOfflineTime(phoenixObj.BudgetOfflineTime);
            var offlineTimeShow = string.IsNullOrEmpty(offlineTime) ? "0" : offlineTime;

            // Builds one label/value row per campaign property, in a fixed order. Only the budget
            // value goes through entity escaping here.
            sbCampaignDup.Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.Status.GetText(),
                                               MaterialStatusEngine.GetCampaignStatusText(phoenixObj.Status)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.Pause.GetText(),
                                               PhoenixObjectUtils.GetPaused(phoenixObj.Pause)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.Budget.GetText(),
                                               HTMLTranslation.TranslationNamedEntity(
                                                   PhoenixObjectUtils.GetCampaignPrice(phoenixObj.Budget))))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.ShowProb.GetText(),
                                               PhoenixObjectUtils.GetShowProb(phoenixObj.ShowProb)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.Schedule.GetText(),
                                               PhoenixObjectUtils.GetScheduleDisplayText(phoenixObj.Schedule)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.RegionTarget.GetText(),
                                               PhoenixObjectUtils.GetRegionTargetDisplayText(phoenixObj.RegionTarget,
                                                                                             SEMObjectDetailType.PhoenixCampaign)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.ExcludeWord.GetText(),
                                               PhoenixObjectUtils.GetExcludeWordDisplayText(phoenixObj.ExcludeWord,
                                                                                            phoenixObj.
                                                                                                ExactNegativeWord)))
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.ExcludeIp.GetText(),
                                               PhoenixObjectUtils.GetExcludeIPDisplayText(phoenixObj.ExcludeIp)))
                         .Append(string.Format(SectionCampaignDupFormat,
                                               PhoenixCampaignProperty.BudgetOfflineTime.GetText(), offlineTimeShow)) //财务下线时间。
                         .Append(MobileWhiteListManager.IsMobileOnlyAccount()
                                     ? string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.Device.GetText(),
                                                     CampaignDeviceUtils.GetDeviceText(phoenixObj.Device))
                                     : "")
                         .Append(string.Format(SectionCampaignDupFormat, PhoenixCampaignProperty.MobilePriceRatio.GetText(), phoenixObj.LogicMobilePriceRatio > 0 ? phoenixObj.LogicMobilePriceRatio.ToString("0.00", CultureInfo.InvariantCulture) : "-"));

            return sbCampaignDup.ToString();
        }

        /// <summary>
        /// 获取推广组层级重复段落(结束)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetCampaignDupEnd()
        {
            return SectionCampaignDupEnd;
        }

        /// <summary>
        /// 获取推广组层级Html段落(结束)。
        /// </summary>
        public string GetCampaignEnd()
        {
            return SectionCampaignEnd;
        }

        /// <summary>
        /// 获取推广计划层级Html段落(开始)。
        /// </summary>
        /// <param name="phoenixObj">当前导出推广计划层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetAdGroupStart(PhoenixAdGroup phoenixObj)
        {
            return string.Format(SectionAdGroupStart,
                                 SR.ExportTemplate_AdGroup_Title(HTMLTranslation.TranslationNamedEntity(phoenixObj.Name)) +
                                 GetSummaryChildren(phoenixObj));
        }

        /// <summary>
        /// 获取推广计划层级重复段落。
        /// </summary>
        /// <param name="phoenixObj">当前导出推广计划层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetAdGroupDupFormat(PhoenixAdGroup phoenixObj)
        {
            var sb = new StringBuilder(512);
            // Builds four rows: status, pause, price and excluded words. The pause and price
            // labels come from the SR resources rather than property text, and the price shown is
            // the ad group MaxPrice.
            sb.Append(string.Format(SectionAdGroupDupFormat, PhoenixAdGroupProperty.Status.GetText(),
                                    MaterialStatusEngine.GetAdGroupStatusText(phoenixObj.Status)))
              .Append(string.Format(SectionAdGroupDupFormat, SR.ExportTemplate_PropertyName_Pause,
                                    PhoenixObjectUtils.GetPaused(phoenixObj.Pause)))
              .Append(string.Format(SectionAdGroupDupFormat, SR.ExportTemplate_PropertyName_Price,
                                    PhoenixObjectUtils.GetAdGroupPrice(phoenixObj.MaxPrice)))
              .Append(string.Format(SectionAdGroupDupFormat, PhoenixAdGroupProperty.ExcludeWord.GetText(),
                                    PhoenixObjectUtils.GetExcludeWordDisplayText(phoenixObj.ExcludeWord,
                                                                                 phoenixObj.ExactNegativeWord)));
            return sb.ToString();
        }

        /// <summary>
        /// 获取推广计划层级重复段落(结束)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetAdGroupDupEnd()
        {
            return SectionAdGroupDupEnd;
        }

        /// <summary>
        /// 获取推广计划层级Html段落(结束)。
        /// </summary>
        public string GetAdGroupEnd()
        {
            return SectionAdGroupEnd;
        }

        /// <summary>
        /// 获取关键词层级Html段落(开始)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetKeywordStart()
        {
            // Fills the keyword table header with six labels, {0} to {5}: keyword, quality, pause,
            // price, status and match type. Their placement comes from the template, not from this
            // argument order.
            return string.Format(SectionKeywordStart, SR.ExportTemplate_PropertyName_Keyword,
                                 PhoenixKeywordProperty.Quality.GetText(), SR.ExportTemplate_PropertyName_Pause,
                                 SR.ExportTemplate_PropertyName_Price, PhoenixKeywordProperty.KeywordStatus.GetText(),
                                 PhoenixKeywordProperty.MatchType.GetText());
        }


        /// <summary>
        /// 获取关键词层级重复段落。
        /// </summary>
        /// <param name="phoenixObj">当前导出关键词对象。</param>
        /// <param name="isOdd">是否奇数项。</param>
        /// <returns>Html文本段落。</returns>
        public string GetKeywordDupFormat(PhoenixOrderItem phoenixObj, bool isOdd)
        {
            // Fills eight placeholders: {0} row class, {1} escaped keyword, {2} status, {3} pause,
            // {4} bold class, {5} price, {6} match type and {7} quality stars. The bold class is
            // set only when the keyword has its own price. A keyword that falls back to the ad
            // group price shows that price without bold.
            return string.Format(SectionKeywordDupFormat, isOdd ? ClassNameKeywordTabRowOdd : ClassNameKeywordTabRowEven,
                                 HTMLTranslation.TranslationNamedEntity(phoenixObj.Keyword),
                                 MaterialStatusEngine.GetKeywordStatusText(phoenixObj.Status),
                                 PhoenixObjectUtils.GetPaused(phoenixObj.Pause),
                                 phoenixObj.Price.HasValue ? ClassNamePriceBold : string.Empty,
                                 GetKeywordPrice(phoenixObj),
                                 PhoenixObjectUtils.GetKeywordType(phoenixObj.MatchType),
                                 GetDuplicateNStart(phoenixObj.Quality));
        }

        /// <summary>
        /// 获取关键词层级Html段落(结束)。
        /// </summary>
        public string GetKeywordEnd()
        {
            return SectionKeywordEnd;
        }

        /// <summary>
        /// 获取创意层级Html段落(开始)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetAdStart()
        {
            return SectionAdStart;
        }

        /// <summary>
        /// 获取创意层级Html段落(结束)。
        /// </summary>
        public string GetAdEnd()
        {
            return SectionAdEnd;
        }

        /// <summary>
        /// 获取创意层级重复段落。
        /// </summary>
        /// <param name="phoenixObj">当前导出层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetAdDupFormat(PhoenixAd phoenixObj)
        {
            var sb = new StringBuilder(1024);
            // Campaigns targeting mobile only (OnlyM) get just the mobile preview. Any other
            // device setting renders four previews: PP, PPIM, right side and mobile.
            if (phoenixObj.CampaignDevice == DeviceStatus.OnlyM)
            {
                // SectionAdDupFormat is appended as literal text after the previews; no
                // placeholders are filled in it.
                sb.Append(NormalAdPreviewUtility.GetNormalMobilePreviewHtmlSection(phoenixObj))
                  .Append(SectionAdDupFormat);
            }
            else
            {
                sb.Append(NormalAdPreviewUtility.GetNormalPPPreviewHtmlSection(phoenixObj))
                  .Append(NormalAdPreviewUtility.GetNormalPPIMPreviewHtmlSection(phoenixObj))
                  .Append(NormalAdPreviewUtility.GetNormalRightPreviewHtmlSection(phoenixObj))
                  .Append(NormalAdPreviewUtility.GetNormalMobilePreviewHtmlSection(phoenixObj))
                  .Append(SectionAdDupFormat);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取下拉创意层级Html段落(开始)。
        /// </summary>
        /// <returns>Html文本段落。</returns>
        public string GetSublinkAdStart()
        {
            return SectionSublinkAdStart;
        }

        /// <summary>
        /// 获取下拉创意层级Html段落(结束)。
        /// </summary>
        public string GetSublinkAdEnd()
        {
            return SectionSublinkAdEnd;
        }

        /// <summary>
        /// 获取下拉创意层级重复段落。
        /// </summary>
        /// <param name="phoenixObj">当前导出层级对象。</param>
        /// <returns>Html文本段落。</returns>
        public string GetSublinkAdDupFormat(PhoenixSublinkAd phoenixObj)
        {
            var sb = new StringBuilder(1024);
            // Sublink ads render only the PP and PPIM previews, followed by the literal
            // SectionSublinkAdDupFormat text.
            sb.Append(SublinkAdPreviewUtility.GetSublinkPPPreviewHtmlSection(phoenixObj))
              .Append(SublinkAdPreviewUtility.GetSublinkPPIMPreviewHtmlSection(phoenixObj))
              .Append(SectionSublinkAdDupFormat);
            return sb.ToString();
        }
        #endregion

        #region Private Mehtods

        /// <summary>
        ///     推广质量星级字符串获取
        /// </summary>
        private static string GetDuplicateNStart(int? count)
        {
            // A null or zero quality yields an empty string, so the quality cell stays blank.
            if (count == null || count == 0)
            {
                return string.Empty;
            }

            // Maps the quality code to a star count: 1, 11, 12 and 13 give one star; 2, 21 and 22
            // give two; 3 gives three. Any other value keeps length at 0 and returns an empty
            // string. For example, 22 gives "☆☆".
            var length = 0;
            switch (count)
            {
                case 1:
                case 11:
                case 12:
                case 13:
                    length = 1;
                    break;
                case 2:
                case 21:
                case 22:
                    length = 2;
                    break;
                case 3:
                    length = 3;
                    break;
            }

            var bd = new StringBuilder(length);
            while (length != 0)
            {
                bd.Append(QualityStartChar);
                length--;
            }

            return bd.ToString();
        }

        /// <summary>
        ///     获取关键词出价。
        ///     关键词未设出价时取推广计划出价.
        /// </summary>
        private static string GetKeywordPrice(PhoenixOrderItem phoenixObj)
        {
            // The keyword's own price wins. When it is null, the parent ad group's MaxPrice is
            // used, and if both are null the result is empty. ParentAdGroup is read without a null
            // check, so it must be set on any keyword without its own price.
            if (phoenixObj.Price != null)
            {
                return PhoenixObjectUtils.GetPrice((double) phoenixObj.Price);
            }
            else if (phoenixObj.ParentAdGroup.MaxPrice != null)
            {
                return PhoenixObjectUtils.GetPrice((double) phoenixObj.ParentAdGroup.MaxPrice);
            }

            return string.Empty;
        }

        /// <summary>
        ///     获取子对象中对象数量统计
        /// </summary>
        /// <returns>获取子对象中对象数量统计</returns>
        private static string GetSummaryChildren(PhoenixAccount phoenixObj)
        {
            // Each count is taken separately over the whole account subtree. The four values fill
            // the account summary text in the order campaigns, ad groups, keywords, ads.
            var campaignCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixCampaign);
            var adgroupCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixAdGroup);
            var keywordCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixKeyword);
            // The ad count adds normal ads and sublink ads together.
            var adCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixAd)
                          + GetSummaryChilerenCount((SEMObjectBase) phoenixObj, SEMObjectDetailType.PhoenixSublinkAd);
            return SR.ExportTemplate_SummaryChildren0(campaignCount, adgroupCount, keywordCount, adCount);
        }

        /// <summary>
        ///     获取子对象中对象数量统计
        /// </summary>
        /// <returns>获取子对象中对象数量统计</returns>
        private static string GetSummaryChildren(PhoenixCampaign phoenixObj)
        {
            // Same as the account summary without the campaign count; it fills a three-value
            // summary text.
            var adgroupCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixAdGroup);
            var keywordCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixKeyword);
            var adCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixAd)
                          + GetSummaryChilerenCount((SEMObjectBase) phoenixObj, SEMObjectDetailType.PhoenixSublinkAd);
            return SR.ExportTemplate_SummaryChildren1(adgroupCount, keywordCount, adCount);
        }

        /// <summary>
        ///     获取子对象中对象数量统计
        /// </summary>
        /// <returns>获取子对象中对象数量统计</returns>
        private static string GetSummaryChildren(PhoenixAdGroup phoenixObj)
        {
            // Ad groups report only keywords and ads (normal plus sublink), filling a two-value
            // summary text.
            var keywordCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixKeyword);
            var adCount = GetSummaryChilerenCount(phoenixObj, SEMObjectDetailType.PhoenixAd)
                          + GetSummaryChilerenCount((SEMObjectBase) phoenixObj, SEMObjectDetailType.PhoenixSublinkAd);
            return SR.ExportTemplate_SummaryChildren2(keywordCount, adCount);
        }

        /// <summary>
        ///     获取子对象中对象数量统计
        /// </summary>
        private static int GetSummaryChilerenCount
            (SEMObjectBase parent, SEMObjectDetailType semObjectDetailType)
        {
            // A null parent and a parent flagged ApiDelete both count as 0, so a deleted object's
            // whole subtree adds nothing.
            if (parent == null) return 0;
            if ((byte) (parent.LocalStatus & SEMObjectStatus.ApiDelete) == (byte)SEMObjectStatus.ApiDelete) return 0;//这个return很关键

            // Ad groups keep keywords and sublink ads in separate collections, so those child
            // types are counted by the dedicated helper.
            if (SEMObjectDetailType.PhoenixAdGroup == parent.ObjectDetailType)
            {
                if (SEMObjectDetailType.PhoenixAd == semObjectDetailType ||
                    SEMObjectDetailType.PhoenixKeyword == semObjectDetailType ||
                    SEMObjectDetailType.PhoenixSublinkAd == semObjectDetailType)
                {
                    return GetAdgroupChildrenCount(parent, semObjectDetailType);
                }
            }

            int result = 0;
            // Only accounts and campaigns recurse. Any other parent type, or an ad group asked for
            // an unsupported type, yields 0.
            if (parent.ObjectDetailType == SEMObjectDetailType.PhoenixAccount
               || parent.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                if (parent.Children == null || parent.Children.Count <= 0) return 0;
                // Assumes all children share one type and checks only the first child. If it is
                // not the requested type, the method recurses into every child and sums the
                // results. Otherwise it counts the direct children not flagged ApiDelete. Example:
                // an account asked for ad groups recurses into each campaign, whose first child is
                // an ad group, so each campaign returns its live ad groups.
                if (parent.Children.FirstOrDefault().ObjectDetailType != semObjectDetailType)
                {
                    foreach (var child in parent.Children)
                    {
                        result += GetSummaryChilerenCount(child, semObjectDetailType);
                    }
                }
                else
                {
                    result = parent.Children.Where(item => !((byte)(item.LocalStatus & SEMObjectStatus.ApiDelete) == (byte)SEMObjectStatus.ApiDelete)).Count();
                }
            }
            return result;
        }

        private static int GetAdgroupChildrenCount(SEMObjectBase adgroup, SEMObjectDetailType semObjectDetailType)
        {
            // Returns 0 for a null object or one that is not an ad group.
            if (adgroup == null || SEMObjectDetailType.PhoenixAdGroup != adgroup.ObjectDetailType)
            {
                return 0;
            }
            // Keywords are counted from the Keywords collection, ads from Children and sublink ads
            // from SublinkAds. Each count excludes items flagged ApiDelete.
            if (SEMObjectDetailType.PhoenixKeyword == semObjectDetailType)
            {
                var adgroupTmp = adgroup as PhoenixAdGroup;
                return adgroupTmp.Keywords.Where(item => !((byte)(item.LocalStatus & SEMObjectStatus.ApiDelete) == (byte)SEMObjectStatus.ApiDelete)).Count();
            }
            if (SEMObjectDetailType.PhoenixAd == semObjectDetailType)
            {
                return adgroup.Children.Where(item=>!((byte) (item.LocalStatus & SEMObjectStatus.ApiDelete) == (byte)SEMObjectStatus.ApiDelete)).Count();
            }
            if (SEMObjectDetailType.PhoenixSublinkAd == semObjectDetailType)
            {
                var adgroupTmp = adgroup as PhoenixAdGroup;
                return adgroupTmp.SublinkAds.Where(item => !((byte)(item.LocalStatus & SEMObjectStatus.ApiDelete) == (byte)SEMObjectStatus.ApiDelete)).Count();
            }
            // Any other requested type counts as 0.
            return 0;
        }

        #endregion
    }
}
