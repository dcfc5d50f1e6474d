/*
 * Runs jobs through the shared TaskRunner instance and checks completion, weighted progress,
 * argument passing and cancellation, then checks the keys ClickEventSink builds for menu commands.
 * The runner is one object shared by all tests, so each test calls InitWorker first and waits with
 * WaitTaskCompleted before asserting.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using GarveRel.Shared;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// TaskRunner and ClickEvent. The runs here show no progress dialog: a
    /// modal dialog on a test thread does not always close under Mono.
    /// </summary>
    public class SharedTaskRunnerTests
    {
        [Fact]
        public void RunActionRunsTheJobAndReportsWeightedProgress()
        {
            var runner = TaskRunner.TaskRunnerInstance;
            runner.InitWorker();
            int completed = 0, cur = -1, max = -1;
            runner.RunWorkerCompleted += (s, e) => completed++;
            runner.RunAction(() =>
            {
                runner.BeginAllProgressTasks();
                // A task of weight 0.5 reported at 1 of 2 counts for 0.5 × 0.5 = 25% of the whole,
                // which is the value asserted below.
                var task = runner.AddProgressTask(0.5);
                runner.ReportProgress(1, 2, task);
                runner.TryGetTaskProgress(out cur, out max);
                runner.EndProgressTask(task);
                runner.EndAllProgressTasks();
            }, false, false, true);
            runner.WaitTaskCompleted();
            Assert.Equal(1, completed);
            Assert.Equal(25, cur * 100 / max);
        }

        [Fact]
        public void RunFunctionHandsItsArgumentToTheJob()
        {
            var runner = TaskRunner.TaskRunnerInstance;
            runner.InitWorker();
            object got = null;
            runner.RunFunction(arg => got = arg, 42, false, false, false);
            runner.WaitTaskCompleted();
            Assert.Equal(42, got);
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void CancelTaskCountsOnlyWhenTheRunAllowsIt(bool supportCancel, bool expected)
        {
            var runner = TaskRunner.TaskRunnerInstance;
            runner.InitWorker();
            // Starts as the opposite of the expected value, so the assert can pass only if the job
            // ran and wrote the flag.
            bool pending = !expected;
            runner.RunAction(() =>
            {
                runner.CancelTask();
                // Read right after the request; the theory shows the pending flag is set only when
                // the run was started with cancel support.
                pending = runner.IsCancelPending;
            }, supportCancel, false, false);
            runner.WaitTaskCompleted();
            Assert.Equal(expected, pending);
        }

        [Fact]
        public void GetMenuKeyCombinesWindowStripAndCommand()
        {
            var form = new Control { Name = "BaiduQuickEditor" };
            var menu = new ToolStripDropDownMenu();
            var item = new ToolStripMenuItem();
            menu.Items.Add(item);

            // The key depends on the window, on the strip the item sits on and on the command id;
            // an id of 1999 gives INVALID_KEY.
            Assert.Equal(2700, ClickEventSink.GetMenuKey(null, item, StandardCommands.Copy.ID));
            Assert.Equal(2703, ClickEventSink.GetMenuKey(form, item, StandardCommands.Paste.ID));
            Assert.Equal(2048 | 4096 | 145, ClickEventSink.GetMenuKey(null, item, 2145));
            Assert.Equal(256 | 4096 | 1, ClickEventSink.GetMenuKey(form, item, 2001));
            Assert.Equal(ClickEventSink.INVALID_KEY, ClickEventSink.GetMenuKey(form, item, 1999));
        }
    }
}
