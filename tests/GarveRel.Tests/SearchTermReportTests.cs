/*
 * Checks the search term report: the controller's choice of a shared recommended parent, input and
 * negative word cleaning, tab-separated report parsing, the target selection dialog's grid, and a
 * negative word save to all ad groups against a broken store. STController is a shared singleton,
 * so the tests that use it call DestroySTController first to start fresh. The tests that set the
 * current account on the shared manager reset it to null in a finally block, so later tests see no
 * account open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class SearchTermReportTests
    {
        /// <summary>
        /// The word pair a and b shares both 30 and 20, and 20 is expected. The pair a and c shares
        /// nothing, x has no entry, and no words finds nothing. Each failing case leaves the parent
        /// id at 0.
        /// </summary>
        [Theory]
        [InlineData(new[] { "a", "b" }, true, 20L)]
        [InlineData(new[] { "a", "c" }, false, 0L)]
        [InlineData(new[] { "a", "x" }, false, 0L)]
        [InlineData(new string[0], false, 0L)]
        public void RecommendedParentIsOneAllPickedWordsShare(string[] words, bool expected, long expectedParent)
        {
            // Each word maps to the parent ids recommended for it, and a parent qualifies only
            // when every picked word lists it.
            var recm = new Dictionary<string, List<long>>
            {
                { "a", new List<long> { 30, 20, 10 } },
                { "b", new List<long> { 20, 30 } },
                { "c", new List<long> { 40 } },
            };
            bool isRecm;
            long parentId;
            // Dropping the singleton gives each case a controller with no state left over from
            // another test.
            STController.DestroySTController();

            STController.Controller.GetRecmParent(out isRecm, out parentId, new List<string>(words), recm);

            Assert.Equal(expected, isRecm);
            Assert.Equal(expectedParent, parentId);
        }

        [Fact]
        public void InputLinesAreTrimmedWithoutBlanksOrRepeats()
        {
            List<string> words = null;

            // Lines are trimmed, blank or whitespace-only lines are dropped and repeats are
            // skipped, so five lines give two words in first-seen order, and the null list is
            // filled through ref.
            int n = STReportUtil.GetValidInputLine(new[] { " a ", "", "b", "a", "  " }, ref words);

            Assert.Equal(2, n);
            Assert.Equal(new[] { "a", "b" }, words);
        }

        [Fact]
        public void NegativeWordsAddOnlyWordsTheTargetLacks()
        {
            var valid = new Dictionary<long, List<string>>();
            int saved = 0;

            // The first list holds the target's words and the second the new ones. B matches b
            // regardless of case, so only c is added, which gives 3 words under key 7 with 1
            // saved.
            int total = STReportUtil.GetValidNegativeWords(new List<string> { "a", "b" }, new List<string> { "B", "c" }, ref valid, 7, ref saved);

            Assert.Equal(3, total);
            Assert.Equal(1, saved);
            Assert.Equal(new[] { "a", "b", "c" }, valid[7]);
        }

        [Fact]
        public void ReportRowsAreReadByHeaderName()
        {
            string text = "date\tcampaignId\tcampaign\tadgroupId\tadgroup\tkeywordId\tkeyword\tsearchTerm\tclick\timpression\r\n"
                + "20261201\t1\tC\t2\tG\t3\tK\tcheap k\t4\t50\r\n";

            // The header line yields no record, and the data row becomes one record whose ids and
            // counts are parsed as numbers.
            var rows = STDataManager.Parse(text);

            Assert.Single(rows);
            Assert.Equal("cheap k", rows[0].SearchTerm);
            Assert.Equal(2L, rows[0].AdgroupID);
            Assert.Equal(3L, rows[0].KeywordID);
            Assert.Equal(4, rows[0].TermClick);
            Assert.Equal(50, rows[0].TermImpression);
        }
    

        [Fact]
        public void TargetDialogListsTheChosenObjectsEachWithADeleteLink()
        {
            var setting = new STSetting();
            setting.SelectedSEMObjects = new List<SEMObjectBase> { new PhoenixCampaign { ID = 1, Name = "c1" }, new PhoenixCampaign { ID = 2, Name = "c2" } };
            // The report's level menu is open only with an account open.
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(new PhoenixAccount(new PhoenixUser("st-user", "pass"), 7101));
            try
            {
                using (var dialog = new STReportTargetSelectDialog(setting, SEMObjectDetailType.PhoenixCampaign))
                {
                    dialog.Show();
                    // The first child control of the selection grid is its DataGridView. Cell 0
                    // holds each object's name and cell 1 the delete link's text.
                    DataGridView list = (DataGridView)FormReading.Descendants(dialog).OfType<STTargetSelectionGridView>().Single().Controls[0];

                    Assert.Equal(new[] { "c1", "c2" }, list.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].FormattedValue));
                    Assert.All(list.Rows.Cast<DataGridViewRow>(), row => Assert.False(string.IsNullOrEmpty((string)row.Cells[1].FormattedValue)));
                    dialog.Close();
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
            }
        }

        // Negative words saved to all ad groups of a campaign whose update fails (the account's
        // store has become a file that is not a database) show no success message, as a failed
        // save to one target shows none. The save runs as in the program, on a thread whose
        // control owns the progress dialog; this thread closes any message box and keeps its text.
        [Fact]
        public void AFailedSaveOfNegativeWordsToAllAdGroupsShowsNoSuccess()
        {
            // A unique temp folder keeps this store apart from other runs, and the finally block
            // deletes it.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "st-negative-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8921);
            SEMObjectBase campaign = account.Children.Single();
            Assert.Single(campaign.Children);
            // The name of the non-public resource ST_PARENT_ALL_ADGROUP, read by reflection, marks
            // the target as every ad group of the campaign.
            var allAdGroups = new PhoenixAdGroup { Name = (string)typeof(SearchTermReportForm).Assembly.GetType("GarveRel.Search.AdManagement.SR").GetProperty("ST_PARENT_ALL_ADGROUP", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) };
            STController.DestroySTController();
            STController.Controller.NegativeWords.Add("cheap");
            STController.Controller.ValidNegativeWords[89212] = new List<string> { "cheap" };
            // The static posting control and the registered dialog service are captured so the
            // save thread can point both at its own control and put them back afterwards.
            FieldInfo posting = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            var services = (Dictionary<System.Type, IPresentationService>)typeof(PresentationServiceContainer).GetField("services", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            object earlier = posting.GetValue(null);
            IPresentationService earlierDialogs;
            services.TryGetValue(typeof(DialogService), out earlierDialogs);
            System.Exception failure = null;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            // Everything the save shows is bound to the anchor control made on this thread, which
            // leaves the test thread free to watch for message boxes.
            var save = new Thread(() =>
            {
                var anchor = new Control();
                anchor.CreateControl();
                posting.SetValue(null, anchor);
                services[typeof(DialogService)] = new DialogService(anchor.Handle);
                try
                {
                    using (var form = new SearchTermReportForm(account))
                    {
                        // The store is overwritten only after the form is built, so only the
                        // update during the save meets a file that is not a database.
                        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "FC_8921.s3db"), "not a database, not a database, not a database, not a database");
                        typeof(SearchTermReportForm).GetMethod("SaveSelectedNegativeword", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { campaign, allAdGroups, false, NewObjectType.None });
                    }
                }
                catch (System.Exception e)
                {
                    failure = e;
                }
                // The earlier control and dialog service are restored whether the save returned or
                // threw.
                posting.SetValue(null, earlier);
                services.Remove(typeof(DialogService));
                if (earlierDialogs != null)
                    services.Add(typeof(DialogService), earlierDialogs);
            }) { IsBackground = true };
            // Windows Forms controls need a single-threaded apartment. As a background thread, a
            // hung save cannot keep the test process alive.
            save.SetApartmentState(ApartmentState.STA);
            save.Start();
            string shown = null;
            try
            {
                // The test waits up to 300 × 100 ms = 30 seconds. Between waits it keeps the first
                // visible message box's label text and closes that box through BeginInvoke on the
                // box's own thread.
                for (int i = 0; i < 300 && !save.Join(100); i++)
                {
                    var box = Application.OpenForms.OfType<SageMessageBox>().FirstOrDefault(f => f.Visible);
                    if (box != null && shown == null)
                    {
                        shown = FormReading.Descendants(box).OfType<Label>().First().Text;
                        box.BeginInvoke(new System.Action(box.Close));
                    }
                }
                // The save must end without raising anything and without showing any message box.
                Assert.False(save.IsAlive, "the save still waits");
                Assert.True(failure == null, "" + failure);
                Assert.Null(shown);
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                STController.DestroySTController();
                // The account's business data is unloaded before its store folder is deleted.
                GarveRel.DataAccess.DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
                System.IO.Directory.Delete(dir, true);
            }
        }
    }
}
