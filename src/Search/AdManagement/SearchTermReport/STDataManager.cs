/*
 * Fetches search-term report rows from the report service and keeps them in a process-wide cache,
 * keyed by the request's hash string and the requested object IDs. GetSearchTermResult checks the
 * cache, narrows the request to campaigns when needed, asks the service for a report ID, polls
 * until the report is ready, downloads the file and hands its text to Parse. Parse turns each
 * tab-separated row into an STResult. Callers always receive a new list, so changing it leaves the
 * cached list untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.SearchTermReport;

using com.phoenix.v2;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// Fetches the search-term report through the Phoenix report service and keeps the rows of each
    /// request (by its hash and the requested objects), so the same request is fetched once.
    /// </summary>
    public class STDataManager
    {
        /// <summary>
        /// Report state that ends the polling loop in GetSearchTermResult.
        /// </summary>
        private const int ReportGenerated = 3;
        private const int WaitMilliSecond = 3000;

        private static readonly STDataManager instance = new STDataManager();

        /// <summary>
        /// Guarded by lock(cache) because Instance is shared; the lock covers only lookup and
        /// store, so concurrent calls for one key may each fetch, and the later store replaces the
        /// earlier list.
        /// </summary>
        private readonly Dictionary<string, List<STResult>> cache = new Dictionary<string, List<STResult>>();

        public static STDataManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The rows of the search-term report for the request, limited to the requested account or
        /// campaigns. A null request (no day with data in the range) gives no rows.
        /// </summary>
        public List<STResult> GetSearchTermResult(ReportRequestType request, List<SEMObjectBase> requestObjects, string hash)
        {
            if (request == null || requestObjects == null || requestObjects.Count == 0)
            {
                return new List<STResult>();
            }
            // Key example: hash H with objects 10 and 11 gives "H|10,11"; the same objects in
            // another order make a different key.
            string key = hash + "|" + string.Join(",", requestObjects.Select(x => x.ID));
            lock (cache)
            {
                if (cache.ContainsKey(key))
                {
                    return new List<STResult>(cache[key]);
                }
            }

            SEMObjectBase first = requestObjects[0];
            // The first object must be the account itself or a direct child of it; the account's
            // parent user is handed to the service.
            PhoenixAccount account = (first as PhoenixAccount) ?? (first.Parent as PhoenixAccount);
            if (account == null)
            {
                throw new ArgumentException("requestObjects");
            }
            if (!(first is PhoenixAccount))
            {
                // statRange 3: the figures of the listed campaigns.
                request.statIds = requestObjects.Select(x => x.ID).ToArray();
                request.statRange = 3;
                request.statRangeSpecified = true;
            }

            ReportServiceEncap service = new ReportServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, account.Parent as PhoenixUser, account);
            string reportId = service.getProfessionalReportId(request);
            // CheckException after each service call surfaces a failure before its result is used.
            service.CheckException();
            // Polls every WaitMilliSecond, blocking the calling thread, until the state equals
            // ReportGenerated.
            while (service.getReportState(reportId) != ReportGenerated)
            {
                service.CheckException();
                Thread.Sleep(WaitMilliSecond);
            }
            string url = service.getReportFileUrl(reportId);
            service.CheckException();

            string reportText;
            using (WebClient client = new WebClient())
            {
                // The file is decoded as UTF-8 whatever the server declares.
                reportText = Encoding.UTF8.GetString(client.DownloadData(url));
            }
            List<STResult> results = Parse(reportText);
            lock (cache)
            {
                cache[key] = results;
            }
            return new List<STResult>(results);
        }

        /// <summary>
        /// Reads the tab-separated report: a header line naming the columns, then one row per search term.
        /// </summary>
        public static List<STResult> Parse(string text)
        {
            List<STResult> results = new List<STResult>();
            // Both CRLF and LF endings are accepted and blank lines are dropped, so the first
            // non-blank line is taken as the header.
            string[] lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                return results;
            }
            Dictionary<string, int> columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            string[] head = lines[0].Split('\t');
            for (int i = 0; i < head.Length; i++)
            {
                // Header names match case-insensitively; when a name repeats, its last column
                // wins.
                columns[head[i].Trim()] = i;
            }
            foreach (string line in lines.Skip(1))
            {
                string[] cells = line.Split('\t');
                // A missing column or a short row gives an empty cell, which becomes 0 for IDs and
                // counts.
                Func<string, string> cell = name => columns.ContainsKey(name) && columns[name] < cells.Length ? cells[columns[name]] : "";
                Func<string, long> id = name => { long v; return long.TryParse(cell(name), out v) ? v : 0; };
                // Counts parse with the invariant culture and any number style, then truncate:
                // "1,234" gives 1234 and "3.7" gives 3.
                Func<string, int> count = name => { double v; return double.TryParse(cell(name), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v) ? (int)v : 0; };
                results.Add(new STResult
                {
                    TermDate = cell("date"),
                    AccountID = id("accountId"),
                    AccountName = cell("account"),
                    CampaignID = id("campaignId"),
                    CampaignName = cell("campaign"),
                    AdgroupID = id("adgroupId"),
                    AdgroupName = cell("adgroup"),
                    KeywordID = id("keywordId"),
                    KeywordName = cell("keyword"),
                    CreativeID = id("creativeId"),
                    CreativeTitle = cell("title"),
                    CreativeDes1 = cell("description1"),
                    CreativeDes2 = cell("description2"),
                    SearchTerm = cell("searchTerm"),
                    TermClick = count("click"),
                    TermImpression = count("impression")
                });
            }
            return results;
        }
    }
}
