/*
 * Checks the process-wide service container in Phoenix editor mode: which host URLs the online
 * services take from the sandbox slots of the user config, how the conversion service copies
 * campaigns, groups, keywords and monitors, and how the validation engine counts duplicate names
 * and inherited rules. Every service is fetched through one helper from the same container. The
 * first test rebuilds the container around an edited config, and rebuilds it again from the
 * restored config before it leaves.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The services container of the Phoenix editor: the hosts it hands the online service from
    /// the sandbox slots, and the copy and duplicate services it holds.
    /// </summary>
    public class ServicesContainerTests
    {
        /// <summary>
        /// A static constructor runs once, before the first instance of the class is made, so every
        /// test here finds IsPhoenixEditor set, even though each test runs on a new instance.
        /// </summary>
        static ServicesContainerTests()
        {
            SEMObjectServicesContainer.IsPhoenixEditor = true;
        }

        /// <summary>
        /// Looks the service up by its type and casts it, so the cast throws if the object
        /// registered under T is of another type.
        /// </summary>
        private static T Service<T>()
        {
            return (T)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(T));
        }

        [Fact]
        public void TheContainerHandsEachServiceTheHostOfItsSlot()
        {
            EngineSandBoxSection slots = ConfigService.GetConfigService<IFileConfig>().GetUserConfig<EngineSandBoxSection>();
            // Slot 3's sandbox URL is kept so that the finally block can put the shared config
            // back as it was.
            string aoSandBox = slots.AllMappings[3].SandBoxUrl;
            slots.AllMappings[3].UseSandBox = true;
            // No slot holds this URL, so the AO host can match it only if the sandbox flag of slot
            // 3 was honoured.
            slots.AllMappings[3].SandBoxUrl = "http://127.0.0.1:1/ao-sandbox";
            slots.AllMappings[4].UseSandBox = true;
            try
            {
                // Clearing forces the services to be built again, so they read the slots as just
                // changed.
                SEMObjectServicesContainer.ClearGeneralServiceContainer();
                Assert.NotNull(SEMObjectServicesContainer.GeneralServiceContainer);

                PhoenixOnlineService phoenix = PhoenixOnlineService.OnlineService;
                Assert.Equal(slots.AllMappings[0].Url, phoenix.HostUrl);
                Assert.Equal(slots.AllMappings[2].Url, phoenix.LoginHostUrl);
                Assert.Equal("http://127.0.0.1:1/ao-sandbox", phoenix.AOHostUrl);
                Assert.Equal(slots.AllMappings[4].Url, phoenix.HostUrlV3);    // V3 follows the sandbox flag of slot 0
                Assert.Equal(slots.AllMappings[1].Url, Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.HostUrl);
            }
            finally
            {
                slots.AllMappings[3].UseSandBox = false;
                slots.AllMappings[3].SandBoxUrl = aoSandBox;
                slots.AllMappings[4].UseSandBox = false;
                // The container is cleared again after the restore, so later tests get services
                // built from the original slots.
                SEMObjectServicesContainer.ClearGeneralServiceContainer();
                // Runs the OnlineJobsTests constructor again, this time against the rebuilt
                // container.
                new OnlineJobsTests();
            }
        }

        [Fact]
        public void ACampaignCopiedWithItsChildrenGetsNewAdGroupsAndKeywordsUnderTheCopy()
        {
            PhoenixCampaign campaign = new PhoenixCampaign { Name = "Spring shoes" };
            PhoenixAdGroup group = new PhoenixAdGroup { Name = "Running" };
            campaign.Children.Add(group);
            group.Keywords.Add(new PhoenixOrderItem { Name = "running shoes", LinkUrl = "http://shop.example/run" });

            // The second argument, true, asks for the campaign's children to be copied too. The
            // asserts below show that the group and its keyword come out as new objects, and that
            // the group's Parent is the campaign copy rather than the original.
            PhoenixCampaign copy = (PhoenixCampaign)Service<ISEMObjectConversion>().ConvertTo(campaign, true);

            PhoenixAdGroup groupCopy = (PhoenixAdGroup)copy.Children.Single();
            Assert.NotSame(group, groupCopy);
            Assert.Equal("Running", groupCopy.Name);
            Assert.Same(copy, groupCopy.Parent);
            Assert.Equal("running shoes", groupCopy.Keywords.Single().Name);
            Assert.NotSame(group.Keywords.Single(), groupCopy.Keywords.Single());
        }

        // A keyword moved from an all-devices campaign into a mobile-only one takes its PC link as
        // its mobile link when it has none.
        [Theory]
        [InlineData(DeviceStatus.OnlyM, "http://shop.example/run")]
        [InlineData(DeviceStatus.All, "")]
        public void AKeywordCopiedIntoAMobileOnlyCampaignTakesItsLinkAsTheMobileLink(DeviceStatus target, string mobileLink)
        {
            PhoenixCampaign from = new PhoenixCampaign { Name = "from", Device = DeviceStatus.All };
            PhoenixAdGroup fromGroup = new PhoenixAdGroup { Name = "g" };
            from.Children.Add(fromGroup);
            PhoenixOrderItem keyword = new PhoenixOrderItem { Name = "shoes", LinkUrl = "http://shop.example/run", MobileLinkUrl = "" };
            fromGroup.Keywords.Add(keyword);
            PhoenixCampaign to = new PhoenixCampaign { Name = "to", Device = target };
            PhoenixAdGroup toGroup = new PhoenixAdGroup { Name = "g" };
            to.Children.Add(toGroup);

            PhoenixOrderItem copy = (PhoenixOrderItem)Service<ISEMObjectConversion>()
                .ConvertTo(new SEMObjectBase[] { keyword }, toGroup, SEMObjectDetailType.PhoenixKeyword, false).Single();

            Assert.Equal(mobileLink, copy.MobileLinkUrl);
        }

        [Fact]
        public void MonitorsOfOneKeywordAreCopiedOnceAndADeletedObjectNotAtAll()
        {
            // Two monitors share MaterialId 7, so only the first of them and the one with 9 are
            // expected back, in their input order.
            SEMObjectBase[] monitors = { new PhoenixMonitor { MaterialId = 7 }, new PhoenixMonitor { MaterialId = 7 }, new PhoenixMonitor { MaterialId = 9 } };
            PhoenixCampaign deleted = new PhoenixCampaign { Name = "gone" };
            deleted.LocalStatus = SEMObjectStatus.Deleted;
            ISEMObjectConversion conversion = Service<ISEMObjectConversion>();

            IEnumerable<SEMObjectBase> copies = conversion.ConvertTo(monitors, null, SEMObjectDetailType.PhoenixMonitor, false);

            Assert.Equal(new long[] { 7, 9 }, copies.Cast<PhoenixMonitor>().Select(m => m.MaterialId));
            // A source marked Deleted converts to null instead of to a copy.
            Assert.Null(conversion.ConvertTo(deleted, false));
        }

        [Fact]
        public void ANameTakenInAnyCaseBySiblingIsADuplicateUnlessTheRuleIsOff()
        {
            PhoenixAdGroup group = new PhoenixAdGroup { Name = "g" };
            group.Keywords.Add(new PhoenixOrderItem { ID = 101, Name = "Running Shoes" });
            // Differs from keyword 101 only in letter case, so only a case-insensitive comparison
            // finds its name taken.
            PhoenixOrderItem added = new PhoenixOrderItem { ID = -1, Name = "running shoes" };
            group.Keywords.Add(added);
            added.LocalStatus = SEMObjectStatus.New;
            ISEMObjectSyntaxValidation engine = Service<ISEMObjectSyntaxValidation>();
            IEnumerable<SEMObjectValidationResult> result;

            engine.TryValidate(added, out result);
            int withRule = result == null ? 0 : result.Count();
            // The disabler switches the duplicate rule off only until it is disposed at the end of
            // the using block.
            using (new DuplicateValidationDisibler(engine))
            {
                engine.TryValidate(added, out result);
            }
            int withoutRule = result == null ? 0 : result.Count();
            engine.TryValidate(added, out result);

            // Exactly one result, the duplicate, disappears while the rule is off. The count after
            // the block equals the first one, so disposing the disabler brings the rule back.
            Assert.Equal(withoutRule + 1, withRule);
            Assert.Equal(withRule, result.Count());
        }

        private interface IMarked { }
        private interface IMarkedTwice : IMarked { }
        private class MarkedUser : PhoenixUser, IMarkedTwice { }

        /// <summary>
        /// The whole-object check always fails with a single "marked" error on Name, and the
        /// property check always passes with no results. Each time the engine applies this rule,
        /// exactly one "marked" result therefore appears.
        /// </summary>
        private class MarkRule : ISEMObjectValidation
        {
            public void Validate(SEMObjectComponent semComponent) { }
            public void Validate(SEMObjectComponent semComponent, string propertyName, object propertyValue) { }
            public bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
            {
                result = new SEMObjectValidationResult[] { new SEMObjectValidationError("marked", semComponent, "Name") };
                return false;
            }
            public bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
            {
                result = null;
                return true;
            }
        }

        // The leaf type gets the base type's rule from the base's list and from the middle type's list.
        [Fact]
        public void ARuleOfABaseTypeReportsOnceForATypeBelowAMiddleType()
        {
            ISEMObjectSyntaxValidation engine = Service<ISEMObjectSyntaxValidation>();
            engine.AddRule(typeof(IMarked), new MarkRule());
            engine.AddRule(typeof(IMarkedTwice), null);
            engine.AddRule(typeof(MarkedUser), null);
            IEnumerable<SEMObjectValidationResult> result;

            engine.TryValidate(new MarkedUser(), out result);

            Assert.Equal(1, result.Count(r => r.Message == "marked"));
        }
    }
}
