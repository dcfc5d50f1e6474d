/*
 * Fills the panel's commandHandlers collection: each command ID is given a begin delegate and an
 * end delegate, and then most of them also get a display name. Many IDs share one pair of
 * delegates. All the delete commands run Begin_DeleteSEMObject and End_DeleteSEMObject, and the
 * revert commands share Begin_RevertSEMObject. Commands without an end step pass a lambda that
 * returns true. The setting commands run Begin_SettingWithType with a SettingDialog.SettingType,
 * and both EDITORSETTIONG_COMMAND and SETTING_COMMON_COMMAND open the Common page. The method
 * belongs to the partial PhoenixEditorPanel class and uses its commandHandlers field.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using System.ComponentModel;

namespace GarveRel.Search.AdManagement {
    /// <summary>
    /// PhoenixEditor工作窗口
    /// </summary>
    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// 初始化事件处理者集合
        /// </summary>
        private void InitializeEventHandler()
        {
            // Each CommandHandlerInfo pairs a command ID with a begin delegate and an end delegate
            // that both return bool. A lambda like x => { ...; return true; } is used where the
            // work is a single call, such as opening a settings page or calling
            // CommandUtils.SetFilterDuplicateKeywords. For TOOL_STRIP_MENU_DOWNLOAD_COMMAND both
            // delegates only return true, so neither one does any work.
            // BATCHESTIMATE_MONITOR_COMMAND reuses Begin_BatchEstimate, so the monitor batch
            // estimate starts the same way as the account one.
            this.commandHandlers.AddHandlers(new CommandHandlerInfo(SEMObjectDesignUtils.ADD_ADGROUP_COMMAND, Begin_AddAdGroup, End_AddAdGroup),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_KEYWORD_COMMAND, Begin_AddKeyword, End_AddKeyword),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_AD_COMMAND, Begin_AddTextAd, End_AddTextAd),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_SUBLINK_AD_COMMAND, Begin_AddSublinkAd, End_AddSublinkAd),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_SEMOBJECT_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_KEYWORD_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_AD_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                 new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_SUBLINK_AD_COMMAND, Begin_DeleteSEMObject, End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_KEYWORD_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_AD_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_SUBLINK_AD_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_SEMOBJECT_COMMAND, Begin_RevertSEMObject, End_RevertSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACTIVE_SEMOBJECT_COMMAND, Begin_ActiveSEMObject, End_ActiveSEMObject),
                new CommandHandlerInfo(StandardCommands.Copy, Begin_Copy, End_Copy),
                new CommandHandlerInfo(StandardCommands.Cut, Begin_Cut, End_Cut),
                new CommandHandlerInfo(StandardCommands.Paste, Begin_PasteSEMObject, End_PasteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT, Begin_DownLoadSEMObject, End_DownLoadSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT_RECENT_CHANGED, Begin_DownLoadSEMObjectRecentChanged, End_DownLoadSEMObjectRecentChanged),
                new CommandHandlerInfo(SEMObjectDesignUtils.UPLOAD_SEMOBJECT, Begin_UpLoadSEMObject, End_UpLoadSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.SHOW_PROGRESS_COMMAND, Begin_ShowProgress, End_ShowProgress),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND, Begin_AddCampaignAdGroup, End_AddCampaignAdGroup),
                new CommandHandlerInfo(SEMObjectDesignUtils.BULK_ADD_ADGROUP_COMMAND, Begin_BulkAddAdGroup, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BULK_ADD_KEYWORD_COMMAND, Begin_BulkAddKeyoword, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BULK_ADD_AD_COMMAND, Begin_BulkAddAd, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BULK_ADD_SUBLINK_AD_COMMAND, Begin_BulkAddsSublinkAd, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BULK_DELETE_KEYWORD_COMMAND, Begin_BulkDeleteKeyoword, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.FIND_DUPLICATE_KEYWORD_COMMAND, Begin_FindDuplicateKeyword, End_FindDuplicateKeyword),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND, Begin_AdvancedReplaceText, End_AdvancedReplaceText),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND, Begin_AdvancedAppendText, End_AdvancedAppendText),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADVANCED_SEARCH_COMMAND, Begin_AdvancedSearch, End_AdvancedSearch),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND, Begin_RevertAccount, End_RevertAccount),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADVANCED_BID_COMMAND, Begin_AdvancedBid, End_AdvancedAppendText),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADVANCED_URL_COMMAND, Begin_AdvancedURL, End_AdvancedAppendText),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTINFORMATION_COMMAND, Begin_AccountExportInformation, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTPERFORMANCE_COMMAND, Begin_AccountExportPerformance, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTSUMMARY_COMMAND, Begin_AccountExportSummary, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTMONITOR_COMMAND, Begin_AccountExportMonitor, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_BACKUP_COMMAND, Begin_AccountBackup, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACCOUNT_IMPORT_COMMAND, Begin_ImportAccountBackup, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BATCH_ESTIMATE_COMMAND, Begin_BatchEstimate, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ESTIMATE_KEYWORDS_COMMAND, Begin_EstimateKeywords, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND,x => { Begin_SettingWithType(SettingDialog.SettingType.Common); return true; }, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.SETTING_COMMON_COMMAND,x => { Begin_SettingWithType(SettingDialog.SettingType.Common); return true; }, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.SETTING_LANGUAGE_COMMAND,x => { Begin_SettingWithType(SettingDialog.SettingType.Language); return true; }, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.SETTING_LOCAL_REPORT_COMMAND,x => { Begin_SettingWithType(SettingDialog.SettingType.LocalReport); return true; }, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.TOOL_STRIP_MENU_DOWNLOAD_COMMAND,a=>true,a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.MONITORFOLDER_COMMAND, Begin_Monitor, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_FOLDER_COMMAND,Begin_AddFolder,End_AddFolder),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_FOLDER_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.DELETE_MONITOR_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADD_MONITOR_COMMAND,Begin_AddMonitor,End_AddMonitor),
                new CommandHandlerInfo(SEMObjectDesignUtils.ACTIVATE_MONITOR_COMMAND,Begin_ActivateMonitor,End_ActivateMonitor),
                new CommandHandlerInfo(SEMObjectDesignUtils.REVERT_MONITOR_COMMAND,Begin_RevertMonitor,End_RevertMonitor),
                new CommandHandlerInfo(SEMObjectDesignUtils.BATCHESTIMATE_MONITOR_COMMAND,Begin_BatchEstimate,a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.UPDATE_KEYWORDADSTATUS_COMMAND,Begin_UpdateKeywordAdStatus,a=>true),
                new CommandHandlerInfo(SEMObjectDesignUtils.KEYWORD_RECOMMEND_COMMAND, Begin_KeywordRecommend, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.BATCH_KR_COMMAND, Begin_BulkKeywordRecommend, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.FC_SEARCHTERMREPORT_MENU, Begin_SearchTermReportMenu, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB, Begin_SearchTermReportTab, a => true), 
                new CommandHandlerInfo(SEMObjectDesignUtils.KEYWORD_OPTIMIZE, Begin_KeywordOptimize, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.CREATIVE_OPTIMIZE, Begin_CreativeOptimize, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.ADGROUP_OPTIMIZE, Begin_AdgroupOptimize, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.CAMPAIGN_OPTIMIZE, Begin_CampaignOptimize, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.QUICK_NEW_PLAN, Begin_QuickNewCampaign, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.FILTER_DUPLICATE_KEYWORD_COMMAND,x => { CommandUtils.SetFilterDuplicateKeywords(); return true; }, a => true),
                new CommandHandlerInfo(SEMObjectDesignUtils.KEYWORDS_ASSEMBLE_COMMAND,Begin_KeywordsAssemble,a => true));

            // Display names are matched to commands by command ID, not by position, so the order
            // of this list does not need to follow the handler list above. The two lists do not
            // cover the same commands. SETTING_COMMON_COMMAND, SETTING_LANGUAGE_COMMAND,
            // SETTING_LOCAL_REPORT_COMMAND, QUICK_NEW_PLAN, FILTER_DUPLICATE_KEYWORD_COMMAND and
            // KEYWORDS_ASSEMBLE_COMMAND have handlers but no name here, so registering a handler
            // never supplies a name by itself. The names are fixed English strings passed as
            // written. Any change in wording shows up directly wherever the command name is
            // displayed, since this call does no lookup or translation. Several commands that
            // share a handler still get their own name, such as the separate delete and revert
            // entries, so the name can tell apart operations that the handler treats alike.
            this.commandHandlers.AddCommandNames(new CommandNameInfo(SEMObjectDesignUtils.ADD_ADGROUP_COMMAND, "Adding advertisement group"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_KEYWORD_COMMAND, "Adding keyword"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_AD_COMMAND, "Adding advertisement"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_SUBLINK_AD_COMMAND, "Adding sublink advertisement"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_SEMOBJECT_COMMAND, "Deleting semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND, "Deleting campaingn"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND, "Deleting advertisement"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_KEYWORD_COMMAND, "Deleting keyword"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_AD_COMMAND, "Deleting advertisement"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_SUBLINK_AD_COMMAND, "Deleting sublink ad"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND, "Reverting acount"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND, "Reverting campaign"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND, "Reverting advertisement group"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_KEYWORD_COMMAND, "Reverting keyword"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_AD_COMMAND, "Reverting advertisement"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_SUBLINK_AD_COMMAND, "Reverting sublink ad"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_SEMOBJECT_COMMAND, "Reverting semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.ACTIVE_SEMOBJECT_COMMAND, "Activing semobject"),
                new CommandNameInfo(StandardCommands.Copy, "Copy"),
                new CommandNameInfo(StandardCommands.Cut, "Cut"),
                new CommandNameInfo(StandardCommands.Paste, "Paste"),
                new CommandNameInfo(SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT, "Downloading semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.DOWNLOAD_SEMOBJECT_RECENT_CHANGED, "Downloading recently changed semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.UPLOAD_SEMOBJECT, "Uploading semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.SHOW_PROGRESS_COMMAND, "Showing process"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND, "Adding campaingn and advertisement group"),
                new CommandNameInfo(SEMObjectDesignUtils.BULK_ADD_ADGROUP_COMMAND, "Adding multiple advertisement groups"),
                new CommandNameInfo(SEMObjectDesignUtils.BULK_ADD_KEYWORD_COMMAND, "Adding multiple keywords"),
                new CommandNameInfo(SEMObjectDesignUtils.BULK_ADD_AD_COMMAND, "Adding multiple advertisements"),
                new CommandNameInfo(SEMObjectDesignUtils.BULK_ADD_SUBLINK_AD_COMMAND, "Adding multiple sublink ad"),
                new CommandNameInfo(SEMObjectDesignUtils.BULK_DELETE_KEYWORD_COMMAND, "Deleting multiple keywords"),
                new CommandNameInfo(SEMObjectDesignUtils.FIND_DUPLICATE_KEYWORD_COMMAND, "Finding duplicate keywords"),
                new CommandNameInfo(SEMObjectDesignUtils.ADVANCED_REPLACE_TEXT_COMMAND, "Advanced replace text"),
                new CommandNameInfo(SEMObjectDesignUtils.ADVANCED_APPEND_TEXT_COMMAND, "Advanced append text"),
                new CommandNameInfo(SEMObjectDesignUtils.ADVANCED_SEARCH_COMMAND, "Advanced search"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_ACCOUNT_COMMAND, "Reverting acount"),
                new CommandNameInfo(SEMObjectDesignUtils.ADVANCED_BID_COMMAND, "Advanced bid"),
                new CommandNameInfo(SEMObjectDesignUtils.ADVANCED_URL_COMMAND, "Advanced URL"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTINFORMATION_COMMAND, "Account export information"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTPERFORMANCE_COMMAND, "Account export performance"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTSUMMARY_COMMAND, "Account export summary"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_EXPORTMONITOR_COMMAND, "Account export monitor"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_BACKUP_COMMAND, "Account backup"),
                new CommandNameInfo(SEMObjectDesignUtils.ACCOUNT_IMPORT_COMMAND, "Account Import"),
                new CommandNameInfo(SEMObjectDesignUtils.BATCH_ESTIMATE_COMMAND, "Batch estimate"),
                new CommandNameInfo(SEMObjectDesignUtils.ESTIMATE_KEYWORDS_COMMAND, "Estimating keyword"),
                new CommandNameInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND, "Editor setting"),
                new CommandNameInfo(SEMObjectDesignUtils.TOOL_STRIP_MENU_DOWNLOAD_COMMAND, "Editor Download"),
                new CommandNameInfo(SEMObjectDesignUtils.MONITORFOLDER_COMMAND, "Monitor Folder"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_FOLDER_COMMAND, "Add Folder"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_FOLDER_COMMAND, "Delete Folder"),
                new CommandNameInfo(SEMObjectDesignUtils.DELETE_MONITOR_COMMAND, "Delete Monitor Word"),
                new CommandNameInfo(SEMObjectDesignUtils.ADD_MONITOR_COMMAND, "Add Monitor Word"),
                new CommandNameInfo(SEMObjectDesignUtils.REVERT_MONITOR_COMMAND, "Revert Monitor Word"),
                new CommandNameInfo(SEMObjectDesignUtils.ACTIVATE_MONITOR_COMMAND, "Activate Monitor Word"),
                new CommandNameInfo(SEMObjectDesignUtils.BATCHESTIMATE_MONITOR_COMMAND, "Batch Estimate Monitor Word"),
                new CommandNameInfo(SEMObjectDesignUtils.UPDATE_KEYWORDADSTATUS_COMMAND, "Update Keyword/Creative Status"),
                new CommandNameInfo(SEMObjectDesignUtils.KEYWORD_RECOMMEND_COMMAND, "KR"),
                new CommandNameInfo(SEMObjectDesignUtils.BATCH_KR_COMMAND, "BulkKR"),
                new CommandNameInfo(SEMObjectDesignUtils.FC_SEARCHTERMREPORT_MENU, "Search Term Report Menu"),
                new CommandNameInfo(SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB, "Search Term Report tab"),
                new CommandNameInfo(SEMObjectDesignUtils.KEYWORD_OPTIMIZE, "Keyword Optimize"),
                new CommandNameInfo(SEMObjectDesignUtils.CREATIVE_OPTIMIZE, "Creative Optimize"),
                new CommandNameInfo(SEMObjectDesignUtils.ADGROUP_OPTIMIZE, "Adgroup Optimize"),
                new CommandNameInfo(SEMObjectDesignUtils.CAMPAIGN_OPTIMIZE, "Campaign Optimize")
            );
        }
    }
}
