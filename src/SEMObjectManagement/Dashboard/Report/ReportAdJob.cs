/*
 * Turns a downloaded creative report into performance records. ProcessFile parses the file at
 * fullNameFile into PerfPhoenixAd rows, then stores them through the shared manager with the
 * request's date range, account and the download time, updating or creating according to the flag
 * given at construction, and only then calls the base ProcessFile. The parser finds each column by
 * its header name, so column order may vary, and a column missing from the header leaves that
 * field unset on every row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    /// <summary>
    /// Job that reads a downloaded creative report and stores its performance rows, either as new
    /// records or as updates to existing ones, as the keyword and account report jobs do.
    /// </summary>
    public class ReportAdJob : DownloadJobBase
    {
        /// <summary>
        /// True sends the rows to UpdatePerformance; false sends them to CreatePerformance.
        /// </summary>
        private bool isUpdate;

        public ReportAdJob(ActionContainer action, bool update)
            : base(action)
        {
            Name = "AdReport";
            isUpdate = update;
        }

        public override void ProcessFile()
        {
            List<PerfPhoenixAd> adPerfs = ProcessAdPerf();

            // With no rows, nothing is stored and IsCompleted stays false.
            if (adPerfs == null || adPerfs.Count == 0)
            {
                return;
            }

            if (isUpdate)
            {
                // The rows are cast to PerfPhoenixBase because the manager's calls take lists of
                // that base type.
                SEMObjectManagementManager.Manager.UpdatePerformance(adPerfs.Cast<PerfPhoenixBase>().ToList(), Condition.RequestPara.StartDate, Condition.RequestPara.EndDate, downloadTime, Condition.RequestPara.Account);
            }
            else
            {
                SEMObjectManagementManager.Manager.CreatePerformance(adPerfs.Cast<PerfPhoenixBase>().ToList(), Condition.RequestPara.StartDate, Condition.RequestPara.EndDate, downloadTime, Condition.RequestPara.Account);
            }
            // The base step runs only after the rows are stored, and not at all when there are
            // none.
            base.ProcessFile();
        }

        /// <summary>
        /// Reads the tab-separated GB2312 report: the header line maps the column names to indexes
        /// (a column whose header is absent is not read), every later line up to the first empty
        /// one is one creative's row.
        /// </summary>
        public List<PerfPhoenixAd> ProcessAdPerf()
        {
            List<PerfPhoenixAd> perfs = new List<PerfPhoenixAd>();
            // A missing file gives an empty list, which ProcessFile handles the same way as an
            // empty report.
            if (!File.Exists(fullNameFile))
            {
                return perfs;
            }

            Dictionary<string, int> columns = null;
            string line;
            string lastDate = string.Empty;
            // This initial value is never stored, because perf.Date is set only after a date has
            // been parsed.
            DateTime date = DateTime.Now;
            using (var sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
            {
                while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                {
                    // Empty fields are kept so that each item stays at the index its header gave
                    // it.
                    string[] items = DownloadTaskUtil.ParseCSVNoRemoveEmpty(line, "\t");
                    if (columns == null)
                    {
                        columns = new Dictionary<string, int>();
                        for (int i = 0; i < items.Length; i++)
                        {
                            // If a header name repeats, its last occurrence sets the index.
                            columns[items[i]] = i;
                        }
                        continue;
                    }

                    var perf = new PerfPhoenixAd();
                    string value;
                    if (TryGet(items, columns, "日期", out value))
                    {
                        // The parsed date is cached because rows are likely to repeat it.
                        if (lastDate != value)
                        {
                            lastDate = value;
                            date = DateTime.Parse(value);
                        }
                        perf.Date = date;
                    }
                    if (TryGet(items, columns, "推广方式", out value))
                    {
                        // Any distribution value that does not start with the search prefix counts
                        // as Union.
                        perf.Distribution = value.StartsWith("搜索") ? (int)DistributionTypes.Search : (int)DistributionTypes.Union;
                    }
                    // Id columns use long.Parse, so a non-numeric id throws and ends the whole
                    // parse, whereas the metric columns go through PerformanceParse and become
                    // null instead.
                    if (TryGet(items, columns, "账户ID", out value)) perf.AccountID = long.Parse(value);
                    if (TryGet(items, columns, "账户", out value)) perf.Account = value;
                    if (TryGet(items, columns, "推广计划ID", out value)) perf.CampaignID = long.Parse(value);
                    if (TryGet(items, columns, "推广计划", out value)) perf.Campaign = value;
                    if (TryGet(items, columns, "推广单元ID", out value)) perf.AdGroupID = long.Parse(value);
                    if (TryGet(items, columns, "推广单元", out value)) perf.AdGroup = value;
                    if (TryGet(items, columns, "创意ID", out value)) perf.AdID = long.Parse(value);
                    if (TryGet(items, columns, "创意标题", out value)) perf.Title = value;
                    if (TryGet(items, columns, "创意描述1", out value)) perf.Description1 = value;
                    if (TryGet(items, columns, "创意描述2", out value)) perf.Description2 = value;
                    if (TryGet(items, columns, "创意显示URL", out value)) perf.ShowUrl = value;
                    // Counts are parsed as double and cast to long?, so a fraction is truncated;
                    // for example, 12.7 becomes 12.
                    if (TryGet(items, columns, "展现量", out value)) perf.Impressions = (long?)PerformanceParse(value);
                    if (TryGet(items, columns, "点击量", out value)) perf.Clicks = (long?)PerformanceParse(value);
                    if (TryGet(items, columns, "消费", out value)) perf.Cost = PerformanceParse(value);
                    if (TryGet(items, columns, "平均点击价格", out value)) perf.AvgCPC = PerformanceParse(value);
                    if (TryGet(items, columns, "千次展现消费", out value)) perf.AvgCPM = PerformanceParse(value);
                    if (TryGet(items, columns, "平均排名", out value)) perf.AvgPosition = PerformanceParse(value);
                    if (TryGet(items, columns, "转化", out value)) perf.Conversion = (long?)PerformanceParse(value);
                    if (TryGet(items, columns, "点击率", out value))
                    {
                        // A CTR without a percent sign becomes null; e.g. "2.5%" gives 0.025.
                        perf.CTR = value.Contains('%') ? double.Parse(value.TrimEnd('%')) / 100 : (double?)null;
                    }
                    perfs.Add(perf);
                }
            }
            return perfs;
        }

        private static bool TryGet(string[] items, Dictionary<string, int> columns, string name, out string value)
        {
            int index;
            // The index check covers short rows: if a header maps to index 5 and the row has only
            // 4 fields, the column counts as absent for that row.
            if (columns.TryGetValue(name, out index) && index < items.Length)
            {
                value = items[index];
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Empty, "-" or unparseable values become null rather than zero.
        /// </summary>
        private static double? PerformanceParse(string value)
        {
            double temp;
            // double.TryParse uses the current culture's number format.
            if (!string.IsNullOrEmpty(value) && value != "-" && double.TryParse(value, out temp))
            {
                return temp;
            }
            return null;
        }
    }
}
