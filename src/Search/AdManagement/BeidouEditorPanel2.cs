/*
 * Wires the panel's menu commands to code in two passes over the commandHandlers object. The first
 * pass builds a table that pairs each command ID from SEMObjectDesignUtils with a Begin_ method
 * and an end callback. It covers site, trade, word, image, keyword, interest, campaign and group
 * objects, plus download, upload, progress, search, settings, import, export and tool commands,
 * and hands the whole table over in one call. The second pass builds a table that pairs command
 * IDs with English labels and hands that over too. Both tables are local arrays, so after the call
 * nothing of them remains except what the two Add calls keep.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;

using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using GarveRel.Beidou.Design;
using GarveRel.Beidou;
using GarveRel.OptionConfig;

using GarveRel.AutoUpdate;
using GarveRel.DataAccess;
using EditorControlLib;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects.Design;
using GarveRel.LocationManagement;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 搜索广告编辑面板
    /// </summary>
    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {
        #region 二次发版新增代码
        /// <summary>
        /// Does the whole registration as one step: it takes no input, returns nothing, and its
        /// only effect is the two calls on commandHandlers. Both arrays are rebuilt on every call,
        /// so a second call passes the same IDs to AddHandlers and AddCommandNames again. What
        /// happens to such repeats is decided by those methods, not here.
        /// </summary>
        private void Beidou_InitializeCommandHandler()
        {
            // Each entry holds a command ID, then the handler that starts the work, then the
            // callback for the end step. The inline delegate(MenuCommand command){return true;}
            // ignores its argument and returns true, and it is used wherever a command has no End_
            // method of its own. Delete and revert share one begin method across all object kinds,
            // but their end steps differ. For example, BEIDOU_DELETE_CAMPAIGN_COMMAND pairs
            // Begin_DeleteSEMObject with End_DeleteSEMObject, while BEIDOU_DEL_TRADE_COMMAND pairs
            // the same begin method with the true-returning delegate. A new delete or revert
            // command therefore needs a deliberate choice between the two endings.
            CommandHandlerInfo[] handlers = new CommandHandlerInfo[]{
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND                ,Begin_AdvancedReplaceText,End_AdvancedReplaceText),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND                 ,Begin_AdvancedAppendText ,End_AdvancedAppendText),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND                         ,Begin_AdvancedURL        ,End_AdvancedAppendText),


                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_HELL_SITEADD_COMMAND,Begin_HellSiteAdd,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND,Begin_AddSiteAdd,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND,Begin_DeleteSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND,Begin_RevertSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND,Begin_BatchSiteAdd,delegate(MenuCommand command){return true;}),
				
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND,StopDisplaySite,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND,AddToSelectSite,delegate(MenuCommand command){return true;}),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND,Begin_AddTrade,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND,Begin_DeleteSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND,Begin_RevertSEMObject,delegate(MenuCommand command){return true;}),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND,Begin_AddWordAd,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND,Begin_DeleteSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND,Begin_RevertSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND,Begin_BatchWordAd,delegate(MenuCommand command){return true;}),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND,Begin_AddImgAd,End_AddImgAd),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND,Begin_BatchImgAd,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND,Begin_DeleteSEMObject,delegate(MenuCommand command){return true;}),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND,Begin_AddQTWord,End_AddQTWord),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND,Begin_RevertSEMObject,delegate(MenuCommand command){return true;}),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CTWORD_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),

				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND,Begin_BatchQTWord,delegate(MenuCommand command){return true;}),
				
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND,Begin_AddBeidouCampaign,End_AddBeidouCampaign),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND,Begin_RevertSEMObject,End_RevertSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CTWORD_COMMAND,Begin_RevertSEMObject,End_RevertSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND,Begin_RevertSEMObject,End_RevertSEMObject),
				
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND,Begin_AddBeidouGroup,delegate(MenuCommand command){return true;}),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND,Begin_RevertSEMObject,End_RevertSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_ADGROUP_COMMAND,Begin_BatchAdGroup,delegate(MenuCommand command){return true;}),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND,Begin_AddInterest,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND,Begin_DeleteSEMObject,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND,Begin_RevertSEMObject,delegate(MenuCommand command){return true;}),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND,Begin_DeleteSEMObject,End_DeleteSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT,Begin_DownLoadSEMObject,End_DownLoadSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT,Begin_UpLoadSEMObject,End_UpLoadSEMObject),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_SHOW_PROGRESS_COMMAND,Begin_ShowProgress,End_ShowProgress),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND,Begin_AdvancedSearch,End_AdvancedSearch),
				
                new CommandHandlerInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND,Begin_Setting,delegate(MenuCommand command){return true;}),

				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND,Begin_CopyTool,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND,Begin_Export,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND,Begin_Import,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_IMAGE_COMMAND,Begin_ExportImage,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND,Begin_KeywordTool,delegate(MenuCommand command){return true;}),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND,Begin_GoBeidouAdMaker,delegate(MenuCommand command){return true;}),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND,Begin_DelFromExcludeWord,delegate(MenuCommand command){return true;}),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND,Begin_Export_Performance,delegate(MenuCommand command){return true;}),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND,Begin_Export_AccountInfo,delegate(MenuCommand command){return true;}),
				new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_ADDTRADE_COMMAND,Begin_BatchAddTrade,delegate(MenuCommand command){return true;}),
            };

            // Registers the full handler table in a single call, after every entry above has been
            // built. The array is local and this is the only place handlers are registered in this
            // method, so a new command needs its entry added to the array above to be handled at
            // all.
            commandHandlers.AddHandlers(handlers);

            // Labels keyed by command ID, written as plain English strings, not resource lookups.
            // The order differs from the handler table, and so does the set of IDs.
            // BEIDOU_ADD_CTWORD_COMMAND and BEIDOU_BATCH_CTWORD_COMMAND get labels but have no
            // handler entry above. Meanwhile BEIDOU_HELL_SITEADD_COMMAND, the four ADGROUP
            // commands, and the CTWORD and QTWORD delete and revert commands have handlers but no
            // label here. When adding or renaming a command, check both tables.
            CommandNameInfo[] commandListBeidou = new CommandNameInfo[]{
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND, "Advanced replace text Beidou"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND,"Advanced append text Beidou"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND, "Advanced URL Beidou"),
				
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND, "Adding siteAdd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND, "deling siteAdd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND, "reverting siteAdd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND, "batching siteAdd"),
				
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND,"deling displaySite"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND,"AddToSelect displaySite"),
				
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND,"Adding trade"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND,"deling trade"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND,"reverting trade"),
				
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND,"Adding WORDAd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND,"deling WORDAd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND,"reverting WORDAd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND, "batching wordAd"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND,"Adding imageAd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND,"Deleting imageAd"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND,"batching imageAd"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_CTWORD_COMMAND,"Adding CTWord"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND,"Adding QTWord"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND, "batching qtWord"),
                
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_CTWORD_COMMAND, "batching ctWord"),
               
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND, "revert imageAd"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND,"Adding beidouCampaign"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND,"Deleting beidouCampaign"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND,"revert BeidouCampaign"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND,"Adding BeidouInterest"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND,"Deleting BeidouInterest"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND,"Reverting BeidouInterest"),
				
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT,"Downloading semobject BEIDOU"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT,"Uploading semobject"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_SHOW_PROGRESS_COMMAND,"Showing process"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND,"Deleting semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND,"Advanced search"),

				new CommandNameInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND,"Editor setting"),
				
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND,"BeidouCopyTool"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND,"BeidouExport"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_IMAGE_COMMAND,"BeidouImageExport"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND,"BeidouImport"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND,"BeidouKeywordTool"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND,"Goto BeidouAdMaker"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND,"del from exclude word"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND,"export accountinfo"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND,"export performance"),
				new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_ADDTRADE_COMMAND,"batch add trade"),
            };

            // Registers the label table last, after the handlers. Nothing in this method checks
            // that a labelled ID has a handler, or that a handled ID has a label.
            commandHandlers.AddCommandNames(commandListBeidou);
        }
        #endregion 
    }
}
