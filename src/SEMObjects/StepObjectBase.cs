/*
 * Base for report steps, providing cancellation, failure reporting and four progress events.
 * Cancel sets a per-instance flag and may store a FailedException as the reason. A separate static
 * IsCancel flag is shared by every step. ThrowFailException raises ProcessFailed and then throws
 * the stored exception, creating a user-canceled one if none exists. Each On* method sets the
 * thread culture before raising its event, since steps may report from other threads.
 */
using System;
using System.Threading;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjects
{
    public abstract class StepObjectBase : IReportStepable
    {
        /// <summary>
        /// Guards writes to cancel and exception.
        /// </summary>
        protected readonly object syncRoot = new object();
        protected const string NameFormat = "{0}({1})";

        protected bool cancel;
        protected Exception exception;

        protected StepObjectBase()
        {
            cancel = false;
        }
        #region IReportStepable 成员

        public abstract string Name
        {
            get;
        }

        public abstract void Start();

        public virtual void Cancel()
        {
            // The flag is checked outside the lock and set inside it; once set, later calls change
            // nothing.
            if (!cancel)
            {
                lock (syncRoot)
                {
                    cancel = true;
                }
            }
        }

        /// <summary>
        /// The first cancel wins: if cancel is already set, this reason is discarded. reason must
        /// not be null because its Message is read.
        /// </summary>
        public virtual void Cancel(Exception reason)
        {
            if (!cancel)
            {
                lock (syncRoot)
                {
                    exception = new FailedException(SR.ReportStepFailedCanceled(Name, reason.Message), reason);
                    cancel = true;
                }
            }
        }
        #endregion
        #region CancelPending
        /// <summary>
        /// 取消任务
        /// </summary>
        public static Boolean IsCancel { get; set; }

        /// <summary>
        /// 取消所有任务
        /// </summary>
        public void CancelPending()
        {
            // Static, so this marks every step of every type, not just this instance, and is
            // separate from the instance cancel flag.
            IsCancel = true;
        }

        /// <summary>
        /// 重置取消任务状态
        /// </summary>
        public void ResetCancel()
        {
            // Clears the shared flag for all steps at once.
            IsCancel = false;
        }
        #endregion
        protected abstract void ThrowImpossibleException();

        protected virtual void ThrowFailException()
        {
            if (exception == null)//users canceled
            {
                // Marks the exception as user-canceled via the true argument.
                exception = GetUserCanceledException();
            }
            OnProcessFailed(new ProgressFailedArgs(exception));
            // Throws after the handlers have run, so the failure is reported before the caller's
            // Start unwinds.
            throw exception;
        }

        protected FailedException GetUserCanceledException()
        {
            return new FailedException(SR.ReportStepFailedUserCanceled(Name), true);
        }

        /// <summary>
        /// Any value other than Started, Changed or Ended yields the failure message.
        /// </summary>
        protected static string GetGenericStepMessage(StepType stepType, string name)
        {
            switch (stepType)
            {
                case StepType.Started:     //set report start message
                    return SR.ReportStepStarted(name);
                case StepType.Changed:
                    return SR.ReportStepChanged(name);
                case StepType.Ended:
                    return SR.ReportStepEnded(name);
                default:
                    return SR.ReportStepFailed(name);
            }

        }

        #region IReportStepable 成员

        /// <summary>
        /// Raised through the protected On* methods, which subclasses call from Start.
        /// </summary>
        public event EventHandler<ProgressStartedArgs> ProcessStarted;

        public event EventHandler<ProgressChangedArgs> ProcessChanged;

        public event EventHandler<ProgressEndedArgs> ProcessEnded;

        public event EventHandler<ProgressFailedArgs> ProcessFailed;

        protected void OnProcessStarted(ProgressStartedArgs e)
        {
            // We need switch CultureInfo in every new thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ProcessStarted.OnEvent(this, e);
        }

        protected void OnProcessChanged(ProgressChangedArgs e)
        {
            // We need switch CultureInfo in every new thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ProcessChanged.OnEvent(this, e);
        }

        protected void OnProcessEnded(ProgressEndedArgs e)
        {
            // We need switch CultureInfo in every new thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ProcessEnded.OnEvent(this, e);
        }

        protected void OnProcessFailed(ProgressFailedArgs e)
        {
            // We need switch CultureInfo in every new thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ProcessFailed.OnEvent(this, e);
        }

        #endregion
    }
}
