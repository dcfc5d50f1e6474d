using GarveRel.Algorithms;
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
    }
}
