using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.KR;
using Xunit;

namespace GarveRel.Tests
{
    public class KRQueryTests
    {
        [Fact]
        public void KeywordQueryWithoutAPasswordShowsThePasswordMessageInsteadOfQuerying()
        {
            var oldCheck = KRUtil.CheckUserPassword;
            KRUtil.CheckUserPassword = () => false;
            try
            {
                using (var service = new KRKeywordQueryService())
                {
                    service.SetQueryKeywords(new[] { "flowers" });
                    service.DoQuery(false);
                    var panel = service.Controls.OfType<Panel>().Single();
                    var shown = panel.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                    Assert.IsType<KRKeywordQueryFailedWithoutPSD>(Assert.Single(shown));
                }
            }
            finally
            {
                KRUtil.CheckUserPassword = oldCheck;
            }
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void KeywordResultsKeepTheSelectionOnlyWhenTheAdvancedSettingsChanged(bool isAdvanceChanged, int selectedAfter)
        {
            KRUtil.TargetParent = null;
            using (var control = new KRKeywordQuerySucceed())
            {
                control.SetKRQueryResults(new[] { new KRUserResult { Word = "a" }, new KRUserResult { Word = "b" } }, false);
                var grid = control.Controls.OfType<DataGridView>().Single();
                grid.Rows[1].Selected = true;

                control.SetKRQueryResults(new[] { new KRUserResult { Word = "b" }, new KRUserResult { Word = "c" } }, isAdvanceChanged);

                Assert.Equal(selectedAfter, control.GetSelectedRowCount());
                Assert.Equal(isAdvanceChanged, grid.Rows[0].Selected);
            }
        }
    }
}
