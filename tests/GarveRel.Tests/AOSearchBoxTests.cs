/*
 * Drives QuickSearchCtrl through reflection: it sets the text of the private textInput box, calls
 * the private DoSearch and records what onSearch receives. Each case shows whether an empty search
 * is passed on and that typed text arrives trimmed.
 */
using System.Reflection;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The search box of the account-optimisation pages: which searches reach onSearch.
    /// </summary>
    public class AOSearchBoxTests
    {
        [Theory]
        [InlineData(true, "", "")]
        [InlineData(false, "", null)]
        [InlineData(false, "  flowers ", "flowers")]
        public void EmptySearchReachesOnSearchOnlyWhereAllowed(bool searchEmptyText, string typed, string expected)
        {
            using (QuickSearchCtrl box = new QuickSearchCtrl(searchEmptyText))
            {
                // Stays null when onSearch is never called, which is what the second case expects.
                string searched = null;
                box.onSearch = s => searched = s;
                ((TextBox)typeof(QuickSearchCtrl).GetField("textInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Text = typed;

                typeof(QuickSearchCtrl).GetMethod("DoSearch", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, null);

                Assert.Equal(expected, searched);
            }
        }
    }
}
