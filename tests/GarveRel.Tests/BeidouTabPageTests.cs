using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveRel.Beidou.Design.TabPages.CampaignTabPage;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouTabPageTests
    {
        // The Beidou campaign tab builds its grid when first activated; a right click on a row
        // shows the campaign menu in the Beidou menu style.
        [Fact]
        public void CampaignTabRowMenuIsTheBeidouCampaignMenu()
        {
            using (var form = new Form())
            using (var page = new BeidouGenericTabPage(QuickEditorSourceObject.Instance, SEMObjectType.Campaign, SEMObjectDetailType.BeidouCampaign))
            {
                form.Controls.Add(page);
                form.Show();
                page.ActiveControl();
                CampaignGridViewControl grid = Assert.IsType<CampaignGridViewControl>(page.PageGridView);
                grid.GridView.RowCount = 1;

                var click = new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
                typeof(EditorGridView).GetMethod("GridView_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { grid.GridView, click });

                SageContextMenuStrip menu = Assert.IsType<SageContextMenuStrip>(grid.ContentContextMenuStrip);
                Assert.Equal("BeidouContextMenu", menu.StyleName);
                object addItem = typeof(CampaignGridViewControl).GetField("addMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                Assert.Contains(addItem, menu.Items.Cast<object>());
                menu.Close();
            }
        }
    }
}
