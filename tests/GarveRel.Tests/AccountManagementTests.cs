/*
 * Checks two pieces of account management: the grid of picked accounts, clicked through a subclass
 * that exposes its protected click handler, and the splitting of imported word files. The grid
 * test confirms that a click on the remove link reports the account, removes it from the list the
 * grid was given and drops the row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.phoenix.v2;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.KeywordsAssemble;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The admin account dialog's list of picked accounts, and the word file reading of the
    /// keyword assembly.
    /// </summary>
    public class AccountManagementTests
    {
        /// <summary>
        /// Exposes the protected OnCellContentClick so the test can simulate a click on any cell
        /// without a window.
        /// </summary>
        private class ClickableSelectedAccountsGridView : SelectedAccountsGridView
        {
            public void ClickCell(int column, int row)
            {
                OnCellContentClick(new DataGridViewCellEventArgs(column, row));
            }
        }

        [Fact]
        public void RemovingAPickedAccountTakesItOutOfTheListAndReportsIt()
        {
            var a = new AccountList { userid = 1, username = "a" };
            var b = new AccountList { userid = 2, username = "b" };
            var picked = new List<AccountList> { a, b };
            using (var grid = new ClickableSelectedAccountsGridView())
            {
                // as the dialog's designer sets it up
                grid.AllowUserToAddRows = false;
                grid.ReadOnly = true;
                grid.VirtualMode = true;
                IEnumerable<AccountList> reported = null;
                // ToList copies what the event reports; reported stays null until the event fires.
                grid.OnRemoveAccount += removed => reported = removed.ToList();
                grid.UpdateAccounts(picked);
                Assert.Equal(2, grid.RowCount);

                grid.ClickCell(0, 0);           // the name cell removes nothing
                Assert.Null(reported);

                grid.ClickCell(1, 0);           // the remove link of the first row
                Assert.Equal(new[] { a }, reported);
                // The grid removes the account from the very list it was handed, so picked shrinks
                // as well.
                Assert.Equal(new[] { b }, picked);
                Assert.Equal(1, grid.RowCount);
            }
        }

        /// <summary>
        /// Words are separated by CRLF, LF, tab, comma and the full-width comma; each one is
        /// trimmed, empty ones are dropped, a repeated "a" keeps only its first place, and text
        /// with only whitespace gives no words.
        /// </summary>
        [Theory]
        [InlineData("a\r\nb\r\n\r\n c \n", new[] { "a", "b", "c" })]
        [InlineData("a\tb,c，a", new[] { "a", "b", "c" })]
        [InlineData("  \r\n", new string[0])]
        public void WordFilesAreSplitTrimmedAndWithoutRepeats(string text, string[] words)
        {
            Assert.Equal(words, WordsFileImportForm.ReadWords(text));
        }
    }
}
