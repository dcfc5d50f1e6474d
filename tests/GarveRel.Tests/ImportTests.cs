using System.Windows.Forms;
using GarveRel.Algorithms;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Import.BeidouWizard;
using GarveRel.Search.AdManagement.Import.BeidouWizard.Manager;
using Xunit;

namespace GarveRel.Tests
{
    public class ImportTests
    {
        // The import's duplicate check (ReadExcelEngine.BuildImportObjects) queues a stored child
        // for deletion when BloomFilter2.Add reports its key as already added.
        [Fact]
        public void BloomFilterAddReportsARepeatedKey()
        {
            BloomFilter2 filter = new BloomFilter2(10);
            Assert.True(filter.Add("campaign\nadgroup\nkeyword\n"));
            Assert.True(filter.Add("campaign\nadgroup\nother\n"));
            Assert.False(filter.Add("campaign\nadgroup\nkeyword\n"));
        }

        // The Beidou bulk import's preview of new ad groups shows each column the read manager names.
        [Fact]
        public void BeidouAdGroupImportPreviewShowsTheTargetingColumn()
        {
            var manager = new BeidouReadAdGroupManager(new ExParameter());
            manager.CreateNeedColumns();
            var adGroup = new BeidouAdGroup { AdGroupTargetType = AdgroupTargetInfoType.Query };
            using (var preview = new BeidouImportPreview(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, GarveRel.Search.AdManagement.Import.BeidouWizard.ImportPreviewType.New, false, manager.NeedColumns, false))
            {
                DataGridView grid = Find<DataGridView>(preview);
                Assert.Equal(BeidouObjectUtils.GetTargetInfoType(AdgroupTargetInfoType.Query), grid.Rows[0].Cells[BeidouAdGroupProperty.AdGroupTargetType.ToString()].Value);
            }
        }

        // The Phoenix import's preview of new ad groups shows the campaign and ad group the rows name.
        [Fact]
        public void PhoenixAdGroupImportPreviewShowsTheParentAndName()
        {
            var manager = new ReadAdGroupManager(new ExParameter());
            manager.CreateNeedColumns();
            var adGroup = new PhoenixAdGroup(2) { Name = "Group", ParentCampaign = new PhoenixCampaign(1) { Name = "Plan" } };
            using (var preview = new GarveRel.Search.AdManagement.Controls.ImportPreview(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.PhoenixAdGroup, GarveRel.Search.AdManagement.Controls.ImportPreviewType.New, false, manager.NeedColumns, false))
            {
                DataGridViewCellCollection cells = Find<DataGridView>(preview).Rows[0].Cells;
                Assert.Equal("Plan", cells[PhoenixAdGroupProperty.CampaignName.ToString()].Value);
                Assert.Equal("Group", cells[PhoenixAdGroupProperty.Name.ToString()].Value);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
