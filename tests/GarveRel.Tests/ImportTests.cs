using System.Windows.Forms;
using GarveRel.Algorithms;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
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
            using (var preview = new BeidouImportPreview(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, ImportPreviewType.New, false, manager.NeedColumns, false))
            {
                DataGridView grid = Find<DataGridView>(preview);
                Assert.Equal(BeidouObjectUtils.GetTargetInfoType(AdgroupTargetInfoType.Query), grid.Rows[0].Cells[BeidouAdGroupProperty.AdGroupTargetType.ToString()].Value);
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
