/*
 * Handles the editor panel's toolbar actions (add, copy, paste, delete, revert, activate) and its
 * account download commands. Editing actions first make the view mode (chain or monitor) fit the
 * object type. ExchangParent and SetTreeParent then move the tree selection and current page to a
 * parent that can hold that type, and the work goes to the current page's grid view. The shared
 * ignoreEvent flag stays true while tree and page are switched, and one tree-changed notification
 * is raised afterwards. Download commands check the account and sync permission, then call
 * DownloadSEMObject, whose two flags pick the download path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.EditorPanel;
using GarveRel.Search.AdManagement.KR;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjectManagement;
using GarveRel.AutoUpdate;
using DesignBeidouLibrary= GarveRel.Beidou.Design;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Controls;

namespace GarveRel.Search.AdManagement
{
    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// Refreshes the keyword page by re-activating its control, and does nothing when any other
        /// page is current.
        /// </summary>
        void RefreshKeywordPage()
        {
            if (editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                editorPane.CurrentPage.ActiveControl();
            }
        }        

        #region 工具栏操纵函数

        /// <summary>
        /// Keywords live in the ad object tree, so monitor mode is left before the recommend dialog
        /// opens. Returns true in every path, including when the dialog is cancelled.
        /// </summary>
        private bool AddKeywords()
        {
            using (GarveRel.Search.Presentation.WaitCursor wc = new GarveRel.Search.Presentation.WaitCursor(this))
            {
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorMode)
                {
                    SwitchMode(SEMViewMode.ChainMode);
                }
                using (KeywordRecommendForm keywordRecommendForm = new KeywordRecommendForm(sourceObject.CurrentParent, true))
                {

                    if (DialogResult.Yes == keywordRecommendForm.ShowDialog())
                    {
                        // The dialog may have picked a different parent than the one in the tree.
                        // The tree is moved to it only when it differs, which avoids a redundant
                        // reselection.
                        SEMObjectBase targetParnetObj = keywordRecommendForm.GetTargetParent();
                        keywordRecommendForm.Close();
                        // ignoreEvent suppresses tree and page change handlers while the tree and
                        // page are switched. A single explicit notification for the new parent
                        // follows once the flag is cleared.
                        ignoreEvent = true;
                        if (sourceObject.CurrentParent != targetParnetObj)
                        {
                            SetTreeParent(targetParnetObj);
                        }
                        editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);

                        ignoreEvent = false;
                        OnSEMObjectTreeNodeChanged(targetParnetObj);
                    }

                    // Checked whatever the dialog returned, so keyword assembling can start even
                    // when the user did not confirm with Yes.
                    if (keywordRecommendForm.NeedBeginKeywordsAssemble)
                    {
                        this.RunKeywordsAssemble();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same type for the child and the page, for callers where the tree type and the
        /// page type match.
        /// </summary>
        private bool AddSEMObject(SEMObjectType targetChildrenType)
        {
            return AddSEMObject(targetChildrenType, targetChildrenType);
        }

        /// <summary>
        /// Does nothing when the mode is already current. Otherwise it reselects the stored
        /// selection of the tree that belongs to the new mode and raises that tree's change
        /// handler, so the editor pane follows the new tree.
        /// </summary>
        private void SwitchMode(SEMViewMode mode)
        {
            if (mode != QuickEditorSourceObject.Instance.CurrentViewMode)
            {
                QuickEditorSourceObject.Instance.CurrentViewMode = mode;
                if (mode == SEMViewMode.MonitorMode)
                {
                    taskPane.MonitorTree.SelectTreeNode(taskPane.MonitorTree.SelectedObj);
                    OnSEMMonitorTreeNodeChanged(taskPane.MonitorTree.SelectedObj);
                    return;
                }
                taskPane.AdObjTree.SelectTreeNode(taskPane.AdObjTree.SelectedObj);
                OnSEMObjectTreeNodeChanged(taskPane.AdObjTree.SelectedObj);
                // Only chain mode updates the middle panel's navigation link; the monitor branch
                // has already returned.
                phoenixMiddlePanel.SetNavigateLink(taskPane.AdObjTree.SelectedObj);
            }
        }

        /// <summary>
        /// Object types that belong to the monitor tree. The array is built on first read and the
        /// same instance is returned afterwards.
        /// </summary>
        private SEMObjectType[] MonitorSEMObjectTypes
        {
            get
            {
                if (_monitorSEMObjectTypes == null)
                {
                    _monitorSEMObjectTypes = new SEMObjectType[] { SEMObjectType.Monitor, SEMObjectType.Folder };
                }
                return _monitorSEMObjectTypes;
            }
        }

        /// <summary>
        /// 传入的SEMObjectType可能是二级树的，而部分One和One详细页被调整，添加群组或创意时需要传入页面的SEMObjectType
        /// </summary>
        private bool AddSEMObject(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            using (GarveRel.Search.Presentation.WaitCursor wc = new GarveRel.Search.Presentation.WaitCursor(this))
            {
                // Material types need chain mode and monitor types need monitor mode. A type in
                // neither list leaves the mode unchanged.
                if (MaterialSEMObjectTypes.Contains(targetChildrenType) && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorMode)
                {
                    SwitchMode(SEMViewMode.ChainMode);
                }
                else if (MonitorSEMObjectTypes.Contains(targetChildrenType) && QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.ChainMode)
                {
                    SwitchMode(SEMViewMode.MonitorMode);
                }


                // 优化快速添加Rrab 对象
                if (parentCreater.Visible)
                {
                    // When the parent creator is visible, both types are replaced by the lowest
                    // type that may be created next. The quick-add then creates that level instead
                    // of the requested one.
                    targetPageType = sourceObject.LeastCreateSEMObjectType;
                    targetChildrenType = sourceObject.LeastCreateSEMObjectType;
                }

                // Returns false only when no suitable parent can be reached and the user must
                // select one. No object is added in that case.
                if (!ExchangParent(targetChildrenType, targetPageType))
                {
                    return false;
                }
                try
                {
                    // The least parent type is updated before the page adds the object, so the
                    // next quick-add sees the new level.
                    sourceObject.UpdateLeastParentType();
                    editorPane.CurrentPage.AddSEMObject();
                }
                catch (ParentLockedException ex)
                {
                    ExceptionHandler.LogError(ex);
                    SageMessageBox.Show(this,ex.Message, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Error);
                }
            }
            return true;
        }


        /// <summary>
        /// The current page's grid view is expected to derive from SEMObjectGenericGridViewBase.
        /// The cast result is used directly, so any other grid view type would throw here.
        /// </summary>
        private bool CopySEMObject(ClipboardType type)
        {
            (editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase).SetClipboardObjects(type);
            return true;
        }

        /// <summary>
        /// Returns true only when the paste reached the grid view. Every limit check or cancelled
        /// confirmation returns false before anything is pasted.
        /// </summary>
        private bool PasteSEMObject()
        {
            //方法参照原PhoenixEditorPanel.PasteObject()
            ClipboardObject clipObject = ClipboardObject.SingletonInstance;

            if (ClipboardEngine.IsClipboardEffective())
            {
                SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                // Folder copies are capped at 20 folders per account. Example: 17 existing folders
                // and 5 copied gives 22, over 20, so the warning reports 5 copied and 3 still
                // allowed.
                if (clipObject.ObjectType == SEMObjectType.Folder && clipObject.ClipboardType == ClipboardType.Copy)
                {
                    int currentFolderCount = account.Folders == null ? 0 : account.FoldersCount;
                    // 新建和复制份数如果超出20个文件夹 判断
                    if (currentFolderCount >= 20)
                    {
                        SageMessageBox.Show(SR.AccountFolders_Count_Warning(20),
                            SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    // 复制份数如果超出
                    else if (currentFolderCount + clipObject.CopiedObjects.SEMObjects.Count > 20)
                    {
                        SageMessageBox.Show(SR.AccountFolders_BatchCount_Warning(
                                clipObject.CopiedObjects.SEMObjects.Count,
                                20 - currentFolderCount,
                                20),
                            SR.MessageBox_Caption_Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // account.Folders is never null: its getter creates an empty collection on
                    // first read.
                    long currentMonitorCount = GetMonitorsInFolders(account.Folders.Cast<PhoenixFolder>());
                    // Counts monitors on both sides: those already in the account's folders and
                    // those inside the copied folders. Together they may not pass 2000.
                    long copiedMonitorCounts = GetMonitorsInFolders(clipObject.CopiedObjects.SEMObjects.Cast<PhoenixFolder>());

                    if (currentMonitorCount + copiedMonitorCounts > 2000L)
                    {
                        SageMessageBox.Show(
                            SR.AccountMonitors_BatchCount_Warning(
                                copiedMonitorCounts,
                                (2000L - currentMonitorCount),
                                2000),
                            SR.MessageBox_Caption_Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // The enum values are compared as numbers. When the lowest creatable type is
                // smaller than the copied type and is not Account, the user may create that parent
                // first. The paste then goes on against it.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.ChainMode)
                {
                    if (sourceObject.LeastCreateSEMObjectType != SEMObjectType.Account
                        && (int)sourceObject.LeastCreateSEMObjectType < (int)clipObject.ObjectType)
                    {
                        if (DialogResult.OK
                            == SageMessageBox.Show(SR.QuickEdit_Paste_NullParentMessage(sourceObject.LeastCreateSEMObjectType.GetObjectTypeText()),
                            SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                        {
                            AddSEMObject(sourceObject.LeastCreateSEMObjectType);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorMode)
                {
                    SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                    if (clipObject.ObjectType == SEMObjectType.Monitor && currentAccount != null)
                    {
                        // Monitors need a folder to go into. Only folders not deleted locally or
                        // on the server count, and with none left the user may create one.
                        if (currentAccount.Folders.Where(x => x.LocalStatus != SEMObjectStatus.Deleted && x.ServerStatus != SEMObjectServerStatus.Deleted).Count() <= 0)
                        {
                            if (DialogResult.OK
                                    == SageMessageBox.Show(SR.QuickEdit_Paste_NullParentMessage(SEMObjectType.Folder.GetObjectTypeText()),
                                    SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                            {
                                AddSEMObject(SEMObjectType.Folder);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

                }

                var targetChildrenType = clipObject.ObjectType;
                var targetPageType = clipObject.ObjectType;

                // ExchangParent moves the tree and page to a parent that can receive the copied
                // type. When it returns false, nothing is pasted and the method falls through to
                // return false.
                if (ExchangParent(targetChildrenType, targetPageType))
                {
                    // 判断足不足夠剪切
                    if (clipObject.ObjectType == SEMObjectType.Monitor
                        && clipObject.ClipboardType == ClipboardType.Copy
                        && sourceObject.CurrentViewMode == SEMViewMode.MonitorMode)
                    {
                        // Only monitors in the target folder that are not deleted locally or on
                        // the server count as present.
                        IEnumerable<SEMObjectBase> comCurrentMonitors = sourceObject.CurrentParent.Children
                            .Where(x => x.LocalStatus != SEMObjectStatus.Deleted && x.ServerStatus != SEMObjectServerStatus.Deleted);
                        long currentInFolderCount = comCurrentMonitors.Count();

                        // The union with MonitorCompare drops copied monitors that match ones
                        // already in the folder, so only truly new monitors count. Example: 10 in
                        // the folder, 5 copied, 2 matching gives a union of 13 and 3 new.
                        IEnumerable<SEMObjectBase> comMonitors = clipObject.CopiedObjects.SEMObjects.Union(comCurrentMonitors, new MonitorCompare());
                        long currentCount = GetMonitorsInFolders(account.Folders.Cast<PhoenixFolder>());
                        long inFolderCount = comMonitors.Count() - currentInFolderCount;

                        // The warning still reports the full copied count, not only the new
                        // monitors.
                        if (currentCount + inFolderCount > 2000L)
                        {
                            SageMessageBox.Show(SR.AccountMonitors_BatchCount_Warning(
                                    clipObject.CopiedObjects.SEMObjects.Count,
                                    (2000L - currentCount),
                                    2000),
                                SR.MessageBox_Caption_Warning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }

                    //monitors of folders countin all <= 2000
                    if (clipObject.ObjectType == SEMObjectType.OrderItem
                        && sourceObject.CurrentViewMode == SEMViewMode.MonitorMode)
                    {
                        long currentMonitorCount = GetMonitorsInFolders(account.Folders.Cast<PhoenixFolder>());
                        // Copied order items that are already monitors in the target folder add
                        // nothing. Example: 1990 current monitors, 15 copied, 6 already there
                        // gives 1999, so the paste is allowed.
                        long copiedMonitorCounts = GetInterSectMonitorsCountInFolder(clipObject.CopiedObjects.SEMObjects, sourceObject.CurrentParent as PhoenixFolder);

                        if (currentMonitorCount + clipObject.CopiedObjects.SEMObjects.Count - copiedMonitorCounts > 2000L)
                        {
                            SageMessageBox.Show(SR.AccountMonitors_BatchCount_Warning(
                                    clipObject.CopiedObjects.SEMObjects.Count,
                                    (2000L - currentMonitorCount),
                                    2000),
                                SR.MessageBox_Caption_Warning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }

                    (editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase).PasteObjects();
                    // Redraws the editor pane so the pasted rows show at once.
                    editorPane.Refresh();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delete and revert hand the whole selection to the grid view and always report success.
        /// </summary>
        private bool DeleteSEMObject()
        {
            SEMObjectGenericGridViewBase gridview = (editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase);
            gridview.DeleteObjects();
            return true;
        }

        private bool RevertSEMObject()
        {
            SEMObjectGenericGridViewBase gridview = (editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase);
            gridview.RevertObjects();
            return true;
        }

        private bool ActiveSEMObject()
        {
            // 2010-1-7 处理多账户界面显示功能
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }
            SEMObjectGenericGridViewBase gridview = (editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase);
            gridview.ActiveObjects();
            return true;
        }



        /// <summary>
        /// Object types that belong to the ad object (chain) tree. The array is built on first read
        /// and the same instance is returned afterwards.
        /// </summary>
        SEMObjectType[] MaterialSEMObjectTypes
        {
            get
            {
                if (_materialSEMObjectTypes == null)
                {
                    _materialSEMObjectTypes = new SEMObjectType[] { SEMObjectType.Campaign, SEMObjectType.AdGroup, SEMObjectType.OrderItem, SEMObjectType.Ad, SEMObjectType.Regional};

                }
                return _materialSEMObjectTypes;
            }
        }
        #endregion

        #region 将光标定位至指定节点

        /// <summary>
        /// Returns false only when TryExchangeParent says the user must select a parent. Otherwise
        /// the tree and page end up on a parent and page fit for the target types, and true is
        /// returned.
        /// </summary>
        private bool ExchangParent(SEMObjectType targetChildrenType, SEMObjectType targetPageType)
        {
            SEMObjectBase currentParentObject = sourceObject.CurrentParent;
            SEMObjectBase dstParentObject = sourceObject.CurrentParent;
            bool needSelectParent;
            // dstParentObject is initialised before the call, but the out argument sets it again.
            // Its final value comes only from TryExchangeParent.
            SEMObjectDesignUtils.TryExchangeParent(currentParentObject, targetChildrenType, out dstParentObject, out needSelectParent);
            if (needSelectParent)
            {
                return false;
            }

            // The tree is moved only when the parent changes, and the page only when its type
            // differs. With neither changed, no event is raised.
            if (currentParentObject != dstParentObject || editorPane.CurrentPage.PageType != targetPageType)
            {
                ignoreEvent = true;
                if (currentParentObject != dstParentObject)
                {
                    SetTreeParent(dstParentObject);
                }
                editorPane.SwitchCurrentPage(targetPageType);
                ignoreEvent = false;
                // The change is reported to the handler of the tree that is active in the current
                // mode. The other tree is left as it was.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorMode)
                {
                    OnSEMMonitorTreeNodeChanged(dstParentObject);
                }
                else
                {
                    OnSEMObjectTreeNodeChanged(dstParentObject);
                }
            }
            return true;
        }

        /// <summary>
        /// Selects a parent in the tree of the current mode, or the tree's first node when parent
        /// is null.
        /// </summary>
        private void SetTreeParent(SEMObjectBase parent)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorMode)
            {
                // Pumps the message loop until the tree has finished initialising, so that its
                // nodes exist before they are selected. This blocks the caller for that time.
                while (!taskPane.MonitorTree.AdObjectTreeInitialized)
                {
                    Application.DoEvents();
                }

                // 这个判断的目的是如果账户被全部删除，且无计划时，切换视角时会空指针错误
                if (parent == null && taskPane.MonitorTree.GetTreeViewObject().Nodes.Count == 0)
                {
                    return;
                }

                // The change handler runs before CurrentParent is set. With a null parent, it gets
                // null and the first root node is selected instead.
                MonitorTree_SEMObjectTreeNodeChanged(parent);
                if (parent == null)
                {
                    taskPane.MonitorTree.GetTreeViewObject().SelectedNode = taskPane.MonitorTree.GetTreeViewObject().Nodes[0];
                    return;
                }
                sourceObject.CurrentParent = parent;
                taskPane.MonitorTree.SelectTreeNode(sourceObject.CurrentParent);
            }
            else
            {
                while (!taskPane.AdObjTree.AdObjectTreeInitialized)
                {
                    Application.DoEvents();
                }
                // 这个判断的目的是如果账户被全部删除，且无计划时，切换视角时会空指针错误
                if (parent == null && taskPane.AdObjTree.GetTreeViewObject().Nodes.Count == 0)
                {
                    return;
                }
                AdObjTree_SEMObjectTreeNodeChanged(parent);
                if (parent == null)
                {
                    taskPane.AdObjTree.GetTreeViewObject().SelectedNode = taskPane.AdObjTree.GetTreeViewObject().Nodes[0];
                    return;
                }
                sourceObject.CurrentParent = parent;
                taskPane.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
            }
        }

        /// <summary>
        /// Finds the parent for the current page type. NeedSelectParent gives a level difference: a
        /// value of zero or below means the parent is reached by walking up that many levels, and a
        /// positive value means the user must pick one. Example: -2 steps up to the grandparent.
        /// </summary>
        [Obsolete()]
        private void GetTargetParent(out bool needParent, out SEMObjectBase currentParentObject, out SEMObjectType targetChildrenType)
        {
            currentParentObject = editorPane.SourceObj.CurrentParent;
            targetChildrenType = editorPane.CurrentPage.PageType;
            needParent = true;
            int deltaLevel = SEMObjectDesignUtils.NeedSelectParent(currentParentObject, targetChildrenType);
            if (deltaLevel <= 0)
            {
                needParent = false;
                for (; deltaLevel != 0; deltaLevel++)
                {
                    currentParentObject = currentParentObject.Parent;
                }
            }
            else
            {
                needParent = true;
            }
        }

        #endregion

        #region 与服务器通信函数

        /// <summary>
        /// 检验超时
        /// </summary>
        private bool CheckAccountTimeOut(SEMAccountBase account)
        {
            int checkMonth, checkYear;
            checkMonth = DateTime.Now.Month - account.LastDownloadDate.Value.Month;
            checkYear = DateTime.Now.Year - account.LastDownloadDate.Value.Year;
            // Example: last download in March, now April of the same year: checkYear 0, checkMonth
            // 1, recent. Now June: checkMonth 3, not recent. Last download in December, now
            // January of the next year: checkYear 1, checkMonth -11, recent.
            bool isRecentDownload = (checkYear == 1 && checkMonth <= -11) || (checkYear == 0 && checkMonth >= 0 && checkMonth <= 1);
            if (isRecentDownload)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自上次更新 判断相关操作UI逻辑
        /// </summary>
        private bool DownloadRecentChangedSEMObject()
        {
            //2010-1-7 处理多账户界面显示功能
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            //增加多账户判断
            if (account == null)
            {
                return true;
            }

            string msg;
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out msg))
            {
                SageMessageBox.Show(msg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            // A PhoenixAccount whose server-side changes have not been reviewed may not download.
            // The confirm-change control is coloured as a warning.
            if (!(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount).ReviewedServerSideChange)
            {
                PhoenixConfirmChangeControl.SetColor_Warning();
                SageMessageBox.Show(SR.Download_AccountIsNotReviewedServerSideChange, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            bool isCommpareAccount = false;
            bool isOverwrite = false;

            //DownloadRecentDialog from none account --> display tips
            if (account.Children == null || 0 >= account.Children.Count)
            {
                if (SageMessageBox.Show(SR.Download_Recent_Chnaged_Init_Account, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return true;
                }
                isCommpareAccount = true;
                isOverwrite = true;
            }

            // 第一次下载时间区间域的判断
            if (!isCommpareAccount && !isOverwrite)
            {
                // Only when the last download date is missing or outside the recent window does
                // the user confirm. The flags are then raised the same way as for an empty
                // account.
                if (!account.LastDownloadDate.HasValue || (account.LastDownloadDate == null || !CheckAccountTimeOut(account)))
                {
                    if (SageMessageBox.Show(SR.Download_Recent_Changed_TimeOut, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return true;
                    }
                    isCommpareAccount = true;
                    isOverwrite = true;
                }
            }

            // isOverwrite is passed as the first argument, isDownloadAll, and isCommpareAccount as
            // the second. Both true gives a full account sync, and both false the incremental
            // download of recent changes.
            DownloadSEMObject(isOverwrite, isCommpareAccount);
            // 关闭数据分析选项卡
            UIOperationMediator.DoCloseDataAnalysisTab();
            return true;
        }

        private bool DownloadAccount()
        {
            // 2010-1-7 处理多账户界面显示功能
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account == null)
            {
                return true;
            }

            string msg;
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out msg))
            {
                SageMessageBox.Show(msg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }


            bool isRecentChanged = false;
            bool isOverwrite = true;
            // Passes false as isDownloadAll and true as isOverwrite, which selects the
            // campaign-select download path. The in-memory objects are then validated on their
            // Name property.
            DownloadSEMObject(isRecentChanged, isOverwrite);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(account.Children, new string[] { "Name" }, false);

            // 关闭数据分析选项卡
            UIOperationMediator.DoCloseDataAnalysisTab();
            return true;
        }

        /// <summary>
        /// Picks one of three paths from the two flags. Not downloading all with overwrite opens a
        /// campaign-select download. Downloading all with overwrite syncs the whole account. Both
        /// false gives an incremental download. Always returns 0.
        /// </summary>
        private int DownloadSEMObject(bool isDownloadAll, bool isOverwrite)
        {
            DashboardAccountState currentAccountState = null;
            // An entry in the dashboard download queue for the current account is removed when its
            // count is zero. Entries with pending items stay.
            if (DashboardManager.Instance.DownloadQueue.TryGetValue(SEMObjectManagementManager.Manager.CurrentAccount.ID, out currentAccountState))
            {
                if (currentAccountState != null)
                {
                    if (currentAccountState.Count == 0)
                    {
                        DashboardManager.Instance.DownloadQueue.Remove(SEMObjectManagementManager.Manager.CurrentAccount.ID);
                    }
                }
            }

            if (!isDownloadAll && false != isOverwrite)//--更新变动部分
            {
                #region code
                using (CampaignSelectDialog downloadSelectedDialog = new CampaignSelectDialog(true, false))
                {
                    DialogResult result = downloadSelectedDialog.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        downloadSelectedDialog.Hide();
                        using (DownloadDialog downloadDialog = new DownloadDialog())
                        {
                            DownloadManager.Manager.Reset();
                            // Download is called here on the calling thread, not on a worker
                            // thread, so the download dialog is shown only after it returns.
                            DownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount,
                                downloadSelectedDialog.Campaigns,
                                isOverwrite,
                                downloadSelectedDialog.IsIncludedFolders);
                            // Each dialog is shown modally only while it is not disposed.
                            if (!downloadDialog.IsDisposed)
                            {
                                downloadDialog.IsDisplayGridview = false;
                                downloadDialog.ShowDialog(this);
                            }
                        }
                        this.CheckEOSGuide();
                    }
                }
                #endregion
            }
            else
            {
                if (isDownloadAll && false != isOverwrite)//--同步账户
                {
                    using (DownloadDialog downloadDialog = new DownloadDialog())
                    {
                        DownloadManager.Manager.Reset();
                        // The full sync runs on a new thread with no campaign list and folders
                        // included, while the modal dialog blocks the UI thread.
                        ThreadStart downloadAccountThreadStart = new ThreadStart(() =>
                        {
                            DownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount,
                            null, isOverwrite, true);
                        });
                        new Thread(downloadAccountThreadStart).Start();
                        if (!downloadDialog.IsDisposed)
                        {
                            downloadDialog.IsDisplayGridview = false;
                            downloadDialog.ShowDialog(this);
                        }
                    }
                    this.CheckEOSGuide();
                }
                else//isDownloadAll == false, isOverwrite == false
                {
                    //show download list and then down load recent chnaged account--/增量更新
                    ThreadStart downloadRecentChangedThreadStart = null;
                    using (CampaignSelectDialog downloadSelectedDialog = new CampaignSelectDialog(true, true))
                    {
                        // When recent changes cannot be downloaded incrementally, the user may
                        // confirm a full overwrite of the account with folders. Otherwise the
                        // method returns without downloading.
                        if (!downloadSelectedDialog.CanDownloadRecentChanged)
                        {
                            if (SageMessageBox.Show(SR.Download_Recent_Chnaged_Init_Account, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return 0;
                            }

                            using (DownloadDialog downloadDialog = new DownloadDialog())
                            {
                                DownloadManager.Manager.Reset();
                                new Thread(new ThreadStart(() =>
                                {
                                    DownloadManager.Manager.Download(
                                        SEMObjectManagementManager.Manager.CurrentAccount,
                                        null,
                                        true,
                                        true);
                                })).Start();
                                if (!downloadDialog.IsDisposed)
                                {
                                    downloadDialog.IsDisplayGridview = false;
                                    downloadDialog.ShowDialog(this);
                                }
                            }
                            this.CheckEOSGuide();
                            return 0;
                        }

                        DialogResult result = downloadSelectedDialog.ShowDialog(this);
                        if (result == DialogResult.OK)
                        {
                            downloadSelectedDialog.Hide();
                            DownloadManager.Manager.Reset();
                            using (DownloadRecentDialog downloadRecentDialog = new DownloadRecentDialog())
                            {
                                // The thread start is always null at this point, so a new one is
                                // built each time. It captures the selected campaigns, the folder
                                // choice and isOverwrite, which is false on this path.
                                if (downloadRecentChangedThreadStart == null)
                                {
                                    downloadRecentChangedThreadStart = new ThreadStart(() => DownloadManager.Manager.Download(SEMObjectManagementManager.Manager.CurrentAccount,
                                           downloadSelectedDialog.Campaigns,
                                           isOverwrite,
                                           downloadSelectedDialog.IsIncludedFolders));
                                }

                                // The download starts before the recent-changes dialog opens. The
                                // dialog then blocks the UI thread while the worker runs.
                                new Thread(downloadRecentChangedThreadStart).Start();
                                if (!downloadRecentDialog.IsDisposed)
                                {
                                    downloadRecentDialog.ShowDialog(this);
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        #endregion
    }
}
