/*
 * Holds a single shared TwoDimensionModel and fills it with one dot per keyword that has a
 * performance report, plotting two chosen indicators against each other. SetKeywords filters and
 * de-duplicates the keywords, then goes through ChangeIndicatorPair. ChangeIndicatorPair and
 * ChangeIndicator both first reset partitioning to Average, which also cancels any selection and
 * refreshes the views, before they rebuild or update values. Indicator values come from the
 * keyword's report through GetIndicator, with missing figures read as zero and ratios guarded
 * against division by near-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
	public class TwoDimensionAnalysisManager
	{
        /// <summary>
        /// Static instance used by callers; the dot-building step always writes into this
        /// instance's model.
        /// </summary>
        private static TwoDimensionAnalysisManager _manager = new TwoDimensionAnalysisManager();
        public static TwoDimensionAnalysisManager Manager { get { return _manager; } }

        /// <summary>
        /// Keywords kept by the last SetKeywords call; null before the first call, which makes
        /// ChangeIndicatorPair clear the model.
        /// </summary>
        private List<SEMObjectBase> _availableKeywords;

        public TwoDimensionModel Model { get; private set; }

        public TwoDimensionAnalysisManager()
        {
            Model = new TwoDimensionModel();
        }

        /// <summary>
        /// 清除当前模型中的数据
        /// </summary>
        public void ClearModelData()
        {
            Model.ClearData();
        }

        /// <summary>
        /// 设置关键词列表，会将模型清空并重新赋值
        /// </summary>
        /// <param name="keywords"></param>
        /// <param name="indicatorPair"></param>
        public void SetKeywords(IEnumerable<SEMObjectBase> keywords, IndicatorPair indicatorPair)
        {
            // Distinct uses the keywords' own equality, and keywords must not be null; any keyword
            // without an available report is dropped here.
            _availableKeywords = keywords.Distinct().Where(IsKeywordAvailable).ToList();
            ChangeIndicatorPair(indicatorPair);
        }

        public void ChangeIndicatorPair(IndicatorPair indicatorPair)
        {
            //将切分器设置为等量不被覆盖的切分器，即每个不同指标值都能占一块，这样会导致每次切换时都会清空框选的内容
            //为避免这种情况，把只要有框选就应该使用的切分器设置为Average，目前最新的算法中可能没有覆盖其它切分器的情况了，因此这种划分框架是不需要的了
            this.SwitchPartitionType(PartitionType.Average);

            Model.HorIndicator = AnalysisDefinition.GetIndicatorTypeName(indicatorPair.IndicatorFirst);
            Model.VerIndicator = AnalysisDefinition.GetIndicatorTypeName(indicatorPair.IndicatorSecond);
            
            SetModelData(_availableKeywords, indicatorPair);
        }
        /// <summary>
        /// 改变坐标单个轴指代的指标
        /// </summary>
        /// <param name="indicator"></param>
        /// <param name="isFirst">true:横轴 false:竖轴</param>
        public void ChangeIndicator(IndicatorType indicator, bool isFirst)
        {
            //将切分器设置为等量不被覆盖的切分器，即每个不同指标值都能占一块，这样会导致每次切换时都会清空框选的内容
            //为避免这种情况，把只要有框选就应该使用的切分器设置为Average，目前最新的算法中可能没有覆盖其它切分器的情况了，因此这种划分框架是不需要的了
            this.SwitchPartitionType(PartitionType.Average);

            string newIndicatorName = AnalysisDefinition.GetIndicatorTypeName(indicator);

            if (isFirst)
                Model.HorIndicator = newIndicatorName;
            else
                Model.VerIndicator = newIndicatorName;

            // Existing dots are updated in place rather than rebuilt; only the changed axis is
            // re-read from each keyword's report, and the other axis keeps its value.
            if (Model.AllItems.Count() > 0)
            {
                foreach (var dotItem in Model.AllItems)
                {
                    SEMObjectSimplePerfBase simplePerf = GerKeywordReport(dotItem.Obj);

                    double newIndicatorValue = GetIndicator(simplePerf, indicator);

                    if (isFirst)
                        dotItem.HorValue = newIndicatorValue;
                    else
                        dotItem.VerValue = newIndicatorValue;
                }
            }

            Model.UpdateItems();
        }
        /// <summary>
        /// 根据关键词对象获取其对应报告对象，保证取得不会异常
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private SEMObjectSimplePerfBase GerKeywordReport(SEMObjectBase keyword)
        {
            SEMObjectSimplePerfBase report;
            // Dots are only built for keywords whose report query succeeded; if a query fails
            // here, an exception is thrown instead of returning null.
            if(KeywordReportManager.Manager.QueryReport(keyword, out report))
                return report;

            throw new Exception("不可能出现此情况");
        }


        private void SetModelData(IEnumerable<SEMObjectBase> keywords, IndicatorPair indicatorPair)
        {
            // Empty or missing keyword lists clear the model instead of assigning an empty list.
            if (keywords != null && keywords.Count() > 0)
                GenerateDotItems(keywords, indicatorPair);
            else
                Model.ClearData();
        }
        /// <summary>
        /// 判断关键词是否可用
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private static bool IsKeywordAvailable(SEMObjectBase keyword)
        {
            return KeywordReportManager.Manager.IsReportAvailable(keyword);
        }
        /// <summary>
        /// Static, so it fills the model of the shared Manager instance, not of the instance that
        /// called it.
        /// </summary>
        private static void GenerateDotItems(IEnumerable<SEMObjectBase> keywords, IndicatorPair indicatorPair)
        {
            List<DotDataItem> itemList = new List<DotDataItem>();
            SEMObjectSimplePerfBase simplePerf;
            foreach (SEMObjectBase keyword in keywords)
            {
                if (KeywordReportManager.Manager.QueryReport(keyword, out simplePerf) == true)
                {
                    // Impressions are stored as Expression alongside the two plotted values.
                    itemList.Add(new DotDataItem()
                    {
                        Name = keyword.Name,
                        HorValue = GetIndicator(simplePerf, indicatorPair.IndicatorFirst),
                        VerValue = GetIndicator(simplePerf, indicatorPair.IndicatorSecond),
                        Obj = keyword,
                        Expression = GetIndicator(simplePerf, IndicatorType.Expression)
                    });
                }
            }
            // Dots are handed over sorted by impressions, lowest first.
            TwoDimensionAnalysisManager.Manager.Model.AssignData(itemList.OrderBy(x => x.Expression));
        }

        /// <summary>
        /// 获取指标值
        /// </summary>
        /// <param name="simplePerf"></param>
        /// <param name="indicatorType"></param>
        /// <returns></returns>
        public static double GetIndicator(SEMObjectSimplePerfBase simplePerf, IndicatorType indicatorType)
        {
            switch (indicatorType)
            {
                case IndicatorType.Expression:
                    // Missing report figures count as zero.
                    return simplePerf.Impressions.GetValueOrDefault();
                case IndicatorType.Click:
                    return simplePerf.Clicks.GetValueOrDefault();
                case IndicatorType.CTR:
                    return simplePerf.CTR.GetValueOrDefault();
                case IndicatorType.CPM:
                    return simplePerf.AvgCPM.GetValueOrDefault();
                case IndicatorType.CPC:
                    return simplePerf.AvgCPC.GetValueOrDefault();
                case IndicatorType.Consumption:
                    return simplePerf.Cost.GetValueOrDefault();
                case IndicatorType.Conversion:
                    return simplePerf.Conversion.GetValueOrDefault();
                case IndicatorType.CVR:
                    {
                        double click = GetIndicator(simplePerf, IndicatorType.Click);
                        // A click count below 0.1 yields 0 instead of dividing; otherwise 4
                        // conversions over 50 clicks give 0.08.
                        if (click < 0.1)
                            return 0;
                        return GetIndicator(simplePerf, IndicatorType.Conversion) / click;
                    }
                case IndicatorType.CPA:
                    {
                        double conversion = GetIndicator(simplePerf, IndicatorType.Conversion);
                        // A conversion count below 0.001 yields 0; otherwise a cost of 120 over 3
                        // conversions gives 40.
                        if (conversion < 0.001)
                            return 0;
                        return GetIndicator(simplePerf, IndicatorType.Consumption) / conversion;
                    }
                default:
                    // Unlisted indicator types plot as 0.
                    return 0;
            }
        }
        /// <summary>
        /// Raised with the new type after every SwitchPartitionType call, including the implicit
        /// ones from indicator changes.
        /// </summary>
        public event Action<PartitionType> PartitionChanged;
        private void OnPartitionChanged(PartitionType partitionType)
        {
            if (PartitionChanged != null)
                PartitionChanged(partitionType);
        }
        /// <summary>
        /// 切换切分器
        /// </summary>
        /// <param name="partitionType"></param>
        public void SwitchPartitionType(PartitionType partitionType)
        {
            // The new partitioner is in place and the selection cleared before the views redraw,
            // and PartitionChanged is raised last, once the views have been refreshed.
            PartitionManager.Manager.SwitchPartitionType(partitionType);
            Model.CancelSelect();
            Model.UpdateAllViews();
            OnPartitionChanged(partitionType);
        }
	}

}
