using GarveRel.Algorithms;
using Xunit;

namespace GarveRel.Tests
{
    public class AlgorithmsTests
    {
        // The import's duplicate check keeps an object only when Add says its key is new.
        [Fact]
        public void BloomFilterAddReportsOnlyTheFirstCopyOfAKey()
        {
            using (BloomFilter2 filter = new BloomFilter2(10))
            {
                Assert.True(filter.Add("campaign\tgroup\tshoe"));
                Assert.False(filter.Add("campaign\tgroup\tshoe"));
                Assert.True(filter.Add("campaign\tgroup\tboot"));
                Assert.True(filter.Existed("campaign\tgroup\tshoe"));
            }
        }
    }
}
