/*
 * Converts Beidou campaigns, ad groups, keywords, creatives, sites, trades and interests between
 * stored values and the texts shown in list boxes and editors. It also parses edited text back
 * into values and builds new objects with default settings. The static constructor fills the
 * public option arrays first, and the text parsers expect exactly those texts. Methods taking a
 * SelectedObject seed a shared value from the first relevant item and return a multi-selection
 * marker at the first item that differs. Price lookups fall back from an object's own bid to a
 * parent trade or interest, then to the ad group, and numbers are formatted by GetPrice(double).
 */
using System; 
using System.Collections.Generic;
using System.Collections;
using System.Linq; 
using System.Text;
using System.Drawing; 
using System.Text.RegularExpressions;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.OnlineService;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Manager;  
using GarveRel.Beidou.Performance;
using GarveRel.Beidou.GeoTarget;
using GarveRel.PhoenixManagementObjects;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// Static-only helper: the private constructor blocks instances, and the static constructor
    /// runs LoadStringValues before any field below can be read.
    /// </summary>
    public class BeidouObjectUtils
    {
        #region 常量定义

        #region 最大长度常量定义

        /// <summary>
        /// 推广计划名称最大长度
        /// </summary>
        public const int MaxLength_CampaignName = 30;

        /// <summary>
        /// QT关键词名称最大长度
        /// </summary> 
        public const int MaxLength_QTWordName = 40; 

        /// <summary>
        /// CT关键词名称最大长度
        /// </summary>
        public const int MaxLength_CTWordName = 40; 

        /// <summary>
        /// 推广文件夹名称最大长度
        /// </summary> 
        public const int MaxLength_FolderName = MaxLength_CampaignName;

        /// <summary>
        /// 排除 IP 名称最大长度
        /// </summary>
        public const int MaxLength_ExcludeIp = 15;

        /// <summary>
        /// Campaign budget limits; TryGetBudgetValue in this class checks input only against
        /// Max_Double, so this range is not applied there.
        /// </summary>
        public const double Max_Campaign_Budget = 100000;
        public const double Min_Campaign_Budget = 10;

        /// <summary>
        /// 出价最大值
        /// </summary>
        public const double Max_Price = 999.99;
        /// <summary>
        /// Lowest bid paired with Max_Price; GetPrice(string) in this class rejects only negative
        /// values and values above Max_Double.
        /// </summary>
        public const double Min_Price = 0.05;

        /// <summary>
        /// Ad group name length limit, the same number as the campaign name limit.
        /// </summary>
        public const int MaxLength_Adgroup = 30;

        /// <summary>
        /// Six characters is exactly the length of the text "999.99", the largest bid Max_Price
        /// allows.
        /// </summary>
        public const int MaxLength_MaxPrice = 6;
        
        /// <summary>
        /// 排除的IP数目
        /// </summary>
        public const int MaxCount_ExcludeIP = 50;

        /// <summary>
        /// 少儿，教育，金融类推广组
        /// </summary>
        public const int MaxLength_StandardAd = 50;

        /// <summary>
        /// Creative text limits follow: two description lines of 40, title 28, keyword 40, display
        /// URL 35, site 38 and link URL 1024. GetByteCount below measures text in GB2312 bytes,
        /// where each Chinese character counts as two.
        /// </summary>
        public const int MaxLength_Decription1 = 40;

        public const int MaxLength_Decription2 = 40;

        public const int MaxLength_Title = 28;

        public const int MaxLength_Keyword = 40;

        public const int MaxLength_ShowUrl = 35;

        public const int MaxLength_Site = 38;

        public const int MaxLength_LinkUrl = 1024;

        //最大预算
        public const double Max_Double = 9999999.00;

        #endregion 

        #region 状态设置
        /// <summary>
        /// Two entries, the pause-true text then the pause-false text; GetPaused(string) and
        /// GetPausedAllowNull compare trimmed input with these same resource texts, ignoring case.
        /// </summary>
        public static string[] PAUSED;

        /// <summary>
        /// Targeting options; GetTargetInfoType(string) maps "无" to None and the other three texts,
        /// in this order, to Query, Retargeting and Visiting.
        /// </summary>
        public static string[] ADGROUP_TARGET_TYPE;

        /// <summary>
        /// Display options; GetDisplayType(string) looks for the last three texts as substrings and
        /// ORs in Fix, Float and Patch.
        /// </summary>
        public static string[] DISPLAY_TYPE;

        public static string[] QTWORD_QUALIFICATION;

        /// <summary>
        /// The two range texts, the same literals that GetRangeType converts in both directions.
        /// </summary>
        public static string[] TARGET_RANGE_TYPE;

        /// <summary>
        /// Match model options, the same resource texts that GetQTMatchModel(string) compares
        /// against.
        /// </summary>
        public static string[] QTWORD_MATCHMODEL;

        /// <summary>
        /// Duration options whose texts GetAliveDays(string) turns into 3, 7, 15 or 30.
        /// </summary>
        public static string[] ALIVE_DAYS;

        /// <summary>
        /// Gender options; GetExcludeGenderType(string) finds these texts as substrings, so a
        /// joined text such as "女性+男性" yields Male | Female.
        /// </summary>
        public static string[] GENDER_TYPE;

        /// <summary>
        /// Filled from the SR resources Campaign_Type_All and Campaign_Type_OnlyM, in that order.
        /// </summary>
        public static string[] Campaign_Device;

        /// <summary>
        /// Characters trimmed off each entry in GetDistinctArrayWithEntryTrim when deciding whether
        /// it is blank; an entry made only of these characters is dropped.
        /// </summary>
        private static char[] IGNORED_CHARS = new char[] {' ',
                                                         ' '};

        #endregion 

        #endregion

        #region 构造函数

        /// <summary>
        /// Runs once, before the first use of the class, so every option array is filled before any
        /// caller reads it. An exception thrown here, for example by a resource lookup, would
        /// surface as a TypeInitializationException on each later access to the type.
        /// </summary>
        static BeidouObjectUtils()
        {
            LoadStringValues();
        }

        /// <summary>
        /// Private so that no instance can be made; every member is static.
        /// </summary>
        private BeidouObjectUtils()
        {
        }
        #endregion

        #region 加载枚举字符串值

        /// <summary>
        /// Builds each option array afresh. The order of entries is the order the lists show them,
        /// and several parsers below depend on these literal texts matching exactly.
        /// </summary>
        private static void LoadStringValues()
        {
            //暂停启用状态
            PAUSED = new string[] { SR.Property_Pause_True, SR.Property_Pause_False };
            Campaign_Device = new string[] { SR.Campaign_Type_All, SR.Campaign_Type_OnlyM };
 
            //推广目标
            ADGROUP_TARGET_TYPE = new string[] { "无", "关注指定关键词", "点击过搜索推广", "到访过特定网页" };
            //展现方式
            DISPLAY_TYPE = new string[] { "无", "固定", "悬浮", "贴片" };
            //关键词资质
            QTWORD_QUALIFICATION = new string[] { "正常", "受限", "无法展现", "--" };

            //区域自选/全网
            TARGET_RANGE_TYPE = new string[] { "自选", "全网" };

            //持续时间
            ALIVE_DAYS = new string[] { "3天", "7天", "15天", "30天" };

            //性别
            GENDER_TYPE = new string[] { "女性", "男性" };

            QTWORD_MATCHMODEL = new string[] {SR.QTWord_MatchModel_Standard,
                                              SR.QTWord_MatchModel_Advanced};
        }

        #endregion

        #region 搜索Domain
        public static string GetUrlDomain(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            Match m = Regex.Match(url, @"https?://[^/?]*", RegexOptions.Compiled);
            if (!m.Success)
                return string.Empty;

            return m.Value;
        }
        #endregion

        #region 关键词状态
        /// <summary>
        /// Null counts as not paused and gives the pause-false text; any other value defers to
        /// GetPaused(bool).
        /// </summary>
        public static string GetPaused(bool? paused)
        {
            if (paused == null)
                return SR.Property_Pause_False;

            return GetPaused(paused.Value);
        }

        /// <summary>
        /// True only when the trimmed text equals the pause-true text under the current culture,
        /// ignoring case. Null, empty text, the pause-false text and anything else give false;
        /// GetPausedAllowNull tells an unknown text apart from a resume.
        /// </summary>
        public static bool GetPaused(string paused)
        {
            return (!string.IsNullOrEmpty(paused)
                && (paused.Trim().Equals(SR.Property_Pause_True, StringComparison.CurrentCultureIgnoreCase)));
        }
        #endregion

        #region 获取物料状态文本

        /// <summary>
        /// Gives one status text for the whole selection, or an empty string when the items
        /// disagree. Each item's status is read according to its detail type; keyword items use
        /// DisplayStatus, with -1 standing for no value. The first item sets sharedStatus, and any
        /// later difference returns at once. The active object's type, not the items' types, then
        /// picks which MaterialStatusEngine method turns the shared number into text.
        /// </summary>
        public static string GetMaterialStatusText(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            int sharedStatus = -1;
            // Not reset per item: an item whose type matches no case keeps the previous item's
            // status, or -1 when it comes first.
            int currentStatus = -1;
            string status = "";
            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                switch (item.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouCampaign:
                        currentStatus = (item as BeidouCampaign).Status;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        currentStatus = (item as BeidouAdGroup).Status;
                        break;
                    case SEMObjectDetailType.BeidouQTWord:
                        currentStatus = (item as BeidouQTWord).DisplayStatus.HasValue ? (item as BeidouQTWord).DisplayStatus.Value : -1;
                        break;
                    case SEMObjectDetailType.BeidouImageAd:
                        currentStatus = (item as BeidouImageCreative).Status;
                        break;
                    case SEMObjectDetailType.BeidouWordAd:
                        currentStatus = (item as BeidouWordCreative).Status;
                        break;
                    default:
                        break;
                }
                // index++ is tested before it grows, so only the first item seeds the shared
                // value.
                if (index++ == 0)
                {
                    sharedStatus = currentStatus;
                }
                else
                {
                    if (sharedStatus != currentStatus)
                    {
                        return string.Empty;
                    }
                }
            }
            // An empty selection reaches this point with sharedStatus still -1.
            switch (sourceSEMObjects.ActiveObject.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    // Campaign and creative texts take the status as a string, so 3 is passed as
                    // "3"; ad group and keyword texts take the number.
                    status = MaterialStatusEngine.GetCampaignStatusText(sharedStatus.ToString());
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    status = MaterialStatusEngine.GetAdGroupStatusText(sharedStatus);
                    break;
                case SEMObjectDetailType.BeidouQTWord:
                    // -1 marks a keyword with no display status, and it is passed on as null
                    // rather than as a number.
                    if (sharedStatus == -1)
                    {
                        status = MaterialStatusEngine.GetQTWordDisplayStatusText(null);
                    }
                    else
                    {
                        status = MaterialStatusEngine.GetQTWordDisplayStatusText(sharedStatus);
                    }
                    break;
                case SEMObjectDetailType.BeidouImageAd:
                case SEMObjectDetailType.BeidouWordAd:
                    status = MaterialStatusEngine.GetAdStatusText(sharedStatus.ToString());
                    break;
                default:
                    break;
            }
            return status;
        }

        #endregion

        #region 获取物料图片尺寸

        /// <summary>
        /// Returns the common "width×height" of the selected image ads, for example "300×250". It
        /// returns an empty string when two items give different sizes, and null when no image ad
        /// is selected.
        /// </summary>
        public static string GetImageSizeText(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            string size = null;
            string firstSize = null;
            BeidouCreative creative = null;
            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                if (item.ObjectDetailType == SEMObjectDetailType.BeidouImageAd)
                {
                    // size is not cleared between items, so a non-image item repeats the size of
                    // the image ad before it; a non-image first item seeds null, and a later image
                    // ad then counts as different.
                    if ((creative = item as BeidouCreative) != null)
                    {
                        size = creative.Width + "×" + creative.Height;
                    }
                }
                if (index++ == 0)
                {
                    firstSize = size;
                }
                else
                {
                    // String inequality compares by value, so equal sizes built separately still
                    // match.
                    if (firstSize != size)
                    {
                        return string.Empty;
                    }
                }
            }
            return size;
        }

        #endregion

        #region
        /// <summary>
        /// Shared pause text for the selected campaigns, ad groups and creatives: null when two
        /// items disagree, the pause-false text when the shared value is null, and otherwise
        /// GetPaused(bool). Keywords and other types are not read; they repeat the previous item's
        /// value, or false when they come first.
        /// </summary>
        public static string GetPaused(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            bool? sharedPause = false;
            bool? pause = false;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                switch (item.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouCampaign:
                        pause = (item as BeidouCampaign).Pause;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        pause = (item as BeidouAdGroup).Pause;
                        break;
                    case SEMObjectDetailType.BeidouImageAd:
                        pause = (item as BeidouImageCreative).Pause;
                        break;
                    case SEMObjectDetailType.BeidouWordAd:
                        pause = (item as BeidouWordCreative).Pause;
                        break;
                    default:
                        break;
                }
                if (index++ == 0)
                {
                    sharedPause = pause;
                }
                else
                {
                    // Lifted comparison on bool?: null equals only null, so a null pause and a
                    // false pause count as different.
                    if (sharedPause != pause)
                    {
                        return null;
                    }
                }
            }

            if (sharedPause == null)
            {
                return SR.Property_Pause_False;
            }

            return BeidouObjectUtils.GetPaused(sharedPause.Value);
        }
        #endregion

        #region 获取时间设置显示文本
        /// <summary>
        /// 判断2个日期型数组是否相等
        /// </summary>
        /// <param name="value"></param>
        /// <param name="currentvalue"></param>
        /// <returns></returns>
        public static bool isEqualSchedules(ScheduleType[] value, ScheduleType[] currentvalue)
        {
            // A null array and an empty array count as equal, but null against a non-empty array
            // does not. Entries are compared pairwise in order on startTime, endTime and weekDay,
            // so the same periods listed in another order compare unequal.
            if ((value == null && currentvalue != null && currentvalue.Length != 0)
                 || (value != null && value.Length != 0 && currentvalue == null))
            {
                return false;
            }

            if (value != null && currentvalue != null)
            {
                //如果长度不一致，则直接返回
                if (value.Length != currentvalue.Length)
                {
                    return false;
                }

                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i].startTime != currentvalue[i].startTime
                        || value[i].endTime != currentvalue[i].endTime
                        || value[i].weekDay != currentvalue[i].weekDay)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region 获取site出价
        /// <summary>
        /// 获取site出价
        /// </summary>
        public static string GetSiteAddPrice(BeidouSite site)
        {
            // The site's own price wins. Otherwise the owning ad group's price is shown in angle
            // brackets to mark it as inherited: a group bid of 1.5 gives "<1.50>" and a null group
            // bid gives "<0.00>". A site without an ad group parent gives a bare "0.00". Trade
            // prices are not consulted here, unlike in GetBeidouSitePrice.
            BeidouAdGroup group = null;
            string tempPrice = null;
            if (site.Price != null)
            {
                return GetPrice(site.Price.Value);
            }
            else
            {
                if (site.Parent != null)
                {
                    if ((group = site.Parent as BeidouAdGroup) != null)
                    {
                        tempPrice = group.Price == null ? "0.00" : GetPrice(group.Price.Value);
                        return "<" + tempPrice + ">";
                    }
                }
            }
            return "0.00";
        }
        #endregion

        #region 获取投放预算字符串
        /// <summary>
        /// 获取投放预算字符串
        /// </summary>
        /// <param name="value">object类型的投放预算</param>
        /// <returns>字符串形式的预算</returns>
        public static string GetCampaignPrice(double? value)
        {
            // A null budget shows the SR default budget text instead of a number.
            if (value.HasValue)
            {
                return GetPrice(value.Value);
            }
            else
            {
                return SR.Campaign_Editor_Budget_Default;
            }
        }

        /// <summary>
        /// 获取投放预算字符串
        /// </summary>
        /// <param name="value">double类型的投放预算</param>
        /// <returns>字符串形式的预算</returns>
        public static string GetPrice(double value)
        {
            // The double is cast to decimal before rounding, so the midpoint is judged on the
            // decimal value: 2.345 becomes 2.35 and -1.005 becomes -1.01. "F2" always writes two
            // decimals, so 3 shows as "3.00", using the current culture's decimal separator. NaN,
            // infinity and values beyond the decimal range make the cast throw OverflowException.
            return Math.Round((decimal)value, 2, MidpointRounding.AwayFromZero).ToString("F2");
        }
        #endregion

        #region 获取SiteAdd的出价
        /// <summary>
        /// 获取SiteAdd的出价
        /// </summary>
        /// <param name="site">site类型的BeidouSite</param>
        /// <param name="isHeritance">标记出价为继承的值</param>
        /// <returns></returns>
        public static string GetBeidouSitePrice(BeidouSite site, out bool isHeritance, out string tipMsg)
        {
            // Resolves the site's bid in this order: its own price, its trade's price, the parent
            // first-level trade's price in the ad group, then the ad group's price. isHeritance is
            // true for every step after the own price, and tipMsg names the level that was used.
            isHeritance = false;
            tipMsg = null;
            if (site.Price != null)
            {
                return GetPrice(site.Price.Value);
            }

            isHeritance = true;

            // A site whose Parent is not an ad group has no trade, and its inherited price shows
            // as "0.00".
            BeidouAdGroup adgroup = site.Parent as BeidouAdGroup;

            // A trade with its own price is labelled as first-level when it has no
            // ParentCategoryID and as second-level otherwise.
            if (site.Trade != null)
            {
                if (site.Trade.Price != null)
                {
                    tipMsg = (site.Trade.ParentCategoryID == null) ? "使用一级行业出价" : "使用二级行业出价";
                    return GetPrice(site.Trade.Price.Value);
                }
                else
                {
                    if (site.Trade.ParentCategoryID != null)
                    {
                        // A second-level trade without its own price looks up its parent
                        // first-level trade by ID among the ad group's trades. A missing parent,
                        // or a parent without a price, falls through to the ad group bid.
                        var parentTrade = adgroup.AdgroupTrade.Where(j => j.TradeID == site.Trade.ParentCategoryID && site.Trade.ParentCategoryID != null).FirstOrDefault();

                        if (parentTrade != null && parentTrade.Price != null)
                        {
                            tipMsg = "使用一级行业出价";
                            return GetPrice(parentTrade.Price.Value);
                        }
                    }
                }
            }

            // Also reached when the site has no trade at all. The group bid is shown, or "0.00"
            // when there is no ad group or it has no bid.
            tipMsg = "使用推广组出价";
            return adgroup == null || adgroup.Price == null ? "0.00" : GetPrice(adgroup.Price.Value);
        }
        #endregion

        #region 获取DisplaySite的出价
        /// <summary>
        /// 获取DisplaySite的出价
        /// </summary>
        /// <param name="site">BeidouDisplaySite类型的BeidouSite</param>
        /// <param name="isHeritance">标记出价为继承的值</param>
        /// <returns></returns>
        public static string GetBeidouDisplaySitePrice(BeidouDisplaySite site, out bool isHeritance, out string tipMsg)
        {
            // Same order as GetBeidouSitePrice, with one difference: a display site with neither
            // its own price nor a trade returns "-" with isHeritance false and no tip, instead of
            // the ad group's bid.
            isHeritance = false;
            tipMsg = null;
            if (site.Price != null)
            {
                return GetPrice(site.Price.Value);
            }

            if (site.Trade == null)
            {
                return "-";
            }

            isHeritance = true;

            if (site.Trade.Price != null)
            {
                tipMsg = (site.Trade.ParentCategoryID == null) ? "使用一级行业出价" : "使用二级行业出价";
                return GetPrice(site.Trade.Price.Value);
            }

            BeidouAdGroup adgroup = site.Parent as BeidouAdGroup;

            if (site.Trade.ParentCategoryID != null)
            {
                var parentTrade = adgroup.AdgroupTrade.Where(j => j.TradeID == site.Trade.ParentCategoryID && site.Trade.ParentCategoryID != null).FirstOrDefault();

                if (parentTrade != null && parentTrade.Price != null)
                {
                    tipMsg = "使用一级行业出价";
                    return GetPrice(parentTrade.Price.Value);
                }
            }

            tipMsg = "使用推广组出价";
            // At this point a trade exists, but neither it nor its parent trade has a price; a
            // null group bid shows "0.00".
            return adgroup.Price == null ? "0.00" : GetPrice(adgroup.Price.Value);
        }

        /// <summary>
        /// Wraps any inherited bid in angle brackets. A site bidding 0.8 shows "0.80", while one
        /// falling back to a trade or group bid of 1.2 shows "&lt;1.20&gt;"; tipMsg is discarded.
        /// </summary>
        public static string GetBeidouSitePrice(BeidouSite site)
        {
            bool isHeritance = false;
            string tipMsg = null;
            string price = GetBeidouSitePrice(site, out isHeritance, out tipMsg);
            if (isHeritance)
            {
                return "<" + price + ">";
            }
            else
            {
                return price;
            }
            
        }
        #endregion

        #region 出价 字符串转化为double
        /// <summary>
        /// 出价-字符串转化为double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double? GetPrice(string value)
        {
            // Parses edited bid text. Null, empty, unparsable or negative input, or input above
            // Max_Double, gives null. Otherwise the number is rounded to two decimals away from
            // zero, so "1.234" gives 1.23. double.TryParse follows the current culture, so the
            // accepted separators depend on machine settings.
            double? price = null;
            double result = 0;

            if (string.IsNullOrEmpty(value) || !double.TryParse(value, out result) || result > BeidouObjectUtils.Max_Double || result < 0)
            {
                return price;
            }

            price = Math.Round(result, 2, MidpointRounding.AwayFromZero);
            return price;
        }
        #endregion

        #region GetDateTime DateTime<->string 互转
        /// <summary>
        /// 将DateTime转成string类型
        /// </summary>
        /// <param name="time">日期-datetime类型</param>
        /// <returns>转化结果</returns>
        public static string GetDateTime(DateTime? time)
        {
            // No date shows the SR none text; a value shows as four-digit year, month and day
            // joined by hyphens, and the time of day is dropped.
            if (!time.HasValue)
            {
                return SR.Campaign_Editor_Date_None;
            }

            return time.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 将string转成DateTime类型
        /// </summary>
        /// <param name="time">日期-string类型</param>
        /// <returns>转化结果</returns>
        public static DateTime? GetDateTime(string time)
        {
            DateTime result = new DateTime();

            // The none text maps back to null, so the two GetDateTime overloads round-trip an
            // empty date.
            if (time == SR.Campaign_Editor_Date_None)
                return null;

            try
            {
                // Parsed with the current culture. Text that fails is logged through LogUtil.Info
                // and also gives null. A null string is not an error here: Convert.ToDateTime
                // returns DateTime.MinValue for it.
                result = Convert.ToDateTime(time);
                return result;
            }
            catch (System.Exception e)
            {
                LogUtil.Info("转化有误。" + e.Message);
                return null;
            }
        }
        #endregion
   
        #region 判断 list 是否为 null 或 0 元素
        /// <summary>
        /// 判断 list 是否为 null 或 0 元素
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(T[] list)
        {
            return (list == null || list.Length == 0);
        }
        #endregion

        #region 获取时间设置列表框显示文本

        /// <summary>
        /// 获取时间设置列表框显示文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetScheduleDisplayText(ScheduleType[] value)
        {
            // Only tells whether any schedule exists: null or empty shows the default text, and
            // any entry at all shows the custom text. GetScheduleDisplayText(bool) gives the same
            // two texts from a flag.
            if (IsNullOrEmpty(value))
            {
                //加载默认配置
                return SR.ListDisplay_Schedule_DefaultValue;
            }

            //加载自定义配置
            return SR.ListDisplay_Schedule_CustomValue;
        }

        public static string GetScheduleDisplayText(bool isSet)
        {
            if (isSet)
            {
                //加载自定义配置
                return SR.ListDisplay_Schedule_CustomValue;
            }

            //加载默认配置
            return SR.ListDisplay_Schedule_DefaultValue;
        }
        #endregion

        #region 获取暂停启用列表框显示文本
        /// <summary>
        /// 获取暂停启用列表框显示文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetPaused(bool paused)
        {
            if (paused)
            {
                return SR.Property_Pause_True;
            }

            return SR.Property_Pause_False;
        }
        #endregion

        #region 获取匹配方式列表框显示文本
        /// <summary>
        /// None gives null, so no text is shown; any value outside the three named cases falls back
        /// to the standard text.
        /// </summary>
        public static string GetQTMatchModel(MatchingModel matchModel)
        {
            switch (matchModel)
            {
                case MatchingModel.None:
                    return null;
                case MatchingModel.Standard:
                    return SR.QTWord_MatchModel_Standard;
                case MatchingModel.Advanced:
                    return SR.QTWord_MatchModel_Advanced;
                default:
                    return SR.QTWord_MatchModel_Standard;
            }
        }

        /// <summary>
        /// Only an exact, case-sensitive match of the advanced text gives Advanced; every other
        /// input, including null and the empty string, is Standard.
        /// </summary>
        public static MatchingModel GetQTMatchModel(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (text == SR.QTWord_MatchModel_Advanced)
                {
                    return MatchingModel.Advanced;
                }
                else
                {
                    return MatchingModel.Standard;
                }
            }

            return MatchingModel.Standard;
        }

        /// <summary>
        /// Only keyword items are read, and index advances only for them, so other selected objects
        /// neither seed nor break the shared value. A mismatch returns null; a selection without
        /// keywords keeps the initial Standard and returns the standard text.
        /// </summary>
        public static string GetQTMatchModel(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            MatchingModel sharedMatchModel = MatchingModel.Standard;
            MatchingModel matchModel = MatchingModel.Standard;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouQTWord qtword = item as BeidouQTWord;
                if (qtword != null)
                {
                    matchModel = qtword.MatchModel;
                    if (index++ == 0)
                    {
                        sharedMatchModel = matchModel;
                    }
                    else
                    {
                        if (sharedMatchModel != matchModel)
                        {
                            return null;
                        }
                    }
                }

            }

            return GetQTMatchModel(sharedMatchModel);
        }
        #endregion
        
        #region 获取投放模式列表框显示文本
        /// <summary>
        /// 获取投放模式列表框显示文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDisplayType(AdgroupDisplayTypes type)
        {
            // Zero, with no flag set, shows "无". Otherwise one text is appended per set flag in a
            // fixed order, each followed by "+"; XianduanPlusOnly shows its enum name rather than
            // a Chinese text.
            if (type == 0)
            {
                return "无";
            }

            StringBuilder all = new StringBuilder();
            if ((type & AdgroupDisplayTypes.Fix) == AdgroupDisplayTypes.Fix)
            {
                all.Append("固定+");
            }
            if ((type & AdgroupDisplayTypes.Float) == AdgroupDisplayTypes.Float)
            {
                all.Append("悬浮+");
            }
            if ((type & AdgroupDisplayTypes.Patch) == AdgroupDisplayTypes.Patch)
            {
                all.Append("贴片+");
            }
            if ((type & AdgroupDisplayTypes.Mobile) == AdgroupDisplayTypes.Mobile)
            {
                all.Append("移动+");
            }
            if ((type & AdgroupDisplayTypes.SearchDynamic) == AdgroupDisplayTypes.SearchDynamic)
            {
                all.Append("搜索动态+");
            }
            if ((type & AdgroupDisplayTypes.XianduanPlusOnly) == AdgroupDisplayTypes.XianduanPlusOnly)
            {
                all.Append(AdgroupDisplayTypes.XianduanPlusOnly.ToString() + "+");
            }
            if ((type & AdgroupDisplayTypes.NotSupportTypeNow) == AdgroupDisplayTypes.NotSupportTypeNow)
            {
                all.Append("暂不支持+");
            }
            // Strips the trailing "+": Fixed and Suspend give "固定+悬浮". Bits no flag names are
            // shown as their number.
            if (all.Length == 0)
            {
                return ((int)type).ToString();
            }
            return all.ToString().Substring(0, all.ToString().Length - 1);
        }

        /// <summary>
        /// 获取展现方式
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static AdgroupDisplayTypes GetDisplayType(string type)
        {
            //没有值，客户端置为默认值 
            if (string.IsNullOrEmpty(type))
            {
                // Empty input defaults to Fix | Float, the same pair that CreateAdGroup(parent,
                // bool) gives a new ad group.
                type = "固定+悬浮";
            }

            // Flags come from substring tests, so order and separators do not matter: "悬浮+固定" and
            // "固定+悬浮" both give Fix | Float. Text containing none of the three words gives 0. The
            // other flags that GetDisplayType(AdgroupDisplayTypes) can show are never parsed back.
            AdgroupDisplayTypes displayType = 0;
            if (type.Contains("固定"))
            {
                displayType |= AdgroupDisplayTypes.Fix;
            }

            if (type.Contains("悬浮"))
            {
                displayType |= AdgroupDisplayTypes.Float;
            }

            if (type.Contains("贴片"))
            {
                displayType |= AdgroupDisplayTypes.Patch;
            }

            return displayType;
        }

        /// <summary>
        /// Compares DisplayType across the selected ad groups only. Two different values return the
        /// SR multi-selected text, and a selection without ad groups shows the text for 0, "无".
        /// </summary>
        public static string GetDisplayType(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            AdgroupDisplayTypes sharedDisplayType = 0;
            AdgroupDisplayTypes displayType = 0;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouAdGroup adgroup = item as BeidouAdGroup;
                if (adgroup != null)
                {
                    displayType = (item as BeidouAdGroup).DisplayType;
                    if (index++ == 0)
                    {
                        sharedDisplayType = displayType;
                    }
                    else
                    {
                        if (sharedDisplayType != displayType)
                        {
                            return SR.Editor_MultiSelected_Value;
                        }
                    }
                }
            }

            return GetDisplayType(sharedDisplayType);
        }
        #endregion

        #region 指定人群类型
        /// <summary>
        /// 获取指定人群类型
        /// </summary>
        /// <param name="excludeType"></param>
        /// <returns></returns>
        public static string GetExcludeGenderType(AdgroupExcludeGenderTypes excludeType)
        {
            // Converts the exclusion setting to API gender flags through BeidouUtility. It then
            // lists the set flags as male, female and unknown joined by "+", with the trailing "+"
            // cut off; zero shows "不限".
            APIAdgroupGenderTypes type = BeidouUtility.ToAPIAdgroupGenderTypes(excludeType);

            if (type == 0)
            {
                return "不限";
            }

            StringBuilder all = new StringBuilder();
            if ((type & APIAdgroupGenderTypes.Male) == APIAdgroupGenderTypes.Male)
            {
                all.Append("男+");
            }
            if ((type & APIAdgroupGenderTypes.Female) == APIAdgroupGenderTypes.Female)
            {
                all.Append("女+");
            }
            if ((type & APIAdgroupGenderTypes.Unknown) == APIAdgroupGenderTypes.Unknown)
            {
                all.Append("未知+");
            }
            return all.ToString().Substring(0, all.ToString().Length - 1);
        }

        /// <summary>
        /// 获取排除性别显示值 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetExcludeGenderTypeDisplayText(AdgroupExcludeGenderTypes type)
        {
            // Only None, Female, Male and their combination have texts; any other value shows "无",
            // as None does.
            switch (type)
            {
                case AdgroupExcludeGenderTypes.None:
                    return "无";
                case AdgroupExcludeGenderTypes.Female:
                    return "女性";
                case AdgroupExcludeGenderTypes.Male:
                    return "男性";
                case AdgroupExcludeGenderTypes.Male | AdgroupExcludeGenderTypes.Female:
                    return "女性+男性";
                default:
                    return "无";
            }
        }

        /// <summary>
        /// 获取指定的排除性别值 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static AdgroupExcludeGenderTypes GetExcludeGenderType(string type)
        {
            //没有值，客户端置为默认值 
            if (string.IsNullOrEmpty(type))
            {
                // Empty text means no exclusion. Otherwise the words are found as substrings, so
                // "女性+男性", the text produced for Male | Female, parses back to the same flags.
                return AdgroupExcludeGenderTypes.None;
            }

            AdgroupExcludeGenderTypes excludeType = AdgroupExcludeGenderTypes.None;
            if (type.Contains("男性"))
            {
                excludeType |= AdgroupExcludeGenderTypes.Male;
            }

            if (type.Contains("女性"))
            {
                excludeType |= AdgroupExcludeGenderTypes.Female;
            }

            return excludeType;
        }

        /// <summary>
        /// 获取指定人群显示文本
        /// </summary>
        /// <param name="propEntity"></param>
        /// <returns></returns>
        public static string GetExcludeGenderTypeDisplayText(SelectedObject sourceSEMObjects)
        {
            // Compares ExcludeGenderType across the selected ad groups only. A mismatch returns
            // the literal "<各异>" rather than an SR text. A match is shown through
            // GetExcludeGenderType, the API-flag text, not through
            // GetExcludeGenderTypeDisplayText.
            int index = 0;
            AdgroupExcludeGenderTypes sharedExcludeGender = AdgroupExcludeGenderTypes.None;
            AdgroupExcludeGenderTypes excludeGender = AdgroupExcludeGenderTypes.None;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouAdGroup adgroup = item as BeidouAdGroup;
                if (adgroup != null)
                {
                    excludeGender = (item as BeidouAdGroup).ExcludeGenderType;
                    if (index++ == 0)
                    {
                        sharedExcludeGender = excludeGender;
                    }
                    else
                    {
                        if (sharedExcludeGender != excludeGender)
                        {
                            return "<各异>"; ;
                        }
                    }
                }
            }

            return GetExcludeGenderType(sharedExcludeGender);
        }
        #endregion

        #region 投放区域

        /// <summary>
        /// Any value other than Custom shows "全网".
        /// </summary>
        public static string GetRangeType(AdgroupTargetRangeType type)
        {
            switch (type)
            {
                case AdgroupTargetRangeType.Custom:
                    return "自选";
                case AdgroupTargetRangeType.All:
                    return "全网";
                default:
                    return "全网";
            }
        }

        /// <summary>
        /// Exact match only. Unknown or null text gives All, so the two overloads round-trip both
        /// values.
        /// </summary>
        public static AdgroupTargetRangeType GetRangeType(string type)
        {
            switch (type)
            {
                case "自选":
                    return AdgroupTargetRangeType.Custom;
                case "全网":
                    return AdgroupTargetRangeType.All;
                default:
                    return AdgroupTargetRangeType.All;
            }
        }

        /// <summary>
        /// Unknown text, including null, falls back to 30, the longest option in ALIVE_DAYS.
        /// </summary>
        public static int GetAliveDays(string strAliveDays)
        {
            switch (strAliveDays)
            {
                case "3天":
                    return 3;
                case "7天":
                    return 7;
                case "15天":
                    return 15;
                case "30天":
                    return 30;
                default:
                    return 30;
            }
        }

        /// <summary>
        /// Appends "天" to the number, so 7 gives "7天"; the result matches an ALIVE_DAYS text only
        /// for 3, 7, 15 and 30.
        /// </summary>
        public static string GetAliveDays(int? aliveDays, string defaultValue)
        {
            if (aliveDays == null)
            {
                return defaultValue;
            }

            return aliveDays.Value.ToString() + "天";
        }

        /// <summary>
        /// Compares QTAliveDays across the selected ad groups. A mismatch returns null, while a
        /// shared null, or a selection with no ad groups, returns the empty string passed as the
        /// default below.
        /// </summary>
        public static string GetAliveDays(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            int? sharedAliveDays = null;
            int? aliveDays = null;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouAdGroup adgroup = item as BeidouAdGroup;
                if (adgroup != null)
                {
                    aliveDays = adgroup.QTAliveDays;
                    if (index++ == 0)
                    {
                        sharedAliveDays = aliveDays;
                    }
                    else
                    {
                        if (sharedAliveDays != aliveDays)
                        {
                            return null;
                        }
                    }
                }
            }

            return GetAliveDays(sharedAliveDays, string.Empty);
        }
        /// <summary>
        /// Same scheme for TargetRangeType: null on mismatch, otherwise the range text, which is
        /// "全网" when no ad group is selected.
        /// </summary>
        public static string GetRangeType(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            AdgroupTargetRangeType sharedRangeType = AdgroupTargetRangeType.All;
            AdgroupTargetRangeType rangeType = AdgroupTargetRangeType.All;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouAdGroup adgroup = item as BeidouAdGroup;
                if (adgroup != null)
                {
                    rangeType = adgroup.TargetRangeType;
                    if (index++ == 0)
                    {
                        sharedRangeType = rangeType;
                    }
                    else
                    {
                        if (sharedRangeType != rangeType)
                        {
                            return null;
                        }
                    }
                }
            }

            return GetRangeType(sharedRangeType);
        }
        #endregion

        #region 推广目标，历史行为 兴趣分类
        /// <summary>
        /// None and any unnamed value show "不使用". GetTargetInfoType(string) expects "无" for None
        /// and maps "不使用" to None only through its default case.
        /// </summary>
        public static string GetTargetInfoType(AdgroupTargetInfoType type)
        {
            switch (type)
            {
                case AdgroupTargetInfoType.Query:
                    return "关注指定关键词";
                case AdgroupTargetInfoType.None:
                    return "不使用";
                case AdgroupTargetInfoType.Retargeting:
                    return "点击过搜索推广";
                case AdgroupTargetInfoType.Visiting:
                    return "到访过特定网页";
                default:
                    return "不使用";
            }
        }

        /// <summary>
        /// 获取推广目标的描述
        /// </summary>
        /// <param name="type">推广目标</param>
        /// <returns></returns>
        public static string GetTargetInfoTypeForEditor(AdgroupTargetInfoType type)
        {
            // Editor texts end in " |" for every type except None.
            // GetTargetInfoTypeForEditor(string) expects these exact suffixed texts and returns
            // None for anything else.
            switch (type)
            {
                case AdgroupTargetInfoType.Query:
                    return "关注指定关键词 |";
                case AdgroupTargetInfoType.None:
                    return "不使用";
                case AdgroupTargetInfoType.Retargeting:
                    return "点击过搜索推广 |";
                case AdgroupTargetInfoType.Visiting:
                    return "到访过特定网页 |";
                default:
                    return "不使用";
            }
        }

        /// <summary>
        /// 获取推广目标的类型
        /// </summary>
        /// <param name="type">推广目标描述文本</param>
        /// <returns></returns>
        public static AdgroupTargetInfoType GetTargetInfoTypeForEditor(string type)
        {
            switch (type)
            {
                case "关注指定关键词 |":
                    return AdgroupTargetInfoType.Query;
                case "无":
                    return AdgroupTargetInfoType.None;
                case "点击过搜索推广 |":
                    return AdgroupTargetInfoType.Retargeting;
                case "到访过特定网页 |":
                    return AdgroupTargetInfoType.Visiting;
                default:
                    return AdgroupTargetInfoType.None;
            }
        }

        /// <summary>
        /// 获取兴趣推广目标的描述
        /// </summary>
        /// <param name="type">兴趣推广目标</param>
        /// <returns></returns>
        public static string GetInterestInfoType(AdgroupInterestInfoType type)
        {
            switch (type)
            {
                case AdgroupInterestInfoType.All:
                    return "不限";
                case AdgroupInterestInfoType.Custom:
                    return "已设置";
                default:
                    return "不限";
            }
        }
        /// <summary>
        /// 获取兴趣推广目标的描述
        /// </summary>
        /// <param name="group">推广组</param>
        /// <returns></returns>
        public static string GetInterestInfoType(BeidouAdGroup group)
        {
            // A custom interest setting with no interests left after excluding locally deleted
            // ones shows "0个兴趣" instead of "已设置".
            if (group.AdGroupInterestType == AdgroupInterestInfoType.Custom)
            {
                if (group.AdgroupInterest.Where(x => x.LocalStatus != SEMObjectStatus.Delete).Count() == 0)
                    return "0个兴趣";
            }
            return GetInterestInfoType(group.AdGroupInterestType);
        }
        /// <summary>
        /// 获取推广目标的类型
        /// </summary>
        /// <param name="type">推广目标描述文本</param>
        /// <returns></returns>
        public static AdgroupTargetInfoType GetTargetInfoType(string type)
        {
            switch (type)
            {
                case "关注指定关键词":
                    return AdgroupTargetInfoType.Query;
                case "无":
                    return AdgroupTargetInfoType.None;
                case "点击过搜索推广":
                    return AdgroupTargetInfoType.Retargeting;
                case "到访过特定网页":
                    return AdgroupTargetInfoType.Visiting;
                default:
                    return AdgroupTargetInfoType.None;
            }
        }

        /// <summary>
        /// 获取历史行为类型
        /// </summary>
        /// <param name="QueryInfo"></param>
        /// <returns></returns>
        public static string GetTargetQueryInfoType(AdgroupQueryInfoType type)
        {
            // Unknown types give an empty string rather than null.
            switch (type)
            {
                case AdgroupQueryInfoType.CT:
                    return "当前浏览行为";
                case AdgroupQueryInfoType.HCT:
                    return "历史浏览行为";
                case AdgroupQueryInfoType.QueryBehavior:
                    return "搜索行为";
                default:
                    return "";
            }

        }
        /// <summary>
        /// 获取历史行为类型
        /// </summary>
        /// <param name="QueryInfo_en"></param>
        /// <returns></returns>
        public static AdgroupQueryInfoType? GetTargetQueryInfoType(string typeName_en)
        {
            // Parses the English enum names exactly; anything else, including lower-case names,
            // gives null.
            switch (typeName_en)
            {
                case "CT":
                    return AdgroupQueryInfoType.CT;
                case "HCT":
                    return AdgroupQueryInfoType.HCT;
                case "QueryBehavior":
                    return AdgroupQueryInfoType.QueryBehavior;
                default: return null;
            }
        }

        /// <summary>
        /// Same approach for targeting types; any name other than the three listed maps to None.
        /// </summary>
        public static AdgroupTargetInfoType GetTargetInfoTypeFromTypeName_En(string name)
        {
            switch (name)
            {
                case "Query":
                    return AdgroupTargetInfoType.Query;
                case "Retargeting":
                    return AdgroupTargetInfoType.Retargeting;
                case "Visiting":
                    return AdgroupTargetInfoType.Visiting;
                default:
                    return AdgroupTargetInfoType.None;
            }
        }

        /// <summary>
        /// A mismatch among the selected ad groups returns SR.Beidou_MultiSelected_Value, a
        /// different resource from the one GetDisplayType(SelectedObject) uses.
        /// </summary>
        public static string GetTargetInfoType(SelectedObject sourceSEMObjects)
        {
            int index = 0;
            AdgroupTargetInfoType sharedTargetType = AdgroupTargetInfoType.None;
            AdgroupTargetInfoType targetType = AdgroupTargetInfoType.None;

            foreach (var item in sourceSEMObjects.SEMObjects)
            {
                BeidouAdGroup adgroup = item as BeidouAdGroup;
                if (adgroup != null)
                {
                    targetType = adgroup.AdGroupTargetType;
                    if (index++ == 0)
                    {
                        sharedTargetType = targetType;
                    }
                    else
                    {
                        if (sharedTargetType != targetType)
                        {
                            return SR.Beidou_MultiSelected_Value;
                        }
                    }
                }
            }

            return GetTargetInfoType(sharedTargetType);
        }
        #endregion

        #region 排除Ip

        /// <summary>
        /// 获取排除IP列表框显示文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetExcludeIPDisplayText(string[] excludeIps)
        {
            // Shows the number of excluded IPs, or "0" for null or empty input.
            if (excludeIps == null || excludeIps.Length == 0)
            {
                return "0";
            }
            return excludeIps.Length.ToString();

        }

        #endregion

        #region 投放地域

        public static string GetRegionTargetDisplayText(int[] regionTargets)
        {
            // Only tells whether any region is chosen; the codes themselves are not read.
            if (regionTargets == null || regionTargets.Length == 0)
            {
                return SR.AdGroup_GridViewValue_RegionTarget_All;
            }

            //有地域自选
            return SR.AdGroup_GridViewValue_RegionTarget_Custom;
        }

        /// <summary>
        /// Builds a short region summary. Codes outside the four GeoTarget_Code values in listTemp
        /// are replaced by their parent region, or kept when they have no parent, and duplicates
        /// are merged in dicNew. The result shows one name, two names joined by ",", or the first
        /// two names followed by "..." when there are more. Null or empty input shows "全部地区".
        /// </summary>
        public static string GetRegionTargetDisplayTextForKR(int[] regionTargets)
        {
            if (regionTargets == null || regionTargets.Length == 0)
            {
                return "全部地区";
            }
            var dicNew = new Dictionary<int, string>();

            List<int> listTemp = new List<int> { 
                (int)GeoTarget_Code.VarProvinceLevelCity, 
                (int)GeoTarget_Code.VarProvince, 
                (int)GeoTarget_Code.VarChina, 
                (int)GeoTarget_Code.VarCityLevelCity};

            foreach (var code in regionTargets)
            {
                // The lookups use the indexer, so each code, and its parent code when one is used,
                // is expected to be present in GeoTargetsDic.
                GarveRel.Beidou.GeoTarget.GeoTarget geoTarget = GeoTargetEngine.Instance.GeoTargetsDic[code];

                if (!listTemp.Contains(geoTarget.Code))
                {
                    //获取父地区
                    geoTarget = GeoTargetEngine.Instance.GeoTargetsDic[geoTarget.ParentCode == null ? geoTarget.Code : geoTarget.ParentCode.Value];
                }

                if (!dicNew.ContainsKey(geoTarget.Code))
                {
                    dicNew.Add(geoTarget.Code, geoTarget.Text);
                }
            }

            // From here on only the merged codes are used; the names shown come from DicCode2Text,
            // not from the Text stored in dicNew.
            regionTargets = dicNew.Keys.ToArray();

            if (regionTargets == null || regionTargets.Length == 0)
            {
                return "全部地区";
            }

            if (regionTargets.Length == 1)
            {
                return GeoTargetEngine.Instance.DicCode2Text[regionTargets[0]];
            }
            else if (regionTargets.Length == 2)
            {
                // At most two names appear; the total count is not shown.
                return GeoTargetEngine.Instance.DicCode2Text[regionTargets[0]] + ","
                    + GeoTargetEngine.Instance.DicCode2Text[regionTargets[1]];
            }
            else if (regionTargets.Length > 2)
            {
                return GeoTargetEngine.Instance.DicCode2Text[regionTargets[0]] + ","
                    + GeoTargetEngine.Instance.DicCode2Text[regionTargets[1]] + "...";
            }

            //默认返回全部地区
            return "全部地区";
        }

        #endregion

        #region 行业--Begin 

        #region 行业列表相关
        /// <summary>
        /// 获取不带符号通配符行业,同时去除前后空格
        /// </summary>
        /// <param name="tradeText"></param>
        /// <returns></returns>
        public static string[] GetDistinctArrayWithEntryTrim(string value)
        {
            // Turns multi-line trade text into a sorted list of distinct entries. Lines are split
            // on Environment.NewLine, whitespace inside each line is collapsed by
            // NormalizedString, duplicates are removed after that normalizing, and blank entries
            // are dropped. For example, on Windows "b  x\r\n a\r\n\r\nb x" gives ["a", "b x"].
            // Null or empty text gives an empty array.
            if (string.IsNullOrEmpty(value))
            {
                return new string[] { };
            }

            string[] tradeArray = value.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = tradeArray.Length - 1; i >= 0; i--)
            {
                tradeArray[i] = NormalizedString(tradeArray[i]);
            }

            // Distinct runs after normalizing, so two lines that differed only in spacing have
            // already become equal and collapse into one.
            tradeArray = tradeArray.Distinct().Where(item => !string.IsNullOrEmpty(item.Trim(IGNORED_CHARS))).ToArray();

            // Array.Sort uses the default string comparer, which follows the current culture.
            Array.Sort<string>(tradeArray);

            return tradeArray;
        }
        #endregion

        #endregion--End

        #region 暂停启用--BEGIN

        /// <summary>
        /// 暂停、启用允许null值
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool? GetPausedAllowNull(string paused)
        {
            // Unlike GetPaused(string), this gives three outcomes. Empty input counts as not
            // paused (false), and the two known texts, trimmed and compared ignoring case, give
            // true or false. Any other text gives null, so an unrecognised value stays visible.
            if (string.IsNullOrEmpty(paused))
            {
                return false;
            }

            paused = paused.Trim();

            if (paused.Equals(SR.Property_Pause_True, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else if (paused.Equals(SR.Property_Pause_False, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            return null;
        }

        #endregion--END

        #region 获取前后没有空格的项 
        /// <summary>
        /// 获取前后没有空格的项 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetTrimString(string value)
        {
            // Null and empty input both give the empty string, never null.
            if (!string.IsNullOrEmpty(value))
            {
                return value.Trim();
            }

            return string.Empty;
        }
        #endregion

        #region 关键词/推广组出价--BEGIN

        /// <summary>
        /// 获取关键词/推广组出价
        /// </summary>
        /// <param name="value">输入的字符串</param>
        /// <param name="actualValue">返回的转换的值</param>
        /// <returns>true-可以转换 false-不可以转换</returns> 
        public static bool TryGetBudgetValue(string value, out object actualValue)
        {
            // Parses budget text into a whole number boxed as double. Empty input is accepted with
            // a null value. The text is parsed as decimal under the current culture, rounded to
            // two decimals away from zero and checked against Max_Double. Zero is accepted with a
            // null value. Negative numbers are accepted, so "-3" gives -3.
            actualValue = null;

            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            decimal price;
            if (decimal.TryParse(value, out price))
            {
                double result = (double)Math.Round(price, 2, MidpointRounding.AwayFromZero);
                if (result <= BeidouObjectUtils.Max_Double)
                {
                    if (result != 0)
                    {
                        // Math.Round without a mode rounds half to even, so a second rounding to a
                        // whole number turns "12.5" into 12, "13.5" into 14 and "12.51" into 13.
                        actualValue = Math.Round(result);
                    }
                    return true;
                }
            }

            return false;
        }

        #endregion--END

        #region 关键词/推广组出价--BEGIN

        /// <summary>
        /// 获取关键词/推广组出价
        /// </summary>
        /// <param name="value">输入的字符串</param>
        /// <param name="actualValue">返回的转换的值</param>
        /// <returns>true-可以转换 false-不可以转换</returns> 
        public static bool TryGetDoubleValue(string value, out object actualValue)
        {
            actualValue = null;

            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            decimal price;
            if (decimal.TryParse(value, out price))
            {
                // Same parsing as TryGetBudgetValue but keeps the two decimals: "12.345" gives
                // 12.35. Zero and empty both return true with a null value; only unparsable text
                // or values above Max_Double return false.
                double result = (double)Math.Round(price, 2, MidpointRounding.AwayFromZero);
                if (result <= BeidouObjectUtils.Max_Double)
                {
                    if (result != 0)
                    {
                        actualValue = result;
                    }
                    return true;
                }
            }

            return false;
        }

        #endregion--END

        #region 去除字符串中的多余空格 

        /// <summary>
        /// Replaces every run of whitespace, tabs and line breaks included, with a single space and
        /// trims the ends, so " a \t b\r\n" gives "a b". Null and empty input give the empty
        /// string.
        /// </summary>
        public static string NormalizedString(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            return Regex.Replace(s, @"\s+", " ").Trim();
        }
        #endregion

        #region 字符串字节长度计算

        /// <summary>
        /// Counts the bytes of the GB2312 encoding: ASCII characters take one byte and Chinese
        /// characters two, so "推广ab" counts 6. A null value makes GetByteCount throw
        /// ArgumentNullException.
        /// </summary>
        public static int GetByteCount(string value)
        {
            return Encoding.GetEncoding("GB2312").GetByteCount(value);
        }
        #endregion

        #region 存量数据类型校正

        #region 判断2个int数组是否相等
        /// <summary>
        /// 判断2个int数组是否相等
        /// </summary>
        /// <param name="value"></param>
        /// <param name="currentvalue"></param>
        /// <returns></returns>
        public static bool isEqualArray(int[] value, int[] currentvalue)
        {
            // Unlike isEqualSchedules, null and an empty array are not equal here, though two
            // nulls are. Elements are compared pairwise in order, so {1, 2} and {2, 1} differ.
            if ((value == null && currentvalue != null) || (value != null && currentvalue == null))
            {
                return false;
            }

            if (value != null && currentvalue != null)
            {
                //如果长度不一致，则直接返回
                if (value.Length != currentvalue.Length)
                {
                    return false;
                }

                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] != currentvalue[i])
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region 判断2个string数组是否相等
        /// <summary>
        /// 判断2个string数组是否相等
        /// </summary>
        /// <param name="value"></param>
        /// <param name="currentvalue"></param>
        /// <returns></returns>
        public static bool isEqualArray(string[] value, string[] currentvalue)
        {
            // Same rules for strings, using the instance Equals, which compares ordinally and is
            // case-sensitive.
            if ((value == null && currentvalue != null) || (value != null && currentvalue == null))
            {
                return false;
            }

            if (value != null && currentvalue != null)
            {
                //如果长度不一致，则直接返回
                if (value.Length != currentvalue.Length)
                {
                    return false;
                }

                for (int i = 0; i < value.Length; i++)
                {
                    if (!value[i].Equals(currentvalue[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region 判断Interest是否相等
        /// <summary>
        /// 判断Interest是否相等
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        private static bool isEqualInterest(SEMObjectBase first, SEMObjectBase second)
        {
            // Two ad groups have equal interests when their interest types match and, for a custom
            // type, their non-deleted Single interest IDs and their non-deleted Composition IDs
            // form the same collections in any order. If either object is not an ad group, the
            // result is false. The checks are a count plus containment, so duplicate IDs are not
            // tallied: {1, 1, 2} and {1, 2, 2} compare equal.
            BeidouAdGroup value = first as BeidouAdGroup;
            BeidouAdGroup currentvalue = second as BeidouAdGroup;

            if (value == null || currentvalue == null)
                return false;

            if (value.AdGroupInterestType != currentvalue.AdGroupInterestType)
                return false;

            // With All, no individual interests apply, so the lists are not compared.
            if (value.AdGroupInterestType == AdgroupInterestInfoType.All)
                return true;

            List<long> groupInterest = new List<long>();
            List<long> groupInterestCurrent = new List<long>();

            foreach (var r in value.AdgroupInterest.Where(x => ((x.InterestType == BeidouInterestType.Single) && x.LocalStatus != SEMObjectStatus.Delete)))
            {
                groupInterest.Add(r.InterestID);
            }
            foreach (var r in currentvalue.AdgroupInterest.Where(x => ((x.InterestType == BeidouInterestType.Single) && x.LocalStatus != SEMObjectStatus.Delete)))
            {
                groupInterestCurrent.Add(r.InterestID);
            }

            if (groupInterest.Count != groupInterestCurrent.Count)
                return false;

            foreach (var p in groupInterest)
                if (!groupInterestCurrent.Contains(p))
                    return false;

            // The lists are reused for the Composition pass, so they must be emptied first.
            groupInterest.Clear();
            groupInterestCurrent.Clear();

            foreach (var r in value.AdgroupInterest.Where(x => ((x.InterestType == BeidouInterestType.Composition) && x.LocalStatus != SEMObjectStatus.Delete)))
            {
                groupInterest.Add(r.InterestID);
            }
            foreach (var r in currentvalue.AdgroupInterest.Where(x => ((x.InterestType == BeidouInterestType.Composition) && x.LocalStatus != SEMObjectStatus.Delete)))
            {
                groupInterestCurrent.Add(r.InterestID);
            }

            if (groupInterest.Count != groupInterestCurrent.Count)
                return false;

            foreach (var p in groupInterest)
                if (!groupInterestCurrent.Contains(p))
                    return false;

            groupInterest.Clear();
            groupInterestCurrent.Clear();

            return true;
        }
        #endregion

        #region 判断Interests是否相等
        /// <summary>
        /// 判断Interests是否相等
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool isEqualInterests(List<SEMObjectBase> input)
        {
            // An empty list is not equal, while a single item is. Every item, the first included,
            // is checked against the first, so a non-ad-group anywhere among several items makes
            // the result false.
            if (input.Count == 0) return false;
            if (input.Count == 1) return true;

            SEMObjectBase source = input[0];
            foreach (SEMObjectBase t in input)
            {
                if (!BeidouObjectUtils.isEqualInterest(source, t))
                    return false;
            }

            return true;
        }
        #endregion
        #endregion

        #region 获取小写的trim过的字符串
        /// <summary>
        /// 获取小写的trim过的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetTrimLowerString(string value)
        {
            // Lower-casing follows the current culture.
            if (!string.IsNullOrEmpty(value))
            {
                return value.Trim().ToLower();
            }

            return string.Empty;
        }
        #endregion

        #region 创建物料对象
        public static BeidouQTWord CreateQTWord()
        {
            // Starts a blank keyword with the standard match model and no parent set.
            BeidouQTWord qtword = new Entity.BeidouQTWord();
            qtword.Name = string.Empty;
            qtword.MatchModel = MatchingModel.Standard;
            return qtword;
        }

        public static BeidouQTWord CreateQTWord(BeidouExcludeWord exWord)
        {
            // Turns an excluded word into a keyword under the same parent, with the standard match
            // model; the exclude word itself is only read.
            BeidouQTWord qtword = new Entity.BeidouQTWord();
            qtword.Name = exWord.Name;
            qtword.MatchModel = MatchingModel.Standard;
            qtword.Parent = exWord.Parent;
            return qtword;
        }

        public static List<SEMObjectBase> CreateQTWord(List<BeidouExcludeWord> exWord)
        {
            List<SEMObjectBase> qtWords = new List<SEMObjectBase>();
            // Null or empty input gives an empty list, not null, unlike
            // CreateSiteDel(List<BeidouSite>).
            if (exWord != null && exWord.Count > 0)
            {
                foreach (var item in exWord)
                {
                    qtWords.Add(CreateQTWord(item));
                }
            }
            return qtWords;
        }

        public static BeidouExcludeWord CreateExWord()
        {
            BeidouExcludeWord qtword = new Entity.BeidouExcludeWord();
            qtword.Name = string.Empty;
            return qtword;
        }

        public static BeidouExcludeIp CreateExIp()
        {
            BeidouExcludeIp exIp = new Entity.BeidouExcludeIp();
            exIp.Name = string.Empty;
            return exIp;
        }

        public static BeidouExcludeIp CreateExIp(string name)
        {
            BeidouExcludeIp exIp = new Entity.BeidouExcludeIp();
            exIp.Name = name;
            return exIp;
        }

        public static BeidouCampaign CreateCampaign(SEMObjectBase parent)
        {
            return CreateCampaign(parent, true);
        }

        public static BeidouCampaign CreateCampaign(SEMObjectBase parent, bool isGetUniqueName)
        {
            // New campaign: zero budget, not paused, starting at midnight of today's local date,
            // with no end date, no schedule and status code 6. When isGetUniqueName is false the
            // Name is left unset; otherwise the manager picks a name unique under parent.
            BeidouCampaign campaign = new BeidouCampaign();
            campaign.Budget = 0;
            campaign.Pause = false;
            campaign.StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            campaign.EndTime = null;
            campaign.Schedule = null;
            campaign.Status = 6;
            if (isGetUniqueName)
            {
                campaign.Name = SEMObjectManagementManager.Manager.GetUniqueObjectname(parent, SEMObjectDetailType.BeidouCampaign);
            }
            return campaign;
        }
        public static BeidouImageCreative CreateImgAd()
        {
            // Image creative with the SR default title, empty texts and URLs, a New image status
            // and status 0.
            BeidouImageCreative ad = new BeidouImageCreative();
            ad.Title = SR.ImageCreativeDefaultTitle;
            ad.Description1 = string.Empty;
            ad.Description2 = string.Empty;
            ad.ShowUrl = string.Empty;
            ad.LinkUrl = string.Empty;
            ad.AdType = BeidouCreativeType.Image;
            ad.ImageStatus = BeidouCreativeImageStatus.New;
            ad.Status = 0;
            return ad;
        }
        public static BeidouAdGroup CreateAdGroup()
        {
            // This overload sets an empty Name, leaves DisplayType as None and does not touch
            // AdGroupInterestType. CreateAdGroup(parent, bool) sets Fix | Float and All instead,
            // so the defaults differ by overload.
            BeidouAdGroup group = new BeidouAdGroup();
            group.Name = string.Empty;
            group.Pause = false;
            group.Price = 0;
            group.Status = 8;
            group.DisplayType = AdgroupDisplayTypes.None;
            group.TargetRangeType = AdgroupTargetRangeType.All;
            group.AdGroupTargetType = AdgroupTargetInfoType.None;
            group.RegionTarget = null;

            return group;
        }

        public static BeidouAdGroup CreateAdGroup(SEMObjectBase parent)
        {
            return CreateAdGroup(parent, true);
        }

        public static BeidouAdGroup CreateAdGroup(SEMObjectBase parent, bool isGetUniqueName)
        {
            // Default ad group for a parent: not paused, bid 0, displayed as Fix | Float,
            // whole-network range, no targeting, all interests and no region list. A unique name
            // is fetched only when isGetUniqueName is true.
            BeidouAdGroup group = new BeidouAdGroup();
            group.Pause = false;
            group.Status = 8;
            group.DisplayType = AdgroupDisplayTypes.Float | AdgroupDisplayTypes.Fix;
            group.TargetRangeType = AdgroupTargetRangeType.All;
            group.AdGroupTargetType = AdgroupTargetInfoType.None;
            group.AdGroupInterestType = AdgroupInterestInfoType.All;
            group.Price = 0;
            group.RegionTarget = null;
            if (isGetUniqueName)
            {
                group.Name = SEMObjectManagementManager.Manager.GetUniqueObjectname(parent, SEMObjectDetailType.BeidouAdGroup);
            }
            return group;
        }

        /// <summary>
        /// 创建文字创意
        /// </summary>
        /// <returns></returns>
        public static BeidouWordCreative CreateWordAd()
        {
            // Same defaults as CreateImgAd, except that the title is empty and AdType is Word.
            BeidouWordCreative ad = new BeidouWordCreative();
            ad.Title = string.Empty;
            ad.Description1 = string.Empty;
            ad.Description2 = string.Empty;
            ad.ShowUrl = string.Empty;
            ad.LinkUrl = string.Empty;
            ad.AdType = BeidouCreativeType.Word;
            ad.ImageStatus = BeidouCreativeImageStatus.New;
            ad.Status = 0;
            return ad;
        }

        public static BeidouTrade CreateTrade()
        {
            BeidouTrade trade = new BeidouTrade();
            return trade;
        }

        public static BeidouTrade CreateTrade(BeidouStaticTrade bt)
        {
            BeidouTrade trade = new BeidouTrade();
            trade.Trade = bt;
            return trade;
        }

        public static BeidouInterest CreateInterest()
        {
            BeidouInterest trade = new BeidouInterest();
            return trade;
        }
        public static BeidouInterest CreateInterest(BeidouStaticInterest bt)
        {
            // Copies the type and name from the static interest, so the new entry can be filtered
            // by InterestType, as isEqualInterest does, without reading Interest.
            BeidouInterest interest = new BeidouInterest();
            interest.Interest = bt;
            interest.InterestType = bt.InterestType;
            interest.Name = bt.Name;
            return interest;
        }
        public static BeidouExcludeInterest CreateInterestDel(BeidouStaticInterest bt)
        {
            // Same copying as CreateInterest, but into an exclusion entry.
            BeidouExcludeInterest del = new BeidouExcludeInterest();
            del.Interest = bt;
            del.InterestType = bt.InterestType;
            del.Name = bt.Name;
            return del;
        }

        public static BeidouPeople CreatePeople(PeopleType people)
        {
            // Copies name, ID, cookie count and alive days from the PeopleType record.
            BeidouPeople ad = new BeidouPeople();
            ad.Name = people.name;
            ad.PeopleID = people.pid;
            ad.CookieNum = people.cookieNum;
            ad.AliveDays = people.aliveDays;
            return ad;
        }
        public static BeidouExcludePeople CreateExcludePeople(PeopleType people)
        {
            BeidouExcludePeople ad = new BeidouExcludePeople();
            ad.Name = people.name;
            ad.PeopleID = people.pid;
            ad.CookieNum = people.cookieNum;
            ad.AliveDays = people.aliveDays;
            return ad;
        }

        public static BeidouSite CreateSiteAdd()
        {
            BeidouSite site = new BeidouSite();
            // New sites and exclude sites are marked New (added here, not yet on the server), as
            // their grids and the upload's adds read them.
            site.LocalStatus = SEMObjectStatus.New;
            return site;
        }

        public static BeidouSite CreateSiteAdd(BeidouExcludeSite ex)
        {
            // Copies only the URL from an excluded site; unlike CreateSiteAdd(), LocalStatus is
            // not set to New here.
            BeidouSite site = new BeidouSite();
            site.URL = ex.URL;
            return site;
        }

        public static BeidouExcludeSite CreateSiteDel()
        {
            BeidouExcludeSite excludeSite = new BeidouExcludeSite();
            excludeSite.LocalStatus = SEMObjectStatus.New;
            return excludeSite;
        }

        public static List<SEMObjectBase> CreateSiteDel(List<BeidouSite> site)
        {
            // Null or empty input gives null, not an empty list. Each site's URL is copied into a
            // fresh exclude site; LocalStatus is left unset, unlike in CreateSiteDel().
            if (site == null || site.Count == 0)
            {
                return null;
            }

            List<SEMObjectBase> excludeSites = new List<SEMObjectBase>();
            site.ForEach(i => { var excludeSite = new BeidouExcludeSite(); excludeSite.URL = i.URL; excludeSites.Add(excludeSite); });

            return excludeSites;
        }

        #region Retargeting 进入到引流标
        public static System.Collections.Generic.IEnumerable<SEMObjectBase> CreateSiteDel(BeidouAdGroup parent, List<BeidouSite> site)
        {
            // Creates nothing: it returns the parent's existing exclude sites whose URL equals,
            // case-sensitively, one of the given sites' URLs. Where and Cast run lazily, so the
            // result reflects AdgroupExcludeSite when it is enumerated, while ToList fixes the URL
            // list now.
            if (site == null || site.Count == 0 || parent == null)
            {
                return null;
            }

            List<string> urls = site.Select(j => { return j.URL; }).ToList();
            return parent.AdgroupExcludeSite.Where(j => urls.Contains(j.URL)).Cast<SEMObjectBase>();
        }
        #endregion
        #endregion
        #region 行业--BEGIN
        public static string GetTradePrice(BeidouTrade trade, out bool? fromAdgroup)
        {
            // Resolves a trade's bid text. fromAdgroup stays null for the trade's own bid, becomes
            // false when a second-level trade inherits from its first-level parent, and becomes
            // true when the ad group bid is used. A null trade, or a second-level trade not under
            // an ad group, gives the SR default text for "0.00"; a first-level trade not under an
            // ad group gives null.
            fromAdgroup = null;
            if (trade == null)
            {
                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }

            //取自身出价
            if (trade.Price != null && trade.Price > 0)
            {
                // Only a positive own bid counts; a bid of 0 is treated like no bid, and the
                // search moves on to the parent levels.
                return GetPrice(trade.Price.Value);
            }

            BeidouAdGroup group = null;
            //再查询父级
            if (trade.ParentCategoryID != null)
            {
                group = trade.Parent as BeidouAdGroup;

                if (group != null)
                {
                    // The parent trade's bid counts whenever it is not null, even if it is 0. When
                    // the parent trade is absent or has no bid, the ad group bid is used.
                    var parentTrade = group.AdgroupTrade.Where(j => j.TradeID == trade.ParentCategoryID && trade.ParentCategoryID != null).FirstOrDefault();

                    if (parentTrade != null)
                    {
                        if (parentTrade.Price != null)
                        {
                            fromAdgroup = false;
                            // GetAdGroupPrice serves both fallbacks here; like GetPrice(double?),
                            // it shows a null bid as "0.00".
                            return GetAdGroupPrice(parentTrade.Price);
                        }
                    }

                    fromAdgroup = true;
                    return GetAdGroupPrice(group.Price);
                }

                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }
            else
            {
                group = trade.Parent as BeidouAdGroup;
                if (group != null)
                {
                    fromAdgroup = true;
                    return GetAdGroupPrice(group.Price);
                }
            }

            return null;
        }

        public static string GetTradePrice(BeidouTrade trade, out bool? fromAdgroup, out string price)
        {
            // Returns the bid in angle brackets whenever it was inherited (fromAdgroup not null),
            // for example "<1.20>", while price gets the bare text. Own bids and the null or
            // default cases come back without brackets.
            price = GetTradePrice(trade, out fromAdgroup);
            if (fromAdgroup != null)
                return "<" + price + ">";

            return price;
        }

        public static string GetInterestPrice(BeidouInterest interest, out bool? fromAdgroup)
        {
            // Same lookup as GetTradePrice, for interests, using ParentInterestID and the group's
            // AdgroupInterest. The only difference is the last fallback, which returns an empty
            // string instead of null.
            fromAdgroup = null;
            if (interest == null)
            {
                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }

            //取自身出价
            if (interest.Price != null && interest.Price > 0)
            {
                return GetPrice(interest.Price.Value);
            }

            BeidouAdGroup group = null;
            //再查询父级
            if (interest.ParentInterestID != null)
            {
                group = interest.Parent as BeidouAdGroup;

                if (group != null)
                {
                    var parentInterest = group.AdgroupInterest.Where(j => j.InterestID == interest.ParentInterestID && interest.ParentInterestID != null).FirstOrDefault();

                    if (parentInterest != null)
                    {
                        if (parentInterest.Price != null)
                        {
                            fromAdgroup = false;
                            return GetPrice(parentInterest.Price);
                        }
                    }

                    fromAdgroup = true;
                    return GetPrice(group.Price);
                }

                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }
            else
            {
                group = interest.Parent as BeidouAdGroup;
                if (group != null)
                {
                    fromAdgroup = true;
                    return GetPrice(group.Price);
                }
            }

            return string.Empty;
        }
        #endregion

        #region 推广组出价
        /// <summary>
        /// 获取推广组出价
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetAdGroupPrice(double? value)
        {
            // Same result as GetPrice(double?): null shows "0.00".
            if (value == null)
            {
                return "0.00";
            }

            return GetPrice(value.Value);
        }
        #endregion

        #region 获取出价文本
        public static string GetPrice(double? value)
        {
            if (value == null)
            {
                return "0.00";
            }

            return GetPrice(value.Value);
        }
        #endregion

        #region 判断是否选择了所有子对象
        /// <summary>
        /// 判断是否选择了所有子对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IfSelectAllChild(SEMObjectBase obj)
        {
            // True only for a first-level trade whose children in the static trade list are all
            // selected in its ad group. Selected children are non-deleted trades whose
            // ParentCategoryID is this trade's ID. Second-level trades and non-trade objects give
            // false. A first-level trade with no static children and none selected also gives
            // true, since 0 equals 0.
            BeidouTrade trade = obj as BeidouTrade;
            if (trade == null || trade.ParentCategoryID != null)
                return false;

            //根据行业ID到静态行业库里中获取需要选择的行业个数
            int staticChildCount = BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == trade.TradeID).Count();

            //根据行业ID到推广组里中获取选择的行业个数
            int selectedChildCount = (trade.Parent as BeidouAdGroup).AdgroupTrade.Where(j => (j.LocalStatus != SEMObjectStatus.Delete) && (j.ParentCategoryID == trade.TradeID)).Count();

            return staticChildCount == selectedChildCount;
        }

        #endregion

        #region 获取 页面下拉列表绑定到云控 多选数据的内容（全部、多选、单选）
        /// <summary>
        /// 要绑定到云控多选，获取的被选项
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetMutiDisplayText(string[] inputs)
        {
            // Collapses several values into one text. Null or empty input gives the empty string.
            // When every entry equals the first (case-sensitive), that shared value is returned;
            // otherwise the SR multi-selected text is. {"a","a"} gives "a", and {"a","b"} gives
            // the marker.
            if (inputs == null || inputs.Length == 0)
            {
                return string.Empty;
            }

            string first = inputs[0];
            for (int i = 1; i < inputs.Length; i++)
            {
                if (!inputs[i].Equals(first))
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }
            return first;
        }
        #endregion

        #region 获取长富列表框绑定到 性能数据 相关显示值
        /// <summary>
        /// 获取性能数据的显示值
        /// </summary>
        /// <param name="beidouPerf"></param>
        /// <param name="perfProperty"></param>
        /// <returns></returns>
        public static string GetPerfDisplayValue(BeidouSimplePerfBase beidouPerf, BeidouPerfProperty perfProperty, DateTime endTime)
        {
            // Chooses display flags per property and defers to the general overload. Srchs,
            // Clicks, Srchuv, Clickuv, DirectTrans and InDirectTrans use thousands separators, CTR
            // and Cusur show as percentages, and the other ratios show two decimals. isDivide
            // marks the ratios, whose zero shows "-". isExtendProperty marks the properties hidden
            // for periods ending before BeidouExtendPropertyMinimumStartDate. A property not in
            // the switch gives an empty string.
            string value = string.Empty;

            switch (perfProperty)
            {
                case BeidouPerfProperty.Srchs:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.Srchs, true, false, false, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Clicks:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.Clicks, true, false, false, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Cost:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.Cost, false, false, false, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.CTR:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.CTR, false, true, false, true, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.ACP:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.ACP, false, false, false, true, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.CPM:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.CPM, false, false, false, true, beidouPerf, endTime);
                    // A CPM of zero or null first shows "-". When Srchs is non-null and non-zero
                    // it shows "0.00" instead, so a real zero can be told apart from missing data.
                    if (value.Equals("-"))
                    {
                        if (beidouPerf != null && beidouPerf.Srchs != null)
                        {
                            if (beidouPerf.Srchs != 0)
                            {
                                value = "0.00";
                            }
                        }
                    }
                    break;
                case BeidouPerfProperty.Srchuv:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.Srchuv, true, false, true, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Clickuv:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.Clickuv, true, false, true, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Srsur:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.SrsurForDouble, false, false, true, true, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Cusur:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.Cusur, false, true, true, true, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.Cocur:
                    value = GetPerfDisplayValue(beidouPerf == null ? (double?)null : beidouPerf.Cocur, false, false, true, true, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.DirectTrans:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.DirectTrans, true, false, true, false, beidouPerf, endTime);
                    break;
                case BeidouPerfProperty.InDirectTrans:
                    value = GetPerfDisplayValue(beidouPerf == null ? (int?)null : beidouPerf.InDirectTrans, true, false, true, false, beidouPerf, endTime);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Shows CTR or Cusur scaled by 10000 rather than as a percentage. The value is rounded to
        /// six decimals, multiplied by 10000 and written with at least two integer digits and two
        /// decimals: 0.0123456 gives "123.46" and 0.0005 gives "05.00". Zero with no Srchs shows
        /// "-", as do a null value and any other property. Cusur shows "-" for periods ending
        /// before BeidouExtendPropertyMinimumStartDate.
        /// </summary>
        public static string GetPerfDisplayValueExtend(BeidouSimplePerfBase beidouPerf, BeidouPerfProperty perfProperty, DateTime endTime)
        {
            string value = string.Empty;
            double? valueTemp = null;
            switch (perfProperty)
            {
                case BeidouPerfProperty.CTR:
                    valueTemp = (beidouPerf == null ? (double?)null : beidouPerf.CTR);
                    break;

                case BeidouPerfProperty.Cusur:
                    valueTemp = (beidouPerf == null ? (double?)null : beidouPerf.Cusur);
                    break;
            }

            if (valueTemp != null)
            {
                // beidouPerf cannot be null here, because valueTemp is only ever set from it.
                if (valueTemp.Value == 0 && (beidouPerf.Srchs == null || beidouPerf.Srchs == 0))
                {
                    value = "-";
                }
                else
                {
                    value = String.Format("{0:00.00}", (Math.Round((decimal)valueTemp.Value, 6, MidpointRounding.AwayFromZero) * 10000));
                }

            }
            else
            {
                value = "-";
            }



            if (endTime < BeidouPerformanceConstants.BeidouExtendPropertyMinimumStartDate)
            {
                if (perfProperty == BeidouPerfProperty.Cusur)
                {
                    return "-";
                }
            }

            return value;
        }
        /// <summary>
        /// 获取性能数据的显示值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isThousandDisplay"></param>
        /// <param name="isPercentDisplay"></param>
        /// <param name="isExtendProperty"></param>
        /// <param name="perf"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static string GetPerfDisplayValue(object value, bool isThousandDisplay, bool isPercentDisplay,
            bool isExtendProperty, bool isDivide, BeidouSimplePerfBase perf, DateTime endTime)
        {
            // value arrives boxed: counts as int?, which the cast to int? unboxes, and ratios as
            // double?. A boxed null gives null for both.
            double? valueTemp = value as double?;
            string displayValue = string.Empty;

            if (isThousandDisplay)
            {
                int? v = value as int?;
                if (v != null)
                {
                    // Zero is handled separately because the "###,###" pattern writes 0 as an
                    // empty string. Otherwise 1234567 shows as "1,234,567", using the current
                    // culture's group separator.
                    displayValue = (v.Value == 0 ? (isDivide ? "-" : "0") : (v.Value.ToString("###,###")));
                }
                else
                {
                    displayValue = (isDivide ? "-" : "0");
                }
            }
            else if (isPercentDisplay)
            {
                if (valueTemp != null)
                {
                    // perf is read only when valueTemp is not null, which implies a non-null perf
                    // for calls from the overload above. Zero with no Srchs shows "-"; otherwise
                    // the value is rounded to six decimals and shown with four percent decimals,
                    // so 0.0123456 gives "1.2346%".
                    if (valueTemp.Value == 0 && (perf.Srchs == null || perf.Srchs == 0))
                    {
                        displayValue = "-";
                    }
                    else
                    {
                        displayValue = String.Format("{0:0.0000%}", (Math.Round((decimal)valueTemp.Value, 6, MidpointRounding.AwayFromZero)));
                    }
                }
                else
                {
                    displayValue = "-";
                }
            }
            else
            {
                if (valueTemp != null)
                {
                    // Non-zero amounts are rounded to two decimals away from zero, so 3.456 gives
                    // "3.46". Zero and null show "0.00", or "-" for ratios.
                    displayValue = (valueTemp.Value == 0 ? (isDivide ? "-" : "0.00") : (Math.Round((decimal)valueTemp.Value, 2, MidpointRounding.AwayFromZero).ToString("F2")));
                }
                else
                {
                    displayValue = isDivide ? "-" : "0.00";
                }
            }

            // Applied last, so extend properties show "-" for such periods whatever their value.
            if (endTime < BeidouPerformanceConstants.BeidouExtendPropertyMinimumStartDate)
            {
                if (isExtendProperty)
                {
                    return "-";
                }
            }
            return displayValue;
        }
        #endregion

        #region 图片创意 导出图片功能相关 
        /// <summary>
        /// 获取图片创意下基于图片创意的推广组是否有下载过的图片创意 
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsValidGroupByImage(BeidouAdGroup g)
        {
            // True when the group has at least one image creative with a non-empty ImageFullName
            // and no UrlParameter. A null group, including a non-ad-group child cast with as,
            // gives false.
            if (g == null)
            {
                return false;
            }

            if (g.ImageCreatives == null || g.ImageCreatives.Count == 0)
            {
                return false;
            }

            return g.ImageCreatives.Any(ad => !String.IsNullOrEmpty(ad.ImageFullName) && String.IsNullOrEmpty(ad.UrlParameter));
        }

        /// <summary>
        /// 获取是否开启图片创意导出功能按钮项 
        /// </summary>
        public static bool IsExportImageEnable()
        {
            // Enabled when the current account has any campaign with a qualifying ad group.
            // Children that are not ad groups reach IsValidGroupByImage as null and count as no
            // match. No current account disables the feature.
            var acc = SEMObjectManagementManager.Manager.CurrentAccount;

            if (acc == null)
            {
                return false;
            }

            return acc.Children.Any(cam => cam.Children.Any(g => IsValidGroupByImage(g as BeidouAdGroup)));
        }
        #endregion
    }
}
