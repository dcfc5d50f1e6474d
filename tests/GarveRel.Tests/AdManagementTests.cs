/*
 * Drives the ad-management product's WinForms controls, dialogs, export writers, backup manager
 * and resource accessors directly from xUnit, reaching internal types and private members through
 * reflection where they are not public. Several tests change process-wide state: the current user
 * and account on SEMObjectManagementManager.Manager, thread and editor cultures, the user
 * configuration file, the backup's image queue, the presentation service table and the
 * account-loaded flag. Each restores that state in a finally block so later tests start from where
 * they would have. Modal UI either runs on an STA thread of its own while the test thread closes
 * its message boxes, or is closed by a one-shot timer, so a headless run cannot hang. Small
 * control subclasses call protected paint and mouse methods so events can be raised without a
 * visible window or a real mouse.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.Search.AdManagement.Startup.Idle;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.LanguageManage;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementTests
    {
        /// <summary>
        /// Every by-name type lookup in these tests resolves against this assembly, the one that
        /// holds EditorSplitContainer.
        /// </summary>
        private static readonly Assembly Product = typeof(EditorSplitContainer).Assembly;

        // SR and Properties.Resources are internal: read through reflection.
        private static object ReadStatic(string typeName, string member, params object[] args)
        {
            // Passing true makes a misspelt or moved type name throw TypeLoadException here
            // instead of returning null and failing later.
            Type type = Product.GetType(typeName, true);
            // With no arguments the member is read as a static property, such as a resource string
            // or image. With arguments it is invoked as a static method, such as a formatting
            // accessor that takes a URL.
            if (args.Length == 0)
            {
                // The target is null because the member is static. If no property has this name,
                // GetProperty returns null and the call throws NullReferenceException.
                return type.GetProperty(member, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null, null);
            }
            return type.GetMethod(member, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
        }

        [Fact]
        public void StringsComeFromTheEmbeddedResourcesAndFormatTheirArguments()
        {
            // Compares the caption text exactly as the resource accessor returns it.
            Assert.Equal("MessageBox Caption Error", ReadStatic("GarveRel.Search.AdManagement.SR", "MessageBox_Caption_Error"));
            // Only containment is checked, because the text around the argument is not fixed here.
            // The URL must appear in the result, which shows the argument was substituted into the
            // format.
            Assert.Contains("http://example.test", (string)ReadStatic("GarveRel.Search.AdManagement.SR", "Browser_Error", "http://example.test"));
        }

        // Feedback > Send: the progress dialog builds the package once it is shown (where no window manager
        // runs, no form is ever activated) and closes with OK; one that never starts is closed after 20 s.
        [Fact]
        public void TheFeedbackDialogBuildsThePackageOnceShownAndCloses()
        {
            // A GUID in "N" form (32 hex digits, no hyphens) keeps the path unique across repeated
            // or parallel runs. The dialog gets the path without an extension, and the test then
            // expects ".zip" to have been appended.
            string package = Path.Combine(Path.GetTempPath(), "feedback-" + Guid.NewGuid().ToString("N"));
            // The timer fires once after 20000 ms, because its period is Infinite, and marshals
            // Close onto the dialog's thread. It is disposed before the dialog, so it cannot fire
            // against a disposed form after the test. A modal form closed that way reports Cancel,
            // so the OK assertion fails if the timer had to act.
            using (var dialog = new FeedbackDialog(null, "The grid stays empty", package))
            using (new System.Threading.Timer(_ => dialog.BeginInvoke(new Action(dialog.Close)), null, 20000, Timeout.Infinite))
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            // The package file must exist once the dialog has returned, since the test removes it
            // right after.
            Assert.True(File.Exists(package + ".zip"));
            File.Delete(package + ".zip");
        }

        [Fact]
        public void ImagesLoadFromTheEmbeddedPngs()
        {
            // The resource property hands back the decoded image as an object, so it is cast to
            // Bitmap to read its size.
            var image = (Bitmap)ReadStatic("GarveRel.Search.AdManagement.Properties.Resources", "pop_default");
            // A 12 by 12 size shows the embedded PNG was decoded with its own dimensions.
            Assert.Equal(new Size(12, 12), image.Size);
        }

        /// <summary>
        /// Exposes the protected toggle rectangle and calls the protected OnPaint and OnMouseDown
        /// directly, so the tests need no shown window and no real mouse input.
        /// </summary>
        private class TestSplitContainer : EditorSplitContainer
        {
            public Rectangle ToggleRect { get { return arrowButtonRect; } }

            public void PaintNow()
            {
                // Paints into an off-screen bitmap the size of the control. The tests paint before
                // each press, so a press lands on the toggle as it was last painted.
                using (var bitmap = new Bitmap(Width, Height))
                using (var g = Graphics.FromImage(bitmap))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
            }

            public void PressAt(Point point)
            {
                // Left button, one click, wheel delta 0. Going through the control's own
                // OnMouseDown also raises MouseDown to the test's subscribers.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }
        }

        [Fact]
        public void ToggleButtonFoldsTheLeftPanelAndRestoresTheFavoriteWidth()
        {
            // Panel1MinSize is 0 so the splitter can sit at distance 0 when the left panel folds.
            // A larger minimum would not allow that distance.
            var split = new TestSplitContainer { Size = new Size(400, 200), Panel1MinSize = 0 };
            // 150 is the width the test expects back when the panel unfolds.
            split.FavoriteDistance = 150;
            split.PaintNow();
            // The handler records IsHideLeftPanel at the moment MouseDown is raised. A true result
            // shows the fold is already applied before subscribers hear the event.
            bool hiddenSeenByHandler = false;
            split.MouseDown += (s, e) => hiddenSeenByHandler = split.IsHideLeftPanel;

            // Two pixels inside the rectangle's top-left corner, so the press lands inside even if
            // its edges do not count.
            Point toggle = new Point(split.ToggleRect.X + 2, split.ToggleRect.Y + 2);
            split.PressAt(toggle);
            Assert.True(hiddenSeenByHandler);
            // Folded means distance 0 with the splitter fixed, so the user cannot drag the empty
            // panel open.
            Assert.Equal(0, split.SplitterDistance);
            Assert.True(split.IsSplitterFixed);

            // Painted again before the second press, and ToggleRect is read again, because the
            // toggle's position can differ while the panel is folded.
            split.PaintNow();
            split.PressAt(new Point(split.ToggleRect.X + 2, split.ToggleRect.Y + 2));
            Assert.False(split.IsHideLeftPanel);
            // The restored width is FavoriteDistance (150), not some other remembered splitter
            // position.
            Assert.Equal(150, split.SplitterDistance);
            Assert.False(split.IsSplitterFixed);
        }

        // The Beidou main window's splitter, set up as its designer does (favourite width, then
        // shown): folded by its property and shown again, the left panel returns to that width.
        [Fact]
        public void BeidouSplitterShowsTheFoldedLeftPanelAgainAtItsFavoriteWidth()
        {
            // Unlike the editor container above, this one is driven only through its properties,
            // with no paint or mouse events.
            var split = new GarveRel.Search.AdManagement.Beidou.BeidouSplitContainer { Size = new Size(400, 200), Panel1MinSize = 0 };
            split.FavoriteDistance = 150;
            // Showing the panel after setting the favourite width is the designer's order, and it
            // already moves the splitter to 150.
            split.IsHideLeftPanel = false;
            Assert.Equal(150, split.SplitterDistance);

            // A fold and unfold by property must give the same 0 and 150 as the mouse toggle does.
            split.IsHideLeftPanel = true;
            Assert.Equal(0, split.SplitterDistance);
            split.IsHideLeftPanel = false;
            Assert.Equal(150, split.SplitterDistance);
            Assert.False(split.IsSplitterFixed);
        }

        [Fact]
        public void IdleHandlerRunsOnceWithItsSenderAndArguments()
        {
            // Fresh instances rather than EventArgs.Empty, so Assert.Same proves the exact posted
            // objects reach the handler.
            object sender = new object();
            EventArgs args = new EventArgs();
            int calls = 0;
            // The handler is queued to run on the application's Idle event.
            IdleManager.PostEventHandler((s, e) =>
            {
                Assert.Same(sender, s);
                Assert.Same(args, e);
                calls++;
            }, sender, args);

            // Idle is raised twice. A count of one shows the posted handler is dropped after its
            // first run.
            Application.RaiseIdle(EventArgs.Empty);
            Application.RaiseIdle(EventArgs.Empty);
            Assert.Equal(1, calls);
        }

        /// <summary>
        /// Raises down and up directly at chosen points, so the theory can vary the button and
        /// where the release lands.
        /// </summary>
        private class TestButton : ThreeStateButton
        {
            public void Press(MouseButtons button, Point down, Point up)
            {
                OnMouseDown(new MouseEventArgs(button, 1, down.X, down.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, up.X, up.Y, 0));
            }
        }

        /// <summary>
        /// Cases on a 16 by 16 button: a left press released at (5,5) gives one click; a right
        /// press gives none; a left release at x = 50, outside the width, gives none.
        /// </summary>
        [Theory]
        [InlineData(MouseButtons.Left, 5, 1)]
        [InlineData(MouseButtons.Right, 5, 0)]
        [InlineData(MouseButtons.Left, 50, 0)]
        public void ButtonClickNeedsALeftPressReleasedOnTheButton(MouseButtons button, int releaseX, int expectedClicks)
        {
            var b = new TestButton { Size = new Size(16, 16) };
            int clicks = 0;
            b.ButtonClick += (s, e) => clicks++;
            b.Press(button, new Point(5, 5), new Point(releaseX, 5));
            Assert.Equal(expectedClicks, clicks);
        }

        [Fact]
        public void DisabledCheckBoxCellKeepsItsValue()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new EditorDataGridViewCheckBoxColumn());
                // Without the new-row placeholder, the grid holds only the added row at index 0.
                grid.AllowUserToAddRows = false;
                grid.Rows.Add(true);
                // The cast only works because the custom column creates cells of its own cell
                // type.
                var cell = (EditorDataGridViewCheckBoxCell)grid.Rows[0].Cells[0];
                // While disabled, a write of false must leave the cell's true value in place. Once
                // re-enabled, the same write must take effect.
                cell.Enabled = false;
                cell.Value = false;
                Assert.Equal(true, cell.Value);
                cell.Enabled = true;
                cell.Value = false;
                Assert.Equal(false, cell.Value);
            }
        }

        [Fact]
        public void ConfirmBarLinksFilterTheRecentDownloadAndConfirmTheChanges()
        {
            // Instance is a shared singleton, so the same bar is the one any other code would use.
            var bar = PhoenixConfirmChangeControl.Instance;
            var kinds = new System.Collections.Generic.List<DownloadRecentType>();
            int confirmed = 0;
            bar.Filter += kinds.Add;
            bar.ConfirmChanged += (s, e) => confirmed++;
            // OnLinkClicked is protected on LinkLabel, so it is reached by reflection to simulate
            // a user click on each link.
            MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            // Only the direct children of the bar's first control are visited, in their Controls
            // order. That order is the order the filter kinds are expected in.
            foreach (Control child in bar.Controls[0].Controls)
            {
                if (child is LinkLabel)
                {
                    // The clicked-link argument is null, so the handlers are only exercised on
                    // what they do without reading it.
                    click.Invoke(child, new object[] { new LinkLabelLinkClickedEventArgs(null) });
                }
            }
            // Exactly three filter events in the order New, Success, Modified, plus a single
            // ConfirmChanged, means the bar has three filter links and one confirm link among
            // those children.
            Assert.Equal(new[] { DownloadRecentType.New, DownloadRecentType.Success, DownloadRecentType.Modified }, kinds.ToArray());
            Assert.Equal(1, confirmed);
        }

        [Fact]
        public void DailyKeywordPerformanceRowHasACellUnderEachHeader()
        {
            // Both outputs are tab-separated. A header with N tabs splits into N + 1 cells, and
            // the row must split into the same count, so columns line up in the export file.
            string header = new ExportKeywordPerformance { IsHeader = true }.ExportToString();
            string row = new ExportKeywordPerformance(new PerfPhoenixKeyword { Keyword = "k" }).ExportToString();
            Assert.Equal(header.Split('\t').Length, row.Split('\t').Length);
        }

        // Without every campaign on all devices there is no two-cell quality column, so a row
        // with no keyword gets no cell for it either.
        [Fact]
        public void EmptyKeywordRowHasACellUnderEachHeaderWithoutThePcQualityColumn()
        {
            // Run writes to StreamWriter.Null, so nothing is output. The run leaves export-wide
            // state behind that the keyword writers read: here, that the only campaign is PC-only.
            var pcOnly = new PhoenixCampaign { Device = DeviceStatus.PCOnly };
            ExportManagement.Instance.Run(StreamWriter.Null, new[] { new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(pcOnly, CheckType.Checked) }, ExportOptions.HasProperty);
            try
            {
                string header = new ExportKeyword(ExportOptions.HasProperty) { IsHeader = true }.ExportToString();
                // A writer built with no keyword gives the empty row whose cell count is checked.
                string row = new ExportKeyword(ExportOptions.HasProperty).ExportToString();
                Assert.Equal(header.Split('\t').Length, row.Split('\t').Length);
            }
            finally
            {
                // A second run with no objects resets that export-wide state, so the next test
                // does not inherit the PC-only campaign.
                ExportManagement.Instance.Run(StreamWriter.Null, new SEMObjectCheckTypePair<SEMObjectBase, CheckType>[0], ExportOptions.HasProperty);
            }
        }

        // Monday stopped 9-12 and 12-24 is open only 0-9; the other days are open all day.
        [Fact]
        public void BeidouCampaignScheduleLeavesOutAStopRunningToTheEndOfTheDay()
        {
            var campaign = new BeidouCampaign
            {
                Name = "c",
                Schedule = new[]
                {
                    new GarveRel.Beidou.OnlineService.Proxy.ScheduleType { weekDay = 1, startTime = 9, endTime = 12 },
                    new GarveRel.Beidou.OnlineService.Proxy.ScheduleType { weekDay = 1, startTime = 12, endTime = 24 },
                },
            };
            // The campaign writer is internal, so it is created by name with a (campaign, options)
            // constructor.
            Type type = Product.GetType("GarveRel.Search.AdManagement.Export.Beidou.BeidouExportCampaign", true);
            var export = (ExportBase)Activator.CreateInstance(type, campaign, ExportOptions.AccountPerformance | ExportOptions.HasProperty);

            // Cell 6 of the tab-separated row is the schedule.
            string schedule = export.ExportToString().Split('\t')[6];

            // The Monday label from resources, then the single open range 0-9 followed by ";|". No
            // further range is written for that day.
            Assert.StartsWith(ReadStatic("GarveRel.Search.AdManagement.SR", "ScheduleType_Mon") + "0-9;|", schedule);
            // The stop that runs to 24 must not turn into an open range of its own.
            Assert.DoesNotContain("12-24", schedule);
        }

        private class AccountTree : AdObjectThreeStateTree
        {
            /// <summary>
            /// A null parent node makes the objects load at the tree's root level.
            /// </summary>
            public void Show(IEnumerable<SEMObjectBase> users) { LoadAdObjects((TreeNode)null, users); }
        }

        [Fact]
        public void ObjectTreeShowsTheCurrentBeidouAccount()
        {
            var user = new BeidouUser("tree-user", "pass");
            var account = new BeidouAccount(user, 8101) { Name = "beidou account" };
            user.Children.Add(account);
            SEMObjectManagementManager.Manager.CurrentUser = user;
            // Set without firing change events, so no other listener reacts while the tree is
            // built.
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                using (var tree = new AccountTree())
                {
                    tree.Show(new SEMObjectBase[] { user });

                    // The first root node carries the account itself, so the user passed in has no
                    // node of its own at the top.
                    Assert.Same(account, tree.AccountsTreeView.Nodes[0].Tag);
                }
            }
            finally
            {
                // Current account and user are shared singletons, cleared so later tests start
                // with none.
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
            }
        }

        // An account whose check left a warning is shown with the account's image.
        [Fact]
        public void ObjectTreeShowsAnAccountWithAValidationWarning()
        {
            var user = new PhoenixUser("warned-user", "pass");
            var account = new PhoenixAccount(user, 8103) { Name = "warned account", LocalState = SEMObjectStates.ValidationWarning };
            user.Children.Add(account);
            SEMObjectManagementManager.Manager.CurrentUser = user;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                using (var tree = new AccountTree())
                {
                    tree.Show(new SEMObjectBase[] { user });

                    TreeNode node = tree.AccountsTreeView.Nodes[0];
                    Assert.Same(account, node.Tag);
                    // The expected index is looked up from the runtime theme's plain account
                    // image, the same table the tree's images come from. A separate warning image
                    // would fail this.
                    Assert.Equal(PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetPixel16ImageIndex("Account_16.png"), node.ImageIndex);
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
            }
        }

        // The monitor tree lists the account's folders (its last level); a folder holding
        // monitors loaded the monitors too, which the tree has no image for.
        [Fact]
        public void MonitorTreeShowsTheAccountsFolders()
        {
            var user = new PhoenixUser("monitor-user", "pass");
            var account = new PhoenixAccount(user, 7101);
            user.Children.Add(account);
            var folder = new PhoenixFolder(7111) { Name = "watched" };
            folder.Children.Add(new PhoenixMonitor { Name = "running shoes" });
            // Folders starts as an empty collection owned by the account, and then holds just this
            // one folder.
            account.Folders = SEMObjectCollection<SEMObjectBase>.GetEmptyCollection(account);
            account.Folders.Add(folder);
            SEMObjectManagementManager.Manager.CurrentUser = user;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                using (var tree = new PhoenixMonitorAdObjectTree())
                {
                    // Builds the tree from the current account set above.
                    tree.LoadRootNode(true);

                    TreeNode root = tree.GetTreeViewObject().Nodes[0];
                    // The folder is the first child of the root node.
                    Assert.Same(folder, root.Nodes[0].Tag);
                    // The folder's monitor must not appear beneath it.
                    Assert.Empty(root.Nodes[0].Nodes);
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
            }
        }

        /// <summary>
        /// The settings' OK with an account open (its monitor tree hears the language change, as in
        /// the main window): the custom report range is kept for the account, and the chosen
        /// language is kept in the user's configuration, where Program.Main reads the language it
        /// starts in.
        /// </summary>
        [Fact]
        public void SettingsOkKeepsTheReportRangeAndTheLanguageTheNextStartTakes()
        {
            // A GUID in the user name keeps anything saved per user from clashing with other runs.
            var user = new PhoenixUser("settings-" + Guid.NewGuid().ToString("N"), "pass");
            var account = new PhoenixAccount(user, 8201) { Name = "settings account" };
            user.Children.Add(account);
            SEMObjectManagementManager.Manager.CurrentUser = user;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            // The stored language is kept so the finally block can write it back, because the
            // dialog's OK saves a new one.
            string keptLanguage = config[LanguageUtil.EDITOR_USER_CULTURE];
            CultureInfo before = CultureChanger.CurrentCultureInfo, testCulture = Thread.CurrentThread.CurrentCulture;
            Exception error = null;
            // Earlier tests' windows, closed on threads of their own, hear no language change here.
            CultureChanger.Instance.ClearCultureEvent();
            // The dialog on a thread of its own, as the editor's window thread: OK ends in the
            // restart notice, a modal message box that is closed from here.
            var ui = new Thread(() =>
            {
                try
                {
                    // The dialog's thread starts in en-US whatever the runner's culture is, so it
                    // always begins from the same state.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    using (new PhoenixMonitorAdObjectTree())
                    using (var dialog = new SettingDialog(SettingDialog.SettingType.LocalReport))
                    {
                        // Index 0 of the language list is the one whose saved code is expected to
                        // be zh-CN below.
                        FormReading.Descendants(dialog).OfType<ComboBox>().Single(c => c.Name == "cComboBoxLanguages").SelectedIndex = 0;    // 简体中文
                        SEMObjectPerformanceOption report = FormReading.Descendants(dialog).OfType<SEMObjectPerformanceOption>().Single();
                        // Private controls are reached through FormReading.Field. A custom range
                        // of 45 days is chosen so it can be found again below.
                        FormReading.Field<RadioButton>(report, "rbtnCustomer").Checked = true;
                        FormReading.Field<NumericUpDown>(report, "numericUpDown").Value = 45;
                        // btnOK_Click is called directly with a null sender, doing what the OK
                        // button would.
                        typeof(SettingDialog).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                }
                catch (Exception e)
                {
                    // An unhandled exception on this thread would end the process rather than fail
                    // the test, so it is kept and asserted on the test thread.
                    error = e;
                }
            });
            // WinForms dialogs and message boxes need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the dialog never returns.
            ui.IsBackground = true;
            ui.Start();
            try
            {
                // Polls every 500 ms while the dialog thread runs. Each time it looks for the
                // notice form by type name and closes it on its own thread through BeginInvoke.
                while (!ui.Join(500))
                {
                    Form notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (notice != null)
                    {
                        notice.BeginInvoke(new Action(notice.Close));
                    }
                }
                Assert.Null(error);
                // The 45 days are stored under the account's id.
                Assert.Equal(45, CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays[account.AccountId]);
                // The configuration file is opened afresh from disk, not through the cached
                // service, so the check proves the language was written to the file.
                ExeConfigurationFileMap saved = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(LocationInstance.PathCustomerSetting, LocationInstance.ConfigFileName) };
                Assert.Equal("zh-CN", ConfigurationManager.OpenMappedExeConfiguration(saved, ConfigurationUserLevel.None).AppSettings.Settings[LanguageUtil.EDITOR_USER_CULTURE].Value);
                // The thread culture is set to en-US first, so the culture found next can only
                // come from the saved setting.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // GetPhoenixCulture is private and static on Program, and is invoked to see the
                // language the next start would use.
                Assert.Equal("zh-CN", ((CultureInfo)Product.GetType("GarveRel.Search.AdManagement.Program").GetMethod("GetPhoenixCulture", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)).Name);
            }
            finally
            {
                // Restores the test thread's culture and the editor culture from before the test.
                Thread.CurrentThread.CurrentCulture = testCulture;
                CultureChanger.Instance.ApplyCulture(before);
                // A missing earlier value is written back as an empty string, then saved.
                config[LanguageUtil.EDITOR_USER_CULTURE] = keptLanguage ?? string.Empty;
                config.Save(false);
                // Both per-account entries are removed, so the account id used here leaves no
                // report settings behind.
                CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays.Remove(account.AccountId);
                CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType.Remove(account.AccountId);
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
            }
        }

        // Sign-in with a captcha: a wrong code makes the dialog fetch a new one; when that fetch
        // fails the dialog stays open and shows the error, as its refresh link does.
        [Fact]
        public void AWrongCaptchaWhoseNewImageCannotBeFetchedShowsTheErrorInTheDialog()
        {
            // A valid 4 by 4 PNG, Base64-encoded, serves as the dialog's first captcha image.
            string png;
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                png = Convert.ToBase64String(stream.ToArray());
            }
            // The fetch always throws a WebException, as an unreachable server would.
            GarveRel.Search.AdManagement.SecurityManager.VerificationCodeDialog.PreLoginFunction fetch =
                (out string type, out string data) => { throw new System.Net.WebException("server unreachable"); };
            // The verify function always answers WrongAuthCode, which makes the dialog try to
            // fetch a new captcha.
            using (var dialog = new GarveRel.Search.AdManagement.SecurityManager.VerificationCodeDialog("png", png, fetch,
                code => GarveRel.Search.AdManagement.SecurityManager.LoginState.WrongAuthCode))
            {
                FormReading.Field<Control>(dialog, "AuthCodeText").Text = "abcd";

                // VerifyButton_Click is called directly with a null sender, doing what pressing
                // the verify button would.
                dialog.GetType().GetMethod("VerifyButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });

                // The exception's message is what ends up in the dialog's error label.
                Assert.Equal("server unreachable", FormReading.Field<Control>(dialog, "ErrorMessageLabel").Text);
                // DialogResult.None means the dialog did not close itself after the failure.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
        }

        [Fact]
        public void BeidouTreeShowsACampaignAddedUnderTheAccountAsATopNode()
        {
            // A backup import or copy adds campaigns under the account, which has no node of its own.
            var account = new BeidouAccount(new BeidouUser("tree-user", "pass"), 8102);
            var campaign = new BeidouCampaign { ID = -1, Name = "imported", Parent = account };
            // The general change service announces the addition, as an import or copy would.
            var changes = (ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));
            using (var tree = new BeidouObjectTree())
            {
                // The control and its handle are created before the announcement, so the tree is
                // live when the campaign is added.
                tree.CreateControl();
                changes.OnComponentsAdded(new SEMObjectBase[] { campaign });

                // The search is asked to look through the whole tree, and must find a node for the
                // campaign.
                Assert.NotNull(tree.FindObjectTreeNode(campaign, true));
            }
        }

        // A backup record reads back with a '!' (its field separator) in the ad group's name and in
        // a word ad's title and description.
        [Fact]
        public void BeidouBackupRecordsReadBackWithTheSeparatorInTheirTexts()
        {
            var backup = GarveRel.Search.AdManagement.Beidou.BeidouBackupManagement.Manager;
            var group = new BeidouAdGroup { ID = 100, ParentID = 10, Name = "Sale! Shoes", Price = 0.5 };
            var ad = new BeidouWordCreative { Title = "Hot!", Description1 = "Buy now!", Description2 = "Free delivery", LinkUrl = "http://a.example/#!x", ShowUrl = "a.example", Parent = group };

            // Each object is written to its save string and read back with its detail type. The
            // round trip must keep every text that contains '!'.
            var readGroup = (BeidouAdGroup)backup.GetObjectFromString(backup.GetObjectSaveString(group), SEMObjectDetailType.BeidouAdGroup);
            var readAd = (BeidouWordCreative)backup.GetObjectFromString(backup.GetObjectSaveString(ad), SEMObjectDetailType.BeidouWordAd);

            Assert.Equal("Sale! Shoes", readGroup.Name);
            // The link URL is included too, with '!' inside its fragment.
            Assert.Equal(new[] { "Hot!", "Buy now!", "Free delivery", "http://a.example/#!x" }, new[] { readAd.Title, readAd.Description1, readAd.Description2, readAd.LinkUrl });
        }

        // A backup with images holds two image ads of two ad groups whose images have the same file
        // name: after the import each ad has its own image, not the other group's.
        [Fact]
        public void BeidouBackupKeepsSameNamedImagesOfTwoAdGroupsApart()
        {
            var backup = GarveRel.Search.AdManagement.Beidou.BeidouBackupManagement.Manager;
            BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
            // imgFileDirs is the backup's private image queue. Its keys are the names inside the
            // zip and its values are the files on disk, as the AddFile call below uses them.
            var queue = (Dictionary<string, string>)backup.GetType().GetField("imgFileDirs", own).GetValue(backup);
            string extract = (string)backup.GetType().GetField("BeidouBackupExtractPath", own).GetValue(backup);
            string zip = Path.GetTempFileName();
            // The open account is kept so the finally block can put it back.
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            var ads = new List<BeidouImageCreative>();
            foreach (long group in new long[] { 100, 200 })
            {
                // Both images sit under account 8103 and parent 10 with the same file name, a.png,
                // differing only in the group folder, 100 or 200.
                string uri = Path.Combine("8103", "10", group.ToString(), "a.png");
                Directory.CreateDirectory(Path.Combine(LocationInstance.PathBeidouImage, "8103", "10", group.ToString()));
                // Each file holds text naming its group, so the test can tell which image an ad
                // got back.
                File.WriteAllText(Path.Combine(LocationInstance.PathBeidouImage, uri), "image of " + group);
                ads.Add(new BeidouImageCreative { ImageURI = uri, Title = "ad", LinkUrl = "http://a.example", ShowUrl = "a.example", Parent = new BeidouAdGroup { ID = group, ParentID = 10 } });
            }
            // A different account, 8104, is opened before the export, as when a backup is brought
            // into another account.
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(new BeidouAccount(new BeidouUser("backup-user", "pass"), 8104));
            try
            {
                // Export: the records, and the images they queue stored in the zip as Export stores them.
                queue.Clear();
                // Writing each record queues its image as a side effect. That is what fills the
                // queue read next.
                string[] records = ads.Select(backup.GetObjectSaveString).ToArray();
                GarveRel.Shared.ZipStorer writer = GarveRel.Shared.ZipStorer.Create(zip, string.Empty);
                foreach (KeyValuePair<string, string> queued in queue)
                    writer.AddFile(GarveRel.Shared.ZipStorer.Compression.Deflate, queued.Value, queued.Key, string.Empty);
                writer.Close();
                // Import: the entries extracted under their paths, the records read, their images copied.
                backup.GetType().GetMethod("DirectoryPreProcess", own).Invoke(backup, new object[] { false });
                GarveRel.Shared.ZipStorer reader = GarveRel.Shared.ZipStorer.Open(zip, FileAccess.Read);
                foreach (var entry in reader.ReadCentralDir())
                    reader.ExtractFile(entry, Path.Combine(extract, entry.FilenameInZip));
                reader.Close();
                MethodInfo image = backup.GetType().GetMethod("GetImageURI", own);
                // Each record is read back, GetImageURI is asked where its image now lives, and
                // that file is read. A null URI gives a null entry, which fails the comparison.
                string[] images = records.Select(r => (BeidouImageCreative)backup.GetObjectFromString(r, SEMObjectDetailType.BeidouImageAd))
                    .Select(ad => (string)image.Invoke(backup, new object[] { null, ad.ImageURI, 0d }))
                    .Select(uri => uri == null ? null : File.ReadAllText(Path.Combine(LocationInstance.PathBeidouImage, uri))).ToArray();

                // In order, ad one must get group 100's text and ad two group 200's.
                Assert.Equal(new[] { "image of 100", "image of 200" }, images);
            }
            finally
            {
                // The queue, the opened account, both account image folders, the extract folder
                // and the temporary zip are all cleaned up even if an assertion failed.
                queue.Clear();
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
                foreach (string folder in new[] { Path.Combine(LocationInstance.PathBeidouImage, "8103"), Path.Combine(LocationInstance.PathBeidouImage, "8104"), extract })
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                File.Delete(zip);
            }
        }

        // The first sync tip of the Beidou tree grows once the account being opened has loaded;
        // until then the window's thread stays free (it may be the one that loads the account, or
        // close the tree).
        [Fact]
        public void BeidouTreeWaitsForTheAccountLoadingBeforeGrowingTheSyncTipOffTheWindowsThread()
        {
            // IsLoadAccountCompleted is read and written by reflection. Setting it to false makes
            // the account look as if it is still loading.
            PropertyInfo loaded = typeof(GarveRel.Search.AdManagement.AccountManagement.AccountManagementUtils).GetProperty("IsLoadAccountCompleted");
            object before = loaded.GetValue(null);
            loaded.SetValue(null, false);
            // The panel asks for the dialog service, which makes one where the main window has not
            // added its own; it is taken away again, as the window test's main window adds it.
            var services = (Dictionary<Type, IPresentationService>)typeof(PresentationServiceContainer).GetField("services", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Whether the dialog service was already registered is noted, so the finally block
            // removes it only if the panel added it.
            bool hadDialogs = services.ContainsKey(typeof(DialogService));
            try
            {
                using (var panel = new BeidouTreePanel(false))
                using (var tip = new ProgressTipCtrl { Height = 25 })
                using (new System.Threading.Timer(_ => loaded.SetValue(null, true), null, 3000, Timeout.Infinite))
                {
                    // Reading Handle creates the window, so BeginInvoke below can post to it.
                    IntPtr handle = panel.Handle;
                    // The private progress tip is swapped for one 25 pixels high, so growing it to
                    // 50 can be seen.
                    typeof(BeidouTreePanel).GetField("progressTip", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, tip);
                    MethodInfo open = typeof(BeidouTreePanel).GetMethod("OpenThreadHandler", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The handler runs on a background thread, away from the window's thread.
                    new Thread(() => open.Invoke(panel, null)) { IsBackground = true }.Start();
                    // Gives the handler time to start waiting before the window's thread is
                    // probed.
                    Thread.Sleep(300);
                    bool? answeredWhileLoading = null;
                    // The posted action runs on the panel's thread. It records whether the flag
                    // was still false when that thread got to it, which only happens if the wait
                    // does not block that thread.
                    panel.BeginInvoke(new Action(() => answeredWhileLoading = !(bool)loaded.GetValue(null)));
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    while ((answeredWhileLoading == null || tip.Height < 50) && watch.ElapsedMilliseconds < 10000) Application.DoEvents();

                    Assert.True(answeredWhileLoading);
                    Assert.Equal(50, tip.Height);
                }

                // A tree closed during the wait: the wait ends, with no window left to grow a tip in.
                loaded.SetValue(null, false);
                var closed = new BeidouTreePanel(false);
                IntPtr closedHandle = closed.Handle;
                Exception failure = null;
                var waiting = new Thread(() =>
                {
                    try { typeof(BeidouTreePanel).GetMethod("OpenThreadHandler", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(closed, null); }
                    catch (TargetInvocationException e) { failure = e.InnerException; }
                });
                waiting.Start();
                // The panel is disposed while its handler waits, and the flag is then set to true.
                closed.Dispose();
                loaded.SetValue(null, true);
                // The waiting thread must finish within 5 s, and without an exception from growing
                // a tip on the disposed panel.
                Assert.True(waiting.Join(5000));
                Assert.Null(failure);
            }
            finally
            {
                // The flag is given back its value from before the test.
                loaded.SetValue(null, before);
                if (!hadDialogs)
                    services.Remove(typeof(DialogService));
            }
        }
    }
}
