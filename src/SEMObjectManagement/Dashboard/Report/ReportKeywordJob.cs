/*
 * Turns a downloaded, tab-separated keyword performance report into PerfPhoenixKeyword records and
 * hands them to the shared manager. ProcessFile calls ProcessKwPerf to read the file named by the
 * base job. Depending on the flag given to the constructor, it then updates or creates stored
 * performance for the request's date range, download time and account. It runs the base processing
 * last. ProcessKwPerf finds each column by its header text in the first line, so column order in
 * the file does not matter, and PerformanceParse turns numeric cells into nullable values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects;
using System.IO;
using GarveRel.Shared;
using GarveRel.OptionConfig;

namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    public class ReportKeywordJob : DownloadJobBase
    {
        /// <summary>
        /// Fixed at construction. True sends the parsed rows to UpdatePerformance; false sends them
        /// to CreatePerformance.
        /// </summary>
        private bool isUpate;
        public ReportKeywordJob(ActionContainer action, bool update)
            : base(action)
        {
            this.Name = "KeywordReport";
            this.isUpate = update;
        }
        public override void ProcessFile()
        {
            List<PerfPhoenixKeyword> lstOfKeyword = this.ProcessKwPerf();
            if (isUpate)
            {
                // Both branches pass the same arguments. The list is upcast element by element
                // because the manager takes PerfPhoenixBase items.
                SEMObjectManagementManager.Manager.UpdatePerformance(lstOfKeyword.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime, this.Condition.RequestPara.Account);
            }
            else
            {
                SEMObjectManagementManager.Manager.CreatePerformance(lstOfKeyword.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime, this.Condition.RequestPara.Account);
            }
            // Base processing runs only after the rows are stored. If parsing or storing throws,
            // it is not reached.
            base.ProcessFile();
        }
        
        /// <summary>
        /// Returns an empty list when the file does not exist. Reading stops at end of file or at
        /// the first empty line, so any rows after a blank line are never parsed.
        /// </summary>
        public List<PerfPhoenixKeyword> ProcessKwPerf()
        {
            List<PerfPhoenixKeyword> result = new List<PerfPhoenixKeyword>();
            // Each index stays -1 until its header is found. A loop index is never -1, so a column
            // missing from the header leaves the matching property at its default.
            int columnClicks = -1, columnCost = -1, columnAvgCPC = -1, columnImpressions = -1, columnCTR = -1, columnAvgCPM = -1, columnAvgPosition = -1, columnDistribution = -1, columnAccount = -1, columnAccountID = -1, columnConversion = -1, columnKeyword = -1, columnKeywordID = -1, columnDate = -1;
            int columnCampaignID = -1, columnCampaign = -1, columnGroupID = -1, columnAdGroup = -1;
            if (File.Exists(this.fullNameFile))
            {
                bool isFirstLine = true;
                string line = string.Empty;
                string dateLine = string.Empty;
                DateTime now = DateTime.Now;
                // The file is decoded as GB2312 so the Chinese header cells compare equal to the
                // string literals below.
                using (StreamReader sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
                {
                    while (!string.IsNullOrEmpty((line = sr.ReadLine())))
                    {
                        // Cells are split on tabs with empty cells kept, so each cell's index
                        // lines up with its header position.
                        string[] queriedLine = DownloadTaskUtil.ParseCSVNoRemoveEmpty(line, "\t");
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                            for (int i = 0; i < queriedLine.Length; i++)
                            {
                                // A header must match the literal text exactly, and unknown
                                // headers are ignored. If the same header appears twice, the later
                                // column wins.
                                if (queriedLine[i].ToString() == "推广方式")
                                {
                                    columnDistribution = i;
                                }
                                else if (queriedLine[i].ToString() == "点击量")
                                {
                                    columnClicks = i;
                                }
                                else if (queriedLine[i].ToString() == "消费")
                                {
                                    columnCost = i;
                                }
                                else if (queriedLine[i].ToString() == "平均点击价格")
                                {
                                    columnAvgCPC = i;
                                }
                                else if (queriedLine[i].ToString() == "展现量")
                                {
                                    columnImpressions = i;
                                }
                                else if (queriedLine[i].ToString() == "点击率")
                                {
                                    columnCTR = i;
                                }
                                else if (queriedLine[i].ToString() == "千次展现消费")
                                {
                                    columnAvgCPM = i;
                                }
                                else if (queriedLine[i].ToString() == "平均排名")
                                {
                                    columnAvgPosition = i;
                                }
                                else if (queriedLine[i].ToString() == "账户")
                                {
                                    columnAccount = i;
                                }
                                else if (queriedLine[i].ToString() == "账户ID")
                                {
                                    columnAccountID = i;
                                }
                                else if (queriedLine[i].ToString() == "关键词")
                                {
                                    columnKeyword = i;
                                }
                                else if (queriedLine[i].ToString() == "关键词keywordID")
                                {
                                    columnKeywordID = i;
                                }
                                else if (queriedLine[i].ToString() == "日期")
                                {
                                    columnDate = i;
                                }
                                else if (queriedLine[i].ToString() == "推广计划")
                                {
                                    columnCampaign = i;
                                }
                                else if (queriedLine[i].ToString() == "推广计划ID")
                                {
                                    columnCampaignID = i;
                                }
                                else if (queriedLine[i].ToString() == "推广单元")
                                {
                                    columnAdGroup = i;
                                }
                                else if (queriedLine[i].ToString() == "推广单元ID")
                                {
                                    columnGroupID = i;
                                }
                                else if (queriedLine[i].ToString() == "转化")
                                {
                                    columnConversion = i;
                                }
                            }
                        }
                        else
                        {
                            // Every data line yields one record, even if it contains none of the
                            // known columns.
                            PerfPhoenixKeyword keyword = new PerfPhoenixKeyword();
                            // Cell 0 is always treated as the row date. It is parsed only when its
                            // text differs from the previous row's, so a run of rows for the same
                            // day parses the date once. A date that cannot be parsed throws
                            // FormatException and stops the whole file.
                            if (dateLine != queriedLine[0].ToString())
                            {
                                dateLine = queriedLine[0].ToString();
                                now = DateTime.Parse(dateLine);
                            }
                            keyword.Date = now;
                            // Starts at 1 because cell 0 was already used as the date. If the date
                            // header sits in column 0, its branch below is never reached.
                            for (int i = 1; i < queriedLine.Length; i++)
                            {
                                if (i == columnDistribution)
                                {
                                    // Any cell that starts with the search prefix maps to 1. Every
                                    // other value, including an empty cell, maps to 2.
                                    keyword.Distribution = queriedLine[i].StartsWith("搜索") ? 1 : 2;
                                }
                                else if (i == columnClicks)
                                {
                                    // The cast from double truncates toward zero: "12" gives 12
                                    // and "3.7" gives 3, while "-" or an empty cell stays null.
                                    keyword.Clicks = (long?)PerformanceParse(queriedLine[i]);
                                }
                                else if (i == columnCost)
                                {
                                    keyword.Cost = PerformanceParse(queriedLine[i].ToString());
                                }
                                else if (i == columnAvgCPC)
                                {
                                    keyword.AvgCPC = PerformanceParse(queriedLine[i].ToString());
                                }
                                else if (i == columnImpressions)
                                {
                                    keyword.Impressions = (long?)PerformanceParse(queriedLine[i].ToString());
                                }
                                else if (i == columnCTR)
                                {
                                    // Only text with a percent sign is converted, so "2.5%"
                                    // becomes 0.025. Text without a percent sign gives null, while
                                    // a percent sign around a non-numeric value throws.
                                    keyword.CTR = queriedLine[i].ToString().Contains('%') ? (double?)(double.Parse(queriedLine[i].ToString().TrimEnd('%')) / 100) : (double?)null;
                                }
                                else if (i == columnAvgCPM)
                                {
                                    keyword.AvgCPM = PerformanceParse(queriedLine[i].ToString());
                                }
                                else if (i == columnAvgPosition)
                                {
                                    keyword.AvgPosition = PerformanceParse(queriedLine[i].ToString());
                                }
                                else if (i == columnAccount)
                                {
                                    keyword.Account = queriedLine[i];
                                }
                                else if (i == columnAccountID)
                                {
                                    // ID columns use long.Parse, so an empty, "-" or non-numeric
                                    // ID throws instead of becoming null.
                                    keyword.AccountID = long.Parse(queriedLine[i]);
                                }
                                else if (i == columnKeyword)
                                {
                                    keyword.Keyword = queriedLine[i];
                                }
                                else if (i == columnKeywordID)
                                {
                                    keyword.KeywordID = long.Parse(queriedLine[i]);
                                }
                                else if (i == columnDate)
                                {
                                    // When a separate date column exists, it overrides the date
                                    // taken from cell 0. Both share the same cached text and
                                    // parsed value.
                                    if (dateLine != queriedLine[i].ToString())
                                    {
                                        dateLine = queriedLine[i].ToString();
                                        now = DateTime.Parse(dateLine);
                                    }
                                    keyword.Date = now;
                                }
                                else if (i == columnCampaign)
                                {
                                    keyword.Campaign = queriedLine[i];
                                }
                                else if (i == columnCampaignID)
                                {
                                    keyword.CampaignID = long.Parse(queriedLine[i]);
                                }
                                else if (i == columnAdGroup)
                                {
                                    keyword.AdGroup = queriedLine[i];
                                }
                                else if (i == columnGroupID)
                                {
                                    keyword.AdGroupID = long.Parse(queriedLine[i]);
                                }
                                else if (i == columnConversion)
                                {
                                    // Parsed and cast like the other counts, so a fractional
                                    // conversion value is truncated.
                                    keyword.Conversion = (long?)PerformanceParse(queriedLine[i].ToString());
                                }
                            }
                            result.Add(keyword);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for null, empty or the single-dash placeholder, and for any text that
        /// double.TryParse rejects under the current culture. Otherwise it returns the parsed
        /// number, so "15.20" gives 15.2.
        /// </summary>
        private static double? PerformanceParse(string value)
        {
            double temp;
            if (!string.IsNullOrEmpty(value) && value != "-" && double.TryParse(value, out temp))
            {
                return temp;
            }
            return null;
        }
    }
}
