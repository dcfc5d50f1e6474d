/*
 * Adds, moves and locates Beidou ad objects in the editor panel, keeping the object tree, the
 * tabbed editor pages and the shared current parent in step. An add first passes
 * Beidou_CheckCanAdd, then Beidou_ExchangParent. That step picks the target parent, through the
 * trade or interest dialogs or through the generic parent exchange, and switches the tree and page
 * to it. The add is then sent to a fixed slot in editorPane.CurrentPages. The ToAddTrade,
 * ToDelTrade, ToBeUpdate and ToBeRevert lists are filled by the dialogs during the exchange and
 * used by the add afterwards. The ignoreEvent and isBeidouAdd flags steer which path the tree
 * notification and the exchange take. A drag between tree nodes runs on a TaskRunner worker and
 * marshals its parent check and tree selection to the UI thread. Bulk processing goes through the
 * import wizard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Beidou;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.TabPages;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Beidou.Design.EditTool.InterestEditor;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Import.BeidouWizard;
using static GarveRel.Shared.TaskRunner;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Returns false when the add check or the parent exchange rejects the add, or when site
        /// exclusion is refused for an all-network ad group. Otherwise it returns true, even when a
        /// ParentLockedException was caught and shown.
        /// </summary>
        private bool Beidou_AddSEMObject(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            // The wait cursor is disposed in the finally block, so the normal cursor comes back on
            // every exit, including the early returns.
            WaitCursor waitCursor = new WaitCursor(this);
            try
            {
                //Set default value.
                if (parentCreater.Visible)
                {
                    // While parentCreater is visible, both the caller's child type and page type
                    // are replaced by sourceObject.LeastCreateSEMObjectType.
                    targetChildrenType = targetPageType = sourceObject.LeastCreateSEMObjectType;
                }

                // This check runs before any parent exchange or dialog, so a rejection here
                // changes neither the tree, the page nor the pending lists.
                if (!Beidou_CheckCanAdd(targetPageType))
                {
                    return false;
                }

                // The exchange must come first. It fills the pending trade and interest lists and
                // switches to the parent and page that the dispatch below adds into.
                if (!Beidou_ExchangParent(targetChildrenType, targetPageType))
                {
                    return false;
                }

                try
                {
                    sourceObject.UpdateLeastParentType();
                    // Dispatch uses fixed slots in CurrentPages: 3 for ad groups and word ads, 1
                    // for QT words, 2 for trades and sites, 0 for interests, and the current page
                    // for anything else. These match the slots Beidou_ExchangParent updates with
                    // UpdatePageType.
                    if (targetPageType == SEMObjectType.AdGroup || targetPageType == SEMObjectType.WordAd)
                    {
                        BeidouMultiSubTabPage beidouMultiPage = editorPane.CurrentPages[3] as BeidouMultiSubTabPage;
                        if (beidouMultiPage != null)
                        {
                            beidouMultiPage.SubTabPage.CurrentPage.AddSEMObject();
                        }
                    }
                    else if (targetPageType == SEMObjectType.QTWord || targetPageType == SEMObjectType.QtWordDel)
                    {
                        BeidouMultiSubTabPage beidouMultiPage = editorPane.CurrentPages[1] as BeidouMultiSubTabPage;
                        if (beidouMultiPage != null)
                        {
                            beidouMultiPage.SubTabPage.CurrentPage.AddSEMObject();
                        }
                    }
                    else if (targetPageType == SEMObjectType.Trade || targetPageType == SEMObjectType.SiteDel || targetPageType == SEMObjectType.SiteAdd)
                    {
                        BeidouMultiSubTabPage beidouMultiPage = editorPane.CurrentPages[2] as BeidouMultiSubTabPage;
                        if (beidouMultiPage != null)
                        {
                            if (targetPageType == SEMObjectType.Trade)
                            {
                                // The dialog's trades are matched by TradeID against the current
                                // ad group's AdgroupTrade, so the group's own objects are
                                // reverted. Example: ToBeRevert with IDs 5 and 9 and a group
                                // holding 5, 7 and 9 reverts 5 and 9. An ID the group lacks adds
                                // nothing.
                                List<SEMObjectBase> listRevert = new List<SEMObjectBase>();
                                if (this.ToBeRevert.Count > 0)
                                {
                                    var ids = ToBeRevert.Select(j => (j as BeidouTrade).TradeID).ToList();
                                    listRevert = (sourceObject.CurrentParent as BeidouAdGroup).AdgroupTrade.Where(j =>
                                        ids.Contains(j.TradeID)).Cast<SEMObjectBase>().ToList();
                                    // The grid is refreshed right after the revert so the reverted
                                    // rows show before the adds and deletes below.
                                    SEMObjectManagementManager.Manager.RevertObjects(listRevert);
                                    (beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage).PageGridView.GridRefresh();
                                }

                                // Trades picked in the dialog are added as a range under the
                                // current parent, without further matching.
                                if (this.ToAddTrade.Count > 0)
                                {
                                    (beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage).AddSEMObjectRange(sourceObject.CurrentParent, this.ToAddTrade);
                                }
                                if (this.ToDelTrade.Count > 0)
                                {
                                    // Deletions are mapped by TradeID onto the group's
                                    // AdgroupTrade objects in the same way as reverts, and are
                                    // then deleted through the grid.
                                    var ids = ToDelTrade.Select(j => (j as BeidouTrade).TradeID).ToList();
                                    var delTrade = (sourceObject.CurrentParent as BeidouAdGroup).AdgroupTrade.Where(j =>
                                        ids.Contains(j.TradeID)).Cast<SEMObjectBase>().ToList();
                                    ((beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(delTrade);
                                }
                                if (this.ToBeUpdate.Count > 0)
                                {
                                    // Updated trades only have their LocalStatus set to Modified.
                                    // The property name comes from the BeidouTradeProperty enum.
                                    SEMObjectManagementManager.Manager.UpdateObjects(this.ToBeUpdate, BeidouTradeProperty.LocalStatus.ToString(), SEMObjectStatus.Modified);
                                }

                            }
                            else if (targetPageType == SEMObjectType.SiteDel)
                            {
                                // Site exclusion is refused when the parent ad group's
                                // TargetRangeType is All. The message is shown and false is
                                // returned before any add. Parents that are not ad groups fall
                                // through to the add.
                                if (sourceObject.CurrentParent is BeidouAdGroup && (sourceObject.CurrentParent as BeidouAdGroup).TargetRangeType
                                    == AdgroupTargetRangeType.All)
                                {
                                    SageMessageBox.Show("推广组的投放网络均为全网，无法设置自选网站。");
                                    return false;
                                }
                                else
                                {
                                    beidouMultiPage.SubTabPage.CurrentPage.AddSEMObject();
                                }
                            }
                            else if (targetChildrenType == SEMObjectType.SiteAdd)
                            {
                                beidouMultiPage.SubTabPage.CurrentPage.AddSEMObject();
                            }
                            else
                            {
                                beidouMultiPage.SubTabPage.CurrentPage.AddSEMObject();
                            }
                        }
                    }
                    else if (targetPageType == SEMObjectType.ExcludeInterest || targetPageType == SEMObjectType.Interest)
                    { 
                        // Unlike trades, the interest lists from the dialog are passed straight to
                        // revert, add and delete, with no ID matching against the ad group.
                        BeidouMultiSubTabPage beidouMultiPage = editorPane.CurrentPages[0] as BeidouMultiSubTabPage;
                        if (this.ToBeRevert.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.RevertObjects(this.ToBeRevert);
                        }
                        if (this.ToAddTrade.Count > 0)
                        {
                            (beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage).AddSEMObjectRange(sourceObject.CurrentParent, this.ToAddTrade);
                        }
                        if (this.ToDelTrade.Count > 0)
                        {
                            ((beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(this.ToDelTrade);
                        }
                        if (this.ToBeUpdate.Count > 0)
                        {
                            // The same status update as for trades, here with the property name
                            // given as a literal.
                            SEMObjectManagementManager.Manager.UpdateObjects(this.ToBeUpdate, "LocalStatus", SEMObjectStatus.Modified);
                        }
                    }
                    else if(targetPageType == SEMObjectType.QTWord)
                    {
                        if(sourceObject.CurrentParent.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                        {
                            if((sourceObject.CurrentParent as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.KeywordNoPlanCover)
                            {
                                editorPane.CurrentPage.AddSEMObject();
                            }
                        }
                        else
                        {
                            editorPane.CurrentPage.AddSEMObject();
                        }
                    }
                    else
                    {
                        editorPane.CurrentPage.AddSEMObject();
                    }
                }
                catch (ParentLockedException ex)
                {
                    // A locked parent is only logged and reported. Control leaves the try and the
                    // method still returns true.
                    ExceptionHandler.LogError(ex);
                    SageMessageBox.Show(this, ex.Message, SR.MessageBox_Caption_Error);
                }
            }
            finally
            {
                if (waitCursor != null)
                {
                    waitCursor.Dispose();
                }
            }
            return true;
        }

        private void Beidou_NavigateSearchFilterPanel_NavigateLinkClicked(SEMObjectBase obj)
        {
            // A navigate link click selects the linked object's node, and the tree's own selection
            // handling follows from there.
            beidouTreePanel.AdObjTree.SelectTreeNode(obj);
        }

        /// <summary>
        /// Returns false when no ad group in scope can hold the requested ad type, or when the user
        /// cancels. Otherwise it settles the new parent, moves the multi-page, page and tree to it,
        /// and returns true.
        /// </summary>
        private bool Beidou_ExchangParent(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            SEMObjectBase currentParent = sourceObject.CurrentParent;
            SEMObjectBase newParent;
            bool cancel;

            if (targetPageType == SEMObjectType.AdGroup)
            {
                // Defaults to true, so parent types other than account, campaign or ad group pass
                // the display check.
                bool hasDisplayType = true;
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // For an account, two levels are searched. Any ad group under any campaign
                        // with a DisplayType other than None passes.
                        hasDisplayType = sourceObject.CurrentParent.Children.Any(cam =>
                            cam.Children.Any(adgroup => (adgroup as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.None));
                        break;
                    case SEMObjectType.Campaign:
                        hasDisplayType = sourceObject.CurrentParent.Children.Any(adgroup =>
                            (adgroup as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.None);
                        break;
                    case SEMObjectType.AdGroup:
                        hasDisplayType = (sourceObject.CurrentParent as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.None;
                        break;
                }
                if (!hasDisplayType)
                {
                    return false;
                }
            }
            else if (targetPageType == SEMObjectType.WordAd)
            {
                bool hasTextType = true;
                switch (sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // Word ads need the Text flag set. Example: DisplayType Text|Image masked
                        // with Text gives Text and passes, while Image alone gives None and fails.
                        hasTextType = sourceObject.CurrentParent.Children.Any(cam =>
                            cam.Children.Any(adgroup => ((adgroup as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text));
                        break;
                    case SEMObjectType.Campaign:
                        hasTextType = sourceObject.CurrentParent.Children.Any(adgroup =>
                            ((adgroup as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text);
                        break;
                    case SEMObjectType.AdGroup:
                        hasTextType = ((sourceObject.CurrentParent as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text;
                        break;
                }
                if (!hasTextType)
                {
                    return false;
                }
            }

            // isBeidouAdd is one-shot. It is cleared once the trade or interest dialog has been
            // shown, whatever the result, so later calls take the generic TryExchangeParent path.
            if (isBeidouAdd && targetChildrenType == SEMObjectType.Trade)
            {
                AddTradeForm tradeForm = new AddTradeForm(currentParent);
                if (tradeForm.ShowDialog() == DialogResult.OK)
                {
                    newParent = tradeForm.AdGroup;
                    // The dialog's lists are kept in fields so that Beidou_AddSEMObject can apply
                    // them after this method returns.
                    ToAddTrade = tradeForm.ToAddTrade;
                    ToDelTrade = tradeForm.ToDelTrade;
                    ToBeUpdate = tradeForm.ToUpdateTrade;
                    ToBeRevert = tradeForm.ToRevertTrade;
                    cancel = false;
                }
                else
                {
                    cancel = true;
                    newParent = null;
                }
                isBeidouAdd = false;
            }
            else if (isBeidouAdd && (targetChildrenType == SEMObjectType.ExcludeInterest || targetChildrenType == SEMObjectType.Interest))
            {
                // The account must be confirmed before the interest dialog opens. A refusal counts
                // as a cancel and leaves isBeidouAdd set.
                if (AccountConfirmManagement.ConfirmAccount())
                {
                    AddBeidouInterestDlg interestDlg = new AddBeidouInterestDlg(currentParent, targetChildrenType);
                    if (interestDlg.ShowDialog() == DialogResult.OK)
                    {
                        interestDlg.GetResult(out ToAddTrade, out ToDelTrade, out ToBeRevert, out ToBeUpdate);
                        newParent = interestDlg.TargetGroup;
                        cancel = false;
                    }
                    else
                    {
                        cancel = true;
                        newParent = null;
                    }
                    isBeidouAdd = false;
                }
                else
                {
                    cancel = true;
                    newParent = null;
                }
            }
            else
            {
                // TryExchangeParent sets both newParent and cancel, using the current page type as
                // context.
                SEMObjectDesignUtils.TryExchangeParent(currentParent, targetChildrenType, out newParent, out cancel, editorPane.CurrentPage.PageType);
            }

            if (cancel)
            {
                return false;
            }

            // Page and tree are only moved when the parent or the page type differs from what is
            // shown now.
            if (currentParent != newParent || editorPane.CurrentPage.PageType != targetPageType)
            {
                // ignoreEvent stays true while the tree and page switch, so tree notifications
                // raised meanwhile only set CurrentParent. It is cleared before the explicit call
                // below, which then does the full BeidouSetParent update once.
                ignoreEvent = true;
                BeidouMultiSubTabPage multiPage = null;
                if (targetPageType == SEMObjectType.AdGroup || targetPageType == SEMObjectType.WordAd)
                {
                    // Each slot is read only when the page array has at least one more page than
                    // that slot index.
                    if (editorPane.CurrentPages.Length > 4)
                    {
                        multiPage = editorPane.CurrentPages[3] as BeidouMultiSubTabPage;
                        if (multiPage != null)
                        {
                            multiPage.UpdatePageType(targetPageType);
                        }
                    }
                }
                else if (targetPageType == SEMObjectType.Trade || targetPageType == SEMObjectType.SiteAdd
                    || targetPageType == SEMObjectType.SiteDel || targetPageType == SEMObjectType.ExcludeIp)
                {
                    if (editorPane.CurrentPages.Length > 3)
                    {
                        multiPage = editorPane.CurrentPages[2] as BeidouMultiSubTabPage;
                        if (multiPage != null)
                        {
                            multiPage.UpdatePageType(targetPageType);
                        }
                    }
                }
                else if (targetPageType == SEMObjectType.QTWord || targetPageType == SEMObjectType.QtWordDel)
                {
                    if (editorPane.CurrentPages.Length > 2)
                    {
                        multiPage = editorPane.CurrentPages[1] as BeidouMultiSubTabPage;
                        if (multiPage != null)
                        {
                            multiPage.UpdatePageType(targetPageType);
                        }
                    }
                }

                if (currentParent != newParent)
                {
                    // The tree is reselected only when the parent really changed. A page-type
                    // change alone skips it.
                    Beidou_SetTreeParent(newParent, multiPage, targetPageType);
                }
                editorPane.SwitchCurrentPage(targetPageType);
                ignoreEvent = false;
                OnBeidouTreeNodeChanged(newParent, multiPage, targetPageType);

                if (targetPageType == SEMObjectType.Campaign)
                {
                    // For campaigns the current page is cleaned and switched to again after the
                    // notification.
                    editorPane.CleanCurrentPage();
                    editorPane.SwitchCurrentPage(targetPageType);
                }
            }
            else if (currentParent != null)
            {
                if (currentParent != newParent)
                {
                    Beidou_SetTreeParent(newParent, null, targetPageType);
                }
                else
                {
                    // Parent and page are unchanged, so the current parent's node is simply
                    // reselected.
                    beidouTreePanel.AdObjTree.SelectTreeNode(currentParent);
                }
            }
            return true;
        }

        #region 过度方法不作回溯

        /// <summary>
        /// Pumps the message loop with Application.DoEvents until the tree reports it is
        /// initialized, so no node is selected in a tree that is still being built.
        /// </summary>
        private void Beidou_SetTreeParent(SEMObjectBase parent, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            while (!this.beidouTreePanel.AdObjTree.AdObjectTreeInitialized)
            {
                Application.DoEvents();
            }
            // A null parent with an empty tree has nothing to select. A null parent with nodes is
            // still announced, and then the first root node is selected.
            if (parent == null && this.beidouTreePanel.AdObjTree.GetTreeViewObject().Nodes.Count == 0)
            {
                return;
            }
            // The notification goes out before CurrentParent is assigned here.
            // OnBeidouTreeNodeChanged sets CurrentParent to the same object itself.
            this.BeidouTree_SEMObjectTreeNodeChanged(parent, multab, type);
            if (parent == null)
            {
                this.beidouTreePanel.AdObjTree.GetTreeViewObject().SelectedNode = this.beidouTreePanel.AdObjTree.GetTreeViewObject().Nodes[0];
                return;
            }
            sourceObject.CurrentParent = parent;
            this.beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
        }

        /// <summary>
        /// Beidous the tree_ sem object tree node changed.
        /// </summary>
        /// <param name="semObject">The sem object.</param>
        /// <param name="type">The type.</param>
        private void BeidouTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            // The editor is updated first, then the navigate link is pointed at the same object.
            OnBeidouTreeNodeChanged(semObject, multab, type);

            navigateSearchFilterPanel.SetNavigateLink(semObject);

        }

        private void OnBeidouTreeNodeChanged(SEMObjectBase semObject, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            // Only the Hierarchy and Tag view modes follow tree changes. In every other mode this
            // is a no-op.
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Hierarchy
               && QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Tag)
                return;

            // Calls from other threads are re-run synchronously on the UI thread through Invoke
            // before any control is touched.
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate
                {
                    this.OnBeidouTreeNodeChanged(semObject, multab, type);
                };
                this.Invoke(mi);
                return;
            }
            // CurrentParent is set even while ignoreEvent is true. Only the editor update below is
            // skipped.
            this.sourceObject.CurrentParent = semObject;
            if (!this.ignoreEvent)
            {
                // Setting the flag here makes any nested call raised during BeidouSetParent only
                // update CurrentParent.
                ignoreEvent = true;

                if (this.navigateSearchFilterPanel.IsDuplicateKeywordMenuItem)
                {
                    // The duplicate keyword filter is reset to the all-items view before the page
                    // is re-parented.
                    this.navigateSearchFilterPanel.SetCurrentAllItem();
                }

                editorPane.BeidouSetParent(multab, type);

                ignoreEvent = false;
                // The navigate filter panel is disabled while the current parent is locked.
                this.navigateSearchFilterPanel.Enabled = !this.sourceObject.LockedParent;
                this.editorPane.SetTabControlStatus();

                if (semObject == null)
                {
                    // With no parent selected, the ad page is cleared.
                    editorPane.ClearCurrentAdPagePage();
                }
            }
        }

        #endregion

        #region AdObjectTree

        void Beidou_AdObjTree_NodeMoved(object sender, DragArgs e)
        {
            // Dropping a node onto its own current parent does nothing.
            if (e.FromObject.Parent == e.ToObject)
            {
                return;
            }

            Action actExecuteMove = () =>
                {
                    // The worker thread is given the application's chosen culture so that messages
                    // it reports match the UI.
                    System.Threading.Thread.CurrentThread.CurrentCulture
                        = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

                    // 设为当前parent，保证走check的时候不会因为parent改变而报错
                    this.sourceObject.CurrentParent = e.ToObject;

                    // Both types are the dragged object's type, so the exchange targets that
                    // object's page under the drop target.
                    SEMObjectType targetChildrenType = e.FromObject.ObjectType;
                    SEMObjectType targetPageType = e.FromObject.ObjectType;

                    bool exchange = false;

                    Action actCheckIfParentExchangable = () =>
                        {
                            exchange = this.Beidou_ExchangParent(targetChildrenType, targetPageType);
                        };

                    // The exchange may open dialogs and touches controls, so it runs on the UI
                    // thread. Invoke blocks until it returns its result.
                    this.Invoke(actCheckIfParentExchangable);

                    if (exchange)
                    {
                        TaskRunnerInstance.ReportMessage(this, SR.TaskRunner_MoveingObjects);
                        TaskRunnerInstance.ReportProgress(this, 40, 100);

                        // A move is a copy under the drop target followed by marking the original
                        // Deleted. Progress is reported at 40, 70 and 100 of 100.
                        SEMObjectManagementManager.Manager.CopyObjects(e.ToObject, e.FromObject.Parent, e.FromObject.ObjectDetailType, new SEMObjectBase[] { e.FromObject }, false);

                        TaskRunnerInstance.ReportProgress(this, 70, 100);

                        SEMObjectManagementManager.Manager.UpdateObject(e.FromObject, "LocalStatus", SEMObjectStatus.Deleted);

                        Action actUpdateUI = () =>
                        {
                            // After the move the tree reselects CurrentParent, which was set to
                            // the drop target before the exchange.
                            this.beidouTreePanel.AdObjTree.SelectTreeNode(this.sourceObject.CurrentParent);
                        };
                        this.Invoke(actUpdateUI);

                        TaskRunnerInstance.ReportProgress(this, 100, 100);
                    }
                };

            TaskRunnerInstance.RunAction(actExecuteMove, false, true, true);
        } 

        #endregion

        /// <summary>
        /// Takes the selected site rows in the current sub-page and marks the entries in the parent
        /// ad group's AdgroupExcludeSite whose URL matches as Deleted. Example: selected URLs a and
        /// b with excluded sites a and c deletes only a. Returns true only when the multi-page, the
        /// generic page and an ad group parent are all present.
        /// </summary>
        private bool Beidou_hell()
        {
            BeidouMultiSubTabPage beidouMultiPage = this.editorPane.CurrentPage as BeidouMultiSubTabPage;
            BeidouGenericTabPage beidouGenericPage = null;
            BeidouAdGroup targetAdGroup = null;
            if (beidouMultiPage != null)
            {
                beidouGenericPage = beidouMultiPage.SubTabPage.CurrentPage as BeidouGenericTabPage;
                if (beidouGenericPage != null)
                {
                    // The ad group is taken from the parent of the grid's active selected object,
                    // not from the tree's current parent.
                    targetAdGroup = beidouGenericPage.PageGridView.SelectedObject.ActiveObject.Parent as BeidouAdGroup;
                    if (targetAdGroup != null)
                    {
                        // Every selected object must be a BeidouSite, or the Cast throws.
                        List<string> urls = beidouGenericPage.PageGridView.SelectedObject.SEMObjects.Cast<BeidouSite>().Select(j => j.URL).ToList();
                        var toRemove = targetAdGroup.AdgroupExcludeSite.Where(j => urls.Contains(j.URL)).Cast<SEMObjectBase>().ToList();
                        SEMObjectManagementManager.Manager.UpdateObjects(toRemove, "LocalStatus", SEMObjectStatus.Deleted);
                        beidouGenericPage.PageGridView.Refresh();
                        return true;
                    }
                }
            }
            return false;
        }
        #region Beidou Destination

        private bool Beidou_BulkAddSEMObject(SEMObjectType ObjectType, SEMObjectDetailType detailType)
        {
            // A bulk add is the import flavour of bulk processing.
            return Beidou_BulkProcessSEMObject(ObjectType, detailType, DestinationType.Import);
        }

        private bool Beidou_BulkProcessSEMObject(SEMObjectType ObjectType, SEMObjectDetailType detailType, DestinationType destinationType)
        {
            TitleObject titleObj = new TitleObject();
            titleObj.Account = SEMObjectManagementManager.Manager.CurrentAccount;
            // The wizard's destination parent is read from the shared QuickEditorSourceObject
            // singleton.
            titleObj.DestParent = GarveRel.SEMObjects.Design.QuickEditorSourceObject.Instance.CurrentParent;
            titleObj.ObjectType = ObjectType;
            titleObj.DetailType = detailType;
            using (GarveRel.Search.AdManagement.Import.BeidouWizard.BeidouImportWizard beidouImpWrd = new BeidouImportWizard(titleObj, destinationType))
            {
                // The JumpToCurrentParent callback is passed through to the wizard unchanged.
                beidouImpWrd.JumpToCurrentParent = JumpToCurrentParent;
                if (DialogResult.OK == beidouImpWrd.ShowDialog())
                {
                    // Only a wizard closed with OK switches to the page of the object type and
                    // re-applies the parent. A cancel still returns true.
                    this.editorPane.SwitchCurrentPage(ObjectType);
                    this.editorPane.SetParent();
                }
            }
            return true;
        }

        #endregion
    }
}
