/*
 * Runs a dialog where the user gathers recommended keywords into a selected list, then saves them
 * under a chosen campaign and ad group, exports them to a file, or sends them to a keyword
 * grouping dialog. The constructors build the designer panels, store the source parent, and create
 * child controls. Most querying is handed to the KRQueryManager singleton, which receives those
 * controls plus two callbacks: one adds result keywords to the selected list and one starts a seed
 * query. Child-control events recompute which buttons are enabled. Saving and group fetching run
 * on pool threads behind a modal progress bar. Closing asks for confirmation while keywords
 * remain, then tears the query manager down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.KR.KRG;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;
using KeywordTypeMatchType = com.phoenix.v2.KeywordTypeMatchType;
using MatchType = GarveRel.PhoenixManagementObjects.KR.MatchType;

namespace GarveRel.Search.AdManagement.KR
{
    /// <summary>
    /// This is the keyword recommend form.
    /// It must be invoked in a safety threads.
    /// </summary>
    public class KeywordRecommendForm : SageForm
    {
        #region Member field

        /// <summary>
        /// Defaults to true and is forced to false by the seed-words constructor. After a
        /// successful save, true sets DialogResult to Yes, while false refreshes the parent
        /// selector and keeps the form open.
        /// </summary>
        bool isKeywordAdd = true;
        /// <summary>
        /// Handed to KRParentCtl once, in InitParentCtl; it is not read anywhere else here.
        /// </summary>
        private SEMObjectBase sourceParent;
        /// <summary>
        /// Set only by the seed-words constructor and consumed by ShownKeyword_Event when the form
        /// first appears.
        /// </summary>
        private string[] queryWords;
        /// <summary>
        /// The five child controls are created by the Init methods, not by InitializeComponent, so
        /// they stay null until InitControl has run.
        /// </summary>
        private KRSelectedKeywordCtl ctlSelectedKeyword;
        private KRQueryExtensionCtl ctlQueryExtension;
        private KRParentCtl ctlKeywordParent;
        private KRSaveCtl ctlSave;
        private KRQueryTypeCtl ctlQueryType;
        private System.ComponentModel.IContainer components;
        private Panel pnlSaveKeyword;
        private Panel pnlFetchKR;
        private Panel pnlAdvanceSetting;
        private Panel pnlKeywordTxt;
        private Panel pnlTop;
        private Panel pnlKRResult;
        private Panel pnlKRQueryType;
        private Panel pnlParent;
        /// <summary>
        /// Shared by both panel Paint handlers, so changing it recolours both borders.
        /// </summary>
        private Color panelBorderColor = Color.FromArgb(187, 187, 187);
        private FlowLayoutPanel flowLayoutPanelKeywordsAssemble;
        private LinkLabel linkLabelKeywordsAssemble;
        private Label labelKeywordsAssembleNew;
        private Button btnOpenKRGroup;
        /// <summary>
        /// Caps how many ad group IDs getAllAdgroupID collects across all campaigns.
        /// </summary>
        int MAX_ADGROUP_COUNT = 5000;
        #endregion
        #region Public Method

        /// <summary>
        /// Opens the form in custom-query mode. The calls are ordered: InitControl needs the panels
        /// from InitializeComponent and the sourceParent stored by PreInit.
        /// </summary>
        public KeywordRecommendForm(SEMObjectBase sourceParent, bool isKeywordAdd)
        {
            InitializeComponent();
            this.PreInit(sourceParent, isKeywordAdd);
            InitControl();

            // This must follow InitControl, because hiding or showing the group button calls
            // AdjustFormLayout, which uses ctlSave in the visible case and the panels in the
            // hidden case.
            UpdateSmallFlowControls();

            SetKRServiceCallService();
        }

        /// <summary>
        /// This is keyword seed query with the given words.
        /// </summary>
        /// <param name="sourceParent"></param>
        /// <param name="queryWords"></param>
        public KeywordRecommendForm(SEMObjectBase sourceParent, string[] queryWords)
        {
            InitializeComponent();
            // Unlike the other constructor, this forces isKeywordAdd to false and hooks
            // ShownKeyword_Event, so a seed query for the given words starts as soon as the form
            // is shown.
            this.PreInit(sourceParent, queryWords);
            InitControl();

            UpdateSmallFlowControls();

            SetKRServiceCallService();
        }

        /// <summary>
        /// Clears the trace source that SetKRServiceCallService set during construction, so later
        /// service calls are no longer tagged with this form's source.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this.ClearKRServiceCallService();
        }
        #endregion
        #region private methods
        // trace the explore source
        public void SetKRServiceCallService()
        {
            // Stores the source tag on the shared TraceUtils instance, so it applies to every KR
            // service call made until ClearKRServiceCallService resets it to empty.
            TraceUtils.GetInstance().KRServiceCallSource = "KT";
        }

        public void ClearKRServiceCallService()
        {
            TraceUtils.GetInstance().KRServiceCallSource = string.Empty;
        }

        

        /// <summary>
        /// Each feature needs both a current account and its SmallFlowManager permission flag.
        /// Hiding the group button also shifts the parent and save panels (see AdjustFormLayout).
        /// </summary>
        private void UpdateSmallFlowControls()
        {
            //关键词建议组工具栏按钮的权限控制
            this.SetKeywordRecommendGroupButtonVisible(
                SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessKeywordRecommendGroup);
            //推词链接的权限控制
            this.SetKeywordsAssembleLinkLabelVisible(
                SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessKeywordsAssemble);
        }

        /// <summary>
        /// 为关键词建议组功能获取关键词
        /// </summary>
        /// <returns></returns>
        public SEMObjectBase GetTargetParent()
        {
            // Returns the ad group remembered by KRQueryUtil from the last specific KR query save,
            // or null when none is stored; this form's own selection is not consulted.
            SEMObjectBase targetParent = null;
            //选择了元素（包括广告组和关键词）
            if (null != KRQueryUtil.LastSaveSpeicifcKRQueryAdgroup)
            {
                return KRQueryUtil.LastSaveSpeicifcKRQueryAdgroup;
            }
            return targetParent;
        }

        private void PreInit(SEMObjectBase sourceParent, bool isKeywordAdd)
        {
            this.sourceParent = sourceParent;
            this.isKeywordAdd = isKeywordAdd;
            // validate the user have been right to access all source phoenix services        
            KRUtil.VerifyPassword = AccountConfirmManagement.ConfirmAccount;
            KRUtil.CheckUserPassword = AccountConfirmManagement.CheckCurrentUserPassword;
            // Query mode is set on Shown rather than here, so KRQueryManager is configured only
            // after InitKRResultCtl has handed it the controls.
            Shown += new EventHandler(ShownCustomQuery_Event);
        }

        private void PreInit(SEMObjectBase sourceParent, string[] strs)
        {
            this.sourceParent = sourceParent;
            this.isKeywordAdd = false;
            queryWords = strs;
            // validate the user have been right to access all source phoenix services        
            KRUtil.VerifyPassword = AccountConfirmManagement.ConfirmAccount;
            KRUtil.CheckUserPassword = AccountConfirmManagement.CheckCurrentUserPassword;
            Shown += new EventHandler(ShownKeyword_Event);
        }

        private void ShownCustomQuery_Event(object sender, EventArgs e)
        {
            KRQueryManager.Instance.SetKRQueryType(KRQueryType.CustomQuery);
        }

        /// <summary>
        /// Runs the same setup as DoKeywordQuery: first query-type entry, keywords, seed mode, then
        /// the query. It does not consult the KRUtil password checks and always passes false for
        /// the cost-warning flag.
        /// </summary>
        private void ShownKeyword_Event(object sender, EventArgs e)
        {
            this.ctlQueryType.SetSelectedIndex(0);
            KRQueryManager.Instance.SetQueryKeywords(this.queryWords);
            KRQueryManager.Instance.SetKRQueryType(KRQueryType.KeywordSeedQuery);
            // force to begin query. call for KT.add
            KRQueryManager.Instance.DoKeywordSeedQuery(false);
        }

        #region init method

        /// <summary>
        /// InitKRResultCtl comes last because it hands ctlQueryExtension and ctlKeywordParent to
        /// KRQueryManager, and both must already exist.
        /// </summary>
        private void InitControl()
        {
            InitPanelBorderColor();
            InitKeywordTxtCtl();
            InitParentCtl();
            InitAdvanceSettingCtl();
            InitSaveCtl();
            InitKRQueryTypeCtl();
            InitKRResultCtl();
        }

        private void InitPanelBorderColor()
        {
            // Both panels repaint their own border on every Paint, so the border survives resizes
            // and invalidation.
            this.pnlFetchKR.Paint += new PaintEventHandler(this.pnlFetchKR_Paint);
            this.pnlKRQueryType.Paint += new PaintEventHandler(this.pnlKRQueryType_Paint);
        }

        void pnlFetchKR_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid border in panelBorderColor on all four edges of the panel's
            // client area.
            ControlPaint.DrawBorder(
                e.Graphics,
                this.pnlFetchKR.ClientRectangle,
                panelBorderColor,
                1,
                ButtonBorderStyle.Solid,
                panelBorderColor,
                1,
                ButtonBorderStyle.Solid,
                panelBorderColor,
                1,
                ButtonBorderStyle.Solid,
                panelBorderColor,
                1,
                ButtonBorderStyle.Solid);
        }

        void pnlKRQueryType_Paint(object sender, PaintEventArgs e)
        {
            // Same one-pixel border as pnlFetchKR, drawn around the query-type panel.
            ControlPaint.DrawBorder(
               e.Graphics,
               this.pnlKRQueryType.ClientRectangle,
               panelBorderColor,
               1,
               ButtonBorderStyle.Solid,
               panelBorderColor,
               1,
               ButtonBorderStyle.Solid,
               panelBorderColor,
               1,
               ButtonBorderStyle.Solid,
               panelBorderColor,
               1,
               ButtonBorderStyle.Solid);
        }

        private void InitKeywordTxtCtl()
        {
            this.ctlSelectedKeyword = new KRSelectedKeywordCtl();
            this.ctlSelectedKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            // Any change to the selected list recomputes the save, export and group button states
            // and refreshes the result grid, so they always mirror the current selection.
            this.ctlSelectedKeyword.OnSelectedKeywordChanged += new Action(delegate()
            {
                this.SetSaveEnableState();
                this.SetExportEnableState();
                this.RefreshKRResultDataGrid();
                this.SetKRGEnableState();
            });
            this.pnlKeywordTxt.Controls.Add(this.ctlSelectedKeyword);
        }

        private void InitParentCtl()
        {
            // the account and sourceParent, just init once.
            this.ctlKeywordParent = new KRParentCtl(SEMObjectManagementManager.Manager.CurrentAccount, this.sourceParent);
            this.ctlKeywordParent.Dock = System.Windows.Forms.DockStyle.Fill;
            // Campaign and ad group changes affect only the save state, since export and grouping
            // need selected keywords alone.
            this.ctlKeywordParent.OnSelectedCampaignChanged += new Action(delegate()
            {
                this.SetSaveEnableState();
            });
            this.ctlKeywordParent.OnSelectedAdgroupChanged += new Action(delegate()
            {
                this.SetSaveEnableState();
            });
            // Leaving the parent selector lets KRQueryManager react to a possibly changed campaign
            // or ad group in custom-query mode.
            this.ctlKeywordParent.OnLeaveGetSpecificKRQuery += new Action(delegate()
            {
                this.CustomQueryParentLeaved();
            });
            this.pnlParent.Controls.Add(this.ctlKeywordParent);
        }
        private void InitAdvanceSettingCtl()
        {
            this.ctlQueryExtension = new KRQueryExtensionCtl(SEMObjectManagementManager.Manager.CurrentAccount);
            this.ctlQueryExtension.Dock = System.Windows.Forms.DockStyle.Right;
            // Any change to the advanced query settings is forwarded to KRQueryManager through
            // QuerySettingChanged.
            this.ctlQueryExtension.QuerySettingChanged += new Action(delegate()
            {
                this.QuerySettingChanged();
            });
            this.pnlAdvanceSetting.Controls.Add(this.ctlQueryExtension);
        }

        private void InitSaveCtl()
        {
            this.ctlSave = new KRSaveCtl();

            this.ctlSave.Dock = System.Windows.Forms.DockStyle.Fill;
            // Exit goes through Close, so it still passes the FormClosing confirmation.
            this.ctlSave.OnExitClicked += new Action(this.ExitingKRForm);
            this.ctlSave.OnSaveClicked += new Action<KeywordTypeMatchType, bool>(this.SaveSelectedKeyword);
            // CheckExportAvailable polls every 100 ms until the selected-keyword control reports
            // IsReadyForExport.
            this.ctlSave.BeforeExportClicked += new Action(CheckExportAvailable);
            this.ctlSave.OnExportClicked += new Action<MatchType, bool>(this.ExportSelectedKeyword);
            // Both buttons start disabled; SetSaveEnableState and SetExportEnableState enable them
            // once keywords, and for saving a campaign and ad group, are chosen.
            this.ctlSave.SetSaveEnable(false);
            this.ctlSave.SetExportEnable(false);
            this.pnlSaveKeyword.Controls.Add(this.ctlSave);
        }

        private void InitKRQueryTypeCtl()
        {
            this.ctlQueryType = new KRQueryTypeCtl();
            this.ctlQueryType.Dock = System.Windows.Forms.DockStyle.Fill;
            // Seed queries launched from the query-type control go through DoKeywordQuery and its
            // password check.
            this.ctlQueryType.DoKeywordSeedQuery = new Action<string[]>(this.DoKeywordQuery);
            this.pnlKRQueryType.Controls.Add(this.ctlQueryType);
            // must here, or bug appear
            this.ctlQueryType.ResetSize();
        }
        private void InitKRResultCtl()
        {
            // init the keyword query manager
            KRQueryManager.Instance.InitKRManager(ctlQueryExtension, ctlKeywordParent, pnlKRResult);
            // The two callbacks let the manager push result keywords into the selected list, via
            // AddKRResultKeywords, and start seed queries through the same password-checked path.
            KRQueryManager.Instance.InitAction(this.AddKRResultKeywords, this.DoKeywordQuery);
        }
        #endregion
        #region Event handle method
        /// <summary>
        /// These three handlers only forward to the KRQueryManager singleton; the form keeps no
        /// query state of its own.
        /// </summary>
        private void QuerySettingChanged()
        {
            KRQueryManager.Instance.QuerySettingChanged();
        }

        private void CustomQueryParentLeaved()
        {
            KRQueryManager.Instance.CustomQueryParentLeaved();
        }

        private void RefreshKRResultDataGrid()
        {
            KRQueryManager.Instance.RefreshKRResultDataGrid();
        }

        private void DoKeywordQuery(string[] keywords)
        {
            // Becomes true only when a password had to be verified just now. For example, a
            // missing password that the user then verifies passes true to DoKeywordSeedQuery,
            // while an already valid password passes false.
            bool hasWarnCost = false;
            // there's some condition, if has no cookie, we should let the user to verify
            if (!KRUtil.HasRightPassword())
            {
                // exit if the verify is not ok
                if (!KRUtil.VerifydPassword())
                {
                    return;
                }
                hasWarnCost = true;
            }
            // Resets the query-type control to its first entry before loading the keywords and
            // switching to seed mode, matching ShownKeyword_Event.
            this.ctlQueryType.SetSelectedIndex(0);
            KRQueryManager.Instance.SetQueryKeywords(keywords);
            KRQueryManager.Instance.SetKRQueryType(KRQueryType.KeywordSeedQuery);
            // specific cost warning
            KRQueryManager.Instance.DoKeywordSeedQuery(hasWarnCost);
        }

        private void SetSaveEnableState()
        {
            // Saving needs all three: at least one selected keyword, a selected campaign and a
            // selected ad group.
            if (this.ctlSelectedKeyword.hasSelectedKeywords()
                && this.ctlKeywordParent.hasSelectedCampaign() 
                && this.ctlKeywordParent.hasSelectedAdgroup())
            {
                this.ctlSave.SetSaveEnable(true);
            }
            else
            {
                this.ctlSave.SetSaveEnable(false);
            }
        }

        private void SetExportEnableState()
        {
            // Export depends only on having selected keywords, independent of the parent
            // selection.
            if (this.ctlSelectedKeyword.hasSelectedKeywords())
            {
                this.ctlSave.SetExportEnable(true);
            }
            else
            {
                this.ctlSave.SetExportEnable(false);
            }
        }

        private void AddKRResultKeywords(string[] arrKeywordStr)
        {
            // A null array is ignored. Each word is checked against
            // KRController.Controller.DictSelectedKeywords, so with "b" already selected, an input
            // of [b, c] adds only [c].
            if (arrKeywordStr == null)
            {
                return;
            }
            List<string> listNotExist = new List<string>();
            // Record the additional keywords
            foreach (string str in arrKeywordStr)
            {
                if (!KRController.Controller.DictSelectedKeywords.Contains(str))
                {
                    listNotExist.Add(str);
                }
            }
            this.AddKRResultKeywordToSelectedTextBox(listNotExist);
          
        }

        private void AddKRResultKeywordToSelectedTextBox(List<string> listNotExist)
        {
            this.ctlSelectedKeyword.AddKeywords(listNotExist);
        }
       
        
        private void SaveSelectedKeyword(KeywordTypeMatchType matchType, bool matchTypeSpec)
        {
            // With no parent control it returns silently. The next two guards show an information
            // box and return without saving.
            if (null == this.ctlKeywordParent)
            {
                return;
            }

            if (!this.ctlKeywordParent.CanAddKeywords())
            {
                SageMessageBox.Show(this, SR.KeywordsAdd_SelectInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.ctlSelectedKeyword.IsSelectedKeywordsNumberExceed())
            {
                SageMessageBox.Show(this, SR.KeywordsAdd_ExceedMaxNumber, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Read on the UI thread before the save starts. The delegate below runs on a pool
            // thread inside DoSaveKeywords.
            NewObjectType newObjType = this.ctlKeywordParent.GetNewObjectType();

            int retCode = -1;
            retCode = DoSaveKeywords(delegate()
            {
                // Copied into a local because KRUtil.SaveSelectedKeyword takes the campaign by
                // ref.
                SEMObjectBase parent = this.ctlKeywordParent.SelectedCampaign;
                return KRUtil.SaveSelectedKeyword(
                    newObjType,
                    this.ctlKeywordParent.SelectedAccount,
                    ref parent,
                    this.ctlKeywordParent.SelectedAdgroup,
                    this.ctlSelectedKeyword.GetSeletectKeywords(),
                    matchType, matchTypeSpec, false);
            });

            // Only 0 counts as success. The -1 and -100 codes from DoSaveKeywords leave the
            // selected list untouched, so the user can retry.
            if (0 == retCode)
            {
                //Clear the keywords
                KRQueryUtil.SetLastAddSpecificKRQueryNumber(KRQueryManager.Instance.GetSelectedRowCount());
                this.ctlSelectedKeyword.ClearSelectedKeyword();
                // Setting DialogResult on a modal form closes it. Because the list was just
                // cleared, CheckExitingForm closes without prompting.
                if (this.isKeywordAdd)
                {
                    base.DialogResult = System.Windows.Forms.DialogResult.Yes;
                }
                else
                {
                    this.ctlKeywordParent.RefreshKeywordParent();
                }
            }
        }

        /// <summary>
        /// 为关键词推荐添加或拷贝关键词
        /// </summary>
        /// <param name="saveKeywords">添加或拷贝逻辑</param>
        /// <returns>-1: error, 0: OK</returns>
        private int DoSaveKeywords(Func<int> saveKeywords)
        {
            // -1 is returned when saveKeywords is null (no progress bar is shown) or when the
            // UI-thread side throws. retVal is written on the worker before the bar is closed, so
            // it holds the save result once ShowDialog returns.
            int retVal = -1;
            AutoResetEvent autoEvent = new AutoResetEvent(false);

            try
            {
                if (saveKeywords != null)
                {
                    KRProgressBar progressBar = new KRProgressBar(SR.KR_Save_Keywords_Progress_Bar_Title, SR.KR_Save_Keywords_Progress_Bar_Message);
                    progressBar.CloseCancel();
                    // Setting autoEvent here releases the worker's finally block. If the bar never
                    // raises this callback, WaitOne waits forever and ShowDialog never returns.
                    progressBar.OnCustomVisibleChanged = delegate()
                    {
                        autoEvent.Set();
                    };

                    ThreadPool.QueueUserWorkItem(delegate(object state)
                    {
                        try
                        {
                            // Gives the pool thread the application's culture, so work done there
                            // uses the same culture as the UI.
                            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                            retVal = saveKeywords();
                        }
                        // just for KT.add/KT.copy/KT.move
                        catch (Exception ex)
                        {
                            ExceptionHandler.LogError(ex);
                            // -100 marks an exception thrown by the save delegate, distinct from
                            // the outer catch's -1; SaveSelectedKeyword treats every value other
                            // than 0 the same way.
                            retVal = -100;// indicate error in here
                        }
                        finally
                        {
                            // The bar is closed only after its visibility has changed, so
                            // ShowDialog below cannot miss the close; Invoke marshals Close to the
                            // bar's thread when needed.
                            autoEvent.WaitOne();
                            if (progressBar != null)
                            {
                                if (progressBar.InvokeRequired)
                                {
                                    progressBar.Invoke(new System.Action(progressBar.Close));
                                }
                                else
                                {
                                    progressBar.Close();
                                }
                            }
                        }
                    });
                    // Blocks the caller while the dialog pumps messages, until the worker closes
                    // the bar.
                    progressBar.ShowDialog();

                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.LogError(ex);
                retVal = -1;
            }
            return retVal;
        }
        private void ExportSelectedKeyword(MatchType matchType, bool matchTypeSpec)
        {
            // The dialog asks before overwriting, adds the default extension, and proposes a name
            // from GetDefaultExportFileName. Cancelling exports nothing.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.OverwritePrompt = true;
                dlg.AddExtension = true;
                dlg.Filter = ExportUtility.FileFiltersExportRecommendKeywords;
                dlg.DefaultExt = ExportUtility.DefaultExtention;
                dlg.Title = SR.KR_EXPORT_MSG_TITLE;
                dlg.FileName = this.GetDefaultExportFileName();

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    AutoResetEvent are = new AutoResetEvent(false);
                    string err = string.Empty;
                    err = ExportToFile(
                        are,
                        this.ctlSelectedKeyword.GetSeletectKeywords(),
                        KRController.Controller.DicSelectedKeywordKRUserResult, dlg.FileName, matchType, matchTypeSpec);
                    // Waits until ExportToFile's work reaches its finally, so the file is finished
                    // or has failed before a result box appears.
                    are.WaitOne();

                    // A non-empty err shows an error box; otherwise the finished message is shown,
                    // with the same resource string used as both text and caption.
                    if (!string.IsNullOrEmpty(err))
                    {
                        SageMessageBox.Show(err, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void ExportSummaryToFile(StreamWriter sw)
        {
            // Writes the header line and one blank line before the keyword rows that
            // ExportManagement appends.
            sw.WriteLine(SR.KR_EXPORT_HEAD);
            sw.WriteLine();
        }

        private string ExportToFile(
            AutoResetEvent are,
            string[] keywords,
            Dictionary<string, GarveRel.PhoenixManagementObjects.KR.KRUserResult> dictUserResult,
            string path,
            MatchType matchType,
            bool matchTypeSpec)
        {
            string errorMessage = string.Empty;
            // The work runs through TaskRunner, which shows the exporting message and reports
            // progress 100 before the file is opened.
            TaskRunnerInstance.RunAction(delegate()
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                TaskRunnerInstance.ReportMessage(null, SR.Exporting_Message);
                TaskRunnerInstance.ReportProgress(null, 100);

                try
                {
                    // FileMode.Create truncates an existing file; the overwrite question was
                    // already asked by the save dialog.
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        if (fs.CanWrite)
                        {
                            //StreamWriter will close the file stream when it closes.
                            using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                            {
                                // write the summary info
                                ExportSummaryToFile(sw);
                                // Encoding.Unicode makes the StreamWriter write UTF-16
                                // little-endian text with a byte-order mark, ahead of the header.
                                ExportManagement.Instance.Run(sw, keywords, dictUserResult, matchType, matchTypeSpec);
                            }
                        }
                    }
                }
                catch (IOException ex)
                {
                    ExceptionHandler.LogError(ex);
                    // IO failures become a localized message naming the path and are not rethrown,
                    // unlike the other exceptions below.
                    errorMessage = SR.CreateFileError(path);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage = ex.Message;
                    // Other exceptions keep their message and are rethrown to TaskRunner after
                    // being logged.
                    throw;
                }
                finally
                {
                    // Always set, even on rethrow, so ExportSelectedKeyword's WaitOne is released.
                    are.Set();
                }
            }, false, true, true);

            return errorMessage;
        }

        private string GetDefaultExportFileName()
        {
            // A current account is required here. The name joins the resource prefix, the account
            // name and an eight-digit year-month-day stamp with underscores.
            return SR.KR_EXPORT_SELECTED_KEYWORDS_DEFAULT_FILE_NAME + "_" + SEMObjectManagementManager.Manager.CurrentAccount.Name + "_" + DateTime.Now.ToString("yyyyMMdd");
        }

        private void CheckExportAvailable()
        {
            // Polls every 100 ms on the calling thread; a null ctlSelectedKeyword ends the wait at
            // once.
            while (this.ctlSelectedKeyword != null && !this.ctlSelectedKeyword.IsReadyForExport)
            {
                Thread.Sleep(100);
            }
        }

        private int CheckExitingForm()
        {
            // The prompt appears only while keywords remain selected; with an empty list the form
            // closes without asking.
            if (this.ctlSelectedKeyword.hasSelectedKeywords())
            {
                System.Windows.Forms.DialogResult dr = SageMessageBox.Show(this,
                    SR.KR_EXITING_TEXT, SR.KR_TEXT, MessageBoxButtons.YesNo);
                if (System.Windows.Forms.DialogResult.No == dr)
                {
                    // 1 tells FormClosing to cancel the close.
                    return 1;
                }
            }
            // Teardown happens only on the 0 path, so a cancelled close keeps the manager alive
            // for the still-open form.
            KRQueryManager.Instance.DestroyResource();
            KRQueryManager.DestroyKRQueryManager();

            return 0;
        }

        private void ExitingKRForm()
        {
            // Closing here raises FormClosing, so the exit button goes through the same
            // confirmation as the title-bar close.
            this.Close();
        }

        private void KeywordRecommendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int retCode = CheckExitingForm();
            if (retCode != 0)
            {
                // When the close is cancelled, the flag set by the assemble link is reset, so a
                // later plain close does not report it as true.
                e.Cancel = true;
                this.NeedBeginKeywordsAssemble = false;
            }
        }
        #endregion
        #endregion

        #region 关键词建议组逻辑

        private void SetKeywordRecommendGroupButtonVisible(bool visible)
        {
            // Visibility and layout change together; the panels are rearranged to fill the
            // button's space when it is hidden.
            this.btnOpenKRGroup.Visible = visible;
            this.AdjustFormLayout(visible);
        }

        private void AdjustFormLayout(bool visible)
        {
            Point pKRG = this.btnOpenKRGroup.Location;
            Point pParent = this.pnlParent.Location;
            // The gap from the group button's left edge to the parent panel's left edge. For
            // example, button X = 10 and panel X = 100 give 90.
            int deltaWith = pParent.X - pKRG.X;

            this.SuspendLayout();
            if (visible)
            {
                this.ctlSave.AdjustFormLayout(deltaWith, false);
            }
            else
            {
                // With the button hidden, the parent panel moves to the button's X, and the save
                // panel sits 10 px past the parent panel's width and grows by the gap. With a 300
                // px wide parent panel and a gap of 90, the save panel goes to X = 10 + 300 + 10 =
                // 320 and becomes 90 px wider.
                Size sParent = this.pnlParent.Size;
                Size sSave = this.pnlSaveKeyword.Size;
                this.pnlParent.Location = new Point(pKRG.X, pParent.Y);
                this.pnlSaveKeyword.Location = new Point(pKRG.X + sParent.Width + 10, this.pnlSaveKeyword.Location.Y);
                this.pnlSaveKeyword.Size = new Size(this.pnlSaveKeyword.Size.Width + deltaWith, sSave.Height);
            }
            this.ResumeLayout();
            this.Invalidate();
        }

        private void SetKRGEnableState()
        {
            // Grouping is possible only with at least one selected keyword, matching the export
            // rule.
            if (this.ctlSelectedKeyword.hasSelectedKeywords())
            {
                this.btnOpenKRGroup.Enabled = true;
            }
            else
            {
                this.btnOpenKRGroup.Enabled = false;
            }
        }

        private void btnOpenKRGroup_Click(object sender, EventArgs e)
        {
            // Stops when account confirmation fails. Going over the grouping limit only warns; OK
            // continues with the query.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return;
            }
            if (this.ctlSelectedKeyword.IsSelectedKeywordsNumberExceedKRGCount())
            {
                DialogResult dr = SageMessageBox.Show(this, SR.Keywords_Recommend_Group_ExceedMaxNumber
                , SR.MessageBox_Caption_Information, MessageBoxButtons.OKCancel);
                if (DialogResult.Cancel == dr)
                {
                    return;
                }
            }

            // The unsorted order matters because the index-based loop below re-adds keywords by
            // position.
            string[] arrKeywords = this.ctlSelectedKeyword.GetSeletectKeywordsNosort();
            string[] strToGroup = KRController.Controller.GetSelectParseKeyword(arrKeywords);
            // Null when there is no current account; otherwise at most MAX_ADGROUP_COUNT IDs.
            long[] adgroupIDs = this.getAllAdgroupID();

            TraceUtils.GetInstance().TraceClickActionMain(ClickAction.KRG_USERE_INTERFACE_2);
            DoGetGroupResult(delegate()
            {
                return
                        KRGQueryManager.Instance.DoQuery((adgroupIDs == null)? null : adgroupIDs, strToGroup);
            });
            // Only bit 0 of KRGQueryResult is tested; when it is clear, the failure message is
            // shown instead of the group dialog.
            if (((int)KRGQueryManager.Instance.KRGQueryResult & 1) == 1)
            {
                using (KeywordRecommendGroupForm KRGForm = new KeywordRecommendGroupForm())
                {
                    KRGForm.StartPosition = FormStartPosition.CenterScreen;
                    KRGForm.InitData();
                    // This form is hidden while the group dialog runs modally with it as owner,
                    // and is shown again afterwards whatever the result.
                    this.Visible = false;
                    DialogResult dr = KRGForm.ShowDialog(this);
                    if ((dr == DialogResult.OK) && (KRGForm.exitway == UserChooseExitWay.SaveToAccount))
                    {
                        // The new list is the dialog's DeleteWord plus the original keywords at
                        // index 500 onward. With 620 selected, that is DeleteWord plus 120 words;
                        // with 500 or fewer, it is DeleteWord alone.
                        List<string> lstStr = new List<string>(KRGForm.DeleteWord);
                        int count = arrKeywords.Length;
                        for (int i = 500; i < count; i++)
                        {
                            lstStr.Add(arrKeywords[i]);
                        }
                        this.ctlSelectedKeyword.ClearSelectedKeyword();
                        this.ctlSelectedKeyword.SetKeyword(lstStr.ToArray());
                    }
                    this.Visible = true;
                }
            }
            else
            {
                SageMessageBox.Show(this, SR.KRG_GET_GROUP_RESULT_FAILED, SR.MessageBox_Caption_Information, MessageBoxButtons.OK);
            }

        }
        private long[] getAllAdgroupID()
        {
            // Walks each campaign's children and collects only positive IDs, returning an empty
            // array when none are found.
            List<long> lstAdGorupID = new List<long>();
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account == null)
            {
                return null;
            }
            SEMObjectCollection<SEMObjectBase> arrCamp = account.Children;
            int adGroupCount = 0;
            foreach (SEMObjectBase camp in arrCamp)
            {
                SEMObjectCollection<SEMObjectBase> arrAd = camp.Children;
                foreach (SEMObjectBase ad in arrAd)
                {
                    if (ad.ID > 0)
                    {
                        lstAdGorupID.Add(ad.ID);
                        adGroupCount++;
                    }
                    // Both breaks are needed because the inner one leaves only the child loop. The
                    // count rises only for positive IDs, so this stops after exactly
                    // MAX_ADGROUP_COUNT collected IDs.
                    if (adGroupCount == this.MAX_ADGROUP_COUNT)
                    {
                        break;
                    }
                }
                if (adGroupCount == this.MAX_ADGROUP_COUNT)
                {
                    break;
                }
            }

            return lstAdGorupID.ToArray();
        }
        private void DoGetGroupResult(Func<int> getGroupResult)
        {
            // Uses the same progress-bar pattern as DoSaveKeywords, with its own title and
            // message. Exceptions on either thread are only logged and nothing is returned.
            AutoResetEvent autoEvent = new AutoResetEvent(false);
            try
            {
                if (getGroupResult != null)
                {
                    KRProgressBar progressBar = new KRProgressBar(SR.KR_Get_Keywords_Group_Bar_Title, SR.KR_Get_Keywords_Group_Bar_Msg);
                    progressBar.CloseCancel();
                    progressBar.OnCustomVisibleChanged = delegate()
                    {
                        autoEvent.Set();
                    };

                    ThreadPool.QueueUserWorkItem(delegate(object state)
                    {
                        try
                        {
                            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                            getGroupResult();
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.LogError(ex);
                        }
                        finally
                        {
                            // Same handshake as in DoSaveKeywords: the bar is closed only after it
                            // has become visible, so ShowDialog below is never left open. The
                            // return value of getGroupResult is ignored here; the outcome is read
                            // afterwards from KRGQueryResult.
                            autoEvent.WaitOne();
                            if (progressBar != null)
                            {
                                if (progressBar.InvokeRequired)
                                {
                                    progressBar.Invoke(new System.Action(progressBar.Close));
                                }
                                else
                                {
                                    progressBar.Close();
                                }
                            }
                        }
                    });
                    progressBar.ShowDialog();

                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }
        #endregion
        #region 推词链接逻辑
        
        /// <summary>
        /// 是否需要启动关键词组合向导
        /// </summary>
        public bool NeedBeginKeywordsAssemble
        { get; set; }

        private void linkLabelKeywordsAssemble_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag is set before Close, so it is already true when FormClosing runs; if the
            // user keeps the form open, FormClosing resets it.
            this.NeedBeginKeywordsAssemble = true;
            TraceUtils.GetInstance().TraceClickActionMain(ClickAction.KeywordAssemble_Enter);
            this.Close();
        }

        private void SetKeywordsAssembleLinkLabelVisible(bool visible)
        {
            // The link and its red marker label are always shown or hidden together.
            this.linkLabelKeywordsAssemble.Visible = visible;
            this.labelKeywordsAssembleNew.Visible = visible;
        }
        #endregion
        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal; the finalizer path skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, size and text for each panel come from the form's resources through
        /// ApplyResources. The child controls are added to these panels later by InitControl.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordRecommendForm));
            this.pnlSaveKeyword = new System.Windows.Forms.Panel();
            this.pnlFetchKR = new System.Windows.Forms.Panel();
            this.pnlKRResult = new System.Windows.Forms.Panel();
            this.pnlKRQueryType = new System.Windows.Forms.Panel();
            this.pnlAdvanceSetting = new System.Windows.Forms.Panel();
            this.pnlKeywordTxt = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.flowLayoutPanelKeywordsAssemble = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabelKeywordsAssemble = new System.Windows.Forms.LinkLabel();
            this.labelKeywordsAssembleNew = new System.Windows.Forms.Label();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.btnOpenKRGroup = new System.Windows.Forms.Button();
            this.pnlFetchKR.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.flowLayoutPanelKeywordsAssemble.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSaveKeyword
            // 
            resources.ApplyResources(this.pnlSaveKeyword, "pnlSaveKeyword");
            this.pnlSaveKeyword.Name = "pnlSaveKeyword";
            // 
            // pnlFetchKR
            // 
            resources.ApplyResources(this.pnlFetchKR, "pnlFetchKR");
            this.pnlFetchKR.Controls.Add(this.pnlKRResult);
            this.pnlFetchKR.Controls.Add(this.pnlKRQueryType);
            this.pnlFetchKR.Name = "pnlFetchKR";
            // 
            // pnlKRResult
            // 
            resources.ApplyResources(this.pnlKRResult, "pnlKRResult");
            this.pnlKRResult.Name = "pnlKRResult";
            // 
            // pnlKRQueryType
            // 
            resources.ApplyResources(this.pnlKRQueryType, "pnlKRQueryType");
            this.pnlKRQueryType.Name = "pnlKRQueryType";
            // 
            // pnlAdvanceSetting
            // 
            resources.ApplyResources(this.pnlAdvanceSetting, "pnlAdvanceSetting");
            this.pnlAdvanceSetting.MinimumSize = new System.Drawing.Size(560, 25);
            this.pnlAdvanceSetting.Name = "pnlAdvanceSetting";
            // 
            // pnlKeywordTxt
            // 
            resources.ApplyResources(this.pnlKeywordTxt, "pnlKeywordTxt");
            this.pnlKeywordTxt.Name = "pnlKeywordTxt";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.flowLayoutPanelKeywordsAssemble);
            this.pnlTop.Controls.Add(this.pnlAdvanceSetting);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.MinimumSize = new System.Drawing.Size(200, 40);
            this.pnlTop.Name = "pnlTop";
            // 
            // flowLayoutPanelKeywordsAssemble
            // 
            resources.ApplyResources(this.flowLayoutPanelKeywordsAssemble, "flowLayoutPanelKeywordsAssemble");
            this.flowLayoutPanelKeywordsAssemble.Controls.Add(this.linkLabelKeywordsAssemble);
            this.flowLayoutPanelKeywordsAssemble.Controls.Add(this.labelKeywordsAssembleNew);
            this.flowLayoutPanelKeywordsAssemble.Name = "flowLayoutPanelKeywordsAssemble";
            // 
            // linkLabelKeywordsAssemble
            // 
            resources.ApplyResources(this.linkLabelKeywordsAssemble, "linkLabelKeywordsAssemble");
            this.linkLabelKeywordsAssemble.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelKeywordsAssemble.Name = "linkLabelKeywordsAssemble";
            this.linkLabelKeywordsAssemble.TabStop = true;
            this.linkLabelKeywordsAssemble.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKeywordsAssemble_LinkClicked);
            // 
            // labelKeywordsAssembleNew
            // 
            resources.ApplyResources(this.labelKeywordsAssembleNew, "labelKeywordsAssembleNew");
            this.labelKeywordsAssembleNew.ForeColor = System.Drawing.Color.Red;
            this.labelKeywordsAssembleNew.Name = "labelKeywordsAssembleNew";
            // 
            // pnlParent
            // 
            resources.ApplyResources(this.pnlParent, "pnlParent");
            this.pnlParent.Name = "pnlParent";
            // 
            // btnOpenKRGroup
            // 
            resources.ApplyResources(this.btnOpenKRGroup, "btnOpenKRGroup");
            this.btnOpenKRGroup.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnOpenKRGroup.Name = "btnOpenKRGroup";
            this.btnOpenKRGroup.UseVisualStyleBackColor = true;
            this.btnOpenKRGroup.Click += new System.EventHandler(this.btnOpenKRGroup_Click);
            // 
            // KeywordRecommendForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOpenKRGroup);
            this.Controls.Add(this.pnlParent);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlKeywordTxt);
            this.Controls.Add(this.pnlFetchKR);
            this.Controls.Add(this.pnlSaveKeyword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeywordRecommendForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KeywordRecommendForm_FormClosing);
            this.pnlFetchKR.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.flowLayoutPanelKeywordsAssemble.ResumeLayout(false);
            this.flowLayoutPanelKeywordsAssemble.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
