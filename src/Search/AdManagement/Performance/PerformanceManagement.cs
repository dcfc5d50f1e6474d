/*
 * Manages ad-group performance data through one lazily created shared instance that builds on
 * PerformanceBase. EnsurePerformanceExist returns true at once when the data for the date range is
 * complete and no download is forced. Otherwise it asks SEMObjectManagementManager which dates
 * still need syncing, checks that a sync is allowed, and asks the user unless the download is
 * forced. It then confirms the account and runs the download dialog. It returns true only when
 * nothing needs syncing, the data was already complete, or the dialog returns Yes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Performance
{
    /// <summary>
    /// 效果数据管理
    /// </summary>
    public class PerformanceManagement : PerformanceBase
    {
        #region member fileds
        private static object syncObj = new object();

        private static PerformanceManagement instance;
        #endregion

        #region 构造方法
        //private constructor
        private PerformanceManagement()
        {
            // Fixes the object type and detail type that the base class works with to ad-group
            // performance data.
            this.CurrentSEMObjectType = SEMObjectType.AdGroup;
            this.CurrentSEMObjectDetailType= SEMObjectDetailType.AdGroup_Performance_Data;
        }
        #endregion

        #region public properties
        public static PerformanceManagement Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            // Created under the lock with double-checked locking, so only one
                            // instance is ever built.
                            instance = new PerformanceManagement();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        #region protected methoods
        /// <summary>
        /// 确保获取到指定的时间段的关键词效果数据
        /// </summary>
        /// <param name="dateRange">指定的时间段</param>
        /// <param name="compelDownload">标记是否强制更新数据</param>
        /// <returns>如果再线查询获取效果数据成功则返回true，否则返回false</returns>
        protected override bool EnsurePerformanceExist(DateTime[] dateRange, bool compelDownload)
        {           
            // dateRange[0] is the start date and dateRange[1] the end date, so the array needs at
            // least two elements. A forced download skips the completeness check entirely.
            if (compelDownload || !PerformanceIsComplete(dateRange[0], dateRange[1]))
            {
                //获取待同步的数据
                ReportWorkerCondition workerCondition = SEMObjectManagementManager.Manager.GetWorkerCondition(WorkgroupType.Performance, dateRange[0], dateRange[1], compelDownload);
               
                // An empty list of dates means nothing needs downloading, which counts as success
                // and shows no prompt.
                if (workerCondition.DateRange.Count() == 0)
                    return true;
                    
                string warningMsg;
                if (!ServerSycnUtils.AllowableSync(SyncStatus.PerformanceDownload, out warningMsg))
                {
                    // When the server-side sync rules block the download, the user sees the reason
                    // and the method reports failure.
                    SageMessageBox.Show(warningMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Short-circuit evaluation: a forced download never shows the Yes/No question, and
                // a "No" answer falls through to return false.
                if (compelDownload || SageMessageBox.Show(SR.DownlaodPerformanceMsg(ConvertToString(dateRange)), SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // A failed account confirmation aborts before the download dialog opens.
                    if (!AccountConfirmManagement.ConfirmAccount())
                        return false;

                    using (DownloadDialogSimpleMessage dlg = new DownloadDialogSimpleMessage(workerCondition))
                    {
                        // Only a Yes result from the dialog counts as a successful download. Any
                        // other result ends at the return false below.
                        if (dlg.ShowDialog() == DialogResult.Yes)
                        {
                            // Checks completeness again after the download. Its return value is
                            // discarded, and the method returns true whatever it reports.
                            PerformanceIsComplete(dateRange[0], dateRange[1]);
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
