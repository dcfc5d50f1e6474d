using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The account optimisation's package bookkeeping: which downloaded package takes the place of
    /// the one the idea manager holds; the ribbon's package entries.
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

        [Fact]
        public void EachPackageEntryOfTheRibbonHasItsTextAndOpensItsPackage()
        {
            try
            {
                using (PhoenixEditorRibbonBar ribbon = new PhoenixEditorRibbonBar())
                using (CommandRecorder owner = new CommandRecorder())
                using (MenuCommandService service = new MenuCommandService(owner))
                {
                    ribbon.InitializeEventHandler(service);
                    List<string> texts = new List<string>();
                    foreach (string name in new[] { "rbs_package1", "rbs_package2" })
                    {
                        RibbonButtonSmall button = FormReading.Field<RibbonButtonSmall>(ribbon, name);
                        texts.Add(button.LineText);
                        typeof(RibbonButtonBaseControl).GetMethod("PerformButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, null);
                    }
                    foreach (string name in new[] { "mi_package3", "mi_package4", "mi_package5" })
                    {
                        ToolStripMenuItem item = FormReading.Field<ToolStripMenuItem>(ribbon, name);
                        texts.Add(item.Text);
                        item.PerformClick();
                    }

                    Assert.DoesNotContain(texts, string.IsNullOrEmpty);
                    Assert.Equal(new[] { SEMObjectDesignUtils.CUSTOMER_EXPANSION, SEMObjectDesignUtils.EFFECT_DUMP, SEMObjectDesignUtils.QUALITY_OPTIMIZATION,
                        SEMObjectDesignUtils.ADD_WORDS, SEMObjectDesignUtils.COREWORDS }, owner.Invoked);
                }
            }
            finally
            {
                // The ribbon subscribed to the AO refresh; a later window test must not reach this one.
                AORefreshManager.Instance.UnRegisterEvent();
            }
        }

        private class CommandRecorder : Control, ICommandHandler
        {
            public readonly List<CommandID> Invoked = new List<CommandID>();

            public bool Invoke(MenuCommand command)
            {
                Invoked.Add(command.CommandID);
                return true;
            }

            public bool UpdateCommand(MenuCommand command)
            {
                return true;
            }
        }
    }
}
