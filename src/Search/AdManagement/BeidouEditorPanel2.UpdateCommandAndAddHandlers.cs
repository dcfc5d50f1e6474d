/*
 * Decides which Beidou editor menu commands are enabled, and handles the commands they trigger.
 * UpdateCommand reads shared state to set each command's Enabled flag and then calls
 * CheckRibbonMenuEnabled. That state is the current user and account from
 * SEMObjectManagementManager, the sync state from ServerSycnUtils, the open page of editorPane
 * with its grid, editor and page type, and the view mode from QuickEditorSourceObject. The Begin_
 * handlers act on the same page. Add and bulk-add handlers pass an object type to
 * Beidou_AddSEMObject or Beidou_BulkAddSEMObject, and advanced edit handlers open a dialog on the
 * page editor chosen by view mode. Export and import handlers show modal dialogs or run the backup
 * import, and their return value does not reflect what the user chose.
 */
namespace GarveRel.Search.AdManagement {
    using System.ComponentModel.Design;
    using System.Linq;
    using System.Windows.Forms;

    using GarveRel.Search.AdManagement.Beidou;
    using GarveRel.Search.AdManagement.Export;
    using GarveRel.Search.AdManagement.Filter;
    using GarveRel.Beidou.Design;
    using GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage;
    using GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage;
    using GarveRel.Beidou.Design.TabPages.QTWordTabPage;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;

    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {
        /// <summary>
        /// Decides Enabled for each menu command from the open page, its grid and editor, the view
        /// mode and the account state. Command IDs matched by no branch keep whatever state the
        /// outer branch sets.
        /// </summary>
        public override bool UpdateCommand(MenuCommand command)
        {

            // This is checked before any user or account test, so platform switching stays
            // available without a logged-in account. It is only blocked while a server sync is
            // running. The early return skips CheckRibbonMenuEnabled.
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {
                // IsSyncing is read again on each update, so the command becomes enabled once the
                // sync has finished and the next update runs.
                command.Enabled = !ServerSycnUtils.IsSyncing();
                return true;
            }
            else if ((SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null) && editorPane.CurrentPage != null && !ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount))
            {
                // Enabled starts true, so a command with no branch below stays enabled whenever a
                // generic grid is present.
                command.Enabled = true;
                // Every branch below depends on the grid, so a page whose grid is not a
                // SEMObjectGenericGridViewBase disables every command.
                SEMObjectGenericGridViewBase dataGrid = editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
                // The as cast gives null both when the page has no grid and when its grid is of
                // another type, and both cases end here. This test comes before every command ID
                // test, so even the export commands, which never use the grid, are disabled on a
                // page without a generic grid.
                if (dataGrid == null)
                {
                    command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND)
                {
                    // The generic delete command has no page type test, unlike the typed delete
                    // commands below, so the grid's CanDelete alone decides it on every page.
                    command.Enabled = dataGrid.CanDelete();
                }

                else if (command.CommandID == SEMObjectDesignUtils.REVERT_SEMOBJECT_COMMAND)
                {
                    // Generic revert likewise depends on the grid alone, with no page type
                    // restriction.
                    command.Enabled = dataGrid.CanRevert();
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND) {
                    // In HTML mode the page editor is expected to be a no-control editor, and text
                    // replace is limited to image ad, word ad and QT word pages.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
                    {
                        // The as cast yields null when the page editor is not a
                        // SEMObjectGenericNoControlEditorBase, and the else branch then disables
                        // the command.
                        SEMObjectGenericNoControlEditorBase noControlEditor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (noControlEditor != null)
                        {
                            // For example, on a WordAd page whose editor returns true from
                            // CanAdvancedEditor the command is enabled. On a BeidouKeyword page
                            // with the same editor it is disabled, because none of the three page
                            // types match.
                            command.Enabled = noControlEditor.CanAdvancedEditor() && (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd || editorPane.CurrentPage.PageType == SEMObjectType.WordAd || editorPane.CurrentPage.PageType == SEMObjectType.QTWord);
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        // Outside HTML mode there is no page type list. Any page whose editor is a
                        // SEMObjectGenericEditorBase qualifies, provided the view mode test below
                        // passes.
                        SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (editor != null)
                        {
                            // This branch is reached only outside HTML mode, and it still requires
                            // NormalMode, so any other view mode disables the command.
                            command.Enabled = editor.CanAdvancedEditor()  && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.NormalMode;
                        }
                        else
                        {
                            // A missing editor of the expected type disables text replace in both
                            // view modes.
                            command.Enabled = false;
                        }
                    }
                }
                else if(command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND)
                {
                    // Same rules as advanced text replace: three page types in HTML mode,
                    // NormalMode otherwise.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
                    {
                        // This HTML mode test matches the replace-text one, so replace and append
                        // are enabled together on any given page in HTML mode.
                        SEMObjectGenericNoControlEditorBase noControlEditor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (noControlEditor != null)
                        {
                            command.Enabled = noControlEditor.CanAdvancedEditor() && (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd || editorPane.CurrentPage.PageType == SEMObjectType.WordAd || editorPane.CurrentPage.PageType == SEMObjectType.QTWord);
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        // Outside HTML mode append also matches replace: a generic editor,
                        // CanAdvancedEditor and NormalMode, with no page type test.
                        SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (editor != null)
                        {
                            command.Enabled = editor.CanAdvancedEditor() &&  QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.NormalMode;
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.ADVANCED_BID_COMMAND)
                {


                    // Advanced bid is offered only on keyword and mobile keyword pages, and never
                    // through a no-control editor.
                    if (editorPane.CurrentPage.PageEditor is SEMObjectGenericEditorBase)
                    {
                        // The page type test is evaluated first, and && stops there when it fails,
                        // so CanAdvancedEditor is asked only on keyword pages. For example, a
                        // MOBILE_KEYWORD page with a capable editor enables the command, while an
                        // Ad page with the same editor leaves it disabled.
                        command.Enabled = ((editorPane.CurrentPage.PageType == SEMObjectType.BeidouKeyword || editorPane.CurrentPage.PageType == SEMObjectType.MOBILE_KEYWORD)) &&
                            ((editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase).CanAdvancedEditor());
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND)
                {
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
                    {
                        // URL editing in HTML mode needs a no-control editor, as the text commands
                        // do, but its page type list differs.
                        SEMObjectGenericNoControlEditorBase noControlEditor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (noControlEditor != null)
                        {
                            // In HTML mode URL editing leaves out QT word pages, unlike the text
                            // commands.
                            command.Enabled = (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd || editorPane.CurrentPage.PageType == SEMObjectType.WordAd) && noControlEditor.CanAdvancedEditor();
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        // Outside HTML mode the page type list is the one below, and QT word pages
                        // are left out in this mode too.
                        SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (editor != null)
                        {
                            // Outside HTML mode URL editing applies to keyword, creative and
                            // mobile keyword pages.
                            command.Enabled = (editorPane.CurrentPage.PageType == SEMObjectType.BeidouKeyword || editorPane.CurrentPage.PageType == SEMObjectType.Ad || editorPane.CurrentPage.PageType == SEMObjectType.MOBILE_KEYWORD)
                                && editor.CanAdvancedEditor();
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND)
                {
                    // The typed delete and revert commands from here on share one pattern. The
                    // page type must equal the command's object type, and only then does the
                    // grid's CanDelete or CanRevert decide. Any other page type disables the
                    // command without asking the grid.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND)
                {
                    // This is the same pattern for ad groups: the grid is consulted only on an
                    // AdGroup page.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND)
                {
                    // Interest delete follows the same page type gate.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Interest)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND)
                {
                    // Campaign revert is reachable through this ID and through
                    // BEIDOU_REVERT_CAMPAIGN_COMMAND further down. Both make the same page type
                    // and CanRevert test, so they are enabled together.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_INTEREST_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Interest)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND)
                {
                    // DELETE_CAMPAIGN_COMMAND above makes the same page type and CanDelete test.
                    // This ID differs from it only by also refreshing the tab status.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {

                        command.Enabled = dataGrid.CanDelete();
                        // This query also refreshes tab page status, so each state update for this
                        // command has that side effect.
                        editorPane.UpdateTabPageStatus();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {

                        command.Enabled = dataGrid.CanDelete();
                        // Same tab status refresh as the campaign delete command.
                        editorPane.UpdateTabPageStatus();

                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND)
                {
                    // QT word delete uses the generic CanDelete. Removal from the exclude word
                    // list further down instead asks the QT word grid itself.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QTWord)
                    {

                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND)
                {
                    // This repeats the REVERT_ADGROUP_COMMAND test, so both ad group revert
                    // commands are enabled together on an AdGroup page.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }


                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND)
                {
                    // QT word revert is gated by page type only and uses the generic grid's
                    // CanRevert.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QTWord)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND)
                {
                    // Image ad revert follows the same page type pattern.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.WordAd)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND)
                {
                    // Trade pages get revert here and delete further down, each gated by the Trade
                    // page type.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Trade)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND)
                {
                    // Site add revert checks only the page type and leaves the rest to the generic
                    // grid.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd)
                    {
                        command.Enabled = dataGrid.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_HELL_SITEADD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd||dataGrid is SiteGridView)
                    {
                        command.Enabled = (dataGrid as SiteGridView).CanDelFromExclude();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
               
            
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND)
                {
                    // Site add delete uses the generic CanDelete. The removal from the exclude
                    // list above asks the site grid instead.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Trade)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.WordAd)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND)
                {
                    // Image ad delete follows the same page type gate as the other typed deletes.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd)
                    {
                        command.Enabled = dataGrid.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND)
                {
                    // Export needs at least one account child whose local status is not Error.
                    if (SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(j => j.LocalStatus != SEMObjectStatus.Error).ToList().Count > 0)
                    {
                        command.Enabled = true;
                    }
                    else
                    {
                        // This is reached when the account has no children, or all of them are in
                        // Error status. For example, two children both in Error give a count of 0.
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_IMAGE_COMMAND)
                {

                    // Image export availability is left entirely to BeidouObjectUtils, with no
                    // page, grid or account child test here.
                    command.Enabled = BeidouObjectUtils.IsExportImageEnable();
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND)
                {
                    // Account info export needs only a current account. It has no page type test,
                    // so on any page with a generic grid it follows this check.
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                    {
                        command.Enabled = true;
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND)
                {
                    // Performance export needs at least one account child whose status is not
                    // Unknown, which is a different test from plain export.
                    if (SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(j => j.LocalStatus != SEMObjectStatus.Unknown).ToList().Count > 0)
                    {
                        command.Enabled = true;
                    }
                    else
                    {
                        // Children that are all Unknown leave the list empty and disable this
                        // command. For example, three Unknown children give a count of 0 here,
                        // while plain export above counts all three, because none is in Error.
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND)
                {
                    // The display site commands apply only to BEIDOU_LOCEXD pages. Within them the
                    // display site grid's own CanAddToSelect or CanStop decides.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.BEIDOU_LOCEXD)
                    {
                        command.Enabled = (dataGrid as DisplaySiteGridView).CanAddToSelect();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND)
                {
                    // Adding to the exclude list is decided by the grid's CanStop on the same page
                    // type.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.BEIDOU_LOCEXD)
                    {
                        command.Enabled = (dataGrid as DisplaySiteGridView).CanStop();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND)
                {
                    QTWordGridViewControl qtWordGridViewControl = dataGrid as QTWordGridViewControl;
                    // Both the grid type and the page type must match. If the grid is not a QT
                    // word grid, the command is disabled.
                    if (qtWordGridViewControl != null && editorPane.CurrentPage.PageType == SEMObjectType.QTWord)
                    {
                        command.Enabled = qtWordGridViewControl.CanDeleteFromExcludeWord();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }


            }

            else
            {
                // For a synced account the method returns without touching Enabled, so the command
                // keeps its previous state and the ribbon check below is skipped.
                if (SEMObjectManagementManager.Manager.CurrentAccount != null && ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount))
                {
                    return true;
                }
                // With no user, account or open page, every command other than platform switching
                // is disabled.
                command.Enabled = false;
            }

            // This runs after every non-synced path, so the ribbon state follows the command just
            // updated.
            CheckRibbonMenuEnabled();
            // Every path in this method returns true, so callers always see the command as
            // processed, and only Enabled carries the decision.
            return true;
        }
        #region 批量添加网人
        /// <summary>
        /// Each bulk handler pairs an object type with its matching bulk detail type. The two must
        /// stay in step.
        /// </summary>
        bool Begin_BatchImgAd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.ImageAd, SEMObjectDetailType.BeidouImageAd);
        }

        bool Begin_BatchWordAd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.WordAd, SEMObjectDetailType.BeidouWordAd);
        }
        /// <summary>
        /// Site add uses the same bulk path, paired with its own bulk detail type.
        /// </summary>
        bool Begin_BatchSiteAdd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.SiteAdd, SEMObjectDetailType.BeidouSiteAdd);
        }

        bool Begin_BatchAdGroup(MenuCommand command)
        {
            // Ad groups can be bulk added here without the parent prompt that the single add in
            // Begin_AddBeidouGroup shows.
            return Beidou_BulkAddSEMObject(SEMObjectType.AdGroup, SEMObjectDetailType.BeidouAdGroup);
        }
        bool Begin_BatchQTWord(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.QTWord, SEMObjectDetailType.BeidouQTWord);
        }

        #endregion
        #region 添加网人
        bool Begin_AddImgAd(MenuCommand command)
        {
            // Single add handlers pass only the object type, and the result of Beidou_AddSEMObject
            // is returned as the command result.
            return Beidou_AddSEMObject(SEMObjectType.ImageAd);
        }
        bool Begin_AddWordAd(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.WordAd);
        }

        bool Begin_AddTrade(MenuCommand command)
        {
            // Trade is added through the generic handler, with no parent check here.
            return Beidou_AddSEMObject(SEMObjectType.Trade);
        }

        bool Begin_AddSiteAdd(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.SiteAdd);
        }
        bool Begin_HellSiteAdd(MenuCommand command)
        {
            // Unlike the other add handlers, this one calls Beidou_hell rather than the generic
            // add.
            return Beidou_hell();
        }
        bool Begin_AddQTWord(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.QTWord);
        }


        bool Begin_AddBeidouCampaign(MenuCommand command)
        {
            // The add result is kept in a local so it can still be returned after the tree change
            // below.
            bool result = Beidou_AddSEMObject(SEMObjectType.Campaign);
            // The tree selection is cleared after the add, whatever its result.
            beidouTreePanel.AdObjTree.SetSelectedTreeNodeNull();
            return result;
        }

        bool Begin_AddBeidouGroup(MenuCommand command)
        {
            // bResult starts true, so when no parent is needed the method falls straight through
            // to the group add. The prompt appears only when the least created type is not Account
            // and is ordered below AdGroup in the enum. Any other value skips it.
            bool bResult = true;
            // This must run before LeastCreateSEMObjectType is read below, or the parent check
            // sees a stale type.
            sourceObject.UpdateLeastParentType();
            //处理父级,如果有父级则不用处理，如果没有需要添加父级
            if (sourceObject.LeastCreateSEMObjectType != SEMObjectType.Account && sourceObject.LeastCreateSEMObjectType < SEMObjectType.AdGroup)
            {
                //添加父级
                if (DialogResult.OK == SageMessageBox.Show("目标内没有所需要的推广计划，需要添加一个新的推广计划吗?", SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    // Choosing OK keeps bResult true, which is the value it started with.
                    bResult = true;
                    // The parent is added first. Its result is ignored, so the group add still
                    // runs after the user confirms.
                    Beidou_AddSEMObject(sourceObject.LeastCreateSEMObjectType);
                }
                else
                {
                    bResult = false;
                }
            }

            // Cancelling the parent prompt aborts the group add and reports false.
            if (!bResult)
            {
                // On this path no object is added at all, neither the parent nor the group.
                return false;
            }
            //添加操作
            return Beidou_AddSEMObject(SEMObjectType.AdGroup);
        }

        /// <summary>
        /// Interest objects are added directly, without the parent check that ad groups get.
        /// </summary>
        bool Begin_AddInterest(MenuCommand command)
        {
            //添加操作
            return Beidou_AddSEMObject(SEMObjectType.Interest);
        }


        #endregion

        #region 高级编辑

        bool Begin_AdvancedReplaceText(MenuCommand command)
        {
            // The editor type is picked by view mode, using the same test as UpdateCommand. The
            // cast is relied on only because the command is enabled just when it matches.
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
            {
                SEMObjectGenericNoControlEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                editor.ShowAdvancedReplaceText();
            }
            else
            {
                SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                editor.ShowAdvancedReplaceText();
            }

            // The return value is true whatever the user does in the dialog.
            return true;
        }

        /// <summary>
        /// End handlers do no work. They only report that the command completed.
        /// </summary>
        bool End_AdvancedReplaceText(MenuCommand command)
        {
            return true;
        }

        bool Begin_AdvancedAppendText(MenuCommand command)
        {
            // Editor choice follows the same view mode rule as text replace.
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
            {
                SEMObjectGenericNoControlEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                // Append text opens on the no-control editor in HTML mode, which UpdateCommand
                // enables only for ImageAd, WordAd and QTWord pages.
                editor.ShowAdvancedAppendText();
            }
            else
            {
                SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                // Outside HTML mode the generic editor is used, and UpdateCommand has already
                // required NormalMode for it.
                editor.ShowAdvancedAppendText();
            }

            return true;
        }

        bool End_AdvancedAppendText(MenuCommand command)
        {
            return true;
        }

        bool Begin_AdvancedBid(MenuCommand command)
        {
            // No view mode test here, because UpdateCommand enables advanced bid only for a
            // generic editor.
            SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
            editor.ShowAdvancedBid();
            return true;
        }

        bool Begin_AdvancedURL(MenuCommand command)
        {
            // Editor choice follows the same view mode rule as the other advanced commands.
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.HTMLMode)
            {
                // In HTML mode the URL dialog opens on the no-control editor, which UpdateCommand
                // enables only for ImageAd and WordAd pages.
                SEMObjectGenericNoControlEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                editor.ShowAdvancedUrl();
            }
            else
            {
                SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                // Outside HTML mode the URL dialog opens on the generic editor, enabled for
                // keyword, creative and mobile keyword pages.
                editor.ShowAdvancedUrl();
            }
            return true;
        }
        #endregion

        bool Begin_AdvancedSearch(MenuCommand command)
        {
            // This reuses the filter panel's own button, so the search runs through that button's
            // click handler.
            this.navigateSearchFilterPanel.AdvancedSearchButton.PerformClick();

            // The search outcome is not inspected. The handler returns true once the click has
            // been raised.
            return true;
        }

        bool End_AdvancedSearch(MenuCommand command)
        {
            return true;
        }

        bool End_AddImgAd(MenuCommand command)
        {
            return true;
        }

        bool End_AddBeidouCampaign(MenuCommand command)
        {
            return true;
        }

        bool End_AddCTWord(MenuCommand command)
        {
            return true;
        }

        bool End_AddQTWord(MenuCommand command)
        {
            return true;
        }

        bool Begin_SwitchPlatform(MenuCommand command)
        {
            // With no handler attached, the switch is reported as not handled.
            if (SwitchPlatform != null)
            {
                // The attached handler's own result is passed back, so a handler that returns
                // false reports the switch as not done.
                return SwitchPlatform(command);
            }

            return false;
        }

        /// <summary>
        /// Each export handler creates a new dialog instance on every invocation, so instance state
        /// does not carry over from one run to the next.
        /// </summary>
        bool Begin_Export(MenuCommand command)
        {
            // The dialog is modal. The using block disposes it once it closes.
            using (BeidouAccountBackupDialog dialog = new BeidouAccountBackupDialog())
            {
                // The DialogResult is discarded, so both OK and Cancel lead to a true return.
                dialog.ShowDialog();
            }
            return true;
        }

        bool Begin_ExportImage(MenuCommand command)
        {
            // Image export follows the same modal create, show and dispose pattern as the account
            // backup.
            using (BeidouImageExportForm exportImageForm = new BeidouImageExportForm())
            {
                exportImageForm.ShowDialog();
            }
            return true;
        }

        bool Begin_Export_AccountInfo(MenuCommand command)
        {
            // Account information export uses the same modal pattern, and UpdateCommand enables it
            // whenever an account is current.
            using (ExportAccountInformationDialog dialog = new ExportAccountInformationDialog())
            {
                dialog.ShowDialog();
            }
            return true;
        }

        bool Begin_Export_Performance(MenuCommand command)
        {
            // Performance export uses the same modal pattern, and UpdateCommand enables it only
            // when some account child is not Unknown.
            using (BeidouExportPerformanceDialog dialog = new BeidouExportPerformanceDialog())
            {
                dialog.ShowDialog();
            }
            return true;
        }

        bool Begin_Import(MenuCommand command)
        {
            // A null result produces no message, and the handler still returns true.
            bool? result = BeidouBackupManagement.Manager.Import();
            // Import returns a three-state result. True and false each show a message box. For
            // example, a false result shows the failure message and leaves the current page as it
            // was.
            if (result != null)
            {
                if (result.Value == true)
                {
                    // The current page is reactivated before the success message is shown.
                    editorPane.CurrentPage.ActiveControl();
                    SageMessageBox.Show("导入副本成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // On failure the page is not reactivated, and only the failure message is
                    // shown.
                    SageMessageBox.Show("导入副本失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return true;
        }
    }
}
