/*
 * Turns keyword research results into display values and groups them for a results view.
 * GetDailyPV and GetDailyPVStr pick the broad, exact or phrase search volume by match type, and
 * the string form passes that count through GetPVDisplayStr to round it into display buckets.
 * TryGetResultGroupInfo keeps the four largest named groups and folds everything else into the
 * shared 其他 group by rewriting each affected result's Group in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// 用来做关键词分组处理的工具函数
    /// </summary>
    public class KRResultUtil
    {
        /// <summary>
        /// 未分组
        /// </summary>
        private static string[] NONE_SPECIFIC_GROUP = { "未分组", "其他" };
        /// <summary>
        /// Also one of the NONE_SPECIFIC_GROUP names, so results rewritten to it count as ungrouped
        /// on a later call to TryGetResultGroupInfo.
        /// </summary>
        public const string KR_GROUP_OTHERS = "其他";
        /// <summary>
        /// 最多分组数量
        /// </summary>
        private const int MAX_SPECIFIC_GROUP_COUNT = 4;

        /// <summary>
        /// 返回匹配方式的字符串
        /// </summary>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public static string GetMatchTypeStr(PhoenixManagementObjects.KR.MatchType matchType)
        {
            // A match type not handled below yields an empty string, not an error.
            string ret = string.Empty;
            switch (matchType)
            {
                case PhoenixManagementObjects.KR.MatchType.BroadMatch:
                    ret = GarveRel.PhoenixManagementObjects.SR.Keyword_Property_Type_Broad;
                    break;
                case PhoenixManagementObjects.KR.MatchType.PhraseMatch:
                    ret = GarveRel.PhoenixManagementObjects.SR.Keyword_Property_Type_Phrase;
                    break;
                case PhoenixManagementObjects.KR.MatchType.PreciseMatch:
                    ret = GarveRel.PhoenixManagementObjects.SR.Keyword_Property_Type_Exact;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 获取日均搜索量：不同匹配方式，获取日均搜索量数值时有差异化
        /// </summary>
        /// <param name="matchType"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static long GetDailyPV(PhoenixManagementObjects.KR.MatchType matchType, KRUserResult data)
        {
            long ret = 0;
            if (data == null)
            {
                return ret;
            }
            // A null result gives 0 above; a match type outside the three listed falls back to the
            // broad-match volume.
            switch (matchType)
            {
                case PhoenixManagementObjects.KR.MatchType.BroadMatch:
                    ret = data.BroadPV;
                    break;
                case PhoenixManagementObjects.KR.MatchType.PreciseMatch:
                    ret = data.ExactPV;
                    break;
                case PhoenixManagementObjects.KR.MatchType.PhraseMatch:
                    ret = data.PhrasePV;
                    break;
                default:
                    ret = data.BroadPV;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Same volume choice as GetDailyPV, including the broad-match fallback, but formatted by
        /// GetPVDisplayStr; null data gives an empty string.
        /// </summary>
        public static string GetDailyPVStr(PhoenixManagementObjects.KR.MatchType matchType, KRUserResult data)
        {
            string ret = string.Empty;
            if (data == null)
            {
                return ret;
            }
            switch (matchType)
            {
                case PhoenixManagementObjects.KR.MatchType.BroadMatch:
                    ret = GetPVDisplayStr(data.BroadPV);
                    break;
                case PhoenixManagementObjects.KR.MatchType.PreciseMatch:
                    ret = GetPVDisplayStr(data.ExactPV);
                    break;
                case PhoenixManagementObjects.KR.MatchType.PhraseMatch:
                    ret = GetPVDisplayStr(data.PhrasePV);
                    break;
                default:
                    ret = GetPVDisplayStr(data.BroadPV);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Buckets a daily volume for display: below 5 (negatives included) shows "&lt;5", 5 to 10
        /// shows "10", up to 1000 rounds up to the next multiple of 10, up to 20000 rounds up to
        /// the next multiple of 100, and anything larger shows "&gt;20,000".
        /// </summary>
        public static string GetPVDisplayStr(long pv)
        {
            string ret = string.Empty;
            if (5 > pv)
            {
                ret = "<5";
            }
            else if (5 <= pv && 10 >= pv)
            {
                ret = "10";
            }
            else if (11 <= pv && 1000 >= pv)
            {
                // Ceiling division by 10, e.g. 123 gives 12 plus 1 for the remainder and is shown
                // as 130, while 120 stays 120.
                long tmp = pv / 10;
                if (0 < pv % 10)
                {
                    tmp += 1;
                }
                long convert = 10 * tmp;
                ret = convert.ToString();
            }
            else if (1001 <= pv && 20000 >= pv)
            {
                long tmp = pv / 100;
                if (0 < pv % 100)
                {
                    tmp += 1;
                }
                // Same ceiling at 100, e.g. 1234 becomes 1300; the n0 format adds group separators
                // from the current culture, so en-US shows 1,300.
                ret = (100 * tmp).ToString("n0");
            }
            else
            {
                ret = ">20,000";
            }
            return ret;
        }

        /// <summary>
        /// 尝试获取结果中的分组数据
        /// </summary>
        /// <param name="results"></param>
        /// <param name="groupStr"></param>
        /// <param name="showOtherGroup"></param>
        /// <returns></returns>
        public static bool TryGetResultGroupInfo(KRUserResult[] results, out string[] groupStr, out bool showOtherGroup)
        {
            groupStr = null;
            showOtherGroup = false;
            if (results == null || 0 >= results.Length)
            {
                return false;
            }
            //将所有结果按Group字段分组，分组按照组内结果数量进行倒序排列
            //also, [1] 需要做分组合并“其他”的处理 [2]有个特殊情况，所有数据都没有分组，这样仍然需要显示分组按钮
            //还有一个特殊情况：如果分组是“未分组”、“其他”，不算。如果是“其他”只是是因为数量太多超过最大显示数量，也算“其他”。
            var groups = from item in results group item by item.Group into grp orderby grp.Count() descending select grp;
            if (null != groups)
            {
                //先填充分组列表，注意没有特个分组的情况，也要认为有分组
                int currentGrpIndx = 0;
                //记录真正的分组
                List<string> trueGrp = new List<string>();
                //需要合并成“其他”的分组
                List<KRUserResult> toCmbOthGrp = new List<KRUserResult>();
                foreach (var item in groups)
                {
                    //未分组、其他认为是“其他”
                    if (string.IsNullOrEmpty(item.Key) || NONE_SPECIFIC_GROUP.Contains(item.Key))
                    {
                        toCmbOthGrp.AddRange(item.ToList());
                    }
                    else
                    {
                        //其他分组
                        currentGrpIndx++;
                        // Worked case: counts A 5, B 4, 未分组 3, C 2, D 2, E 1 give trueGrp A, B, C,
                        // D, while 未分组 and E are merged into 其他.
                        if (MAX_SPECIFIC_GROUP_COUNT < currentGrpIndx)
                        {
                            toCmbOthGrp.AddRange(item.ToList());
                        }
                        else
                        {
                            trueGrp.Add(item.Key);
                        }
                    }
                }
                //处理“其他”分组
                if (0 < toCmbOthGrp.Count)
                {
                    foreach (var item in results)
                    {
                        // Sets Group on the caller's own result objects, so the merge is visible
                        // after the call; matching goes through List.Contains and thus
                        // KRUserResult's equality.
                        if (toCmbOthGrp.Contains(item))
                        {
                            item.Group = KR_GROUP_OTHERS;
                        }
                    }
                    // showOtherGroup is true only when something was merged; groupStr can be empty
                    // when every result is ungrouped, yet the method still returns true.
                    showOtherGroup = true;
                }
                groupStr = trueGrp.ToArray();
                return true;
            }
            return false;
        }
    }
}
