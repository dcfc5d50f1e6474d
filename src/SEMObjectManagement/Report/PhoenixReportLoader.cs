/*
 * Loads performance reports for a date range through QueryService and folds them into totals per
 * report key. LoadeDateRangeReport either runs the query inside the shared TaskRunner with
 * progress and cancel callbacks, or runs it directly without them; each loaded page goes to
 * pageDataLoadedAction. PartialReportLoaded groups a page by key, sums each group with
 * CollectSimpleReport and merges it into a dictionary the caller keeps across pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.DataAccess;
using GarveRel.Shared.CultureChanger;
using System.Threading;

namespace GarveRel.SEMObjectManagement.Report
{
    class PhoenixReportLoader
    {
        #region 统一报表获取

        /// <summary>
        /// 按时间顺序加载推广报表
        /// </summary>
        /// <param name="type">报表类型</param>
        /// <param name="dateRange">时间区域</param>
        /// <returns>是否需要继续加载报表</returns>
        public static Boolean LoadeDateRangeReport(SEMObjectPerformanceType type, Dashboard.PerfOrder.ReportDateRange dateRange,
            Action<List<PerfPhoenixBase>> pageDataLoadedAction, Boolean hasProgressBar)
        {
            var client = SEMObjectManagementManager.Manager.CurrentAccount;
            Boolean result = true;
            var queryService = new QueryService(client, SEMObjectServicesContainer.GeneralServiceContainer);

            // The progress path is taken only when no TaskRunner dialog is showing, a progress bar
            // was asked for and the manager is not already loading.
            if (!TaskRunner.TaskRunnerInstance.IsShowDialog && hasProgressBar && !SEMObjectManagementManager.Manager.IsNowLoading)
            {

                
                TaskRunner.TaskRunnerInstance.RunAction(() =>
                {
                    // Copies the application culture onto the thread running the action so SR
                    // messages use the chosen language.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                    TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.Report_Start_Loading);
                    try
                    {
                        queryService.QueryReportDataFromDB(type, dateRange.Begin, dateRange.End,
                            OnLoadingCancel,
                            OnLoadingProgress,
                            pageDataLoadedAction);
                    }
                    catch (CanceledException cancel)
                    {
                        //log
                        LogUtil.Info("用户取消报表加载 " + cancel.Message);
                        // Cancellation arrives as the CanceledException thrown by OnLoadingCancel
                        // and becomes a false result instead of an error.
                        result = false;
                    }

                }, true, true, true);
            }
            else
            {
                // Null callbacks mean no progress messages and no cancel checks here.
                queryService.QueryReportDataFromDB(type, dateRange.Begin, dateRange.End, null, null,
                                                   pageDataLoadedAction);    
            }
            return result;
        }

        /// <summary>
        /// Shows the current/total message and moves the TaskRunner bar; step is not used.
        /// </summary>
        private static void OnLoadingProgress(int current, int total, int step)
        {
            TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.Report_Loading(current, total));
            TaskRunner.TaskRunnerInstance.ReportProgress(current, total);
        }


        private static void OnLoadingCancel()
        {
            // Throws rather than returning a flag, so the query stops and the exception reaches
            // the catch in LoadeDateRangeReport.
            if (TaskRunner.TaskRunnerInstance.IsCancelPending)
            {
                throw new CanceledException("统一报表加载被取消");
            }
        }

        

        #endregion
        #region 计算统计

        /// <summary>
        /// 把一批新报表刷新入下载的报表池中
        /// </summary>
        /// <param name="rawReports">一批从服务器刷新而来的数据</param>
        public static void PartialReportLoaded(Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> dict, 
            IEnumerable<PerfPhoenixBase> rawReports)
        {
            var groups = rawReports.GroupBy(r => r.ToReportKey());

            foreach (var group in groups)
            {
               //汇总
                SEMObjectSimplePerfBase report = CollectSimpleReport(group.Select(r => r.ConvertToSimplePerformance()));


                if (dict.ContainsKey(group.Key))
                {
                    // Re-summing the stored total with the new one works because ratios are
                    // rebuilt from summed counts: 10 clicks at cost 25 plus 10 at cost 15 gives
                    // AvgCPC 40/20 = 2.
                    dict[group.Key] = CollectSimpleReport(new[] { dict[group.Key], report });
                }
                else
                {
                    dict.Add(group.Key, report);
                }
            }
        }

        /// <summary>
        /// 对多个报表数据项进行汇总
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        public static SEMObjectSimplePerfBase CollectSimpleReport(IEnumerable<SEMObjectSimplePerfBase> g)
        {
            // Empty input gives null; PartialReportLoaded never passes an empty sequence.
            if(g.Count() <= 0)
            {
                return null;
            }

            var report = new SEMObjectSimplePerfBase();
            report.Clicks = g.Sum(r => r.Clicks);
            report.Cost = g.Sum(r => r.Cost);
            report.Impressions = g.Sum(r => r.Impressions);
            report.Conversion = g.Sum(r => r.Conversion);

            // Each ratio is 0 when its divisor sums to 0; AvgCPM is cost per 1000 impressions, so
            // cost 8 over 4000 gives 2.
            report.AvgCPC = g.Sum(r => r.Clicks) == 0 ? 0 : g.Sum(r => r.Cost) * 1.0 / g.Sum(r => r.Clicks);
            report.CTR = g.Sum(r => r.Impressions) == 0 ? 0 : g.Sum(r => r.Clicks) * 1.0 / g.Sum(r => r.Impressions);
            report.AvgCPM = g.Sum(r => r.Impressions) == 0 ? 0 : g.Sum(r => r.Cost)*1000.0 / g.Sum(r => r.Impressions);
            // Impression-weighted: position 2 at 100 and 4 at 300 give (200+1200)/400 = 3.5.
            report.AvgPosition = g.Sum(r => r.Impressions) == 0 ? 0 : g.Sum(r => r.AvgPosition * r.Impressions) * 1.0 / g.Sum(r => r.Impressions);

            return report;
        }

        

        #endregion
    }
}
