/*
 * Tests the editor grids in their forms and on real stores. The first test gives a drop-down
 * column a combo that the grid fills through EditingControlShowing. It checks that the edit opens
 * on the cell's value and writes back the item chosen. The other two tests build an account store
 * in a folder of their own, insert objects and load them. They then show a grid over a chosen
 * parent and undo it all in finally: unload, unregister the file, delete the folder, in that
 * order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using Xunit;

namespace GarveRel.Tests
{
    public class EditorGridTests
    {
        [Fact]
        public void DropDownCellIsEditedInTheComboTheGridFills()
        {
            var form = new Form();
            var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grid.Columns.Add(new EditorGridViewComboxEditButtonColumn { Name = "Pause" });
            grid.Rows.Add("Paused");
            // The combo is filled each time an edit starts, not when the column is made, so its
            // items are those of this handler.
            grid.EditingControlShowing += (s, e) =>
            {
                var combo = (DataGridViewComboxControl)e.Control;
                combo.Items.Clear();
                combo.Items.AddRange(new object[] { "Active", "Paused" });
            };
            form.Controls.Add(grid);
            // The grid goes on a shown form before the edit; the finally closes the form whether
            // or not the asserts pass.
            form.Show();
            try
            {
                grid.CurrentCell = grid[0, 0];
                Assert.True(grid.BeginEdit(false));
                var editor = Assert.IsType<DataGridViewComboxControl>(grid.EditingControl);
                // Index 1 is "Paused", the cell's value among the two items the handler added.
                Assert.Equal(1, editor.SelectedIndex);

                editor.SelectedIndex = 0;
                // Ending the edit commits the chosen item, here index 0, "Active", to the cell.
                Assert.True(grid.EndEdit());
                Assert.Equal("Active", grid[0, 0].Value);
            }
            finally
            {
                form.Close();
            }
        }

        // A campaign's ad group page, as the editor shows it: each ad group names its campaign.
        [Fact]
        public void TheAdGroupPageOfACampaignNamesTheCampaign()
        {
            // A fresh folder per run, so the store file starts empty and no other test shares it.
            string dir = Path.Combine(Path.GetTempPath(), "ag-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PhoenixUser user = new PhoenixUser("ad-group-tests", "pass");
            var account = new PhoenixAccount(user, 7601);
            // The account database for this user is registered before the data service is made, so
            // the store it writes is the file in this folder.
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, Path.Combine(dir, "FC_7601.s3db"));
            DataService store = DataServiceFactroy.CreateDataService(account, SEMObjectServicesContainer.GeneralServiceContainer);
            // The ParentID values chain the objects: the campaign's is the account's 7601, the ad
            // group's is the campaign's 7611.
            store.Add.InsertDB(new SEMObjectBase[]
            {
                account, new PhoenixCampaign { ID = 7611, ParentID = 7601, Name = "Bags" }, new PhoenixAdGroup { ID = 7621, ParentID = 7611, Name = "Leather bags" }
            });
            try
            {
                // As the account is opened: its objects in memory, the campaign chosen in the tree.
                store.Business.Load();
                // Single throws unless loading gave the account exactly the one campaign.
                SEMObjectBase bags = account.Children.Single();
                var source = new QuickEditorSourceObject { CurrentParent = bags };
                using (var grid = new PhoenixAdGroupGridView(source))
                {
                    grid.ShowSEMObjects(source);
                    DataGridViewRow row = grid.GridView.Rows[0];
                    // Both cells are compared in one assert, the ad group's name and the name of
                    // its campaign.
                    Assert.Equal(new object[] { "Leather bags", "Bags" }, new[] { row.Cells["AdGroupName"].Value, row.Cells["CampaignName"].Value });
                }
            }
            finally
            {
                // Unloaded before its file is unregistered and the folder removed.
                store.Business.Unload(false);
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                Directory.Delete(dir, true);
            }
        }

        // Folders added through the folder grid go to the account's folders, not among its campaigns.
        [Fact]
        public void FoldersAddedOnTheFolderPageAreTheAccountsFolders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PhoenixUser user = new PhoenixUser("folder-tests", "pass");
            var account = new PhoenixAccount(user, 7701);
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, Path.Combine(dir, "FC_7701.s3db"));
            DataService store = DataServiceFactroy.CreateDataService(account, SEMObjectServicesContainer.GeneralServiceContainer);
            store.Add.InsertDB(new SEMObjectBase[] { account, new PhoenixCampaign { ID = 7711, ParentID = 7701, Name = "Bags" } });
            try
            {
                store.Business.Load();
                var source = new QuickEditorSourceObject { CurrentParent = account };
                using (var grid = new PhoenixFolderGridView(source))
                {
                    grid.ShowSEMObjects(source);
                    // The folder is made apart from the store and handed to the grid as the page's
                    // add would.
                    PhoenixFolder folder = PhoenixObjectUtils.CreateFolder();
                    grid.NewSEMObjectRange(account, new System.Collections.Generic.List<SEMObjectBase> { folder });

                    // Assert.Same checks that this very object, not a copy, became the account's
                    // one folder.
                    Assert.Same(folder, account.Folders.Single());
                    // The campaigns still hold only the stored campaign, so the folder did not
                    // join them.
                    Assert.Equal("Bags", account.Campaigns.Single().Name);
                }
            }
            finally
            {
                store.Business.Unload(false);
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                Directory.Delete(dir, true);
            }
        }
    }
}
