/*
 * Translates Beidou material statuses between three forms: the API values the online service
 * sends, the enum codes the entities store, and the texts the editor shows. The tables are static
 * read-only dictionaries and an array, built once, so every method is a stateless lookup. A caller
 * usually converts an API value to a code first, then passes that code to the matching text
 * method. Null or unknown input gets a fallback string instead of a lookup: "status error" for
 * forward lookups, "-1" for the reverse campaign lookup and "--" for keyword display.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.MaterialStatus
{
    /// <summary>
    /// Status tables of the Beidou campaigns, ad groups, creatives and keywords. A code is the
    /// value of the Beidou status enum the entities store (BeidouCampaignStatus,
    /// BeidouAdGroupStatus, BeidouCreativeStatus); an API value is the status the online service
    /// sends; a text is what the editor shows.
    /// </summary>
    public class MaterialStatusEngine
    {
        /// <summary>
        /// Campaign API values 0 to 5 read as code 6 minus the value (CampaignServiceEncap):
        /// 0 valid, 1 paused, 2 deleted, 3, 4 and 5 the states the campaign enum names Offline,
        /// Pending and Completed.
        /// </summary>
        private static readonly Dictionary<string, string> dicCampaignApiValue2Code = new Dictionary<string, string>
        {
            { "0", ((int)BeidouCampaignStatus.Valid).ToString() },
            { "1", ((int)BeidouCampaignStatus.Pause).ToString() },
            { "2", ((int)BeidouCampaignStatus.Delete).ToString() },
            { "3", ((int)BeidouCampaignStatus.Offline).ToString() },
            { "4", ((int)BeidouCampaignStatus.Pending).ToString() },
            { "5", ((int)BeidouCampaignStatus.Completed).ToString() },
        };

        /// <summary>
        /// Two codes here, NotInRange and InvalidAdPlace, have no API value in
        /// dicCampaignApiValue2Code, so converting an API value can never produce them.
        /// </summary>
        private static readonly Dictionary<string, string> dicCampaignCode2Text = new Dictionary<string, string>
        {
            { ((int)BeidouCampaignStatus.Valid).ToString(), "有效" },
            { ((int)BeidouCampaignStatus.Pause).ToString(), "暂停" },
            { ((int)BeidouCampaignStatus.Delete).ToString(), "已删除" },
            { ((int)BeidouCampaignStatus.Offline).ToString(), "预算不足" },
            { ((int)BeidouCampaignStatus.Pending).ToString(), "未开始" },
            { ((int)BeidouCampaignStatus.Completed).ToString(), "已结束" },
            { ((int)BeidouCampaignStatus.NotInRange).ToString(), "不在推广时段" },
            { ((int)BeidouCampaignStatus.InvalidAdPlace).ToString(), "地域设置不当" },
        };

        /// <summary>
        /// This table is keyed by int, not by the code as a string, so GetAdGroupStatusText takes
        /// an int and needs no null check.
        /// </summary>
        private static readonly Dictionary<int, string> dicAdGroupCode2Text = new Dictionary<int, string>
        {
            { (int)BeidouAdGroupStatus.CampaignDeleted, "推广计划已删除" },
            { (int)BeidouAdGroupStatus.CampaignPaused, "推广计划暂停" },
            { (int)BeidouAdGroupStatus.CampaignCompleted, "推广计划已结束" },
            { (int)BeidouAdGroupStatus.CampaignPending, "推广计划未开始" },
            { (int)BeidouAdGroupStatus.CampaignOffline, "推广计划预算不足" },
            { (int)BeidouAdGroupStatus.Deleted, "已删除" },
            { (int)BeidouAdGroupStatus.Pause, "暂停" },
            { (int)BeidouAdGroupStatus.Valid, "有效" },
            { (int)BeidouAdGroupStatus.ParentNoTimeRange, "推广计划不在推广时段" },
            { (int)BeidouAdGroupStatus.ParentNoAdArea, "推广计划地域设置不当" },
            { (int)BeidouAdGroupStatus.UnitRefused, "审核拒绝" },
        };

        /// <summary>
        /// Creative API values: 0 valid and 1 paused (BeidouCreative.ToAPIObject sends Valid as 0
        /// and Pause as 1), 2 deleted, 3 refused, 4 under review (the download reads 2 as a
        /// deleted row and 3 as not approved).
        /// </summary>
        private static readonly Dictionary<string, string> dicAdApiValue2Code = new Dictionary<string, string>
        {
            { "0", ((int)BeidouCreativeStatus.Valid).ToString() },
            { "1", ((int)BeidouCreativeStatus.Pause).ToString() },
            { "2", ((int)BeidouCreativeStatus.Deleted).ToString() },
            { "3", ((int)BeidouCreativeStatus.Refused).ToString() },
            { "4", ((int)BeidouCreativeStatus.Checking).ToString() },
        };

        /// <summary>
        /// This table has more codes than dicAdApiValue2Code, such as the parent-group and campaign
        /// states, so text lookups must accept codes that never come from the API table.
        /// </summary>
        private static readonly Dictionary<string, string> dicAdCode2Text = new Dictionary<string, string>
        {
            { ((int)BeidouCreativeStatus.None).ToString(), "—" },
            { ((int)BeidouCreativeStatus.AdgroupDeleted).ToString(), "推广组已删除" },
            { ((int)BeidouCreativeStatus.AdgroupPaused).ToString(), "推广组暂停" },
            { ((int)BeidouCreativeStatus.CampaignDeleted).ToString(), "推广计划已删除" },
            { ((int)BeidouCreativeStatus.CampaignPaused).ToString(), "推广计划暂停" },
            { ((int)BeidouCreativeStatus.CampaignCompleted).ToString(), "推广计划已结束" },
            { ((int)BeidouCreativeStatus.CampaignPending).ToString(), "推广计划未开始" },
            { ((int)BeidouCreativeStatus.CampaignOffline).ToString(), "推广计划预算不足" },
            { ((int)BeidouCreativeStatus.Deleted).ToString(), "已删除" },
            { ((int)BeidouCreativeStatus.Pause).ToString(), "暂停" },
            { ((int)BeidouCreativeStatus.Refused).ToString(), "审核拒绝" },
            { ((int)BeidouCreativeStatus.Checking).ToString(), "审核中" },
            { ((int)BeidouCreativeStatus.Valid).ToString(), "有效" },
            { ((int)BeidouCreativeStatus.UNITRefused).ToString(), "推广组审核拒绝" },
            { ((int)BeidouCreativeStatus.PauseFromServer).ToString(), "暂停（服务器）" },
        };

        /// <summary>
        /// Keyword display qualification by the value the service sends; no value shows "--".
        /// </summary>
        private static readonly string[] qtWordDisplayStatusTexts = new string[] { "正常", "受限", "无法展现" };
        /// <summary>
        /// Returned for a null, negative or too-large value, so 3 or -1 both show this text.
        /// </summary>
        private const string QTWordNoDisplayStatusText = "--";

        /// <summary>
        /// Every forward lookup returns this for a null or unknown key, so callers that test for
        /// failure must compare against this exact string.
        /// </summary>
        private const string StatusError = "status error";

        /// <summary>
        /// All members are static, so the class is never instantiated.
        /// </summary>
        private MaterialStatusEngine()
        {
        }

        public static string GetCampaignStatusText(string campaignCode)
        {
            string text;
            // The null check comes first because Dictionary.TryGetValue throws on a null key.
            if (campaignCode != null && dicCampaignCode2Text.TryGetValue(campaignCode, out text))
                return text;
            return StatusError;
        }

        /// <summary>
        /// Returns "-1" for a null or unknown text, like the Phoenix engine.
        /// </summary>
        public static string GetCampaignStatusCode(string campaignStatus)
        {
            if (campaignStatus != null)
            {
                // The reverse lookup scans the eight entries in order. Each text appears only
                // once, so the first match is the only match; for example, passing the paused text
                // returns the Pause code as a string.
                foreach (KeyValuePair<string, string> pair in dicCampaignCode2Text)
                {
                    if (pair.Value == campaignStatus)
                        return pair.Key;
                }
            }
            // This fallback differs from StatusError, so callers of this method must test for "-1"
            // and not for "status error".
            return "-1";
        }

        public static string ConvertCampaignStatusApiValue2Code(string campaignApiValue)
        {
            string code;
            // For example, "1" returns the Pause code as a string, while "6", "" or null return
            // "status error".
            if (campaignApiValue != null && dicCampaignApiValue2Code.TryGetValue(campaignApiValue, out code))
                return code;
            return StatusError;
        }

        public static string GetAdGroupStatusText(int adGroupCode)
        {
            string text;
            // An int key cannot be null, so only an unknown code takes the fallback.
            if (dicAdGroupCode2Text.TryGetValue(adGroupCode, out text))
                return text;
            return StatusError;
        }

        public static string GetAdStatusText(string adCode)
        {
            string text;
            // The code is the creative enum value as a string, usually the output of
            // ConvertAdStatusApiValue2Code.
            if (adCode != null && dicAdCode2Text.TryGetValue(adCode, out text))
                return text;
            return StatusError;
        }

        public static string ConvertAdStatusApiValue2Code(string adApiValue)
        {
            string code;
            // For example, "3" gives the Refused code, which GetAdStatusText then turns into the
            // refused text; "5" gives "status error".
            if (adApiValue != null && dicAdApiValue2Code.TryGetValue(adApiValue, out code))
                return code;
            return StatusError;
        }

        public static string GetQTWordDisplayStatusText(int? displayStatus)
        {
            // The value is checked against both ends of the array before it is used as an index,
            // so 0 to 2 pick a text and anything else, including null, shows "--".
            if (displayStatus.HasValue && displayStatus.Value >= 0 && displayStatus.Value < qtWordDisplayStatusTexts.Length)
                return qtWordDisplayStatusTexts[displayStatus.Value];
            return QTWordNoDisplayStatusText;
        }
    }
}
