/*
 * Reads a tab-separated ad-group performance report from fullNameFile, decoding it as GB2312, and
 * turns each data row into a PerfPhoenixAdgroup. ProcessFile runs the parse, then passes the rows,
 * cast to PerfPhoenixBase, to either UpdatePerformance or CreatePerformance. It also passes the
 * request's start date, end date and account, plus downloadTime, and the flag given at
 * construction picks which call is made. The header row decides which column feeds which property,
 * so the order of columns in the file does not matter. Nothing is saved when the file is missing
 * or holds no data rows.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Dashboard.Report;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    class ReportAdgroupJob : DownloadJobBase
    {
        /// <summary>
        /// Set at construction; true sends parsed rows to UpdatePerformance, false sends them to
        /// CreatePerformance.
        /// </summary>
        private bool isUpdate;
        public ReportAdgroupJob(ActionContainer action, bool update)
            : base(action)
        {
            base.Name = "AdgroupReport";
            this.isUpdate = update;
        }
        public override void ProcessFile()
        {
            var perf = this.ProcessAdgroupPerf();
            // A missing file or a header-only file yields an empty list, so neither performance
            // call nor base.ProcessFile runs.
            if (perf == null || perf.Count == 0) return;
            if (this.isUpdate)
                SEMObjectManagementManager.Manager.UpdatePerformance(perf.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime, this.Condition.RequestPara.Account);
            else
                SEMObjectManagementManager.Manager.CreatePerformance(perf.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime,this.Condition.RequestPara.Account);
            // Reached only after the parsed rows have been handed to the manager.
            base.ProcessFile();
        }

        public List<PerfPhoenixAdgroup> ProcessAdgroupPerf()
        {
            List<PerfPhoenixAdgroup> performances = new List<PerfPhoenixAdgroup>();
            // Each column index starts at -1, and cell positions start at 0, so a header that
            // never appears matches no cell and its property is left unset.
            int IndexDate = -1;
            int IndexAccountId = -1;
            int IndexAccount = -1;
            int IndexCampaignId = -1;
            int IndexCampaign = -1;
            int IndexAdgroupId = -1;
            int IndexAdgroupName = -1;
            int IndexDistribution = -1;
            int IndexImpression = -1;
            int IndexClick = -1;
            int IndexCost = -1;
            int IndexCTR = -1;
            int IndexCPC = -1;
            int IndexCPM = -1;
            int IndexConversions = -1;
            if (File.Exists(fullNameFile) == true)
            {
                bool isFirst = true;
                string line = string.Empty;
                string date = string.Empty;
                // date keeps the last date text seen and reportDate its parsed value, so
                // consecutive rows with the same date text skip DateTime.Parse.
                DateTime reportDate = DateTime.Now;
                using (StreamReader mystream = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))//设置编码，解决乱码问题
                {
                    // Reading stops at end of file or at the first empty line, so any lines after
                    // a blank line are ignored.
                    while ((line = mystream.ReadLine()) != null && string.IsNullOrEmpty(line) == false)
                    {
                        var cells = DownloadTaskUtil.ParseCSVNoRemoveEmpty(line, "\t");

                        // The first line is the header: each known header text records its column
                        // position, and if a header appears twice the later column wins.
                        if (isFirst)
                        {
                            isFirst = false;
                            for (int i = 0; i < cells.Length; i++)
                            {
                                switch (cells[i].ToString())
                                {
                                    case "日期": IndexDate = i; break;
                                    case "账户ID": IndexAccountId = i; break;
                                    case "账户": IndexAccount = i; break;
                                    case "推广方式": IndexDistribution = i; break;
                                    case "展现量": IndexImpression = i; break;
                                    case "点击量": IndexClick = i; break;
                                    case "消费": IndexCost = i; break;
                                    case "点击率": IndexCTR = i; break;
                                    case "平均点击价格": IndexCPC = i; break;
                                    case "千次展现消费": IndexCPM = i; break;
                                    case "推广计划ID": IndexCampaignId = i; break;
                                    case "推广计划": IndexCampaign = i; break;
                                    case "推广单元ID": IndexAdgroupId = i; break;
                                    case "推广单元": IndexAdgroupName = i; break;
                                    case "转化": IndexConversions = i; break;
                                }
                            }
                        }
                        else
                        {
                            PerfPhoenixAdgroup perf = new PerfPhoenixAdgroup();
                            for (int i = 0; i < cells.Length; i++)
                            {

                                // Each cell is matched against the recorded indexes, and a column
                                // with an unknown header falls through every branch and is
                                // dropped. Distribution is 1 when the cell starts with the given
                                // prefix and 2 otherwise. Counts go through PerformanceParse and a
                                // cast to long?, which truncates, so 12.7 becomes 12 and "-" stays
                                // null. CTR is stored as a fraction: "2.5%" becomes 0.025, and a
                                // cell without '%' gives null. Account, campaign and ad-group IDs
                                // use long.Parse, so a non-numeric ID throws and ends the whole
                                // parse.
                                if (i == IndexDistribution)
                                    perf.Distribution = cells[i].StartsWith("搜索") == true ? 1 : 2;
                                else if (i == IndexClick)
                                    perf.Clicks = (long?)PerformanceParse(cells[i]);
                                else if (i == IndexCost)
                                    perf.Cost = PerformanceParse(cells[i].ToString());
                                else if (i == IndexCPC)
                                    perf.AvgCPC = PerformanceParse(cells[i].ToString());
                                else if (i == IndexImpression)
                                    perf.Impressions = (long?)PerformanceParse(cells[i].ToString());
                                else if (i == IndexCTR)
                                    perf.CTR = cells[i].ToString().Contains('%') == true ? double.Parse(cells[i].ToString().TrimEnd('%')) / 100 : new double?();
                                else if (i == IndexCPM)
                                    perf.AvgCPM = PerformanceParse(cells[i].ToString());
                                else if (i == IndexAccount)
                                    perf.Account = cells[i];
                                else if (i == IndexAccountId)
                                    perf.AccountID = long.Parse(cells[i]);
                                else if (i == IndexDate)
                                {
                                    // The date is parsed again only when its text changes; for
                                    // example, 1,000 rows that all carry the same date text parse
                                    // it once.
                                    if (date != cells[i].ToString())
                                    {
                                        date = cells[i].ToString();
                                        reportDate = DateTime.Parse(date);
                                    }
                                    perf.Date = reportDate;
                                }
                                else if (i == IndexCampaign)
                                    perf.Campaign = cells[i];
                                else if (i == IndexCampaignId)
                                    perf.CampaignID = long.Parse(cells[i]);
                                else if (i == IndexAdgroupName)
                                    perf.AdGroup = cells[i];
                                else if (i == IndexAdgroupId)
                                    perf.AdGroupID = long.Parse(cells[i]);
                                else if (i == IndexConversions)
                                    perf.Conversion = (long?)PerformanceParse(cells[i].ToString());
                            }
                            // Every data row is added, even when it had fewer cells than the
                            // header and some properties stay unset.
                            performances.Add(perf);
                        }
                    }
                }
            }
            return performances;
        }
        /// <summary>
        /// Turns a numeric cell into a double and treats empty text, a lone "-" and anything
        /// TryParse rejects as no value: "3.75" gives 3.75, while "-" gives null.
        /// </summary>
        private static double? PerformanceParse(string value)
        {
            double result;
            if (!string.IsNullOrEmpty(value) && value != "-" && double.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }
    }
}
