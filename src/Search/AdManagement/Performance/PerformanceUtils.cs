/*
 * Keeps the shared performance-report date range for the ad editor and applies changes to it. A
 * date range control created here sends each choice to SetPerformanceDateRange. That method first
 * makes sure report data for the range exists, which may mean downloading it after account
 * confirmation and a dialog. It then stores the range in static fields, saves per-account
 * settings, clears the loaded performance and raises the static events that cancel loading,
 * refresh views and update the view-report button. ResetViewReport restores the ForJihua default
 * with today's dates. All state is static, so every caller and control shares one range.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Search.Presentation;
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using System.Linq;
using System.ComponentModel.Design;
using GarveRel.Search.Presentation.Controls;
namespace GarveRel.Search.AdManagement.Performance
{
    /// <summary>
    /// 效果数据工具类
    /// </summary>
    class PerformanceUtils
    {
        /// <summary>
        /// Separator placed between the two short dates; the same text forms the button label and
        /// the per-account saved range string.
        /// </summary>
        private const string SplitDateString = " - ";
        /// <summary>
        /// Current range kind and bounds, shared by every date control. They change only in
        /// SetPerformanceDateRange after EnsurePerformanceExist returns true, and in
        /// ResetViewReport, which restores these initial values.
        /// </summary>
        private static GarveRel.PhoenixManagementObjects.CommonDateRange s_commonDateRange = GarveRel.PhoenixManagementObjects.CommonDateRange.ForJihua;
        private static DateTime s_dtBegin = DateTime.Today;
        private static DateTime s_dtEnd = DateTime.Today;

        #region 事件
        /// <summary>
        /// Raised with a null sender; UpdateReport raises CancelLoading first, then
        /// RefreshPerformance.
        /// </summary>
        public static event EventHandler<EventArgs> RefreshPerformance;
        public static event EventHandler<EventArgs> CancelLoading;
        /// <summary>
        /// Receives the button text first and the drop-down item text second, from
        /// UpdateViewReportButton.
        /// </summary>
        public static event Action<string, string> ChangeViewReportButton;
        #endregion 事件

        #region 私有方法
        public static string ConvertToString(DateTime startDate, DateTime endDate)
        {
            // Both dates use the current culture's short date format, so the result reads "begin -
            // end" in that culture's form.
            return startDate.ToShortDateString() + SplitDateString + endDate.ToShortDateString();
        }
        /// <summary>
        /// 验证效果报告是否完整（不合法数据则返回false）
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private static bool PerformanceIsComplete(DateTime startDate, DateTime endDate)
        {
            // Besides returning the result, the check is cached in QuickEditorSourceObject, so
            // that flag always holds the latest checked range's state.
            bool isComplete = SEMObjectManagementManager.Manager.CheckPerformanceIsComplete(startDate, endDate);
            QuickEditorSourceObject.Instance.PerformanceIsComplete = isComplete;
            return isComplete;
        }

        /// <summary>
        /// 让用户可以选择要同步的效果报告
        /// 选择后开始同步
        /// </summary>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <param name="condition"></param>
        private static bool Download(DateTime dtBegin, DateTime dtEnd, ReportWorkerCondition condition)
        {
            // Without a confirmed account nothing is downloaded, and the caller treats the range
            // as unavailable.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return false;
            }
            using (DownloadDialogSimpleMessage frmDownload = new DownloadDialogSimpleMessage(condition))
            {
                // Only a Yes result counts as success; any other result returns false. After Yes,
                // completeness is checked again only to refresh the cached flag; that result is
                // ignored and true is returned.
                if (frmDownload.ShowDialog() == DialogResult.Yes)
                {
                    PerformanceIsComplete(dtBegin, dtEnd);
                    return true;
                }
            }
            return false;
        }
        #endregion 

        #region 公有方法
        /// <summary>
        /// 确保指定时间段效果报告已经存在
        /// 如果需要同步则返回false
        /// 否则返回true
        /// </summary>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public static bool EnsurePerformanceExist(DateTime dtBegin, DateTime dtEnd)
        {
            bool isWarning = false;
            // isWarning is false here, so the download path runs only when the stored report for
            // the range is incomplete; a complete range returns true at once.
            if (isWarning || !PerformanceIsComplete(dtBegin, dtEnd))
            {
                ReportWorkerCondition condition = SEMObjectManagementManager.Manager.GetWorkerCondition(WorkgroupType.Account, dtBegin, dtEnd, isWarning);
                // An empty set of date ranges in the worker condition means nothing needs
                // downloading, so the range is accepted as it is.
                if (condition.DateRange.Count() == 0)
                {
                    return true;
                }

                string tooltip;
                // When syncing is not allowed, the reason text from AllowableSync is shown and the
                // range is rejected without a download.
                if (!ServerSycnUtils.AllowableSync(SyncStatus.PerformanceDownload, out tooltip))
                {
                    SageMessageBox.Show(tooltip, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                return Download(dtBegin, dtEnd, condition);
            }
            return true;
        }
        /// <summary>
        /// 获取当前用户ID
        /// </summary>
        public static long CurrentAccountId
        {
            get
            {
                // -1 stands for no current account. ResetShowPerformance checks for it, while
                // UpdatePerformanceData stores settings under whatever id this returns.
                if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                    return SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
                else
                    return -1;
            }
        }
        /// <summary>
        /// 创建日期控件
        /// </summary>
        /// <returns></returns>
        public static DateRangeControl CreateDateRangeControl()
        {
            DateRangeControl dateRange = new DateRangeControl();
            // A new control starts on the range last accepted here, so every control created shows
            // the same shared selection.
            dateRange.SetCommonDateRange(s_commonDateRange, s_dtBegin, s_dtEnd);
            // The handlers are static, so a choice made in any control updates the one shared
            // state.
            dateRange.DateRangeChoosed += new Action<CommonDateRange, DateTime, DateTime>(DateRangeControl_DateRangeChoosed);
            dateRange.HideReport += new Action(DateRangeControl_HideReport);
            return dateRange;
        }

        /// <summary>
        /// Hiding the report from a control restores the default range, clears the show flag and
        /// reloads.
        /// </summary>
        private static void DateRangeControl_HideReport()
        {
            ResetViewReport();
        }
        /// <summary>
        /// 当前日期类型
        /// </summary>
        public static GarveRel.PhoenixManagementObjects.CommonDateRange CommonDateRange
        {
            get { return s_commonDateRange; }
        }
        /// <summary>
        /// 查看日期的开始时间
        /// </summary>
        public static DateTime BeginDateTime
        {
            get { return s_dtBegin; }
        }
        /// <summary>
        /// 查看日期的结束时间
        /// </summary>
        public static DateTime EndDateTime
        {
            get { return s_dtEnd; }
        }
        /// <summary>
        /// 用户选择了效果日期范围
        /// </summary>
        /// <param name="commonDateRange"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        private static void DateRangeControl_DateRangeChoosed(CommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            SetPerformanceDateRange(commonDateRange, dtBegin, dtEnd);
        }
        /// <summary>
        /// 设置效果显示
        /// </summary>
        /// <param name="commonDateRange"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        public static void SetPerformanceDateRange(CommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            // If data is missing and not downloaded, nothing changes: the previous range, settings
            // and button stay as they were.
            if (EnsurePerformanceExist(dtBegin, dtEnd))
            {
                // Order matters here. The static fields are set before UpdateViewReportButton,
                // which builds its text from them. Settings are saved before the reload that
                // Operate raises.
                s_commonDateRange = commonDateRange;
                s_dtBegin = dtBegin;
                s_dtEnd = dtEnd;
                UpdatePerformanceData(commonDateRange,dtBegin,dtEnd);
                Operate();
                UpdateViewReportButton();
            }
        }
        /// <summary>
        /// 更新效果数据
        /// </summary>
        /// <param name="commonDateRange"></param>
        /// <param name="dtBegin"></param>
        /// <param name="dtEnd"></param>
        private static void UpdatePerformanceData(CommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            // Each of the three per-account settings dictionaries is updated in place when the
            // account id exists and added to otherwise, so repeated choices never add a duplicate
            // key.
            PerformanceBase.ShowPerformance = true;
            if (CustomerSettingHelper.QuickEditorSettings.ShowPerformance.ContainsKey(CurrentAccountId))
            {
                CustomerSettingHelper.QuickEditorSettings.ShowPerformance[CurrentAccountId] = PerformanceBase.ShowPerformance;
            }
            else
            {
                CustomerSettingHelper.QuickEditorSettings.ShowPerformance.Add(CurrentAccountId, PerformanceBase.ShowPerformance);
            }

            // The range is saved as the display string from ConvertToString, so it follows the
            // culture's short date format.
            PerformanceBase.SelectedDateRange = new DateTime[] { dtBegin, dtEnd };
            string dateString = ConvertToString(dtBegin, dtEnd);
            if (CustomerSettingHelper.QuickEditorSettings.SelectedPerfDateRange.ContainsKey(CurrentAccountId))
            {
                CustomerSettingHelper.QuickEditorSettings.SelectedPerfDateRange[CurrentAccountId] = dateString;
            }
            else
            {
                CustomerSettingHelper.QuickEditorSettings.SelectedPerfDateRange.Add(CurrentAccountId, dateString);
            }

            // Any predefined kind, ForJihua included, counts as system performance; only
            // CustomDateRange sets it to false.
            PerformanceBase.IsSystemPerformance = commonDateRange != GarveRel.PhoenixManagementObjects.CommonDateRange.CustomDateRange;

            if (CustomerSettingHelper.QuickEditorSettings.IsSystemPerformance.ContainsKey(CurrentAccountId))
            {
                CustomerSettingHelper.QuickEditorSettings.IsSystemPerformance[CurrentAccountId] = PerformanceBase.IsSystemPerformance;
            }
            else
            {
                CustomerSettingHelper.QuickEditorSettings.IsSystemPerformance.Add(CurrentAccountId, PerformanceBase.IsSystemPerformance);
            }
        }
        private static void Operate()
        {
            // The wait cursor covers both clearing the loaded performance and the event calls that
            // reload it.
            using (var wc = new WaitCursor())
            {
                // Deleting comes first, so by the time RefreshPerformance handlers run, the
                // previously loaded performance is already gone.
                SEMObjectManagementManager.Manager.DeletePerformance();
                UpdateReport();
            }
        }
        /// <summary>
        /// 效果报告退出恢复
        /// </summary>
        public static void ResetShowPerformance()
        {
            PerformanceBase.ShowPerformance = false;
            // Only an existing entry is updated. With no account, or an account that has no entry
            // yet, the setting is left alone.
            if ((CurrentAccountId != -1) && CustomerSettingHelper.QuickEditorSettings.ShowPerformance.ContainsKey(CurrentAccountId))
            {
                CustomerSettingHelper.QuickEditorSettings.ShowPerformance[CurrentAccountId] = PerformanceBase.ShowPerformance;
            }
        }
        /// <summary>
        /// 效果报告退出恢复
        /// </summary>
        public static void ResetViewReport()
        {
            // These are the same values as the field initializers. The button is updated before
            // the report reload.
            s_commonDateRange = GarveRel.PhoenixManagementObjects.CommonDateRange.ForJihua;
            s_dtBegin = DateTime.Today;
            s_dtEnd = DateTime.Today;
            ResetShowPerformance();
            UpdateViewReportButton();
            UpdateReport();
        }
        /// <summary>
        /// 更新按钮显示文字
        /// </summary>
        public static void UpdateViewReportButton()
        {
            // With no subscriber, nothing is computed.
            if (ChangeViewReportButton != null)
            {
                string buttonText = string.Empty;//按钮上的文字
                string dropDownItemText = string.Empty;//下拉菜单中的文字

                string dataRangeText = ConvertToString(s_dtBegin, s_dtEnd);//需要显示的日期串
                // Named ranges show their resource label, a custom range shows the dates, and
                // ForJihua shows the report label. A kind not listed leaves the button text empty.
                switch (s_commonDateRange)
                {
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.Yesterday:
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.Last7Days:
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.LastWeek:
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.ThisMonth:
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.LastMonth:
                        buttonText = GenerateCommonDateRangeText(s_commonDateRange);
                        break;
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.CustomDateRange:
                        buttonText = dataRangeText;
                        break;
                    case GarveRel.PhoenixManagementObjects.CommonDateRange.ForJihua:
                        buttonText = SR.Report_ViewSearchMarketingReport;
                        break;
                }
                // The drop-down item shows the dates for every kind except ForJihua. For example,
                // a Last7Days range labels the button with the Last7Days text and the item with
                // "begin - end".
                if (s_commonDateRange == GarveRel.PhoenixManagementObjects.CommonDateRange.ForJihua)
                {
                    dropDownItemText = SR.Report_ViewSearchMarketingReport;
                }
                else
                {
                    dropDownItemText = dataRangeText;
                }
                ChangeViewReportButton(buttonText, dropDownItemText);
            }
        }

        /// <summary>
        /// 更新效果报表
        /// </summary>
        public static void UpdateReport()
        {
            // Cancel is raised before refresh, so handlers are told to stop the old load before a
            // new one is requested.
            if (CancelLoading != null)
            {
                CancelLoading(null, EventArgs.Empty);
            }

            if (RefreshPerformance != null)
            {
                RefreshPerformance(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 生成通用日期范围值
        /// </summary>
        /// <param name="commonDateRange"></param>
        /// <returns></returns>
        public static string GenerateCommonDateRangeText(CommonDateRange commonDateRange)
        {
            string tempDateRangeValue = string.Empty;
            // Only the five named kinds have text; CustomDateRange, ForJihua and any other kind
            // return an empty string.
            switch (commonDateRange)
            {
                case CommonDateRange.Yesterday:
                    tempDateRangeValue = SR.DateRange_Yesterday;
                    break;
                case CommonDateRange.Last7Days:
                    tempDateRangeValue = SR.DateRange_Last7Days;
                    break;
                case CommonDateRange.LastWeek:
                    tempDateRangeValue = SR.DateRange_LastWeek;
                    break;
                case CommonDateRange.ThisMonth:
                    tempDateRangeValue = SR.DateRange_ThisMonth;
                    break;
                case CommonDateRange.LastMonth:
                    tempDateRangeValue = SR.DateRange_LastMonth;
                    break;
            }
            return tempDateRangeValue;
        }

        /// <summary>
        /// 生成日期范围值
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static string GenarateDateRangeText(DateTime begin, DateTime end)
        {
            // Gives the same output as ConvertToString.
            return ConvertToString(begin, end);
        }
        #endregion 公有方法
    }
}
