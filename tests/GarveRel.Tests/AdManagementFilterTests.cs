using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementFilterTests
    {
        [Fact]
        public void CacheFilterNumberMarksOnlyTheGivenObjectsWithAFreshNumber()
        {
            var first = new PhoenixOrderItem { ID = 1, Keyword = "a" };
            var second = new PhoenixOrderItem { ID = 2, Keyword = "b" };
            var untouched = new PhoenixOrderItem { ID = 3, Keyword = "c" };

            int n1 = SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { first });
            int n2 = SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { second });

            Assert.NotEqual(0, n1);
            Assert.NotEqual(n1, n2);
            Assert.Equal(n1, first.CacheFilterNumber);
            Assert.Equal(n2, second.CacheFilterNumber);
            Assert.Equal(0, untouched.CacheFilterNumber);
        }
    }
}
