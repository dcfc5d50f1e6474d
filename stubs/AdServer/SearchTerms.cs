// Stand-in for the Phoenix report service's search-term report (ReportService
// getProfessionalReportId with reportType 6, as SearchTermReportForm asks): the searches that
// brought up each keyword of the account, or of the campaigns named (statRange 3, statIds), over
// the date range, as one summary row per keyword and search term. The searches come from the
// store: the keyword itself, and the user's other keywords and creative titles that the keyword
// matches by its match type (1 exact: none, 2 phrase: holding its words in a row, 3 broad: holding
// any of its words). The keyword's daily clicks and impressions, times the days of the range, are
// shared out among its searches. Columns are those STDataManager.Parse reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace AdServer
{
    public static class SearchTerms
    {
        /// <summary>ReportRequestType.reportType of the search-term report.</summary>
        public const int ReportType = 6;
        const int Exact = 1, Phrase = 2;

        public static bool Asked(JObject request)
        {
            return Store.ToLong(request["reportType"]) == ReportType;
        }

        public static string Report(Store store, JObject user, JObject request)
        {
            JObject account = (JObject)store.Platform(user, Store.Phoenix)["account"];
            DateTime start = Date(request["startDate"]) ?? DateTime.Today, end = Date(request["endDate"]) ?? start;
            int days = Math.Max(1, (int)(end.Date - start.Date).TotalDays + 1);
            HashSet<long> campaigns = Store.ToLong(request["statRange"]) == 3
                ? new HashSet<long>(Store.Many(request["statIds"]).Select(t => Store.ToLong(t) ?? 0)) : null;
            List<string> texts = store.Items(user, Store.PKeyword).Children<JObject>().Select(k => (string)k["keyword"])
                .Concat(store.Items(user, Store.PCreative).Children<JObject>().Select(cr => (string)cr["title"]))
                .Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => string.Join(" ", Words.Tokens(t))).Distinct().ToList();

            List<string> rows = new List<string> { "date\taccountId\taccount\tcampaignId\tcampaign\tadgroupId\tadgroup\tkeywordId\tkeyword\tsearchTerm\tclick\timpression" };
            foreach (JObject keyword in store.Items(user, Store.PKeyword).Children<JObject>())
            {
                JObject group = store.Find(user, Store.PAdgroup, Store.ToLong(keyword["adgroupId"]) ?? 0);
                JObject campaign = group == null ? null : store.Find(user, Store.PCampaign, Store.ToLong(group["campaignId"]) ?? 0);
                if (campaign == null || (campaigns != null && !campaigns.Contains((long)campaign["campaignId"]))) continue;
                string[] words = Words.Tokens((string)keyword["keyword"]);
                string own = string.Join(" ", words);
                int match = (int)(Store.ToLong(keyword["matchType"]) ?? Phrase);
                List<string> terms = new List<string> { own };
                terms.AddRange(texts.Where(t => t != own && Matches(Words.Tokens(t), words, match)));
                long clicks = (long)((Store.ToDouble(keyword[Files.Daily]?["click"]) ?? 0) * days);
                long impressions = (long)((Store.ToDouble(keyword[Files.Daily]?["impression"]) ?? 0) * days);
                for (int i = 0; i < terms.Count; i++)
                    rows.Add(string.Join("\t", new object[] { start.ToString("yyyyMMdd"), account["userid"], user["username"], campaign["campaignId"], campaign["campaignName"],
                        group["adgroupId"], group["adgroupName"], keyword["keywordId"], keyword["keyword"], terms[i],
                        Share(clicks, terms.Count, i), Share(impressions, terms.Count, i) }.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
            return string.Concat(rows.Select(r => r + "\r\n"));
        }

        static bool Matches(string[] text, string[] words, int match)
        {
            if (match == Exact || words.Length == 0) return false;
            if (match != Phrase) return words.Any(text.Contains);
            for (int i = 0; i + words.Length <= text.Length; i++)
                if (!words.Where((w, j) => text[i + j] != w).Any()) return true;
            return false;
        }

        /// <summary>The i-th of n even shares of a total, the first taking what is left over.</summary>
        static long Share(long total, int n, int i)
        {
            return total / n + (i == 0 ? total % n : 0);
        }

        static DateTime? Date(JToken t)
        {
            DateTime d;
            return t != null && DateTime.TryParse(t.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }
    }
}
