/*
 * Reads a downloaded tab-separated campaign report, turns each data line into a
 * PerfPhoenixCampaign and passes the list to SEMObjectManagementManager.Manager. ProcessFile calls
 * ProcessCampaignPerf first, then picks UpdatePerformance or CreatePerformance by the flag given
 * to the constructor, passing the request's start date, end date, account and the download time,
 * and only then calls base.ProcessFile. ProcessCampaignPerf maps header names to column indexes on
 * the first line and applies those indexes to every later line, with PerformanceParse turning
 * metric cells into nullable numbers.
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
    /// <summary>
    /// Same parsing as the ad-group report but without ad-group columns; rows describe whole
    /// campaigns.
    /// </summary>
    class ReportCampaignJob : DownloadJobBase
    {
        /// <summary>
        /// Fixed at construction; it is the only thing deciding whether the rows go to
        /// UpdatePerformance or CreatePerformance.
        /// </summary>
        private bool isUpdate;
        public ReportCampaignJob(ActionContainer action, bool update)
            : base(action)
        {
            base.Name = "CampaignReport";
            this.isUpdate = update;
        }
        /// <summary>
        /// An empty or missing file returns early without calling base.ProcessFile.
        /// </summary>
        public override void ProcessFile()
        {
            // A missing file and a file holding only a header line both come back as an empty
            // list, so both take the early return.
            var perf = this.ProcessCampaignPerf();
            if (perf == null || perf.Count == 0) return;
            // Both branches pass the same arguments; the rows are cast to PerfPhoenixBase because
            // the manager methods take the base type.
            if (this.isUpdate)
                SEMObjectManagementManager.Manager.UpdatePerformance(perf.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime, this.Condition.RequestPara.Account);
            else
                SEMObjectManagementManager.Manager.CreatePerformance(perf.Cast<PerfPhoenixBase>().ToList(), this.Condition.RequestPara.StartDate, this.Condition.RequestPara.EndDate, this.downloadTime,this.Condition.RequestPara.Account);
            // Reached only after the manager call returns, so an exception thrown while storing
            // skips it.
            base.ProcessFile();
        }

        /// <summary>
        /// Header names decide the column mapping; unknown header names are ignored and missing
        /// ones leave their properties unset.
        /// </summary>
        public List<PerfPhoenixCampaign> ProcessCampaignPerf()
        {
            List<PerfPhoenixCampaign> performances = new List<PerfPhoenixCampaign>();
            // -1 never equals a loop index, which is how an absent column ends up matching no
            // branch below.
            int IndexDate = -1;
            int IndexAccountId = -1;
            int IndexAccount = -1;
            int IndexCampaignId = -1;
            int IndexCampaign = -1;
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
                // Whatever the first line holds is taken as the header, so a file without a header
                // line maps no columns and its first data line is lost.
                bool isFirst = true;
                string line = string.Empty;
                string date = string.Empty;
                // Used only if a date cell is empty before any non-empty one: date starts empty,
                // so no parse happens and that row gets the current time.
                DateTime reportDate = DateTime.Now;
                // GB2312 is required so the Chinese header names compare equal to the case labels.
                using (StreamReader mystream = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))//设置编码，解决乱码问题
                {
                    // A blank line ends the read just like end of file.
                    while ((line = mystream.ReadLine()) != null && string.IsNullOrEmpty(line) == false)
                    {
                        // Empty cells are kept so each position still lines up with the header
                        // indexes.
                        var cells = DownloadTaskUtil.ParseCSVNoRemoveEmpty(line, "\t");

                        if (isFirst)
                        {
                            isFirst = false;
                            for (int i = 0; i < cells.Length; i++)
                            {
                                // Names must match exactly; if a name appears twice, the later
                                // column wins because its index overwrites the earlier one.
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
                                    case "转化": IndexConversions = i; break;
                                }
                            }
                        }
                        else
                        {
                            PerfPhoenixCampaign perf = new PerfPhoenixCampaign();
                            // Only cells that exist are visited, so a line shorter than the header
                            // leaves its trailing properties unset.
                            for (int i = 0; i < cells.Length; i++)
                            {

                                // Distribution is 1 when the cell starts with the prefix in the
                                // code, otherwise 2, including for an empty cell. CTR divides a
                                // percent value by 100, so "2.5%" gives 0.025, and a cell without
                                // '%' gives null. Counts are cast from double, so 12.7 becomes 12.
                                // ID cells use long.Parse, so an empty or non-numeric ID throws
                                // and ends the whole parse.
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
                                    // The last parsed date is cached and reused while consecutive
                                    // rows share the same date text.
                                    if (date != cells[i].ToString())
                                    {
                                        date = cells[i].ToString();
                                        // DateTime.Parse follows the current culture and throws on
                                        // text it cannot read.
                                        reportDate = DateTime.Parse(date);
                                    }
                                    perf.Date = reportDate;
                                }
                                else if (i == IndexCampaign)
                                    perf.Campaign = cells[i];
                                else if (i == IndexCampaignId)
                                    perf.CampaignID = long.Parse(cells[i]);
                                else if (i == IndexConversions)
                                    perf.Conversion = (long?)PerformanceParse(cells[i].ToString());
                            }
                            // A row is added for every data line, even when none of its cells
                            // matched a known column.
                            performances.Add(perf);
                        }
                    }
                }
            }
            // The list is never null here; it is empty when nothing was read.
            return performances;
        }
        /// <summary>
        /// Any value that cannot be read as a number, including "-", becomes null.
        /// </summary>
        private static double? PerformanceParse(string value)
        {
            double result;
            // double.TryParse follows the current culture, so "12.5" gives 12.5 while "-" and ""
            // give null.
            if (!string.IsNullOrEmpty(value) && value != "-" && double.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }
    }
}
