/*
 * Runs one report job as fixed steps: InitParameter, a started event, SendReportRequest,
 * WaitReportBuild and DownloadReport, then an ended event with Result, checking for cancellation
 * after each step. Subclasses supply the steps and WorkName and report problems through
 * ThrowImpossibleException or ThrowErrorException, which flag the work, raise the failure event
 * and throw.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 表示可以实际操作生成工作小态的工作小项
    /// </summary>
    public abstract class DetailWorkBase : ReportWorkBase
    {
        protected static readonly object SingletonLock = new object();
        /// <summary>
        /// Set only by ThrowImpossibleException; once it or isFailed is true, Cancel(reason) and
        /// HasImpossibleOrFailed leave this work untouched.
        /// </summary>
        protected bool isImpossible;
        protected bool isFailed;
        protected DetailWorkCondition iCondition;

        /// <summary>
        /// Carried into both exception types so the group can name the failing item.
        /// </summary>
        protected abstract string WorkName { get; }

        protected DetailWorkBase(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
            isImpossible = false;
            isFailed = false;
            iCondition = workItemCondition;
        }

        public override void Start()
        {
            InitParameter();

            OnProcessStarted(new ProgressStartedArgs(StepObjectBase.GetGenericStepMessage(
                StepType.Started, Name)));

            // Cancellation is only polled between steps, so a cancel arriving during a step takes
            // effect once that step returns; a set cancel flag ends the run via ThrowFailException
            // and no ended event is raised.
            CheckThrowCanceledException();

            SendReportRequest();

            CheckThrowCanceledException();

            WaitReportBuild();

            CheckThrowCanceledException();

            DownloadReport();

            CheckThrowCanceledException();

            OnProcessEnded(new DetailWorkEndedArgs(Result, StepObjectBase.GetGenericStepMessage(
                StepType.Ended, Name)));
        }

        protected void CheckThrowCanceledException()
        {
            if (cancel)
            {
                ThrowFailException();
            }
        }

        public override void Cancel(Exception reason)
        {
            lock (syncRoot)
            {
                // 有不可继续进行的异常或者有失败的时候不需要cancel子项
                if (!isImpossible && !isFailed)
                {
                    base.Cancel(reason);
                }
            }
        }

        /// <summary>
        /// 是：有不可继续进行的异常或者有失败的任务
        /// 结果：cancel子项
        /// </summary>
        public void HasImpossibleOrFailed()
        {
            lock (syncRoot)
            {
                if (!isImpossible && !isFailed)
                {
                    // Skipped when this work already threw its own exception, so that exception is
                    // kept; otherwise a sibling's failure is recorded here and the next
                    // cancellation check stops this work.
                    exception = new FailedException(SR.ReportDetailWorkImpossible2(Name));
                    cancel = true;
                }
            }
        }

        protected override void ThrowImpossibleException()
        {
            isImpossible = true;
            exception = new DetailWorkImpossibleException(SR.ReportDetailWorkImpossible1(Name), WorkName, iCondition);
            OnProcessFailed(new ProgressFailedArgs(exception));
            throw exception;
        }

        /// <summary>
        /// 抛出生成报告出错异常
        /// </summary>
        protected void ThrowErrorException(List<int> errorCodes)
        {
            isFailed = true;
            exception = new DetailWorkFailedException(errorCodes, SR.ReportDetailWorkFailed(Name), WorkName);
            OnProcessFailed(new ProgressFailedArgs(exception));
            throw exception;
        }

        protected abstract void InitParameter();
        protected abstract void SendReportRequest();
        protected abstract void WaitReportBuild();
        protected abstract void DownloadReport();
    }
}
