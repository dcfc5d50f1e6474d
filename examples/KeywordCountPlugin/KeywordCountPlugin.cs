using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.PluginInterface;

namespace KeywordCountPlugin
{
    /// <summary>
    /// An example plug-in (on PluginBase), installed from its folder with config.xml. Its one
    /// operation in the plug-in menu asks the editor, through the loader, for the open account's campaigns,
    /// their ad groups and their keywords, and shows how many there are.
    /// </summary>
    public class KeywordCountPlugin : PluginBase
    {
        private PluginLoaderBase loader;

        public override void Initialize(PluginLoaderBase loader)
        {
            this.loader = loader;
        }

        public override List<Operation> GetOperations()
        {
            return new List<Operation> { new Operation("Count keywords", () => MessageBox.Show(CountKeywords(), "Keyword count")) };
        }

        public string CountKeywords()
        {
            int adGroups = 0, keywords = 0;
            PluginResult campaigns = Get(PluginMessageCode.Request_GetCampaignData, null);
            if (!campaigns.Success)
            {
                return "No count: " + (campaigns.Errors != null ? campaigns.Errors[0].ErrorType.ToString() : campaigns.Exception.Message);
            }
            foreach (PluginMaterialBase campaign in (List<PluginMaterialBase>)campaigns.Result)
            {
                foreach (PluginMaterialBase adGroup in (List<PluginMaterialBase>)Get(PluginMessageCode.Request_GetAdgroupData, campaign.ID).Result)
                {
                    adGroups++;
                    keywords += ((List<PluginMaterialBase>)Get(PluginMessageCode.Request_GetKeywordData, adGroup.ID).Result).Count;
                }
            }
            return string.Format("{0} keywords in {1} ad groups of {2} campaigns.", keywords, adGroups, ((List<PluginMaterialBase>)campaigns.Result).Count);
        }

        private PluginResult Get(PluginMessageCode code, object parentId)
        {
            return loader.CallEditor(new PluginMessage(code, new PluginGetParameter { Objects = parentId }));
        }

        public override PluginResult MessageProc(PluginMessage message)
        {
            return new PluginResult(null, false);
        }

        public override void NotificationProc(PluginNotification notification)
        {
        }
    }
}
