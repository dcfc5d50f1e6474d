/*
 * xUnit tests of the account optimisation code: an idea manager's package list, the editor
 * ribbon's package entries, idea display text, and several AO pages, dialogs, panels and trees
 * built as real controls and often shown in real forms. Some tests change process-wide singletons
 * (the current account, AORefreshManager, AOSourceObject) and put them back in finally blocks, so
 * that a failing assertion does not pass a changed state on to a later test. Private fields and
 * methods of controls are reached by name, through FormReading.Field or reflection, so renaming
 * such a member makes a test fail only when it runs.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The account optimisation's package bookkeeping: which downloaded package takes the place of
    /// the one the idea manager holds; the ribbon's package entries; how ideas are shown.
    /// </summary>
    public class AOTests
    {
        /// <summary>
        /// Each row gives the status of the held EffectDump package, the status of the arriving
        /// one, and whether the arriving one takes its place. A Downloading package gives way to a
        /// completed or a failed one, a completed one is not replaced by another completed one, and
        /// an Initial arrival does not replace a Downloading one.
        /// </summary>
        [Theory]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.DownLoadCompleted, true)]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.DownLoadFailed, true)]
        [InlineData(AOPackageStatus.DownLoadCompleted, AOPackageStatus.DownLoadCompleted, false)]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.Initial, false)]
        public void DownloadedPackageReplacesTheOneInProcessAndAFailedOneAlways(AOPackageStatus held, AOPackageStatus arriving, bool replaced)
        {
            AOIdeaManager manager = new AOIdeaManager();
            AOPackage old = new AOPackage { PackageType = AOPackageType.EffectDump, Status = held };
            AOPackage fresh = new AOPackage { PackageType = AOPackageType.EffectDump, Status = arriving };
            manager.AddPackage(old);
            // A CoreWords package is added between the two EffectDump ones, so the count of 2 at
            // the end shows that the third package either replaced the old EffectDump package or
            // was dropped, and never sat beside it.
            manager.AddPackage(new AOPackage { PackageType = AOPackageType.CoreWords, Status = arriving });

            manager.AddPackage(fresh);

            // Assert.Same checks identity: for the row (Downloading, DownLoadCompleted, true) the
            // manager must hand back the fresh object itself, not the old one.
            Assert.Same(replaced ? fresh : old, manager.GetAOPackage(AOPackageType.EffectDump));
            Assert.Equal(2, manager.Packages.Count);
        }

        [Fact]
        public void EachPackageEntryOfTheRibbonHasItsTextAndOpensItsPackage()
        {
            try
            {
                // The recorder is given to the service as its owner; the last assertion expects
                // its Invoked list to hold one CommandID for each clicked entry, in click order.
                using (PhoenixEditorRibbonBar ribbon = new PhoenixEditorRibbonBar())
                using (CommandRecorder owner = new CommandRecorder())
                using (MenuCommandService service = new MenuCommandService(owner))
                {
                    ribbon.InitializeEventHandler(service);
                    List<string> texts = new List<string>();
                    // The first two package entries are small ribbon buttons and the last three
                    // are menu items, so the five texts and five clicks are gathered in two loops,
                    // in the same order as the expected list.
                    foreach (string name in new[] { "rbs_package1", "rbs_package2" })
                    {
                        RibbonButtonSmall button = FormReading.Field<RibbonButtonSmall>(ribbon, name);
                        texts.Add(button.LineText);
                        // PerformButtonClick is non-public and declared on
                        // RibbonButtonBaseControl, so it is looked up on that base type and run on
                        // the button as a user's click would be.
                        typeof(RibbonButtonBaseControl).GetMethod("PerformButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, null);
                    }
                    foreach (string name in new[] { "mi_package3", "mi_package4", "mi_package5" })
                    {
                        ToolStripMenuItem item = FormReading.Field<ToolStripMenuItem>(ribbon, name);
                        texts.Add(item.Text);
                        item.PerformClick();
                    }

                    // Every entry must have a text. The ordered list pairs rbs_package1,
                    // rbs_package2, mi_package3, mi_package4 and mi_package5 with customer
                    // expansion, effect dump, quality optimisation, add words and core words.
                    Assert.DoesNotContain(texts, string.IsNullOrEmpty);
                    Assert.Equal(new[] { SEMObjectDesignUtils.CUSTOMER_EXPANSION, SEMObjectDesignUtils.EFFECT_DUMP, SEMObjectDesignUtils.QUALITY_OPTIMIZATION,
                        SEMObjectDesignUtils.ADD_WORDS, SEMObjectDesignUtils.COREWORDS }, owner.Invoked);
                }
            }
            finally
            {
                // The ribbon subscribed to the AO refresh; a later window test must not reach this one.
                AORefreshManager.Instance.UnRegisterEvent();
            }
        }

        [Fact]
        public void ACampaignBudgetIdeaShowsTheSuggestedBudget()
        {
            // The item targets a campaign named Roses and carries a suggested budget of 75.0. The
            // test only needs "75" somewhere in the display text, so the way the number is
            // formatted does not matter.
            AOIdeaItemBase item = new AOPlanIdeaItem(10103) { Target = new PhoenixCampaign { Name = "Roses" } };
            item.AddEntry("suggestbudget", 75.0);
            item.AddEntry("modelcount", 0);
            item.AddEntry("clklost", 0);
            item.AddEntry("bgttype", 1);
            AOIdeaBase idea = new AOPlanIdea { ID = 202 };
            idea.DataItems.Add(item);

            Assert.Contains("75", idea.DisplayText);
        }

        // The add-words page finds the idea of a word group by the group's type.
        [Fact]
        public void TheAddWordsPageShowsTheHotSearchWords()
        {
            // The package is registered with the process-wide AOIdeaEngine for this account, and
            // the account is made current without raising the change event. Only through these
            // singletons and the filter below can the page find idea 501 when it activates.
            PhoenixAccount account = new PhoenixAccount(new PhoenixUser("words-user", "pass"), 8901);
            AOIdeaBase hot = new AOKeywordIdea { ID = 501, IdeaShowStrategy = AODisplayStrategyFactory.Instance.GetStrategy(SEMObjectDetailType.PhoenixKeyword) };
            AOIdeaItemBase word = new AOKeywordIdeaItem(0);
            hot.DataItems.Add(word);
            // The package is complete before it is added, and the filter set below selects its
            // AddWords type.
            AOPackage package = new AOPackage { PackageType = AOPackageType.AddWords, Status = AOPackageStatus.DownLoadCompleted };
            package.AddIdea(hot);
            AOIdeaEngine.Instance.GetAOIdeaManager(account).AddPackage(package);
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            AOSourceObject.Instance.CurrentAOFilter = new AOFilter { PackageType = AOPackageType.AddWords };
            try
            {
                using (AOAddWordsMainCtrl page = new AOAddWordsMainCtrl())
                {
                    page.Activate();

                    // currentIdea is a private field read by name. The page must hold idea 501
                    // with the single word item added above, as the very same object.
                    AOIdeaBase shown = FormReading.Field<AOIdeaBase>(page, "currentIdea");
                    Assert.Equal(501, shown.ID);
                    Assert.Same(word, shown.DataItems.Single());
                }
            }
            finally
            {
                // Filter and account are put back even when an assertion fails; the package added
                // to the engine is not taken out.
                AOSourceObject.Instance.CurrentAOFilter = null;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
            }
        }

        // An add-words idea with more recommended words than it holds offers the "more words" link
        // once its last word is on screen: at once when all its words fit, after scrolling when not.
        [Theory]
        [InlineData(1)]
        [InlineData(40)]
        public void AnIdeaWithMoreRecommendedWordsThanShownOffersMoreWordsAtItsEnd(int words)
        {
            // With words = 40 the items roses0 to roses39 are added and totalnum is "40"; with
            // words = 1 only roses0 is added. Either count is below totalrecmnum "50", which is
            // what makes the idea offer more words.
            AOIdeaBase hot = new AOKeywordIdea { ID = 501, IdeaShowStrategy = AODisplayStrategyFactory.Instance.GetStrategy(SEMObjectDetailType.PhoenixKeyword) };
            for (int i = 0; i < words; i++)
            {
                AOIdeaItemBase word = new AOKeywordIdeaItem(i) { Target = new PhoenixOrderItem { Keyword = "roses" + i } };
                word.AddEntry("showword", "roses" + i);
                hot.DataItems.Add(word);
            }
            hot.Properties["totalnum"] = words.ToString();
            hot.Properties["totalrecmnum"] = "50";
            using (Form form = new Form { ClientSize = new System.Drawing.Size(600, 400) })
            {
                AOIdeaItemObjectsPanel panel = new AOIdeaItemObjectsPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                // The form is shown before the data is set and has a 400-pixel-high client area.
                // The link is expected at once only for one word; with forty it is expected only
                // after scrolling.
                form.Show();
                panel.SetDataSource(hot);
                MoreWordsCtrl more = FormReading.Field<MoreWordsCtrl>(panel, "moreWordsCtrl");
                Assert.Equal(words == 1, more.Visible);

                // As the user scrolls the grid to its end.
                DataGridView grid = panel.GridView.GridView;
                // Row words - 1 is the last row: 0 for one word, 39 for forty. The protected
                // OnScroll is then invoked with an EndScroll argument, as at the end of a user's
                // scroll, so the panel's scroll handling runs.
                grid.FirstDisplayedScrollingRowIndex = words - 1;
                typeof(DataGridView).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, words - 1) });
                Assert.True(more.Visible);
            }
        }

        // An idea of the summary opens its detail page (the quality idea has no other way to be applied).
        [Fact]
        public void ASummaryIdeaOpensItsDetail()
        {
            AOIdeaBase quality = new AOKeywordIdea { ID = 303, SuggestType = SuggestType.NewUnitType };
            quality.AddProperty("startype", "2");
            quality.DataItems.Add(new AOKeywordIdeaItem(10302));
            using (AOGroupCtrl group = new AOGroupCtrl())
            {
                group.SetAOIdeaList(new List<AOIdeaBase> { quality }, 300);
                // The group control must build exactly one SingleIdeaShowCtrl for the one idea,
                // which .Single() checks before the click.
                SingleIdeaShowCtrl shown = group.Controls.OfType<SingleIdeaShowCtrl>().Single();
                try
                {
                    // lblViewDetail_Click is the link's private handler, invoked with no sender
                    // and a single left click. Afterwards the shared AOSourceObject must point at
                    // this idea and be in AdvancedViewAODetail mode.
                    typeof(SingleIdeaShowCtrl).GetMethod("lblViewDetail_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(shown, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

                    Assert.Same(quality, AOSourceObject.Instance.CurrentAOIdea);
                    Assert.Equal(AOViewMode.AdvancedViewAODetail, AOSourceObject.Instance.CurrentViewMode);
                }
                finally
                {
                    // AOSourceObject is process-wide, so its idea and view mode (Filter) are put
                    // back even when an assertion fails.
                    AOSourceObject.Instance.CurrentAOIdea = null;
                    AOSourceObject.Instance.CurrentViewMode = AOViewMode.Filter;
                }
            }
        }

        // The apply dialog lists what it applied on its own thread (the worker added the rows, and
        // the grid, hidden until then, took the worker for its thread and showed none).
        [Fact]
        public void TheApplyDialogListsWhatItApplied()
        {
            // The idea list is empty, so the 9 rows expected below do not come one per idea.
            using (SaveAODialog dialog = new SaveAODialog { IdeaList = new List<AOIdeaBase>() })
            {
                DataGridView grid = FormReading.Field<DataGridView>(dialog, "infoGridView");
                Thread filler = null;
                // The handler records the thread that adds rows. The assertion then requires it to
                // be the test's own thread, the one that created and shows the dialog.
                grid.RowsAdded += (s, e) => filler = Thread.CurrentThread;
                dialog.Show();
                // Pumps messages for at most 200 rounds of 20 ms, about 4 seconds, and stops as
                // soon as 9 rows are in. A grid that never reaches 9 rows fails the count
                // assertion after the wait.
                for (int i = 0; i < 200 && grid.RowCount < 9; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal(9, grid.RowCount);
                Assert.Same(Thread.CurrentThread, filler);
            }
        }

        // The code dialog of an estimate whose code the server does not give (here no server answers)
        // ends as Cancel, which the estimate counts as a failed check.
        [Fact]
        public void TheCodeDialogEndsAsCancelWhenNoCodeComes()
        {
            // The current account is saved so that the finally block can put back whatever an
            // earlier test left.
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(new PhoenixAccount(new PhoenixUser("code-user", "pass"), 8911));
            try
            {
                using (ValidationCodeDialog dialog = new ValidationCodeDialog(ValidationType.RecommendKeyword))
                {
                    // ShowDialog blocks until the dialog closes itself, because nothing in the
                    // test closes it. The dialog must reach Cancel on its own when no code
                    // arrives.
                    Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
            }
        }

        // The account tab's ribbon, laid out by the AO refresh while the AO tab is shown, has its
        // groups laid out again when the account tab is shown.
        [Fact]
        public void TheAccountRibbonIsLaidOutAgainAfterTheAOTab()
        {
            AORefreshManager.Instance.UnRegisterEvent();    // an earlier window test's ribbon may still hear the refresh
            try
            {
                // The width of rg_Account, read after the form is first shown, is the reference
                // the final assertion compares against.
                using (Form form = new Form { Width = 1400, Height = 300 })
                using (PhoenixEditorRibbonBar ribbon = new PhoenixEditorRibbonBar { Dock = DockStyle.Top })
                {
                    TopLevelStyleTabControl tabs = new TopLevelStyleTabControl(25, 3) { Dock = DockStyle.Fill };
                    EditorTab accountTab = new EditorTab("account"), aoTab = new EditorTab("ao");
                    Panel accountPage = new Panel();
                    accountPage.Controls.Add(ribbon);
                    tabs.Add(accountTab, accountPage);
                    tabs.Add(aoTab, new Panel());
                    tabs.SelectedTab = accountTab;
                    form.Controls.Add(tabs);
                    form.Show();
                    RibbonGroup group = FormReading.Field<RibbonGroup>(ribbon, "rg_Account");
                    int width = group.Width;

                    // The order matters. The AO tab is selected before OnRefreshRibbon runs, so
                    // the refresh meets a hidden ribbon; only then is the account tab shown again,
                    // and the group must be back at its first width.
                    tabs.SelectedTab = aoTab;
                    AORefreshManager.Instance.OnRefreshRibbon();
                    tabs.SelectedTab = accountTab;

                    Assert.Equal(width, group.Width);
                }
            }
            finally
            {
                AORefreshManager.Instance.UnRegisterEvent();
            }
        }

        // A core word taken out and added back from the keyword list (another object of the same
        // keyword) is kept: only the one taken out for good is sent for deletion.
        [Fact]
        public void ACoreWordAddedBackIsNotDeleted()
        {
            // The initial core words have IDs 7101 and 7102. The selection is cleared and then
            // holds a new object with ID 7101, which is not the same object as kept. The expected
            // outcome is no additions and one deletion, of the 7102 object.
            PhoenixOrderItem kept = new PhoenixOrderItem(7101), dropped = new PhoenixOrderItem(7102);
            CorewordsManagerModel.Instance.SetInitCorewords(new[] { kept, dropped });
            CorewordsManagerModel.Instance.SelectedCorewordsCollection.Clear();
            CorewordsManagerModel.Instance.SelectedCorewordsCollection.Add(new PhoenixOrderItem(7101));

            List<PhoenixOrderItem> added, deleted;
            // Assert.Same on deleted checks that the original 7102 object from the initial set is
            // returned, not a copy.
            CorewordsManagerModel.Instance.GetNeedUpdatedCoreWords(out added, out deleted);

            Assert.Empty(added);
            Assert.Same(dropped, deleted.Single());
        }

        // The AO tree takes a removal of no objects as nothing to do (no parents to refresh).
        [Fact]
        public void TheTreeRemovesAnEmptySetOfObjectsWithoutFault()
        {
            using (AOObjectTree tree = new AOObjectTree())
            {
                // RemoveNodes is private and takes an array of objects; here it gets an empty one.
                // The test passes if the call throws nothing, since reflection would wrap any
                // exception in a TargetInvocationException.
                typeof(AOObjectTree).GetMethod("RemoveNodes", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new SEMObjectBase[0] });
            }
        }

        // An ad group is found under its own campaign where another campaign has one of the same name.
        [Fact]
        public void TheTreeFindsAnAdGroupUnderItsOwnCampaign()
        {
            // Both campaigns get an ad group node named unit. Only the node under campaign 1
            // carries group (ID 3); the other carries a different group (ID 4) whose Parent is
            // campaign 2. A search by name alone could therefore return the wrong node.
            var first = new PhoenixCampaign { ID = 1, Name = "plan" };
            var second = new PhoenixCampaign { ID = 2, Name = "other plan" };
            var group = new PhoenixAdGroup { ID = 3, Name = "unit", Parent = first };
            using (AOObjectTree tree = new AOObjectTree())
            {
                // treeViewObject is the tree's private TreeView. The nodes are built straight into
                // it, with their objects in Tag.
                TreeNodeCollection nodes = ((TreeView)typeof(AOObjectTree).GetField("treeViewObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).Nodes;
                foreach (PhoenixCampaign campaign in new[] { first, second })
                {
                    TreeNode campaignNode = nodes.Add(campaign.Name);
                    campaignNode.Tag = campaign;
                    campaignNode.Nodes.Add(new TreeNode("unit") { Tag = campaign == first ? group : new PhoenixAdGroup { ID = 4, Name = "unit", Parent = second } });
                }

                // The node found must carry the very group object, and only the node under the
                // first campaign does.
                Assert.Same(group, tree.FindAdObjectTreeNode(group, true).Tag);
            }
        }

        /// <summary>
        /// Records each command handed to Invoke, in order, and reports it as handled;
        /// UpdateCommand reports true for every command without changing it.
        /// </summary>
        private class CommandRecorder : Control, ICommandHandler
        {
            public readonly List<CommandID> Invoked = new List<CommandID>();

            public bool Invoke(MenuCommand command)
            {
                Invoked.Add(command.CommandID);
                return true;
            }

            public bool UpdateCommand(MenuCommand command)
            {
                return true;
            }
        }
    }
}
