/*
 * Turns downloaded Beidou performance report files into typed performance rows and hands them to
 * the manager for storage. ProcessBeidouPerfResult builds a map from each day in the report
 * condition's date range to the group's request time. For each report result it then calls
 * ProcessBeidouPerfReport and passes the rows, the material ids and that map to
 * SEMObjectManagementManager.Manager.BeidouCreatePerformance. ProcessBeidouPerfReport reads the
 * tab-separated file, drops the header line, splits each line with DownloadTaskUtil.ParseBeidouCSV
 * and dispatches on the report's performance type to one of seven per-level parsers. Each parser
 * maps fixed column positions onto a row object, skips short rows and rows whose Srchs column is
 * the exact text "0", and reads a block of extended metrics only at one exact column count.
 */
using System;
using System.IO;
using GarveRel.DataAccess;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Performance;
using GarveRel.Beidou;
using System.Text;

namespace GarveRel.SEMObjectManagement.Beidou
{

    /// <summary>
    /// Holds no state; every member is static, so the methods can be called from any thread without
    /// setup as long as the files and manager they touch allow it.
    /// </summary>
    public class BeidouPerformanceFileUtil
    {

        /// <summary>
        /// Entry point for a finished report group. It builds one date-to-request-time map and
        /// passes that same instance to the manager for every report result, in the order the
        /// results are listed. A null materialIds is passed on as null rather than as an empty
        /// list.
        /// </summary>
        public static void ProcessBeidouPerfResult(ReportResultGroup reportGroup, SEMAccountBase account, long[] materialIds)
        {
            // Keyed by each calendar day of the condition; every value is the same group request
            // time, so the manager can stamp rows by their date.
            Dictionary<DateTime, DateTime> requestDatetimes = new Dictionary<DateTime, DateTime>();
            // Walks StartDate to EndDate inclusive, one day at a time, keeping any time-of-day
            // part of StartDate. A three-day range yields three keys. If StartDate is after
            // EndDate the map stays empty. Add cannot meet a duplicate key because each step moves
            // the date forward by one day.
            for (DateTime date = reportGroup.Condition.StartDate; date <= reportGroup.Condition.EndDate; date = date.AddDays(1))
            {
                requestDatetimes.Add(date, reportGroup.RequestDateTime);
            }

            foreach (ReportResult result in reportGroup.Results)
            {
                // The parsed list for this result is materialised before the call, and
                // result.PerformanceType tells the manager which kind of rows it receives; an
                // unreadable or unhandled report arrives as an empty list.
                SEMObjectManagementManager.Manager.BeidouCreatePerformance(account, ProcessBeidouPerfReport(result), materialIds == null ? null : materialIds.ToList(), requestDatetimes, result.PerformanceType);
            }
        }

        /// <summary>
        /// Returns an empty list when the report is null, its file does not exist, or its
        /// performance type has no parser; otherwise it returns the rows built by the matching
        /// Process method.
        /// </summary>
        public static List<PerfBeidouBase> ProcessBeidouPerfReport(ReportResult report)
        {
            List<PerfBeidouBase> results = new List<PerfBeidouBase>();
            if (report != null && File.Exists(report.FullNameReportFile))
            {
                // The first non-empty line of the file is the column header and must not reach the
                // parsers, whose date parsing would throw on it.
                bool skipHead = true;
                string line = string.Empty;
                List<string[]> csvLines = new List<string[]>();
                // The file is decoded as UTF-8, which the Chinese account, campaign and keyword
                // names in the text columns depend on.
                using (StreamReader reader = new StreamReader(report.FullNameReportFile, Encoding.GetEncoding("UTF-8")))
                {
                    // Reading stops at end of file and also at the first empty line, so any rows
                    // after a blank line are never parsed.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                        if (skipHead)
                        {
                            skipHead = false;
                            continue;
                        }
                        // Each remaining line is split on tabs; a null array from the splitter is
                        // passed through and is logged and skipped later by the parser.
                        string[] array = DownloadTaskUtil.ParseBeidouCSV(line, "\t");
                        csvLines.Add(array);
                    }
                }

                switch (report.PerformanceType)
                {
                    // Account-level reports have no parser here, so they leave results as the
                    // empty list created above.
                    case SEMObjectPerformanceType.PerfBeidouAccount:
                        break;
                    case SEMObjectPerformanceType.PerfBeidouAd:
                        results = ProcessBeidouAd(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouAdGroup:
                        results = ProcessBeidouAdGroup(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouCampaign:
                        results = ProcessBeidouCampaign(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouDisplayInterest:
                        results = ProcessBeidouDisplayInterest(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouDisplaySite:
                        results = ProcessBeidouDisplaySite(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouKeyword:
                        results = ProcessBeidouKeyword(csvLines).ToList();
                        break;
                    case SEMObjectPerformanceType.PerfBeidouTrade:
                        results = ProcessBeidouTrade(csvLines).ToList();
                        break;
                    default:
                        break;
                }
            }
            return results;
        }

        /// <summary>
        /// Campaign layout: date, account id, account name, campaign id, campaign name, then six
        /// base metrics in columns 5 to 10 and, in 21-column rows only, ten extended metrics in
        /// columns 11 to 20.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouCampaign(List<string[]> results)
        {
            List<PerfBeidouCampaign> rows = new List<PerfBeidouCampaign>(results.Count);
            foreach (var line in results)
            {
                // Eleven columns are the fewest that still reach the last base metric at index 10;
                // shorter rows are logged with their column count and dropped.
                if (line == null || line.Count() < 11)
                {
                    if (line == null)
                    {
                        LogUtil.Error("推广计划报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("推广计划报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // The comparison is on the raw text, so only the exact string "0" in the Srchs
                // column drops a row; "00" or " 0" would be kept and parsed.
                if (line[5].Equals("0"))
                {
                    continue;
                }
                PerfBeidouCampaign row = new PerfBeidouCampaign();
                // ParseExact throws on any date that is not eight yyyyMMdd digits, which ends the
                // whole report rather than skipping the row.
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                // An id that does not convert comes back null and is stored as -1, so -1 marks an
                // unparseable account id; the same rule applies to every id below.
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];

                // The shift is the index of the first base metric; each base field reads shift+0
                // to shift+5, so here Srchs is column 5 and ACP is column 10.
                int shift = 5;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Only a row of exactly 21 columns gets the extended block; a row of 12 to 20
                // columns, or more than 21, keeps only the base metrics and leaves the extended
                // fields unset.
                if (line.Length == 21)
                {
                    shift = 11;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    // The parsed double is cast to int?, which truncates toward zero, so a value
                    // of 3.7 is stored as 3.
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            // Cast only changes the element type; the caller's ToList copies the rows into a new
            // list.
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Ad layout: date, account, campaign and ad group ids with names in columns 0 to 6, ad id
        /// in column 7, columns 8 and 9 not read, six base metrics in columns 10 to 15, and ten
        /// extended metrics in columns 16 to 25 when the row has exactly 26 columns.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouAd(List<string[]> results)
        {
            List<PerfBeidouAd> rows = new List<PerfBeidouAd>(results.Count);
            foreach (var line in results)
            {
                // Sixteen columns are needed to reach ACP at index 15; shorter rows are logged and
                // skipped.
                if (line == null || line.Count() < 16)
                {
                    if (line == null)
                    {
                        LogUtil.Error("创意报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("创意报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // Column 10 is where Srchs is read from, so a row whose search count text is
                // exactly "0" is dropped.
                if (line[10].Equals("0"))
                {
                    continue;
                }
                PerfBeidouAd row = new PerfBeidouAd();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];
                row.AdID = DownloadTaskUtil.ConvertString2Long(line[7]) ?? -1;

                // Starting at 10, the base metrics occupy columns 10 to 15, so Srchs is column 10
                // and ACP is column 15.
                int shift = 10;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Exactly 26 columns means the ten extended metrics follow in columns 16 to 25;
                // other lengths keep only the base metrics.
                if (line.Length == 26)
                {
                    shift = 16;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Ad group layout: date, account, campaign and ad group ids with names in columns 0 to 6,
        /// six base metrics in columns 7 to 12, and ten extended metrics in columns 13 to 22 when
        /// the row has exactly 23 columns.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouAdGroup(List<string[]> results)
        {
            List<PerfBeidouAdgroup> rows = new List<PerfBeidouAdgroup>(results.Count);
            foreach (var line in results)
            {
                // Thirteen columns are the fewest that reach ACP at index 12.
                if (line == null || line.Count() < 13)
                {
                    if (line == null)
                    {
                        LogUtil.Error("推广组报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("推广组报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // Column 7 is the first base metric, Srchs, so rows with the exact text "0" there
                // are dropped.
                if (line[7].Equals("0"))
                {
                    continue;
                }
                PerfBeidouAdgroup row = new PerfBeidouAdgroup();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];

                int shift = 7;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // With 23 columns the extended block starts right after ACP at index 13; for
                // example HopeRate is read from 13+6 = 19.
                if (line.Length == 23)
                {
                    shift = 13;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Keyword layout: date, account, campaign and ad group ids with names in columns 0 to 6,
        /// column 7 not read, keyword text in column 8, six base metrics in columns 9 to 14, and
        /// ten extended metrics in columns 15 to 24 in 25-column rows.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouKeyword(List<string[]> results)
        {
            List<PerfBeidouKeyword> rows = new List<PerfBeidouKeyword>(results.Count);
            foreach (var line in results)
            {
                // Fifteen columns are needed to reach ACP at index 14.
                if (line == null || line.Count() < 15)
                {
                    if (line == null)
                    {
                        LogUtil.Error("关键词报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("关键词报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // Column 9 holds Srchs; a keyword row whose text there is exactly "0" is not
                // stored.
                if (line[9].Equals("0"))
                {
                    continue;
                }
                PerfBeidouKeyword row = new PerfBeidouKeyword();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];
                row.Keyword = line[8];

                int shift = 9;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Exactly 25 columns put the extended block at 15 to 24; AvgResTime, for example,
                // comes from 15+7 = 22.
                if (line.Length == 25)
                {
                    shift = 15;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Site layout: date, account, campaign and ad group ids with names in columns 0 to 6, site
        /// in column 7, six base metrics in columns 8 to 13, and in 19-column rows five extended
        /// metrics in columns 14 to 18.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouDisplaySite(List<string[]> results)
        {
            List<PerfBeidouDisplaySite> rows = new List<PerfBeidouDisplaySite>(results.Count);
            foreach (var line in results)
            {
                // Fourteen columns are the fewest that reach ACP at index 13.
                if (line == null || line.Count() < 14)
                {
                    if (line == null)
                    {
                        LogUtil.Error("有展现网站报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("有展现网站文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // Column 8 is Srchs; rows whose text there is exactly "0" are skipped.
                if (line[8].Equals("0"))
                {
                    continue;
                }
                PerfBeidouDisplaySite row = new PerfBeidouDisplaySite();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];
                row.Site = line[7];

                int shift = 8;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Site reports carry a shorter extended block: Srchuv, Clickuv, Srsur, Cusur and
                // Cocur are never set here, and ArrivalRate starts directly at column 14.
                if (line.Length == 19)
                {
                    shift = 14;
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 0]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 1]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 2]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 3]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 4]);
                }
                rows.Add(row);
            }
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Interest layout: date, account, campaign and ad group ids with names in columns 0 to 6,
        /// columns 7 to 9 and 11 not read, interest in column 10, six base metrics in columns 12 to
        /// 17, and ten extended metrics in columns 18 to 27 in 28-column rows.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouDisplayInterest(List<string[]> results)
        {
            List<PerfBeidouDisplayInterest> rows = new List<PerfBeidouDisplayInterest>(results.Count);
            foreach (var line in results)
            {
                if (line == null || line.Count() < 17)
                {
                    if (line == null)
                    {
                        LogUtil.Error("有展现兴趣报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("有展现兴趣报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // The zero test here looks at column 12, the column Srchs is read from.
                if (line[12].Equals("0"))
                {
                    continue;
                }
                PerfBeidouDisplayInterest row = new PerfBeidouDisplayInterest();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];
                // Column 10 is the interest text; the columns around it are passed over.
                row.Interest = line[10];

                // Base metrics start at 12, so ACP is read from column 17.
                int shift = 12;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Exactly 28 columns put the extended block at 18 to 27, right after ACP;
                // InDirectTrans is the last column, 18+9 = 27.
                if (line.Length == 28)
                {
                    shift = 18;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            return rows.Cast<PerfBeidouBase>();
        }

        /// <summary>
        /// Trade layout: date, account, campaign and ad group ids with names in columns 0 to 6,
        /// trade in column 7, six base metrics in columns 8 to 13, and ten extended metrics in
        /// columns 14 to 23 in 24-column rows.
        /// </summary>
        public static IEnumerable<PerfBeidouBase> ProcessBeidouTrade(List<string[]> results)
        {
            List<PerfBeidouTrade> rows = new List<PerfBeidouTrade>(results.Count);
            foreach (var line in results)
            {
                // Rows under fifteen columns are logged with their count and dropped; fourteen
                // would already reach ACP at index 13.
                if (line == null || line.Count() < 15)
                {
                    if (line == null)
                    {
                        LogUtil.Error("行业报表格式不正确");
                    }
                    else
                    {
                        LogUtil.Error("行业报表文件列数不正确，只有 " + line.Count() + " 列");
                    }
                    continue;
                }
                // Column 8 is Srchs; a trade row with the exact text "0" there is dropped.
                if (line[8].Equals("0"))
                {
                    continue;
                }
                PerfBeidouTrade row = new PerfBeidouTrade();
                row.Date = DateTime.ParseExact(line[0], "yyyyMMdd", null);
                row.AccountID = DownloadTaskUtil.ConvertString2Long(line[1]) ?? -1;
                row.Account = line[2];
                row.CampaignID = DownloadTaskUtil.ConvertString2Long(line[3]) ?? -1;
                row.Campaign = line[4];
                row.AdGroupID = DownloadTaskUtil.ConvertString2Long(line[5]) ?? -1;
                row.AdGroup = line[6];
                // The trade text in column 7 sits between the ad group name and the first metric.
                row.Trade = line[7];

                int shift = 8;
                row.Srchs = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                row.Clicks = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                row.Cost = DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                row.CTR = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                row.CPM = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                row.ACP = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                // Exactly 24 columns put the extended block at 14 to 23; DirectTrans, for example,
                // comes from 14+8 = 22.
                if (line.Length == 24)
                {
                    shift = 14;
                    row.Srchuv = DownloadTaskUtil.ConvertString2Int(line[shift + 0]);
                    row.Clickuv = DownloadTaskUtil.ConvertString2Int(line[shift + 1]);
                    row.Srsur = (int?)DownloadTaskUtil.ConvertString2Double(line[shift + 2]);
                    row.Cusur = DownloadTaskUtil.ConvertString2Double(line[shift + 3]);
                    row.Cocur = DownloadTaskUtil.ConvertString2Double(line[shift + 4]);
                    row.ArrivalRate = DownloadTaskUtil.ConvertString2Double(line[shift + 5]);
                    row.HopeRate = DownloadTaskUtil.ConvertString2Double(line[shift + 6]);
                    row.AvgResTime = DownloadTaskUtil.ConvertString2Long(line[shift + 7]);
                    row.DirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 8]);
                    row.InDirectTrans = DownloadTaskUtil.ConvertString2Int(line[shift + 9]);
                }
                rows.Add(row);
            }
            // As with the other parsers, the rows keep file order, minus the rows that were
            // skipped.
            return rows.Cast<PerfBeidouBase>();
        }
    }
}
