namespace GarveRel.PluginInterface
{
    /// <summary>
    /// What a plugin asks the editor for (Request_*), what it hands back to be stored
    /// (Response_Set*), and the messages that one plugin addresses to another through the loader.
    /// </summary>
    public enum PluginMessageCode
    {
        Request_GetMaterialSelected,
        Request_GetPhoenixUser,
        Request_GetAccountData,
        Request_GetCampaignData,
        Request_GetAdgroupData,
        Request_GetKeywordData,
        Request_GetAdData,
        Response_SetCampaignData,
        Response_SetAdgroupData,
        Response_SetKeywordData,
        Response_SetAddata,
        Request_CreateCampaign,
        Request_CreateAdgroup,
        Request_CreateAd,
        Request_CreateKeyword,
        Request_DeleteCampaign,
        Request_DeleteAdgroup,
        Request_DeleteAd,
        Request_DeleteKeyword,
        /// <summary>
        /// Runs an operation of another plugin; the parameter is a PluginOperationParameter.
        /// </summary>
        PluginOperationParamMsg,
        /// <summary>
        /// Passes a message to another plugin; the parameter is a PluginMessageParameter.
        /// </summary>
        PluginMessageParamMsg,
    }
}
