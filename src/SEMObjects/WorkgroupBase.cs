/*
 * Runs a group of detail report works in parallel and merges their results. Start asks the
 * subclass for the works and creates the result group; InternalBegin then queues every work on the
 * thread pool, unless already canceled, and blocks until all have finished, and InternalEnd turns
 * the recorded outcome into a failure or an ended event. Worker threads share syncRoot for the
 * progress counter, the exception accumulators and the cancel state. When a work throws an
 * impossible or failed exception, the group cancels itself and makes the other works stop at their
 * next cancellation check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarveRel.Shared;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 代表由明细工作小项组成的工作小组
    /// </summary>
    public abstract class WorkgroupBase : ReportWorkBase
    {
        /// <summary>
        /// 工作组的结果
        /// </summary>
        public ReportResultGroup ResultGroup { get; protected set; }

        /// <summary>
        /// 记录生成工作组抛出异常时的异常对象
        /// </summary>
        protected WorkgroupImpossibleException impossibleException;

        /// <summary>
        /// 记录中断工作组的错误异常信息
        /// </summary>
        protected WorkgroupFailedException failedException;

        /// <summary>
        /// 明细工作小项
        /// </summary>
        protected List<DetailWorkBase> detailWorks;

        /// <summary>
        /// 明细工作小项的生成条件
        /// </summary>
        protected WorkgroupCondition tCondition;

        /// <summary>
        /// Set by a worker when a detail work proves impossible and the group is not yet canceled;
        /// InternalEnd checks it after the wait.
        /// </summary>
        protected bool isImpossibled;
        /// <summary>
        /// Same role for failed detail works; InternalEnd checks it before isImpossibled, so a
        /// failure outranks an impossible result.
        /// </summary>
        protected bool isFailed;

        protected WorkgroupBase(WorkgroupCondition condition)
            : base(condition)
        {
            tCondition = condition;
            isImpossibled = false;
            isFailed = false;
        }

        public override void Start()
        {
            detailWorks = GetDetailWorks();
            ResultGroup = new ReportResultGroup(tCondition);
            InternalBegin();
            InternalEnd();
        }

        /// <summary>
        /// Cancels the group through the base class, then each detail work, all under syncRoot so
        /// it cannot interleave with queuing in InternalBegin or with the progress updates.
        /// </summary>
        public override void Cancel()
        {
            lock (syncRoot)
            {
                base.Cancel();
                foreach (var work in detailWorks)
                {
                    work.Cancel();
                }
            }
        }

        public override void Cancel(Exception reason)
        {
            lock (syncRoot)
            {
                base.Cancel(reason);
                foreach (var work in detailWorks)
                {
                    work.Cancel(reason);
                }
            }
        }

        /// <summary>
        /// 中断过程的事件
        /// </summary>
        public void OnFailEvent(Exception e)
        {
            exception = e;
            OnProcessFailed(new ProgressFailedArgs(exception));
        }

        #region 私有或保护方法，作为辅助方法

        protected void InternalBegin()
        {
            // 初始化事件处理方法
            WaitCallback runDetailWork = null;
            // Starts signaled when there are no works, so WaitOne returns at once instead of
            // waiting for a Set that would never come.
            var allWorksDone = new AutoResetEvent(detailWorks.Count == 0);
            // Each work bumps currentCount twice, once before Start and once in finally, so with 3
            // works maxCount is 6 and the sixth increment, from the last work to finish, sets the
            // event.
            var maxCount = detailWorks.Count * 2;  // 多线程总数，必须乘以2
            var currentCount = 0;   // 已经经过循环的详细工作项目数目
            try
            {
                // 开始进度条
                lock (syncRoot)
                {
                    // Checking cancel under the lock that Cancel takes means a cancellation either
                    // stops the group before anything is queued or arrives after every work is
                    // queued and reaches them all.
                    if (cancel)
                    {
                        // Returning here skips the wait; the finally still disposes the event and
                        // Start goes on to InternalEnd, which ends with ThrowFailException.
                        return;
                    }
                    OnProcessStarted(new WorkgroupStartedArgs(StepObjectBase.GetGenericStepMessage(StepType.Started, Name),
                        detailWorks));

                    // 多线程处理
                    foreach (var work in detailWorks)
                    {
                        // 设置处理所有详细工作小项的方法
                        if (runDetailWork == null)
                        {
                            // Built once, on the first pass, and reused for every queued work; it
                            // captures the counter, maxCount and the event.
                            runDetailWork = workItem =>
                            {
                                var detailWork = workItem as DetailWorkBase;
                                try
                                {
                                    try
                                    {
                                        // 子进度条开始
                                        lock (syncRoot)
                                        {
                                            OnProcessChanged(new ProgressChangedArgs(
                                                ++currentCount, maxCount,
                                                StepObjectBase.GetGenericStepMessage(StepType.Changed, Name)));
                                        }

                                        // 详细工作项开始
                                        detailWork.Start();

                                        // 检查是否已经处于Cancel状态，如果已经Cancel，则不记录结果
                                        if (!cancel)
                                        {
                                            // Results from a work that finishes after the group
                                            // was canceled are dropped, so a canceled group does
                                            // not carry partial results.
                                            ResultGroup.AppendResultItem(detailWork.Result);
                                        }
                                    }
                                    catch (DetailWorkImpossibleException ex)
                                    {
                                        // 打印异常信息
                                        ExceptionHandler.LogError(ex);

                                        // 添加生成报告时的“无法生成异常”异常对象
                                        AppendImpossibleException(ex);

                                        // 如果已经取消，则直接结束任务，不发送异常事件
                                        if (!cancel)
                                        {
                                            // The exception is recorded even when the group is
                                            // canceled, but only an uncanceled group is flagged
                                            // and told to stop its other works through
                                            // HasImpossibleOrFailedDetailWork.
                                            isImpossibled = true;
                                            HasImpossibleOrFailedDetailWork();
                                        }
                                    }
                                    catch (DetailWorkFailedException ex)
                                    {
                                        // 打印异常信息
                                        ExceptionHandler.LogError(ex);

                                        // 添加生成报告时的“失败异常”异常对象
                                        AppendFailedException(ex);

                                        // 如果已经取消，则直接结束任务，不发送异常事件
                                        if (!cancel)
                                        {
                                            isFailed = true;
                                            HasImpossibleOrFailedDetailWork();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // 打印异常信息
                                        ExceptionHandler.LogError(ex);

                                        // 如果已经取消，则直接结束任务，不发送异常事件
                                        if (!cancel)
                                        {
                                            // Any other exception cancels the whole group with it
                                            // as the reason, cascading to every detail work,
                                            // without setting either flag.
                                            Cancel(ex);
                                        }
                                    }
                                }
                                finally
                                {
                                    // 完成一个子项目， 子进度条增加
                                    lock (syncRoot)
                                    {
                                        // Runs in finally so each work adds its second count even
                                        // when Start or a handler throws, letting the total reach
                                        // maxCount.
                                        OnProcessChanged(new ProgressChangedArgs(
                                            ++currentCount, maxCount,
                                            StepObjectBase.GetGenericStepMessage(StepType.Changed, Name)));

                                        // 完成一次循环
                                        if (currentCount == maxCount)
                                        {
                                            allWorksDone.Set();
                                        }
                                    }
                                }
                            };
                        }

                        // 开始任何一个任务
                        ThreadPool.QueueUserWorkItem(runDetailWork, work);
                    }
                }


                // 设置Request时间
                ResultGroup.MarkRequestDateTime();

                // 等待任何一次循环完成以后发出的消息
                allWorksDone.WaitOne();
            }
            finally
            {
                // Disposed only after WaitOne returned or the method left early; in the
                // early-return case no work was queued, so none can call Set on the disposed
                // event.
                if (allWorksDone != null)
                {
                    allWorksDone.Dispose();
                }
            }
        }

        /// <summary>
        /// 生成结果
        /// </summary>
        protected void InternalEnd()
        {
            // Precedence after all works finish: failed, then impossible, then canceled, else
            // success; for example one failed and one impossible work yield the failed exception.
            if (isFailed)
            {
                ThrowErrorException();
                return;
            }

            if (isImpossibled)
            {
                ThrowImpossibleException();
                return;
            }

            if (cancel)
            {
                ThrowFailException();
                return;
            }

            OnProcessEnded(new WorkgroupEndedArgs(ResultGroup,
                StepObjectBase.GetGenericStepMessage(StepType.Ended, Name)));
        }

        /// <summary>
        /// 有无法生成报告或者生成报告失败的详细工作小组
        /// 取消除过去子项目工作，不继续新工作，等待其他子项目结束，准备退出
        /// </summary>
        protected void HasImpossibleOrFailedDetailWork()
        {
            lock (syncRoot)
            {
                // Cancels only the group itself; the works are stopped through
                // HasImpossibleOrFailed, which leaves the one that threw its own exception as it
                // is.
                base.Cancel();
                foreach (var work in detailWorks)
                {
                    work.HasImpossibleOrFailed();
                }
            }
        }

        /// <summary>
        /// 抛出生成报告出错异常
        /// </summary>
        protected void ThrowErrorException()
        {
            exception = failedException;
            OnProcessFailed(new ProgressFailedArgs(exception));
            throw exception;
        }
        protected override void ThrowImpossibleException()
        {
            exception = impossibleException;
            OnProcessFailed(new ProgressFailedArgs(exception));
            throw exception;
        }

        /// <summary>
        /// 记录生成工作组抛出异常时的异常对象
        /// </summary>
        /// <param name="e">待记录的异常对象</param>
        protected void AppendFailedException(DetailWorkFailedException e)
        {
            lock (syncRoot)
            {
                if (failedException == null)
                {
                    // Only the first failed work's error codes are kept; later failures just add
                    // their item names.
                    failedException = new WorkgroupFailedException(e.ErrorCodes, Name, tCondition);
                }
                failedException.AppendWorkItemName(e.WorkItemName);
            }
        }

        protected void AppendImpossibleException(DetailWorkImpossibleException e)
        {
            lock (syncRoot)
            {
                if (impossibleException == null)
                {
                    // Created on the first impossible work; each later one adds its name to the
                    // same exception, under the lock so concurrent workers do not each create one.
                    impossibleException = new WorkgroupImpossibleException(Name, tCondition);
                }
                impossibleException.AppendWorkItemName(e.WorkItemName);
            }
        }
        #endregion

        #region 由子类继承并实现
        protected abstract List<DetailWorkBase> GetDetailWorks();
        #endregion
    }

    /// <summary>
    /// 开始生成工作组时所触发的事件的参数类
    /// </summary>
    public class WorkgroupStartedArgs : ProgressStartedArgs
    {
        /// <summary>
        /// 详细工作小项
        /// </summary>
        public IEnumerable<DetailWorkBase> ActualChildStepObject { get; private set; }

        // 类型构造方法

        public WorkgroupStartedArgs(string message, IEnumerable<DetailWorkBase> detailWorks)
            : base(message, detailWorks.Cast<IReportStepable>())
        {
            // The base receives the works as IReportStepable through a lazy Cast, while this
            // property keeps them typed as DetailWorkBase.
            ActualChildStepObject = detailWorks;
        }
    }
}
