/*
 * Holds the state of one data analysis session in a lazily created shared instance: the keyword
 * set, the analysis type, the indicator pair, and the current and original date ranges.
 * StartDataAnalysis runs a fixed sequence: it clears the two-dimension chart model, sets the
 * type's default pair without pushing it, captures the original date range from PerformanceUtils,
 * and initialises the keyword report before switching to that range, which is where the chart gets
 * its keywords. The Prepare methods record the view and parent the user came from and copy
 * KeywordSourceManager's source without duplicates. Later changes of type, pair, single indicator
 * or date range update this state and forward the change to TwoDimensionAnalysisManager, with date
 * changes first accepted by KeywordReportManager. TakeKeywordsBackToAccountManagement turns the
 * selected keywords into a cache filter named after the analysis type and partition area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Utils;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// 数据分析管理类
    /// </summary>
    public class DataAnalysisManager
    {
        #region 私有成员
        /// <summary>
        /// 用于多线程的同步
        /// </summary>
        private static object _asyncObj = new object();
        
        /// <summary>
        /// 如果已经导航故曲线分析界面了
        /// </summary>
        public bool IsNavigationSelectedKeywords { get; private set; }

        /// <summary>
        /// 曲线分析界面导航以来的视图
        /// </summary>
        public SEMViewMode NavigationViewMode { get; private set; }
        /// <summary>
        /// 曲线分析界面导航以来的当前ID
        /// </summary>
        public SEMObjectBase NavigationObejct { get; private set; }
        #endregion

        #region 单件相关
        /// <summary>
        /// 静态对象
        /// </summary>
        private static DataAnalysisManager _manager = null;
        /// <summary>
        /// DataAnalysisManager对象
        /// </summary>
        public static DataAnalysisManager Manager
        {
            // Double-checked locking: the outer test avoids taking the lock once the instance
            // exists, and the inner test stops two threads that both saw null from each creating
            // an instance.
            get
            {
                if (_manager == null)
                {
                    lock (_asyncObj)
                    {
                        if (_manager == null)
                        {
                            _manager = new DataAnalysisManager();
                        }
                    }
                }
                return _manager;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private DataAnalysisManager()
        {
        }
        #endregion

        #region 启动分析
        /// <summary>
        /// 开始数据分析
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        public void StartDataAnalysis(AnalysisType analysisType)
        {
            // Order matters here. Listeners hear BeginStarted before anything is reset, and the
            // original date range must be captured before InitReport reads it. DataAnalysisStarted
            // fires only after the report and the date range are in place.
            OnBeginStarted();
            InitTwoDimensionChart();
            // Passing false stores the default pair without calling ChangeIndicatorPair; the chart
            // is fed later by SetKeywords inside SwitchCurrentDateRange, which runs from
            // InitReport.
            SetCurrentAnalysisType(analysisType, false);
            InitDateRange();
            MainWindowEventUtils.UpdateMainWindow();
            InitReport();
            OnDataAnalysisStart();
        }

        /// <summary>
        /// 初始化二维分析视图
        /// </summary>
        private void InitTwoDimensionChart()
        {
            TwoDimensionAnalysisManager.Manager.Model.ClearData();
        }

        /// <summary>
        /// 数据分析已开始的通知
        /// </summary>
        public event Action DataAnalysisStarted;
        /// <summary>
        /// 通知数据分析已开始
        /// </summary>
        private void OnDataAnalysisStart()
        {
            // Copying the delegate to a local means a handler removed between the null test and
            // the call cannot cause a NullReferenceException; every raise method below uses the
            // same pattern.
            Action handler = this.DataAnalysisStarted;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// 开始启动分析的通知
        /// </summary>
        public event Action BeginStarted;
        /// <summary>
        /// 通知开始启动分析
        /// </summary>
        private void OnBeginStarted()
        {
            Action handler = this.BeginStarted;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion

        #region 分析关键字选择
        /// <summary>
        /// 用于分析的关键字列表
        /// </summary>
        private List<SEMObjectBase> _keywords = new List<SEMObjectBase>();

        /// <summary>
        /// Exposes the live list rather than a copy. Each Prepare call clears and refills this same
        /// instance, so anyone holding the reference sees the new contents.
        /// </summary>
        public List<SEMObjectBase> Keywords { get { return _keywords; } }
        /// <summary>
        /// 设置访问源的关键字列表
        /// </summary>
        /// <param name="keywords">关键字列表</param>
        private void SetKeywordsSource(IEnumerable<SEMObjectBase> keywords)
        {
            // Clear then AddRange with Distinct, so an object that appears twice in the source (by
            // SEMObjectBase's equality) is kept only once; a null argument makes Distinct throw
            // after the list has already been cleared.
            _keywords.Clear();
            _keywords.AddRange(keywords.Distinct());
        }

        /// <summary>
        /// 从当前层级准备关键字源
        /// </summary>
        public void PrepareCurrentLevelKeywordSource()
        {
            // The current view mode and parent are recorded as the navigation origin, with
            // IsNavigationSelectedKeywords false to mark a whole-level source.
            SEMViewMode viewMode = QuickEditorSourceObject.Instance.CurrentViewMode;
            SEMObjectBase parent = QuickEditorSourceObject.Instance.CurrentParent;
            IsNavigationSelectedKeywords = false;
            NavigationViewMode = viewMode;
            NavigationObejct = parent;
            // Only Material and Monitor views prepare a new source. In any other view,
            // KeywordSourceManager's existing source is copied as it stands.
            if (viewMode == SEMViewMode.Material)
            {
                KeywordSourceManager.Manager.PrepareFromMaterialLevel(parent);
            }
            else if (viewMode == SEMViewMode.Monitor)
            {
                KeywordSourceManager.Manager.PrepareFromMonitorLevel(parent);
            }
            SetKeywordsSource(KeywordSourceManager.Manager.KeywordSource);
        }

        /// <summary>
        /// 从选中的关键字准备关键字源
        /// </summary>
        /// <param name="semObjs">选中的关键字</param>
        public void PrepareFromSelectedKeywords(IEnumerable<SEMObjectBase> semObjs)
        {
            // True marks that the keywords came from an explicit selection rather than from the
            // whole current level; the origin view and parent are still recorded.
            IsNavigationSelectedKeywords = true;
            NavigationViewMode = QuickEditorSourceObject.Instance.CurrentViewMode;
            NavigationObejct = QuickEditorSourceObject.Instance.CurrentParent;
            KeywordSourceManager.Manager.PrepareFromSelectedKeywords(semObjs);
            SetKeywordsSource(KeywordSourceManager.Manager.KeywordSource);
        }

        /// <summary>
        /// 从选中的监控对象准备关键字源
        /// </summary>
        /// <param name="semObjs">选中的监控对象</param>
        public void PrepareFromSelectedMonitors(IEnumerable<SEMObjectBase> semObjs)
        {
            // Same as the keyword case, but the selected monitor objects are handed to
            // KeywordSourceManager, and whatever source it then holds is copied.
            IsNavigationSelectedKeywords = true;
            NavigationViewMode = QuickEditorSourceObject.Instance.CurrentViewMode;
            NavigationObejct = QuickEditorSourceObject.Instance.CurrentParent;
            KeywordSourceManager.Manager.PrepareFromSelectedMonitors(semObjs);
            SetKeywordsSource(KeywordSourceManager.Manager.KeywordSource);
        }
        #endregion

        #region 当前分析类型
        /// <summary>
        /// 当前分析类型
        /// </summary>
        private AnalysisType _currentAnalysisType;
        /// <summary>
        /// 当前分析类型
        /// </summary>
        public AnalysisType CurrentAnalysisType { get { return _currentAnalysisType; } }
        /// <summary>
        /// 当前指标组合
        /// </summary>
        private IndicatorPair _currentIndicatorPair;
        /// <summary>
        /// 当前的指标组合
        /// </summary>
        public IndicatorPair CurrentIndicatorPair { get { return _currentIndicatorPair; } }
        /// <summary>
        /// 当前的第一个指标名称
        /// </summary>
        public String FirstIndicatorName
        {
            get
            {
                // The pair is null until an analysis type has been set, so both name properties
                // return an empty string before StartDataAnalysis runs.
                if (CurrentIndicatorPair != null)
                {
                    return AnalysisDefinition.GetIndicatorTypeName(CurrentIndicatorPair.IndicatorFirst);
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// 当前的第二个指标名称
        /// </summary>
        public String SecondIndicatorName
        {
            get
            {
                if (CurrentIndicatorPair != null)
                {
                    return AnalysisDefinition.GetIndicatorTypeName(CurrentIndicatorPair.IndicatorSecond);
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// 分析类型改变的通知
        /// </summary>
        public event Action<AnalysisType> CurrentAnalysisTypeChanged;
        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="type">新的分析类型</param>
        private void OnCurrentAnalysisTypeChanged(AnalysisType type)
        {
            Action<AnalysisType> handler = this.CurrentAnalysisTypeChanged;
            if (handler != null)
            {
                handler(type);
            }
        }
        /// <summary>
        /// 当前指标改变的通知
        /// </summary>
        public event Action<IndicatorPair> CurrentIndicatorPairChanged;
        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="pair">新的指标组合</param>
        private void OnCurrentIndicatorChanged(IndicatorPair pair)
        {
            Action<IndicatorPair> handler = this.CurrentIndicatorPairChanged;
            if (handler != null)
            {
                handler(pair);
            }
        }

        /// <summary>
        /// 获取当前对应的默认指标组合
        /// </summary>
        /// <param name="analysisType">当前分析类型</param>
        /// <returns>对应的默认指标组合</returns>
        private static IndicatorPair GetDefaultIndicatorPair(
            AnalysisType analysisType)
        {
            return AnalysisDefinition.GetDefaultIndicatorPair(analysisType);
        }

        /// <summary>
        /// 分析类型
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        /// <param name="updateData">是否同步更新后台数据源</param>
        public void SetCurrentAnalysisType(AnalysisType analysisType, bool updateData)
        {
            // The type is stored first, the pair second, and the event raised last, so
            // CurrentAnalysisTypeChanged handlers already see the type's default pair in
            // CurrentIndicatorPair.
            _currentAnalysisType = analysisType;
            SwitchCurrentIndicatorPair(GetDefaultIndicatorPair(analysisType), updateData);
            OnCurrentAnalysisTypeChanged(_currentAnalysisType);
        }

        /// <summary>
        /// 设置分析类型和默认指标组合同时会更新数据源
        /// </summary>
        /// <param name="analysisType">分析类型</param>
        private void SetCurrentAnalysisType(AnalysisType analysisType)
        {
            // This overload always pushes the new pair to the chart; it is used for switches made
            // after start-up.
            SetCurrentAnalysisType(analysisType, true);
        }

        /// <summary>
        /// 分析类型改变
        /// </summary>
        /// <param name="analysisType">新的分析类型</param>
        public void SwitchCurrentAnalysisType(AnalysisType analysisType)
        {
            // Choosing the type already active does nothing, which keeps any indicators the user
            // picked. A different type resets the pair to that type's default and reloads the
            // chart.
            if (_currentAnalysisType != analysisType)
            {
                SetCurrentAnalysisType(analysisType);
            }
        }
        /// <summary>
        /// 切换到新的指标组合
        /// </summary>
        /// <param name="indicatorPair">新的指标组合</param>
        /// <param name="updateData">数据分析工具是否需要同时更新数据源</param>
        private void SwitchCurrentIndicatorPair(IndicatorPair indicatorPair, bool updateData)
        {
            // The test uses IndicatorPair's != operator. If that operator is not defined, this is
            // a reference comparison, and an equal but distinct pair still counts as a change.
            if (_currentIndicatorPair != indicatorPair)
            {
                //保存新的指标组合
                _currentIndicatorPair = new IndicatorPair(indicatorPair);
                //发起指标变换
                if (updateData)
                {
                    // On the start-up path, updateData is false, so only the stored pair changes
                    // and TwoDimensionAnalysisManager is left alone.
                    TwoDimensionAnalysisManager.Manager.ChangeIndicatorPair(_currentIndicatorPair);
                }
            }
        }
        /// <summary>
        /// 切换指标组合
        /// </summary>
        /// <param name="indicatorPair">新的指标组合</param>
        public void SwitchCurrentIndicatorPair(IndicatorPair indicatorPair)
        {
            // Public switches always push the new pair to the two-dimension manager.
            SwitchCurrentIndicatorPair(indicatorPair, true);
        }

        /// <summary>
        /// 切换指标组合的其中一个指标
        /// </summary>
        /// <param name="indicator">新的指标</param>
        /// <param name="isFirst">是否是分析视图中的第一个指标</param>
        public void SwitchCurrentIndicator(
            IndicatorType indicator, bool isFirst)
        {
            // A pair must already be set by StartDataAnalysis or SetCurrentAnalysisType; otherwise
            // _currentIndicatorPair is null and this dereference throws.
            IndicatorType temp = isFirst ?
                _currentIndicatorPair.IndicatorFirst : _currentIndicatorPair.IndicatorSecond;
            // Picking the indicator that is already in place is a no-op. Otherwise the stored pair
            // is changed in place, which is why it is a separate object from AnalysisDefinition's
            // static pairs, and only the changed side is sent to the chart.
            if (temp != indicator)
            {
                if (isFirst)
                {
                    _currentIndicatorPair.IndicatorFirst = indicator;
                }
                else
                {
                    _currentIndicatorPair.IndicatorSecond = indicator;
                }
                //发起指标变换
                TwoDimensionAnalysisManager.Manager.ChangeIndicator(indicator, isFirst);
            }
        }
        #endregion

        #region 日期选择
        /// <summary>
        /// 当前的时间范围
        /// </summary>
        private CommonDateRange _currentDateRange = CommonDateRange.MaxDateRange;

        /// <summary>
        /// 是否存在原始的时间范围
        /// </summary>
        private bool _hasOriginDateRange;
        /// <summary>
        /// 为分析结果设置的原始时间范围,不可能是今日或者昨日
        /// </summary>
        private CommonDateRange _originDateRange;
        /// <summary>
        /// 为分析结果设置的原始开始时间
        /// </summary>
        private DateTime _originBeginDateTime;
        /// <summary>
        /// 为分析结果设置的原始结束时间
        /// </summary>
        private DateTime _originEndDateTime;

        /// <summary>
        /// 获取是否存在原始日期范围
        /// </summary>
        public bool HasOriginDateRange { get { return _hasOriginDateRange; } }
        /// <summary>
        /// 获取原始日期范围
        /// </summary>
        public CommonDateRange OriginDateRange
        {
            get
            {
                return _originDateRange;
            }
        }
        /// <summary>
        /// 获取原始开始时间
        /// </summary>
        public DateTime OriginBeginDateTime { get { return _originBeginDateTime; } }
        /// <summary>
        /// 获取原始结束时间
        /// </summary>
        public DateTime OriginEndDateTime { get { return _originEndDateTime; } }
        /// <summary>
        /// 现在的日期范围,由于今日和昨日的存在会和originDateRange不相等
        /// </summary>
        public CommonDateRange CurrentDateRange { get { return _currentDateRange; } }
        /// <summary>
        /// 日期范围改变的通知
        /// </summary>
        public event Action DateRangeChanged;
        /// <summary>
        /// 通知日期范围已经改变
        /// </summary>
        private void OnDateRangeChanged()
        {
            Action handler = this.DateRangeChanged;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// The current range is reset to MaxDateRange and announced first. The promotion view's
        /// range and its bounds, as held by PerformanceUtils, then become the original range.
        /// </summary>
        public void InitDateRange()
        {
            _currentDateRange = CommonDateRange.MaxDateRange;
            OnDateRangeChanged();

            CommonDateRange commonDateRange = PerformanceUtils.CommonDateRange;
            DateTime begin = PerformanceUtils.BeginDateTime;
            DateTime end = PerformanceUtils.EndDateTime;
            SetOriginDateRange(commonDateRange, begin, end);
        }

        /// <summary>
        /// 设置原始日期范围
        /// </summary>
        /// <param name="originDateRange">原始的推广界面的时间范围</param>
        /// <param name="begin">分析的开始时间</param>
        /// <param name="end">分析的结束时间</param>
        private void SetOriginDateRange(CommonDateRange originDateRange, DateTime begin, DateTime end)
        {
            // Today, Yesterday and MaxDateRange count as having no original range. The enum value
            // is still stored, but the begin and end times keep whatever the previous call left in
            // them.
            switch (originDateRange)
            {
                case CommonDateRange.Today:        //如果是推广界面的今日昨日和total认为原始日期范围不存在.
                case CommonDateRange.Yesterday:
                case CommonDateRange.MaxDateRange:
                    _hasOriginDateRange = false;
                    _originDateRange = originDateRange;
                    break;
                default:
                    _hasOriginDateRange = true;
                    _originDateRange = originDateRange;
                    _originBeginDateTime = begin;
                    _originEndDateTime = end;
                    break;
            }
        }

        /// <summary>
        /// 切换时间范围
        /// </summary>
        /// <param name="dateRange">新的时间范围</param>
        public void SwitchCurrentDateRange(CommonDateRange dateRange)
        {
            // MaxDateRange is ignored completely: no report switch, no event and no chart reload.
            // So when the original range is MaxDateRange, start-up leaves the current range at the
            // value InitDateRange set.
            if (dateRange != CommonDateRange.MaxDateRange)
            {
                DateTime begin, end;
                // The OriginDateRange member reuses the stored bounds instead of computing them.
                if (dateRange == CommonDateRange.OriginDateRange)
                {
                    begin = _originBeginDateTime;
                    end = _originEndDateTime;
                }
                else
                {
                    // CommonDateRangeUtils is refreshed before its lookup; the returned array
                    // holds the begin at index 0 and the end at index 1.
                    CommonDateRangeUtils.InitDateRange();
                    DateTime[] dateTimes = CommonDateRangeUtils.GetDateRange(dateRange);
                    begin = dateTimes[0];
                    end = dateTimes[1];
                }
                
                // State changes only if KeywordReportManager accepts the switch. On false, the
                // current range, the event and the chart stay as they were.
                if (KeywordReportManager.Manager.SwitchCurrentDateRange(dateRange, begin, end))
                {
                    // The range is stored and announced first, and then the chart is reloaded with
                    // the current keyword list and indicator pair.
                    _currentDateRange = dateRange;
                    OnDateRangeChanged();
                    TwoDimensionAnalysisManager.Manager.SetKeywords(Keywords, CurrentIndicatorPair);
                }
            }
        }

        /// <summary>
        /// 切换日期范围到最初的日期范围
        /// </summary>
        public void SwitchCurrentDateRangeToOriginDateRange()
        {
            // Passes the stored original enum value. For example, an original Today takes the
            // computed Today path, while an original MaxDateRange does nothing.
            SwitchCurrentDateRange(OriginDateRange);
        }

        #endregion

        #region 报告初始化
        /// <summary>
        /// 初始化报告
        /// </summary>
        private void InitReport()
        {
            // The report is initialised before the range switch, so the switch and the SetKeywords
            // call it makes work on a fresh report.
            KeywordReportManager.Manager.InitReport();
            SwitchCurrentDateRange(_originDateRange);
        }
        #endregion

        #region 计算分析得到的开始与结束日期
        /// <summary>
        /// Returns a two-element array holding the begin and then the end. MaxDateRange gives
        /// MaxValue followed by MinValue, so begin is later than end. Every range other than Today
        /// and Yesterday returns the stored original bounds, not the bounds computed in
        /// SwitchCurrentDateRange.
        /// </summary>
        public DateTime[] GetDateTimeRange()
        {
            switch (CurrentDateRange)
            {
                case CommonDateRange.Today:
                case CommonDateRange.Yesterday:
                    return KeywordReportManager.Manager.GetDateTimeRange(CurrentDateRange);
                case CommonDateRange.MaxDateRange:
                    return new DateTime[] { DateTime.MaxValue, DateTime.MinValue };
                default:
                    return new DateTime[] { OriginBeginDateTime, OriginEndDateTime };
            }
        }
        #endregion

        #region 把选定的关键字带回账户管理界面
        public void TakeKeywordsBackToAccountManagement()
        {
            using (
            Shared.LoadingTool<Shared.ProgressForm> loading = new Shared.LoadingTool<Shared.ProgressForm>(()=>
            {
                // The factory sets the culture of the thread it runs on to CultureChanger's
                // culture, so SR.DA_Loading and the form text resolve in the selected language.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture= Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                Shared.ProgressForm pg=new Shared.ProgressForm(SR.DA_Loading);
                
                // The cancel button is hidden, so the steps below run to completion once started.
                pg.SetCancelButtonVisible(false);
                return pg;
            })
        )
            {
                // Four progress steps are set up, and progress is reported at 2, 3 and 4 as the
                // work advances.
                loading.LoadingForm.SetMaxProgress(4);
                // BackToAccountManagement is raised before the filter is built, so listeners can
                // switch views while the progress form is shown.
                OnBackToAccountManagement();
                MainWindowEventUtils.UpdateMainWindow();
                loading.LoadingForm.RefreshProgress(null, 2);

                // The number returned from the selected keywords is passed on to SetCacheFilter.
                int cacheNum = SEMObjectCacheFilterUtil.SetCacheFilterNumber(
                   SelectedKeywordsManager.Manager.SelectedKeywords
                   );



                // The area and both indicators are copied into locals now, so the label lambda
                // uses these values even if the selection or pair changes later.
                // CurrentAnalysisType, however, is read only when the lambda runs.
                PartitionAreas area = SelectedKeywordsManager.Manager.SelectedPartitionArea;
                IndicatorType firstIndicator = CurrentIndicatorPair.IndicatorFirst;
                IndicatorType secondIndicator = CurrentIndicatorPair.IndicatorSecond;
                MainWindowEventUtils.UpdateMainWindow();
                loading.LoadingForm.RefreshProgress(null, 3);
                // The label is "<analysis type name> - <area name>". ALL uses the
                // selected-keywords text, and every other area is described by high/low indicator
                // wording. The filter is limited to OrderItem objects.
                FilterManager.Instance.SetCacheFilter(() =>
                {
                    String areaName;

                    switch (area)
                    {
                        case PartitionAreas.ALL:
                            areaName = SR.DA_Selected_Keywords;
                            break;
                        default:
                            String indicator1Name = AnalysisDefinition.GetIndicatorTypeName(firstIndicator);
                            String indicator2Name = AnalysisDefinition.GetIndicatorTypeName(secondIndicator);

                            areaName = ConcatIndicatorText(indicator1Name, indicator2Name, area);
                            break;
                    }
                    return AnalysisDefinition.GetAnalysisTypeName(CurrentAnalysisType) +
                        " - " + areaName;
                }, cacheNum, new List<SEMObjectType>() { SEMObjectType.OrderItem });
                loading.LoadingForm.RefreshProgress(null, 4);
            }
        }
        /// <summary>
        /// Quadrants A to D describe both indicators. For example, with area B, first "Click" and
        /// second "CPC", the result is Low(Click) - High(CPC). The halves AB and CD describe only
        /// the second indicator, and BC and AD only the first. Any other area gives an empty
        /// string.
        /// </summary>
        private String ConcatIndicatorText
            (String first, String second, PartitionAreas area)
        {
            switch (area)
            {
                case PartitionAreas.A:
                    return SR.DA_Indicator_High(first) + " - " + SR.DA_Indicator_High(second);
                case PartitionAreas.B:
                    return SR.DA_Indicator_Low(first) + " - " + SR.DA_Indicator_High(second);
                case PartitionAreas.C:
                    return SR.DA_Indicator_Low(first) + " - " + SR.DA_Indicator_Low(second);
                case PartitionAreas.D:
                    return SR.DA_Indicator_High(first) + " - " + SR.DA_Indicator_Low(second);
                case PartitionAreas.AB:
                    return SR.DA_Indicator_High(second);
                case PartitionAreas.CD:
                    return SR.DA_Indicator_Low(second);
                case PartitionAreas.BC:
                    return SR.DA_Indicator_Low(first);
                case PartitionAreas.AD:
                    return SR.DA_Indicator_High(first);
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Raised at the start of TakeKeywordsBackToAccountManagement, before the cache filter is
        /// set.
        /// </summary>
        public event Action BackToAccountManagement;
        private void OnBackToAccountManagement()
        {
            Action handler = this.BackToAccountManagement;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion
    }
}
