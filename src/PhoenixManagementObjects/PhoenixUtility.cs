/*
 * Holds shared helpers for Phoenix data: limits and markers, conversion between region codes and
 * the server's API values through GeoTargetEngine lookups, removal of keyword wildcards from ad
 * text, byte-based positions and cuts of strings in GB2312, and factories for new local keywords,
 * campaigns and ad groups. The region converters drop unknown and repeated entries and keep
 * first-seen order. The server-to-code direction collapses a complete list into one all-regions
 * code. Every member is static.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using GarveRel.PhoenixManagementObjects.GeoTarget;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using GarveRel.SEMObjects;
    using System.Text;
    using com.phoenix.v2;

    public class PhoenixUtility
    {
        public static long accountID = 0;
        public const string TargetAll = "全部区域";
        public const string TargetAllV2 = "9999999";
        public const int TargetAllCount = 36;
      

        /// <summary>
        /// keywordMatch and keywordMatchEnd remove the opening and closing parts of a wildcard,
        /// while keywordPatten matches a whole wildcard lazily, so two wildcards in one string are
        /// matched separately.
        /// </summary>
        private static string keywordMatch = "{" + SR.DefaultKeyword + ":";
        private static string keywordMatchEnd = "}";
        private static string keywordPatten = @"\{" + SR.DefaultKeyword + @"\:.*?\}";

        public const int MaxFolderNumber = 20;
        public const int MaxMonitorNumber = 2000;
        public const int MaxAccountExcludeIpNumber = 30;
        public const int MaxCampaignExcludeIpNumber = 20;
        public const int MaxAdvancedExcludeIpNumber = 3;

        const bool DisconnectionHrefByte = true;
        /// <summary>
        /// The byte for '?' in ASCII, which GB2312 encodes the same way; SubStringByPhoenixEncoding
        /// compares it with the byte right after a cut.
        /// </summary>
        public const byte QuestionMarkCode = 63;
        public const string QuestionMark = "?";
        public const string BraceLeft = "{";
        public const string BraceRight = "}";
        public const string EmptyWildCard = "{}";
        public const string EnterMark = "^";
        public const int PhoenixAdTitleEnterLimitIndex = 28;
        public const int PhoenixAdDes1EnterLimitIndex = 40;
        public const double PhoenixAccountDefaultBudget = 50;
        /// <summary>
        /// GB2312 stores ASCII in one byte and Chinese characters in two, so byte counts here
        /// differ from string lengths.
        /// </summary>
        public static readonly Encoding PhoenixEncoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// True when the row has a column of that name, ignoring case. GetOrdinal throws for a
        /// missing column instead of returning -1, so rows without optional columns check here.
        /// </summary>
        internal static bool HasColumn(System.Data.IDataRecord record, string columnName)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                if (string.Equals(record.GetName(i), columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each {K:text} wildcard, with K being SR.DefaultKeyword matched ignoring case, becomes
        /// its text through ReplaceKeyword, and then every leftover brace is removed; for example,
        /// "{K:shoes} on sale" gives "shoes on sale", and "{sale}" gives "sale".
        /// </summary>
        public static string TrimAd(string headline)
        {
            var ret = headline;
            if (Regex.IsMatch(headline, keywordPatten, RegexOptions.IgnoreCase))
            {
                ret = Regex.Replace(headline, keywordPatten, ReplaceKeyword, RegexOptions.IgnoreCase);
            }
            else
            {
                return headline.ToString().Replace(BraceLeft, string.Empty).Replace(BraceRight, string.Empty);
            }

            return ret.Replace(BraceLeft, string.Empty).Replace(BraceRight, string.Empty);
        }

        public static string ReplaceKeyword(Match match)
        {
            // Removes the opening marker first and then every closing brace from the matched
            // wildcard text.
            return Regex.Replace(match.ToString(), keywordMatch, string.Empty, RegexOptions.IgnoreCase).Replace(keywordMatchEnd, string.Empty);
        }

        public static string[] ConvertCode2ApiValue(string[] target)
        {
            // Null or empty input gives {"0"} rather than an empty array, while input where
            // nothing maps gives an empty array.
            if (null == target || 0 >= target.Length)
            {
                return new[] { "0" };
            }

            var converted = new List<string>(target.Length);
            for (int i = 0; i < target.Length; i++)
            {
                string mapped;
                // Empty and unknown codes are skipped, and a mapped value already present is not
                // added again, so order follows first appearance.
                if (!string.IsNullOrEmpty(target[i]) && GeoTargetEngine.Instance.DictCode2ApiValue.TryGetValue(target[i], out mapped) && false == converted.Contains(mapped))
                {
                    converted.Add(mapped);
                }
            }
            return converted.ToArray();
        }

        public static string[] ConvertServerApiValue2Code(string[] target)
        {
            // Null or empty input yields null.
            if (null == target || 1 > target.Length)
            {
                return null;
            }

            var converted = new List<string>(target.Length);
            var abroadCode = new List<string>();
            for (int i = 0; i < target.Length; i++)
            {
                // This literal adds the codes for both API keys 200000 and 300000, while a0 and a1
                // each add one of them; these codes are appended after the ordinary ones, skipping
                // any already present.
                if (target[i] == "国外")
                {
                    abroadCode.Add(GeoTargetEngine.Instance.DictApiValue2Code["200000"]);
                    abroadCode.Add(GeoTargetEngine.Instance.DictApiValue2Code["300000"]);
                }
                else if ("a0" == target[i])
                {
                    abroadCode.Add(GeoTargetEngine.Instance.DictApiValue2Code["200000"]);
                }
                else if ("a1" == target[i])
                {
                    abroadCode.Add(GeoTargetEngine.Instance.DictApiValue2Code["300000"]);
                }
                else
                {
                    string mapped;
                    if (GeoTargetEngine.Instance.DictApiValue2Code.TryGetValue(target[i], out mapped) && false == converted.Contains(mapped))
                    {
                        converted.Add(mapped);
                    }
                }
            }

            if (null != abroadCode && 0 <= abroadCode.Count)
            {
                foreach (var value in abroadCode)
                {
                    if (false == converted.Contains(value))
                    {
                        converted.Add(value);
                    }
                }

            }

            // Exactly TargetAllCount distinct codes are replaced by the single code mapped from
            // TargetAll, so 36 mapped codes come back as a one-element array.
            if (converted.Count == TargetAllCount)
            {
                return new[] { GeoTargetEngine.Instance.DictApiValue2Code[TargetAll] };
            }
            else
            {
                return converted.ToArray();
            }
        }
        /// <summary>
        /// Does the same lookup for integer values turned into strings, without the special tokens,
        /// and collapses a full list to the code mapped from TargetAllV2.
        /// </summary>
        public static string[] ConvertServerApiValue2CodeV2(int[] target)
        {
            if (null == target || 1 > target.Length)
            {
                return null;
            }
            var converted = new List<string>(target.Length);
            for (int i = 0; i < target.Length; i++)
            {
                string mapped;
                if (GeoTargetEngine.Instance.DictApiValue2Code.TryGetValue(target[i].ToString(), out mapped) && false == converted.Contains(mapped))
                {
                    converted.Add(mapped);
                }
            }
            if(converted.Count == TargetAllCount)
            {
                return new[] { GeoTargetEngine.Instance.DictApiValue2Code[TargetAllV2] };
            }
            return converted.ToArray();
        }

        public static int[] ConvertCode2ApiValueV2(string[] target)
        {
            // Unlike ConvertCode2ApiValue, null or empty input gives null, and mapped values that
            // do not parse as int are skipped.
            if (null == target || 0 >= target.Length)
            {
                return null;
            }

            var converted = new List<int>(target.Length);
            for (int i = 0; i < target.Length; i++)
            {
                string mapped;
                int apiValue;
                if (GeoTargetEngine.Instance.DictCode2ApiValue.TryGetValue(target[i], out mapped) &&
                int.TryParse(mapped, out apiValue) &&
                    false == converted.Contains(apiValue))
                {
                    converted.Add(apiValue);
                }
            }
            return converted.ToArray();
        }

        /// <summary>
        /// 字符串的第一个'?'的位置根据轻舟编码的转义
        /// </summary>
        public static int GetPhenixEncodingIndexOf(string value, string findMark)
        {
            // An index of -1 (not found) or 0 is the same in bytes and is returned directly;
            // otherwise the byte count of the prefix is the byte index, so one Chinese character
            // before '?' gives 2.
            var index = value.IndexOf(findMark);
            if (0 >= index)
            {
                return index;
            }
            return PhoenixEncoding.GetByteCount(value.Substring(0, index));
        }

        /// <summary>
        /// 字符串的最后一个'?'的位置根据轻舟编码的转义
        /// </summary>
        public static int GetPhenixEncodingLastIndexOf(string value, string findMark)
        {
            // Applies the same rule to the last occurrence.
            var index = value.LastIndexOf(findMark);
            if (0 >= index)
            {
                return index;
            }
            return PhoenixEncoding.GetByteCount(value.Substring(0, index));
        }

        public static int GetPhoenixEncodingCount(string value)
        {
            return PhoenixEncoding.GetByteCount(value);
        }
        
        /// <summary>
        /// 通过轻舟编码获取子串
        /// </summary>
        public static string SubStringByPhoenixEncoding(string value, int count)
        {
            return SubStringByPhoenixEncoding(value, 0, count);
        }

        private static string SubStringByPhoenixEncoding(string value, int start, int count)
        {
            // A count of 0 gives an empty string, and a count equal to the full byte length
            // returns the input unchanged; a larger count makes GetString throw.
            if (0 == count)
            {
                return string.Empty;
            }

            var countOfValue = PhoenixEncoding.GetByteCount(value);
            if (countOfValue == count)
            {
                return value;
            }

            var newValue = PhoenixEncoding.GetBytes(value);
            var cut = PhoenixEncoding.GetString(newValue, start, count);

            // 处理断开的情况 处理转义问题
            if (cut.EndsWith(QuestionMark) && QuestionMarkCode != newValue[count + start])
            {
                cut = PhoenixEncoding.GetString(newValue, start, count - 1);
            }
            return cut;
        }

        
        public static PhoenixOrderItem CreateKeyword(AOIdeaItemBase item)
        {
            // The item must hold a string under showword; when present, recmbid must unbox to
            // double and recmwmatch to KeywordTypeMatchType, or the casts throw.
            var keyword = new PhoenixOrderItem(0);
            keyword.Parent = null;
            keyword.Pause = false;
            keyword.Name = (string)item.Properties["showword"];
            keyword.LinkUrl = null;

            if (item.Properties.ContainsKey("recmbid"))
            {
                keyword.Price = (double)item.Properties["recmbid"];
            }

            if (item.Properties.ContainsKey("recmwmatch"))
            {
                keyword.MatchType = (KeywordTypeMatchType)item.Properties["recmwmatch"];
            }

            // New keywords start with no parent or link URL, unpaused, and in the locally added
            // status.
            keyword.Status = MaterialStatus.MaterialStatusEngine.GetKeywordStatusCode(SR.Keyword_Status_Local_Added);

            return keyword;
        }

        public static PhoenixCampaign CreateCampaign(string name)
        {
            var campaign = new PhoenixCampaign();
            campaign.Name = name;
            // The campaign starts without a budget, unpaused, with ShowProb 1 and the locally
            // added status.
            campaign.Budget = null;
            campaign.Pause = false;
            campaign.ShowProb = 1;
            campaign.Status = MaterialStatus.MaterialStatusEngine.GetCampaignStatusCode(SR.Campaign_Status_Local_Added);

            return campaign;
        }

        public static PhoenixAdGroup CreateAdGroup(string groupName)
        {
            var group = new PhoenixAdGroup();
            group.Name = groupName;
            group.Pause = false;
            // A new ad group starts unpaused with MaxPrice 0 and the locally added status.
            group.MaxPrice = 0;
            group.Status = MaterialStatus.MaterialStatusEngine.GetAdGroupStatusCode(SR.AdGroup_Status_Local_Added);

            return group;
        }

       
    }
}
