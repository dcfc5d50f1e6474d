/*
 * Checks the search term report's logic: which parent a set of picked words recommends, how input
 * lines are cleaned and negative words merged, how a tab-separated report is read into rows, and
 * that the target dialog lists the chosen objects. Most tests call static helpers directly. The
 * controller test first resets the STController singleton, and the dialog test sets a current
 * account only for its own run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class SearchTermReportTests
    {
        [Theory]
        [InlineData(new[] { "a", "b" }, true, 20L)]
        [InlineData(new[] { "a", "c" }, false, 0L)]
        [InlineData(new[] { "a", "x" }, false, 0L)]
        [InlineData(new string[0], false, 0L)]
        public void RecommendedParentIsOneAllPickedWordsShare(string[] words, bool expected, long expectedParent)
        {
            var recm = new Dictionary<string, List<long>>
            {
                { "a", new List<long> { 30, 20, 10 } },
                { "b", new List<long> { 20, 30 } },
                { "c", new List<long> { 40 } },
            };
            bool isRecm;
            long parentId;
            // Destroying the singleton makes each case run on a fresh controller.
            STController.DestroySTController();

            STController.Controller.GetRecmParent(out isRecm, out parentId, new List<string>(words), recm);

            Assert.Equal(expected, isRecm);
            Assert.Equal(expectedParent, parentId);
        }

        [Fact]
        public void InputLinesAreTrimmedWithoutBlanksOrRepeats()
        {
            List<string> words = null;

            // Lines are trimmed, blank ones dropped and the repeated 'a' kept once in first order;
            // words starts null and is created by the call, which returns its count.
            int n = STReportUtil.GetValidInputLine(new[] { " a ", "", "b", "a", "  " }, ref words);

            Assert.Equal(2, n);
            Assert.Equal(new[] { "a", "b" }, words);
        }

        [Fact]
        public void NegativeWordsAddOnlyWordsTheTargetLacks()
        {
            var valid = new Dictionary<long, List<string>>();
            int saved = 0;

            // 'B' matches the existing 'b' regardless of case, so only 'c' joins target 7's list:
            // 3 words in all, 1 newly saved.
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

            // Columns are found by header name, and the header line itself yields no row.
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
                    // The dialog must be shown so the grid has rows; the grid view's first child
                    // is the DataGridView.
                    DataGridView list = (DataGridView)FormReading.Descendants(dialog).OfType<STTargetSelectionGridView>().Single().Controls[0];

                    Assert.Equal(new[] { "c1", "c2" }, list.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].FormattedValue));
                    // Every row's second cell holds non-empty delete link text.
                    Assert.All(list.Rows.Cast<DataGridViewRow>(), row => Assert.False(string.IsNullOrEmpty((string)row.Cells[1].FormattedValue)));
                    dialog.Close();
                }
            }
            finally
            {
                // Clearing the account keeps it from leaking into other tests.
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
            }
        }

    }
}
