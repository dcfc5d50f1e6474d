/*
 * Keeps one process-wide Beidou performance date range and drives the UI around it. A range chosen
 * on a control from CreateBeidouDateRangeControl goes to SetPerformanceDateRange. That method
 * first calls EnsurePerformanceExist, which checks the current parent's stored performance and
 * shows a download dialog when the check fails. Only when that call returns true are the static
 * fields, the shared BeidouCommonDateRangeUtils settings and BeidouSourceObject's performance
 * fields updated; subscribers are then told to cancel loading, refresh and relabel the view-report
 * button. EnsurePerformanceExistAndExport turns a checked tree selection into ID lists for a
 * download-and-export dialog. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;

using GarveRel.Beidou.Manager;
using GarveRel.Beidou.Performance;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

using GarveRel.Search.Presentation;
using GarveRel.Beidou;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Performance
{
    internal class BeidouPerformanceUtils
    {
        /// <summary>
        /// Goes between the two short dates in every range text built here: ConvertToString(d1, d2)
        /// gives d1's short date, this separator, then d2's short date.
        /// </summary>
        private const string SplitDateString = " 至 ";

        /// <summary>
        /// These start as AllTime with both dates set to today, the same values ResetViewReport
        /// restores. SetPerformanceDateRange changes all three together, and only after the
        /// performance check passes.
        /// </summary>
        private static BeidouCommonDateRange s_commonDateRange = BeidouCommonDateRange.AllTime;
        private static DateTime s_dtBegin = DateTime.Today;
        private static DateTime s_dtEnd = DateTime.Today;

        /// <summary>
        /// Raised by UpdateReport with a null sender, always after CancelLoading.
        /// </summary>
        public static event EventHandler<EventArgs> RefreshPerformance;

        public static event EventHandler<EventArgs> CancelLoading;

        public static string ConvertToString(DateTime startDate, DateTime endDate)
        {
            return startDate.ToShortDateString() + SplitDateString + endDate.ToShortDateString();
        }

        /// <summary>
        /// Returns true without asking the manager when the current parent's ID is negative, so
        /// EnsurePerformanceExist never downloads for such a parent. Otherwise the manager decides
        /// from the parent, type and dates.
        /// </summary>
        private static bool PerformanceIsComplete(SEMObjectDetailType type, DateTime startDate, DateTime endDate)
        {
            if (QuickEditorSourceObject.Instance.CurrentParent.ID < 0)
            {
                return true;
            }
            bool isComplete = SEMObjectManagementManager.Manager.CheckBeidouPerformanceIsComplete(QuickEditorSourceObject.Instance.CurrentParent, type, startDate, endDate);
            return isComplete;
        }

        /// <summary>
        /// Returns false before any dialog if the account is not confirmed. Otherwise it returns
        /// true only when the dialog closes with Yes, so cancelling or any other result counts as
        /// failure. The type and dates are not read here; the condition carries the request.
        /// </summary>
        private static bool Download(SEMObjectDetailType type, DateTime dtBegin, DateTime dtEnd, ReportWorkerCondition condition)
        {
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return false;
            }
            using (DownloadDialogSimpleMessage dialog = new DownloadDialogSimpleMessage(condition))
            {
                if (dialog.ShowDialog() == DialogResult.Yes)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the parent's level to the statistics level one step below it. A campaign parent
        /// gets ad-group statistics and an ad-group parent gets word statistics. Every other type,
        /// including the account level, gets campaign statistics.
        /// </summary>
        private static GarveRel.Beidou.BeidouStatRange GetStateRange(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    return BeidouStatRange.AdGroup;
                case SEMObjectDetailType.BeidouAdGroup:
                    return BeidouStatRange.Word;
                default:
                    return BeidouStatRange.Campaign;
            }
        }

        /// <summary>
        /// Returns true when nothing needs downloading: either the completeness check passes or the
        /// condition built for the current parent has no dates left. If sync does not allow a
        /// performance download, it shows the message and returns false. Otherwise the dialog's
        /// result decides.
        /// </summary>
        public static bool EnsurePerformanceExist(SEMObjectDetailType type, DateTime dtBegin, DateTime dtEnd)
        {
            //仅在需要强制下载或者数据不完整时才调用
            //比如下载明天的数据时，需要强制下载
            bool forceDownload = false;
            if (forceDownload || !PerformanceIsComplete(type, dtBegin, dtEnd))
            {
                // The request covers only the current parent's ID, at the statistics level
                // GetStateRange picks for that parent's type.
                ReportWorkerCondition condition = SEMObjectManagementManager.Manager.GetBeidouWorkerCondition(
                    WorkgroupType.EditorSearch,
                    dtBegin,
                    dtEnd,
                    forceDownload,
                    SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(type),
                    GetStateRange(QuickEditorSourceObject.Instance.CurrentParentDetailType),
                    new long[] { QuickEditorSourceObject.Instance.CurrentParent.ID },
                    QuickEditorSourceObject.Instance.CurrentParent, type);

                //如果在分区内，已经有数据了
                if (condition.DateRange.Count() == 0)
                {
                    return true;
                }
                string message;
                if (!ServerSycnUtils.AllowableSync(SyncStatus.PerformanceDownload, out message))
                {
                    SageMessageBox.Show(message, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                return Download(type, dtBegin, dtEnd, condition);
            }
            return true;
        }


        public static long CurrentAccountId
        {
            get
            {
                // -1 stands for no current account.
                return ((SEMObjectManagementManager.Manager.CurrentAccount != null) ? SEMObjectManagementManager.Manager.CurrentAccount.AccountId : -1);
            }
        }

        /// <summary>
        /// Every control made here feeds the user's choice straight into SetPerformanceDateRange
        /// through a static handler.
        /// </summary>
        public static BeidouDateRangeControl CreateBeidouDateRangeControl(SEMObjectDetailType type)
        {
            BeidouDateRangeControl dateRangeControl = new BeidouDateRangeControl(type);
            dateRangeControl.DateRangeChoosed += new Action<SEMObjectDetailType, BeidouCommonDateRange, DateTime, DateTime>(DateRangeControl_DateRangeChoosed);
            return dateRangeControl;
        }


        /// <summary>
        /// The setter changes only the range kind: the dates, the shared settings and the UI stay
        /// as they are.
        /// </summary>
        public static GarveRel.Beidou.Performance.BeidouCommonDateRange CommonDateRange
        {
            get { return s_commonDateRange; }
            set { s_commonDateRange = value; }
        }


        public static DateTime BeginDateTime
        {
            get { return s_dtBegin; }
        }


        public static DateTime EndDateTime
        {
            get { return s_dtEnd; }
        }


        /// <summary>
        /// UpdateViewReportButton and UpdateViewReportButtonForNoReport pass it the button text
        /// first and the drop-down text second.
        /// </summary>
        public static event Action<string, string> ChangeViewReportButton;


        public static event Action ViewReportClick;


        private static void DateRangeControl_DateRangeChoosed(SEMObjectDetailType type, BeidouCommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            SetPerformanceDateRange(type, commonDateRange, dtBegin, dtEnd);
        }

        /// <summary>
        /// If the check or the download fails, nothing changes: the fields, the shared settings and
        /// the UI keep the previous range.
        /// </summary>
        public static void SetPerformanceDateRange(SEMObjectDetailType type, BeidouCommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            if (EnsurePerformanceExist(type, dtBegin, dtEnd))
            {
                s_commonDateRange = commonDateRange;
                s_dtBegin = dtBegin;
                s_dtEnd = dtEnd;

                BeidouCommonDateRangeUtils.HasRecentUse = true;
                // 必须最先设置BeidouCommonDateRange，否则Time_Changed方法中判断时会截断日期范围中的时间部分
                if (commonDateRange == BeidouCommonDateRange.Custom)
                {
                    // A Custom choice is stored under Custom as well as under Avalid, so Custom
                    // keeps the user's own dates. Every other choice updates only Avalid.
                    BeidouCommonDateRangeUtils.SetCustomDateRange(BeidouCommonDateRange.Custom, new DateTime[] { s_dtBegin, s_dtEnd });
                }
                BeidouCommonDateRangeUtils.SetCustomDateRange(BeidouCommonDateRange.Avalid, new DateTime[] { s_dtBegin, s_dtEnd });

                // Records the parent, level and dates that the shown performance belongs to, taken
                // from the current parent at the time of the call, and switches performance
                // display on.
                BeidouSourceObject.Instance.PerfParent = QuickEditorSourceObject.Instance.CurrentParent;
                BeidouSourceObject.Instance.PerfType = QuickEditorSourceObject.Instance.CurrentParentDetailType;
                BeidouSourceObject.Instance.PerfStartDate = dtBegin;
                BeidouSourceObject.Instance.PerfEndDate = dtEnd;
                BeidouSourceObject.Instance.ShowPerformance = true;

                // The report refreshes under a wait cursor before the button is relabelled from
                // the new range.
                UpdatePerformanceData(commonDateRange, dtBegin, dtEnd);
                Operate();
                UpdateViewReportButton();
            }
        }

        private static void UpdatePerformanceData(BeidouCommonDateRange commonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
        }

        private static void Operate()
        {
            // The using block releases the wait cursor even if a refresh handler throws.
            using (WaitCursor cursor = new WaitCursor())
            {
                UpdateReport();
                return;
            }
        }

        /// <summary>
        /// Restores the defaults, then relabels and refreshes. It leaves the
        /// BeidouCommonDateRangeUtils settings and the BeidouSourceObject fields unchanged.
        /// </summary>
        public static void ResetViewReport()
        {
            s_commonDateRange = BeidouCommonDateRange.AllTime;
            s_dtBegin = DateTime.Today;
            s_dtEnd = DateTime.Today;
            UpdateViewReportButton();
            UpdateReport();
        }

        /// <summary>
        /// For AllTime both texts are the plain view-report caption. For any other kind both are
        /// the text from GenerateCommonDateRangeText, which comes from the range kind and not from
        /// s_dtBegin or s_dtEnd, and is empty when the range can't be resolved.
        /// </summary>
        public static void UpdateViewReportButton()
        {
            if (ChangeViewReportButton != null)
            {
                string viewButtonText = GenerateCommonDateRangeText(s_commonDateRange);
                string dropDownText;
                if (s_commonDateRange == BeidouCommonDateRange.AllTime)
                {
                    viewButtonText = SR.Report_ViewBeidouReport;
                    dropDownText = SR.Report_ViewBeidouReport;
                }
                else
                {
                    dropDownText = viewButtonText;
                }
                ChangeViewReportButton(viewButtonText, dropDownText);
            }
        }

        public static void UpdateViewReportButtonForNoReport()
        {
            if (ChangeViewReportButton != null)
            {
                string viewButtonText = SR.Report_ViewBeidouReport;
                string dropDownText = SR.Report_ViewBeidouReport;
                ChangeViewReportButton(viewButtonText, dropDownText);
            }
        }

        public static void UpdateReport()
        {
            // Cancel is raised first so that any load in progress stops before the refresh begins.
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
        /// Resolves the range kind for the current parent's level and uses the first two entries of
        /// the resolved array. It returns an empty string when resolution fails.
        /// </summary>
        public static string GenerateCommonDateRangeText(BeidouCommonDateRange commonDateRange)
        {
            string text = string.Empty;
            DateTime[] dateRange;
            if (BeidouCommonDateRangeUtils.TryGetDateRange(commonDateRange, QuickEditorSourceObject.Instance.CurrentParentDetailType, out dateRange))
            {
                text = ConvertToString(dateRange[0], dateRange[1]);
            }
            return text;
        }

        public static string GenarateDateRangeText(DateTime begin, DateTime end)
        {
            return ConvertToString(begin, end);
        }

        /// <summary>
        /// Returns true whether or not any handler is attached.
        /// </summary>
        public static bool OnViewReportClick()
        {
            if (ViewReportClick != null)
            {
                ViewReportClick();
            }
            return true;
        }

        /// <summary>
        /// 导出时,只下载启用的数据.
        /// 且下载时,如果是关键词的话就要多下一层（除了已经下了的单元下的关键词）
        /// </summary>
        public static bool EnsurePerformanceExistAndExport(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectParents, SEMObjectDetailType objectType, DateTime dtBegin, DateTime dtEnd,
            ExportOptions option, string filename)
        {
            // objectIDs collects the performance IDs that decide whether a download is needed;
            // parentIDs collects the ad-group IDs whose words go into the download condition.
            List<long> objectIDs = new List<long>();
            List<long> parentIDs = new List<long>();//objectIDs的父节点ID列表,不包括计划
            foreach (SEMObjectCheckTypePair<SEMObjectBase, CheckType> semobjectTuple in selectParents)
            {
                // A fully checked campaign takes all its non-deleted units and its own performance
                // IDs, then goes on to the next pair in selectParents.
                if (semobjectTuple.CheckType == CheckType.Checked && semobjectTuple.SEMObject.ObjectDetailType == SEMObjectDetailType.BeidouCampaign)
                {
                    // The last GetPerfOrderIDs argument is true only when ad groups are being
                    // exported.
                    parentIDs.AddRange(semobjectTuple.SEMObject.Children.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).Select(x => x.ID));
                    //是计划实体,并且选中了所有子节点,这种情况应该直接是拿计划ID,而不是下层的计划下的单元ID和关键词ID
                    objectIDs.AddRange(BeidouUtility.GetPerfOrderIDs(SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectDetailType.BeidouCampaign, semobjectTuple.SEMObject.ID, (int)objectType == (int)SEMObjectDetailType.BeidouAdGroup));
                    continue;
                }
                // Half-checked and locally deleted objects add nothing. Example: a checked
                // campaign C with units U1 (active) and U2 (deleted) adds U1 to parentIDs and C's
                // IDs to objectIDs; a later checked word under U1 finds U1 already present and
                // adds only its own IDs.
                if (semobjectTuple.CheckType != CheckType.HalfChecked && semobjectTuple.SEMObject.LocalStatus != SEMObjectStatus.Deleted)
                {
                    if (semobjectTuple.SEMObject.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                    {
                        if (!parentIDs.Contains(semobjectTuple.SEMObject.ID))
                        {
                            parentIDs.Add(semobjectTuple.SEMObject.ID);
                        }
                    }
                    else if (semobjectTuple.SEMObject.ObjectDetailType == SEMObjectDetailType.BeidouQTWord)
                    {
                        if (!parentIDs.Contains(semobjectTuple.SEMObject.Parent.ID))
                        {
                            parentIDs.Add(semobjectTuple.SEMObject.Parent.ID);
                        }
                    }
                    objectIDs.AddRange(BeidouUtility.GetPerfOrderIDs(SEMObjectManagementManager.Manager.CurrentAccount, semobjectTuple.SEMObject.ObjectDetailType, semobjectTuple.SEMObject.ID, (int)objectType == (int)SEMObjectDetailType.BeidouAdGroup));
                }
            }

            // The condition stays null when no download is needed, and the dialog then receives
            // null. The sync and account checks run only when a download is needed.
            ReportWorkerCondition condition = null;
            if (ReportFacade.Facade.IsNeedDownload(objectIDs, objectType, dtBegin, dtEnd))
            {
                // This overload always asks for word-level statistics under the collected parent
                // IDs.
                condition = SEMObjectManagementManager.Manager.GetBeidouWorkerCondition(
                  dtBegin,
                  dtEnd,
                  SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(objectType),
                  BeidouStatRange.Word,
                  parentIDs.ToArray(),
                  objectType);

                string message;
                if (!ServerSycnUtils.AllowableSync(SyncStatus.PerformanceDownload, out message))
                {
                    SageMessageBox.Show(message, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (!AccountConfirmManagement.ConfirmAccount())
                {
                    return false;
                }
            }
            return DownloadWithExport(selectParents, objectType, dtBegin, dtEnd, condition, option, filename);
        }

        private static bool DownloadWithExport(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectParents, SEMObjectDetailType objectType, DateTime dtBegin, DateTime dtEnd, ReportWorkerCondition condition,
            ExportOptions option, string filename)
        {
            // Returns true only when the dialog closes with Yes.
            using (DownloadWithExportDialog dialog = new DownloadWithExportDialog(selectParents, objectType, dtBegin, dtEnd, condition, option, filename))
            {
                if (dialog.ShowDialog() == DialogResult.Yes)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
