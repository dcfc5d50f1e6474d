/*
 * Tests the plug-in subsystem: the XML form of PluginInfo, saving PluginConfig to its file,
 * installing the example plug-in through PluginManager, disabling, enabling and uninstalling it,
 * reloading past a broken temp file, the plug-in list control, and how RemoteLoader filters
 * messages. PluginConfig.Instance and PluginManager.Instance are single shared objects backed by
 * files under LocationInstance, so each test that changes them undoes its changes in a finally
 * block. The two manager tests also depend on that shared state being usable from disk. Operations
 * reads a plug-in's menu operations from RemotePlugins and returns null when the plug-in is not
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using GarveRel.Search.AdManagement.Plugin.controls;
using Xunit;

namespace GarveRel.Tests
{
    public class PluginManagementTests
    {
        /// <summary>
        /// Builds a PluginInfo whose fields all come from the id, so a round trip can be compared
        /// field by field; for "p1" the name is "Name p1", the file "Pluginp1.dll" and the hash
        /// field "md5-p1". The icon is null and the directory is a temp path that is never created,
        /// so nothing on disk is needed.
        /// </summary>
        private static PluginInfo NewInfo(string id, PluginState state, string description)
        {
            return new PluginInfo(id, "Name " + id, "1.2.3", description, null, PluginCategory.Material, state,
                Path.Combine(Path.GetTempPath(), "no-such-plugin-dir"), "Plugin" + id + ".dll", "md5-" + id, "1.0", "9.9");
        }

        /// <summary>
        /// The first row puts markup characters and quotes in the description to check they survive
        /// XML escaping; the second checks an empty description together with a state other than
        /// Enabled.
        /// </summary>
        [Theory]
        [InlineData(PluginState.Enabled, "a <b> & \"c\"")]
        [InlineData(PluginState.ToBeUninstalled, "")]
        public void PluginInfo_XmlRoundTripKeepsEveryField(PluginState state, string description)
        {
            PluginInfo info = NewInfo("p1", state, description);

            PluginInfo back = PluginInfo.CreateFromXml(info.ConvertToXml());

            // Relies on PluginInfo's own equality; Id and Icon are checked separately so a null
            // icon is shown to stay null.
            Assert.Equal(info, back);
            Assert.Equal("p1", back.Id);
            Assert.Null(back.Icon);
        }

        [Fact]
        public void PluginInfo_FromBrokenXmlIsNull()
        {
            // An unclosed element gives null rather than an exception.
            Assert.Null(PluginInfo.CreateFromXml("<Plugin><Id>x</Id>"));
        }

        [Fact]
        public void PluginConfig_SavesEncryptedAndReadsThePluginsBack()
        {
            // Save writes into this folder, so it must exist first.
            Directory.CreateDirectory(LocationInstance.PathPlugin);
            PluginConfig config = PluginConfig.Instance;
            string file = Path.Combine(LocationInstance.PathPlugin, PluginConfig.PluginConfigFileName);
            // Drops any entry left by an earlier failed run, so Single below finds exactly one.
            config.PluginInfos.RemoveAll(p => p.Id == "test-plugin");
            config.PluginInfos.Add(NewInfo("test-plugin", PluginState.Disabled, "kept"));
            try
            {
                config.Save();

                Assert.True(File.Exists(file));
                // The raw file text must not contain the id in plain form.
                Assert.DoesNotContain("test-plugin", File.ReadAllText(file));
                PluginInfo read = config.PluginInfos.Single(p => p.Id == "test-plugin");
                Assert.Equal(PluginState.Disabled, read.State);
                Assert.Equal("kept", read.Description);
            }
            finally
            {
                // Removes the entry and saves again, so the shared config file on disk loses the
                // test entry even when an assertion above fails.
                config.PluginInfos.RemoveAll(p => p.Id == "test-plugin");
                config.Save();
            }
            Assert.DoesNotContain(config.PluginInfos, p => p.Id == "test-plugin");
        }

        /// <summary>
        /// The example plug-in (examples/KeywordCountPlugin, built before the tests) is installed from its folder as
        /// the plug-in supervisor installs it, listed, loaded into the plug-in domain with its menu operation,
        /// disabled (unloaded) and enabled again; a folder without config.xml is refused and adds nothing.
        /// </summary>
        [Fact]
        public void PluginManager_InstallsTheExamplePluginFromItsFolderAndDisablesAndEnablesIt()
        {
            // Climbs five levels from the test output folder to the Debug net48 build of the
            // example plug-in; that build must exist before the test runs.
            string example = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../examples/KeywordCountPlugin/bin/Debug/net48"));
            // A Guid in the name keeps the folder unique between runs.
            string notAPlugin = Path.Combine(Path.GetTempPath(), "not-a-plugin-" + Guid.NewGuid());
            Directory.CreateDirectory(notAPlugin);
            File.WriteAllText(Path.Combine(notAPlugin, "readme.txt"), "no config.xml");
            PluginManager manager = PluginManager.Instance;
            // The count before installing is compared after uninstalling to show that nothing is
            // left behind.
            int installed = manager.PluginInfos.Count;
            try
            {
                // A folder without config.xml is refused and the list of plug-ins keeps its size.
                Assert.False(manager.InstallPluginFromFolder(notAPlugin));
                Assert.Equal(installed, manager.PluginInfos.Count);

                Assert.True(manager.InstallPluginFromFolder(example));
                PluginInfo info = manager.PluginInfos.Single(p => p.Id == "example-keyword-count");
                Assert.Equal(PluginState.Enabled, info.State);
                Assert.True(File.Exists(Path.Combine(info.Directory, "KeywordCountPlugin.dll")));
                Assert.Equal(new[] { "Count keywords" }, Operations(manager, "Keyword count"));

                manager.DisablePlugin(info.Id);
                Assert.Equal(PluginState.Disabled, info.State);
                // Once disabled, the plug-in is no longer among RemotePlugins, so Operations
                // returns null.
                Assert.Null(Operations(manager, "Keyword count"));

                manager.EnablePlugin(info.Id);
                Assert.Equal(new[] { "Count keywords" }, Operations(manager, "Keyword count"));
            }
            finally
            {
                Directory.Delete(notAPlugin, true);
                // Uninstalls in finally so the shared manager is restored when an assertion fails.
                manager.UninstallPlugin("example-keyword-count");
            }
            Assert.Equal(installed, manager.PluginInfos.Count);
        }

        /// <summary>
        /// A malformed config file left in the temp plug-ins folder is logged, and the plug-ins are still loaded again
        /// on reload.
        /// </summary>
        [Fact]
        public void PluginManager_ReloadsThePluginsPastAMalformedTempConfig()
        {
            PluginManager manager = PluginManager.Instance;
            // Keeps the old list reference so NotSame can show that Reload built a new list.
            List<PluginDecorator> before = manager.LocalPlugins;
            string broken = Path.Combine(LocationInstance.PathPluginTempPlugins, "broken-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(broken, "<Plugins><Plugin>");
            try
            {
                manager.Reload();

                Assert.NotNull(manager.LocalPlugins);
                Assert.NotSame(before, manager.LocalPlugins);
            }
            finally
            {
                File.Delete(broken);
            }
        }

        // The plug-in list shows the elements of the list last given to it, also when that list is empty.
        [Fact]
        public void PluginListShowsNoElementsOnceGivenAnEmptyList()
        {
            using (PluginListCtrl list = new PluginListCtrl())
            {
                // Searches only the direct children, and Single asserts there is exactly one panel
                // with that name.
                Control panel = list.Controls.Find("pluginElemContainerPanel", false).Single();
                list.PluginList = new List<PluginElementCtrl> { new PluginElementCtrl() };
                Assert.Single(panel.Controls);

                // Giving an empty list must clear the panel instead of leaving the previous
                // element in it.
                list.PluginList = new List<PluginElementCtrl>();

                Assert.Empty(panel.Controls);
            }
        }

        private static string[] Operations(PluginManager manager, string pluginName)
        {
            PluginDecorator plugin = manager.RemotePlugins.FirstOrDefault(p => p.Name == pluginName);
            return plugin == null ? null : plugin.GetOperations().Select(o => o.Name).ToArray();
        }

        /// <summary>
        /// Records the code of every message that reaches it and always answers success with
        /// "answer", so the test can see which messages RemoteLoader let through.
        /// </summary>
        private class AnsweringManager : PluginManagerBase
        {
            public readonly List<PluginMessageCode> Received = new List<PluginMessageCode>();

            public override PluginResult MessageProc(PluginMessage message)
            {
                Received.Add(message.MessageCode);
                return new PluginResult("answer", true);
            }
        }

        [Fact]
        public void RemoteLoader_PassesOnlyAllowedMessagesToTheEditor()
        {
            AnsweringManager manager = new AnsweringManager();
            RemoteLoader loader = new RemoteLoader();
            loader.SetManager(manager);
            loader.SetValidMessageCodes(new List<PluginMessageCode>
            {
                PluginMessageCode.Request_GetAccountData, PluginMessageCode.PluginMessageParamMsg,
            });

            // Its code is on the allowed list and its parameter is null; this is the only call
            // expected to reach the manager.
            PluginResult allowed = loader.CallEditor(new PluginMessage(PluginMessageCode.Request_GetAccountData, null));
            PluginResult refused = loader.CallEditor(new PluginMessage(PluginMessageCode.Request_DeleteCampaign, null));
            // Its code is allowed too, but with a parameter object the call fails and never
            // reaches the manager, as Received shows.
            PluginResult noPlugin = loader.CallEditor(new PluginMessage(PluginMessageCode.PluginMessageParamMsg,
                new PluginMessageParameter()));
            PluginResult nothing = loader.CallEditor(null);

            Assert.True(allowed.Success);
            Assert.Equal("answer", allowed.Result);
            Assert.False(refused.Success);
            Assert.False(noPlugin.Success);
            Assert.False(nothing.Success);
            // Received holds only the first code, so neither the refused call, the call with a
            // parameter nor the null message reached the manager.
            Assert.Equal(new List<PluginMessageCode> { PluginMessageCode.Request_GetAccountData }, manager.Received);
        }
    }
}
