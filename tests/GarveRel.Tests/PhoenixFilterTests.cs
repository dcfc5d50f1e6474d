using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The Phoenix object list's filter: filter-only columns read the entity's property, PC columns
    /// leave out what runs on mobile only, and the report columns test the object's performance.
    /// </summary>
    public class PhoenixFilterTests
    {
        private static PhoenixOrderItem Keyword(long id, DeviceStatus device, string linkUrl, long? clicks)
        {
            var campaign = new PhoenixCampaign(id) { Device = device };
            var adGroup = new PhoenixAdGroup(id) { ParentCampaign = campaign };
            var keyword = new PhoenixOrderItem(id) { ParentAdGroup = adGroup, Keyword = "k" + id, LinkUrl = linkUrl };
            if (clicks != null)
            {
                keyword.Performance = new SEMObjectSimplePerfBase { Clicks = clicks };
            }
            return keyword;
        }

        [Theory]
        // The keyword link column is the keyword's LinkUrl, and keywords of mobile-only campaigns are left out.
        [InlineData("KeywordLinkUrl", FilterComparer.Equal, "http://a.example.com", "1")]
        // The clicks column tests the performance; an object without one never matches.
        [InlineData("Clicks", FilterComparer.Bigger, "5", "1,2")]
        // A plain column is tested on every object, whatever its campaign's devices.
        [InlineData("Keyword", FilterComparer.LeftLike, "k", "1,2,3")]
        public void PhoenixFilterAppliesTheColumnsSpecialRules(string column, FilterComparer comparer, string value, string expected)
        {
            var keywords = new[]
            {
                Keyword(1, DeviceStatus.All, "http://a.example.com", 10),
                Keyword(2, DeviceStatus.OnlyM, "http://a.example.com", 20),
                Keyword(3, DeviceStatus.All, "http://b.example.com", null)
            };

            var predicate = new PhoenixFilterExpressionBuilder()
                .Build(SEMObjectType.OrderItem, new[] { new FilterElement(column, value, comparer) }, FilterLogicalOperator.And)
                .Compile();

            Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
        }

        [Theory]
        // The latest-changes bar's links: new on the server, downloaded and unchanged here, changed here and there.
        [InlineData(DownloadRecentType.New, "1")]
        [InlineData(DownloadRecentType.Success, "2")]
        [InlineData(DownloadRecentType.Modified, "3")]
        public void LatestChangesLinksShowTheObjectsTheDownloadMarked(DownloadRecentType type, string expected)
        {
            var keywords = new[] { Keyword(1, DeviceStatus.All, "", null), Keyword(2, DeviceStatus.All, "", null), Keyword(3, DeviceStatus.All, "", null) };
            keywords[0].ServerStatus = SEMObjectServerStatus.New;
            keywords[0].LocalStatus = SEMObjectStatus.Changed;
            keywords[1].LocalStatus = SEMObjectStatus.Original;
            keywords[2].ServerStatus = SEMObjectServerStatus.Modified;
            keywords[2].LocalStatus = SEMObjectStatus.Changed;
            // The window test's editor, closed with its program, hears no filter change here.
            typeof(FilterManager).GetField("FilterItemChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(FilterManager.Instance, null);
            try
            {
                FilterManager.Instance.SetDownloadRecentFilter(type);
                var predicate = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();
                Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
            }
            finally
            {
                FilterManager.Instance.ClearFilter(false);
            }
        }
    }
}
