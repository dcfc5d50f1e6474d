/*
 * Connects this editor panel's menu and toolbar items to design commands, and subscribes to or
 * unsubscribes from the account, clipboard and performance-report events it depends on. It also
 * builds the view-report button and its hide and export links, which sit at the top right of the
 * editor. Events raised through BeidouPerformanceUtils and BeidouSourceObject drive the button's
 * text and tooltip, the visibility and layout of the links, and the date-range popup. Those
 * handlers use the button and labels without null checks, so InitReportControl has to run before
 * any of these events fire. Exporting the current report runs on TaskRunner while the UI thread
 * waits on a wait handle, and then a result message is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool.CopyTool;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Beidou.BeidouRibbon;
using GarveRel.Search.AdManagement.Controls.Beidou;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Export.Beidou;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel : MainEditorPanel
    {
        /// <summary>
        /// 绑定菜单和工具栏命令
        /// </summary>
        protected override void BindMenuComMand()
        {
            // The Beidou command handlers are initialized first. The lines below then map each
            // menu item or toolbar button to a command ID, so the command service can route clicks
            // and enable or disable items.
            Beidou_InitializeCommandHandler();
            commandService.AddUICommand(toolStripMenuItemReplaceText, SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND);
            commandService.AddUICommand(toolStripMenuItemAppendText, SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND);
            commandService.AddUICommand(toolStripMenuItemAdvancedUrl, SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddImageCreative, SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteImageCreative, SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertImageCreative, SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchImageCreative, SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddCampaign, SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddAdgroup, SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddBeidouExcludeSite, SEMObjectDesignUtils.BEIDOU_ADD_SITEDEL_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddBeidouGroupMarket, SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddBeidouQTWord, SEMObjectDesignUtils.BEIDOU_ADD_QTWORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddBeidouSite, SEMObjectDesignUtils.BEIDOU_ADD_SITEADD_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddWordCreative, SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchAdgroup, SEMObjectDesignUtils.BEIDOU_BATCH_ADGROUP_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteAdgroup, SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteBeidouExcludeSite, SEMObjectDesignUtils.BEIDOU_DEL_SITEDEL_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteBeidouQTWord, SEMObjectDesignUtils.BEIDOU_DELETE_QTWORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteCampaign, SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteWordCreative, SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertAdgroup, SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertBeidouExcludeSite, SEMObjectDesignUtils.BEIDOU_REVERT_SITEDEL_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertBeidouGroupMarket, SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertBeidouQTWord, SEMObjectDesignUtils.BEIDOU_REVERT_QTWORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertBeidouSite, SEMObjectDesignUtils.BEIDOU_REVERT_SITEADD_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertCampaign, SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertWordCreative, SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouStopBeidouGroupMarket, SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND);
            commandService.AddUICommand(menuItemBeidouStopBeidouSite, SEMObjectDesignUtils.BEIDOU_DEL_SITEADD_COMMAND);
            commandService.AddUICommand(toolStripMenuItemDownload, SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT);
            commandService.AddUICommand(toolStripMenuItemUpload, SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT);
            commandService.AddUICommand(toolStripMenuItemShowProgress, SEMObjectDesignUtils.BEIDOU_SHOW_PROGRESS_COMMAND);
            // These toolbar buttons reuse the download and upload command IDs that the menu items
            // above use, so both UI entry points run the same command.
            commandService.AddUICommand(toolStripButtonBeidouDownload, SEMObjectDesignUtils.BEIDOU_DOWNLOAD_SEMOBJECT);
            commandService.AddUICommand(toolStripButtonBeidouUpload, SEMObjectDesignUtils.BEIDOU_UPLOAD_SEMOBJECT);
            commandService.AddUICommand(toolStripMenuItemAdvancedSearch, SEMObjectDesignUtils.BEIDOU_ADVANCED_SEARCH_COMMAND);
            commandService.AddUICommand(toolStripMenuItemSetting, SEMObjectDesignUtils.EDITORSETTIONG_COMMAND);
            // Copy and paste are bound to the standard designer commands rather than
            // Beidou-specific IDs. Delete, by contrast, uses a Beidou command.
            commandService.AddUICommand(toolStripMenuItemCopy, StandardCommands.Copy);
            commandService.AddUICommand(toolStripMenuItemPaste, StandardCommands.Paste);
            commandService.AddUICommand(toolStripMenuItemDelete, SEMObjectDesignUtils.BEIDOU_DELETE_SEMOBJECT_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchAdgroup, SEMObjectDesignUtils.BEIDOU_BATCH_ADGROUP_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchImageCreative, SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchWordCreative, SEMObjectDesignUtils.BEIDOU_BATCH_WORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchBeidouSite, SEMObjectDesignUtils.BEIDOU_BATCH_SITEADD_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchBeidouExcludeSite, SEMObjectDesignUtils.BEIDOU_BATCH_SITEDEL_COMMAND);
            commandService.AddUICommand(menuItemBeidouBatchBeidouQTWord, SEMObjectDesignUtils.BEIDOU_BATCH_QTWORD_COMMAND);
            // Several IDs below, such as the copy tool, import and keyword tool, are each bound to
            // both a toolbar button and a menu item.
            commandService.AddUICommand(toolStripButtonSwitch, SEMObjectDesignUtils.SWITCH_PLATFORM);
            commandService.AddUICommand(toolStripButtonBeidouCopyTool, SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND);
            commandService.AddUICommand(toolStripMenuItemSettingCopyTool, SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND);
            commandService.AddUICommand(toolStripMenuItemExportAccount, SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND);
            commandService.AddUICommand(toolStripMenuItemExportAccountInfo, SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND);
            commandService.AddUICommand(toolStripMenuItemExportAccountPerformance, SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND);
            commandService.AddUICommand(toolStripButtonBeidouImport, SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND);
            commandService.AddUICommand(toolStripMenuItemInportAccount, SEMObjectDesignUtils.BEIDOU_IMPORT_COMMAND);
            commandService.AddUICommand(toolStripButtonBeidouAdMakerSwitch, SEMObjectDesignUtils.BEIDOU_ADMAKER_SWITCH_COMMAND);
            commandService.AddUICommand(toolStripButtonBeidouKR, SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND);
            commandService.AddUICommand(menuItemBeidouKeywordTool, SEMObjectDesignUtils.BEIDOU_KEYWORD_TOOL_COMMAND);
            commandService.AddUICommand(menuItemBeidouAddBeidouExcludeWord, SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEWORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouDeleteBeidouExcludeWord, SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEWORD_COMMAND);
            commandService.AddUICommand(menuItemBeidouRevertBeidouExcludeWord, SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEWORD_COMMAND);
            // The ForToolStrip export items repeat the three export commands bound above, so the
            // toolbar drop-down and the menu raise identical commands.
            commandService.AddUICommand(toolStripMenuItemExportAccountForToolStrip, SEMObjectDesignUtils.BEIDOU_EXPORT_COMMAND);
            commandService.AddUICommand(toolStripMenuItemExportAccountInfoForToolStrip, SEMObjectDesignUtils.BEIDOU_EXPORT_ACCOUNTINFO_COMMAND);
            commandService.AddUICommand(toolStripMenuItemExportAccountPerformanceForToolStrip, SEMObjectDesignUtils.BEIDOU_EXPORT_PERFORMANCE_COMMAND);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        protected override void InitEventHandler()
        {
            // Every subscription added here has a matching removal in UnRegisterEvent.
            // Subscriptions made through a type name, like BeidouPerformanceUtils here, are static
            // events that keep a reference to this panel until they are removed.
            SEMObjectManagementManager.Manager.CurrentAccountChanged += Beidou_Manager_CurrentAccountChanged;
            // The clipboard change is routed to CopyManager's handler, not to a method of this
            // panel.
            ClipboardObject.SingletonInstance.ClipboardChanged += CopyManager.Manager.SingletonInstance_ClipboardChanged;
            BeidouPerformanceUtils.ChangeViewReportButton += BeidouPerformanceUtils_ChangeViewReportButton;
            BeidouPerformanceUtils.RefreshPerformance += SEMObject_RefreshPerformance;
            BeidouPerformanceUtils.CancelLoading += SEMObject_CancelLoading;
            // External view-report requests open the same date-range popup as a left click on the
            // button.
            BeidouPerformanceUtils.ViewReportClick += CreateDateRangePopup;
            BeidouSourceObject.Instance.BeidouPerfModeChanged += BeidouPerfModeChanged;
        }

        /// <summary>
        /// 注销事件
        /// </summary>
        protected override void UnRegisterEvent()
        {
            SEMObjectManagementManager.Manager.CurrentAccountChanged -= Beidou_Manager_CurrentAccountChanged;
            // Besides removing handlers, teardown nulls these static hooks and clears the shared
            // event and copy managers.
            LoginManager.Manager.InitAccountList = null;
            BeidouMultiSubTabPage.changeTab = null;
            SEMObjectEventManager.OnClear();
            CopyManager.SetManagerNull();
            BeidouPerformanceUtils.ChangeViewReportButton -= BeidouPerformanceUtils_ChangeViewReportButton;
            BeidouPerformanceUtils.RefreshPerformance -= SEMObject_RefreshPerformance;
            BeidouPerformanceUtils.CancelLoading -= SEMObject_CancelLoading;
            BeidouPerformanceUtils.ViewReportClick -= CreateDateRangePopup;
            BeidouSourceObject.Instance.BeidouPerfModeChanged -= BeidouPerfModeChanged;
        }

        /// <summary>
        /// 调整查看报告按钮及相关链接的位置
        /// </summary>
        private void AdjustViewReportLocation()
        {
            // The button is placed against the right edge of Panel2 with a 6-pixel margin, 3
            // pixels below the top of editorPane, and made 5 pixels shorter than its hint height.
            // For example, with Panel2 800 wide and a 120x30 hint, it becomes 120x25 at X 674.
            Size hintSize = _editorViewReportButton.GetHintSize();
            _editorViewReportButton.Size = new Size(hintSize.Width, hintSize.Height - 5);
            _editorViewReportButton.Location = new Point(splitMainLayout.Panel2.Width - hintSize.Width - 6, editorPane.Top + 3);
            _editorViewReportButton.Invalidate(true);
            // The links are laid out right to left from the button. With the button at X 674 and
            // the export link 52 wide, export lands at 674-18-52 = 604 and its separator at 661.
            // The hide link is then placed 18 pixels left of export, with the second separator at
            // 591. Each position depends on the one computed before it, so this order has to stay.
            lblExportReport.Location = new Point(_editorViewReportButton.Location.X - 18 - lblExportReport.Width, _editorViewReportButton.Location.Y + 4);
            lblReportSeparator.Location = new Point(_editorViewReportButton.Location.X - 13, _editorViewReportButton.Location.Y + 4);
            lblHideReport.Location = new Point(lblExportReport.Location.X - 18 - lblHideReport.Width, _editorViewReportButton.Location.Y + 4);
            lblReportSeparator2.Location = new Point(lblExportReport.Location.X - 13, _editorViewReportButton.Location.Y + 4);
        }

        /// <summary>
        /// Only the button is toggled here. The links and separators are shown or hidden in
        /// BeidouPerformanceUtils_ChangeViewReportButton.
        /// </summary>
        private void SetViewReportVisible(bool isVisible)
        {
            _editorViewReportButton.Visible = isVisible;
        }

        private void InitViewReportButtonToolTip()
        {
            // A new Container is assigned to components and owns the tooltip, so disposing
            // components also disposes the tooltip. The same method is called again later if
            // _viewReportToolTip is found null.
            components = new Container();
            _viewReportToolTip = new ToolTip(components);
        }

        /// <summary>
        /// 初始化报告相关控件
        /// </summary>
        private void InitReportControl()
        {
            // The button starts hidden. The top-right anchors on it and on the labels keep them
            // attached to the right edge on resize between calls to AdjustViewReportLocation.
            _editorViewReportButton = new EditorViewReportButton();
            _editorViewReportButton.RibbonTheme = BeidouRibbonThemeUtility.BeidouRibbonTheme;
            SetViewReportVisible(false);
            InitViewReportButtonToolTip();
            _editorViewReportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _editorViewReportButton.MouseDown += (o, e) =>
            {
                // Only the left mouse button opens the date-range popup. Other buttons are
                // ignored.
                if (e.Button == MouseButtons.Left)
                {
                    CreateDateRangePopup();
                }
            };

            // The hide and export links and both separators are created hidden, and
            // BeidouPerformanceUtils_ChangeViewReportButton switches them on.
            lblHideReport = new LinkLabel();
            lblHideReport.LinkBehavior = LinkBehavior.NeverUnderline;
            lblHideReport.Text = "隐藏报告";
            lblHideReport.AutoSize = true;
            lblHideReport.Visible = false;
            lblHideReport.Click += lblHideReport_Click;
            lblHideReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lblReportSeparator2 = new Label();
            lblReportSeparator2.Text = "|";
            lblReportSeparator2.AutoSize = true;
            lblReportSeparator2.Visible = false;
            lblReportSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The separators are drawn in mid gray (152,152,152) to set them apart from the link
            // text.
            lblReportSeparator2.ForeColor = Color.FromArgb(152, 152, 152);

            lblExportReport = new LinkLabel();
            lblExportReport.LinkBehavior = LinkBehavior.NeverUnderline;
            lblExportReport.Text = "导出报告";
            lblExportReport.AutoSize = true;
            lblExportReport.Visible = false;
            lblExportReport.Click += lblExportCurrentReport_Click;
            lblExportReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            lblReportSeparator = new Label();
            lblReportSeparator.Text = "|";
            lblReportSeparator.AutoSize = true;
            lblReportSeparator.Visible = false;
            lblReportSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblReportSeparator.ForeColor = Color.FromArgb(152, 152, 152);
        }

        private void BeidouPerfModeChanged(DateTime dStart, DateTime dEnd)
        {
            // A start or end equal to DateTime.MinValue is treated as unset, and a start later
            // than the end as an invalid range. Either case puts the button into the no-report
            // state. Equal start and end dates count as a valid single-day range.
            if (dStart == DateTime.MinValue || dEnd == DateTime.MinValue || dStart > dEnd)
            {
                BeidouPerformanceUtils.UpdateViewReportButtonForNoReport();
                return;
            }
            BeidouPerformanceUtils.UpdateViewReportButton();
        }

        private void lblHideReport_Click(object sender, EventArgs e)
        {
            // Performance mode is closed on the source object first, and then the view-report
            // button and links are reset.
            BeidouSourceObject.Instance.CloseBeidouPerfMode();
            BeidouPerformanceUtils.ResetViewReport();
        }

        /// <summary>
        /// 导出当前统计报告
        /// </summary>
        private void lblExportCurrentReport_Click(object sender, EventArgs e)
        {
            // The parent, detail type and date range are read from the performance state at click
            // time. The export lambda captures these locals, so it uses these values even if the
            // state changes while the export runs.
            SEMObjectBase parent = BeidouSourceObject.Instance.PerfParent;
            SEMObjectDetailType type = BeidouSourceObject.Instance.PerfType;
            DateTime start = BeidouSourceObject.Instance.PerfStartDate;
            DateTime end = BeidouSourceObject.Instance.PerfEndDate;
            string fileName = BeidouExportManagement.BeidouBuildCurrentPerfFileName(parent, type, start, end);

            // The using block disposes the dialog after the export and its message box finish.
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.AddExtension = true;
                saveDialog.OverwritePrompt = true;
                saveDialog.Filter = ExportUtility.FileFilterCsv;
                saveDialog.DefaultExt = ExportUtility.DefaultExtention;
                saveDialog.FileName = fileName;

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    string saveFileFullName = saveDialog.FileName;
                    string errorMessage = string.Empty;
                    // The worker thread writes errorMessage, and the UI thread reads it only after
                    // WaitOne returns on this event. The event is set in the finally block, so the
                    // wait ends even when the export throws.
                    AutoResetEvent are = new AutoResetEvent(false);

                    TaskRunner.TaskRunnerInstance.RunAction2(() =>
                    {
                        // The worker thread's culture is set to the application's chosen culture
                        // so that formatting and resources on that thread match the UI.
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        // Progress is reported in a nested level: a 0.1 step is completed at once,
                        // and a 0.8 step after the file is written. The finally block always
                        // closes the level and the overall progress.
                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                        TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                        try
                        {
                            try
                            {
                                // FileMode.Create truncates an existing file. Overwriting was
                                // already confirmed through OverwritePrompt in the dialog.
                                using (FileStream fileStream = new FileStream(saveFileFullName, FileMode.Create, FileAccess.Write))
                                {
                                    // When the stream is not writable, nothing is exported, and
                                    // errorMessage stays empty, so the success message is still
                                    // shown.
                                    if (fileStream.CanWrite)
                                    {
                                        // Encoding.Unicode writes UTF-16 little-endian with a
                                        // byte-order mark.
                                        using (StreamWriter writer = new StreamWriter(fileStream, Encoding.Unicode))
                                        {
                                            List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> exportObjects = new List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>>();
                                            // The single root of the export is the current
                                            // performance parent, marked Checked. Its contents are
                                            // exported for the captured detail type and date
                                            // range.
                                            exportObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(parent, CheckType.Checked));
                                            // The flags are combined so that the export includes
                                            // account performance data, properties and a summary.
                                            ExportOptions options = ExportOptions.AccountPerformance | ExportOptions.HasProperty | ExportOptions.Summary;
                                            BeidouExportManagement.Instance.Run(writer, exportObjects, options, type, start, end, true);
                                        }
                                    }
                                }
                                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.8));
                            }
                            catch (IOException ex)
                            {
                                ExceptionHandler.LogError(ex);
                                errorMessage = SR.CreateFileError(saveFileFullName);
                            }
                            catch (Exception ex)
                            {
                                // Any other failure records its message and is rethrown to
                                // TaskRunner. The finally block still signals the event, so the UI
                                // thread also displays that message.
                                errorMessage = ex.Message;
                                throw;
                            }
                        }
                        finally
                        {
                            are.Set();
                            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                        }
                    }, false, true, "正在导出当前统计报告，请稍等...", 0, true, "导出报告");

                    // The UI thread blocks here until the export lambda reaches its finally block.
                    are.WaitOne();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        SageMessageBox.Show(errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // Both dates are formatted as eight-digit year-month-day values joined by
                        // a tilde, and the result is quoted in the success message.
                        string dateRange = start.ToString("yyyyMMdd") + "~" + end.ToString("yyyyMMdd");
                        SageMessageBox.Show("已成功导出\"" + dateRange + "\"的当前统计报告", SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// 弹出日期范围选择控件
        /// </summary>
        private void CreateDateRangePopup()
        {
            // Without a current page or grid there is no detail type to build the date control
            // for, so the request is ignored.
            if (editorPane.CurrentPage == null || editorPane.CurrentPage.PageGridView == null)
            {
                return;
            }
            // The date-range control is built for the current grid's detail type and pops up below
            // the view-report button, aligned to its left.
            PopupMenuTool.CreatePopup(
                BeidouPerformanceUtils.CreateBeidouDateRangeControl(editorPane.CurrentPage.PageGridView.ObjectDetailType),
                _editorViewReportButton,
                PopupLocation.Bottom,
                PopupAlignment.Left,
                Color.FromArgb(255, 126, 174, 213));
        }

        private void BeidouPerformanceUtils_ChangeViewReportButton(string strBtnText, string strToolTipText)
        {
            // The tooltip is created lazily if it does not exist yet, and then set to the new
            // text.
            _editorViewReportButton.LineText = strBtnText;
            if (_viewReportToolTip == null)
            {
                InitViewReportButtonToolTip();
            }
            _viewReportToolTip.SetToolTip(_editorViewReportButton, strToolTipText);
            // New button text changes the button's hint size, so the button and links are laid out
            // again.
            AdjustViewReportLocation();
            // The hide link and the first separator are hidden only when the button shows the
            // default view-report text. Any other text, including null or empty, shows them, which
            // means a report is currently displayed.
            lblHideReport.Visible = !(!string.IsNullOrEmpty(strBtnText) && strBtnText.Equals(SR.Report_ViewBeidouReport));
            lblReportSeparator.Visible = !(!string.IsNullOrEmpty(strBtnText) && strBtnText.Equals(SR.Report_ViewBeidouReport));
            // The export link and the second separator follow the hide link's visibility, so all
            // four appear or disappear together.
            lblExportReport.Visible = lblHideReport.Visible;
            lblReportSeparator2.Visible = lblHideReport.Visible;
        }
    }
}
