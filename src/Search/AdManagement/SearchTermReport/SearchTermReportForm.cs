/*
 * Builds a search-term report for the selected account objects and turns its rows into keyword and
 * negative-word lists to save or export. The top settings control raises GenerateSTReport, and the
 * form turns the settings into a report request. A thread-pool worker fetches and filters the
 * rows, then the centre pane swaps between info, failed and succeeded views. Words picked from the
 * result grid go into the lists held by STController.Controller, which the two left-hand controls
 * save to campaigns or ad groups or export to UTF-16 text files. The flags hasTaskInPool and
 * hasTaskInQueue merge overlapping requests, so at most one worker runs and it refetches while
 * newer requests keep arriving. Closing asks for confirmation when either word list has entries,
 * then destroys the shared controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Linq;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.SearchTermReport;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;

using com.phoenix.v2;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// 搜索詞匹配報告窗口
    /// </summary>
    public partial class SearchTermReportForm : SageForm
    {
        #region  成员变量

        /// <summary>
        /// 根Account对象 
        /// </summary>
        private SEMObjectBase account;

        /// <summary>
        /// 备份原始数据
        /// </summary>
        private SEMObjectBase sourceParent;

        /// <summary>
        /// 请求源对象
        /// </summary>
        private List<SEMObjectBase> analysisObjects;

        /// <summary>
        /// 实际请求的对象
        /// </summary>
        private List<SEMObjectBase> requestObjects;

        /// <summary>
        /// 搜索詞匹配報告查詢結果類型
        /// </summary>
        private STQueryResultType stQueryResultType;

        /// <summary>
        /// 搜索詞匹配報告請求類型
        /// </summary>
        private ReportRequestType stRequestType;
        
        /// <summary>
        /// 线程池中是否已有请求任务在执行。
        /// 之前的请求如果没有结束，则不会放入新的任务，而是记录等待请求的标识。
        /// </summary>
        private bool hasTaskInPool = false;

        /// <summary>
        /// 是否有新的请求在等待(多次请求时，之前的请求还没有结束)。
        /// 正在执行的任务发现该标识后，会重新获取数据。
        /// </summary>
        private bool hasTaskInQueue = false;

        /// <summary>
        /// "Closed" here means disposed. The worker thread checks this before each step that
        /// touches the form, because Invoke on a disposed form cannot run.
        /// </summary>
        private bool isClosed
        {
            get { return IsDisposed; }
        }
        #endregion

        #region 控件

        /// <summary>
        /// ctrSTQueryInfo is created in InitCenterPanel. The failed and succeeded views start as
        /// null and are created on first use in UpdateQueryInfo, then kept and re-added on later
        /// swaps.
        /// </summary>
        private CtrSTQueryInfo ctrSTQueryInfo;
        private CtrSTQuerySucceed ctrSTQuerySucceed;
        private CtrSTQueryFailed ctrSTQueryFailed;

        /// <summary>
        /// ctrSetting raises GenerateSTReport, which starts every new report. ctrSTKeyword and
        /// ctrSTNegativeword edit the shared word lists in STController.
        /// </summary>
        private SearchTermSetting ctrSetting;
        private CtrSTKeyword ctrSTKeyword;
        private CtrSTNegativeword ctrSTNegativeword;

        /// <summary>
        /// One grey is used for the one-pixel border of all three bordered panes. It is not used
        /// only by paneLeftTop.
        /// </summary>
        private Color paneLeftTopBorderColor = Color.FromArgb(0xbb, 0xbb, 0xbb);
        #endregion

        /// <summary>
        /// Opening from the account alone uses it as the source parent and starts with an empty
        /// selection.
        /// </summary>
        public SearchTermReportForm(SEMObjectBase account)
        {
            InitializeComponent();
            InitData(account, account, new List<SEMObjectBase>());
            InitControl();
        }

        /// <summary>
        /// analysisObjects seeds the settings control and is replaced by the user's selection on
        /// each report build in PreRequest.
        /// </summary>
        public SearchTermReportForm(SEMObjectBase account, SEMObjectBase sourceParent, List<SEMObjectBase> analysisObjects)
        {
            // InitData must run before InitControl, because InitTopPanel and the left panels read
            // analysisObjects, account and sourceParent when they build their controls.
            InitializeComponent();
            InitData(account, sourceParent, analysisObjects);
            InitControl();
        }

        #region  初始化方法

        private void InitData(SEMObjectBase account, SEMObjectBase sourceParent, List<SEMObjectBase> analysisObjects)
        {
            this.account = account;
            this.sourceParent = sourceParent;
            this.analysisObjects = analysisObjects;
            // The form opens in the Initial state until a report is built.
            stQueryResultType = STQueryResultType.Initial;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // Each step adds a child control to a pane created by InitializeComponent, so the
            // designer panes must already exist when this runs.
            InitPanelBorderColor();
            InitTopPanel();
            InitPaddingTopLine();
            InitLeftTopPanel();
            InitLeftBottomPanel();
            InitCenterPanel();
            InitOtherControl();
        }

        private void InitPanelBorderColor()
        {
            this.paneCentre.Paint += new PaintEventHandler(paneCentre_Paint);
            this.paneLeftTop.Paint += new PaintEventHandler(paneLeftTop_Paint);
            this.paneLeftBottom.Paint += new PaintEventHandler(paneLeftBottom_Paint);
        }

        private void paneLeftTop_Paint(object sender, PaintEventArgs e)
        {
            // The border is a one-pixel solid line on all four sides inside the client rectangle.
            // For this reason every child control in these panes is placed at (1, 1), so it does
            // not cover the top and left edges.
            ControlPaint.DrawBorder(e.Graphics, paneLeftTop.ClientRectangle, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void paneLeftBottom_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, paneLeftBottom.ClientRectangle, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void paneCentre_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, paneCentre.ClientRectangle, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid, paneLeftTopBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void InitTopPanel()
        {
            // The settings control gets the objects the form was opened with. Its GenerateSTReport
            // event is the only route into BuildSearchTermReport.
            ctrSetting = new SearchTermSetting(analysisObjects);
            ctrSetting.GenerateSTReport += BuildSearchTermReport;
            ctrSetting.Dock = DockStyle.Fill;
            paneTop.Controls.Add(ctrSetting);
        }

        private void InitPaddingTopLine()
        {
            // A label with no text, docked to fill paneColorline, paints the coloured line under
            // the top panel through its BackColor.
            Label lbl = new Label();
            lbl.BackColor = Color.FromArgb(255, 57, 88, 127);
            lbl.AutoSize = false;
            lbl.Dock = DockStyle.Fill;
            paneColorline.Controls.Add(lbl);
        }

        private void InitLeftTopPanel()
        {
            // Both left-hand controls get the same account and sourceParent. Their save and export
            // events come back here, and their text-change events refresh the succeeded view.
            ctrSTKeyword = new CtrSTKeyword(account, sourceParent);
            ctrSTKeyword.Location = new Point(1, 1);
            ctrSTKeyword.DelegateSaveKeywords += SaveSelectedKeyword;
            ctrSTKeyword.DelegateExportKeywords += ExportSelectedKeyword;
            // After a word-list edit, RefreshToolStrpState makes the result grid and toolbar
            // reflect the current lists.
            ctrSTKeyword.OnKeywordTextChanged += RefreshToolStrpState;
            paneLeftTop.Controls.Add(ctrSTKeyword);
        }

        

        private void InitLeftBottomPanel()
        {
            ctrSTNegativeword = new CtrSTNegativeword(account, sourceParent);
            ctrSTNegativeword.Location = new Point(1, 1);
            ctrSTNegativeword.DelegateSetNegativewords += SaveSelectedNegativeword;
            ctrSTNegativeword.DelegateExportNegativewords += ExportSelectNegativeword;
            ctrSTNegativeword.OnNegativewordTextChanged += RefreshToolStrpState;
            paneLeftBottom.Controls.Add(ctrSTNegativeword);
        }

        private void InitCenterPanel()
        {
            ctrSTQueryInfo = new CtrSTQueryInfo(STQueryResultType.Initial);
            ctrSTQueryInfo.Location = new Point(1, 1);
            paneCentre.Controls.Add(ctrSTQueryInfo);
        }

        private void InitOtherControl()
        {
            // Full export is only meaningful once results exist. UpdateQueryInfo turns it back on
            // in the Succeed branch and off in every other branch.
            btnExportAll.Enabled = false;
        }

        #endregion

        #region HandleError

        /// <summary>
        /// Swaps the centre pane to the view for the current stQueryResultType. It may be called
        /// from the worker thread, so it first marshals itself onto the UI thread. Full export is
        /// enabled only in the Succeed state.
        /// </summary>
        private void UpdateQueryInfo()
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the worker thread waits here until the pane has been
                // swapped on the UI thread.
                this.Invoke(new Action(UpdateQueryInfo));
                return;
            }

            // The button is reset first, so each state other than Succeed leaves it disabled
            // without its own branch having to do so.
            btnExportAll.Enabled = false;

            // Clearing only detaches the current view. The field references are kept, so the same
            // control instances are re-added on later swaps instead of being rebuilt.
            paneCentre.Controls.Clear();

            // Initial, Querying and SucceedWithNoData share one info control, which is told the
            // state to show.
            if (stQueryResultType == STQueryResultType.Initial || stQueryResultType == STQueryResultType.Querying || stQueryResultType == STQueryResultType.SucceedWithNoData)
            {
                if (ctrSTQueryInfo == null)
                {
                    ctrSTQueryInfo = new CtrSTQueryInfo(stQueryResultType);
                }
                ctrSTQueryInfo.UpdateQueryInfo(stQueryResultType);
                ctrSTQueryInfo.Location = new Point(1, 1);
                paneCentre.Controls.Add(ctrSTQueryInfo);
            }
            else if (stQueryResultType == STQueryResultType.Failed || stQueryResultType == STQueryResultType.FailedWithErrorPSd)
            {
                // Both failure states share one view. Its retry button calls
                // ReBuildSearchTermReport, which repeats the stored request without rebuilding it
                // from the settings.
                if (ctrSTQueryFailed == null)
                {
                    ctrSTQueryFailed = new CtrSTQueryFailed();
                    ctrSTQueryFailed.RetryHandle += ReBuildSearchTermReport;
                }
                ctrSTQueryFailed.Location = new Point(1, 1);
                paneCentre.Controls.Add(ctrSTQueryFailed);

            }
            else if (stQueryResultType == STQueryResultType.Succeed)
            {
                // The child controls are created once and reused. Their handlers are attached only
                // at creation, so each event fires one handler.
                if (ctrSTQuerySucceed == null)
                {
                    ctrSTQuerySucceed = new CtrSTQuerySucceed();
                    ctrSTQuerySucceed.OnAddKeywordsHandle += AddSTResultKeywords;
                    ctrSTQuerySucceed.OnAddNegativewordsHandle += AddSTResultNegativewords;
                }
                // The view gets a fresh array copy of the controller's current results each time
                // the Succeed state is shown, so it reflects the latest pass of the worker.
                ctrSTQuerySucceed.SetSTQueryResults(STController.Controller.STQueryResults.ToArray());
                ctrSTQuerySucceed.Location = new Point(1, 1);
                paneCentre.Controls.Add(ctrSTQuerySucceed);
                btnExportAll.Enabled = true;
            }
        }

        #endregion

        #region 图形用户界面

        #region 左侧-上关键词

        /// <summary>
        /// 保存关键词
        /// </summary>
        /// <param name="campaign"></param>
        /// <param name="adgroup"></param>
        /// <param name="matchType"></param>
        private void SaveSelectedKeyword(SEMObjectBase campaign, SEMObjectBase adgroup, KeywordTypeMatchType matchType, NewObjectType newObjType)
        {
            // -1 marks failure. The message is shown only if the action set a count before
            // RunAction returned.
            int successKeywordsNum = -1;
            AutoResetEvent sleepEvent = new AutoResetEvent(false);
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                // RunAction executes this body on another thread, so the thread's culture is set
                // to the application's culture before any SR resource text is read.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.KR_Save_Keywords_Progress_Bar_Message);
                TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                try
                {
                    // campaign is passed by ref, so the save may replace it, for example with a
                    // newly created campaign.
                    KRUtil.SaveSelectedKeyword(newObjType, account, ref campaign, adgroup, STController.Controller.Keywords.ToArray(), matchType, true, false);
                    // The reported count is the size of the controller's Keywords list after the
                    // save. It is not a figure returned by KRUtil.SaveSelectedKeyword.
                    successKeywordsNum = STController.Controller.Keywords.Count;

                }
                catch (Exception ex)
                {
                    // On failure the error is only logged, and the count stays -1, so the method
                    // shows no message box.
                    ExceptionHandler.LogError(ex);
                    successKeywordsNum = -1;
                }
                finally
                {
                    sleepEvent.Set();
                }
            }, false, true, true);

            if (successKeywordsNum >= 0)
            {
                SageMessageBox.Show(this, SR.ST_Save_Keywords_SuccessInfo(successKeywordsNum), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 左侧-下否定詞


        /// <summary>
        /// 保存否定词
        /// </summary>
        /// <param name="campaign"></param>
        /// <param name="adgroup"></param>
        /// <param name="isExactNegative"></param>
        private void SaveSelectedNegativeword(SEMObjectBase campaign, SEMObjectBase adgroup, bool isExactNegative, NewObjectType newObjType)
        {
            int successKeywordsNum = -1;
            AutoResetEvent sleepEvent = new AutoResetEvent(false);
            int adgroupNum = 0;
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.ST_Save_NegativeKeywords_ProgressMessage);
                TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                try
                {
                    // The targets depend on the level. With the NewCampaign flag the targets are
                    // campaigns; otherwise they are ad groups. A name equal to one of the SR "all"
                    // texts widens the target to every child.
                    List<SEMObjectBase> objects = new List<SEMObjectBase>();
                    // The test masks the single NewCampaign bit, so other flags set in newObjType
                    // do not change the level.
                    if ((newObjType & NewObjectType.NewCampaign) == NewObjectType.NewCampaign)
                    {
                        if (campaign.Name == SR.ST_PARENT_ALL_CAMPAIGN)
                        {
                            foreach (var o in account.Children)
                            {
                                objects.Add(o);
                            }
                        }
                        else
                        {
                            objects.Add(campaign);
                        }
                    }
                    else
                    {
                        if (adgroup.Name == SR.ST_PARENT_ALL_ADGROUP)
                        {
                            // For example, an account whose two campaigns hold 3 and 4 ad groups
                            // gives 7 targets here, and adgroupNum becomes 7 for the success
                            // message.
                            if (campaign.Name == SR.ST_PARENT_ALL_CAMPAIGN)
                            {
                                foreach (var o in account.Children)
                                {
                                    foreach (var k in o.Children)
                                    {
                                        objects.Add(k);
                                    }
                                    adgroupNum += o.Children.Count();
                                }
                            }
                            else
                            {
                                foreach (var o in campaign.Children)
                                {
                                    objects.Add(o);
                                }
                                adgroupNum += campaign.Children.Count();
                            }
                        }
                        else
                        {
                            objects.Add(adgroup);
                            adgroupNum++;
                        }
                    }

                    // The chosen kind's list takes the words; the other kind's list loses the same words.
                    String matchUpdateText = isExactNegative ? PhoenixCampaignProperty.ExactNegativeWord.ToString() : PhoenixCampaignProperty.ExcludeWord.ToString();
                    // For example, with isExactNegative true, the targets' ExactNegativeWord
                    // property is updated from ValidNegativeWords, and their ExcludeWord property
                    // is updated from DedupWords. With false, the two property names swap.
                    String matchWithOuIdText = !isExactNegative ? PhoenixCampaignProperty.ExactNegativeWord.ToString() : PhoenixCampaignProperty.ExcludeWord.ToString();

                    List<string[]> negativeValues = new List<string[]>();
                    List<SEMObjectBase> matchUpdateObjects = new List<SEMObjectBase>();
                    List<SEMObjectBase> matchWithOuIdObjects = new List<SEMObjectBase>();
                    List<string[]> matchWithOuIdValues = new List<string[]>();

                    // Each target gets its own word array, taken from ValidNegativeWords and
                    // DedupWords by the target's ID. A target without an entry in a dictionary is
                    // left out of that update.
                    foreach (var o in objects)
                    {
                        if (STController.Controller.ValidNegativeWords.ContainsKey(o.ID))
                        {
                            matchUpdateObjects.Add(o);
                            negativeValues.Add(STController.Controller.ValidNegativeWords[o.ID].ToArray());
                        }

                        if (STController.Controller.DedupWords.ContainsKey(o.ID))
                        {
                            matchWithOuIdObjects.Add(o);
                            matchWithOuIdValues.Add(STController.Controller.DedupWords[o.ID].ToArray());
                        }
                    }

                    // Each UpdateObjects call gets two parallel lists, so the object at index i is
                    // paired with the word array at index i. The loop above keeps them aligned by
                    // adding to both lists together.
                    SEMObjectManagementManager.Manager.UpdateObjects(matchUpdateObjects, matchUpdateText, negativeValues);
                    SEMObjectManagementManager.Manager.UpdateObjects(matchWithOuIdObjects, matchWithOuIdText, matchWithOuIdValues);

                    // The success count comes from the controller, not from the two update calls
                    // above.
                    successKeywordsNum = STController.Controller.SavedNegativeWordsNum;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    successKeywordsNum = -1;
                }
                finally
                {
                    sleepEvent.Set();
                }
            }, false, true, true);

            // A failed save shows no message, for any target. With an "all" selection, the message
            // shows the word count and the number of targets (groups, or account campaigns).
            if (successKeywordsNum < 0)
            {
                return;
            }
            // The success text is chosen by the selection, not by the level. An "all ad groups"
            // selection reports the total count of the NegativeWords list and adgroupNum, which is
            // the number of ad groups collected above.
            if (adgroup.Name == SR.ST_PARENT_ALL_ADGROUP)
            {
                if (isExactNegative)
                {
                    SageMessageBox.Show(this, SR.ST_Save_Negativewords_SuccessInfo_Exact_Adgroup(STController.Controller.NegativeWords.Count(), adgroupNum), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    SageMessageBox.Show(this, SR.ST_Save_Negativewords_SuccessInfo_Negative_Adgroup(STController.Controller.NegativeWords.Count(), adgroupNum), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (campaign.Name == SR.ST_PARENT_ALL_CAMPAIGN)
            {
                if (isExactNegative)
                {
                    // For "all campaigns" the target count is taken from the account's children,
                    // which are the campaigns collected above.
                    SageMessageBox.Show(this, SR.ST_Save_Negativewords_SuccessInfo_Exact_Campaign(STController.Controller.NegativeWords.Count(), account.Children.Count()), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    SageMessageBox.Show(this, SR.ST_Save_Negativewords_SuccessInfo_Negative_Campaign(STController.Controller.NegativeWords.Count(), account.Children.Count()), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                if (successKeywordsNum >= 0)
                {
                    // A single target reports the saved count read from
                    // STController.Controller.SavedNegativeWordsNum inside the worker.
                    SageMessageBox.Show(this, SR.ST_Save_Negativewords_SuccessInfo(successKeywordsNum), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region 左侧-导出关键词和否定词
        /// <summary>
        /// 导出选中关键词
        /// </summary>
        private void ExportSelectedKeyword()
        {
            // Word exports write the header text as the first line and then one word per line. The
            // results argument is null, because only the report export uses it.
            ExportDataToFile(SR.ST_Export_Keyword_Info, SR.ST_Export_Keywords, STController.Controller.Keywords, null, true);
        }

        /// <summary>
        /// 导出选中的否定词
        /// </summary>
        private void ExportSelectNegativeword()
        {
            // Negative words use the same one-word-per-line format as keywords, with their own
            // progress text and header text.
            ExportDataToFile(SR.ST_Export_Negativeword_Info, SR.ST_Export_Negativewords, STController.Controller.NegativeWords, null, true);
        }
        #endregion

        #region 中间-报告内容
        /// <summary>
        /// 导出报告内容
        /// </summary>
        private void ExportSeachTermReport()
        {
            // The report export passes no word list and sets isKeywords to false, so
            // ExportDataToFile writes the tab-separated report header and rows.
            ExportDataToFile(SR.ST_Export_SeachTermReport_Info, SR.ST_Export_SearchTermReport, null, STController.Controller.STQueryResults, false);
        }
        #endregion

        #region 导出数据到本地

        /// <summary>
        /// 导出关键词或否定词
        /// </summary>
        /// <param name="info"></param>
        /// <param name="keywords"></param>
        private void ExportDataToFile(string info, string headStr, List<String> keywords, List<GarveRel.SEMObjectManagement.SearchTermReport.STResult> results, Boolean isKeywords)
        {
            // The worker sets errorMessage, and it is read after RunAction. An empty value is
            // taken as success.
            string errorMessage = String.Empty;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.OverwritePrompt = true;
                dlg.AddExtension = true;
                // The filter and the default extension are the ones ExportUtility defines for
                // recommended-keyword exports. With AddExtension set, the dialog appends the
                // extension to a bare name.
                dlg.Filter = ExportUtility.FileFiltersExportRecommendKeywords;
                dlg.DefaultExt = ExportUtility.DefaultExtention;
                dlg.Title = SR.KR_EXPORT_MSG_TITLE;
                // The suggested name has the form header_accountName_yyyyMMdd, built by
                // GetExportFileName without an extension.
                dlg.FileName = GetExportFileName(headStr);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    AutoResetEvent sleepEvent = new AutoResetEvent(false);
                    TaskRunner.TaskRunnerInstance.RunAction(() =>
                    {
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        TaskRunner.TaskRunnerInstance.ReportMessage(null, info);
                        TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                        try
                        {
                            // FileMode.Create truncates an existing file. The dialog's
                            // OverwritePrompt has already asked the user to confirm the overwrite.
                            using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
                            {
                                if (stream.CanWrite == true)
                                {
                                    // Files are written as UTF-16 (Encoding.Unicode), so terms in
                                    // any script survive the export.
                                    using (StreamWriter sw = new StreamWriter(stream, Encoding.Unicode))
                                    {
                                        if (isKeywords)
                                        {
                                            ExportKeywordsHeader(sw, headStr);
                                            ExportKeywords(sw, keywords);
                                        }
                                        else
                                        {
                                            ExportSTResultHeader(sw);
                                            ExportSeachTermReport(sw, results);
                                        }
                                    }
                                }
                            }
                        }
                        catch (IOException ex)
                        {
                            ExceptionHandler.LogError(ex);
                            errorMessage = SR.CreateFileError(dlg.FileName);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.LogError(ex);
                            errorMessage = ex.Message;
                            throw;
                        }
                        finally
                        {
                            sleepEvent.Set();
                        }


                    }, false, true, true);

                    // A non-empty errorMessage means failure; if it is empty, the finish message
                    // is shown.
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // The error box uses SR.TitleError as its caption. The finish box below
                        // uses SR.ExportFinishMsg as both its text and its caption.
                        SageMessageBox.Show(errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void ExportKeywordsHeader(StreamWriter sw, String headString)
        {
            // A null or empty header writes no line, so the file starts directly with the words.
            if (!String.IsNullOrEmpty(headString))
            {
                sw.WriteLine(headString);
            }
        }

        private void ExportKeywords(StreamWriter sw, List<String> keywords)
        {
            // A null or empty list writes nothing, which leaves a file holding only the header
            // line.
            if (keywords != null && keywords.Count > 0)
            {
                foreach (string keyword in keywords)
                {
                    sw.WriteLine(keyword);
                }
            }
        }

        /// <summary>
        /// Tab-separated header with ten columns. Keep it in step with STResult.ToExportString,
        /// which writes the rows under it.
        /// </summary>
        private void ExportSTResultHeader(StreamWriter sw)
        {
            StringBuilder sb = new StringBuilder();

            // Each column title is followed by a tab character, and the last column (the date) has
            // none. This gives ten titles joined by nine tabs.
            sb.Append(SR.ST_GridView_KeywordNameColumn + '\t');
            sb.Append(SR.ST_GridView_SearchTermColumn + '\t');
            sb.Append(SR.ST_GridView_TermClickColumn + '\t');
            sb.Append(SR.ST_GridView_TermImpressionColumn + '\t');

            sb.Append(SR.ST_GridView_AdGroupNameColumn + '\t');
            sb.Append(SR.ST_GridView_CampaignTermColumn + '\t');

            sb.Append(SR.ST_GridView_CreativeTitleColumn + '\t');
            sb.Append(SR.ST_GridView_CreativeDes1Column + '\t');
            sb.Append(SR.ST_GridView_CreativeDes2Column + '\t');
            sb.Append(SR.ST_GridView_TermDateColumn);

            sw.WriteLine(sb.ToString());
        }

        private void ExportSeachTermReport(StreamWriter sw, List<GarveRel.SEMObjectManagement.SearchTermReport.STResult> results)
        {
            if (results != null && results.Count > 0)
            {
                foreach (GarveRel.SEMObjectManagement.SearchTermReport.STResult result in results)
                {
                    // Each result writes one line, formatted by STResult itself.
                    sw.WriteLine(result.ToExportString());
                }
            }
        }

        /// <summary>
        /// 获取导出文件的文件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetExportFileName(String name)
        {
            // The date part is the local current date in yyyyMMdd form, eight digits. The account
            // name goes into the file name as it is.
            return name + "_" + account.Name + "_" + DateTime.Now.ToString("yyyyMMdd");
        }
        #endregion

        #region 点击生成搜索詞匹配報告
        /// <summary>
        /// 生成搜索詞匹配報告
        /// </summary>
        /// <param name="setting">搜索詞匹配報告輸入設定項，物件包括:
        /// 起始日期；結束日期；選中的SEMObject；地域信息。</param>
        private void BuildSearchTermReport(STSetting setting)
        {
            //未更新账户，中断操作
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return;
            }

            // A null request means no selection, or a range with no data yet. No fetch is made,
            // and the view shows the no-data state.
            stRequestType = PreRequest(setting);
            if (stRequestType == null)
            {
                stQueryResultType = STQueryResultType.SucceedWithNoData;
                UpdateQueryInfo();
                return;
            }
            // The Querying view is shown on the UI thread before the worker is queued. If a worker
            // is already running, DoRequest only marks the request as waiting.
            stQueryResultType = STQueryResultType.Querying;
            UpdateQueryInfo();
            DoRequest();

        }

        /// <summary>
        /// Retry from the failed view. It reuses the last stRequestType and requestObjects, so it
        /// repeats exactly the previous request.
        /// </summary>
        private void ReBuildSearchTermReport()
        {
            //未更新账户，中断操作
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return;
            }

            stQueryResultType = STQueryResultType.Querying;
            UpdateQueryInfo();
            DoRequest();
        }

        /// <summary>
        /// 请求之前的预处理
        /// </summary>
        private ReportRequestType PreRequest(STSetting setting)
        {
            //获取report的请求参数
            ReportRequestType reportRequestType = null;
            // With a null setting or an empty selection, the method returns null.
            // BuildSearchTermReport then shows the no-data view.
            if (setting == null || setting.SelectedSEMObjects == null || setting.SelectedSEMObjects.Count() == 0)
            {
                return reportRequestType;
            }
            // The new selection replaces analysisObjects. MatchResults later filters the returned
            // rows by these IDs.
            analysisObjects = setting.SelectedSEMObjects.ToList();

            //判断是否有选中对象
            if (analysisObjects == null || analysisObjects.Count == 0)
            {
                return reportRequestType;
            }

            // requestObjects and the returned request go into fields, because the worker and the
            // retry path both read them later.
            requestObjects = BuildRequestObject();
            reportRequestType = BuildSearchTermReportType(requestObjects, setting);
            return reportRequestType;
        }

        /// <summary>
        /// 构建请求对象的ObjectLevel
        /// </summary>
        /// <returns></returns>
        private List<SEMObjectBase> BuildRequestObject()
        {
            // The level is taken from the first selected object, and the whole selection is
            // treated as that level. Account and campaign selections are requested as they are. Ad
            // groups are raised to their parents, and ads or keywords are raised two levels. For
            // example, two keywords in groups G1 and G2 of campaign C give the parents G1 and G2,
            // then C and C, which Distinct merges into [C].
            SEMObjectBase obj = analysisObjects.FirstOrDefault();
            //若选中账户或多个计划,直接请求选中的对象
            if (obj.ObjectDetailType == SEMObjectDetailType.PhoenixAccount || obj.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                return analysisObjects.ToList();
            }
            else if (obj.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                //若选中多个组,所有的obj均为组
                return analysisObjects.Select(x => x.Parent).Distinct().ToList();
            }
            else
            {
                //若选中多个创意或关键词,所有的obj均为创意或关键词
                return analysisObjects.Select(x => x.Parent).Distinct().Select(y => y.Parent).Distinct().ToList();
            }
        }

        /// <summary>
        /// 构建请求index User Defined
        /// </summary>
        private ReportRequestType BuildSearchTermReportType(List<SEMObjectBase> requestObject, STSetting setting)
        {
            ReportRequestType reportRequestType = new ReportRequestType();
            reportRequestType.reportType = com.phoenix.v2.ReportType.ST;
            // Only clicks and impressions are requested as performance data.
            reportRequestType.performanceData = new string[] { "click", "impression" };
            reportRequestType.levelOfDetails = com.phoenix.v2.LevelOfDetails.ST;
            // Each value type has a matching Specified flag that is set to true. The XML
            // serializer emits a value only when its Specified flag is true.
            reportRequestType.levelOfDetailsSpecified = true;
            reportRequestType.unitOfTime = com.phoenix.v2.UnitOfTime.Summary;
            reportRequestType.unitOfTimeSpecified = true;
            reportRequestType.platform = com.phoenix.v2.PlatformType.PC;
            reportRequestType.platformSpecified = true;

            // The last day with report data comes from STUtil. The arguments are passed through as
            // they are.
            DateTime lastDate = STUtil.GetLastAvailableDay(11, 51, 0);

            reportRequestType.startDate = setting.BeginDate;

            // A start date after the last data day means the range holds no data yet. The method
            // returns null, and BuildSearchTermReport turns that into the no-data view.
            if (setting.BeginDate > lastDate)
            {
                return null;
            }

            // The end date is clamped to the last day with data. A start date on or before that
            // day is kept as chosen.
            reportRequestType.endDate = (setting.EndDate > lastDate) ? lastDate : setting.EndDate;


            AttributeType provAttributeType = new AttributeType();
            provAttributeType.key = "provid";
            provAttributeType.value = setting.RegionCodes;

            // Region codes are sent as the single "provid" attribute.
            reportRequestType.attributes = new AttributeType[] { provAttributeType };
            return reportRequestType;
        }

        /// <summary>
        /// 匹配数据库所有结果和远程获取后的结果,仅匹配仅限请求出来的IDs
        /// </summary>
        /// <param name="queryResults"></param>
        /// <returns></returns>
        private List<STResult> MatchResults(List<STResult> queryResults)
        {
            // The ID column used for filtering depends on the first selected object's type. For
            // example, selected ad groups with IDs 5 and 9 keep only the rows whose AdgroupID is 5
            // or 9.
            List<Int64> semObjectIDs = analysisObjects.Select(x => x.ID).ToList();
            SEMObjectBase sampleObject = analysisObjects.FirstOrDefault();
            if (sampleObject == null)
            {
                return null;
            }

            // An account selection keeps every row, because the request already covered the whole
            // account.
            if (sampleObject.ObjectDetailType == SEMObjectDetailType.PhoenixAccount)
            {
                return queryResults;
            }
            else if (sampleObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                return queryResults.Where(x => semObjectIDs.Contains(x.CampaignID)).ToList();
            }
            else if (sampleObject.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                return queryResults.Where(x => semObjectIDs.Contains(x.AdgroupID)).ToList();
            }
            else if (sampleObject.ObjectDetailType == SEMObjectDetailType.PhoenixAd)
            {
                return queryResults.Where(x => semObjectIDs.Contains(x.CreativeID)).ToList();
            }
            // Any other type, including keywords, is filtered on KeywordID.
            return queryResults.Where(x => semObjectIDs.Contains(x.KeywordID)).ToList();
        }

        /// <summary>
        /// 发送搜索査询请求
        /// </summary>
        public void DoRequest()
        {
            // The check and the set of hasTaskInPool must be atomic, or two quick clicks could
            // both queue a worker.
            lock (this)
            {
                //根据hasTaskInPool判断是否有请求正在执行
                if (hasTaskInPool)
                {
                    // The running worker reads this flag at its next check and refetches with the
                    // current stRequestType and requestObjects.
                    hasTaskInQueue = true;
                    LogUtil.Debug("上次的获取推荐任务还未结束 DoRequest()，已更新队列标识");
                    return;
                }
                else
                {
                    hasTaskInPool = true;
                }
            }
            // The fetch runs on a thread-pool thread. Only that worker clears hasTaskInPool, and
            // it does so when it finishes.
            System.Threading.ThreadPool.QueueUserWorkItem(DoRequestCallBack, this);
        }

        /// <summary>
        /// 线程池的回调方法
        /// </summary>
        /// <param name="dt"></param>
        private void DoRequestCallBack(object dt)
        {
            try
            {
                List<STResult> queryResults;

                // The queue flag is cleared at the top of every pass, so requests that arrive
                // before the fetch starts are already covered by this pass.
                while (true)
                {
                    hasTaskInQueue = false;
                    // The form may have been closed while this thread waited or fetched. Returning
                    // here skips UpdateQueryInfo, which would Invoke on a disposed form.
                    // hasTaskInPool is then left true, but the form is gone.
                    if (isClosed)
                    {
                        return;
                    }

                    // stRequestType and requestObjects are read at this point, so a newer
                    // BuildSearchTermReport that has already replaced them is honoured by this
                    // same fetch.
                    queryResults = STDataManager.Instance.GetSearchTermResult(stRequestType, requestObjects.ToList(), STReportRequestTypeUtil.ToHashString(stRequestType));

                    if (isClosed)
                    {
                        return;
                    }

                    // A request queued during the fetch makes this result stale. The pass goes
                    // round again instead of showing it; HasTaskInQueue has already cleared the
                    // flag.
                    if (HasTaskInQueue())
                    {
                        LogUtil.Debug("任务有堆积，非有效获取，重新获取，且重置队列标识，发生在获取阶段");
                        continue;
                    }

                    // The report is requested for whole campaigns or the account, so rows are
                    // narrowed back to the objects the user selected.
                    queryResults = MatchResults(queryResults);

                    // Null, which MatchResults returns when nothing was selected, and an empty
                    // list are both shown as "no data" rather than as a failure.
                    if (queryResults != null && queryResults.Count > 0)
                    {
                        // stQueryResultType is written on the worker thread and read by
                        // UpdateQueryInfo on the UI thread through the synchronous Invoke.
                        stQueryResultType = STQueryResultType.Succeed;
                        STController.Controller.STQueryResults = queryResults;
                        // The recommended plan units are computed from the account only after the
                        // new results have been stored in the controller.
                        STController.Controller.CalcRecmPlanUnits(account);
                    }
                    else
                    {
                        stQueryResultType = STQueryResultType.SucceedWithNoData;
                    }


                    if (isClosed)
                    {
                        return;
                    }

                    // This second check catches requests queued while results were matched and
                    // stored, so the stored results are rebuilt from the newest settings.
                    if (!HasTaskInQueue())
                    {
                        break;
                    }
                    LogUtil.Debug("任务有堆积，非有效获取，重新获取，且重置队列标识，发生在去重阶段");
                }

            }
            catch (Exception exception)
            {
                LogUtil.Warn(exception.Message);
                // Any exception ends the whole loop in the Failed state, which shows the retry
                // view.
                stQueryResultType = STQueryResultType.Failed;
            }

            if (isClosed)
            {
                return;
            }
            // The view is updated before hasTaskInPool is cleared. Until then, new requests only
            // set the queue flag.
            UpdateQueryInfo();
            //在线程处理结束后，修改线程池标识
            lock (this)
            {
                hasTaskInPool = false;
            }
        }

        /// <summary>
        /// 判断请求队列中是否堆积请求
        /// </summary>
        /// <returns></returns>
        private bool HasTaskInQueue()
        {
            // This is a read-and-clear. It returns the flag as it was before the reset, so each
            // waiting request triggers at most one more pass.
            bool hadTaskInQueue = hasTaskInQueue;
            if (hasTaskInQueue)
            {
                //重置线程队列的请求信息
                lock (this)
                {
                    hasTaskInQueue = false;
                }
            }
            return hadTaskInQueue;
        }

        /// <summary>
        /// 搜索詞匹配報告成功查詢
        /// </summary>
        private void SetCtrSTQuerySucceedData()
        {
            // This uses the same lazy creation and event wiring as the Succeed branch of
            // UpdateQueryInfo. It fills the control with the results but does not add it to the
            // pane.
            if (ctrSTQuerySucceed == null)
            {
                ctrSTQuerySucceed = new CtrSTQuerySucceed();
                ctrSTQuerySucceed.OnAddKeywordsHandle += AddSTResultKeywords;
                ctrSTQuerySucceed.OnAddNegativewordsHandle += AddSTResultNegativewords;
            }
            ctrSTQuerySucceed.SetSTQueryResults(STController.Controller.STQueryResults.ToArray());
        }
        #endregion


        #region 中間-关键词和否定词添加
        /// <summary>
        /// 添加关键词
        /// </summary>
        /// <param name="arrKeywordStr"></param>
        private void AddSTResultKeywords(string[] arrKeywordStr)
        {
            if (arrKeywordStr == null)
            {
                return;
            }

            List<string> listKeywordStr = new List<string>();
            // Words already in the controller's Keywords list are skipped. Repeats within the
            // array itself are not removed: ["a","b","a"] with "b" already listed passes
            // ["a","a"].
            foreach (string keywordStr in arrKeywordStr)
            {
                if (!STController.Controller.Keywords.Contains(keywordStr))
                {
                    listKeywordStr.Add(keywordStr);
                }
            }
            ctrSTKeyword.AddKeywords(listKeywordStr);
        }

        /// <summary>
        /// 添加否定词
        /// </summary>
        /// <param name="arrNegativewordStr"></param>
        private void AddSTResultNegativewords(string[] arrNegativewordStr)
        {
            if (arrNegativewordStr == null)
            {
                return;
            }
            List<string> listNegativewordStr = new List<string>();
            foreach (string negativewordStr in arrNegativewordStr)
            {
                // This applies the same filter to the NegativeWords list. Words already listed are
                // left out before the negative-word control receives the rest.
                if (!STController.Controller.NegativeWords.Contains(negativewordStr))
                {
                    listNegativewordStr.Add(negativewordStr);
                }
            }
            ctrSTNegativeword.AddNegativewords(listNegativewordStr);
        }

        /// <summary>
        /// 刷新底部栏
        /// </summary>
        private void RefreshToolStrpState()
        {
            // Until a successful report has created the succeeded view, word-list edits have
            // nothing to refresh.
            if (ctrSTQuerySucceed != null)
            {
                ctrSTQuerySucceed.RefreshToolStrpState();
                ctrSTQuerySucceed.RefreshGridview();
            }
        }
        #endregion

        private void btnExportAll_Click(object sender, EventArgs e)
        {
            // The click is traced only after ExportDataToFile returns.
            ExportSeachTermReport();
            TraceUtils.GetInstance().TraceClickActionMain(SEMActions.ST_REPORT_EXPORT_MAIN);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so this button goes through the same confirmation as the
            // window's close box.
            this.Close();
        }

        #endregion

        private void SearchTermReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!CheckExitingForm())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 检测是否允许关闭窗口
        /// </summary>
        /// <returns></returns>
        private bool CheckExitingForm()
        {
            if ((STController.Controller.Keywords != null && STController.Controller.Keywords.Count > 0)
                || (STController.Controller.NegativeWords != null && STController.Controller.NegativeWords.Count > 0))
            {
                // The prompt appears only when at least one word list has entries. Only an
                // explicit No keeps the form open.
                DialogResult result = SageMessageBox.Show(this, SR.ST_EXITING_TEXT, SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo);
                if (DialogResult.No == result)
                {
                    return false;
                }
            }

            // The shared controller, with its word lists and results, is destroyed only when
            // closing goes ahead. A cancelled close keeps all of it.
            STController.DestroySTController();
            return true;
        }
    }
}
