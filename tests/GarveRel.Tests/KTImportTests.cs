/*
 * Tests the keyword library's account import dialog for a user who holds two accounts, "first" and
 * "second". Setting KTObjectManagementManager.Manager.CurrentUser supplies the dialog's accounts.
 * The per-user KT database file that LocationUtils names from the user's ID has its pooled
 * connection closed and is deleted in finally. The dialog's parts are located by name with
 * Controls.Find, and Single() fails the test if a name is missing or repeated.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KT;
using GarveRel.PhoenixManagementObjects.Design.KT.Import;
using GarveRel.SEMObjectManagement.KT;
using Xunit;

namespace GarveRel.Tests
{
    public class KTImportTests
    {
        // The keyword library's import from an account (KTTopToolStrip.OnAccountImport) lists the
        // current user's accounts and hands the first one to the import mode.
        [Fact]
        public void AccountImportListsTheUsersAccountsAndTakesTheFirst()
        {
            // A GUID in the name gives each run a user not seen before.
            PhoenixUser user = new PhoenixUser("kt-" + Guid.NewGuid().ToString("N"), "pass");
            user.Children.Add(new PhoenixAccount(11) { Name = "first" });
            user.Children.Add(new PhoenixAccount(12) { Name = "second" });
            string file = LocationUtils.GetKTDBFullName(user.ID.ToString());
            try
            {
                KTObjectManagementManager.Manager.CurrentUser = user;
                using (AccountImportDialog dialog = new AccountImportDialog())
                {
                    // Passing true to Controls.Find searches nested controls too.
                    DataGridView grid = (DataGridView)dialog.Controls.Find("accountGridView", true).Single();
                    Assert.Equal(new object[] { "first", "second" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    // Only row 0 is selected on opening. That selection enables the import panel
                    // and puts "first" in the name label.
                    Assert.Equal(new[] { 0 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
                    Assert.True(dialog.Controls.Find("accountImportPanel", true).Single().Enabled);
                    Assert.Equal("first", dialog.Controls.Find("accountNameLable", true).Single().Text);
                }
            }
            finally
            {
                // The pooled connection is closed before the file is deleted, because an open
                // SQLite connection can keep the file in use.
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
                File.Delete(file);
            }
        }

        // The account search of that import ignores case: "Second" finds the account "second" and
        // hands it to the import mode.
        [Fact]
        public void AccountImportSearchIgnoresCase()
        {
            PhoenixUser user = new PhoenixUser("kt-" + Guid.NewGuid().ToString("N"), "pass");
            user.Children.Add(new PhoenixAccount(11) { Name = "first" });
            user.Children.Add(new PhoenixAccount(12) { Name = "second" });
            string file = LocationUtils.GetKTDBFullName(user.ID.ToString());
            try
            {
                KTObjectManagementManager.Manager.CurrentUser = user;
                using (AccountImportDialog dialog = new AccountImportDialog())
                {
                    // The dialog is shown, so the search runs against a dialog that is on screen,
                    // as it is in use.
                    dialog.Show();
                    QuickSearch search = (QuickSearch)dialog.Controls.Find("accountInfoPanel", true).Single().Controls.OfType<QuickSearch>().Single();
                    // The query uses a capital S, while the account is named "second".
                    search.QueryText = "Second";
                    ((Button)search.Controls.Find("btnQuery", false).Single()).PerformClick();

                    DataGridView grid = (DataGridView)dialog.Controls.Find("accountGridView", true).Single();
                    // Non-matching rows are hidden rather than removed, so only visible rows are
                    // compared.
                    Assert.Equal(new object[] { "second" }, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[0].Value));
                    Assert.True(dialog.Controls.Find("accountImportPanel", true).Single().Enabled);
                    Assert.Equal("second", dialog.Controls.Find("accountNameLable", true).Single().Text);
                }
            }
            finally
            {
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
                File.Delete(file);
            }
        }
    }
}
