/*
 * Handles the editor panel's menu commands and the work they start: downloading and uploading
 * account data, bulk import and delete, duplicate-keyword search, keyword estimation, account
 * export and backup, settings and the monitor view. Most commands come as a Begin_ and End_ pair
 * taking a MenuCommand, and most return true. The Begin_ handler passes the work to a helper in
 * this class, and most End_ handlers just return a constant. The download, status-update and
 * upload handlers clear EnableUpdate before calling their helper and set it again afterwards. The
 * sync helpers check the same gates in a fixed order: account confirmation, then ServerSycnUtils
 * permission, then whether server-side changes have been reviewed. Only after all three pass do
 * they open their modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Setting;
using GarveRel.Search.Presentation.Controls;
using System.ComponentModel.Design;
using GarveRel.SEMObjectManagement;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.Search.AdManagement.AO;
using GarveRel.Search.AdManagement.AO.EOS;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.Search.AdManagement.Estimate;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.Shared.TraceManage;
using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using GarveRel.LocationManagement;
using GarveRel.Search.AdManagement.EditTool;
using GarveRel.Shared;
using GarveRel.Search.AdManagement.DataAnalysis;
using System.Management;
using GarveRel.PluginManagement;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement
{
    public partial class PhoenixEditorPanel : MainEditorPanel
    {
        #region 方法

        #region 添加对象

        /// <summary>
        /// Starts the guided campaign setup, but only when the current account has no children.
        /// Each dialog step is traced: Show when the launch form opens, Next when the user answers
        /// Yes, and the cancel step for any other answer. The Next step is traced before the wizard
        /// opens, so it is recorded even if the wizard is later cancelled.
        /// </summary>
        private void CheckEOSGuide()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;

            if (account.Children.Count == 0)
            {
                using (QuickAccountBuildLaunchForm dialog = new QuickAccountBuildLaunchForm())
                {
                    TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Show);
                    if (dialog.ShowDialog() == DialogResult.Yes)
                    {
                        TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Next);
                        using (QuickAccountBuildWizard wizard = new QuickAccountBuildWizard())
                        {
                            // RefreshEOSSchema runs only when the wizard returns OK and the
                            // controller holds at least one campaign. An OK that created no
                            // campaigns leaves the schema as it is.
                            if (DialogResult.OK == wizard.ShowDialog() && EosQueyController.Controller.Campaigns != null && EosQueyController.Controller.Campaigns.Count > 0)
                            {
                                // Refresh consequently
                                RefreshEOSSchema();
                            }
                        }
                    }
                    else
                    {
                        TraceUtils.GetInstance().TraceFastAddCampaign((int)FastAddCampaignStep.V7_FastAddCampaignStep_Canel);
                    }
                }
            }
        }

        #endregion

        #region 下载对象
        
        /// <summary>
        /// Returns true on every path, including refusals and cancels. Callers therefore can't use
        /// the result to tell whether anything was downloaded. An account with no children is sent
        /// to a full download instead of a status update.
        /// </summary>
        private bool DownloadKeywordAdStatus()
        {
            if(!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            var account = SEMObjectManagementManager.Manager.CurrentAccount;
            //check null object
            if (account == null)
            {
                return true;
            }

            string showMsg;
            // Sync permission is checked before the review check. When both fail, the user sees
            // only the ServerSycnUtils message.
            if (!ServerSycnUtils.AllowableSync(SyncStatus.Download, out showMsg))
            {
                SageMessageBox.Show(showMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            if (!(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount).ReviewedServerSideChange)
            {
                SageMessageBox.Show(SR.Download_AccountIsNotReviewedServerSideChange, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            bool isDownloadFullAccount = false;
            bool isDownloadRecentChangedInit = false;
            // For an empty account the user is asked to download it first. Answering Yes sets both
            // flags. For example, an account with 0 children plus a Yes answer gives flags (true,
            // true), so the full DownloadSEMObject path below runs. Answering No returns at once.
            if (account.Children == null || 0 >= account.Children.Count)
            {
                DialogResult result = SageMessageBox.Show(SR.Download_Recent_Chnaged_Init_Account, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return true;
                }

                isDownloadRecentChangedInit = true;
                isDownloadFullAccount = true;
            }

            // The two flags are only ever set together, so this test means "the account was empty
            // and the user agreed". Any other account reaches the else branch and gets only a
            // keyword/ad status update.
            if (isDownloadRecentChangedInit && isDownloadFullAccount)
            {
                DownloadSEMObject(isDownloadRecentChangedInit, isDownloadFullAccount);
            }
            else
            {
                using (DownloadDialog dialog = new DownloadDialog())
                {
                    // The manager is reset before the worker thread starts, so the thread and the
                    // dialog begin from a fresh download state. The download runs on a separate
                    // thread while the modal dialog blocks this method on the UI thread.
                    DownloadManager.Manager.Reset();

                    new System.Threading.Thread(delegate()
                    {
                        DownloadManager.Manager.DownloadKeywordAdStatus(SEMObjectManagementManager.Manager.CurrentAccount);
                    }).Start();

                    // The dialog may already be disposed by the time the thread has started. In
                    // that case it is not shown and the method goes straight on to return.
                    if (!dialog.IsDisposed)
                    {
                        dialog.ShowDialog(this);
                    }
                }
            }
            return true;
        }

        #endregion

        #region 上传对象

        /// <summary>
        /// Uploads the campaigns the user picks. It returns true whether the upload completes, is
        /// refused or is cancelled.
        /// </summary>
        private bool UploadSEMObject()
        {
            if(!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            string showMsg;
            if (ServerSycnUtils.AllowableSync(SyncStatus.Upload, out showMsg) == false)
            {
                SageMessageBox.Show(showMsg, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            if (!(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount).ReviewedServerSideChange)
            {
                // Before the message box is shown, the confirm-change control is set to its
                // warning color. This points the user to the changes that still need review.
                PhoenixConfirmChangeControl.SetColor_Warning();
                SageMessageBox.Show(SR.Upload_AccountIsNotReviewedServerSideChange, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            bool isPublishComplete = false;
            using (CampaignSelectDialog dialog = new CampaignSelectDialog(false, false))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (UploadDialog uploadDialog = new UploadDialog())
                    {
                        // The upload manager is set up with the account, the chosen campaigns and
                        // the folder flag before the upload dialog opens. IsPublishComplete is
                        // read while the dialog still exists, inside the using block.
                        UploadManager.Manager.InitUploadManager(SEMObjectManagementManager.Manager.CurrentAccount, dialog.Campaigns, dialog.IsIncludedFolders);
                        uploadDialog.ShowDialog();
                        isPublishComplete = uploadDialog.IsPublishComplete;
                    }
                }
                else
                {
                    // Cancelling the campaign selection returns here. That skips the reload and
                    // also skips closing the data analysis tab below.
                    return true;
                }
            }

            // Data is reloaded and IsNeedGetPerf is set only after a completed publish. After a
            // partial or failed upload the loaded data is left as it is.
            if (isPublishComplete)
            {
                //Reload Data
                ReloadData();

                RankManagement.Instance.IsNeedGetPerf = true;
            }
            // The data analysis tab is closed after every upload attempt that got past campaign
            // selection, whether it completed or not.
            UIOperationMediator.DoCloseDataAnalysisTab();
            return true;
        }

        #endregion

        #region 显示进度

        /// <summary>
        /// Opens the shared download/upload progress dialog modally, owned by this panel.
        /// </summary>
        private bool ShowProgress()
        {
            using (DownloadUploadProgressDialog dialog = new DownloadUploadProgressDialog())
            {
                dialog.ShowDialog(this);
            }
            return true;
        }

        #endregion

        #region 批量添加

        /// <summary>
        /// Monitor view is left for the full view first, because the created ad group is then
        /// selected in the ad object tree rather than the monitor tree.
        /// </summary>
        private bool AddCampaignAdGroup()
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorView)
            {
                SwitchMode(SEMViewMode.AllView);
            }

            using (CampaignAdGroupCreateDialog dialog = new CampaignAdGroupCreateDialog())
            {
                if (DialogResult.Yes == dialog.ShowDialog())
                {
                    // ignoreEvent is raised only around the page switch, so handlers that check it
                    // skip the events the switch fires. It is cleared before the tree selection,
                    // so that selection's events are handled normally.
                    ignoreEvent = true;
                    editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);
                    ignoreEvent = false;

                    this.taskPane.AdObjTree.SelectTreeNode(dialog.AdGroup);
                }
            }

            return true;
        }

        /// <summary>
        /// Bulk add uses the import wizard in Import mode for the given object and detail type.
        /// </summary>
        private bool BulkAddSEMObject(SEMObjectType ObjectType, SEMObjectDetailType detailType)
        {
            return BulkProcessSEMObject(ObjectType, detailType, DestinationType.Import);
        }

        /// <summary>
        /// Bulk delete reuses the import wizard in Delete mode, fixed to Phoenix keywords on the
        /// keyword page type.
        /// </summary>
        private bool BulkDeleteKeyword()
        {
            return BulkProcessSEMObject(SEMObjectType.OrderItem, SEMObjectDetailType.PhoenixKeyword, DestinationType.Delete);
        }

        /// <summary>
        /// Sets up the import wizard with the current account, the current parent as destination,
        /// and the object and detail types. After the wizard returns OK, the editor switches to
        /// that object type's page and refreshes its parent so the grid shows the result. For any
        /// other wizard result the view is left unchanged.
        /// </summary>
        private bool BulkProcessSEMObject(SEMObjectType objectType, SEMObjectDetailType detailType, DestinationType destinationType)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorView)
            {
                SwitchMode(SEMViewMode.AllView);
            }

            TitleObject titleValue = new TitleObject()
            {
                Account = SEMObjectManagementManager.Manager.CurrentAccount,
                DestParent = QuickEditorSourceObject.Instance.CurrentParent,
                ObjectType = objectType,
                DetailType = detailType
            };

            using (ImportWizard wizard = new ImportWizard(titleValue, destinationType))
            {
                if (DialogResult.OK == wizard.ShowDialog())
                {
                    editorPane.SwitchCurrentPage(objectType);
                    editorPane.SetParent();                    
                }
            }
            return true;
        }

        //查重
        private bool FindDuplicateKeyword()
        {
            // The duplicate search itself runs inside the dialog. On Yes the keyword page opens
            // with an advanced filter built from the recommend-keyword template and captioned as
            // duplicate keywords.
            using (FindDuplicateKeywordDialog dialog = new FindDuplicateKeywordDialog())
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);
                    FilterManager.Instance.SetAdvanceFilter(FilterTemplateType.RecommendKeyword, SR.GPS_Duplicate_Keywords, null, SEMObjectType.OrderItem);
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the current grid to show duplicate keywords, using the match-type, object-type,
        /// deleted and paused options stored in the custom filter's duplicate condition.
        /// </summary>
        private void ShowDuplicateKeyword()
        {
            SEMObjectGenericGridViewBase gridView = editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
            gridView.ShowDuplicateKeywords(sourceObject, FilterHelper.CustomFilter.DuplicateCondition.IsMatchType,
                FilterHelper.CustomFilter.DuplicateCondition.ObjectType, FilterHelper.CustomFilter.DuplicateCondition.isMatchDeleted, FilterHelper.CustomFilter.DuplicateCondition.isMatchPaused);
        }

        #endregion

        #region SmallFlow
        /// <summary>
        /// Requires both a current account and the SmallFlowManager flag.
        /// </summary>
        private bool CanAccessAO()
        {
            return SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessAO;
        }

        #endregion

        #endregion

        #region 事件

        #region 对象种类事件

        /// <summary>
        /// Spins with Application.DoEvents until the ad object tree reports it is initialized.
        /// Pumping messages here lets that initialization go on on the UI thread while this handler
        /// waits. If the tree never finishes initializing, the loop does not end. After that the
        /// current page is activated.
        /// </summary>
        private void searchPane_DateRangeChanged(bool show)
        {
            while (!taskPane.AdObjTree.AdObjectTreeInitialized)
            {
                Application.DoEvents();
            }

            editorPane.CurrentPage.ActiveControl();
        }

        #endregion

        #region 菜单事件

        /// <summary>
        /// Forwards the command to the SwitchPlatform delegate when one is attached. With no
        /// subscriber it returns false.
        /// </summary>
        private bool Begin_SwitchPlatform(System.ComponentModel.Design.MenuCommand command)
        {
            if (SwitchPlatform != null)
                return SwitchPlatform(command);
            else
                return false;
        }

        #region 创建对象

        /// <summary>
        /// The create handlers pass their object type to AddSEMObject, while keywords go through
        /// AddKeywords. Each End_ partner only returns true.
        /// </summary>
        private bool Begin_AddCampaign(MenuCommand command)
        {
            return AddSEMObject(SEMObjectType.Campaign);
        }

        private bool End_AddCampaign(MenuCommand command)
        {
            return true;
        }

        private bool Begin_AddAdGroup(System.ComponentModel.Design.MenuCommand command)
        {
            return AddSEMObject(SEMObjectType.AdGroup);
        }

        private bool End_AddAdGroup(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }
        private bool Begin_AddTextAd(MenuCommand command)
        {
            return AddSEMObject(SEMObjectType.Ad);
        }

        private bool End_AddTextAd(MenuCommand command)
        {
            return true;
        }
        private bool Begin_AddSublinkAd(MenuCommand command)
        {
            return AddSEMObject(SEMObjectType.SublinkAd);
        }

        private bool End_AddSublinkAd(MenuCommand command)
        {
            return true;
        }
        private bool Begin_AddKeyword(MenuCommand command)
        {
            return AddKeywords();
        }

        private bool End_AddKeyword(MenuCommand command)
        {
            return true;
        }

        #endregion

        #region 对象通用管理

        /// <summary>
        /// Delete, revert and activate each pass straight to a helper of the same name, and the
        /// helper's result becomes the command's result.
        /// </summary>
        private bool Begin_DeleteSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return DeleteSEMObject();
        }

        private bool End_DeleteSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        private bool Begin_RevertSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return RevertSEMObject();
        }

        private bool End_RevertSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        private bool Begin_ActiveSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return ActiveSEMObject();
        }

        /// <summary>
        /// Unlike the other End_ handlers, this one returns false.
        /// </summary>
        private bool End_ActiveSEMObject(MenuCommand command)
        {
            return false;
        }

        #endregion

        #region 复制对象

        /// <summary>
        /// Copy and cut share CopySEMObject and differ only in the ClipboardType they pass.
        /// </summary>
        private bool Begin_Copy(System.ComponentModel.Design.MenuCommand command)
        {
            return CopySEMObject(ClipboardType.Copy);
        }

        private bool End_Copy(System.ComponentModel.Design.MenuCommand command)
        {

            return true;
        }

        private bool Begin_Cut(System.ComponentModel.Design.MenuCommand command)
        {
            return CopySEMObject(ClipboardType.Cut);
        }

        private bool End_Cut(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        private bool Begin_PasteSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return PasteSEMObject();
        }

        private bool End_PasteSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }
        #endregion

        #region 下载对象

        /// <summary>
        /// EnableUpdate stays false for the whole download, including any modal dialogs the helper
        /// opens. It is set to true again only after the helper returns.
        /// </summary>
        private bool Begin_DownLoadSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            BaiduQuickEditor.EnableUpdate = false;
            bool result = DownloadAccount();
            BaiduQuickEditor.EnableUpdate = true;
            return result;
        }

        /// <summary>
        /// Same EnableUpdate bracketing as the full download, around the keyword/ad status update.
        /// </summary>
        private bool Begin_UpdateKeywordAdStatus(System.ComponentModel.Design.MenuCommand command)
        {
            BaiduQuickEditor.EnableUpdate = false;
            bool result = DownloadKeywordAdStatus();
            BaiduQuickEditor.EnableUpdate = true;
            return result;
        }

        private bool End_DownLoadSEMObject(MenuCommand command)
        {
            return true;
        }
        /// <summary>
        /// Same EnableUpdate bracketing, around the recent-changes download.
        /// </summary>
        private bool Begin_DownLoadSEMObjectRecentChanged(MenuCommand command)
        {
            BaiduQuickEditor.EnableUpdate = false;
            bool result = DownloadRecentChangedSEMObject();
            BaiduQuickEditor.EnableUpdate = true;
            return result;
        }

        private bool End_DownLoadSEMObjectRecentChanged(MenuCommand command)
        {
            return true;
        }
        #endregion

        #region 上传对象

        /// <summary>
        /// EnableUpdate is cleared for the whole upload, including the campaign selection and
        /// upload dialogs, and set again once UploadSEMObject returns.
        /// </summary>
        private bool Begin_UpLoadSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            BaiduQuickEditor.EnableUpdate = false;
            bool result = UploadSEMObject();
            BaiduQuickEditor.EnableUpdate = true;
            return result;
        }

        private bool End_UpLoadSEMObject(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        #endregion

        #region 显示进度

        private bool Begin_ShowProgress(MenuCommand command)
        {
            return ShowProgress();
        }

        private bool End_ShowProgress(MenuCommand command)
        {
            return true;
        }

        #endregion

        #region 批量工具

        private bool Begin_AddCampaignAdGroup(MenuCommand command)
        {
            return AddCampaignAdGroup();
        }
        private bool End_AddCampaignAdGroup(MenuCommand command)
        {
            return true;
        }
        /// <summary>
        /// Each bulk-add command pairs an object type with its Phoenix detail type for the import
        /// wizard.
        /// </summary>
        private bool Begin_BulkAddAdGroup(MenuCommand command)
        {
            return BulkAddSEMObject(SEMObjectType.AdGroup, SEMObjectDetailType.PhoenixAdGroup);
        }

        private bool Begin_BulkAddKeyoword(MenuCommand command)
        {
            return BulkAddSEMObject(SEMObjectType.OrderItem, SEMObjectDetailType.PhoenixKeyword);
        }

        private bool Begin_BulkAddAd(MenuCommand command)
        {
            return BulkAddSEMObject(SEMObjectType.Ad, SEMObjectDetailType.PhoenixAd);
        }

        private bool Begin_BulkAddsSublinkAd(MenuCommand command)
        {
            return BulkAddSEMObject(SEMObjectType.SublinkAd, SEMObjectDetailType.PhoenixSublinkAd);
        }

        /// <summary>
        /// Bulk keyword delete goes through the import wizard in Delete mode.
        /// </summary>
        private bool Begin_BulkDeleteKeyoword(MenuCommand command)
        {
            return BulkDeleteKeyword();
        }

        private bool Begin_FindDuplicateKeyword(MenuCommand command)
        {
            return FindDuplicateKeyword();
        }

        private bool End_FindDuplicateKeyword(MenuCommand command)
        {
            return true;
        }
        #endregion

        #region 高级修改

        /// <summary>
        /// Both view modes take the same action: the current page editor is cast to the no-control
        /// editor base and its advanced replace dialog is shown.
        /// </summary>
        private bool Begin_AdvancedReplaceText(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorView)
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedReplaceText();
            }
            else
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedReplaceText();
            }
            
            return true;
        }

        private bool End_AdvancedReplaceText(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// As with replace, both view modes show the advanced append dialog of the no-control page
        /// editor.
        /// </summary>
        private bool Begin_AdvancedAppendText(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorView)
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedAppendText();
            }
            else
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedAppendText();
            }

            return true;
        }

        private bool End_AdvancedAppendText(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Tries the generic editor base first and the no-control editor base second. When the page
        /// editor is neither, no dialog opens and the command still returns true.
        /// </summary>
        private bool Begin_AdvancedBid(MenuCommand command)
        {
            SEMObjectGenericEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericEditorBase;
            if (currentPage != null)
            {
                currentPage.ShowAdvancedBid();
            }
            else
            {
                SEMObjectGenericNoControlEditorBase pageEditor = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                if (pageEditor != null)
                {
                    pageEditor.ShowAdvancedBid();
                }
            }
            return true;
        }

        /// <summary>
        /// Both view modes open the advanced URL dialog on the no-control page editor.
        /// </summary>
        private bool Begin_AdvancedURL(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.MonitorView)
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedUrl();
            }
            else
            {
                SEMObjectGenericNoControlEditorBase currentPage = editorPane.CurrentPage.PageEditor as SEMObjectGenericNoControlEditorBase;
                currentPage.ShowAdvancedUrl();
            }

            return true;
        }

        /// <summary>
        /// Advanced search is handled entirely by the filter manager.
        /// </summary>
        private bool Begin_AdvancedSearch(MenuCommand command)
        {
            FilterManager.Instance.Begin_AdvancedSearch();
            return true;
        }

        private bool End_AdvancedSearch(MenuCommand command)
        {
            return true;
        }

        #endregion

        #region Account管理
        /// <summary>
        /// Reverting an account uses the same RevertSEMObject helper as reverting a single object.
        /// </summary>
        private bool Begin_RevertAccount(MenuCommand command)
        {
            return RevertSEMObject();
        }

        private bool End_RevertAccount(MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// The four export commands each call the matching export on the account management
        /// singleton and return true whatever it does.
        /// </summary>
        private bool Begin_AccountExportInformation(MenuCommand command)
        {
            AccountManagement.AccountManagement.Instance.ExportInformation();
            return true;
        }

        private bool Begin_AccountExportPerformance(MenuCommand command)
        {
            AccountManagement.AccountManagement.Instance.ExportPerformance();
            return true;
        }

        private bool Begin_AccountExportSummary(MenuCommand command)
        {
            AccountManagement.AccountManagement.Instance.ExportSummary();
            return true;
        }

        private bool Begin_AccountExportMonitor(MenuCommand command)
        {
            AccountManagement.AccountManagement.Instance.ExportMonitor();
            return true;
        }

        /// <summary>
        /// The backup is written by ExportAccount with true passed in. The backup import below
        /// passes the same flag.
        /// </summary>
        private bool Begin_AccountBackup(MenuCommand command)
        {
            AccountManagement.AccountManagement.Instance.ExportAccount(true);
            return true;
        }

        private bool Begin_ImportAccountBackup(MenuCommand command)
        {
            // Cached state is reset only after a successful import. Performance order data and the
            // current ad page are cleared, and the account overview, chart and rank are marked for
            // update before the account page is shown and activated.
            if (AccountManagement.AccountManagement.Instance.ImportAccount(true))
            {
                DataPerfOrderManager.Manager.RemoveData();
                editorPane.ClearCurrentAdPagePage();

                DashboardManager.Instance.NeedUpdateAccountOverview = true;
                DashboardManager.Instance.NeedUpdateChart = true;
                DashboardManager.Instance.NeedUpdateRank = true;

                editorPane.SwitchCurrentPage(SEMObjectType.Account);
                editorPane.CurrentPage.ActiveControl();
            }
            return true;
        }
        #endregion

        #region Estimate

        //批量预估
        private bool Begin_BatchEstimate(MenuCommand command)
        {
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            // Estimation runs only from the keyword page or the media keyword page. Any other
            // page, or a selection with no objects, shows the same not-selected warning.
            if (editorPane.CurrentPage.PageType == SEMObjectType.OrderItem ||
                editorPane.CurrentPage.PageType == SEMObjectType.MediaKeyword)
            {
                var selectedObject = editorPane.CurrentGenericTabPage.SelectedObject;
                if (selectedObject.SEMObjects != null && selectedObject.SEMObjects.Count > 0)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.MediaKeyword)
                    {
                        // Media keywords are swapped for their linked monitor objects and made
                        // distinct. Because this can shrink the list, the selection is fixed
                        // afterwards. For example, three media keywords linked to two keywords
                        // with ActiveIndex 2 end up with two objects, and ActiveIndex is reset to
                        // 0.
                        selectedObject = PhoenixObjectUtils.GetLinkedMonitorObjects(selectedObject);
                        selectedObject.SEMObjects = new List<SEMObjectBase>(selectedObject.SEMObjects.Distinct());
                        if (selectedObject.ActiveIndex >= selectedObject.SEMObjects.Count)
                        {
                            selectedObject.ActiveIndex = 0;    // fro multiple-select
                        }
                        // A Multiple selection reduced to one object or fewer is changed to
                        // Current, so the selection stays consistent with its count.
                        if (selectedObject.SelectMode == SourceMode.Multiple && selectedObject.SEMObjects.Count <= 1)
                        {
                            selectedObject.SelectMode = SourceMode.Current;    // the SelectMode is multiple, the count of SEMObjects is 1
                        }
                    }
                    
                    // Above 100 objects the user must confirm before going on. For example, 101
                    // objects prompts and Cancel returns. Exactly 100 goes straight to the dialog.
                    if (selectedObject.SEMObjects.Count > 100)
                    {
                        DialogResult dlgResult = SageMessageBox.Show(SR.EstimateKeyword_ExceedsLimit(100.ToString()), SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dlgResult == DialogResult.Cancel)
                        {
                            return true;
                        }
                    }
                    using (BatchEstimate dialog = new BatchEstimate(selectedObject, sourceObject))
                    {
                        // The grid refresh is hooked to the dialog's keyword-change event, so
                        // estimates made in the dialog appear in the current grid.
                        dialog.EstimateKeywordChanged += editorPane.CurrentPage.PageGridView.GridRefresh;
                        dialog.ShowDialog();
                    }
                }
                else
                {
                    SageMessageBox.Show(SR.EstimateKeyword_NotSelected, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                SageMessageBox.Show(SR.EstimateKeyword_NotSelected, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return true;
        }

        private bool Begin_EstimateKeywords(MenuCommand command)
        {
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return true;
            }

            using (EstimateTool estimateToolDialog = new EstimateTool())
            {
                // Keywords added from the estimate tool are passed to
                // estimateToolDialog_OnAddKeywords while the dialog is open.
                estimateToolDialog.OnAddKeywords += new Action<SEMObjectBase>(estimateToolDialog_OnAddKeywords);
                estimateToolDialog.ShowDialog();
            }
            return true;
        }

        #endregion

        #region Setting

        private bool Begin_Setting(MenuCommand command)
        {
            using (SettingDialog dlg = new SettingDialog())
            {
                dlg.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Opens the settings dialog at the given setting type instead of its default page.
        /// </summary>
        private bool Begin_SettingWithType(SettingDialog.SettingType type)
        {
            using (SettingDialog dlg = new SettingDialog(type))
            {
                dlg.ShowDialog();
            }

            return true;
        }

        #endregion

        #region Monitor
        /// <summary>
        /// The monitor tree is shown and the view mode set before the account node change is
        /// raised. Handlers then see monitor view, and after that the account node is selected in
        /// the monitor tree.
        /// </summary>
        private bool Begin_Monitor(MenuCommand command)
        {
            taskPane.ShowMonitorTree(true);
            QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.MonitorView;
            SEMObjectBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            OnSEMMonitorTreeNodeChanged(account);
            taskPane.MonitorTree.SelectTreeNode(account);
            return true;
        }

        /// <summary>
        /// Adding a folder forces monitor view first. With a current account at 20 or more folders,
        /// the user is warned and false is returned. For example, 19 folders goes on to
        /// AddSEMObject and 20 stops here. With no current account the limit check is skipped.
        /// </summary>
        private bool Begin_AddFolder(MenuCommand command)
        {
            if (QuickEditorSourceObject.Instance.CurrentViewMode != SEMViewMode.MonitorView)
            {
                QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.MonitorView;
            }
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;

            //Check folder count
            if (account != null && account.FoldersCount >= 20)
            {
                SageMessageBox.Show(SR.AccountFolders_Count_Warning(20), 
                    SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return AddSEMObject(SEMObjectType.Folder);
        }

        private bool End_AddFolder(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Adds the selected objects to monitoring through AddObjectToMonitor.
        /// </summary>
        private bool Begin_AddMonitor(System.ComponentModel.Design.MenuCommand command)
        {
            return AddObjectToMonitor();
        }

        private bool End_AddMonitor(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }

        /// <summary>
        /// Activate and revert in monitor view reuse the same helpers as the general object
        /// commands.
        /// </summary>
        private bool Begin_ActivateMonitor(MenuCommand command)
        {
            return ActiveSEMObject();
        }

        private bool End_ActivateMonitor(MenuCommand command)
        {
            return true;
        }

        private bool Begin_RevertMonitor(MenuCommand command)
        {
            return RevertSEMObject();
        }

        private bool End_RevertMonitor(MenuCommand command)
        {
            return true;
        }

        private bool Begin_EstimateMonitor(System.ComponentModel.Design.MenuCommand command)
        {
            return true;
        }
        #endregion

        #endregion

        #endregion

    }
}
