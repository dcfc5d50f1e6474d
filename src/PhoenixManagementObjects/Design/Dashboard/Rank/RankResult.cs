/*
 * Turns ranked ad objects into flat display rows for a dashboard ranking table. Each RankResult
 * holds a name, the campaign and ad group it belongs to, and nullable performance figures. The
 * constructor sets the text fields to "-" and leaves every figure null, so an unset cell stays
 * apart from a real zero. Both converters build rows in input order, taking metrics either from a
 * caller-supplied report lookup or from the object's own SimplePerformance, and drop objects that
 * have no metrics. When isYesterdayEx is true, impressions, click rate and CPM stay null while
 * clicks, conversions, cost and CPC are still copied.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    /// <summary>
    /// RankingSourceObject, which is itself serializable, holds a list of these rows, so this type
    /// has to stay serializable too.
    /// </summary>
    [Serializable]
    public class RankResult
    {
        public RankResult()
        {
            // Only ad, keyword and order-item rows overwrite CampaignName and GroupName, so rows
            // of every other level keep these "-" placeholders.
            ObjectName = "-"; CampaignName = "-"; GroupName = "-"; 
            Display = null; Clicks = null; ClicksRate = null; 
            Conversion = null; Consume = null;
            AvgCPC = null; AvgCPM = null; Id = null;
        }

        public long? Id { get; set; }

        public string ObjectName { get; set; }

        public string CampaignName { get; set; }

        public string GroupName { get; set; }

        // 展示量
        public Int64? Display { get; set; }
        // 点击量
        public Int64? Clicks { get; set; }
        // 点击率
        public double? ClicksRate { get; set; }
        // 总转化，转化量
        public Int64? Conversion { get; set; }
        // 消费
        public double? Consume { get; set; }
        // 平均点击价格
        public double? AvgCPC { get; set; }
        // 平均千次展现价格
        public double? AvgCPM { get; set; }

        /// <summary>
        /// 将具体DetailType下数据的基本Select内容转换一下，外面用
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static List<RankResult> ConvertToRankResultWithNewReport(SEMObjectDetailType detailType, List<SEMObjectBase> res, Func<SEMObjectBase, SEMObjectSimplePerfBase> getReport, bool isYesterdayEx)
        {
            List<RankResult> resRank = new List<RankResult>();

            foreach (var item in res)
            {
                // The metrics come from getReport, not from the object itself; an object for which
                // it returns null produces no row, so the result can be shorter than res.
                var report = getReport(item);
                if (report != null)
                {
                    RankResult t = new RankResult();
                    // Monitor rows are named by their Keyword and every other level by Name; the
                    // as-cast expects items of that level to be PhoenixMonitor objects.
                    if (detailType == SEMObjectDetailType.PhoenixMonitor)
                        t.ObjectName = (item as PhoenixMonitor).Keyword;
                    else
                        t.ObjectName = item.Name;
                    t.Id = item.ID;

                    switch (detailType)
                    {
                        case SEMObjectDetailType.PhoenixAd:
                            // An item whose runtime type doesn't match the level is not treated as
                            // an error: the cast yields null and the row keeps its "-" names.
                            var ad = item as PhoenixAd;
                            if (ad != null)
                            {
                                t.CampaignName = ad.CampaignName;
                                t.GroupName = ad.AdGroupName;
                            }
                            break;
                        // Keyword-level items are the account's keywords, read with their
                        // campaign and ad group names.
                        case SEMObjectDetailType.PhoenixKeyword:
                        case SEMObjectDetailType.PhoenixOrderItem:
                            // PhoenixKeyword shares this branch, so keyword rows get names only
                            // when the item is a PhoenixOrderItem; otherwise the placeholders
                            // stay.
                            var orderItem = item as PhoenixOrderItem;
                            if (orderItem != null)
                            {
                                t.CampaignName = orderItem.CampaignName;
                                t.GroupName = orderItem.AdGroupName;
                            }
                            break;
                    }

                    // With isYesterdayEx set, the three impression-based figures are blanked: a
                    // report with 1000 impressions, 20 clicks and cost 50 gives Display null,
                    // ClicksRate null, Clicks 20 and Consume 50.
                    t.Display = isYesterdayEx ? null : report.Impressions; t.Clicks = report.Clicks; t.ClicksRate = isYesterdayEx ? null : report.CTR;
                    t.Conversion = report.Conversion; t.Consume = report.Cost;
                    t.AvgCPC = report.AvgCPC; t.AvgCPM = isYesterdayEx ? null : report.AvgCPM;

                    resRank.Add(t);
                }
            }
            return resRank;
        }

        /// <summary>
        /// 将具体DetailType下数据的基本Select内容转换一下，外面用
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static List<RankResult> ConvertToRankResult(SEMObjectDetailType detailType, List<SEMObjectBase> res, bool isYesterdayEx)
        {
            // Same mapping as ConvertToRankResultWithNewReport, but the metrics come from each
            // object's SimplePerformance.
            List<RankResult> resRank = new List<RankResult>();

            for (int i = 0; i < res.Count; i++)
            {
                RankResult t = new RankResult();
                if (detailType == SEMObjectDetailType.PhoenixMonitor)
                    t.ObjectName = (res[i] as PhoenixMonitor).Keyword;
                else
                    t.ObjectName = res[i].Name;
                t.Id = res[i].ID;

                switch (detailType)
                {

                    case SEMObjectDetailType.PhoenixAd:
                        var ad = res[i] as PhoenixAd;
                        if (ad != null)
                        {
                            t.CampaignName = ad.CampaignName;
                            t.GroupName = ad.AdGroupName;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixKeyword:
                    case SEMObjectDetailType.PhoenixOrderItem:
                        var orderItem = res[i] as PhoenixOrderItem;
                        if (orderItem != null)
                        {
                            t.CampaignName = orderItem.CampaignName;
                            t.GroupName = orderItem.AdGroupName;
                        }
                        break;
                }

                var perf = res[i].SimplePerformance;
                // The row is built before this check but added only when SimplePerformance is
                // present, so objects without performance data are dropped, as a null report is in
                // the other converter.
                if (perf != null)
                {
                    t.Display = isYesterdayEx ? null : perf.Impressions; t.Clicks = perf.Clicks; t.ClicksRate = isYesterdayEx ? null : perf.CTR;
                    t.Conversion = perf.Conversion; t.Consume = perf.Cost;
                    t.AvgCPC = perf.AvgCPC; t.AvgCPM = isYesterdayEx ? null : perf.AvgCPM;

                    resRank.Add(t);
                }
            }
            return resRank;
        }
    }
}
