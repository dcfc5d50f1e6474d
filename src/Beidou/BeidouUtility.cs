/*
 * Static helpers for Beidou promotion objects, grouped around three jobs. The first is measuring
 * and cutting text in GB2312 bytes and stripping keyword wildcards from ad text. The second is
 * filtering trade and interest lists, whose top-level entries and children sit side by side in an
 * ad group, to decide what to show, delete, revert or flag. The third is translating between API
 * and local forms of gender flags, weekly schedules, query codes, regions and order IDs.
 * ConvertToDic builds the parent-to-children map that CopyTradeAndIntrst and
 * DelRepeatAccordingReverse work on, and the byte helpers share the static PhoenixEncoding.
 */
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.Entity;
using System.IO;
using System.Web.Services.Protocols;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using GarveRel.LocationManagement;
using GarveRel.Beidou.GeoTarget;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.PhoenixManagementObjects;
namespace GarveRel.Beidou
{
    /// <summary>
    /// Holds only static members. Most methods return new values or lists. ProcessException and
    /// DelRepeatAccordingReverse instead change the exception or list passed in, and
    /// getLatestGeoTarget writes through GeoTargetEngine.
    /// </summary>
    public class BeidouUtility
    {
        //获取登录账户ID的全局变量
        public static long accountID = 0;
        /// <summary>
        /// 剔除推广标题里关键词的{}
        /// </summary>
        /// <param name="headline"></param>
        /// <returns></returns>
        public static string TrimAd(string headline)
        {
            // Each match of keywordPatten is replaced by its inner text alone through
            // ReplaceKeyword. A match is a wildcard made of BracketLeft, the default keyword, a
            // colon, some text and BracketRight. The lazy .*? stops at the first closing bracket,
            // so two wildcards in one title are handled separately. A null headline throws from
            // Regex.IsMatch.
            string retStr = headline;
            if (Regex.IsMatch(headline, keywordPatten, RegexOptions.IgnoreCase))
            {
                retStr = Regex.Replace(headline, keywordPatten, ReplaceKeyword, RegexOptions.IgnoreCase);
            }
            else
            {
                // With no wildcard present, only the bracket strings are removed, the same final
                // step the match path takes.
                return headline.ToString().Replace(SEMObjects.SEMCommon.BracketLeft, "").Replace(SEMObjects.SEMCommon.BracketRight, "");
            }
            // After the wildcard text is restored, every remaining BracketLeft and BracketRight
            // string is removed from the result.
            return retStr.Replace(SEMObjects.SEMCommon.BracketLeft, "").Replace(SEMObjects.SEMCommon.BracketRight, "");
        }
        public const string TargetAll = "全部区域";
        public const string TargetAllV2 = "9999999";
        public const int TargetAllCount = 36;
        public const string HUICHUAN = "fenlei.baidu.com";
        const bool DisconnectionHrefByte = true;
        /// <summary>
        /// 问号的byte值
        /// </summary>
        public const Byte QuestionMarkCode = 63;

        /// <summary>
        /// 剔除推广标题和描述里的关键词('{' '}')
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public static string ReplaceKeyword(Match match)
        {
            // Evaluator for TrimAd. It strips the keywordMatch prefix (bracket, default keyword,
            // colon) case-insensitively, then every BracketRight in the match, so only the
            // wildcard's inner text is left.
            return Regex.Replace(match.ToString(), keywordMatch, string.Empty, RegexOptions.IgnoreCase).Replace(keywordMatchEnd, string.Empty);
        }

        /// <summary>
        /// The prefix removed from each match; it is built from the same parts as keywordPatten so
        /// the two describe the same wildcard.
        /// </summary>
        static string keywordMatch = SEMObjects.SEMCommon.BracketLeft + SR.DefaultKeyword + ":";

        static string keywordMatchEnd = SEMObjects.SEMCommon.BracketRight;

        /// <summary>
        /// Case-insensitive regex for one keyword wildcard; the escaped bracket forms are used
        /// because this string is read as a pattern.
        /// </summary>
        static string keywordPatten = SEMObjects.SEMCommon.EscapedBracketLeft + SR.DefaultKeyword + @"\:.*?" + SEMObjects.SEMCommon.EscapedBracketRight;

        /// <summary>
        /// Turns a character index into a byte offset in PhoenixEncoding by encoding the text
        /// before the match. Example: in 中文ab, 'a' is at char 2, the two Chinese characters take 4
        /// GB2312 bytes, so 4 is returned. An index of 0 stays 0, and -1 (not found) comes back
        /// unchanged, which is why only pos &gt; 0 is converted.
        /// </summary>
        public static int GetPhenixEncodingIndexOf(string value, string findMark)
        {
            int pos = value.IndexOf(findMark);
            if (pos > 0)
            {
                string subStr = value.Substring(0, pos);
                byte[] bytes = PhoenixEncoding.GetBytes(subStr);
                pos = bytes.Length;
            }
            return pos;
        }
        /// <summary>
        /// Same conversion for the last occurrence of findMark; when the mark occurs once, the
        /// result equals that of GetPhenixEncodingIndexOf.
        /// </summary>
        public static int GetPhenixEncodingLastIndexOf(string value, string findMark)
        {
            int pos = value.LastIndexOf(findMark);
            if (pos > 0)
            {
                string subStr = value.Substring(0, pos);
                byte[] bytes = PhoenixEncoding.GetBytes(subStr);
                pos = bytes.Length;
            }
            return pos;
        }
        /// <summary>
        /// GB2312 uses one byte for ASCII and two for Chinese characters, so byte counts here
        /// differ from string lengths. A lead byte cut off from its trail byte decodes to '?',
        /// which SubStringByPhoenixEncoding relies on.
        /// </summary>
        public readonly static Encoding PhoenixEncoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// Byte length in PhoenixEncoding; for ab中 this is 1 + 1 + 2 = 4.
        /// </summary>
        public static int GetPhoenixEncodingCount(string value)
        {
            byte[] bytes = PhoenixEncoding.GetBytes(value);
            return bytes.Length;
        }
        public static string SubStringByPhoenixEncoding(string value, int count)
        {
            // Cuts from byte 0; count is a number of bytes, not characters.
            return SubStringByPhoenixEncoding(value, 0, count);
        }
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static string SubStringByPhoenixEncoding(string value, int start, int count)
        {
            // Zero bytes requested yields an empty string without encoding anything.
            if (count == 0)
            {
                return string.Empty;
            }
            int totalCount = PhoenixEncoding.GetByteCount(value);
            // Asking for exactly the whole length returns the input unchanged, which also keeps
            // the look-ahead below inside the array. A count larger than the byte length makes
            // GetString throw.
            if (totalCount == count)
            {
                return value;
            }
            byte[] bytesValue = PhoenixEncoding.GetBytes(value);
            string tempValue = PhoenixEncoding.GetString(bytesValue, start, count);
            //当截取的位置在半个汉字的临界值，或者关键词里面截取的字符串不在关键词里面取
            if (tempValue.EndsWith("?") && bytesValue[count + start] != QuestionMarkCode)
            {
                // Example: 中文 is 4 bytes; count 3 decodes the first character plus a lone lead
                // byte, giving 中?. The byte after the cut is not 63, so one byte is dropped and 中
                // is returned. When the byte just past the cut is 63, the decoded text is kept as
                // is.
                tempValue = PhoenixEncoding.GetString(bytesValue, start, count - 1);
            }
            return tempValue;
        }
        /// <summary>
        /// 是否可以暂停推广
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        public static bool CanStopCreative(List<SEMObjectBase> os)
        {
            // Returns false at the first BeidouCreative whose Status is 0, 10 or 11. Items of
            // other types are ignored, so an empty list or one with no creatives returns true.
            BeidouCreative ad;
            foreach (SEMObjectBase item in os)
            {
                ad = item as BeidouCreative;
                if (ad != null)
                {
                    if (ad.Status == 0 || ad.Status == 10 || ad.Status == 11)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否可以修改推广
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        public static bool CanUpdateCreative(SEMObjectBase os)
        {
            // Anything that is not a BeidouCreative cannot be updated; a creative can be unless
            // its Status is 8 or 9.
            BeidouCreative ad = os as BeidouCreative;
            if (ad == null)
            {
                return false;
            }
            if (ad.Status == 8 || ad.Status == 9)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取可用的静态关键词(没有删除的词以及别删除词批量添加的词)
        /// </summary>
        /// <param name="inputTrades"></param>
        /// <returns></returns>
        public static List<BeidouTrade> getAvailbleTradeWithOutPrice(List<BeidouTrade> inputTrades)
        {
            // Collapses trades for display. A child is replaced by its parent when the parent's
            // category is fully covered, and otherwise the child stays. addedTradeIds guards only
            // parent entries, by ID; a child kept in the else branch is not checked, so a child
            // repeated in the input repeats in the output.
            List<BeidouTrade> resultTrades = new List<BeidouTrade>();
            List<long> addedTradeIds = new List<long>();
            foreach (BeidouTrade trade in inputTrades)
            {
                // As in getAvailbleTradeForCount, a trade without its catalog Trade is top-level.
                if (trade.ParentCategoryID == null)
                {
                    // count is the static children of this category, and zerocount and normalcount
                    // its deleted and live children in the ad group. The parent is kept when it
                    // has no static children, when all of them are live, or when all are deleted
                    // along with the parent. Example: 5 static children with 5 live ones keeps the
                    // parent. addedTradeIds holds IDs already added, so a parent never appears twice.
                    var count = BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == trade.TradeID).Count();
                    var zerocount = (trade.Parent as BeidouAdGroup).AdgroupTrade.Where(j => j.LocalStatus == SEMObjectStatus.Deleted && j.ParentCategoryID == trade.TradeID).Count();
                    var normalcount = (trade.Parent as BeidouAdGroup).AdgroupTrade.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentCategoryID == trade.TradeID).Count();
                    var resultb = true;
                    // A top-level trade that fails this test is left out of the result.
                    if ((count == 0 || ((count == normalcount && resultb) || (count == zerocount && trade.LocalStatus == SEMObjectStatus.Deleted))) && !addedTradeIds.Contains(trade.ID))
                    {
                        resultTrades.Add(trade);
                        addedTradeIds.Add(trade.ID);
                    }
                }
                else
                {
                    // For a child, its parent is looked up by TradeID in the same ad group. The
                    // parent must be present there, or parentTrade is null and the lines below
                    // throw.
                    var group = (trade.Parent as BeidouAdGroup).AdgroupTrade;
                    var parentTrade = group.Where(j => j.TradeID == trade.ParentCategoryID).FirstOrDefault();
                    var count = BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == parentTrade.TradeID).Count();
                    var zerocount = (parentTrade.Parent as BeidouAdGroup).AdgroupTrade.Where(j => j.LocalStatus == SEMObjectStatus.Deleted && j.ParentCategoryID == parentTrade.TradeID).Count();
                    var normalcount = (parentTrade.Parent as BeidouAdGroup).AdgroupTrade.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentCategoryID == parentTrade.TradeID).Count();
                    var result = true;
                    // && binds tighter than ||, so this reads: all static children are live, or
                    // all are deleted while the parent is deleted too. Example: a parent with 3
                    // static children and 3 live children in the group turns every input child
                    // into the single parent entry. With 2 of 3 live, each child is kept as
                    // itself.
                    if ((count == normalcount && result) || (count == zerocount) && parentTrade.LocalStatus == SEMObjectStatus.Deleted)
                    {
                        if (!addedTradeIds.Contains(parentTrade.ID))
                        {
                            resultTrades.Add(parentTrade);
                            addedTradeIds.Add(parentTrade.ID);
                        }
                    }
                    else
                    {
                        resultTrades.Add(trade);
                    }
                }
            }
            return resultTrades;
        }
        /// <summary>
        /// 对trade进行筛选（n是价格未变化过的 y是价格变化过的）
        /// </summary>
        /// <param name="inputTrades"></param>
        /// <returns></returns>
        public static List<BeidouTrade> getAvailbleTradeForCount(List<BeidouTrade> inputTrades)
        {
            // Keeps input order and merges nothing; children always pass.
            List<BeidouTrade> resultTrades = new List<BeidouTrade>();
            foreach (BeidouTrade trade in inputTrades)
            {
                // ParentCategoryID is null for a top-level trade and for one not linked to the
                // catalog (as read back from the store), whose Trade is null.
                if (trade.ParentCategoryID == null)
                {
                    var count = BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == trade.TradeID).Count();
                    // A top-level trade passes only when the catalog lists no children for it or
                    // its price changed. Example: with 4 static children and PriceChanged false it
                    // is dropped; with PriceChanged true it is kept.
                    if (count == 0 || trade.PriceChanged)
                    {
                        resultTrades.Add(trade);
                    }
                }
                else
                {
                    resultTrades.Add(trade);
                }

            }
            return resultTrades;
        }
        /// <summary>
        /// 获取可用的兴趣点(没有父节点且父节点中没有删除子节点的)
        /// </summary>
        /// <param name="inputTrades"></param>
        /// <returns></returns>
        public static List<SEMObjectBase> getAvailbleInterest(List<SEMObjectBase> inputTrades)
        {
            List<SEMObjectBase> resultTrades = new List<SEMObjectBase>();
            BeidouStaticInterest i;
            foreach (SEMObjectBase trade in inputTrades)
            {
                if (trade is BeidouInterest)
                {
                    i = (trade as BeidouInterest).Interest;
                }
                else
                {
                    // Input items must be BeidouInterest or BeidouExcludeInterest; any other type
                    // gives null from the as cast, and the .Interest access throws.
                    i = (trade as BeidouExcludeInterest).Interest;
                }
                if (i != null)
                {
                    // Only a top-level static interest that has children is skipped. Leaves,
                    // children and items whose static interest is null are all kept. Example: a
                    // parent with 3 catalog children is hidden, while a child under it is shown.
                    if (!i.ParentID.HasValue)
                    {
                        if (i.Children != null && i.Children.Count != 0)
                        {
                            continue;
                        }
                    }
                }
                resultTrades.Add(trade);
            }
            return resultTrades;
        }
        /// <summary>
        /// 因为删除子节点是批量删除若删除子节点而其父节点中没有子节点则只删除父节点,为了在删除兴趣点前知晓要删除的确切兴趣点
        /// </summary>
        /// <param name="inputTrades"></param>
        /// <returns></returns>
        public static List<SEMObjectBase> GetToDeleteInterest(List<SEMObjectBase> inputTrades)
        {
            // A null or empty input is handed back as the same reference, not as a new list.
            if (inputTrades == null || inputTrades.Count == 0)
            {
                return inputTrades;
            }
            List<SEMObjectBase> resultTrades = new List<SEMObjectBase>();
            // The first item decides which kind is processed; items of the other kind fail the as
            // cast below and are left out.
            if (inputTrades.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouInterest)
            {
                foreach (SEMObjectBase item in inputTrades)
                {
                    BeidouInterest trade = item as BeidouInterest;
                    if (trade != null)
                    {
                        // With no static interest, the item cannot be classed as parent or child
                        // and is always kept for deletion.
                        if (trade.Interest == null)
                        {
                            resultTrades.Add(trade);
                            continue;
                        }
                        if (trade.Interest.ParentInterest == null)
                        {
                            // A parent is deleted only when no child of it remains in the ad group
                            // outside this batch. Example: parent P with children A and B in the
                            // group; input {P, A} leaves B, so P is dropped and only A is
                            // returned. Input {P, A, B} returns all three.
                            int isExistChild = 0;
                            BeidouAdGroup gr = trade.Parent as BeidouAdGroup;
                            // trade.Parent must be a BeidouAdGroup. Group entries whose static
                            // interest is null or top-level are skipped, and List.Contains tells
                            // batch members from the rest.
                            foreach (BeidouInterest Is in gr.AdgroupInterest)
                            {
                                if (Is.Interest != null)
                                {
                                    if (Is.Interest.ParentInterest != null)
                                    {
                                        if (Is.ParentInterestID == trade.InterestID && !inputTrades.Contains(Is))
                                        {
                                            isExistChild = 1;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (isExistChild == 0)
                            {
                                resultTrades.Add(trade);
                            }
                        }
                        else
                        {
                            // Children are always passed on.
                            resultTrades.Add(trade);
                        }
                    }
                }
            }
            else
            {
                // Same rules as the branch above, applied to exclusion interests and the group's
                // AdgroupExcludeInterest list.
                foreach (SEMObjectBase item in inputTrades)
                {
                    BeidouExcludeInterest trade = item as BeidouExcludeInterest;
                    if (trade != null)
                    {
                        if (trade.Interest == null)
                        {
                            resultTrades.Add(trade);
                            continue;
                        }
                        if (trade.Interest.ParentInterest == null)
                        {
                            int isExistChild = 0;
                            BeidouAdGroup gr = trade.Parent as BeidouAdGroup;
                            foreach (BeidouExcludeInterest Is in gr.AdgroupExcludeInterest)
                            {
                                if (Is.Interest != null)
                                {
                                    if (Is.Interest.ParentInterest != null)
                                    {
                                        if (Is.ParentInterestID == trade.InterestID && !inputTrades.Contains(Is))
                                        {
                                            isExistChild = 1;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (isExistChild == 0)
                            {
                                resultTrades.Add(trade);
                            }
                        }
                        else
                        {
                            resultTrades.Add(trade);
                        }
                    }
                }
            }
            return resultTrades;

        }
        /// <summary>
        /// 处理企业推广相关异常的方法
        /// </summary>
        /// <param name="ex"></param>
        public static void ProcessException(SEMObjectOnlineServiceException ex)
        {
            Dictionary<SEMObjectBase, string> failedObjectMessages = new Dictionary<SEMObjectBase, string>();
            foreach (KeyValuePair<SEMObjectBase, string> item in ex.FailedObjectMessages)
            {
                int code = 0;
                // Messages are read as code_text, and the part before the first underscore is
                // parsed. Text that does not parse leaves code at 0, so that entry is kept.
                // Example: -1_xxx is dropped, 100_xxx stays.
                int.TryParse(item.Value.Split('_')[0], out code);
                if (code != -1)
                {
                    failedObjectMessages.Add(item.Key, item.Value);
                }
            }
            // The filtered copy replaces the exception's dictionary, so later readers of the same
            // exception see only the remaining failures.
            ex.FailedObjectMessages = failedObjectMessages;
        }

        /// <summary>
        /// 获取最新的地域信息
        /// </summary>
        public static void getLatestGeoTarget(SEMAccountBase account, SEMObjectBase user)
        {
            // Fetches the full region list for the given account and user; an exception from the
            // call propagates before anything is saved.
            RegionType[] regions = BeidouOnlineService.OnlineService.GetAllRegion(account, user).ToArray();
            List<GeoTarget.GeoTarget> targetLatest = new List<GeoTarget.GeoTarget>();
            GeoTarget.GeoTarget target;
            foreach (var item in regions)
            {
                target = new GeoTarget.GeoTarget();
                target.Code = item.regionId;
                target.Text = item.name;
                target.ParentCode = item.parentId;
                // The service's numeric type is cast straight to GeoType. An enum cast never
                // fails, so an unknown number passes through as an undefined GeoType value.
                target.GeoType = (GeoType)(item.type);
                targetLatest.Add(target);
            }
            // The whole mapped list is handed to the engine in one call.
            GeoTargetEngine.Instance.SaveAllGeoTarget(targetLatest);
        }

        public static List<SEMObjectBase> CreateSiteDel(List<BeidouSite> site)
        {
            // Null or empty input gives a fresh empty list.
            if (site == null || site.Count == 0)
            {
                return new List<SEMObjectBase>();
            }
            List<SEMObjectBase> resultSites = new List<SEMObjectBase>();
            BeidouExcludeSite ExcludeSite;
            foreach (var item in site)
            {
                // Only URL and Parent are carried over to each new exclusion; other fields keep
                // their defaults.
                ExcludeSite = new BeidouExcludeSite();
                ExcludeSite.URL = item.URL;
                ExcludeSite.Parent = item.Parent;
                resultSites.Add(ExcludeSite);
            }
            return resultSites;
        }

        /// <summary>
        /// 图积文件转化成比特数组
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static byte[] EncodingImgeFileToByte(string strFileName)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                // FileMode.Open throws if the file does not exist.
                using (FileStream fs = new FileStream(strFileName, FileMode.Open))
                {
                    // The buffer is sized to the file length at open time, and this buffer, not
                    // the MemoryStream, is what the method returns.
                    byte[] by = new byte[fs.Length];
                    while (fs.Read(by, 0, by.Length) != 0)
                    {
                        ms.Write(by, 0, by.Length);
                    }
                    return by;
                }
            }
            finally
            {
                // Runs on both the normal return and an exception path.
                ms.Close();
            }
        }
        /// <summary>
        /// 将本地数据库中查询的对象字段类型映射成正确的对象字段名称
        /// </summary>
        /// <param name="localInfo"></param>
        /// <returns></returns>
        public static int QueryInfoTypeConvert(int localInfo)
        {
            int result;
            // Swaps 1 with 2 and 5 with 6 and passes every other value through, so applying it
            // twice gives back the input. Example: 5 becomes 6, and 3 stays 3.
            switch (localInfo)
            {
                case 1:
                    result = 2;
                    break;
                case 2:
                    result = 1;
                    break;
                case 5:
                    result = 6;
                    break;
                case 6:
                    result = 5;
                    break;
                default:
                    result = localInfo;
                    break;
            }
            return result;
        }


        public const string QuestionMark = "?";

        /// <summary>
        /// Aliases of the shared bracket strings, so text built with them uses the same brackets
        /// that TrimAd strips.
        /// </summary>
        public const string BraceLeft = SEMObjects.SEMCommon.BracketLeft;

        public const string BraceRight = SEMObjects.SEMCommon.BracketRight;

        /// <summary>
        /// The two brackets with nothing between them.
        /// </summary>
        public const string EmptyWildCard = SEMObjects.SEMCommon.BracketLeft + SEMObjects.SEMCommon.BracketRight;

        public const string EnterMark = "^";

        public const int PhoenixAdTitleEnterLimitIndex = 28;

        public const int PhoenixAdDes1EnterLimitIndex = 40;

        public const double PhoenixAccountDefaultBudget = 50;
        /// <summary>
        /// Returns the complement of a weekly schedule: the hours of each day that arrA leaves
        /// unselected, as half-open ranges [startTime, endTime) within 0 to 24. It also adds a
        /// full-day entry for each weekday from 1 to 7 that arrA does not mention. Null or empty
        /// input returns null, while a fully selected week returns an empty array.
        /// </summary>
        public static ScheduleType[] ExceptScheduleArray(ScheduleType[] arrA)
        {
            if (arrA == null || arrA.Length == 0)
            {
                return null;
            }
            List<ScheduleType> ret = new List<ScheduleType>();
            //按weekDay分组，确保同一天不出现重复
            var WeekDayGrop = arrA.GroupBy(x => x.weekDay);
            // Indexed by weekDay directly, so weekDay must lie between 0 and 7. Index 0 is
            // accepted, but only days 1 to 7 are filled in at the end.
            bool[] arrWeekDay = new bool[8];
            foreach (var Gweek in WeekDayGrop)
            {
                bool[] arrTime = new bool[24];
                foreach (var Gtime in Gweek)
                {
                    //将arrA按该天各时间段赋值为true
                    for (int j = Gtime.startTime; j < Gtime.endTime; j++)
                    {
                        arrTime[j] = true;
                    }
                }
                ScheduleType ag = null;
                arrWeekDay[Gweek.Key] = true;
                // An unselected hour 0 opens a free range at 0, which the first selected hour or
                // the end of the day closes.
                if (!arrTime[0])
                {
                    ag = new ScheduleType();
                    ag.startTime = 0;
                    ag.weekDay = Gweek.Key;
                }
                //遍历全天时间
                for (int i = 0; i < 23; i++)
                {
                    //如果true false（true 标识为选 false标识为不选）之间有转换发生取差集
                    if (arrTime[i] ^ arrTime[i + 1])
                    {
                        if (arrTime[i])
                        {
                            ag = new ScheduleType();
                            ag.startTime = i + 1;
                            ag.weekDay = Gweek.Key;
                        }
                        else
                        {
                            ag.endTime = i + 1;
                            ret.Add(ag);
                            ag = null;
                        }
                    }
                }
                // A free range still open after the last hour runs to 24.
                if (ag != null)
                {
                    ag.endTime = 24;
                    ret.Add(ag);
                    ag = null;
                }
            }
            // Days absent from arrA were wholly unselected, so each gets 0 to 24.
            for (int i = 1; i < 8; i++)
            {
                if (!arrWeekDay[i])
                {
                    ScheduleType ag = new ScheduleType();
                    ag.weekDay = i;
                    ag.startTime = 0;
                    ag.endTime = 24;
                    ret.Add(ag);
                }
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Compares a copied set of trades or interests with the same kind in the target ad group
        /// and sorts what must change. toRevert gets group entries that are deleted but present in
        /// the copy. toStatusChanged gets group parents whose child sets differ from the copy's.
        /// Both lists are always created, even on early return.
        /// </summary>
        public static void CopyTradeAndIntrst(BeidouAdGroup group, List<SEMObjectBase> objs, out  List<SEMObjectBase> toRevert, out List<SEMObjectBase> toStatusChanged)
        {
            toRevert = new List<SEMObjectBase>();
            toStatusChanged = new List<SEMObjectBase>();
            // A null group or an empty objs returns both lists empty.
            if (group == null || objs.Count <= 0)
            {
                return;
            }
            Dictionary<SEMObjectBase, List<SEMObjectBase>> groupObjs = null;
            Dictionary<SEMObjectBase, List<SEMObjectBase>> copyObjs = null;

            // The first object's type sets the kind for the whole run; with any type other than
            // the three below, groupObjs stays null and the loop throws.
            var type = objs.First().ObjectDetailType;
            switch (type)
            {
                case SEMObjectDetailType.BeidouTrade:
                    groupObjs = ConvertToDic(group.AdgroupTrade.Cast<SEMObjectBase>().ToList());
                    break;
                case SEMObjectDetailType.BeidouInterest:
                    groupObjs = ConvertToDic(group.AdgroupInterest.Cast<SEMObjectBase>().ToList());
                    break;
                case SEMObjectDetailType.BeidouExcludeInterest:
                    groupObjs = ConvertToDic(group.AdgroupExcludeInterest.Cast<SEMObjectBase>().ToList());
                    break;
            }
            // Both sides are reduced by ConvertToDic to top-level entries mapped to their children
            // from the same list.
            copyObjs = ConvertToDic(objs);
            foreach (var inSem in copyObjs.Keys)
            {
                SEMObjectBase groupInSem = null;
                List<SEMObjectBase> groupChilds;
                List<SEMObjectBase> copyChilds;
                List<long> groupChildIDs;
                List<long> copyChildIDs;
                bool isEmpty;
                switch (type)
                {
                    case SEMObjectDetailType.BeidouTrade:
                        groupInSem = groupObjs.Keys.Where(j => (j as BeidouTrade).TradeID == (inSem as BeidouTrade).TradeID).FirstOrDefault();
                        break;
                    case SEMObjectDetailType.BeidouInterest:
                        groupInSem = groupObjs.Keys.Where(j => (j as BeidouInterest).InterestID == (inSem as BeidouInterest).InterestID).FirstOrDefault();
                        break;
                    case SEMObjectDetailType.BeidouExcludeInterest:
                        groupInSem = groupObjs.Keys.Where(j => (j as BeidouExcludeInterest).InterestID == (inSem as BeidouExcludeInterest).InterestID).FirstOrDefault();
                        break;
                }
                // Copied and group parents are paired by TradeID or InterestID, not by object; a
                // copied parent with no counterpart in the group is skipped.
                if (groupInSem == null)
                {
                    continue;
                }
                // A parent already Original (unchanged) in the group is left alone; otherwise a deleted one is
                // restored.
                if (groupInSem.LocalStatus != SEMObjectStatus.Original)
                {
                    if (groupInSem.LocalStatus == SEMObjectStatus.Deleted)
                    {
                        toRevert.Add(groupInSem);
                    }
                    // groupInSem is a key of groupObjs and inSem of copyObjs, so both lookups
                    // succeed.
                    groupChilds = groupObjs[groupInSem];
                    copyChilds = copyObjs[inSem];
                    groupChildIDs = null;
                    copyChildIDs = null;
                    switch (type)
                    {
                        case SEMObjectDetailType.BeidouTrade:
                            // The lists are crossed: groupChildIDs is filled from copyChilds and
                            // copyChildIDs from groupChilds, and the checks below read them in
                            // that crossed sense.
                            groupChildIDs = copyChilds.Select(j => (j as BeidouTrade).TradeID).ToList();
                            copyChildIDs = groupChilds.Select(j => (j as BeidouTrade).TradeID).ToList();
                            break;
                        case SEMObjectDetailType.BeidouInterest:
                            groupChildIDs = copyChilds.Select(j => (j as BeidouInterest).InterestID).ToList();
                            copyChildIDs = groupChilds.Select(j => (j as BeidouInterest).InterestID).ToList();
                            break;
                        case SEMObjectDetailType.BeidouExcludeInterest:
                            groupChildIDs = copyChilds.Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                            copyChildIDs = groupChilds.Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                            break;
                    }
                    //n-1,n变0即errorstatus广义（状态异常的对象必须移除）
                    if (groupChilds.Count < copyChilds.Count || (groupChilds.Count > copyChilds.Count && groupInSem.LocalStatus == SEMObjectStatus.Deleted))
                    {
                        toStatusChanged.Add(groupInSem);
                    }
                    else
                    {
                        //n-1,n变-1 且今日所删对象和复制组的对象变动至少有一处不一样的
                        foreach (var item in copyChilds)
                        {
                            isEmpty = false;
                            switch (type)
                            {
                                case SEMObjectDetailType.BeidouTrade:
                                    isEmpty = copyChildIDs.Contains((item as BeidouTrade).TradeID) == false;
                                    break;
                                case SEMObjectDetailType.BeidouInterest:
                                    isEmpty = copyChildIDs.Contains((item as BeidouInterest).InterestID) == false;
                                    break;
                                case SEMObjectDetailType.BeidouExcludeInterest:
                                    isEmpty = copyChildIDs.Contains((item as BeidouExcludeInterest).InterestID) == false;
                                    break;
                            }
                            // With equal counts, the parent is flagged once any copied child's ID
                            // is missing among the group's children; break makes sure it is added
                            // only once.
                            if (isEmpty)
                            {
                                toStatusChanged.Add(groupInSem);
                                break;
                            }
                        }
                    }
                    //n,1-1,今日else的对象和删除对象如果有重复的取出（处在取差集后已改变了状态的对象集群中的）
                    groupChilds = groupChilds.Where(j => j.LocalStatus == SEMObjectStatus.Deleted).ToList();
                    foreach (var item in groupChilds)
                    {
                        isEmpty = false;
                        switch (type)
                        {
                            case SEMObjectDetailType.BeidouTrade:
                                isEmpty = groupChildIDs.Contains((item as BeidouTrade).TradeID);
                                break;
                            case SEMObjectDetailType.BeidouInterest:
                                isEmpty = groupChildIDs.Contains((item as BeidouInterest).InterestID);
                                break;
                            case SEMObjectDetailType.BeidouExcludeInterest:
                                isEmpty = groupChildIDs.Contains((item as BeidouExcludeInterest).InterestID);
                                break;
                        }
                        if (isEmpty)
                        {
                            toRevert.Add(item);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 复制时如果删除栏的兴趣点和已复制的兴趣点有相同的则上面添加(插入)的关系会上移一个位置，故将其取出
        /// </summary>
        /// <param name="group"></param>
        /// <param name="objs"></param>
        public static void DelRepeatAccordingReverse(BeidouAdGroup group, List<SEMObjectBase> objs)
        {
            if (group == null || objs.Count <= 0)
            {
                return;
            }
            Dictionary<SEMObjectBase, List<SEMObjectBase>> copyObjs = null;

            var type = objs.First().ObjectDetailType;
            copyObjs = ConvertToDic(objs);
            List<SEMObjectBase> rm = new List<SEMObjectBase>();
            int count = 0;
            foreach (var k in copyObjs.Keys)
            {
                // Example: parent P copied alone while its static interest lists 3 children gives
                // count 3, so P is removed; P copied with one child is kept.
                if (copyObjs[k].Count <= 0)
                {
                    if (k is BeidouInterest)
                        count = (k as BeidouInterest).InterestType == BeidouInterestType.Composition || (k as BeidouInterest).Interest == null || (k as BeidouInterest).Interest.Children == null ? 0 : (k as BeidouInterest).Interest.Children.Count;
                    else
                        count = (k as BeidouExcludeInterest).InterestType == BeidouInterestType.Composition || (k as BeidouExcludeInterest).Interest == null || (k as BeidouExcludeInterest).Interest.Children == null ? 0 : (k as BeidouExcludeInterest).Interest.Children.Count;
                    if (count != 0)
                    {
                        rm.Add(k);
                    }
                }
            }
            // Removal waits until the scan is done; objs is changed in place and nothing is
            // returned.
            foreach (var i in rm)
            {
                objs.Remove(i);
            }
        }

        /// <summary>
        /// Maps each top-level entry (no parent category or parent interest ID) to the entries in
        /// the same list whose parent ID equals its ID. Example: P (10), A and B under 10, and C
        /// under 20 give {P: [A, B]}. C appears nowhere because its parent is not in the list. An
        /// empty list gives an empty map.
        /// </summary>
        public static Dictionary<SEMObjectBase, List<SEMObjectBase>> ConvertToDic(List<SEMObjectBase> objs)
        {
            Dictionary<SEMObjectBase, List<SEMObjectBase>> result = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            if (objs.Count <= 0)
            {
                return result;
            }
            // The first item decides the kind. The typed foreach casts every item, so a mixed list
            // throws InvalidCastException, and a list of any other kind returns an empty map. The
            // same top-level object listed twice makes Dictionary.Add throw.
            if (objs.First().ObjectDetailType == SEMObjectDetailType.BeidouTrade)
            {
                foreach (BeidouTrade tr in objs)
                {
                    if (tr.ParentCategoryID == null)
                    {
                        result.Add(tr, objs.Where(j => (j as BeidouTrade).ParentCategoryID == tr.TradeID).Cast<SEMObjectBase>().ToList());
                    }
                }
            }
            else if (objs.First().ObjectDetailType == SEMObjectDetailType.BeidouInterest)
            {
                foreach (BeidouInterest tr in objs)
                {
                    if (tr.ParentInterestID == null)
                    {
                        result.Add(tr, objs.Where(j => (j as BeidouInterest).ParentInterestID == tr.InterestID).Cast<SEMObjectBase>().ToList());
                    }
                }
            }
            else if (objs.First().ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest)
            {
                foreach (BeidouExcludeInterest tr in objs)
                {
                    if (tr.ParentInterestID == null)
                    {
                        result.Add(tr, objs.Where(j => (j as BeidouExcludeInterest).ParentInterestID == tr.InterestID).Cast<SEMObjectBase>().ToList());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取企业推广修改API要求的目标对象PerfOrderIDs
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="parentType"></param>
        /// <param name="parentId"></param>
        /// <param name="isCampaign"></param>
        /// <returns></returns>
        public static List<long> GetPerfOrderIDs(SEMAccountBase Account, SEMObjectDetailType parentType, long parentId, bool isCampaign)
        {
            // With isCampaign false, the account gives the changed children of its changed
            // children. A matching account child with ID parentId gives its changed children,
            // whatever its own status, and an ad group gives parentId alone. With isCampaign true,
            // the account gives its changed children and a campaign gives parentId. Any other
            // parentType yields an empty list; changed means LocalStatus is not Original.
            List<long> PerfOrderIDs = new List<long>();
            if (!isCampaign)
            {
                switch (parentType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        foreach (SEMObjectBase cg in Account.Children.Where(x => x.LocalStatus != SEMObjectStatus.Original))
                        {
                            PerfOrderIDs.AddRange(cg.Children.Where(x => x.LocalStatus != SEMObjectStatus.Original).Select(x => x.ID));
                        }
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        foreach (SEMObjectBase cg in Account.Children.Where(j => j.ID == parentId))
                        {
                            PerfOrderIDs.AddRange(cg.Children.Where(x => x.LocalStatus != SEMObjectStatus.Original).Select(x => x.ID));
                        }
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        PerfOrderIDs.Add(parentId);
                        break;
                }
            }
            else
            {
                switch (parentType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        PerfOrderIDs.AddRange((Account.Children.Where(x => x.LocalStatus != SEMObjectStatus.Original).Select(x => x.ID)));
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        PerfOrderIDs.Add(parentId);
                        break;
                }
            }
            return PerfOrderIDs;
        }

        /// <summary>
        /// 企业推广报告 根据RangeType 获取 Unit的ObjectdetailType
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public static SEMObjectDetailType GetDetailType(BeidouStatRange range)
        {
            // Any range other than Account or Campaign, AdGroup included, maps to BeidouAdGroup.
            switch (range)
            {
                case BeidouStatRange.Account:
                    return SEMObjectDetailType.BeidouAccount;
                case BeidouStatRange.Campaign:
                    return SEMObjectDetailType.BeidouCampaign;
                case BeidouStatRange.AdGroup:
                    return SEMObjectDetailType.BeidouAdGroup;
                default:
                    return SEMObjectDetailType.BeidouAdGroup;
            }
        }

        /// <summary>
        /// API人群定向分群的Type转化为正确的排除规则中的Type，反之亦然
        /// </summary>
        /// <param name="genderType"></param>
        /// <returns></returns>
        public static AdgroupExcludeGenderTypes ToAdgroupExcludeGenderTypes(APIAdgroupGenderTypes genderType)
        {
            // Starts by excluding all three groups, then each group the API targets leaves the
            // exclusion; Unknown on the API side clears Unknown. Example: API Female|Unknown leaves
            // only Male excluded. API All means nothing is excluded.
            AdgroupExcludeGenderTypes gender = AdgroupExcludeGenderTypes.Female | AdgroupExcludeGenderTypes.Male |
                                               AdgroupExcludeGenderTypes.Unknown;
            if (genderType == APIAdgroupGenderTypes.All)
            {
                return AdgroupExcludeGenderTypes.None;
            }
            if ((genderType & APIAdgroupGenderTypes.Unknown) == APIAdgroupGenderTypes.Unknown)
                gender &= ~AdgroupExcludeGenderTypes.Unknown;

            if ((genderType & APIAdgroupGenderTypes.Female) == APIAdgroupGenderTypes.Female)
                gender &= ~AdgroupExcludeGenderTypes.Female;

            if ((genderType & APIAdgroupGenderTypes.Male) == APIAdgroupGenderTypes.Male)
                gender &= ~AdgroupExcludeGenderTypes.Male;
            return gender;
        }

        /// <summary>
        /// API人群定向分群的Type转化为正确的排除规则中的Type，反之亦然
        /// </summary>
        /// <param name="excludeGender"></param>
        /// <returns></returns>
        public static APIAdgroupGenderTypes ToAPIAdgroupGenderTypes(AdgroupExcludeGenderTypes excludeGender)
        {
            // Inverse of ToAdgroupExcludeGenderTypes: it starts with all three groups targeted and
            // removes each excluded one, and None maps to All. Example: excluding Male gives
            // Female | Unknown, which ToAdgroupExcludeGenderTypes turns back into Male. Excluding
            // all three leaves no flag set.
            APIAdgroupGenderTypes gender = APIAdgroupGenderTypes.Male | APIAdgroupGenderTypes.Female |
                                               APIAdgroupGenderTypes.Unknown;
            if (excludeGender == AdgroupExcludeGenderTypes.None)
            {
                return APIAdgroupGenderTypes.All;
            }
            if ((excludeGender & AdgroupExcludeGenderTypes.Unknown) == AdgroupExcludeGenderTypes.Unknown)
                gender &= ~APIAdgroupGenderTypes.Unknown;

            if ((excludeGender & AdgroupExcludeGenderTypes.Female) == AdgroupExcludeGenderTypes.Female)
                gender &= ~APIAdgroupGenderTypes.Female;

            if ((excludeGender & AdgroupExcludeGenderTypes.Male) == AdgroupExcludeGenderTypes.Male)
                gender &= ~APIAdgroupGenderTypes.Male;
            return gender;
        }

        /// <summary>
        /// 判断某个排除兴趣点是否是因为某个兴趣点被删除引起失效,是否需要删除
        /// </summary>
        /// <param name="exIt"></param>
        /// <returns></returns>
        public static bool NeedDeleteExIt(BeidouExcludeInterest exIt)
        {
            // The exclusion is due for deletion when a live interest in the same ad group targets
            // the same InterestID. A top-level exclusion whose static interest has children stays
            // while some live child exclusion under it is not itself targeted. Example: interest 5
            // targeted and excluded, with child 51 excluded but not targeted, gives false; without
            // that child exclusion it gives true. Outside an ad group, or with no overlap, the
            // result is false.
            if (exIt.Parent is BeidouAdGroup)
            {
                BeidouAdGroup group = exIt.Parent as BeidouAdGroup;
                List<BeidouInterest> groupIts = group.AdgroupInterest.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).ToList();
                if (groupIts.Exists(x => x.InterestID == exIt.InterestID))
                {
                    if (!exIt.ParentInterestID.HasValue && exIt.Interest != null && exIt.Interest.Children != null && exIt.Interest.Children.Count > 0)
                    {
                        var excludeInterests = group.AdgroupExcludeInterest.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).ToList();
                        if (excludeInterests.Exists(x => x.ParentInterestID == exIt.InterestID && !groupIts.Exists(y => y.InterestID == x.InterestID)))
                        {
                            return false;
                        }
                        return true;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 判断类型是否是排除型的类型
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public static bool IsExcludeType(SEMObjectDetailType objectType)
        {
            // Five kinds count as exclusion-type here, BeidouSite and BeidouComplexSite included
            // alongside the Exclude kinds.
            if (objectType == SEMObjectDetailType.BeidouExcludeInterest
                || objectType == SEMObjectDetailType.BeidouExcludeSite
                || objectType == SEMObjectDetailType.BeidouExcludeWord
                || objectType == SEMObjectDetailType.BeidouComplexSite
                || objectType == SEMObjectDetailType.BeidouSite)
            {
                return true;
            }
            return false;
        }

        public static bool IsExcludeMaterial(SEMObjectBase obj)
        {
            // A null object is treated as not exclusion-type.
            if (obj == null)
            {
                return false;
            }
            return IsExcludeType(obj.ObjectDetailType);
        }
    }
}
