using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixObjectsTests
    {
        private static PhoenixAd NewAd(DeviceStatus device)
        {
            var campaign = new PhoenixCampaign(1) { Device = device };
            var adGroup = new PhoenixAdGroup(2) { ParentCampaign = campaign };
            return new PhoenixAd(3)
            {
                ParentAdGroup = adGroup,
                Title = "Spring sale",
                Description1 = "Fresh flowers delivered",
                Description2 = "Order today",
                PCLinkUrl = "http://www.example.com/a",
                PCShowUrl = "www.example.com",
                MobileLinkUrl = "",
                MobileShowUrl = ""
            };
        }

        private static List<string> AdErrors(PhoenixAd ad)
        {
            IEnumerable<SEMObjectValidationResult> result;
            bool valid = new PhoenixAdSyntaxValidator().TryValidate(ad, out result);
            var properties = valid ? new List<string>() : result.Cast<SEMObjectValidationError>().Select(e => e.PropertyName).ToList();
            Assert.Equal(valid, properties.Count == 0);
            return properties;
        }

        [Fact]
        public void AdValidator_AcceptsACompleteAd()
        {
            Assert.Empty(AdErrors(NewAd(DeviceStatus.All)));
        }

        [Theory]
        [InlineData("Title", "")]                      // required
        [InlineData("Title", "^Spring sale")]          // line break first
        [InlineData("Title", "Spring^ sale^ today")]   // more than one line break
        [InlineData("Title", "Sale {} now")]           // empty wildcard
        [InlineData("Description1", "Fresh flowers delivered^")] // line break last
        [InlineData("Description2", "Order^today")]    // no line break allowed at all
        [InlineData("PCShowUrl", "")]                  // PC URLs required for PC campaigns
        [InlineData("PCShowUrl", "www.example-of-a-very-long-show-url.com")] // over 36 bytes
        public void AdValidator_FlagsTheBrokenField(string property, string value)
        {
            var ad = NewAd(DeviceStatus.All);
            typeof(PhoenixAd).GetProperty(property).SetValue(ad, value, null);

            Assert.Contains(property, AdErrors(ad));
        }

        [Fact]
        public void AdValidator_MobileCampaignChecksMobileUrlsNotPcUrls()
        {
            var ad = NewAd(DeviceStatus.OnlyM);

            List<string> errors = AdErrors(ad);

            Assert.Contains("MobileLinkUrl", errors);
            Assert.Contains("MobileShowUrl", errors);
            Assert.DoesNotContain("PCShowUrl", errors);
        }

        [Fact]
        public void AdValidator_SkipsLocallyDeletedAds()
        {
            var ad = NewAd(DeviceStatus.All);
            ad.Title = "";
            ad.LocalStatus = SEMObjectStatus.Deleted;

            Assert.Empty(AdErrors(ad));
        }

        [Theory]
        [InlineData("Budget", 49.99, false)]
        [InlineData("Budget", 50.0, true)]
        [InlineData("Budget", 300000.0, true)]
        [InlineData("Budget", 300000.01, false)]
        [InlineData("Budget", null, true)]
        [InlineData("Name", "", false)]
        [InlineData("Name", "Flowers", true)]
        [InlineData("Name", "A campaign name over thirty bytes", false)]
        public void CampaignValidator_ChecksNameAndBudgetBounds(string property, object value, bool expected)
        {
            var campaign = new PhoenixCampaign(1);
            IEnumerable<SEMObjectValidationResult> result;

            bool valid = PhoenixCampaignSyntaxValidator.TryValidate(campaign, property, value, null, out result);

            Assert.Equal(expected, valid);
            Assert.Equal(expected, result == null);
        }

        [Fact]
        public void BudgetOfflineTimes_CountOnlyBudgetOfflinesOutsideMidnight()
        {
            var day = new DateTime(2013, 5, 1);
            var times = new[]
            {
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddHours(10) },
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddHours(15) },
                new PhoenixBudgetOfflineTime { flag = 1, time = day.AddDays(1).AddHours(9) },  // not a budget offline
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddDays(2) },               // at hour 0: ignored
            };
            DateTime latest;

            Assert.True(PhoenixCampaignBudgetOfflineTimeUtility.TryGetBudgetLatestOfflineTime(times, out latest));
            Assert.Equal(day.AddHours(15), latest);
            Assert.Equal(1, PhoenixCampaignBudgetOfflineTimeUtility.GetBudgetOfflineTimeDaysCount(times));
            Assert.False(PhoenixCampaignBudgetOfflineTimeUtility.TryGetBudgetLatestOfflineTime(times.Skip(2).ToArray(), out latest));
            Assert.Equal(DateTime.MinValue, latest);
        }

        [Fact]
        public void BudgetOfflineTimes_DaysCountIsCappedAtSeven()
        {
            var times = Enumerable.Range(0, 9)
                .Select(i => new PhoenixBudgetOfflineTime { flag = 0, time = new DateTime(2013, 5, 1 + i, 12, 0, 0) })
                .ToArray();

            Assert.Equal(PhoenixCampaignBudgetOfflineTimeUtility.MAX_OFFLINE_TIME_COUNT,
                PhoenixCampaignBudgetOfflineTimeUtility.GetBudgetOfflineTimeDaysCount(times));
        }

        [Fact]
        public void ChangedItems_OnlyNewAndModifiedNeedServerData()
        {
            var changes = new ChangedItemsForAccount
            {
                CampaignItems = new Dictionary<long, SEMObjectServerStatus> { { 1, SEMObjectServerStatus.Nothing } },
                KeywordItems = new Dictionary<long, SEMObjectServerStatus>
                {
                    { 10, SEMObjectServerStatus.New },
                    { 11, SEMObjectServerStatus.Modified },
                    { 12, SEMObjectServerStatus.Deleted }
                }
            };

            Assert.True(changes.HasChangedObject());
            Assert.False(changes.NeedServerCampaignsData());
            Assert.False(changes.NeedServerAdgroupsData());
            Assert.True(changes.NeedServerKeywordsData());
            Assert.Equal(2, changes.GetChangeItemsCount());
        }

        [Fact]
        public void MaterialStatus_UnknownValuesGiveTheErrorMarkers()
        {
            Assert.Equal("-1", MaterialStatusEngine.GetCampaignStatusCode(null));
            Assert.Equal("-1", MaterialStatusEngine.GetKeywordStatusCode("no such status"));
            Assert.Equal("-1", MaterialStatusEngine.GetSublinkAdStatusCode(""));
            Assert.Equal("status error", MaterialStatusEngine.ConvertAdStatusApiValue2Code(null));
            Assert.Equal("status error", MaterialStatusEngine.GetAdGroupStatusText("no such code"));
        }

        [Fact]
        public void DeviceUtils_PcUrlNeededWhenAnyCampaignShowsOnPc()
        {
            Assert.True(DeviceUtils.CheckPCUrlNeeded(new[] { DeviceStatus.OnlyM, DeviceStatus.All }));
            Assert.False(DeviceUtils.CheckPCUrlNeeded(new[] { DeviceStatus.OnlyM }));
        }

        [Fact]
        public void ServiceProxy_HandsOutTheInterceptedOnlineService()
        {
            ISEMOnlineService service = PhoenixServiceProxy.OnlineService;

            Assert.NotNull(service);
            Assert.False(service is PhoenixOnlineService);
            Assert.Same(service, PhoenixServiceProxy.OnlineService);
        }
    }
}
