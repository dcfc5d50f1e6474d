/*
 * Wires the panel to account, filter, clipboard and performance-report services, handles its tree,
 * splitter and tab events, and builds the controls in the report header. A tree drag moves an
 * object on a TaskRunner task: the object is copied under the new parent and the source is then
 * marked deleted. An account switch reloads the tree, navigation, quick search and filters. Tab
 * changes reset quick search, check the performance mode and show the report button. The shared
 * ignoreEvent flag stops filter handling from re-entering while the panel changes search text or
 * filters itself. Report export writes the file on a TaskRunner task while the UI thread waits on
 * an AutoResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool.CopyTool;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Beidou.BeidouRibbon;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Export.Beidou;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {
#region event

        /// <summary>
        /// 拖拽树节点
        /// </summary>
        private void AdObjTree_NodeMoved(object sender, DragArgs e)
        {
            // Dropping a node onto the parent it already has does nothing, so no task is queued.
            if (e.FromObject.Parent == e.ToObject)
            {
                return;
            }

            // The move runs as a TaskRunner action, so the worker thread's culture is set to the
            // app's chosen culture first; the SR progress messages reported from it then use the
            // user's language.
            System.Action dragAction = () =>
            {
                //绑定语言
                System.Threading.Thread.CurrentThread.CurrentCulture
                    = System.Threading.Thread.CurrentThread.CurrentUICulture
                    = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                // The drop target becomes the panel's current parent before the exchange check
                // runs, whatever that check decides.
                sourceObject.CurrentParent = e.ToObject;

                SEMObjectType targetChildrenType = e.FromObject.ObjectType;
                SEMObjectType targetPageType = e.FromObject.ObjectType;

                bool exchange = false;
                // Invoke runs the exchange check on the UI thread and blocks until it returns, so
                // exchange is already set when it is read below.
                System.Action action = () =>
                {
                    exchange = Beidou_ExchangParent(targetChildrenType, targetPageType);
                };
                Invoke(action);
                // When the check returns false, nothing is copied or deleted; only the current
                // parent has changed.
                if (exchange)
                {
                    // The move is a copy followed by a status change: if CopyObjects throws,
                    // UpdateObject is never reached and the source keeps its status.
                    TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.TaskRunner_MoveingObjects);
                    TaskRunner.TaskRunnerInstance.ReportProgress(this, 40, 100);
                    //复制新节点
                    SEMObjectManagementManager.Manager.CopyObjects(
                        e.ToObject, e.FromObject.Parent, e.FromObject.ObjectDetailType, new SEMObjectBase[] { e.FromObject }, false);
                    // Progress goes 40, 70, 100 out of 100, around the copy and then the delete
                    // marking.
                    TaskRunner.TaskRunnerInstance.ReportProgress(this, 70, 100);
                    //设置源节点为删除
                    SEMObjectManagementManager.Manager.UpdateObject(
                        e.FromObject, "LocalStatus", SEMObjectStatus.Delete);
                    TaskRunner.TaskRunnerInstance.ReportProgress(this, 100, 100);
                }
            };
            TaskRunner.TaskRunnerInstance.RunAction(dragAction, false, true, true);
        }

        /// <summary>
        /// SplitContainer用户拉动分栏条后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SCMainLayout_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Clamping and saving happen only while the left panel is shown, so a hidden panel
            // does not overwrite the saved width.
            if (!splitMainLayout.IsHideLeftPanel)
            {
                // The distance is kept within 0..210; for example, a drag to 250 is set back to
                // 210, and 210 is what gets saved.
                if (0 > splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 0;
                }
                if (210 < splitMainLayout.SplitterDistance)
                {
                    splitMainLayout.SplitterDistance = 210;
                }
                // The clamped width goes both to the splitter's FavoriteDistance and to the quick
                // editor settings.
                CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.SplitDistance
                    = splitMainLayout.FavoriteDistance = splitMainLayout.SplitterDistance;
            }
        }

        private void AdObjTree_NodeClicked(object sender, MouseEventArgs e)
        {
            var tree = sender as TreeView;
            // The handler stops when the sender is not a TreeView or the tree has no nodes.
            if (tree == null || tree.Nodes.Count <= 0)
            {
                return;
            }
            TreeNode node = tree.Nodes[0];
            node.Text.Equals(SR.AccountView_NoAccount);
        }

        /// <summary>
        /// 隐藏左侧面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitMainLayout_MouseDown(object sender, MouseEventArgs e)
        {
            // The splitter's current hide state is copied into the quick editor settings after the
            // base mouse-down handling.
            base.OnMouseDown(e);
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsHideLeftPanel = splitMainLayout.IsHideLeftPanel;
        }

        private void AdObjTree_NodeValueChanged(IEnumerable<SEMObjectBase> semObjs)
        {
            // A null or empty sequence does nothing; each changed object gets its navigation link
            // refreshed in the middle panel.
            if (semObjs != null && semObjs.Count() > 0)
            {
                foreach (var item in semObjs)
                {
                    middlePanel.RefreshNavigateLink(item);
                }
            }
        }

        private void FilterService_FilterItemChanged(bool isNeedSwitchPage)
        {
            // Duplicate-keyword display is switched off on every filter change, even when
            // ignoreEvent suppresses the rest.
            sourceObject.IsShowDuplicateKeyword = false;
            // While SetFilter runs, ignoreEvent is true and IsColumnFilter is true, so a
            // FilterItemChanged raised during the call only clears IsShowDuplicateKeyword and
            // returns.
            if (!ignoreEvent)
            {
                sourceObject.IsColumnFilter = true;
                ignoreEvent = true;
                editorPane.SetFilter();
                ignoreEvent = false;
                sourceObject.IsColumnFilter = false;
            }
        }

        private void beidou_editorPane_SelectedTabPageChanged(SEMObjectType pageObjectType, SEMObjectDetailType pageDetailType)
        {
            if (sourceObject.CurrentParent != null)
            {
                // The quick search text is reset with ignoreEvent set, so handlers that check the
                // flag skip the change this causes.
                ignoreEvent = true;
                middlePanel.ResetQuickSearchText();
                ignoreEvent = false;

                // The performance mode is checked against the tree's current parent and the detail
                // type of the newly selected page.
                GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CheckPerfModeChanged(sourceObject.CurrentParent, editorPane.CurrentPage.PageDetailType);
                editorPane.CurrentPage.ActiveControl();
                // Once a parent is selected, any tab change shows the view-report button.
                SetViewReportVisible(true);
            }
        }

        private void beidou_subEditorPane_SelectedTabPageChanged(SEMObjectType pageObjectType, SEMObjectDetailType pageDetailType)
        {
            if (sourceObject.CurrentParent != null)
            {
                ignoreEvent = true;
                middlePanel.ResetQuickSearchText();
                ignoreEvent = false;

                // For sub-tabs, the check uses the grid view's own parent and detail type rather
                // than the tree's current parent. It is skipped when the page has no grid view.
                if (editorPane.CurrentPage.PageGridView != null)
                {
                    GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CheckPerfModeChanged(editorPane.CurrentPage.PageGridView.SEMObjectParent, editorPane.CurrentPage.PageGridView.ObjectDetailType);
                }
                editorPane.CurrentPage.ActiveControl();
                SetViewReportVisible(true);
            }
        }

#endregion

        #region Beidou EventHandler
        private void Beidou_Manager_CurrentAccountChanged(object sender, CurrentAccountEventArg e)
        {
            ignoreEvent = true;
            ignoreEvent = false;
            // The GPS tree is shown, enabled only when the new account is not null, and its root
            // is reloaded and selected.
            beidouTreePanel.ShowGPSTree(true);
            BeidouGPSManager.Manager.SetTreeViewEnable(e.Account != null);
            beidouTreePanel.AdObjTree.LoadRootNode(true);
            beidouTreePanel.AdObjTree.SelectedTree();
            // Copy mode is cleared so a copy begun under the previous account does not stay
            // active.
            CopyManager.Manager.IsCopy = false;
            middlePanel.SetNavigateLink(e.Account);
            middlePanel.RefreshQuickSearch();
            // Both the include and the exclude filter containers are cleared on every account
            // change.
            BeidouFilterServiceContainer.Intance.ClearFilter(false);
            BeidouFilterServiceContainer.ExcludeContainer.ClearFilter(false);

            // The panel's own CurrentAccountChanged event and LoginManager's InitAccountList
            // callback are called only when assigned.
            if (CurrentAccountChanged != null)
            {
                CurrentAccountChanged();
            }
            if (LoginManager.Manager.InitAccountList != null)
            {
                LoginManager.Manager.InitAccountList();
            }
            Shared.TraceManage.TraceUtils service = Shared.TraceManage.TraceUtils.GetInstance();
            // The tracing service records the command and is tagged with the current account id,
            // or 0 when no account is open.
            service.TraceCommand(2105);
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                service.AccountId = SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
            }
            else
            {
                service.AccountId = 0;
            }

            // The report header goes back to its initial state for the new account.
            BeidouPerformanceUtils.ResetViewReport();

        }

        public override void ReloadData()
        {
            // After the base reload, the tree is rebuilt and the node of the previous current
            // parent is selected again.
            base.ReloadData();
            beidouTreePanel.AdObjTree.LoadRootNode(true);
            beidouTreePanel.AdObjTree.SelectTreeNode(sourceObject.CurrentParent);
       
        }

        public override bool CanDispose()
        {
            return true;
        }

        public override void InitUserList()
        {
            // InitUserList and LoadUserData both go through Beidou_LoadUserList and differ only in
            // the flag they pass, false here and true below.
            Beidou_LoadUserList(false);
        }

        public override void LoadUserData()
        {
            Beidou_LoadUserList(true);
        }
        #endregion
        #region 初始化菜单

        protected override void InitControl()
        {
        }

        protected override void InitMenuImage()
        {
            Beidou_InitMenuImage();
        }

        protected override void SetMenuMargin()
        {
            // Only the download and upload buttons get a 15 px left margin and 4 px top and bottom
            // margins.
            ToolStripButton[] toolStripButtons = 
            {
                toolStripButtonBeidouDownload,
                toolStripButtonBeidouUpload
            };
            foreach (var button in toolStripButtons)
            {
                button.Margin = new Padding(15, 4, 0, 4);
            }
        }

        /// <summary>
        /// 初始化关联事件
        /// </summary>
        protected override void InitMenuRelate()
        {
            // The ribbon is sent to the back of the z-order, so WinForms docks it before the
            // filled split container and it keeps the top strip.
            Beidou_InitializeMember();
            ribbonBar.SendToBack();
            
            Update();
        }

        /// <summary>
        /// 绑定菜单的响应事件
        /// </summary>
        protected override void BindMenuEvent()
        {
            // The ribbon's account and help commands are routed to the panel's existing menu click
            // handlers.
            ribbonBar.AddOpenAccountEventHandler(toolStripMenuItemOpenAccount_Click);
            ribbonBar.AddAboutGarveRelEventHandler(toolStripMenuItemAbout_Click);
            ribbonBar.AddLicenseAgreementEventHandler(toolStripMenuItemLicense_Click);
            ribbonBar.AddSupportCenterEventHandler(toolStripMenuItemSupport_Click);
            ribbonBar.AddOfficialHomePageEventHandler(toolStripMenuItemNews_Click);
            ribbonBar.AddUserGuideEventHandler(MenuItemUserGuide_Click);
            ribbonBar.AddCheckUpdatesEventHandler(toolStripMenuItemCheckUpdate_Click);
            ribbonBar.AddFeedbacksEventHandler(toolStripMenuItemFeedback_Click);
            ribbonBar.AddSuggestionsEventHandler(toolStripMenuItemSuggestions_Click);
        }

        protected override void BindMenuComMand()
        {
            // The Beidou command handlers are set up before the ribbon is given commandService.
            Beidou_InitializeCommandHandler();
            ribbonBar.InitializeEventHandler(commandService);
        }
        #endregion

        #region Register SEMObject EventHandler

        protected override void InitEventHandler()
        {
            // Most of these subscriptions are removed again in UnRegisterEvent. While subscribed,
            // these static and singleton events hold a reference to the panel.
            SEMObjectManagementManager.Manager.CurrentAccountChanged += Beidou_Manager_CurrentAccountChanged;
            ClipboardObject.SingletonInstance.ClipboardChanged += CopyManager.Manager.SingletonInstance_ClipboardChanged;
            BeidouPerformanceUtils.ChangeViewReportButton += BeidouPerformanceUtils_ChangeViewReportButton;
            BeidouPerformanceUtils.RefreshPerformance += SEMObject_RefreshPerformance;
            BeidouPerformanceUtils.CancelLoading += SEMObject_CancelLoading;
            // ViewReportClick opens the same date-range popup as a left click on the report
            // button.
            BeidouPerformanceUtils.ViewReportClick += CreateDateRangePopup;
            GarveRel.Beidou.Manager.BeidouSourceObject.Instance.BeidouPerfModeChanged += BeidouPerfModeChanged;
        }

        protected override void UnRegisterEvent()
        {
            SEMObjectManagementManager.Manager.CurrentAccountChanged -= Beidou_Manager_CurrentAccountChanged;
            // Besides unsubscribing, teardown nulls shared static callbacks and clears the copy
            // manager, event manager and filter containers, which resets state held outside this
            // panel.
            LoginManager.Manager.InitAccountList = null;
            BeidouMultiSubTabPage.changeTab = null;
            SEMObjectEventManager.OnClear();
            CopyManager.SetManagerNull();
            BeidouPerformanceUtils.ChangeViewReportButton -= BeidouPerformanceUtils_ChangeViewReportButton;
            BeidouPerformanceUtils.RefreshPerformance -= SEMObject_RefreshPerformance;
            BeidouPerformanceUtils.CancelLoading -= SEMObject_CancelLoading;
            BeidouPerformanceUtils.ViewReportClick -= CreateDateRangePopup;
            GarveRel.Beidou.Manager.BeidouSourceObject.Instance.BeidouPerfModeChanged -= BeidouPerfModeChanged;
            BeidouFilterServiceContainer.Intance.FilterItemChanged -= FilterService_FilterItemChanged;
            BeidouFilterServiceContainer.Clear();
        }

        private void AdjustViewReportLocation()
        {
            // The button takes its hint size with 5 px less height and is pinned 6 px from the
            // right edge of Panel2, 3 px below the top of editorPane.
            Size size = _editorViewReportButton.GetHintSize();
            _editorViewReportButton.Size = new Size(size.Width, size.Height - 5);
            _editorViewReportButton.Location = new Point(this.splitMainLayout.Panel2.Width - size.Width - 6, this.editorPane.Top + 3);
            _editorViewReportButton.Invalidate(true);

            // The links are placed right to left from the button. For example, with the button at
            // X 574 and an export link 50 wide, the export link goes to 574-18-50=506, the first
            // separator to 561, and the hide link 18 px left of 506 minus its own width.
            this.lblExportReport.Location = new System.Drawing.Point(_editorViewReportButton.Location.X - 18 - this.lblExportReport.Width, _editorViewReportButton.Location.Y + 4);
            this.lblReportSeparator.Location = new System.Drawing.Point(_editorViewReportButton.Location.X - 13, _editorViewReportButton.Location.Y + 4);
            this.lblHideReport.Location = new System.Drawing.Point(this.lblExportReport.Location.X - 18 - this.lblHideReport.Width, _editorViewReportButton.Location.Y + 4);
            this.lblReportSeparator2.Location = new System.Drawing.Point(this.lblExportReport.Location.X - 13 , _editorViewReportButton.Location.Y + 4);
        }

        private void SetViewReportVisible(bool isVisible)
        {
            _editorViewReportButton.Visible = isVisible;
        }

        private void InitViewReportButtonToolTip()
        {
            // The tooltip belongs to components, so Dispose(bool) frees it with the container.
            this.components = new System.ComponentModel.Container();
            this._viewReportToolTip = new System.Windows.Forms.ToolTip(this.components);
        }

        private void InitReportControl()
        {
            // The button starts hidden; a tab change shows it through SetViewReportVisible(true).
            _editorViewReportButton = new EditorViewReportButton();
            _editorViewReportButton.RibbonTheme = BeidouRibbonThemeUtility.BeidouRibbonTheme;
            SetViewReportVisible(false);
            InitViewReportButtonToolTip();
            // The top-right anchor keeps the button aligned on resize between calls to
            // AdjustViewReportLocation.
            _editorViewReportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
           
            // Only the left mouse button opens the date-range popup.
            _editorViewReportButton.MouseDown += (o, e)=> {
                if (e.Button == MouseButtons.Left)
                { 
                    CreateDateRangePopup();
                }
            };


            // The hide and export links and both separators start hidden.
            // BeidouPerformanceUtils_ChangeViewReportButton switches them on or off together.
            lblHideReport = new LinkLabel();
            lblHideReport.LinkBehavior = LinkBehavior.NeverUnderline;
            lblHideReport.Text = "隐藏报告";
            lblHideReport.AutoSize = true;
            lblHideReport.Visible = false;
            // The links use MouseDown, so their handlers check the button themselves.
            lblHideReport.MouseDown += lblHideReport_Click;
            lblHideReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lblReportSeparator2 = new Label();
            lblReportSeparator2.Text = "|";
            lblReportSeparator2.AutoSize = true;
            lblReportSeparator2.Visible = false;
            lblReportSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblReportSeparator2.ForeColor = Color.FromArgb(0x98, 0x98, 0x98);

            lblExportReport = new LinkLabel();
            lblExportReport.LinkBehavior = LinkBehavior.NeverUnderline;
            lblExportReport.Text = "导出报告";
            lblExportReport.AutoSize = true;
            lblExportReport.Visible = false;
            lblExportReport.MouseDown += lblExportCurrentReport_Click;
            lblExportReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lblReportSeparator = new Label();
            lblReportSeparator.Text = "|";
            lblReportSeparator.AutoSize = true;
            lblReportSeparator.Visible = false;
            lblReportSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblReportSeparator.ForeColor = Color.FromArgb(0x98, 0x98, 0x98);
        }


        /// <summary>
        /// 通过内部表中记录的性能数据的起止日期，同步设置页头查看报告的文字
        /// </summary>
        private void BeidouPerfModeChanged(DateTime dStart, DateTime dEnd)
        {
            // A MinValue start or end date, or a start after the end, means there is no report,
            // and the button shows its no-report state.
            if (dStart == DateTime.MinValue || dEnd == DateTime.MinValue || dStart > dEnd)
            {
                BeidouPerformanceUtils.UpdateViewReportButtonForNoReport();
            }
            else
            {
                BeidouPerformanceUtils.UpdateViewReportButton();
            }
        }

        /// <summary>
        /// 隐藏单文件模式下的统计报告
        /// </summary>
        private void lblHideReport_Click(object sender, MouseEventArgs e)
        {
            // A left click closes the performance mode and then resets the report header.
            if (e.Button == MouseButtons.Left)
            {
                GarveRel.Beidou.Manager.BeidouSourceObject.Instance.CloseBeidouPerfMode();
                BeidouPerformanceUtils.ResetViewReport();
            }
        }

        private void lblExportCurrentReport_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //导出到文件
            SEMObjectBase parentObj = GarveRel.Beidou.Manager.BeidouSourceObject.Instance.PerfParent;
            // The parent object, detail type and date range come from the current performance-mode
            // state, and they also build the suggested file name.
            SEMObjectDetailType detailType = GarveRel.Beidou.Manager.BeidouSourceObject.Instance.PerfType;
            DateTime dtStart = GarveRel.Beidou.Manager.BeidouSourceObject.Instance.PerfStartDate;
            DateTime dtEnd = GarveRel.Beidou.Manager.BeidouSourceObject.Instance.PerfEndDate;
            string fileName = BeidouExportManagement.BeidouBuildCurrentPerfFileName(parentObj, detailType, dtStart, dtEnd);

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                // The dialog asks before overwriting; FileMode.Create below then truncates the
                // chosen file.
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.Filter = AdManagement.Export.ExportUtility.FileFilterCsv;
                saveFileDialog.DefaultExt = AdManagement.Export.ExportUtility.DefaultExtention;
                saveFileDialog.FileName = fileName;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string SaveFileFullName = saveFileDialog.FileName;
                    string errorMessage = string.Empty;
                    // The UI thread blocks on this event until the export task reaches its finally
                    // block, so it is released on success and on failure.
                    AutoResetEvent autoResetEvent = new AutoResetEvent(false);

                    TaskRunner.TaskRunnerInstance.RunAction2(() =>
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                        // Progress is opened as a new level, a 0.1 step is ended at once, and a
                        // 0.8 step is ended after the file is written.
                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                        TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                        try
                        {
                            using (System.IO.FileStream fileStream = new System.IO.FileStream(SaveFileFullName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                            {
                                if (fileStream.CanWrite)
                                {
                                    // Encoding.Unicode writes UTF-16 little-endian text with a
                                    // byte order mark.
                                    using (StreamWriter stream = new StreamWriter(fileStream, Encoding.Unicode))
                                    {
                                        // Only the performance parent is exported, marked Checked,
                                        // with account performance, properties and a summary.
                                        List<Export.SEMObjectCheckTypePair<SEMObjectBase, Export.CheckType>> selectedSEMObjects
                                            = new List<Export.SEMObjectCheckTypePair<SEMObjectBase, Export.CheckType>>();
                                        selectedSEMObjects.Add(new Export.SEMObjectCheckTypePair<SEMObjectBase, Export.CheckType>(parentObj, Export.CheckType.Checked));
                                        Export.ExportOptions options = Export.ExportOptions.AccountPerformance | Export.ExportOptions.HasProperty | Export.ExportOptions.Summary;

                                        BeidouExportManagement exportMgr = AdManagement.Export.Beidou.BeidouExportManagement.Instance;
                                        exportMgr.Run(stream, selectedSEMObjects, options, detailType, dtStart, dtEnd, true);

                                    }
                                }
                            }
                            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.8));
                        }
                        catch (System.IO.IOException ex)
                        {
                            // An IOException is logged and turned into a file-creation message for
                            // the dialog below.
                            ExceptionHandler.LogError(ex);
                            errorMessage = SR.CreateFileError(SaveFileFullName);
                        }
                        catch (Exception ex)
                        {
                            // Any other exception stores its message for the dialog and is
                            // rethrown to the task runner.
                            errorMessage = ex.Message;
                            throw;
                        }
                        finally
                        {
                            autoResetEvent.Set();
                            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                        }
                    }, false, true, "正在导出当前统计报告，请稍等...", 0, true, "导出报告");

                    // Once the wait returns, errorMessage holds either an error or stays empty,
                    // and that choice decides which message box appears.
                    autoResetEvent.WaitOne();
                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        SageMessageBox.Show(errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The success message shows the range as yyyyMMdd~yyyyMMdd, built from the
                        // same start and end dates used for the export.
                        string time = dtStart.ToString("yyyyMMdd") + "~" + dtEnd.ToString("yyyyMMdd");
                        SageMessageBox.Show("已成功导出\""  + time + "\"的当前统计报告", SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void CreateDateRangePopup()
        {
            // Without a current page or grid view there is no detail type, so no popup is shown.
            if (null == this.editorPane.CurrentPage || this.editorPane.CurrentPage.PageGridView == null)
            {
                return;
            }

            // The date-range control is built for the grid's detail type and opens below the
            // report button, aligned at its left.
            var dateRangeControl = BeidouPerformanceUtils.CreateBeidouDateRangeControl(this.editorPane.CurrentPage.PageGridView.ObjectDetailType);
            GarveRel.Search.Presentation.EditorControl.PopupMenuTool.CreatePopup(
                    dateRangeControl, _editorViewReportButton,
                    PopupLocation.BottomLeft, PopupAlignment.TopLeft, Color.FromArgb(0xff, 0x7e, 0xae, 0xd5));
        }

        private void BeidouPerformanceUtils_ChangeViewReportButton(string strBtnText, string strToolTipText)
        {
            _editorViewReportButton.LineText = strBtnText;
            // The tooltip is created on demand in case this event arrives before InitReportControl
            // has run.
            if (_viewReportToolTip == null)
            {
                InitViewReportButtonToolTip();
            }
            _viewReportToolTip.SetToolTip(_editorViewReportButton, strToolTipText);

            // The layout is redone after the text changes, because the button's hint size follows
            // its text.
            AdjustViewReportLocation();
            // The links and separators are hidden only when the text equals the plain view-report
            // label; any other text, including null or empty, shows them.
            lblHideReport.Visible = (!string.IsNullOrEmpty(strBtnText) && strBtnText.Equals(SR.Report_ViewBeidouReport)) ? false : true;
            lblReportSeparator.Visible = (!string.IsNullOrEmpty(strBtnText) && strBtnText.Equals(SR.Report_ViewBeidouReport)) ? false : true;
            lblExportReport.Visible = lblHideReport.Visible;
            lblReportSeparator2.Visible = lblHideReport.Visible;
        }

        private void SEMObject_CancelLoading(object sender, EventArgs e)
        { 
            // Cancelling only affects the QS score idea performance page, and only by disposing
            // that grid's object collection.
            if (this.editorPane.CurrentPage!=null&&this.editorPane.CurrentPage.PageDetailType == SEMObjectDetailType.PlanQSScoreIdeaPerformance)
            {
                SEMObjectGenericGridViewBase view = this.editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
                if (view != null && view.SEMObjectCollection != null)
                { 
                    view.SEMObjectCollection.Dispose();
                }
            }
        }

        private void SEMObject_RefreshPerformance(object sender, EventArgs e)
        {
            if (this.editorPane.CurrentPage != null)
            {
                // Performance mode is reopened only when ShowPerformance is set, using the shared
                // begin and end dates; the page is reactivated either way.
                if (GarveRel.Beidou.Manager.BeidouSourceObject.Instance.ShowPerformance)
                {
                    GarveRel.Beidou.Manager.BeidouSourceObject.Instance.OpenBeidouPerfMode(sourceObject.CurrentParent, this.editorPane.CurrentPage.PageDetailType, BeidouPerformanceUtils.BeginDateTime, BeidouPerformanceUtils.EndDateTime);
                }

                this.editorPane.CurrentPage.ActiveControl();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is null until InitViewReportButtonToolTip has run, hence the check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split container fills the area below a ribbon docked to the top and 100 px tall; the
        /// left panel is fixed at 200 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMainLayout = new GarveRel.Search.AdManagement.Beidou.BeidouSplitContainer();
            this.ribbonBar = new GarveRel.Search.AdManagement.Beidou.BeidouRibbon.BeidouEditorRibbonBar();
            this.splitMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMainLayout
            // 
            this.splitMainLayout.AccessibleDescription = "splitMainLayout";
            this.splitMainLayout.AccessibleName = "splitMainLayout";
            this.splitMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainLayout.FavoriteDistance = 200;
            this.splitMainLayout.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMainLayout.IsHideLeftPanel = false;
            this.splitMainLayout.Location = new System.Drawing.Point(0, 100);
            this.splitMainLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.splitMainLayout.Name = "splitMainLayout";
            this.splitMainLayout.Panel1MinSize = 1;
            this.splitMainLayout.Panel2MinSize = 0;
            this.splitMainLayout.Size = new System.Drawing.Size(900, 500);
            this.splitMainLayout.SplitterDistance = 200;
            this.splitMainLayout.SplitterWidth = 11;
            this.splitMainLayout.TabIndex = 10;
            // 
            // ribbonBar
            // 
            this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.Size = new System.Drawing.Size(900, 100);
            this.ribbonBar.TabIndex = 12;
            // 
            // BeidouEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMainLayout);
            this.Controls.Add(this.ribbonBar);
            this.Name = "BeidouEditorPanel";
            this.Size = new System.Drawing.Size(900, 600);
            this.splitMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
