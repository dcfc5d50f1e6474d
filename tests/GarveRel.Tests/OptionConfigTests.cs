/*
 * Checks the program's configuration through System.Configuration. Two tests copy the config file
 * beside the assembly into a temp folder and open the copy as a mapped exe configuration, so a
 * save never touches the file next to the program. The third goes through ConfigService's
 * IFileConfig, saves, and rereads the user's file from LocationInstance.PathCustomerSetting on its
 * own.
 */
using System;
using System.Configuration;
using System.IO;
using GarveRel.OptionConfig;
using GarveRel.Shared.ConfigManage;
using Xunit;

namespace GarveRel.Tests
{
    public class OptionConfigTests
    {
        /// <summary>
        /// Following .NET's naming, the config file is the assembly's path with ".config" added.
        /// </summary>
        private static readonly string ProgramConfig = typeof(ConfigService).Assembly.Location + ".config";

        /// <summary>Opens a copy in dir of the program's configuration file.</summary>
        private static Configuration OpenCopy(string dir)
        {
            string file = Path.Combine(dir, "GarveRel.dll.config");
            // The copy is made only once, so reopening after a save reads the saved copy instead
            // of overwriting it.
            if (!File.Exists(file))
            {
                File.Copy(ProgramConfig, file);
            }
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = file;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "optcfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void EveryServiceSlotOfTheProgramsSettingsPointsAtThisMachine()
        {
            string dir = NewDir();
            try
            {
                Configuration configuration = OpenCopy(dir);
                // Each section is looked up under its type's name, which must match its section
                // name in the file.
                EngineSandBoxSection sandbox = (EngineSandBoxSection)configuration.GetSection(typeof(EngineSandBoxSection).Name);

                string[] slots = { "Phoenix", "NewBeidou", "Login", "AO", "PhoenixV3", "JSON" };
                for (int i = 0; i < slots.Length; i++)
                {
                    EngineSandBoxElement slot = sandbox.AllMappings[i];
                    Assert.Equal(slots[i], slot.TypeProp);
                    Assert.StartsWith("http://127.0.0.1:", slot.UseSandBox ? slot.SandBoxUrl : slot.Url);
                    Assert.True(slot.TimeOut > 0);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ACurrentAccountSavedForOneEngineLeavesTheOtherEmpty()
        {
            string dir = NewDir();
            try
            {
                Configuration configuration = OpenCopy(dir);
                CurrentAccountSection section = (CurrentAccountSection)configuration.GetSection(typeof(CurrentAccountSection).Name);
                // A fresh copy holds no current account, so AccountID reads as null.
                Assert.Null(section.AllMappings[0].AccountID);
                section.AllMappings[0].AccountID = 1001;
                section.AllMappings[0].UserID = 7;
                // Modified mode writes only what changed. The next OpenCopy finds the file already
                // there and rereads the saved values.
                configuration.Save(ConfigurationSaveMode.Modified, false);

                CurrentAccountSection reread = (CurrentAccountSection)OpenCopy(dir).GetSection(typeof(CurrentAccountSection).Name);
                // The values come back as nullable longs, hence 1001L and 7L.
                Assert.Equal(1001L, reread.AllMappings[0].AccountID);
                Assert.Equal(7L, reread.AllMappings[0].UserID);
                Assert.Null(reread.AllMappings[1].AccountID);
                Assert.Null(reread.AllMappings[1].UserID);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SavingTheUsersSettingsKeepsTheSectionsThatDidNotChange()
        {
            // As InitializeEditorID does: read the service slots, change the trace serial, save.
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            // Six service slots before the save. The file is then reopened independently, so a
            // save that changed only EditorTraceSection must still hold all six slots and the
            // TimeOut app setting.
            Assert.Equal(6, config.GetUserConfig<EngineSandBoxSection>().AllMappings.Count);
            // A new GUID on every run makes sure the section really changed and gets written.
            config.GetUserConfig<EditorTraceSection>().SerialNumber = Guid.NewGuid().ToString("N");
            config.Save(false);

            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = Path.Combine(GarveRel.LocationManagement.LocationInstance.PathCustomerSetting, GarveRel.LocationManagement.LocationInstance.ConfigFileName);
            Configuration saved = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            Assert.Equal(6, ((EngineSandBoxSection)saved.GetSection(typeof(EngineSandBoxSection).Name)).AllMappings.Count);
            Assert.NotNull(saved.AppSettings.Settings["TimeOut"]);
        }
    }
}
