/*
 * Drives the add, delete, revert and bulk-import commands of the Beidou editing view, keeping the
 * navigation tree panel, the middle panel and the editor's tab pages on the same working parent.
 * An add starts in the one-argument Beidou_AddSEMObject, which raises isBeidouAdd and calls the
 * private overload. That overload first runs Beidou_CheckCanAdd against the ad groups under
 * sourceObject.CurrentParent. Next, Beidou_ExchangParent may open a trade or interest dialog that
 * refills the four pending lists and move the tree and page to the chosen parent. Last, the lists
 * are applied to the page for the target type. The order matters because the lists are only filled
 * during the parent exchange, so applying them earlier would use stale contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Design.EditTool.InterestEditor;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages;
using GarveRel.Search.AdManagement.Beidou;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Import.BeidouWizard;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using MenuCommand = System.ComponentModel.Design.MenuCommand;

namespace GarveRel.Search.AdManagement
{
    /// <summary> 
    /// BeidouMaterialPanelBase
    /// </summary>
    public abstract class BeidouMaterialPanelBase : MainEditorPanel
    {
        #region field
        /// <summary>
        /// 树面板
        /// </summary>
        protected BeidouTreePanel beidouTreePanel;
        /// <summary>
        /// Middle panel of the view. This class uses it to reset the account view for campaign
        /// links, to show the navigation link for a new parent, and it is disabled while the
        /// current parent is locked.
        /// </summary>
        protected BeidouMiddlePanelBase middlePanel;

        #region Fields(5)

        /// <summary>
        /// True only while the one-argument Beidou_AddSEMObject is running. It makes
        /// Beidou_ExchangParent open the trade form or the interest dialog instead of the generic
        /// parent exchange, and that method also clears it once a dialog has closed.
        /// </summary>
        private bool isBeidouAdd;
        /// <summary>
        /// Objects to add under the current parent after an add dialog closes. The dialogs replace
        /// this reference through assignment or out parameters, so it can hold interests or
        /// excluded people as well as trades.
        /// </summary>
        protected List<SEMObjectBase> ToAddTrade = new List<SEMObjectBase>();
        /// <summary>
        /// Objects to delete, filled by the same dialogs. For trades they are matched by TradeID
        /// against the ad group's own trade collection before deletion.
        /// </summary>
        protected List<SEMObjectBase> ToDelTrade = new List<SEMObjectBase>();
        /// <summary>
        /// Objects whose LocalStatus is set to New once the dialog result is applied. It is filled
        /// only by the trade form and the interest dialog.
        /// </summary>
        protected List<SEMObjectBase> ToBeUpdate = new List<SEMObjectBase>();
        /// <summary>
        /// Objects previously marked for deletion that the dialog chose to keep, so they are
        /// reverted first, before adds and deletes run.
        /// </summary>
        protected List<SEMObjectBase> ToBeRevert = new List<SEMObjectBase>();

        #endregion
        #endregion


        #region constructor

        /// <summary>
        /// 初始化一个BeidouMaterialPanelBase实例。
        /// </summary>
        /// <param name="cService"></param>
        /// <param name="cHandlers"></param>
        protected BeidouMaterialPanelBase(MenuCommandService cService, CommandHandlerMap cHandlers)
            : base(cService, cHandlers)
        {
        }
        #endregion

        /// <summary>
        /// 当导航树联动时，设置当前选中项与该树选项具有相同的某种父子关系
        /// </summary>
        /// <param name="obj"></param>
        public void SetCurrentParent(SEMObjectBase obj)
        {
            // A campaign-level link only resets the middle panel to the account view. Any other
            // object is selected in the navigation tree instead.
            if (obj.ObjectDetailType == SEMObjectDetailType.BeidouCampaign)
            {
                // Nothing in this method changes the tree selection for a campaign. Only the
                // middle panel reacts.
                this.middlePanel.setAccount();
            }
            else
            {
                // Ad groups and other objects go to the tree, which selects the node for the same
                // object.
                Beidou_NavigateSearchFilterPanel_NavigateLinkClicked(obj);
            }
        }
        /// <summary>
        /// Selects the node for obj in the tree panel's object tree. It is used by SetCurrentParent
        /// and for navigate-link clicks.
        /// </summary>
        protected void Beidou_NavigateSearchFilterPanel_NavigateLinkClicked(SEMObjectBase obj)
        {
            this.beidouTreePanel.AdObjTree.SelectTreeNode(obj);
        }

        /// <summary>
        /// Menu-command entry point for delete. The command argument is not used, and the work is
        /// passed to DeleteSEMObject.
        /// </summary>
        protected bool Begin_DeleteSEMObject(MenuCommand command)
        {
            // Returns whatever DeleteSEMObject reports, which is always true in this class.
            return DeleteSEMObject();
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <returns></returns>
        protected bool DeleteSEMObject()
        {
            // The current page's grid is cast with "as" to the generic grid base, so this path
            // expects pages whose grid derives from SEMObjectGenericGridViewBase.
            var currentpage = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
            // The grid decides which objects to delete, from its own selection. This method passes
            // no objects.
            currentpage.DeleteObjects();
            // Reports the command as handled whether or not the grid deleted anything.
            return true;
        }


        /// <summary>
        /// Completion handler paired with Begin_DeleteSEMObject. It has no follow-up work and only
        /// reports success.
        /// </summary>
        protected bool End_DeleteSEMObject(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Menu-command entry point for undoing a delete. Like the delete handler, it ignores the
        /// command and calls RevertSEMObject.
        /// </summary>
        protected bool Begin_RevertSEMObject(MenuCommand command)
        {
            // Always true, because RevertSEMObject does not report failure.
            return RevertSEMObject();
        }

        /// <summary>
        /// 撤销删除对象
        /// </summary>
        /// <returns></returns>
        protected bool RevertSEMObject()
        {
            // Same grid lookup as DeleteSEMObject, so the same page and grid type are expected.
            var currentpage = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
            // The grid undoes pending deletions for its own selected rows.
            currentpage.RevertObjects();
            // Always reports handled.
            return true;
        }

        /// <summary>
        /// Completion handler for revert. It does nothing but return true.
        /// </summary>
        protected bool End_RevertSEMObject(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="targetChildrenType"></param>
        protected bool Beidou_AddSEMObject(SEMObjectType targetChildrenType)
        {
            // The flag covers only this call, so adds that reach Beidou_ExchangParent any other
            // way go through the generic parent exchange.
            this.isBeidouAdd = true;
            // The same type is passed as both child and page type. The private overload may still
            // replace both when parentCreater is visible.
            bool handled = Beidou_AddSEMObject(targetChildrenType, targetChildrenType);
            // Cleared again here because some paths in Beidou_ExchangParent return without
            // clearing it, such as a declined account confirmation.
            this.isBeidouAdd = false;

            // false means the check or the parent exchange stopped the add. true covers success, a
            // handled lock error and the early exits for excluded people.
            return handled;
        }

        /// <summary>
        /// 调整层级，添加商业兴趣
        /// </summary>
        /// <param name="targetChildrenType"></param>
        /// <param name="targetPageType"></param>
        /// <returns></returns>
        private bool Beidou_AddSEMObject(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            // The WaitCursor is disposed when the using block ends, so every return below restores
            // the cursor.
            using (new WaitCursor(this))
            {
                // When parentCreater is visible, both types become
                // sourceObject.LeastCreateSEMObjectType. The checks, the dialogs and the page
                // branches below then follow that type rather than the argument.
                if (parentCreater.Visible)
                {
                    // Assigns the same value to targetChildrenType and targetPageType in one
                    // statement.
                    targetPageType = targetChildrenType = this.sourceObject.LeastCreateSEMObjectType;
                }
                // Beidou_CheckCanAdd has already shown its own message box when it returns false.
                if (!Beidou_CheckCanAdd(targetPageType))
                {
                    // Stops before any parent change, so the tree and pages stay as they were.
                    return false;
                }
                // Returns false, with no message, when a dialog was cancelled or when a WordAd has
                // no ad group with the Text display flag in scope.
                if (!Beidou_ExchangParent(targetChildrenType, targetPageType))
                    return false;

                // Everything below runs after the parent exchange, so sourceObject.CurrentParent
                // and the current page already point at the target.
                try
                {
                    // Recomputed after the parent exchange, because that exchange may have changed
                    // CurrentParent.
                    this.sourceObject.UpdateLeastParentType();
                    // Image and word ads are added on the multi-sub-tab page at index 3. Targeting
                    // types use the one at index 2.
                    if (targetPageType == SEMObjectType.ImageAd || targetPageType == SEMObjectType.WordAd)
                    {
                        //推广组创意
                        var tabControl = this.editorPane.CurrentPages[3] as BeidouMultiSubTabPage;
                        // When index 3 is not a BeidouMultiSubTabPage, nothing is added, yet the
                        // method still returns true.
                        if (tabControl != null)
                        {
                            // The selected sub-tab adds the object through its own add routine.
                            tabControl.SubTabPage.CurrentPage.AddSEMObject();
                        }

                    }
                    else if (targetPageType == SEMObjectType.Trade || targetPageType == SEMObjectType.SiteAdd)
                    {
                        //行业定向
                        var tabControl = this.editorPane.CurrentPages[2] as BeidouMultiSubTabPage;
                        // As with creatives, a different page type at index 2 makes this branch a
                        // silent no-op.
                        if (tabControl != null)
                        {

                            // Trades apply the trade form's result in this order: revert, add,
                            // delete, then status update.
                            if (targetPageType == SEMObjectType.Trade)
                            {
                                //根据业务确认：推广组下行业方案id=0，只能有一条数据，则修改
                                //处理逻辑：如果用户添加时，将树勾去掉，则将服务器相对应id数据删除
                                //                          修改行业推广组的时候才需要判断  
                                if (ToBeRevert.Count > 0)
                                {
                                    // The dialog's trade objects are reduced to TradeIDs so they
                                    // can be matched against the group's own instances. For
                                    // example, with revert ids 1 and 3 and a group holding trades
                                    // 1, 2 and 3, trades 1 and 3 are reverted.
                                    IEnumerable<long> revertIds = ToBeRevert.Select(j => ((BeidouTrade)j).TradeID).ToList();//1  3 5  4 7(以现有行业为源头)
                                    // The cast means CurrentParent must be a BeidouAdGroup here.
                                    // Only trades already in AdgroupTrade with a matching TradeID
                                    // are reverted.
                                    List<SEMObjectBase> tradesToRevert = ((BeidouAdGroup)sourceObject.CurrentParent).AdgroupTrade.Where(j => revertIds.Contains(j.TradeID)).Cast<SEMObjectBase>().ToList();
                                    // Reverts the matched objects, then refreshes the sub-page
                                    // grid so the restored rows appear.
                                    SEMObjectManagementManager.Manager.RevertObjects(tradesToRevert);
                                    ((tabControl.SubTabPage.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).RefreshGrid();

                                }
                                // New trades are added as a range under the current parent on the
                                // selected sub-page.
                                if (ToAddTrade.Count > 0)
                                {
                                    (tabControl.SubTabPage.CurrentPage as BeidouGenericTabPage).AddSEMObjectRange(sourceObject.CurrentParent, ToAddTrade);

                                }
                                // Deletes go through the same TradeID matching as reverts, so a
                                // trade the group does not hold is skipped.
                                if (ToDelTrade.Count > 0)
                                {
                                    // The ids are copied into a list first, so Contains checks a
                                    // fixed set while the group's trades are filtered.
                                    IEnumerable<long> delIds = ToDelTrade.Select(j => ((BeidouTrade)j).TradeID).ToList();//1 3 5 4 7  
                                    // Selects the group's own trade objects whose TradeID is in
                                    // the delete set. The grid then deletes these instances rather
                                    // than the dialog's objects.
                                    List<SEMObjectBase> tradesToDelete = ((BeidouAdGroup)sourceObject.CurrentParent).AdgroupTrade.Where(j => delIds.Contains(j.TradeID)).Cast<SEMObjectBase>().ToList();
                                    ((tabControl.SubTabPage.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(tradesToDelete);
                                }
                                // Trades to update have their LocalStatus set to New, using the
                                // property name taken from BeidouTradeProperty.
                                if (ToBeUpdate.Count > 0)
                                    SEMObjectManagementManager.Manager.UpdateObjects(ToBeUpdate, BeidouTradeProperty.LocalStatus.ToString(), SEMObjectStatus.New);


                            }

                            else if (targetPageType == SEMObjectType.SiteAdd)
                            {
                                //9.1.2版本自选推广组没有自选网站选项
                                if (this.sourceObject.CurrentParent is BeidouAdGroup && ((BeidouAdGroup)this.sourceObject.CurrentParent).TargetRangeType == AdgroupTargetRangeType.All)
                                {
                                    // An ad group whose target range is All cannot take chosen
                                    // sites. This returns false after the message, and the
                                    // WaitCursor is still released.
                                    SageMessageBox.Show("推广组的投放网络均为全网，无法设置自选网站。");
                                    // This is the only false returned after the parent exchange
                                    // has already moved the tree and page.
                                    return false;
                                }
                                // Chosen sites use the sub-page's normal add routine, not the
                                // pending lists.
                                tabControl.SubTabPage.CurrentPage.AddSEMObject();
                            }
                        }

                    }
                    else if (targetPageType == SEMObjectType.Interest)
                    {
                        // Interests are applied on the editor's current page itself, and the
                        // dialog's objects are used directly with no TradeID matching.
                        var currentPage = this.editorPane.CurrentPage as BeidouGenericTabPage;
                        // Same order as trades: revert, add, delete, update to New.
                        if (ToBeRevert.Count > 0)
                            SEMObjectManagementManager.Manager.RevertObjects(ToBeRevert);
                        if (ToAddTrade.Count > 0)
                            currentPage.AddSEMObjectRange(sourceObject.CurrentParent, ToAddTrade);
                        if (ToDelTrade.Count > 0)
                            (currentPage.PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(ToDelTrade);
                        if (ToBeUpdate.Count > 0)
                            SEMObjectManagementManager.Manager.UpdateObjects(ToBeUpdate, "LocalStatus", SEMObjectStatus.New);

                    }
                    else if (targetPageType == SEMObjectType.ExcludeInterest)
                    {
                        // Excluded interests follow the interest branch: revert, add, delete,
                        // update, all on the current page.
                        if (ToBeRevert.Count > 0)
                            SEMObjectManagementManager.Manager.RevertObjects(ToBeRevert);
                        if (ToAddTrade.Count > 0)
                            (editorPane.CurrentPage as BeidouGenericTabPage).AddSEMObjectRange(sourceObject.CurrentParent, ToAddTrade);
                        if (ToDelTrade.Count > 0)
                            ((this.editorPane.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(ToDelTrade);
                        if (ToBeUpdate.Count > 0)
                            SEMObjectManagementManager.Manager.UpdateObjects(ToBeUpdate, "LocalStatus", SEMObjectStatus.New);

                    }
                    else if (targetPageType == SEMObjectType.ExcludePeople)
                    {
                        // Excluded people get their own dialog here. A declined account
                        // confirmation ends the add as handled, with no changes.
                        if (!AccountConfirmManagement.ConfirmAccount())
                        {
                            // Returns true, so the caller sees the add as handled even though
                            // nothing changed.
                            return true;
                        }
                        // This dialog only works on a single ad group. Any other parent ends the
                        // add silently as handled.
                        var group = this.sourceObject.CurrentParent as BeidouAdGroup;
                        // A null result from the "as" cast means the current parent is not an ad
                        // group.
                        if (group == null)
                        {
                            // Also returns true, not false.
                            return true;
                        }

                        // The editor gets the group's grandparent as the account and the next
                        // ancestor up, so the group must sit under a campaign under an account.
                        // The dialog is disposed when the using block ends.
                        using (BeidouVTEditor dlg = new BeidouVTEditor(group.Parent.Parent as SEMAccountBase, group.Parent.Parent.Parent, group))
                        {
                            // Switches the editor to its exclusion layout before it is shown.
                            dlg.SetLayoutForExclude();
                            // Results are applied only when the user confirms. Cancel leaves the
                            // pending lists as they were.
                            if (DialogResult.OK == dlg.ShowDialog())
                            {
                                // The out parameters replace three of the shared lists. ToBeUpdate
                                // is not touched, so it keeps whatever an earlier dialog left.
                                dlg.GetExcludeResult(group, out ToAddTrade, out ToDelTrade, out ToBeRevert);
                                // Each list is checked for null before use. The order is revert,
                                // add, then delete.
                                if (ToBeRevert != null && ToBeRevert.Count > 0)
                                    SEMObjectManagementManager.Manager.RevertObjects(ToBeRevert);
                                // Adds the new excluded people under the current parent.
                                if (ToAddTrade != null && ToAddTrade.Count > 0)
                                    (editorPane.CurrentPage as BeidouGenericTabPage).AddSEMObjectRange(sourceObject.CurrentParent, ToAddTrade);

                                // Deletes the dropped entries through the current page's grid.
                                if (ToDelTrade != null && ToDelTrade.Count > 0)
                                    ((this.editorPane.CurrentPage as BeidouGenericTabPage).PageGridView as SEMObjectGenericGridViewBase).DeleteObjectsForBeidou(ToDelTrade);


                            }
                        }

                    }
                    //在这里使用父值
                    else
                    {
                        // Any other type is added by the current page's own add routine, under the
                        // parent chosen during the exchange.
                        this.editorPane.CurrentPage.AddSEMObject();
                    }

                }
                catch (ParentLockedException pe)
                {
                    // A locked parent is logged and shown to the user.
                    ExceptionHandler.LogError(pe);
                    // Shows the exception's message with the error caption, owned by this panel.
                    SageMessageBox.Show(this, pe.Message, SR.MessageBox_Caption_Error);
                    // Returns true, so a locked parent counts as handled rather than refused.
                    return true;
                }

            }
            // Reached after every branch that did not return early.
            return true;


        }



        /// <summary>
        /// 尝试交换上级
        /// </summary>
        /// <param name="targetChildrenType"></param>
        /// <param name="targetPageType"></param>
        /// <returns></returns>
        protected bool Beidou_ExchangParent(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            // Captured before any dialog runs, so comparing it with result later shows whether the
            // working parent moved.
            var parent = this.sourceObject.CurrentParent;
            //如果是文字创意，判断是否存在展现类型为固定的推广组，没有，不允许
            if (targetPageType == SEMObjectType.WordAd)
            {
                // Word ads need at least one ad group in scope with the Text display flag. A
                // parent type outside the three cases leaves isPass true.
                var isPass = true;
                // Account scope looks two levels down to ad groups, campaign scope one level down,
                // and ad-group scope checks only itself.
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // A campaign passes when any of its ad groups has the flag. The account
                        // passes when any campaign does.
                        isPass = this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => (short)(((BeidouAdGroup)adgroup).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text)).Count() > 0).Count() > 0;
                        break;
                    case SEMObjectType.Campaign:
                        // Each child is cast to BeidouAdGroup, so the campaign's children must all
                        // be ad groups.
                        isPass = this.sourceObject.CurrentParent.Children.Where(adgroup => (short)(((BeidouAdGroup)adgroup).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text)).Count() > 0;
                        break;
                    case SEMObjectType.AdGroup:
                        // DisplayType is tested as a flag set. For example, a value holding Text
                        // and another flag keeps Text after the AND, so it passes. A value without
                        // the Text bit gives 0 and fails.
                        isPass = (short)(((BeidouAdGroup)this.sourceObject.CurrentParent).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text);
                        break;
                }

                // Returns false with no message, unlike Beidou_CheckCanAdd.
                if (!isPass)
                    return false;
            }

            //每次都尝试
            SEMObjectBase result;
            bool isCancel;
            // During a trade add, the trade form chooses the target group and fills all four
            // pending lists. Both are used later by Beidou_AddSEMObject.
            if (this.isBeidouAdd && targetChildrenType == SEMObjectType.Trade)
            { 
                  // The form opens on the parent captured before the exchange.
                  AddTradeForm addTradeForm = new AddTradeForm(parent);
                  if (addTradeForm.ShowDialog() == DialogResult.OK)
                  {
                      // The group selected in the form becomes the new working parent.
                      result = addTradeForm.AdGroup;
                      // The form's lists replace the fields by reference. They are not copied.
                      ToAddTrade = addTradeForm.ToAddTrade;
                      ToDelTrade = addTradeForm.ToDelTrade;
                      ToBeUpdate = addTradeForm.ToUpdateTrade;
                      ToBeRevert = addTradeForm.ToRevertTrade;
                      isCancel = false;
                  }
                  else
                  {
                      // A cancelled form leaves the pending lists as they were and makes this
                      // method return false.
                      isCancel = true;
                      result = null;
                  }
                  // Cleared whether the form was confirmed or cancelled.
                  isBeidouAdd = false;

            }
            //添加排除兴趣
            else if (isBeidouAdd)
            {
                // Interests and excluded interests open AddBeidouInterestDlg, which needs the
                // account confirmation first.
                if (targetChildrenType == SEMObjectType.Interest || targetChildrenType == SEMObjectType.ExcludeInterest)
                {
                    // A declined confirmation counts as a cancel, and isBeidouAdd is left as it
                    // is.
                    if (AccountConfirmManagement.ConfirmAccount())
                    {
                        // The dialog gets the captured parent and the child type, so the same
                        // dialog serves both interests and excluded interests.
                        AddBeidouInterestDlg dlg = new AddBeidouInterestDlg(parent, targetChildrenType);

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The out parameters come in the order add, delete, revert, update,
                            // which is not the order of the fields.
                            dlg.GetResult(out ToAddTrade, out ToDelTrade, out ToBeRevert, out ToBeUpdate);
                            // The dialog's target group becomes the new working parent.
                            result = dlg.TargetGroup; //修改
                            isCancel = false;
                        }
                        else
                        {
                            // A cancelled dialog leaves the lists untouched and returns false
                            // below.
                            isCancel = true;
                            result = null;
                        }
                        // Cleared after the dialog closes, whatever the result.
                        isBeidouAdd = false;
                    }
                    else
                    {
                        // With no confirmation, result is null and the method returns false below.
                        isCancel = true;
                        result = null;
                    }

                }
                else
                {
                    // Other types during an add use the generic exchange, which is also told the
                    // current page type.
                    SEMObjectDesignUtils.TryExchangeParent(parent, targetChildrenType, out result, out isCancel, editorPane.CurrentPage.PageType);
                }
            }
            else
            {
                // Outside an add, the generic exchange decides result and isCancel.
                SEMObjectDesignUtils.TryExchangeParent(parent, targetChildrenType, out result, out isCancel, editorPane.CurrentPage.PageType);
            }
            // A cancel returns before any tree or page change.
            if (isCancel)
            {
                return false;
            }

            // Switches when the parent moved or the visible page differs from the target.
            // Otherwise it only reselects the tree node.
            if (parent != result || editorPane.CurrentPage.PageType != targetPageType)
            {
                // Set during the switch so that OnBeidouTreeNodeChanged, when reached through
                // Beidou_SetTreeParent, only records the parent. The page setup then runs once in
                // the explicit call below.
                ignoreEvent = true;
                // Stays null for types that have no multi-sub-tab page, and is then passed on as
                // null.
                BeidouMultiSubTabPage subPageCon = null;
                // Creatives use the sub-tab page at index 3 and targeting types the one at index
                // 2. Each index is used only when the page array is long enough.
                if (targetPageType == SEMObjectType.ImageAd || targetPageType == SEMObjectType.WordAd)
                {
                    // Requires more than four pages, which is stricter than index 3 alone needs.
                    if (editorPane.CurrentPages.Length > 4)
                    {
                        // The sub-page changes its inner page type before the outer page switch.
                        subPageCon = editorPane.CurrentPages[3] as BeidouMultiSubTabPage;
                        // A page of a different type at index 3 is skipped, and subPageCon stays
                        // null.
                        if (subPageCon != null)
                            subPageCon.UpdatePageType(targetPageType);
                    }

                }
                else if (targetPageType == SEMObjectType.Trade ||
                    targetPageType == SEMObjectType.SiteAdd ||
                    targetPageType == SEMObjectType.Device)
                {
                    // Requires more than three pages before index 2 is used.
                    if (editorPane.CurrentPages.Length > 3)
                    {
                        // Same update for the targeting sub-page, including Device.
                        subPageCon = editorPane.CurrentPages[2] as BeidouMultiSubTabPage;
                        // Skipped when index 2 is not a multi-sub-tab page.
                        if (subPageCon != null)
                            subPageCon.UpdatePageType(targetPageType);
                    }

                }

                // The tree is moved only when a new parent was chosen. A page-only change keeps
                // the current node.
                if (parent != result)
                {
                    // Moves the tree to the new parent while ignoreEvent is still true.
                    Beidou_SetTreeParent(result, subPageCon, targetPageType);
                }
                // Switches the outer page while events are still suppressed.
                editorPane.SwitchCurrentPage(targetPageType);
                // Cleared before the next call so that its page setup runs.
                ignoreEvent = false;
                // This call runs the parent setup for the new page once, with the sub-page and
                // type.
                OnBeidouTreeNodeChanged(result, subPageCon, targetPageType);

                // Ad-group pages are cleared and switched to again, so they are rebuilt for the
                // new parent.
                if (targetPageType == SEMObjectType.AdGroup)
                {
                    // Clears the current page before the second switch.
                    editorPane.CleanCurrentPage();
                    editorPane.SwitchCurrentPage(targetPageType);
                }
            }
            else if (parent != null)
            {
                if (parent != result)
                {
                    Beidou_SetTreeParent(result, null, targetPageType);
                }
                else
                {
                    // The parent and page are unchanged here, so the existing parent node is
                    // selected again in the tree.
                    beidouTreePanel.AdObjTree.SelectTreeNode(parent);
                }
            }
            // true means the exchange went ahead. The caller goes on to apply the pending lists.
            return true;
        }


        /// <summary>
        /// Waits for the tree to finish building, records the new working parent, and selects its
        /// node. A null parent selects the first root node.
        /// </summary>
        private void Beidou_SetTreeParent(SEMObjectBase parent, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            // Busy-waits while pumping window messages. Other UI events can run in the meantime,
            // before this method continues.
            while (!beidouTreePanel.AdObjTree.AdObjectTreeInitialized)
            {
                // Processes pending messages so the tree's initialization can complete on this
                // same thread.
                Application.DoEvents();
            }
            // No Data.
            if (parent == null && beidouTreePanel.AdObjTree.GetTreeViewObject().Nodes.Count == 0)
            {
                // An empty tree with no parent leaves nothing to select.
                return;
            }

            // 更新当前工作上级
            BeidouTree_SEMObjectTreeNodeChanged(parent, multab, type);


            // 如果为空，选择管理中心节点
            if (parent == null)
            {
                // A null parent selects the tree's first root node.
                beidouTreePanel.AdObjTree.GetTreeViewObject().SelectedNode = beidouTreePanel.AdObjTree.GetTreeViewObject().Nodes[0];
            }
            else // 否则选择当前工作上级节点。
            {
                // Sets CurrentParent again just before selection, so the node that gets selected
                // is this parent.
                sourceObject.CurrentParent = parent;
                // Selects the node for the new parent.
                beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
            }
        }

        /// <summary>
        /// Records the parent and updates the page, then updates the middle panel's navigation link
        /// to match.
        /// </summary>
        private void BeidouTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            // Runs the shared parent and page update first.
            OnBeidouTreeNodeChanged(semObject, multab, type);
            // The navigation link is updated even when the page setup was skipped because
            // ignoreEvent was set.
            middlePanel.SetNavigateLink(semObject);
        }

        /// <summary>
        /// Records the new working parent and, unless events are suppressed, sets up the current
        /// page for it.
        /// </summary>
        private void OnBeidouTreeNodeChanged(SEMObjectBase semObject, BeidouMultiSubTabPage multab, SEMObjectType type)
        {
            // Only the Normal and Beidou view modes react. Any other mode returns without changes.
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Normal && QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.Beidou)
            {
                return;
            }
            // Calls from another thread are re-run on the UI thread through a synchronous Invoke.
            if (this.InvokeRequired)
            {
                // The lambda captures the three arguments, so the same call is repeated on the UI
                // thread.
                MethodInvoker mi = () => OnBeidouTreeNodeChanged(semObject, multab, type);
                // Invoke waits until the UI thread has run the call.
                this.Invoke(mi);
            }
            else
            {
                // CurrentParent is recorded even while ignoreEvent is set, so suppressed calls
                // still track the parent.
                this.sourceObject.CurrentParent = semObject;
                if (!ignoreEvent)
                {
                    // Suppressed around BeidouSetParent, so any nested call back into this method
                    // only records the parent.
                    ignoreEvent = true;
                    // Sets up the page for the parent, using the given sub-page and type.
                    editorPane.BeidouSetParent(multab, type);
                    // Cleared after BeidouSetParent returns.
                    ignoreEvent = false;
                    // The middle panel is disabled while the current parent is locked.
                    middlePanel.Enabled = !sourceObject.LockedParent;
                    // Updates the tab control for the new parent.
                    editorPane.SetTabControlStatus();

                    if (semObject == null)
                    {
                        // A null parent clears the ad page.
                        editorPane.ClearCurrentAdPagePage();
                    }

                }
            }
        }

        /// <summary>
        /// A bulk add is the import case of Beidou_BulkProcessSEMObject.
        /// </summary>
        protected bool Beidou_BulkAddSEMObject(SEMObjectType objectType, SEMObjectDetailType detailType)
        {
            return Beidou_BulkProcessSEMObject(objectType, detailType, DestinationType.Import);
        }

        /// <summary>
        /// Opens the import wizard for the current account and parent. On OK it switches to the
        /// imported type's page. It always returns true, even on cancel.
        /// </summary>
        protected bool Beidou_BulkProcessSEMObject(SEMObjectType objectType, SEMObjectDetailType detailType, DestinationType destinationType)
        {
            //将当前节点的上级（非服务层一级）类型传递给向导

            TitleObject titleObject = new TitleObject() { Account = SEMObjectManagementManager.Manager.CurrentAccount, DestParent = QuickEditorSourceObject.Instance.CurrentParent, ObjectType = objectType, DetailType = detailType };
            // The wizard gets the current account, the current parent from the shared
            // QuickEditorSourceObject, and the object types. It is disposed when the using block
            // ends.
            using (BeidouImportWizard wizard = new BeidouImportWizard(titleObject, destinationType))
            {
                // Lets the wizard move the tree to another parent through JumpToCurrentParent.
                wizard.JumpToCurrentParent = JumpToCurrentParent;
                // Page and parent are changed only when the wizard ends with OK.
                if (DialogResult.OK == wizard.ShowDialog())
                {
                    //导向完成后，跳到需要的页面
                    editorPane.SwitchCurrentPage(objectType);
                    // Resets the page's parent after the switch, so the page shows objects under
                    // the current parent.
                    editorPane.SetParent();
                }

            }
            // Returned whether the wizard was confirmed or cancelled.
            return true;
        }

        //跳转到其它
        public void JumpToCurrentParent(SEMObjectBase obj)
        {
            // Sets the shared parent first, so the node selected next matches it.
            QuickEditorSourceObject.Instance.CurrentParent = obj;
            // Selects that node in the tree.
            beidouTreePanel.AdObjTree.SelectTreeNode(QuickEditorSourceObject.Instance.CurrentParent);
        }

        /// <summary>
        /// 投放网络为全网的，不允许添加过滤类
        /// 投放网投放网络自选+展现类型不为贴片的行业定向 或者投放网络自选+兴趣-不限的兴趣定向 或者投放网络自选+关键词兴趣时添加关键词定向
        /// </summary>
        protected bool Beidou_CheckCanAdd(SEMObjectType targetPageType)
        {
            #region 添加自选网站 选择全网时
            // Each block below runs only for its own target type, and types not listed pass. Scope
            // depends on CurrentParentType: account scope checks ad groups two levels down,
            // campaign scope one level down, and ad-group scope only the group itself. Any other
            // parent type leaves isPass true.
            if (targetPageType == SEMObjectType.SiteAdd)
            {
                // For chosen sites, at least one group in scope must use a customized delivery
                // range. Under an account this looks one level deeper. For example,
                // two children where only one has a Customize group still passes.
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // For an ad group parent the text stays null, and C# concatenates
                        // null as empty, so the message starts directly with the rule.
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => ((BeidouAdGroup)adgroup).TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom).Count() > 0).Count() > 0); text = "账户下没有";

                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup => ((BeidouAdGroup)adgroup).TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom).Count() > 0); text = "推广计划下没有";
                        break;
                    case SEMObjectType.AdGroup:
                        isPass = ((BeidouAdGroup)this.sourceObject.CurrentParent).TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom;
                        break;
                }
                if (!isPass)
                {  //投放网络为全网的, 不允许添加过滤对象
                    SageMessageBox.Show(text + "投放网络为自选的推广组，无法添加自选网站" + SEMObjectUtils.GetObjectTypeText(targetPageType) + "。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }


            } 
            #endregion

            #region 添加行业定向 投放网络自选且展现类型不为贴片的时候
            // Trades need an ad group with a Custom target range whose DisplayType is not
            // Suppended. For example, a Custom group with a Suppended display type fails. An
            // All-range group fails whatever its display type.
            if (targetPageType == SEMObjectType.Trade)
            {
                // text holds the scope prefix for the message. It stays null when the parent is an
                // ad group.
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => ((BeidouAdGroup)adgroup).TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom && ((BeidouAdGroup)adgroup).DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.Suppended).Count() > 0).Count() > 0);
                        text = "账户下没有";
                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup => ((BeidouAdGroup)adgroup).TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom && ((BeidouAdGroup)adgroup).DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.Suppended).Count() > 0);
                        text = "推广计划下没有";
                        break;
                    case SEMObjectType.AdGroup:
                        var group = ((BeidouAdGroup)this.sourceObject.CurrentParent);
                        isPass = group.TargetRangeType == GarveRel.Beidou.Entity.AdgroupTargetRangeType.Custom && group.DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.Suppended;
                        break;
                }
                if (!isPass)
                {   //投放网络为自选 展现类型为非贴片的推广组
                    SageMessageBox.Show(text + "投放网络为自选并且展现类型为非贴片的推广组，无法添加行业" + SEMObjectUtils.GetObjectTypeText(targetPageType) + "。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }

            }
            #endregion

            #region 添加关注指定关键词（行为）  关键词兴趣定向
            // Keywords need an ad group whose AdGroupTargetType is Query.
            if (targetPageType == SEMObjectType.BeidouKeyword)
            {
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => ((BeidouAdGroup)adgroup).AdGroupTargetType == GarveRel.Beidou.Entity.AdgroupTargetInfoType.Query).Count() > 0).Count() > 0);
                        text = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup => ((BeidouAdGroup)adgroup).AdGroupTargetType == GarveRel.Beidou.Entity.AdgroupTargetInfoType.Query).Count() > 0);
                        text = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        isPass = ((BeidouAdGroup)this.sourceObject.CurrentParent).AdGroupTargetType == GarveRel.Beidou.Entity.AdgroupTargetInfoType.Query;
                        break;
                }
                if (!isPass)
                {
                    SageMessageBox.Show(text + "没有行为是关注指定关键词的推广组，无法添加关键词。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }

            }

            #endregion
            #region 图片创意
            // Image ads need an ad group whose DisplayType is anything but None.
            if (targetPageType == SEMObjectType.ImageAd)
            {
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => ((BeidouAdGroup)adgroup).DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.None).Count() > 0).Count() > 0);
                        text = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup => ((BeidouAdGroup)adgroup).DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.None).Count() > 0);
                        text = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        var group = ((BeidouAdGroup)this.sourceObject.CurrentParent);
                        isPass = group.DisplayType != GarveRel.Beidou.Entity.AdgroupDisplayTypes.None;
                        break;
                }
                if (!isPass)
                {
                    SageMessageBox.Show(text + "没有推广组，无法添加图片创意。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }


            }
            #endregion

            #region 兴趣
            // Interests need an ad group whose AdGroupInterestType is Custom.
            if (targetPageType == SEMObjectType.Interest)
            {
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup => ((BeidouAdGroup)adgroup).AdGroupInterestType == GarveRel.Beidou.Entity.AdgroupInterestInfoType.Custom).Count() > 0).Count() > 0);
                        text = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup => ((BeidouAdGroup)adgroup).AdGroupInterestType == GarveRel.Beidou.Entity.AdgroupInterestInfoType.Custom).Count() > 0);
                        text = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        isPass = ((BeidouAdGroup)this.sourceObject.CurrentParent).AdGroupInterestType == GarveRel.Beidou.Entity.AdgroupInterestInfoType.Custom;
                        break;
                }
                if (!isPass)
                {
                    SageMessageBox.Show(text + "没有兴趣为自选的推广组，无法添加兴趣。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }


            }
            #endregion

            #region 文字创意
            // Word ads need the Text bit in DisplayType, using the same mask test as
            // Beidou_ExchangParent.
            if (targetPageType == SEMObjectType.WordAd)
            {
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Where(adgroup =>  (short)(((BeidouAdGroup)adgroup).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text)).Count() > 0).Count() > 0);
                        text = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        isPass = (this.sourceObject.CurrentParent.Children.Where(adgroup =>  (short)(((BeidouAdGroup)adgroup).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text)).Count() > 0);
                        text = "推广计划下";
                        break;
                    case SEMObjectType.AdGroup:
                        isPass = (short)(((BeidouAdGroup)this.sourceObject.CurrentParent).DisplayType & GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text) == (short)(GarveRel.Beidou.Entity.AdgroupDisplayTypes.Text);
                        break;
                }
                if (!isPass)
                {
                    SageMessageBox.Show(text + "没有展现类型为固定的推广组，无法添加文字创意。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }


            }
            #endregion

            // Exclusion types only need at least one ad group in scope. With an ad-group parent
            // there is no case in the switch, so the check always passes.
            if (targetPageType == SEMObjectType.SiteDel ||
                targetPageType == SEMObjectType.QtWordDel ||
                targetPageType == SEMObjectType.ExcludeInterest ||
                targetPageType == SEMObjectType.ExcludeIp ||
                targetPageType == SEMObjectType.ExcludePeople)
            {
                bool isPass = true; string text = null;
                switch (this.sourceObject.CurrentParentType)
                {
                    case SEMObjectType.Account:
                        // An account passes when any of its campaigns has at least one child.
                        isPass = this.sourceObject.CurrentParent.Children.Where(cam => cam.Children.Count() > 0).Count() > 0;
                        text = "账户下";
                        break;
                    case SEMObjectType.Campaign:
                        // A campaign passes when it has any child.
                        isPass = this.sourceObject.CurrentParent.Children.Count() > 0;
                        text = "推广计划下";
                        break;
                }
                if (!isPass)
                {
                    // The message names the blocked action through GetTypeText.
                    SageMessageBox.Show(text + string.Format("没有推广组，无法{0}。", GetTypeText(targetPageType)),
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return false;
                }
            }
            // All checks passed, or the type has no rule here.
            return true;
        }

         /// <summary>
         /// Maps each exclusion type to its menu-item resource text for the message above. Device
         /// and any unlisted type return string.Empty.
         /// </summary>
         private string GetTypeText(SEMObjectType type)
         {
             string text = string.Empty;
             switch (type)
             {
                 case SEMObjectType.SiteDel:
                     text = SR.BeidouTreePanel_MenuItem_AddExcludeSite;
                     break;
                 case SEMObjectType.QtWordDel:
                     text = SR.BeidouTreePanel_MenuItem_AddExcludeWord;
                     break;
                 case SEMObjectType.ExcludeInterest:
                     text = SR.BeidouTreePanel_MenuItem_AddExcludeIT;
                     break;
                 case SEMObjectType.ExcludeIp:
                     text = SR.BeidouTreePanel_MenuItem_AddExcludeIP;
                     break;
                 case SEMObjectType.ExcludePeople:
                     text = SR.BeidouTreePanel_MenuItem_AddExcludePeople;
                     break;
                 case SEMObjectType.Device:
                     break;
             }
             return text;
         }

    }
}
