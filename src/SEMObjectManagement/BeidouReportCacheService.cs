/*
 * Specialises the report cache for Beidou data: the cache limits are 5 date ranges and 50000
 * cached entries, rows are summed into one BeidouSimplePerfBase per key, and ratios are recomputed
 * from the summed totals. Keywords, interests, trades and sites are looked up by name and parent
 * ID, and other objects by ID and parent ID. When a trade has no cached row of its own, its report
 * is built by combining the cached rows of the trades in the same ad group whose ParentCategoryID
 * equals its TradeID.
 */
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Performance;
using GarveRel.SEMObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace GarveRel.SEMObjectManagement
{
    public class BeidouReportCacheService : ReportCacheService
    {
        public BeidouReportCacheService()
        {
            // These values replace the base class defaults, and the entry limit is five times the
            // base value of 10000.
            MAX_COUNT = 5;
            MAX_LINE_COUNT = 50000;
        }

        protected override SEMObjectSimplePerfBase CollectSimpleReport(IEnumerable<SEMObjectSimplePerfBase> g)
        {
            // An empty group yields null, so combining nothing gives no report rather than an
            // all-zero one.
            if (g.Count() <= 0)
            {
                return null;
            }

            // Every element must actually be a BeidouSimplePerfBase, because Cast throws
            // InvalidCastException otherwise.
            var beidouReportsToConbine = g.Cast<BeidouSimplePerfBase>();

            BeidouSimplePerfBase newReport = new BeidouSimplePerfBase()
            {
                Clicks = beidouReportsToConbine.Sum(r => r.Clicks),
                Srchs = beidouReportsToConbine.Sum(r => r.Srchs),
                Cost = beidouReportsToConbine.Sum(r => r.Cost),
                Srchuv = beidouReportsToConbine.Sum(r => r.Srchuv),
                Clickuv = beidouReportsToConbine.Sum(r => r.Clickuv),
                DirectTrans = beidouReportsToConbine.Sum(r => r.DirectTrans),
                InDirectTrans = beidouReportsToConbine.Sum(r => r.InDirectTrans),
            };

            // Ratios come from the summed totals rather than from averaging the inputs' ratios,
            // and a zero or null denominator gives 0. Example: 30 clicks over 1000 searches gives
            // CTR 0.03, and a cost of 45 gives ACP 45/30 = 1.5 and CPM 45*1000/1000 = 45.
            newReport.CTR = newReport.Srchs == null || newReport.Srchs == 0 ? 0 : Math.Round((double)newReport.Clicks.Value / (double)newReport.Srchs.Value, 6);
            newReport.ACP = newReport.Clicks == null || newReport.Clicks == 0 ? 0 : Math.Round((double)newReport.Cost.Value / newReport.Clicks.Value, 2);
            newReport.CPM = newReport.Srchs == null || newReport.Srchs == 0 ? 0 : Math.Round((double)newReport.Cost.Value * 1000d / newReport.Srchs.Value, 2);
            // Srsur holds the same searches-per-search-UV ratio as SrsurForDouble, but cast to
            // int, so 2.5 becomes 2.
            newReport.Srsur = newReport.Srchuv == null || newReport.Srchuv == 0 ? 0 : (int)Math.Round((double)newReport.Srchs.Value / (double)newReport.Srchuv.Value, 2);
            newReport.SrsurForDouble = newReport.Srchuv == null || newReport.Srchuv == 0 ? 0 : Math.Round((double)newReport.Srchs.Value / (double)newReport.Srchuv.Value, 2);
            newReport.Cusur = newReport.Srchuv == null || newReport.Srchuv == 0 ? 0 : Math.Round((double)newReport.Clickuv.Value / (double)newReport.Srchuv.Value, 6);
            newReport.Cocur = newReport.Clickuv == null || newReport.Clickuv == 0 ? 0 : Math.Round((double)newReport.Cost.Value / newReport.Clickuv.Value, 2);

            return newReport;
        }

        protected override GarveRel.SEMObjects.ReportObjectKey ToReportKey(GarveRel.SEMObjects.SEMObjectPerfBase semObj)
        {
            // The performance row builds its own key, so the row must be a PerfBeidouBase.
            var beidouPerf = semObj as PerfBeidouBase;
            var key = beidouPerf.ToReportKey();
            return key;
        }

        protected override ReportObjectKey ToReportKey(SEMObjectBase semObj)
        {
            ReportObjectKey key = new BeidouReportObjectKey(semObj.ID, semObj.ParentID);

            // Keywords, interests, trades and sites are keyed by name rather than ID, which must match the keys
            // the performance rows produce.
            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouQTWord:
                case SEMObjectDetailType.BeidouInterest:
                case SEMObjectDetailType.BeidouTrade:
                case SEMObjectDetailType.BeidouSiteAdd:
                    key = new BeidouReportObjectKey(semObj.Name, semObj.ParentID);
                    break;
            }

            return key;
        }

        public override SEMObjectSimplePerfBase GetSEMObjectReport(SEMObjectBase semObj, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict)
        {
            ReportObjectKey key = ToReportKey(semObj);

            // A direct cached row always wins, and the trade fallback below runs only when the
            // object has no row of its own.
            if (reportDict.ContainsKey(key))
            {
                return reportDict[key];
            }

            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouTrade:
                    BeidouTrade trade = semObj as BeidouTrade;

                    if (trade == null || trade.Trade == null)
                    {
                        return null;
                    }

                    // Child trades are the trades in the parent ad group whose ParentCategoryID is
                    // set and equals this trade's TradeID. The parent must be a BeidouAdGroup.
                    IEnumerable<BeidouTrade> subTrades = (semObj.Parent as BeidouAdGroup).AdgroupTrade.Where(x => x.ParentCategoryID.HasValue ? x.ParentCategoryID == trade.TradeID : false);

                    if (subTrades == null || subTrades.Count() == 0)
                    {
                        return null;
                    }

                    List<SEMObjectSimplePerfBase> conbineReports = new List<SEMObjectSimplePerfBase>();
                    // Children without cached rows are skipped. If none of them has a row, the
                    // list stays empty and CollectSimpleReport returns null. Example: child trades
                    // with 10 and 5 clicks combine into one report with 15 clicks.
                    foreach (var subTrade in subTrades)
                    {
                        ReportObjectKey keyTmp = ToReportKey(subTrade);

                        if (reportDict.ContainsKey(keyTmp))
                        {
                            conbineReports.Add(reportDict[keyTmp]);
                        }
                    }

                    return CollectSimpleReport(conbineReports);
                default:
                    break;
            }

            return null;
        }
    }
}
