using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveRel.LocationManagement;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using Xunit;

namespace GarveRel.Tests
{
    public class PluginManagementTests
    {
        private static PluginInfo NewInfo(string id, PluginState state, string description)
        {
            return new PluginInfo(id, "Name " + id, "1.2.3", description, null, PluginCategory.Material, state,
                Path.Combine(Path.GetTempPath(), "no-such-plugin-dir"), "Plugin" + id + ".dll", "md5-" + id, "1.0", "9.9");
        }

        [Theory]
        [InlineData(PluginState.Enabled, "a <b> & \"c\"")]
        [InlineData(PluginState.ToBeUninstalled, "")]
        public void PluginInfo_XmlRoundTripKeepsEveryField(PluginState state, string description)
        {
            PluginInfo info = NewInfo("p1", state, description);

            PluginInfo back = PluginInfo.CreateFromXml(info.ConvertToXml());

            Assert.Equal(info, back);
            Assert.Equal("p1", back.Id);
            Assert.Null(back.Icon);
        }

        [Fact]
        public void PluginInfo_FromBrokenXmlIsNull()
        {
            Assert.Null(PluginInfo.CreateFromXml("<Plugin><Id>x</Id>"));
        }

        [Fact]
        public void PluginConfig_SavesEncryptedAndReadsThePluginsBack()
        {
            Directory.CreateDirectory(LocationInstance.PathPlugin);
            PluginConfig config = PluginConfig.Instance;
            string file = Path.Combine(LocationInstance.PathPlugin, PluginConfig.PluginConfigFileName);
            config.PluginInfos.RemoveAll(p => p.Id == "test-plugin");
            config.PluginInfos.Add(NewInfo("test-plugin", PluginState.Disabled, "kept"));
            try
            {
                config.Save();

                Assert.True(File.Exists(file));
                Assert.DoesNotContain("test-plugin", File.ReadAllText(file));
                PluginInfo read = config.PluginInfos.Single(p => p.Id == "test-plugin");
                Assert.Equal(PluginState.Disabled, read.State);
                Assert.Equal("kept", read.Description);
            }
            finally
            {
                config.PluginInfos.RemoveAll(p => p.Id == "test-plugin");
                config.Save();
            }
            Assert.DoesNotContain(config.PluginInfos, p => p.Id == "test-plugin");
        }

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

            PluginResult allowed = loader.CallEditor(new PluginMessage(PluginMessageCode.Request_GetAccountData, null));
            PluginResult refused = loader.CallEditor(new PluginMessage(PluginMessageCode.Request_DeleteCampaign, null));
            PluginResult noPlugin = loader.CallEditor(new PluginMessage(PluginMessageCode.PluginMessageParamMsg,
                new PluginMessageParameter()));
            PluginResult nothing = loader.CallEditor(null);

            Assert.True(allowed.Success);
            Assert.Equal("answer", allowed.Result);
            Assert.False(refused.Success);
            Assert.False(noPlugin.Success);
            Assert.False(nothing.Success);
            Assert.Equal(new List<PluginMessageCode> { PluginMessageCode.Request_GetAccountData }, manager.Received);
        }
    }
}
