using GarveRel.Beidou.Entity;
using System.Collections.Generic;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouTests
    {
        // The services turn a campaign's server status into the stored code (6 minus the value),
        // and the grids show the code's text.
        [Theory]
        [InlineData("0", BeidouCampaignStatus.Valid, "有效")]
        [InlineData("1", BeidouCampaignStatus.Pause, "暂停")]
        [InlineData("2", BeidouCampaignStatus.Delete, "已删除")]
        [InlineData("5", BeidouCampaignStatus.Completed, "已结束")]
        public void CampaignServerStatusReadsAsItsCodeAndText(string apiValue, BeidouCampaignStatus status, string text)
        {
            string code = MaterialStatusEngine.ConvertCampaignStatusApiValue2Code(apiValue);
            Assert.Equal(((int)status).ToString(), code);
            Assert.Equal(text, MaterialStatusEngine.GetCampaignStatusText(code));
        }

        [Theory]
        [InlineData("0", BeidouCreativeStatus.Valid, "有效")]
        [InlineData("1", BeidouCreativeStatus.Pause, "暂停")]
        [InlineData("3", BeidouCreativeStatus.Refused, "审核拒绝")]
        [InlineData("4", BeidouCreativeStatus.Checking, "审核中")]
        public void CreativeServerStatusReadsAsItsCodeAndText(string apiValue, BeidouCreativeStatus status, string text)
        {
            string code = MaterialStatusEngine.ConvertAdStatusApiValue2Code(apiValue);
            Assert.Equal(((int)status).ToString(), code);
            Assert.Equal(text, MaterialStatusEngine.GetAdStatusText(code));
        }

        [Fact]
        public void UnknownStatusesAreReportedAsSuch()
        {
            Assert.Equal("status error", MaterialStatusEngine.ConvertCampaignStatusApiValue2Code("9"));
            Assert.Equal("status error", MaterialStatusEngine.ConvertAdStatusApiValue2Code(null));
            Assert.Equal("status error", MaterialStatusEngine.GetAdGroupStatusText(0));
            Assert.Equal("-1", MaterialStatusEngine.GetCampaignStatusCode("no such status"));
        }

        // A copied campaign starts from the code of the "valid" text.
        [Fact]
        public void CampaignTextLooksUpItsCode()
        {
            Assert.Equal(((int)BeidouCampaignStatus.Valid).ToString(), MaterialStatusEngine.GetCampaignStatusCode("有效"));
        }

        [Theory]
        [InlineData(null, "--")]
        [InlineData(0, "正常")]
        [InlineData(2, "无法展现")]
        [InlineData(7, "--")]
        public void KeywordDisplayQualificationText(int? displayStatus, string text)
        {
            Assert.Equal(text, MaterialStatusEngine.GetQTWordDisplayStatusText(displayStatus));
        }

        // A fixed group (the server's display type 1) carries its word creatives: one with a word
        // ad and no image ad has a creative.
        [Fact]
        public void AFixedGroupsWordAdIsItsCreative()
        {
            var group = new BeidouAdGroup { ID = 100, Name = "g", Price = 0.5, DisplayType = AdgroupDisplayTypes.Fix };
            group.Children.Add(new BeidouWordCreative { ID = 1, Title = "t", LocalStatus = SEMObjectStatus.Original });
            IEnumerable<SEMObjectValidationResult> result;

            new BeidouAdGroupSyntaxValidator().TryValidate(group, out result);

            Assert.DoesNotContain(result ?? new SEMObjectValidationResult[0], r => r.Message == BeidouAdGroupSyntaxValidator.NO_CREATIVE);
        }

        // A new creative whose links are not set yet is asked for them when it is checked.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ACreativesUnsetLinksAreAskedFor(bool image)
        {
            var campaign = new BeidouCampaign { ID = 10, Name = "c", Budget = 100 };
            var group = new BeidouAdGroup { ID = 100, Name = "g", Price = 0.5, DisplayType = AdgroupDisplayTypes.Fix, Parent = campaign };
            BeidouCreative creative = image ? (BeidouCreative)new BeidouImageCreative { ID = 1, Title = "t", ImageURI = "banner.png" }
                : new BeidouWordCreative { ID = 1, Title = "Light shoes", Description1 = "Free delivery to you", Description2 = "Order now to save" };
            creative.Parent = group;
            SEMObjectBaseValidator validator = image ? (SEMObjectBaseValidator)new BeidouImageCreativeSyntaxValidator() : new BeidouWordCreativeSyntaxValidator();
            IEnumerable<SEMObjectValidationResult> result;

            Assert.False(validator.TryValidate(creative, out result));

            Assert.Contains(result, r => r.PropertyName == "LinkUrl" && r.Message.StartsWith("请输入"));
            Assert.Contains(result, r => r.PropertyName == "ShowUrl" && r.Message.StartsWith("请输入"));
        }

        // Two formats of one size are one key.
        [Fact]
        public void FormatsOfOneSizeAreOneKey()
        {
            Assert.Single(new HashSet<Format> { new Format(300, 250), new Format(300, 250) });
        }

        // A copy of a deleted or paused object keeps the stored status, so restored or unpaused it
        // reads valid.
        [Fact]
        public void ACopyReadsValidOnceRestoredOrUnpaused()
        {
            var campaign = (BeidouCampaign)new BeidouCampaign { ID = 10, Name = "c", LocalStatus = SEMObjectStatus.Deleted }.Clone();
            var group = (BeidouAdGroup)new BeidouAdGroup { ID = 100, Name = "g", LocalStatus = SEMObjectStatus.Deleted }.Clone();
            var creative = (BeidouCreative)new BeidouWordCreative { ID = 1, Title = "t", Pause = true }.Clone();
            creative.Pause = false;

            Assert.Equal((int)BeidouCampaignStatus.Valid, campaign.Status);
            Assert.Equal((int)BeidouAdGroupStatus.Valid, group.Status);
            Assert.Equal((int)BeidouCreativeStatus.Valid, creative.Status);
        }

        // Interests read from the store carry their ID and type but no catalogue interest: copied
        // into a group, such an interest (or exclusion) without children in the copy is kept.
        [Fact]
        public void CopiedInterestsWithoutACatalogueInterestAreKept()
        {
            var group = new BeidouAdGroup { ID = 100 };
            var interests = new List<SEMObjectBase> { new BeidouInterest { InterestID = 7, InterestType = BeidouInterestType.Single } };
            var exclusions = new List<SEMObjectBase> { new BeidouExcludeInterest { InterestID = 8, InterestType = BeidouInterestType.Single } };

            GarveRel.Beidou.BeidouUtility.DelRepeatAccordingReverse(group, interests);
            GarveRel.Beidou.BeidouUtility.DelRepeatAccordingReverse(group, exclusions);

            Assert.Single(interests);
            Assert.Single(exclusions);
        }

        // Performance shown for a campaign's ad groups stays on for that campaign after one of its
        // ad groups' pages was looked at, and for its other ad groups.
        [Fact]
        public void PerformanceModeKeepsTheChosenParentAfterADescendantIsSelected()
        {
            var campaign = new BeidouCampaign { ID = 10 };
            var group = new BeidouAdGroup { ID = 100, Parent = campaign };
            var sibling = new BeidouAdGroup { ID = 101, Parent = campaign };
            var source = GarveRel.Beidou.Manager.BeidouSourceObject.Instance;
            source.OpenBeidouPerfMode(campaign, SEMObjectDetailType.BeidouQTWord, System.DateTime.Today.AddDays(-7), System.DateTime.Today);
            try
            {
                Assert.True(source.NeedBeidouPerfMode(group, SEMObjectDetailType.BeidouQTWord));
                Assert.True(source.NeedBeidouPerfMode(sibling, SEMObjectDetailType.BeidouQTWord));
                Assert.True(source.NeedBeidouPerfMode(campaign, SEMObjectDetailType.BeidouQTWord));
            }
            finally
            {
                source.CloseBeidouPerfMode();
            }
        }
    }
}
