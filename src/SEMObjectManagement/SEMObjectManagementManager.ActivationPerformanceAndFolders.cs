/*
 * Activates SEM objects through the online upload manager and then applies the same activation to
 * the local data store. It also marks objects that failed with their upload errors, and reports
 * progress in weighted steps. It builds report download conditions, cutting long periods into
 * ranges of at most 360 days, or keeping only the ranges that still lack data. It records
 * downloaded performance rows and per-day request entries, and refreshes the perf-order cache
 * after writes and deletions so completeness checks see current data. Smaller helpers pick
 * change-notification overloads, look up children by object type, collect monitored objects and
 * clear an account's folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using GarveRel;
using GarveRel.DataAccess;
using GarveRel.DataAccess.Entites;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;

using Microsoft.Win32;

using System.Data;
using System.Windows.Forms;
using EditorControlLib;
using GarveRel.OptionConfig;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.SEMObjectManagement.Report.PerfOrder;

namespace GarveRel.SEMObjectManagement
{
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase,
        ISEMObjectManagementExt, GarveRel.SEMObjects.ISEMObjectManagement
    {
        #region  活动管理 - 投放推广

        /// <summary>
        /// Runs three weighted progress steps inside one new progress level: the online call, the
        /// local update and the error marking. Their weights are 0.4, 0.4 and 0.2, which add up to
        /// the whole level. The online manager returns the objects it changed and fills a map from
        /// each failed object to its error message.
        /// </summary>
        public void ActiveObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            // Returns before BeginNewLevelProgressTask is called, so null or empty input opens no
            // progress level. Count() enumerates the whole sequence once.
            if (semObjects == null || 0 >= semObjects.Count())
            {
                return;
            }
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            Dictionary<SEMObjectBase, string> errorDictionary = null;
            IEnumerable<SEMObjectBase> changedItems;
            try
            {
                changedItems = SEMOnlineManager.PhoenixUploadOnlineManager.ActiveObjects(semObjects, CurrentAccount, CurrentUser, out errorDictionary);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);

                // A failure whose message contains the Chinese or the English wrong-password text
                // adds the current account's ID to InvalidatePassword. The exception is always
                // logged and rethrown, so nothing below runs.
                if (e.Message.Contains("用户名或者密码有误") || e.Message.Contains("wrong password"))
                    SEMOnlineManager.InvalidatePassword.Add(CurrentAccount.ID);
                throw;
            }
            
            // Each step adds a progress task with its weight and ends it at once, which advances
            // the level by that fraction.
            Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            if (changedItems != null && changedItems.Count() > 0)
            {
                // The local activation runs inside the ChangeNotificationDisabler scope built on
                // ChangeService. The disabler is disposed even if Active throws.
                using (ChangeNotificationDisabler d = 
                    new ChangeNotificationDisabler(this.ChangeService))
                {
                    // The account is resolved only from the first changed item's Account ancestor,
                    // and CurrentAccount is used when that item has none. All changed items are
                    // then written through that single account's data service.
                    SEMAccountBase account = changedItems.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                    if (account == null)
                    {
                        account = this.CurrentAccount;
                    }
                    DataServiceFactroy.CreateDataService(account, this.serviceProvider).Business.Active(changedItems);
                }
            }

            Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            // Marking errors here adds no nested progress tasks, so the level's weights stay 0.4,
            // 0.4 and 0.2.
            using (new Shared.ProgressTaskDisabler()) // no sub progress
            {
                if (errorDictionary.Count > 0)
                {
                    // Dictionary Keys and Values enumerate in the same order, so each failed
                    // object gets the UploadError built from its own message. Every failed object
                    // gets state Error.
                    this.BatchSetObjectsValidationErrors(errorDictionary.Keys,
                        errorDictionary.Values.Select(item => { return new UploadError(item); }),
                        SEMObjectStates.Error,
                        true
                        );
                }
            }

            Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));

            Shared.TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            return;
        }

        /// <summary>
        /// Compares case-insensitively by lowering the name, so "Keyword" or "URL" match and return
        /// true. A null name returns false.
        /// </summary>
        private bool IsDupConditionProp(string propertyName)
        {
            if (propertyName == null)
            {
                return false;
            }
            string[] dupConditionProps = new string[] { "name", "keyword", "text", "url" };
            return dupConditionProps.Contains(propertyName.ToLower());
        }

        /// <summary>
        /// Returns true only when every result is DoesNotSatisfyStrategy, the warning type. An
        /// empty sequence returns true.
        /// </summary>
        private bool isOnlyWarning(IEnumerable<SEMObjectValidationResult> errorResult)
        {
            foreach (SEMObjectValidationResult item in errorResult)
            {
                if (item.ResultType != ValidationResultType.DoesNotSatisfyStrategy)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as one result is DoesNotSatisfyStrategy. An empty sequence returns
        /// false, so for empty input this and isOnlyWarning disagree.
        /// </summary>
        private bool hasWarning(IEnumerable<SEMObjectValidationResult> errorResult)
        {
            foreach (SEMObjectValidationResult item in errorResult)
            {
                if (item.ResultType == ValidationResultType.DoesNotSatisfyStrategy)
                {
                    return true;
                }
            }
            return false;
        }

        private void NotifyLocalObjectsChanging(IEnumerable<SEMObjectBase> changeObjects, MemberDescriptor property)
        {
            // Checks for emptiness with MoveNext on a fresh enumerator, so an empty sequence
            // raises no OnComponentsChanging event.
            if (!changeObjects.GetEnumerator().MoveNext())
            {
                return;
            }

            this.ChangeService.OnComponentsChanging(changeObjects, property);
        }

        /// <summary>
        /// Raises no event for an empty sequence. Otherwise it picks exactly one overload by
        /// priority: a null property reports a whole-object change. Otherwise a per-object value
        /// list wins over a single value, and a single value wins over changeFactor. For example, a
        /// non-null property with null propertyValues and propertyValue 5 reports 5, while
        /// propertyValue null reports changeFactor.
        /// </summary>
        private void NotifyLocalObjectsChanged(IEnumerable<SEMObjectBase> changedObjects, MemberDescriptor property, object propertyValue, double changeFactor, IEnumerable propertyValues)
        {
            if (!changedObjects.GetEnumerator().MoveNext())
            {
                return;
            }
            if (property == null)
            {
                this.ChangeService.OnComponentsChanged(changedObjects, null, null);
            }
            else if (propertyValues != null)
            {
                this.ChangeService.OnComponentsChanged(changedObjects, property, propertyValues);
            }
            else if (propertyValue != null)
            {
                this.ChangeService.OnComponentsChanged(changedObjects, property, propertyValue);
            }
            else
            {
                this.ChangeService.OnComponentsChanged(changedObjects, property, changeFactor);
            }
        }

        /// <summary>
        /// Most cases cast the parent directly, so a parent of the wrong type throws
        /// InvalidCastException. SiteAdd and SiteDel instead return null for a parent that is not a
        /// BeidouAdGroup. OrderItem maps to the ad group's Keywords, and every type without its own
        /// case falls back to parent.Children.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetChildrenByType(SEMObjectBase parent, SEMObjectType objType)
        {
            switch (objType)
            {
                case SEMObjectType.Ad:
                    return ((SEMAdGroupBase)parent).Ads.Cast<SEMObjectBase>();

                case SEMObjectType.OrderItem:
                    return ((SEMAdGroupBase)parent).Keywords.Cast<SEMObjectBase>();

                case SEMObjectType.Folder:
                    return ((SEMAccountBase)parent).Folders.Cast<SEMObjectBase>();
                case SEMObjectType.QtWordDel:
                    return ((BeidouAdGroup)parent).AdGroupExWordTarget.Cast<SEMObjectBase>();
                case SEMObjectType.ExcludeIp:
                    return ((BeidouAdGroup)parent).AdGroupExcludeIp.Cast<SEMObjectBase>();
                case SEMObjectType.ExcludePeople:
                    return ((BeidouAdGroup)parent).AdgroupExcludePeople.Cast<SEMObjectBase>();
                case SEMObjectType.QTWord:
                    return ((BeidouAdGroup)parent).AdGroupQTTarget.Cast<SEMObjectBase>();
                case SEMObjectType.SiteAdd:
                    if (parent is BeidouAdGroup)
                    {
                        return (parent as BeidouAdGroup).AdgroupSite.Cast<SEMObjectBase>();
                    }
                    return null;
                case SEMObjectType.SiteDel:
                    if (parent is BeidouAdGroup)
                    {
                        return (parent as BeidouAdGroup).AdgroupExcludeSite.Cast<SEMObjectBase>();
                    }
                    return null;
                default: return parent.Children;
            }
        }

        #endregion

        #region 统计数据管理

        public void ResetServerStatus(SEMAccountBase account)
        {
            DataServiceFactroy.CreateDataService(account, serviceProvider).Update.ResetServerStatus();
        }

        /// <summary>
        /// Does nothing when no current account is set.
        /// </summary>
        public void UpdateCurrentAccountReviewed(bool reviewedServerSideChange)
        {
            if (this.currentAccount != null)
            {
                UpdateAccountReviewed(this.currentAccount, reviewedServerSideChange);
            }
        }

        public void UpdateAccountReviewed(SEMAccountBase account, bool reviewedServerSideChange)
        {
            if (account != null)
            {
                // Stores the flag through the generic UpdateObject path under the property name
                // "ReviewedServerSideChange".
                UpdateObject(account, "ReviewedServerSideChange", reviewedServerSideChange);
            }
        }

        /// <summary>
        /// Groups runs of consecutive enabled days into ranges and expects the orders in ascending
        /// date order. A disabled order, or a date that is not exactly one day after the previous
        /// one, closes the current run. The time of day must also match. For example, enabled Jan
        /// 1–3, disabled Jan 4 and enabled Jan 6 give Jan 1–3 and Jan 6–6.
        /// </summary>
        private void SplitCondition(ReportWorkerCondition condition, IEnumerable<PerformanceOrderObject> orders)
        {
            DateTime? startDate = null;
            // This initial value is never used: the first enabled order overwrites endDate before
            // any range is appended.
            DateTime endDate = DateTime.Now;

            foreach (var item in orders)
            {
                if (item.Enabled == true)
                {
                    if (startDate == null)
                    {
                        startDate = item.OrderDate;
                        endDate = item.OrderDate;
                    }
                    else
                    {
                        if (item.OrderDate == endDate.AddDays(1))
                        {
                            endDate = item.OrderDate;

                            // A run is cut once it spans 360 days. Clearing startDate makes the
                            // next enabled order open a fresh run.
                            if ((endDate - startDate.Value).TotalDays >= 360)
                            {
                                condition.AppendDateRange(startDate.Value, endDate);
                                startDate = null;
                            }
                        }
                        else
                        {
                            // A gap, or a repeated date, closes the run and starts a new one at
                            // the current order.
                            condition.AppendDateRange(startDate.Value, endDate);

                            startDate = item.OrderDate;
                            endDate = item.OrderDate;
                        }
                    }
                }
                else
                {
                    if (startDate != null)
                    {
                        condition.AppendDateRange((DateTime)startDate, endDate);
                        startDate = null;
                    }
                }
            }

            // Appends the run still open after the last order.
            if (startDate != null)
            {
                condition.AppendDateRange((DateTime)startDate, endDate);
            }

            return;
        }

        /// <summary>
        /// Splits the period into ranges that each span 360 days, with no gap and no overlap. For
        /// example, a start S and an end S+800 give S..S+360, then S+361..S+721, and finally
        /// S+722..S+800. A remainder of exactly 360 days stays a single range.
        /// </summary>
        private void SplitCondition(ReportWorkerCondition condition, DateTime startDate, DateTime endDate)
        {
            DateTime endPreiod, beginPreiod;
            beginPreiod = startDate;
            endPreiod = startDate;
            while ((endDate - endPreiod).TotalDays > 360)
            {
                endPreiod = endPreiod.AddDays(360);
                condition.AppendDateRange(beginPreiod, endPreiod);
                beginPreiod = endPreiod.AddDays(1);
                endPreiod = endPreiod.AddDays(1);
            }
            condition.AppendDateRange(beginPreiod, endDate);
        }

        /// <summary>
        /// With needDownload the whole period is queued, split only when it spans more than 360
        /// days. Otherwise only the ranges the perf-order facade reports as still needed are
        /// queued, and none are queued when it reports none.
        /// </summary>
        public ReportWorkerCondition GetWorkerCondition(WorkgroupType taskType, DateTime startDate, DateTime endDate, bool needDownload)
        {
            ReportWorkerCondition condition = new ReportWorkerCondition(CurrentAccount, taskType, startDate, endDate);

            List<DateTime[]> dates;
            if (needDownload)
            {
                TimeSpan timeSpan = (endDate - startDate);
                if (timeSpan.TotalDays > 360)
                {
                    SplitCondition(condition, startDate, endDate);
                }
                else
                {
                    condition.AppendDateRange(startDate, endDate);
                }
            }
            else
            {
                // Each array holds a start date at index 0 and an end date at index 1.
                dates = GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderFacade.OldReportGetNeedDownloadRange(startDate, endDate);
                foreach (DateTime[] date in dates)
                {
                    condition.AppendDateRange(date[0], date[1]);
                }
            }

            return condition;
        }

        /// <summary>
        /// Follows the same rules as GetWorkerCondition. The difference is that, without
        /// needDownload, the missing ranges come from ReportFacade for the given parent and object
        /// type.
        /// </summary>
        public ReportWorkerCondition GetBeidouWorkerCondition(WorkgroupType taskType, DateTime startDate,
            DateTime endDate, bool needDownload, SEMObjectPerformanceType perfType, BeidouStatRange statRange, long[] statRangeIDs,
            SEMObjectBase parent,
            SEMObjectDetailType currentType)
        {
            ReportWorkerCondition condition = new ReportWorkerCondition(
                this.CurrentAccount, taskType,
                startDate, endDate,
                perfType, statRange, statRangeIDs);

            List<PerfCheckContent> rangesToDownload;
            if (needDownload)
            {
                TimeSpan timeSpan = (endDate - startDate);
                if (timeSpan.TotalDays > 360)
                {
                    SplitCondition(condition, startDate, endDate);
                }
                else
                {
                    condition.AppendDateRange(startDate, endDate);
                }
            }
            else
            {
                rangesToDownload = ReportFacade.Facade.CheckDownloadData(parent, currentType, startDate, endDate);
                foreach (PerfCheckContent rangeToDownload in rangesToDownload)
                {
                    condition.AppendDateRange(rangeToDownload.StartDate, rangeToDownload.EndDate);
                }
            }
            return condition;
        }

        /// <summary>
        /// Gathers the missing ranges of every listed ad group and queues one range that covers
        /// them all (none when nothing is missing). Gaps between ranges are therefore downloaded again.
        /// </summary>
        public ReportWorkerCondition GetBeidouWorkerCondition(
            DateTime startDate, DateTime endDate,
            SEMObjectPerformanceType perfType,
            BeidouStatRange statRange, long[] statRangeIDs,
            SEMObjectDetailType objectType)
        {
            ReportWorkerCondition condition = new ReportWorkerCondition(
                CurrentAccount, WorkgroupType.BeidouReport,
                startDate, endDate,
                perfType, statRange, statRangeIDs);

            List<ReportDateRange> ranges = new List<ReportDateRange>();
            SEMObjectBase adGroup;
            // Treats every ID as an ad group ID, and skips IDs for which no ad group is found.
            foreach (long id in statRangeIDs)
            {
                adGroup = Manager.GetObject(id, SEMObjectDetailType.BeidouAdGroup);
                if (adGroup != null)
                {
                    // A campaign-level request checks each ad group for both QT-word and ad data.
                    // Any other type is checked directly.
                    if (objectType != SEMObjectDetailType.BeidouCampaign)
                    {
                        List<PerfCheckContent> rangesToDownload = ReportFacade.Facade.CheckDownloadData(adGroup, objectType, startDate, endDate);
                        // A null list from CheckDownloadData adds nothing.
                        if (rangesToDownload != null)
                        {
                            foreach (PerfCheckContent rangeToDownload in rangesToDownload)
                            {
                                ranges.Add(new ReportDateRange(rangeToDownload.StartDate, rangeToDownload.EndDate));
                            }
                        }
                    }
                    else
                    {
                        List<PerfCheckContent> rangesToDownload = ReportFacade.Facade.CheckDownloadData(adGroup, SEMObjectDetailType.BeidouQTWord, startDate, endDate);
                        if (rangesToDownload != null)
                        {
                            foreach (PerfCheckContent rangeToDownload in rangesToDownload)
                            {
                                ranges.Add(new ReportDateRange(rangeToDownload.StartDate, rangeToDownload.EndDate));
                            }
                        }
                        rangesToDownload = ReportFacade.Facade.CheckDownloadData(adGroup, SEMObjectDetailType.BeidouAd, startDate, endDate);
                        if (rangesToDownload != null)
                        {
                            foreach (PerfCheckContent rangeToDownload in rangesToDownload)
                            {
                                ranges.Add(new ReportDateRange(rangeToDownload.StartDate, rangeToDownload.EndDate));
                            }
                        }
                    }
                }
            }
            // Collapses all collected ranges into one range from the earliest begin to the latest
            // end; range is null when none was collected, and the condition then gets no range.
            ReportDateRange range = DateRangeSet.CreateDateRangeSet(ranges).AllInOneRrange();
            if (range != null)
            {
                condition.AppendDateRange(range.Begin, range.End);
            }

            return condition;
        }

        /// <summary>
        /// Records one request entry per day from start to end inclusive, all stamped with the same
        /// request time. A start after the end records nothing. The perf-order cache is rebuilt after
        /// it, so that completeness checks see the days downloaded.
        /// </summary>
        public void CreatePerformance(ReportResultGroup reportGroup)
        {
            Dictionary<DateTime, DateTime> requests = new Dictionary<DateTime, DateTime>();
            // Both bounds are inclusive, and dates are compared with their time of day, so each
            // entry keeps the start's time component.
            for (DateTime date = reportGroup.Condition.StartDate; date <= reportGroup.Condition.EndDate; date = date.AddDays(1))
            {
                requests.Add(date, reportGroup.RequestDateTime);
            }
            // Writes through the data service of the condition's account, which need not be
            // CurrentAccount.
            DataServiceFactroy.CreateDataService(reportGroup.Condition.Account, this.serviceProvider).Add.CreatePerf(reportGroup.Condition.Account, reportGroup.Results, requests);
            GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderManager.Manager.PrepareData();
        }

        public void BeidouCreatePerformance(SEMObjectBase account, List<PerfBeidouBase> perfList, List<long> MaterialIds, Dictionary<DateTime, DateTime> perfOrder, SEMObjectPerformanceType perfType)
        {
            DataServiceFactroy.CreateDataService(account as SEMAccountBase, this.serviceProvider).Add.BeidouCreatePerf(perfList, MaterialIds, perfOrder, perfType);
        }

        public void CreatePerformance(List<PerfPhoenixBase> perfList, DateTime startDate, DateTime endDate, DateTime requestTime, SEMAccountBase account)
        {
            Dictionary<DateTime, DateTime> requests = new Dictionary<DateTime, DateTime>();

            DataServiceFactroy.CreateDataService(account, this.serviceProvider).Add.CreatePerf(perfList, requests);
        }

        /// <summary>
        /// The startDate parameter doubles as the loop variable. For example, Mar 1 to Mar 3 gives
        /// three entries, each mapped to requestTime, and a start after the end passes an empty
        /// dictionary.
        /// </summary>
        public void CreatePerformanceOrder(DateTime startDate, DateTime endDate, DateTime requestTime, SEMAccountBase account)
        {
            Dictionary<DateTime, DateTime> requests = new Dictionary<DateTime, DateTime>();
            for (; startDate <= endDate; startDate = startDate.AddDays(1))
            {
                requests.Add(startDate, requestTime);
            }
            DataServiceFactroy.CreateDataService(account, this.serviceProvider).Add.CreatePerfOrders(requests);
        }

        public void UpdatePerformance(List<PerfPhoenixBase> perfList, DateTime startDate, DateTime endDate, DateTime requestTime, SEMAccountBase account)
        {
            Dictionary<DateTime, DateTime> requests = new Dictionary<DateTime, DateTime>();

            DataServiceFactroy.CreateDataService(account, this.serviceProvider).Update.UpdatePerf(perfList.Cast<SEMObjectPerfBase>().ToList(), requests);
        }

        public IEnumerable<SEMObjectPerfBase> GetPerformance(SEMObjectPerformanceType type, DateTime startDate, DateTime endDate, long parentId)
        {
            SEMObjectCommandResult<SEMObjectPerfBase> result = DataServiceFactroy.CreateDataService(CurrentAccount, this.serviceProvider).Query.GetPerformance(-1, -1, type, startDate, endDate);
            return result.Result;
        }

        /// <summary>
        /// Rows reach this method only through the callback, which appends them to one list. The
        /// list is returned once the query call returns, holding every row passed to the callback
        /// by then.
        /// </summary>
        public IEnumerable<SEMObjectPerfBase> GetBeidouPerformanceFromDB(SEMObjectPerformanceType type, DateTime start, DateTime end)
        {
            List<SEMObjectPerfBase> performances = new List<SEMObjectPerfBase>();

            Action<List<SEMObjectPerfBase>> collectRows = (List<SEMObjectPerfBase> rows) =>
            {
                performances.AddRange(rows);
            };

            DataServiceFactroy.CreateDataService(CurrentAccount, this.serviceProvider).Query.QueryReportDataFromDB_Beidou(type, start, end, null, null, collectRows);

            return performances;
        }

        public void DeletePerformance()
        {
            // Drops the temporary perf table, then refreshes the perf-order cache so completeness
            // checks stop counting the removed data.
            DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Delete.DropTableTmpPerf();
            GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderManager.Manager.PrepareData();
        }

        public void DeletePerformance(DateTime deadline)
        {
            // Deletes performance data by the deadline, then refreshes the perf-order cache for
            // the same reason.
            DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Delete.DeletePerformance(deadline);
            GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderManager.Manager.PrepareData();
        }

        public IEnumerable<PerformanceOrderObject> GetPerfOrder(DateTime startDate, DateTime endDate, SEMAccountBase account)
        {
            IEnumerable<PerformanceOrderObject> orders = DataServiceFactroy.CreateDataService(account, this.serviceProvider).Query.GetAllPerfOrder();

            // A null or empty result is returned as it is. Otherwise the orders are filtered to
            // the inclusive date range, sorted ascending and copied into a list. The ascending
            // order is what the order-based SplitCondition relies on.
            if (orders != null && orders.Count() > 0)
            {
                return orders.Where(x => x.OrderDate >= startDate && x.OrderDate <= endDate).OrderBy(x => x.OrderDate).ToList();
            }

            return orders;
        }

        public IEnumerable<PerformanceOrderObject> GetAllPerfOrder(SEMAccountBase account)
        {
            return DataServiceFactroy.CreateDataService(account, this.serviceProvider).Query.GetAllPerfOrder();
        }

        public IEnumerable<ReportOrderObject> GetAllPerfOrderBeidou(SEMObjectPerformanceType type)
        {
            return DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Query.GetAllPerfOrder(type).Cast<ReportOrderObject>();
        }

        public IEnumerable<ReportOrderObject> GetAllPerfOrderBeidou(SEMObjectPerformanceType type, long id)
        {
            return DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Query.GetAllPerfOrder(type, id).Cast<ReportOrderObject>();
        }

        public IEnumerable<ReportOrderObject> GetAllPerfOrderBeidou(SEMObjectPerformanceType type, List<long> ids)
        {
            return DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Query.GetAllPerfOrder(type, ids).Cast<ReportOrderObject>();
        }

        public bool CheckPerformanceIsComplete(DateTime startDate, DateTime endDate)
        {
            return GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderFacade.IsPerformanceComplete(startDate, endDate);
        }

        public bool CheckBeidouPerformanceIsComplete(SEMObjectBase parent, SEMObjectDetailType type, DateTime startDate, DateTime endDate)
        {
            // Data counts as complete exactly when ReportFacade reports that nothing needs
            // downloading.
            return !ReportFacade.Facade.IsNeedDownload(parent, type, startDate, endDate);
        }
        #endregion

        #region 监控相关
        public IEnumerable<SEMObjectBase> GetMonitorObjects(IEnumerable<PhoenixMonitor> monitors)
        {
            // Lazily skips monitors without an object and yields the objects of the rest. The
            // query is evaluated again on each enumeration.
            IEnumerable<SEMObjectBase> result = monitors.Where(obj => 
            { return obj.MonitorObject != null; }
                ).Select(obj =>
                { 
                    return obj.MonitorObject; 
                }
                );
            return result;
        }

        public void AddObjectsToMonitor(SEMObjectBase toFolder, 
            SEMObjectBase fromParent, 
            SEMObjectDetailType objectDetailType, 
            IEnumerable<SEMObjectBase> semObjects)
        {
            // The property descriptor is taken from the first object only.
            PropertyDescriptor prop = SEMObjectComponent.GetPropertyThreadSafe(semObjects.FirstOrDefault(),
                PhoenixKeywordProperty.MonitorsCount.ToString());

            // The changing event is raised before the objects are copied into the folder and their
            // monitors are built. The changed event then carries each object's new MonitorsCount.
            // The Select there is deferred, so the counts are read when the change service
            // enumerates it.
            ChangeService.OnComponentsChanging(semObjects, prop);
            Manager.CopyObjects(toFolder, fromParent, objectDetailType, semObjects, false);
            BuildMonitorForObjects(semObjects);
            ChangeService.OnComponentsChanged(semObjects, prop, semObjects.Select(x => x.MonitorsCount));
        }
        #endregion

        #region 文件夹管理
        public void CleanAccountFolders(SEMAccountBase account)
        {
            // Clears the folders of the given account, which need not be the current one.
            DataServiceFactroy.CreateDataService(account, this.serviceProvider).Delete.ClearFolders();
        }
        #endregion
    }
}
