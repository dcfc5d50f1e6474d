/*
 * Wires the panel's Beidou editing commands to handler delegates and display names, as one part of
 * the partial BeidouEditorPanel class. A single method builds two arrays keyed by command IDs from
 * SEMObjectDesignUtils, plus the standard Copy and Paste commands, and hands each to the inherited
 * commandHandlers object. The first array pairs each command with a begin delegate and an end
 * delegate. The second pairs commands with readable names. The two arrays are kept separately, so
 * the set of IDs in one does not match the set in the other.
 */
using GarveRel.Shared.MenuManage;
using System.ComponentModel.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Beidou;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Design;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Registers the handlers and then the names, each as one batch call on commandHandlers.
        /// Each CommandHandlerInfo takes a command ID, a begin delegate and an end delegate. Many
        /// object kinds share the same handler methods: Begin_DeleteSEMObject serves every delete
        /// command, and Begin_RevertSEMObject serves every revert command. Both entries of a pair
        /// must fit the CommandHandler delegate type. Where no end step is needed, the lambda cmd
        /// =&gt; true is used, which ignores the command and returns true. Calling this method
        /// twice would pass the same IDs to AddHandlers and AddCommandNames again.
        /// </summary>
        private void Beidou_InitializeCommandHandler()
        {
            //Beidou
            CommandHandlerInfo[] cmdInfos = new CommandHandlerInfo[]
            { 
                #region "Beidou"
               
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND, 
                    new CommandHandler(this.Begin_AdvancedReplaceText), new CommandHandler(this.End_AdvancedReplaceText)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND, 
                    new CommandHandler(this.Begin_AdvancedAppendText), new CommandHandler(this.End_AdvancedAppendText)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND, 
                    new CommandHandler(this.Begin_AdvancedURL), new CommandHandler(this.End_AdvancedAppendText)),
                
                //Sitead
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_HELL_SITEADD_COMMAND, new CommandHandler(Begin_HellSiteAdd),
                new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND, new CommandHandler(this.Begin_AddSiteAdd), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND, new CommandHandler(this.Begin_BatchSiteAdd), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND, new CommandHandler(this.StopDisplaySite), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND, new CommandHandler(this.AddToSelectSite), 
                    new CommandHandler(cmd => true)),

                //SiteDel
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND, new CommandHandler(this.Begin_AddSiteDel), 
                   new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND, new CommandHandler(this.Begin_BatchSiteDel), 
                    new CommandHandler(cmd => true)),
                
                    
                 //Trade
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND, new CommandHandler(this.Begin_AddTrade), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),
 
                
                //WordAd
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND, new CommandHandler(this.Begin_AddWordAd), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND, new CommandHandler(this.Begin_BatchWordAd), 
                    new CommandHandler(cmd => true)),


                //ImageAd
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND, new CommandHandler(this.Begin_AddImgAd), new CommandHandler(this.End_AddImgAd)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND, new CommandHandler(this.Begin_BatchImgAd), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                
                 //CTWord
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND, new CommandHandler(this.Begin_AddQTWord), 
                    new CommandHandler(this.End_AddQTWord)),
              
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),

                //Campaign
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND, 
                    new CommandHandler(this.Begin_DeleteSEMObject), new CommandHandler(this.End_DeleteSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CTWORD_COMMAND, 
                    new CommandHandler(this.Begin_DeleteSEMObject), new CommandHandler(this.End_DeleteSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND, 
                    new CommandHandler(this.Begin_DeleteSEMObject), new CommandHandler(this.End_DeleteSEMObject)),
                
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND, new CommandHandler(this.Begin_BatchQTWord), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND, 
                    new CommandHandler(this.Begin_AddBeidouCampaign), new CommandHandler(this.End_AddBeidouCampaign)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND, 
                    new CommandHandler(this.Begin_RevertSEMObject), new CommandHandler(this.End_RevertSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CTWORD_COMMAND, 
                    new CommandHandler(this.Begin_RevertSEMObject), new CommandHandler(this.End_RevertSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND, 
                    new CommandHandler(this.Begin_RevertSEMObject), new CommandHandler(this.End_RevertSEMObject)),

                //AdGroup
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND, new CommandHandler(this.Begin_AddBeidouGroup), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND, 
                    new CommandHandler(this.Begin_DeleteSEMObject), new CommandHandler(this.End_DeleteSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND, 
                    new CommandHandler(this.Begin_RevertSEMObject), new CommandHandler(this.End_RevertSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_BATCH_ADGROUP_COMMAND, new CommandHandler(this.Begin_BatchAdGroup), 
                    new CommandHandler(cmd => true)),

                //Interest
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND, new CommandHandler(this.Begin_AddInterest), 
                    new CommandHandler(cmd => true)),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),

                //InterestDel
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_AddInterestDel), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                    new CommandHandler(cmd => true)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                    new CommandHandler(cmd => true)),

                new CommandHandlerInfo(StandardCommands.Copy, new CommandHandler(this.Begin_Copy), new CommandHandler(this.End_Copy)),
                new CommandHandlerInfo(StandardCommands.Paste, new CommandHandler(this.Begin_PasteSEMObject), new CommandHandler(this.End_PasteSEMObject)),

                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND, 
                    new CommandHandler(this.Begin_DeleteSEMObject), new CommandHandler(this.End_DeleteSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT,
                    new CommandHandler(this.Begin_DownLoadSEMObject), new CommandHandler(this.End_DownLoadSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT,
                    new CommandHandler(this.Begin_UpLoadSEMObject), new CommandHandler(this.End_UpLoadSEMObject)),
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_SHOW_PROGRESS_COMMAND, 
                    new CommandHandler(this.Begin_ShowProgress), new CommandHandler(this.End_ShowProgress)),
                
                new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND, 
                    new CommandHandler(this.Begin_AdvancedSearch), new CommandHandler(this.End_AdvancedSearch)),
                new CommandHandlerInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND, new CommandHandler(this.Begin_Setting), new CommandHandler(cmd => true)),
                
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND, new CommandHandler(this.Begin_CopyTool), new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND, new CommandHandler(this.Begin_Export), new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND, new CommandHandler(this.Begin_Import), new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND, new CommandHandler(this.Begin_KeywordTool), new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND, new CommandHandler(this.Begin_GoBeidouAdMaker), 
                     new CommandHandler(cmd => true)),

                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_AddExword), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_DeleteSEMObject), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_AddChooseFromExword), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND, new CommandHandler(this.Begin_RevertSEMObject), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND, new CommandHandler(this.Begin_DelFromExcludeWord), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND, new CommandHandler(this.Begin_Export_Performance), 
                     new CommandHandler(cmd => true)),
                 new CommandHandlerInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND, new CommandHandler(this.Begin_Export_AccountInfo), 
                     new CommandHandler(cmd => true)),

                #endregion
            };

            // Registers every begin/end pair built above with the inherited commandHandlers
            // object. An entry only takes effect if it is in cmdInfos at this point, so a new
            // command needs an entry in the array above. Entries such as
            // BEIDOU_HELL_SITEADD_COMMAND and the AdGroup commands get handlers here but have no
            // entry in the name list below.
            commandHandlers.AddHandlers(cmdInfos);

            //Beidou
            CommandNameInfo[] cmds = new CommandNameInfo[] { 
                #region "Beidou"

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND, "Advanced replace text Beidou"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND, "Advanced append text Beidou"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND, "Advanced URL Beidou"),
                
                //Sitead
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND, "Adding siteAdd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND, "deling siteAdd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND, "reverting siteAdd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND, "batching siteAdd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND, "deling displaySite"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND, "AddToSelect displaySite"),

                //SiteDel
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND, "Adding sitedel"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND, "Deling sitedel"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND, "reverting sitedel"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND, "batching SiteDel"),

                    
                 //Trade
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND, "Adding trade"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND, "deling trade"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND, "reverting trade"),
                
                //WordAd
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND, "Adding WORDAd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND, "deling WORDAd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND, "reverting WORDAd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND, "batching wordAd"),


                //ImageAd
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND, "Adding imageAd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND, "Deleting imageAd"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND, "batching imageAd"),
                
                 //CTWord
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_CTWORD_COMMAND, "Adding CTWord"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND, "Adding QTWord"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND, "batching qtWord"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_BATCH_CTWORD_COMMAND, "batching ctWord"),
                
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND, "revert imageAd"),

                //Campaign
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND, "Adding beidouCampaign"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND, "Deleting beidouCampaign"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND, "revert BeidouCampaign"),

                //Interest
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTEREST_COMMAND, "Adding BeidouInterest"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND, "Deleting BeidouInterest"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND, "Reverting BeidouInterest"),

                //InterestDel
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_INTERESTDEL_COMMAND, "Adding BeidouExcludeInterest"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND, "Deleting BeidouExcludeInterest"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND, "Reverting BeidouExcludeInterest"),
          

                new CommandNameInfo(StandardCommands.Copy, "Copy"),
                new CommandNameInfo(StandardCommands.Paste, "Paste"),
 
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT, "Downloading semobject BEIDOU"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT, "Uploading semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_SHOW_PROGRESS_COMMAND, "Showing process"),

                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND, "Deleting semobject"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND, "Advanced search"),

                new CommandNameInfo(SEMObjectDesignUtils.EDITORSETTIONG_COMMAND, "Editor setting"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND, "BeidouCopyTool"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND, "BeidouExport"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND, "BeidouImport"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND, "BeidouKeywordTool"),
                new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND, "Goto BeidouAdMaker"),
                
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND, "add exclude word"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND, "del exclude word"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND, "add choose from exclude word"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND, "revert exclude word"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND, "del from exclude word"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND, "export accountinfo"),
                 new CommandNameInfo(SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND, "export performance"),
                #endregion

            };

            // Registers the readable names, which are given per command ID apart from the
            // handlers. Some IDs named here have no entry in cmdInfos: BEIDOU_ADD_CTWORD_COMMAND
            // and BEIDOU_BATCH_CTWORD_COMMAND are examples. Adding, renaming or removing a command
            // therefore means checking both arrays in this method.
            commandHandlers.AddCommandNames(cmds);

        }

        
    }
}
