/*
 * Tests the shared utility layer: text and encoding helpers, template formatting, command routing,
 * logging, idle-time command updates, sub-thread task running, export, weighted progress, culture
 * switching and the trace and message-id helpers. Most tests build their own objects, but several
 * touch process-wide singletons (the progress manager, the culture changer, the engines' duration
 * and command counters). Those tests reset or put back the shared state around their checks so the
 * order the tests run in does not change their results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using GarveRel.Shared.ProgressTask;
using GarveRel.Shared.TraceManage;
using GarveRel.Shared.Util;
using GarveRel.Shared.Util.Text;
using Xunit;

namespace GarveRel.Tests
{
    public class SharedTests
    {
        /// <summary>
        /// In GB2312 each Chinese character and each of the full-width brackets takes two bytes and
        /// an ASCII letter one. So "中文abc" with 3 bytes keeps "中" (2 bytes), because "文" would need
        /// bytes 3–4. "《中文》" with 6 bytes fits exactly three characters. A negative limit yields an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData("中文abc", 3, "中")]
        [InlineData("中文abc", 4, "中文")]
        [InlineData("a中文", 2, "a")]
        [InlineData("a中文", 3, "a中")]
        [InlineData("中文abc", 7, "中文abc")]
        [InlineData("《中文》", 6, "《中文")]
        [InlineData("abc", -1, "")]
        public void GetString_GB2312NeverCutsAChineseCharacterInHalf(string text, int maxBytes, string expected)
        {
            Assert.Equal(expected, StringUtil.GetString_GB2312(text, maxBytes));
        }

        [Fact]
        public void StringLengthsCountBytesOfTheirEncoding()
        {
            // "中文a" counts 2+2+1 = 5 bytes in GB2312 but 3+3+1 = 7 in UTF-8, and a null string
            // counts as 0.
            Assert.Equal(5, StringUtil.GetStringLength_GB2312("中文a"));
            Assert.Equal(7, StringUtil.GetStringLength_UTF8("中文a"));
            Assert.Equal(0, StringUtil.GetStringLength_UTF8(null));
        }

        [Fact]
        public void JoinStringPutsTheSplitOnlyBetweenItems()
        {
            // Three items give two separators and none at either end, and a null sequence gives an
            // empty string rather than throwing.
            Assert.Equal("a,b,c", StringUtil.JoinString(new[] { "a", "b", "c" }, ','));
            Assert.Equal(string.Empty, StringUtil.JoinString(null, ','));
        }

        [Fact]
        public void GetMD5IsTheBase64DigestOfTheFile()
        {
            // A unique name keeps parallel or repeated runs from sharing the file, and the finally
            // block deletes it even when the assertion fails.
            string path = Path.Combine(Path.GetTempPath(), "md5-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(path, "abc");
            try
            {
                // WriteAllText writes the three characters as three bytes with no byte-order mark,
                // so the expected Base64 digest depends only on "abc".
                Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", FileUtil.GetMD5(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TamplateFormatKeepsOtherBracesLiteral()
        {
            // Only numbered placeholders are filled, and "{a}" passes through untouched. Supplying
            // fewer arguments than the highest index needs throws ArgumentException.
            var format = new TamplateFormat("{a} {0} and {1}");
            Assert.Equal("{a} x and y", format.Format("x", "y"));
            Assert.Throws<ArgumentException>(() => format.Format("x"));
        }

        [Fact]
        public void NamedArgsTemplateFormatReplacesEveryUseAndNeedsEveryName()
        {
            // Each "{#name}" occurrence is replaced and unused keys such as "extra" are ignored. A
            // dictionary lacking "age" throws, and so does a template with no named arguments, at
            // construction.
            var format = new NamedArgsTemplateFormat("{#name} is {#age}; {#name}");
            var args = new Dictionary<string, string> { { "name", "Li" }, { "age", "3" }, { "extra", "x" } };
            Assert.Equal("Li is 3; Li", format.Format(args));
            Assert.Throws<ArgumentException>(() => format.Format(new Dictionary<string, string> { { "name", "Li" }, { "other", "" } }));
            Assert.Throws<ArgumentException>(() => new NamedArgsTemplateFormat("no arguments"));
        }

        [Fact]
        public void CommandHandlerMapRunsTheHandlerOfTheCommand()
        {
            // Both commands share one Guid, so only the numeric ID tells them apart.
            var copy = new CommandID(Guid.NewGuid(), 2001);
            var paste = new CommandID(copy.Guid, 2002);
            var ran = new List<string>();
            var map = new CommandHandlerMap(
                new CommandHandlerInfo(copy, c => { ran.Add("copy"); return true; }, null),
                new CommandHandlerInfo(paste, c => false, c => true));

            // A freshly built CommandID with the same Guid and number still finds the copy
            // handler, so lookup goes by value, not by instance. The handler's return value
            // becomes Invoke's result.
            Assert.True(map.Invoke(new MenuCommand(null, new CommandID(copy.Guid, 2001))));
            Assert.False(map.Invoke(new MenuCommand(null, paste)));
            // An ID with no registered handler makes Invoke return false instead of throwing.
            Assert.False(map.Invoke(new MenuCommand(null, new CommandID(copy.Guid, 9999))));
            // Copy was registered with a null update delegate, so UpdateCommand reports false for
            // it.
            Assert.False(map.UpdateCommand(new MenuCommand(null, copy)));
            Assert.True(map.UpdateCommand(new MenuCommand(null, paste)));

            // Adding a second handler for the same CommandID replaces the first: Invoke now
            // returns copy2's false, and "copy" appears only once in the log.
            map.AddHandler(new CommandHandlerInfo(copy, c => { ran.Add("copy2"); return false; }, null));
            Assert.False(map.Invoke(new MenuCommand(null, copy)));
            // Removal matches on the CommandID alone, since the removed info carries null
            // delegates.
            map.RemoveHandler(new CommandHandlerInfo(paste, null, null));
            Assert.False(map.UpdateCommand(new MenuCommand(null, paste)));
            Assert.Equal(new[] { "copy", "copy2" }, ran);
        }

        /// <summary>
        /// The local log: LogUtil's logger is configured by the NLog.config shipped beside the program, whose rule
        /// writes into the Log folder of the data folder.
        /// </summary>
        [Fact]
        public void AnErrorIsLoggedInTheDataFoldersLog()
        {
            // The GUID makes the message unique so an older log entry cannot satisfy the check.
            string mark = "logged " + Guid.NewGuid().ToString("N");
            ExceptionHandler.LogError(new InvalidOperationException(mark));
            // Without the flush the entry could still be buffered when the files are read.
            LogUtil.Flush();

            string log = Path.Combine(LocationInstance.PathCustomerSetting, "Log");
            Assert.Contains(Directory.GetFiles(log, "*.log"), f => File.ReadAllText(f).Contains("System.InvalidOperationException:" + mark));
        }

        /// <summary>
        /// As PhoenixEditorPanel.UpdateCommand with no account open: the command is disabled, then the ribbon sets its
        /// menu button from its menu (PhoenixEditorRibbonBar.CheckMenuEnabled). (The Phoenix ribbon itself is not made
        /// here: one made on a test's thread leaves the window test of OnlineJobsTests stalled.)
        /// </summary>
        private class NoAccountPanel : Control, ICommandHandler
        {
            /// <summary>
            /// Button whose Enabled value the idle loop is expected to leave as this panel sets it.
            /// </summary>
            public readonly RibbonSplitButtonSmall Settings = new RibbonSplitButtonSmall();
            public bool Invoke(MenuCommand command) { return false; }
            public bool UpdateCommand(MenuCommand command)
            {
                // The command is disabled first, then the button is recomputed from its menu. With
                // one enabled item, "common settings", the button ends up enabled.
                command.Enabled = false;
                Settings.Enabled = Settings.Menu.Items.Cast<ToolStripItem>().Any(item => item.Enabled);
                return true;
            }
        }

        [Fact]
        public void IdleLeavesTheRibbonsMenuButtonsAsTheRibbonSetsThem()
        {
            using (var panel = new NoAccountPanel())
            using (var service = new MenuCommandService(panel))
            {
                panel.Settings.Menu.Items.Add(new ToolStripMenuItem("common settings"));
                service.AddUICommand(panel.Settings, new CommandID(Guid.NewGuid(), 1));
                // Application_Idle is a non-public instance method, so it is reached through
                // reflection to simulate idle ticks without running a message loop.
                MethodInfo idle = typeof(MenuCommandService).GetMethod("Application_Idle", BindingFlags.NonPublic | BindingFlags.Instance);
                // The first two ticks let the command and button settle before changes are
                // counted.
                idle.Invoke(service, new object[] { null, EventArgs.Empty });
                idle.Invoke(service, new object[] { null, EventArgs.Empty });
                int changes = 0;
                panel.Settings.EnabledChanged += (s, e) => changes++;

                // Each idle turned the Settings button off (its command) and on again (its menu) without end.
                idle.Invoke(service, new object[] { null, EventArgs.Empty });
                idle.Invoke(service, new object[] { null, EventArgs.Empty });

                // Zero changes means later ticks no longer toggle the button off and back on.
                Assert.Equal(0, changes);
                Assert.True(panel.Settings.Enabled);
            }
        }

        /// <summary>
        /// Adapts a delegate as the task's work, and its return value becomes the task's success.
        /// </summary>
        private class Work : SubThreadTaskBase
        {
            private readonly Func<bool> work;
            public Work(Func<bool> work) { this.work = work; }
            protected override bool TryDoWork(TaskProgressState state) { return work(); }
        }

        [Fact]
        public void RunTaskWaitsForEveryTaskAndMarksOnlyTheSuccessfulOnes()
        {
            var tasks = new[]
            {
                new Work(() => true),
                new Work(() => false),
                new Work(() => { throw new InvalidOperationException(); }),
                new Work(() => { Thread.Sleep(100); return true; }),
            };
            // With an infinite timeout RunTask returns only after all four tasks, including the
            // 100 ms sleeper, have finished.
            Assert.True(TaskProcesser.RunTask(tasks, "working", Timeout.Infinite));
            // A false result and a thrown exception both leave IsOK false, and the exception does
            // not escape RunTask.
            Assert.Equal(new[] { true, false, false, true }, tasks.Select(t => t.IsOK).ToArray());
            // An empty task array makes RunTask return false.
            Assert.False(TaskProcesser.RunTask(new Work[0], "nothing", Timeout.Infinite));
        }

        [Fact]
        public void RunTaskGivesUpAtTheTimeout()
        {
            var release = new ManualResetEvent(false);
            // The work blocks until the event is set or 5000 ms pass, well past the 200 ms limit.
            var slow = new Work(() => { release.WaitOne(5000); return true; });
            try
            {
                // The fourth argument is passed as false here. The call returns false once the 200
                // ms timeout expires.
                Assert.False(TaskProcesser.RunTask(new[] { slow }, "slow", 200, false));
            }
            finally
            {
                // Setting the event in finally lets the blocked worker end even if the assertion
                // fails.
                release.Set();
            }
            Thread.Sleep(100);
            // After the sleep the work may already have returned true, yet a task that outlived
            // the timeout must still not be marked OK.
            Assert.False(slow.IsOK);
        }

        [Fact]
        public void ExportWritesEveryLineToAUnicodeFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".txt");
            string error;
            try
            {
                SimpleExportUtility.ExportToFile(path, sw => SimpleExportUtility.Export("exporting", sw,
                    new[] { SimpleExportUtility.ConcatColumnsText("a", "b"), "c", "d" }, 2), out error);
                Assert.Equal(string.Empty, error);
                // ConcatColumnsText joins columns with a tab, and the file is read back as UTF-16
                // to match the Unicode encoding it was written in.
                Assert.Equal(new[] { "a\tb", "c", "d" }, File.ReadAllLines(path, Encoding.Unicode));
            }
            finally
            {
                File.Delete(path);
            }

            // The parent folder is never created, so opening the file fails and the error text
            // names the path instead of an exception escaping.
            string badPath = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), "x.txt");
            SimpleExportUtility.ExportToFile(badPath, sw => sw.WriteLine("x"), out error);
            Assert.Contains(badPath, error);
        }

        [Fact]
        public void ProgressTasksShareTheirLevelByWeight()
        {
            // The manager is a singleton, so it is emptied first. With no tasks running,
            // TryGetProgress returns nonzero.
            var manager = ProgressTaskManager.Instance;
            int cur, max;
            manager.EndAllTasks();
            Assert.NotEqual(0, manager.TryGetProgress(out cur, out max));

            manager.BeginAllTasks();
            manager.BeginNewTaskLevel();
            var prepare = new ProgressTask(0.1);
            manager.AddProgressTask(prepare);
            manager.EndProgressTask(prepare);
            Assert.Equal(0, manager.TryGetProgress(out cur, out max));
            // Prepare has weight 0.1 and is finished, so progress is 10%.
            Assert.Equal(10, cur * 100 / max);

            var main = new ProgressTask(0.4);
            manager.AddProgressTask(main);
            manager.BeginNewTaskLevel();
            var half = new ProgressTask(0.5);
            manager.AddProgressTask(half);
            manager.ReportProgress(half, 1, 2);
            manager.TryGetProgress(out cur, out max);
            // Half is given weight 0.5 inside main's nested level, and main has weight 0.4, so
            // half counts 0.2 overall. At 1 of 2 it adds 0.1, and 0.1 + 0.1 gives 20%.
            Assert.Equal(20, cur * 100 / max);
            manager.EndNewTaskLevel();
            manager.EndProgressTask(main);
            manager.TryGetProgress(out cur, out max);
            // Ending the level and main credits main's full 0.4, so 0.1 + 0.4 gives 50%.
            Assert.Equal(50, cur * 100 / max);

            manager.EndAllTasks();
            // Ending all tasks returns the manager to its idle state for other tests.
            Assert.NotEqual(0, manager.TryGetProgress(out cur, out max));
        }

        [Fact]
        public void ApplyCultureSwitchesTheCultureAndTellsSubscribers()
        {
            var changer = GarveRel.Shared.CultureChanger.CultureChanger.Instance;
            CultureInfo before = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            CultureInfo seen = null;
            GarveRel.Shared.CultureChanger.CultureChangedEventHandler handler = (s, e) => seen = e.CurrentCulture;
            changer.cultureChanged += handler;
            try
            {
                changer.ApplyCulture(new CultureInfo("zh-CN"));
                Assert.Equal("zh-CN", seen.Name);
                Assert.Equal("zh-CN", GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo.Name);
            }
            finally
            {
                changer.cultureChanged -= handler;
                // The culture is process-wide state, so the earlier culture is restored and the
                // handler detached even if an assertion fails.
                changer.ApplyCulture(before);
            }
        }

        [Theory]
        [InlineData("1A2B3C-00112233AABB", true)]
        [InlineData("-00112233AABB", false)]
        [InlineData("1A2B3C-", false)]
        [InlineData("a-b-c", false)]
        [InlineData("0123456789abcdef0123456789abcdef", true)]
        [InlineData("0123456789abcdef", false)]
        public void ProductIdsHaveTwoPartsOrThirtyTwoCharacters(string id, bool valid)
        {
            // Valid ids are two non-empty dash-separated parts or exactly 32 characters. An empty
            // part, a third part or 16 characters fail.
            Assert.Equal(valid, TraceUtils.GetInstance().isValidProductId(id));
        }
    
        // Switching to an engine whose counters this trace has not sent before hands its pending
        // duration to the worker, which sends it and frees the duration for the next send.
        [Fact]
        public void FirstSwitchToAnEngineSendsItsDuration()
        {
            // A trace of its own; the engines' counters are shared, so their flags are put back.
            TraceUtils traces = (TraceUtils)Activator.CreateInstance(typeof(TraceUtils), true);
            // CreateInstance with true builds a non-public instance, giving this test a trace of
            // its own apart from GetInstance.
            DurationInfo phoenix = DurationInfo.CreateInstance(true);
            // Every private bool field of the four shared counter objects is recorded with its
            // current value so the finally block can put it back.
            var flags = new object[] { phoenix, DurationInfo.CreateInstance(false), CommandSequence.CreateInstance(true), CommandSequence.CreateInstance(false) }
                .SelectMany(o => o.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(bool)).Select(f => Tuple.Create(o, f, f.GetValue(o))))
                .ToList();
            traces.Start();
            try
            {
                traces.SwitchTraceUtils(true);

                bool freed = false;
                // The loop polls every 20 ms for up to 500 tries, about ten seconds. TryLock
                // succeeds only once the worker has sent the duration and freed it.
                for (int i = 0; i < 500 && !(freed = phoenix.TryLock()); i++)
                {
                    Thread.Sleep(20);
                }
                Assert.True(freed, "the duration was never sent");
                // The lock is released at once so later sends are not blocked.
                phoenix.Release();
            }
            finally
            {
                traces.Stop();
                flags.ForEach(k => k.Item2.SetValue(k.Item1, k.Item3));
            }
        }

        [Fact]
        public void InitMessageIDGetsOneMessageIdPerNotification()
        {
            NordalinUtils.InitMessageID();
            var ids = new[] { NordalinUtils.WM_AUTOUPDATE_AVALIBLE_ID, NordalinUtils.WM_AUTOUPDATE_COMPLETE_ID, NordalinUtils.WM_PRODUCT_QUIT_ID };
            // Each of the three ids must be at or above 0xC000 and differ from the other two.
            Assert.All(ids, id => Assert.True(id >= 0xC000));
            Assert.Equal(3, ids.Distinct().Count());
        }
    }
}
