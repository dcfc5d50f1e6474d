using GarveRel.Beidou.Design.TabPages.CampaignTabPage;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouTabPageTests
    {
        // The Beidou campaign tab builds its grid when first activated; the grid's row menu is the
        // themed menu the Beidou grids restyle.
        [Fact]
        public void CampaignTabBuildsItsGridWithTheBeidouRowMenu()
        {
            using (var page = new BeidouGenericTabPage(QuickEditorSourceObject.Instance, SEMObjectType.Campaign, SEMObjectDetailType.BeidouCampaign))
            {
                page.ActiveControl();

                Assert.IsType<CampaignGridViewControl>(page.PageGridView);
                SageContextMenuStrip menu = Assert.IsType<SageContextMenuStrip>(page.PageGridView.ContentContextMenuStrip);
                Assert.Equal("BeidouContextMenu", menu.StyleName);
            }
        }
    }
}
