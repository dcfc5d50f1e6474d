using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The account optimisation's package bookkeeping: which downloaded package takes the place of
    /// the one the idea manager holds.
    /// </summary>
    public class AOTests
    {
        [Theory]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.DownLoadCompleted, true)]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.DownLoadFailed, true)]
        [InlineData(AOPackageStatus.DownLoadCompleted, AOPackageStatus.DownLoadCompleted, false)]
        [InlineData(AOPackageStatus.Downloading, AOPackageStatus.Initial, false)]
        public void DownloadedPackageReplacesTheOneInProcessAndAFailedOneAlways(AOPackageStatus held, AOPackageStatus arriving, bool replaced)
        {
            AOIdeaManager manager = new AOIdeaManager();
            AOPackage old = new AOPackage { PackageType = AOPackageType.EffectDump, Status = held };
            AOPackage fresh = new AOPackage { PackageType = AOPackageType.EffectDump, Status = arriving };
            manager.AddPackage(old);
            manager.AddPackage(new AOPackage { PackageType = AOPackageType.CoreWords, Status = arriving });

            manager.AddPackage(fresh);

            Assert.Same(replaced ? fresh : old, manager.GetAOPackage(AOPackageType.EffectDump));
            Assert.Equal(2, manager.Packages.Count);
        }
    }
}
