/*
 * Runs one report download for an account. Start checks the condition and compares the local clock
 * with the online server time, then turns the condition into a queue of workgroup conditions.
 * InternalWork hands these to the thread pool, with no more than AllowedMaximumThreading running
 * at once; each one downloads its workgroup and then builds performance data from the result.
 * Failures are gathered by type, and a range that is too large is split and queued again when it
 * can be split. After the queue drains, a cancel or any gathered failure becomes one thrown
 * exception, and Reset clears the run state. The queue, the active list, the failure group and the
 * counters are shared across pool threads and are guarded by syncRoot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{

    /// <summary>
    /// 报告工作对象
    /// </summary>
    public sealed class ReportWorkerObject : StepObjectBase
    {

        /// <summary>
        /// Pairs a failed workgroup condition with the kind of failure. Only the constructor sets
        /// either property, so each entry stays as it was recorded.
        /// </summary>
        private class FailCondition
        {
            /// <summary>
            /// 获取工作组条件
            /// </summary>
            public WorkgroupCondition Condition { get; private set; }
            /// <summary>
            /// 获取错误类型
            /// </summary>
            public ReportWorkerObject.FailType FailType { get; private set; }

            /// <summary>
            /// 实例化 <typeparamref name="FailCondition"/>
            /// </summary>
            /// <param name="workgroupCondition">工作组条件</param>
            /// <param name="failType">错误类型</param>
            public FailCondition(WorkgroupCondition workgroupCondition, ReportWorkerObject.FailType failType)
            {
                this.Condition = workgroupCondition;
                this.FailType = failType;
            }
        }

        /// <summary>
        /// Failures recorded during one run. GetFailedConditionText reads them one type at a time,
        /// and Reset clears them before the next run.
        /// </summary>
        private class FailConditionGroup : List<FailCondition>
        {
            #region 操作
            /// <summary>
            /// 按指定的失败类型获取相应得失败条件
            /// </summary>
            /// <param name="failType">失败类型</param>
            /// <returns>相应的失败条件</returns>
            public List<FailCondition> GetFailCondition(FailType failType)
            {
                // FindAll returns a new list, so callers can sort or change the result without
                // reordering the group itself.
                return FindAll(item => (item.FailType == failType));
            }

            /// <summary>
            /// 按指定的失败类型获取相应得失败条件,并且按照日期升序排序
            /// </summary>
            /// <param name="failType">失败类型</param>
            /// <returns>相应的失败条件</returns>
            public List<FailCondition> GetSortedFailCondition(FailType failType)
            {
                List<FailCondition> failConditions = GetFailCondition(failType);
                if (failConditions.Count > 1)
                {
                    // Orders the failed ranges by StartDate, earliest first, so the failure
                    // message lists dates in time order. List.Sort is not stable, so entries with
                    // equal start dates may come out in any order.
                    failConditions.Sort((itemA, itemB) => itemA.Condition.StartDate.CompareTo(itemB.Condition.StartDate));
                }

                return failConditions;
            }
            #endregion
        }

        /// <summary>
        /// 报告工作错误类型
        /// </summary>
        private enum FailType
        {
            /// <summary>
            /// 超大额日度
            /// </summary>
            DailyOversized,
            /// <summary>
            /// 文件格式错误
            /// </summary>
            FileFormatError,
            /// <summary>
            /// 请求失败
            /// </summary>
            FailedRequest
        }

        /// <summary>
        /// Concurrency limit set by the constructor. The dispatcher reads AllowedMaximumThreading
        /// on every pass, so changing the property during a run takes effect from the next pass.
        /// </summary>
        private const int DefMaximumThreadingCount = 3;
        /// <summary>
        /// Separator placed between the start-date texts of the failed ranges in the failure
        /// message.
        /// </summary>
        private const string RangeSplite = "、";

        /// <summary>
        /// Taken from the account name in InitParameter and used in progress and start/end
        /// messages.
        /// </summary>
        private string name;
        /// <summary>
        /// Count shown in progress text. It grows while a run is in progress whenever a range is
        /// split into several smaller ones.
        /// </summary>
        private int totalWorkgroupCount;
        /// <summary>
        /// Number of dispatched work items that have not yet reached their finally block. It is
        /// changed only through Interlocked, and the dispatcher compares it with the limit.
        /// </summary>
        private int activeWorkgroupCount;
        /// <summary>
        /// Non-null only between a successful InitParameter and Reset. Account derives from it, so
        /// it also marks that a run is in progress.
        /// </summary>
        private ReportWorkerCondition rwCondition;
        /// <summary>
        /// Pending conditions. InitParameter builds the queue, split ranges are added to it, the
        /// dispatcher removes from it under syncRoot, and Reset sets it to null.
        /// </summary>
        private Queue<WorkgroupCondition> wgConditionQueue;
        /// <summary>
        /// Workgroups whose download has started and not yet finished, kept so that Cancel can
        /// reach them.
        /// </summary>
        private List<WorkgroupBase> activeWorkgroups;

        private FailConditionGroup failedConditions;

        /// <summary>
        /// 获取或设置运行的最大线程数量。
        /// </summary>
        public int AllowedMaximumThreading { get; set; }

        /// <summary>
        /// 获取权限管理一个布尔值，指示唤醒过程是否已经取消。
        /// </summary>
        public bool IsCanceled
        {
            get { return cancel; }
        }

        /// <summary>
        /// 查询帐户设置
        /// </summary>
        public SEMAccountBase Account
        {
            // Null when no run is active. InitParameter relies on this to refuse a second
            // concurrent start.
            get { return rwCondition == null ? null : rwCondition.Account; }
        }

        /// <summary>
        /// 实例化 <see cref="ReportWorkerObject"/>
        /// </summary>
        internal ReportWorkerObject()
        {
            AllowedMaximumThreading = DefMaximumThreadingCount;

            this.activeWorkgroups = new List<WorkgroupBase>();
            this.failedConditions = new FailConditionGroup();
        }

        /// <summary>
        /// 开始工作
        /// </summary>
        /// <param name="reportWorkerCondition"></param>
        public void Start(ReportWorkerCondition reportWorkerCondition)
        {
            // Set only when the start is refused because another run is active, so the finally
            // block leaves that other run's state alone.
            bool concurrent = false;
            try
            {
                // A null condition is reported as a start failure that wraps
                // ArgumentNullException. Reset still runs afterwards.
                if (reportWorkerCondition == null)
                {
                    this.exception = new ReportWorkerStartFailException(new ArgumentNullException("reportWorkerCondition"));
                    ThrowFailException();
                }

                // Must come first: it sets rwCondition, the name and the queue that everything
                // after it reads.
                InitParameter(reportWorkerCondition);

                OnProcessStarted(new ProgressStartedArgs(SR.ReportWorkerStarted(this.Name)));
                LocationUtils.EnsureDirectory(this.rwCondition.PathWorkRoot);
                
                // Blocks until the queue is empty and no work item is still active.
                InternalWork();

                // Turns a cancel or any recorded failure into the thrown exception, so
                // OnProcessEnded is raised only for a run with neither.
                CheckThrowFailException();
                OnProcessEnded(new ProgressEndedArgs(null, SR.ReportWorkerEnded(this.Name)));
            }
            catch (ReportWorkerStartFailException e) when (e.InnerException is ReportWorkerConcurrencyException)
            {
                concurrent = true;
                throw;
            }
            finally
            {
                // Reset runs, even after a failure, so the instance can be started again; not when
                // this start was refused because another run is still in progress.
                // It deletes the work folder and clears the failure list, the exception and the
                // cancel flags.
                if (!concurrent)
                {
                    Reset();
                }
            }
        }

        /// <summary>
        /// Starts with the condition of the current run. With no run active there is none, and
        /// the start fails as it does for a null condition.
        /// </summary>
        public override void Start()
        {
            Start(this.rwCondition);
        }

        /// <summary>
        /// The run cannot produce its report: it fails with the ranges that failed.
        /// </summary>
        protected override void ThrowImpossibleException()
        {
            // Keeps an exception that is already set, such as a cancel reason, and builds one from
            // the failed ranges only when none exists.
            if (this.exception == null)
            {
                this.exception = new FailedException(GetFailedConditionText());
            }
            ThrowFailException();
        }

        /// <summary>
        /// 取消工作
        /// </summary>
        public override void Cancel()
        {
            // Takes the same lock that the work items hold while they check cancel and change
            // activeWorkgroups, so the list cannot change while each active workgroup is
            // cancelled.
            lock (this.syncRoot)
            {
                base.Cancel();

                CancelPending();
                activeWorkgroups.ForEach(item => item.Cancel());
            }
        }

        /// <summary>
        /// 取消工作
        /// </summary>
        /// <param name="reason">取消原因</param>
        public override void Cancel(Exception reason)
        {
            lock (this.syncRoot)
            {
                base.Cancel(reason);

                // Passes the reason on to every active workgroup. A work item that catches
                // FailedException calls this with the inner exception, which stops the whole run.
                activeWorkgroups.ForEach(item => item.Cancel(reason));
            }
        }

        #region 属性
        /// <summary>
        /// 获取步骤对象名称。
        /// </summary>
        public override string Name
        {
            get { return name; }
        }
        #endregion

        #region 事件
        private EventHandler<ReportWorkerQuestionArgs> qy;
        /// <summary>
        /// 当进行过程中遇到一个需要用户判断的情况时发生。
        /// </summary>
        public event EventHandler<ReportWorkerQuestionArgs> ProcessQuestion
        {
            // Synchronized locks on the instance while the handler is combined or removed, so
            // subscriptions made at the same time from several threads are not lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { 
                qy = (EventHandler<ReportWorkerQuestionArgs>) Delegate.Combine(qy, value); 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { 
                qy = (EventHandler<ReportWorkerQuestionArgs>) Delegate.Remove(qy, value); 
            }
        }

        /// <summary>
        /// Returns the Cancel answer set by the handlers. With several handlers they all share one
        /// args object, so the last handler's value wins. It returns false when nobody subscribes
        /// or when a handler throws; the exception is logged and the start goes on.
        /// </summary>
        private bool OnProcessQuestion(string message)
        {
            if (qy != null)
            {
                ReportWorkerQuestionArgs question = new ReportWorkerQuestionArgs(message);
                try
                {
                    qy(this, question);
                    return question.Cancel;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }
            }

            return false;
        }
        #endregion

        #region 内部处理
        private void InitParameter(ReportWorkerCondition reportWorkerCondition)
        {
            lock (this.syncRoot)
            {
                //切换当前线程区域性
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

                // A condition that is still set means a run has not yet been reset. The start is
                // refused with a concurrency exception, which the filter in Start recognises.
                if (Account != null)
                {
                    this.exception = new ReportWorkerStartFailException(new ReportWorkerConcurrencyException());
                    ThrowFailException();
                }

                SEMUserBase parentUser = reportWorkerCondition.Account.ParentUser;

                DateTime serverDateTime;
                string serverInformation;
                // When the server time cannot be fetched, the start fails with the server
                // information as its message, and the account id is added to InvalidatePassword.
                if (PhoenixOnlineService.OnlineService.GetServerTime(out serverInformation, out serverDateTime))
                {
                    DateTimeDifferenceCalculator differenceCalculator = new DateTimeDifferenceCalculator(serverDateTime);
                    // Clock checks apply only when the difference is outside the allowed range.
                    // The code asks the user when the Days part of the difference is 0; a
                    // difference with Days of 1 or more fails outright.
                    if (!(differenceCalculator.IsAllowableDifference(DateTime.Now)))
                    {
                        if (Math.Abs(differenceCalculator.CalculateDifferenceDate(DateTime.Now).Days) < 1)
                        {
                            DateTime serverTime = differenceCalculator.ServerDateTime;
                            string message = SR.ReportWorkerTimeDifferenceQuestionMessage(serverTime.ToLocalTime().ToString(), DateTime.Now.ToString(), differenceCalculator.AllowableDateTimeDifference);
                            // A true answer means the user declined. The question text becomes the
                            // start failure and is thrown directly.
                            if (OnProcessQuestion(message))
                            {
                                this.exception = new ReportWorkerStartFailException(message);
                                throw this.exception;
                            }
                        }
                        else
                        {
                            this.exception = new ReportWorkerStartFailException(SR.ReportWorkerTimeDifferenceErrorMessage(differenceCalculator.ServerDateTime.ToLocalTime().ToString(), DateTime.Now.ToString(), differenceCalculator.AllowableDateTimeDifference));
                            ThrowFailException();
                        }
                    }
                }
                else
                {
                    this.exception = new ReportWorkerStartFailException(serverInformation);
                    SEMOnlineManager.InvalidatePassword.Add(reportWorkerCondition.Account.AccountId);
                    ThrowFailException();
                }

                // Stored only after every check has passed, so a refused start leaves Account null
                // and the next Start is not taken for a concurrent one.
                rwCondition = reportWorkerCondition;
                this.name = this.rwCondition.Account.Name;
                this.wgConditionQueue = new Queue<WorkgroupCondition>(rwCondition.ToWorkgroupConditions());
            }
        }

        /// <summary>
        /// Dispatcher. The AutoResetEvent starts signalled and acts as a gate: each pass waits on
        /// it and queues at most one item. The loop opens the gate again itself only while under
        /// the limit; otherwise a finishing work item opens it.
        /// </summary>
        private void InternalWork()
        {
            //线程调度逻辑
            using (var taskCountLock = new AutoResetEvent(true))
            {
                WaitCallback callback = null;
                int currentProgressValue = 0;
                // Each workgroup reports progress twice, once when it starts and once in its
                // finally block, so 4 conditions give a maximum of 8.
                int maximumProgressValue = 0;
                int completed = 0;

                //总维度为需要处理的工作组数量
                totalWorkgroupCount = this.wgConditionQueue.Count;
                //所有的工作组,至少会有两个步骤：请求和创建
                maximumProgressValue = totalWorkgroupCount * 2;
               
                while (taskCountLock.WaitOne())
                {
                    lock (this.syncRoot)
                    {
                        //没有需要获取数据的工作组
                        if (this.wgConditionQueue.Count == 0)
                        {
                            //如果没有活动工作组,那么退出
                            if (this.activeWorkgroupCount == 0)
                            {
                                // The only way out: nothing is queued and no work item is still
                                // running.
                                break;
                            }
                            else
                            {
                                // The queue is empty but work items are still running. Skipping
                                // the Set below makes the next wait block until a work item
                                // finishes, and that item may have queued split ranges.
                                continue;
                            }
                        }

                        //活动工作组数量
                        Interlocked.Increment(ref this.activeWorkgroupCount);
                        // One delegate is built and reused for every item. All items share the
                        // captured progress counters, completed and the gate.
                        if (callback == null)
                        {
                            callback = new WaitCallback(
                                delegate(object workgroupCond)
                                {
                                    //切换当前线程区域性
                                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                                    WorkgroupBase workgroup = null;
                                    try
                                    {
                                        lock (this.syncRoot)
                                        {
                                            // Items that were queued before a cancel stop here.
                                            // The finally block still runs, so progress moves on
                                            // and the active count drops.
                                            if (this.cancel)
                                            {
                                                return;
                                            }

                                            // Created and added to the active list under the lock,
                                            // so a Cancel that comes in at the same time either
                                            // sees the workgroup or has already set cancel.
                                            workgroup = ReportWorkgroupFactory.GetWorkgroup(workgroupCond as WorkgroupCondition);
                                            //添加活动工作组
                                            this.activeWorkgroups.Add(workgroup);
                                            //开始下载工作组数据
                                            OnProcessChanged(new ReportWorkerChangedArgs(++currentProgressValue, maximumProgressValue, SR.ReportWorkerChanged(Name, completed, this.totalWorkgroupCount), workgroup));
                                        }

                                        LogUtil.Info("Begin dowoload:" + workgroup.Name);
                                        //获取工作组
                                        workgroup.Start();
                                        lock (this.syncRoot)
                                        {
                                            if (this.cancel)
                                            {
                                                return;
                                            }
                                            //开始创建性能信息
                                            if (this.rwCondition.TaskType == WorkgroupType.PhoenixReport)
                                            {
                                                SEMObjectManagementManager.Manager.CreatePerformance(workgroup.ResultGroup);
                                            }
                                            else
                                            {
                                                BeidouPerformanceFileUtil.ProcessBeidouPerfResult(workgroup.ResultGroup, this.rwCondition.Account, this.rwCondition.GroupIDs);
                                            }

                                            // Counted only after the result has been processed
                                            // without an exception.
                                            ++completed;
                                            LogUtil.Info("End dowoload:" + workgroup.Name);
                                        }
                                    }
                                    catch (WorkgroupImpossibleException ex)
                                    {
                                        ExceptionHandler.LogError(ex);
                                        lock (this.syncRoot)
                                        {
                                            if (this.cancel)
                                            {
                                                return;
                                            }

                                            // A range that can be halved is replaced by the pieces
                                            // from HalfSplit2, which are queued for later passes.
                                            // One that cannot be halved is recorded as
                                            // DailyOversized.
                                            if (ex.Condition.CanHalfSplit())
                                            {
                                                IEnumerable<WorkgroupCondition> wgConditions = ex.Condition.HalfSplit2();
                                                foreach (var item in wgConditions)
                                                {
                                                    wgConditionQueue.Enqueue(item);
                                                }

                                                // The split range is replaced, so the total grows by
                                                // pieces minus one and the maximum by two steps per
                                                // piece. Two pieces add 1 to the total and 4 to the
                                                // maximum.
                                                totalWorkgroupCount += wgConditions.Count() - 1;
                                                maximumProgressValue += wgConditions.Count() * 2;//每个工作组条件需要执行两个步骤
                                            }
                                            else
                                            {
                                                this.failedConditions.Add(new FailCondition(ex.Condition, FailType.DailyOversized));
                                            }
                                        }
                                    }
                                    catch (WorkgroupFailedException ex)
                                    {
                                        ExceptionHandler.LogError(ex);
                                        lock (this.syncRoot)
                                        {
                                            if (this.cancel)
                                            {
                                                return;
                                            }

                                            //记录工作失败原因
                                            this.failedConditions.Add(new FailCondition(ex.Condition, FailType.FailedRequest));
                                        }
                                    }
                                    catch (FailedException ex)
                                    {
                                        ExceptionHandler.LogError(ex);
                                        if (this.cancel)
                                        {
                                            return;
                                        }
                                        lock (this.syncRoot)
                                        {
                                            // Cancels the whole run with the inner exception.
                                            // Monitor locks are reentrant, so the nested lock
                                            // inside Cancel(Exception) does not block.
                                            Cancel(ex.InnerException);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionHandler.LogError(ex);
                                        
                                        //报告文件格式无效
                                        if (workgroup != null)
                                        {
                                            workgroup.OnFailEvent(new Exception(SR.PerformanceFileInvalidFormat(workgroup.Name), ex));
                                        }

                                        //记录工作失败原因
                                        this.failedConditions.Add(new FailCondition(workgroupCond as WorkgroupCondition, FailType.FileFormatError));
                                    }
                                    finally
                                    {
                                        lock (this.syncRoot)
                                        {
                                            //收集访问
                                            this.OnProcessChanged(new ProgressChangedArgs(++currentProgressValue, maximumProgressValue, SR.ReportWorkerChanged(Name,completed, this.totalWorkgroupCount)));

                                            //将活动工作组移除
                                            if (workgroup != null)
                                            {
                                                this.activeWorkgroups.Remove(workgroup);
                                            }
                                        }

                                        //减少活动线程数量连
                                        if (Interlocked.Decrement(ref this.activeWorkgroupCount) < AllowedMaximumThreading)
                                        {
                                            taskCountLock.Set();
                                        }
                                    }
                                }
                            );
                        }

                        //排队任务,以待在线程池中执行
                        ThreadPool.QueueUserWorkItem(callback, wgConditionQueue.Dequeue());
                    }


                    //确保活动线程数量在限制范围以下
                    if (this.activeWorkgroupCount < AllowedMaximumThreading)
                    {
                        taskCountLock.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the work folder with everything in it and ignores any error while doing so. It
        /// then clears the per-run state; a null rwCondition tells the next Start that no run is
        /// active.
        /// </summary>
        private void Reset()
        {
            lock (this.syncRoot)
            {
                try
                {
                    if (this.rwCondition != null && Directory.Exists(rwCondition.PathWorkRoot))
                    {
                        Directory.Delete(rwCondition.PathWorkRoot,true);
                    }
                }
                catch (Exception)
                {
                }

                this.exception = null;
                this.wgConditionQueue = null;
                this.rwCondition = null;
                this.cancel = false;
                ResetCancel();
                this.failedConditions.Clear();
            }
        }

        /// <summary>
        /// If the run was cancelled and no exception is set, it becomes a user-cancel exception. If
        /// an exception is set and failures exist, the failure text is appended to its message. If
        /// there was no cancel, any recorded failure gives a FailedException; with none, the method
        /// returns normally.
        /// </summary>
        private void CheckThrowFailException()
        {
            if (cancel)
            {
                if (exception == null)
                {
                    exception = GetUserCanceledException();
                }
                else
                {
                    if (failedConditions.Count != 0)
                    {
                        exception = new FailedException(exception.Message + GetFailedConditionText(), exception);
                    }
                }

                ThrowFailException();
            }
            else
            {
                if (failedConditions.Count != 0)
                {
                    exception = new FailedException(GetFailedConditionText());
                    ThrowFailException();
                }
            }
        }

        /// <summary>
        /// Builds up to three sections in a fixed order: request failures, oversized daily ranges,
        /// then file-format failures. Each section lists the start-date texts earliest first,
        /// joined by the separator, and sections after the first start on a new line. With no
        /// failures the result is empty.
        /// </summary>
        private string GetFailedConditionText()
        {
            StringBuilder builder = new StringBuilder(512);

            //请求失败的条件
            List<FailCondition> failConditions = failedConditions.GetSortedFailCondition(FailType.FailedRequest);
            if (failConditions != null && failConditions.Count > 0)
            {
                builder.Append(SR.ReportWorkerRequestFailed(Environment.NewLine, string.Join(RangeSplite, failConditions.ConvertAll<string>(item => item.Condition.StartDateText).ToArray())));
            }

            //超大日期失败的条件
            failConditions = failedConditions.GetSortedFailCondition(FailType.DailyOversized);
            if (failConditions != null && failConditions.Count > 0)
            {
                if (builder.Length > 0)
                {
                    builder.Append(Environment.NewLine);
                }
                builder.Append(SR.ReportWorkerDailyReportDownloadFailed(Environment.NewLine, string.Join(RangeSplite, failConditions.ConvertAll<string>(item => item.Condition.StartDateText).ToArray())));
            }

            //文件创建失败的条件
            failConditions = failedConditions.GetSortedFailCondition(FailType.FileFormatError);
            if (failConditions != null && failConditions.Count > 0)
            {
                if (builder.Length > 0)
                {
                    builder.Append(Environment.NewLine);
                }
                builder.Append(SR.ReportWorkerReportFileFormatFailed(Environment.NewLine, string.Join(RangeSplite, failConditions.ConvertAll<string>(item => item.Condition.StartDateText).ToArray())));
            }

            return builder.ToString();
        }
        #endregion

    }
}
