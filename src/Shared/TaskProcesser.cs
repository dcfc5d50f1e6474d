/*
 * Runs a batch of tasks on the thread pool while a progress form shows how many have succeeded,
 * and waits until all finish, the user cancels, or the timeout passes. TaskProgressState is the
 * shared hub: tasks poll its timeout and cancel events around their work, report through locked
 * counters, and the last completion sets CompleteEvent. RunTask returns true only when that event
 * fires before cancel or timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.Shared
{
    public static class TaskProcesser
    {
        /// <summary>
        /// Blocking variant: on cancel or timeout it still waits for every task to finish.
        /// </summary>
        public static bool RunTask(IEnumerable<SubThreadTaskBase> tasks, string formInfoText, int timeOut)
        {
            return RunTask(tasks, formInfoText, timeOut, true);
        }

        public static bool RunTask(IEnumerable<SubThreadTaskBase> tasks, string formInfoText, int timeOut, bool alwaysBlock)
        {
            if (tasks == null || tasks.Count() == 0)
            {
                return false;
            }
            var totalTaskCount = tasks.Count();
            var isAllSuccess = false;
            using (var waitForm = new LoadingTool<ProgressForm>(() =>
             {
                 var progressForm = new ProgressForm(formInfoText);
                 progressForm.SetCancelButtonVisible(true);
                 return progressForm;
             }))
            {
                waitForm.LoadingForm.SetMaxProgress(totalTaskCount);
                waitForm.LoadingForm.RefreshProgress(null, 0);

                TaskProgressState taskProcessState = new TaskProgressState(totalTaskCount);
                // The form's progress follows the success count, not the completion count, and is
                // updated from pool threads.
                taskProcessState.UpdateProgress = (int progress) =>
                {
                    waitForm.LoadingForm.RefreshProgress(null, progress);
                };

                waitForm.LoadingForm.Cancel += () =>
                {
                    taskProcessState.CancelEvent.Set();
                };

                foreach (var task in tasks)
                {
                    ThreadPool.QueueUserWorkItem(task.GetCallback(taskProcessState));
                }

                // Index 0 means CompleteEvent, 1 means cancel; WaitTimeout comes back if neither
                // fires within timeOut milliseconds.
                int eventIndex = WaitHandle.WaitAny(new WaitHandle[] { taskProcessState.CompleteEvent, taskProcessState.CancelEvent }, timeOut);
             

                //判断是否成功完成了所有任务
                isAllSuccess = (eventIndex == 0);

                // Setting TimeOutEvent makes tasks that have not started or are still working skip
                // their success report.
                if (eventIndex == WaitHandle.WaitTimeout)
                {
                    //引发超时
                    taskProcessState.TimeOutEvent.Set();
                }

                // With alwaysBlock, waiting on CompleteEvent holds the caller until every task's
                // finally block has run; otherwise Exit freezes the counters so late tasks no
                // longer touch progress or CompleteEvent.
                if (!isAllSuccess)
                {
                    if (alwaysBlock)
                    {
                        //总是堵塞住，等待将所有线程退出
                        taskProcessState.CompleteEvent.WaitOne();
                    }
                    else
                    {
                        //无视子线程的情况下结束主线程（先标记需要退出，然后直接结束主线程）
                        taskProcessState.Exit();
                    }
                }
            }

            return isAllSuccess;
        }
    }

    public class SubThreadTaskBase
    {
        public bool IsOK { get; private set; }
        public WaitCallback GetCallback(TaskProgressState taskProcessState)
        {
            return obj =>
            {
                RunTaskTamplate(taskProcessState);
            };
        }

        private void RunTaskTamplate(TaskProgressState taskProcessState)
        {
            // Pool threads do not take the caller's culture by default, so it is applied here
            // before the work runs.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            try
            {
                if (taskProcessState.CheckTaskNeedExit())
                {
                    //任务已经被终止（一般是时间开销过大），那么直接返回，不做任何事情
                    return;
                }

                //尝试执行任务
                bool runSuccess = TryDoWork(taskProcessState);

                if (taskProcessState.CheckTaskNeedExit())
                {
                    //任务已经被终止（一般是时间开销过大），那么直接返回，不做任何事情
                    return;
                }

                if (runSuccess)
                {
                    //设置任务为成功完成
                    IsOK = true;
                    taskProcessState.IncreaseSuccessCount();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Counted even when the work threw, returned false or was skipped, so
                // CompleteEvent can still fire; three tasks with one failing still reach three
                // completions.
                taskProcessState.IncreaseCompleteCount();
            }
        }

        /// <summary>
        /// Subclasses override this with the real work; returning false or throwing counts the task
        /// as unsuccessful.
        /// </summary>
        protected virtual bool TryDoWork(TaskProgressState taskProcessState)
        { return true; }
    }

    public class TaskProgressState
    {
        public TaskProgressState(int totalCount)
        {
            CompleteEvent = new ManualResetEvent(false);
            TimeOutEvent = new ManualResetEvent(false);
            CancelEvent = new ManualResetEvent(false);
            TotalCount = totalCount;
            ObjSyncIncreaseSuccessCount = new object();
            ObjSyncIncreaseCompleteCount = new object();
        }

        public ManualResetEvent CompleteEvent { get; private set; }
        public ManualResetEvent TimeOutEvent { get; private set; }
        public ManualResetEvent CancelEvent { get; private set; }

        /// <summary>
        /// Two separate locks guard the counters, so a success report and a completion report do
        /// not block each other.
        /// </summary>
        private int TotalCount { get; set; }
        private int CompleteCount { get; set; }
        private int SuccessCount { get; set; }
        private object ObjSyncIncreaseSuccessCount { get; set; }
        private object ObjSyncIncreaseCompleteCount { get; set; }
        private bool _taskExit = false;
        /// <summary>
        /// Ignored after Exit; UpdateProgress is called while the lock is held, so progress values
        /// arrive in increasing order.
        /// </summary>
        public void IncreaseSuccessCount()
        {
            lock (ObjSyncIncreaseSuccessCount)
            {
                if (_taskExit)
                {
                    return;
                }
                SuccessCount++;
                if (UpdateProgress != null)
                {
                    UpdateProgress(SuccessCount);
                }
            }
        }

        public void IncreaseCompleteCount()
        {
            lock (ObjSyncIncreaseCompleteCount)
            {
                if (_taskExit)
                {
                    return;
                }
                CompleteCount++;
                // Equality means CompleteEvent is set by the call that makes the count reach
                // TotalCount; with TotalCount 3 the third call sets it.
                if (CompleteCount == TotalCount)
                {
                    CompleteEvent.Set();
                }
            }
        }

        public Action<int> UpdateProgress { get; set; }

        public bool CheckTaskNeedExit()
        {
            if (TimeOutEvent.WaitOne(0) || CancelEvent.WaitOne(0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Holding both locks means any increment already running finishes before the flag is set,
        /// and none counts after.
        /// </summary>
        public void Exit()
        {
            lock (ObjSyncIncreaseSuccessCount)
            {
                lock (ObjSyncIncreaseCompleteCount)
                {
                    _taskExit = true;
                }
            }
        }
    }
}
