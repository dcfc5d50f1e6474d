/*
 * Turns a downloaded tab-separated account report into PerfPhoenixAccount records and hands them
 * to the performance manager. ProcessFile relies on the base download having run first, because
 * the file it reads is the one whose name ActualDownload stored in fullNameFile. The first line of
 * the file is the header, which maps column names to indexes. Each later line becomes one record.
 * The list is then stored by an update or a create call, and only after that does the base method
 * mark the job completed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    class ReportAccountJob : DownloadJobBase
    {
        /// <summary>
        /// Chooses between UpdatePerformance and CreatePerformance in ProcessFile; it is fixed at
        /// construction.
        /// </summary>
        private bool isUpdate;

        public ReportAccountJob(ActionContainer action, bool update)
            : base(action)
        {
            // Name goes into the file name the base builds as DownloadTypeName + "_" + Name on a
            // fresh download, so it must be set before Start runs.
            Name = "AccountReport";
            isUpdate = update;
        }

        public override void ProcessFile()
        {
            // The list is empty when the file is missing or holds only a header line, and that
            // empty list is caught by the check below.
            var accountPerfs = ProcessAccountPerf();

            // With no rows, nothing is stored and IsCompleted stays false.
            if (accountPerfs == null || accountPerfs.Count == 0)
            {
                return;
            }

            if (isUpdate)
            {
                // The update path and the create path both pass the requested date range and the
                // time the download finished.
                SEMObjectManagementManager.Manager.UpdatePerformance(accountPerfs.Cast<GarveRel.PhoenixManagementObjects.PerfPhoenixBase>().ToList(), Condition.RequestPara.StartDate, Condition.RequestPara.EndDate, downloadTime, Condition.RequestPara.Account);
            }
            else
            {
                SEMObjectManagementManager.Manager.CreatePerformance(accountPerfs.Cast<GarveRel.PhoenixManagementObjects.PerfPhoenixBase>().ToList(), Condition.RequestPara.StartDate, Condition.RequestPara.EndDate, downloadTime, Condition.RequestPara.Account);
            }
            // This runs only after the storage call returns, so an exception from the manager
            // leaves IsCompleted false.
            base.ProcessFile();
        }

        /// <summary>
        /// Only reads and parses the file; it stores nothing, so it can be called on its own once a
        /// download has produced fullNameFile.
        /// </summary>
        public List<GarveRel.PhoenixManagementObjects.PerfPhoenixAccount> ProcessAccountPerf()
        {
            List<GarveRel.PhoenixManagementObjects.PerfPhoenixAccount> perfs = new List<GarveRel.PhoenixManagementObjects.PerfPhoenixAccount>();
            // Every index starts at -1, and the row loop's index is never negative, so a column
            // missing from the header is never matched.
            var colDate = -1;
            var colID = -1;
            var colAccount = -1;
            var colDistribution = -1;
            var colImpressions = -1;
            var colClicks = -1;
            var colCost = -1;
            var colCTR = -1;
            var colAvgCPC = -1;
            var colAvgCPM = -1;
            var colConversion = -1;
            // fullNameFile is set only by a fresh download in the base class; if it is still null
            // or the file is gone, File.Exists is false and an empty list is returned.
            if (File.Exists(fullNameFile))
            {
                string[] items;
                var isFirst = true;
                var strLine = string.Empty;
                var temp = string.Empty;
                var date = DateTime.Now;
                // The report file is decoded as GB2312; another encoding would make the header
                // names fail to match.
                using (var sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
                {
                    // Reading stops at the first empty line or at end of file, so rows after a
                    // blank line are skipped.
                    while ((strLine = sr.ReadLine()) != string.Empty && !string.IsNullOrEmpty(strLine))
                    {
                        // Fields are matched to columns purely by position, so each data line must
                        // keep the same tab layout as the header.
                        items = DownloadTaskUtil.ParseCSVNoRemoveEmpty(strLine, "\t");
                        // The first line is the header; it maps column names to indexes, and any
                        // column left at -1 is not read.
                        if (isFirst)
                        {
                            isFirst = false;
                            // If a header name appears twice, the later index overwrites the
                            // earlier one. For example, a header of date then account ID gives
                            // colDate = 0 and colID = 1.
                            for (int i = 0; i < items.Length; i++)
                            {
                                switch (items[i].ToString())
                                {
                                    case "日期":
                                        colDate = i;
                                        break;
                                    case "账户ID":
                                        colID = i;
                                        break;
                                    case "账户":
                                        colAccount = i;
                                        break;
                                    case "推广方式":
                                        colDistribution = i;
                                        break;
                                    case "展现量":
                                        colImpressions = i;
                                        break;
                                    case "点击量":
                                        colClicks = i;
                                        break;
                                    case "消费":
                                        colCost = i;
                                        break;
                                    case "点击率":
                                        colCTR = i;
                                        break;
                                    case "平均点击价格":
                                        colAvgCPC = i;
                                        break;
                                    case "千次展现消费":
                                        colAvgCPM = i;
                                        break;
                                    case "转化":
                                        colConversion = i;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A row with fewer fields than the header leaves the missing
                            // properties at their defaults.
                            var perf = new GarveRel.PhoenixManagementObjects.PerfPhoenixAccount();

                            // The else-if chain assigns each field to at most one property, and
                            // fields under unrecognised headers are ignored.
                            for (int i = 0; i < items.Length; i++)
                            {
                                if (i == colDistribution)
                                {
                                    // Any value starting with the search label is marked search;
                                    // every other value is marked alliance.
                                    perf.Distribution = items[i].StartsWith("搜索") ? (int)GarveRel.SEMObjects.DistributionTypes.Search : (int)GarveRel.SEMObjects.DistributionTypes.Union;
                                }
                                else if (i == colClicks)
                                {
                                    // The cast from double? truncates toward zero, so "12.7" gives
                                    // 12 clicks, while an empty or "-" value stays null.
                                    perf.Clicks = (long?)PerformanceParse(items[i]);
                                }
                                else if (i == colCost)
                                {
                                    perf.Cost = PerformanceParse(items[i].ToString());
                                }
                                else if (i == colAvgCPC)
                                {
                                    perf.AvgCPC = PerformanceParse(items[i].ToString());
                                }
                                else if (i == colImpressions)
                                {
                                    perf.Impressions = (long?)PerformanceParse(items[i].ToString());
                                }
                                else if (i == colCTR)
                                {
                                    // A CTR without a percent sign becomes null; e.g. "2.5%" gives
                                    // 0.025.
                                    perf.CTR = items[i].ToString().Contains('%') ? double.Parse(items[i].ToString().TrimEnd('%')) / 100 : (double?)null;
                                }
                                else if (i == colAvgCPM)
                                {
                                    perf.AvgCPM = PerformanceParse(items[i].ToString());
                                }
                                else if (i == colAccount)
                                {
                                    perf.Account = items[i];
                                }
                                else if (i == colID)
                                {
                                    // long.Parse throws on an empty or non-numeric account ID,
                                    // which aborts the whole file.
                                    perf.AccountID = long.Parse(items[i]);
                                }
                                else if (i == colDate)
                                {
                                    // The parsed date is cached because rows are likely to repeat
                                    // the same date string.
                                    if (temp != items[i].ToString())
                                    {
                                        temp = items[i].ToString();
                                        // DateTime.Parse throws on text it cannot read, and that
                                        // aborts the whole file just as a bad account ID does.
                                        date = DateTime.Parse(temp);
                                    }
                                    // An empty date field never triggers a parse, because temp
                                    // starts empty. Such a row gets the previous row's date, or
                                    // the time the method began if no date has been parsed yet.
                                    perf.Date = date;
                                }
                                else if (i == colConversion)
                                {
                                    perf.Conversion = (long?)PerformanceParse(items[i].ToString());
                                }
                            }
                            // One record is added for each non-header line, in file order, even if
                            // none of its fields matched a known column.
                            perfs.Add(perf);
                        }
                    }
                }
            }
            return perfs;
        }

        /// <summary>
        /// Empty, "-" or unparseable values become null rather than zero.
        /// </summary>
        private static double? PerformanceParse(string value)
        {
            double temp;
            // An empty string or "-" is rejected before TryParse; for example, "3.5" returns 3.5
            // and "-" returns null.
            if (!string.IsNullOrEmpty(value) && value != "-" && double.TryParse(value, out temp))
            {
                return temp;
            }
            return null;
        }
    }
}
