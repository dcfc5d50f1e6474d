/*
 * Decides, for each menu command the Beidou editor panel is asked about, whether it is enabled,
 * and provides the handlers that start adding, bulk-adding and advanced editing of Beidou objects.
 * UpdateCommand reads shared state and writes only command.Enabled. That state is the sync status
 * from ServerSycnUtils, the current user and account from SEMObjectManagementManager, the editor
 * pane's current page with its grid view and editor, and the view mode from
 * QuickEditorSourceObject. Most delete and revert commands are enabled only on a page of the
 * matching object type, and then the grid view's CanDelete or CanRevert decides. The Begin_
 * handlers forward to Beidou_AddSEMObject, Beidou_BulkAddSEMObject, Beidou_hell or the page
 * editor's advanced dialogs. They pick the editor type with the same view-mode test UpdateCommand
 * uses, so the two sides have to change together.
 */
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages.SiteTabPage;
using GarveRel.Beidou.Design.TabPages.QTWordTabPage;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Sets command.Enabled for the given command and returns true on every path, including for
        /// command IDs it does not recognise. In the main branch the flag is first set to true, so
        /// a command ID that matches none of the tests below stays enabled as long as the current
        /// page has a generic grid view.
        /// </summary>
        public override bool UpdateCommand(MenuCommand command)
        {
            // Platform switching is decided before the user, account and page checks, so it does
            // not need any of them and is blocked only while a sync is running.
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {
                //命令在数据同步时不可用
                command.Enabled = !ServerSycnUtils.IsSyncing();
                // Returning here stops the account and page logic below from overriding the
                // sync-based answer.
                return true;
            }

            // Editing commands need a logged-in user, a current account, a current page and an
            // account that is not a synced account; if any of these fails, control goes to the
            // else branch at the end.
            if (SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null && editorPane.CurrentPage != null
                && !ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount))
            {
                command.Enabled = true;
                // The grid view answers the selection-based questions (CanDelete, CanRevert,
                // CanCopy, CanCut). A page whose grid is not an SEMObjectGenericGridViewBase gets
                // the command disabled, and the else-if chain below is skipped entirely.
                SEMObjectGenericGridViewBase gridView = editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
                if (gridView == null)
                {
                    command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND)
                {
                    // The generic delete and revert commands are not tied to a page type; the grid
                    // alone decides from its current state.
                    command.Enabled = gridView.CanDelete();
                }
                else if (command.CommandID == SEMObjectDesignUtils.REVERT_SEMOBJECT_COMMAND)
                {
                    command.Enabled = gridView.CanRevert();
                }
                else if (command.CommandID == StandardCommands.Paste)
                {
                    // Paste depends only on the clipboard, not on the grid's selection, though a
                    // generic grid view is still needed to reach this test.
                    command.Enabled = ClipboardEngine.IsClipboardEffective();
                }
                else if (command.CommandID == StandardCommands.Copy)
                {
                    // Copy and cut also defer to the grid, so they follow whatever it currently
                    // allows.
                    command.Enabled = gridView.CanCopy();
                }
                else if (command.CommandID == StandardCommands.Cut)
                {
                    command.Enabled = gridView.CanCut();
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND)
                {
                    // In source-editor mode the page editor must be an
                    // SEMObjectGenericNoControlEditorBase and the page must hold word ads, image
                    // ads or QT words; in any other mode it must be an SEMObjectGenericEditorBase.
                    // For example, a Campaign page in source-editor mode stays disabled even when
                    // CanAdvancedEditor returns true.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SrcEditor)
                    {
                        SEMObjectGenericNoControlEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (test != null)
                        {
                            command.Enabled = test.CanAdvancedEditor() &&
                                (editorPane.CurrentPage.PageType == SEMObjectType.WordAd
                                || editorPane.CurrentPage.PageType == SEMObjectType.ImageAd
                                || editorPane.CurrentPage.PageType == SEMObjectType.QTWord);
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        SEMObjectGenericEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (test != null)
                        {
                            // This branch runs for every mode except SrcEditor, so the extra
                            // NormalEditor test disables the command in any other view mode.
                            command.Enabled = test.CanAdvancedEditor() && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.NormalEditor;
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND)
                {
                    // Uses the same rules as advanced replace text; the editor types here must
                    // stay in step with the casts in Begin_AdvancedAppendText.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SrcEditor)
                    {
                        SEMObjectGenericNoControlEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (test != null)
                        {
                            command.Enabled = test.CanAdvancedEditor() &&
                                (editorPane.CurrentPage.PageType == SEMObjectType.WordAd
                                || editorPane.CurrentPage.PageType == SEMObjectType.ImageAd
                                || editorPane.CurrentPage.PageType == SEMObjectType.QTWord);
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        SEMObjectGenericEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (test != null)
                        {
                            command.Enabled = test.CanAdvancedEditor() && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.NormalEditor;
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.ADVANCED_BID_COMMAND)
                {
                    // Advanced bid has no source-editor variant: only a generic editor on an
                    // OrderItem or BeidouKeyword page qualifies, which matches the cast in
                    // Begin_AdvancedBid.
                    if (editorPane.CurrentPage.PageEditor is SEMObjectGenericEditorBase)
                    {
                        command.Enabled = (editorPane.CurrentPage.PageType == SEMObjectType.OrderItem ||
                            editorPane.CurrentPage.PageType == SEMObjectType.BeidouKeyword) && (editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase).CanAdvancedEditor();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND)
                {
                    // The allowed page types depend on the mode: image and word ads in
                    // source-editor mode, and order items, ad groups and keywords otherwise. A
                    // WordAd page in normal mode, for instance, leaves the command disabled.
                    if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SrcEditor)
                    {
                        SEMObjectGenericNoControlEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                        if (test != null)
                        {
                            command.Enabled = (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd
                                || editorPane.CurrentPage.PageType == SEMObjectType.WordAd) && test.CanAdvancedEditor();
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                    else
                    {
                        SEMObjectGenericEditorBase test = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                        if (test != null)
                        {
                            command.Enabled = (editorPane.CurrentPage.PageType == SEMObjectType.OrderItem
                                || editorPane.CurrentPage.PageType == SEMObjectType.AdGroup
                                || editorPane.CurrentPage.PageType == SEMObjectType.BeidouKeyword) && test.CanAdvancedEditor();
                        }
                        else
                        {
                            command.Enabled = false;
                        }
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND)
                {
                    // The type-specific delete and revert commands all follow one pattern:
                    // disabled unless the current page shows exactly that object type, after which
                    // the grid's CanDelete or CanRevert decides. Several pairs of IDs, such as
                    // DELETE_CAMPAIGN_COMMAND and BEIDOU_DELETE_CAMPAIGN_COMMAND, get identical
                    // rules.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_INTEREST_COMMAND)
                {
                    // Interest pages and ExcludeInterest pages each have their own delete and
                    // revert commands, and each command is disabled on the other page type.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Interest)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_INTERESTDEL_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ExcludeInterest)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = gridView.CanRevert();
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
                        command.Enabled = gridView.CanRevert();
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
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_INTERESTDEL_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ExcludeInterest)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Campaign)
                    {
                        command.Enabled = gridView.CanDelete();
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
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QTWord)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.AdGroup)
                    {
                        command.Enabled = gridView.CanRevert();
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
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QTWord)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND)
                {
                    // Reverting image ads, word ads, trades and site pages uses the same page-type
                    // gate as the matching delete commands further down.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd)
                    {
                        command.Enabled = gridView.CanRevert();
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
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Trade)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteDel)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_HELL_SITEADD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd || gridView is SiteGridView)
                    {
                        command.Enabled = (gridView as SiteGridView).CanDelFromExclude();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND)
                {
                    // Deleting from SiteAdd, SiteDel, Trade, WordAd and ImageAd pages is gated by
                    // page type in the same way as the revert commands above.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteAdd)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.SiteDel)
                    {
                        command.Enabled = gridView.CanDelete();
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
                        command.Enabled = gridView.CanDelete();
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
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.ImageAd)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND)
                {
                    //如果账户下的所有计划都离线，则导出按钮置灰不可以点击

                    if (SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(j => j.LocalStatus != SEMObjectStatus.Offline).ToList().Count > 0)
                        command.Enabled = true;
                    else
                        command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND)
                {
                    // The outer condition has already required a current account, so account-info
                    // export is enabled whenever this test is reached.
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                    {
                        command.Enabled = true;
                    }
                    else
                        command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND)
                {
                    // Performance export needs at least one child of the current account whose
                    // local status is not Pause. With three children all paused the count is 0 and
                    // the command is disabled, while one child in any other status enables it. The
                    // account-wide export above uses the same count, but tests against Offline.
                    if (SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(j => j.LocalStatus != SEMObjectStatus.Pause).ToList().Count > 0)
                        command.Enabled = true;
                    else
                        command.Enabled = false;
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND)
                {
                    // Display-site commands are offered only on DisplaySite pages, where the grid
                    // is asked as a DisplaySiteGridView: CanAddToSelect for the add-to-select
                    // command and CanStop for the add-to-exclude command.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.DisplaySite)
                    {
                        command.Enabled = (gridView as DisplaySiteGridView).CanAddToSelect();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.DisplaySite)
                    {
                        command.Enabled = (gridView as DisplaySiteGridView).CanStop();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND)
                {
                    // The exclude-word delete and revert commands apply only to QtWordDel pages.
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QtWordDel)
                    {
                        command.Enabled = gridView.CanDelete();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND)
                {
                    // Both the grid type and the page type are checked here, so a QtWordDel page
                    // with a different grid control leaves the command disabled.
                    ExcludeWordGridViewControl excludeWordGridViewControl = gridView as ExcludeWordGridViewControl;
                    if (excludeWordGridViewControl != null && editorPane.CurrentPage.PageType == SEMObjectType.QtWordDel)
                    {
                        command.Enabled = excludeWordGridViewControl.CanAddChoose();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.QtWordDel)
                    {
                        command.Enabled = gridView.CanRevert();
                    }
                    else
                    {
                        command.Enabled = false;
                    }
                }
                else if (command.CommandID == SEMObjectDesignUtils.BEIDOU_DELFROMEX_QTWORD_COMMAND)
                {
                    // The same double check applies to the delete-from-exclude-word command: the
                    // grid must be a QTWordGridViewControl and the page a QTWord page.
                    QTWordGridViewControl qtWordGridViewControl = gridView as QTWordGridViewControl;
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
                // keeps whatever state it already had. A missing user, account or page disables
                // the command.
                if (SEMObjectManagementManager.Manager.CurrentAccount != null && ServerSycnUtils.IsSyncedAccount(SEMObjectManagementManager.Manager.CurrentAccount))
                {
                    return true;
                }
                command.Enabled = false;
            }
            return true;
        }

        /// <summary>
        /// Batch handlers pass the object type together with a numeric detail type cast to
        /// SEMObjectDetailType, and return Beidou_BulkAddSEMObject's result as their own. The
        /// command argument is not read.
        /// </summary>
        private bool Begin_BatchImgAd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.ImageAd, (SEMObjectDetailType)53600);//创建图片创意
        }
        private bool Begin_BatchWordAd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.WordAd, (SEMObjectDetailType)53700);//创建文字创意
        }
        private bool Begin_BatchSiteAdd(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.SiteAdd, (SEMObjectDetailType)53100);//创建投放网站
        }
        private bool Begin_BatchSiteDel(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.SiteDel, (SEMObjectDetailType)53200);
        }

        private bool Begin_BatchAdGroup(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.AdGroup, (SEMObjectDetailType)50400);
        }
        private bool Begin_BatchQTWord(MenuCommand command)
        {
            return Beidou_BulkAddSEMObject(SEMObjectType.QTWord, (SEMObjectDetailType)53300);
        }

        /// <summary>
        /// Single-add handlers pass only the object type to Beidou_AddSEMObject and return its
        /// result.
        /// </summary>
        private bool Begin_AddImgAd(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.ImageAd);
        }

        private bool Begin_AddWordAd(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.WordAd);
        }

        private bool Begin_AddTrade(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.Trade);
        }

        private bool Begin_AddSiteAdd(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.SiteAdd);
        }

        /// <summary>
        /// Unlike the other add handlers, this one passes no object type and leaves the whole
        /// action to Beidou_hell.
        /// </summary>
        private bool Begin_HellSiteAdd(MenuCommand command)
        {
            return Beidou_hell();
        }

        private bool Begin_AddSiteDel(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.SiteDel);
        }

        private bool Begin_AddQTWord(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.QTWord);
        }

        /// <summary>
        /// Campaigns are added directly, with none of the parent check that ad groups get below.
        /// </summary>
        private bool Begin_AddBeidouCampaign(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.Campaign);
        }

        /// <summary>
        /// Adds an ad group after first offering to create a missing parent. UpdateLeastParentType
        /// has to run before LeastCreateSEMObjectType is read, because the test below uses the
        /// value it refreshes.
        /// </summary>
        private bool Begin_AddBeidouGroup(MenuCommand command)
        {
            bool result = true;
            sourceObject.UpdateLeastParentType();
            // This test relies on the ordering of SEMObjectType values. A least creatable type
            // that is Campaign, or that is at or above AdGroup, needs no prompt; any other lower
            // value asks the user first.
            if (sourceObject.LeastCreateSEMObjectType != SEMObjectType.Campaign && sourceObject.LeastCreateSEMObjectType < SEMObjectType.AdGroup)
            {
                //提示用户不存在这样的父对象，是否添加?
                if (DialogResult.OK == SageMessageBox.Show("目标内没有所需要的推广计划，需要添加一个新的推广计划吗?",
                  SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    result = true;
                    // The parent is created with whatever type LeastCreateSEMObjectType reports,
                    // and the result of that call is ignored; the ad group is added next either
                    // way.
                    Beidou_AddSEMObject(sourceObject.LeastCreateSEMObjectType);
                }
                else
                    result = false;
            }
            // Cancelling the prompt returns false, and no ad group is added.
            if (!result)
                return false;
            return Beidou_AddSEMObject(SEMObjectType.AdGroup);
        }

        /// <summary>
        /// Always returns false and does nothing else.
        /// </summary>
        private bool Begin_Batch_BeidouAdgourp(MenuCommand command)
        {
            return false;
        }

        private bool Begin_AddInterest(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.Interest);
        }

        private bool Begin_AddInterestDel(MenuCommand command)
        {
            return Beidou_AddSEMObject(SEMObjectType.ExcludeInterest);
        }

        /// <summary>
        /// Opens the advanced replace-text dialog on the page editor, choosing the editor base
        /// class by the same view-mode test UpdateCommand uses to enable this command. The cast
        /// result is used as is, relying on UpdateCommand having enabled the command only when a
        /// matching editor exists.
        /// </summary>
        private bool Begin_AdvancedReplaceText(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SrcEditor)
            {
                SEMObjectGenericNoControlEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                editor.ShowAdvancedReplaceText();
            }
            else
            {
                SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                editor.ShowAdvancedReplaceText();
            }
            return true;
        }

        /// <summary>
        /// The End_ handlers do no work and report success.
        /// </summary>
        private bool End_AdvancedReplaceText(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Works like Begin_AdvancedReplaceText, but opens the append-text dialog.
        /// </summary>
        private bool Begin_AdvancedAppendText(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.SrcEditor)
            {
                SEMObjectGenericNoControlEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                editor.ShowAdvancedAppendText();
            }
            else
            {
                SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
                editor.ShowAdvancedAppendText();
            }
            return true;
        }

        private bool End_AdvancedAppendText(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Advanced bid uses only the generic editor, matching UpdateCommand, which offers no
        /// source-editor variant of this command.
        /// </summary>
        private bool Begin_AdvancedBid(MenuCommand command)
        {
            SEMObjectGenericEditorBase editor = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
            editor.ShowAdvancedBid();
            return true;
        }
    }
}
