/*
 * Drives the first wizard step. A business description is sent through a modal LoadingForm to
 * fetch recommended industries, and the result state picks which view fills the upper panel. The
 * user moves checked sub-industries into a selection that is kept both as a list and as a
 * dictionary keyed by UniqueName. The size of that selection enables Next and is checked against a
 * limit when the page is left. Leaving the page checks the budget settings and the account, then
 * fetches keyword recommendations with a second LoadingForm. Values are passed between the two
 * requests and later steps through the wizard's Inputs hashtable under EOSRelatedKeywords,
 * EOSUserType and EOSRegionCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.AO.Online;
using EosSecondTrade = GarveRel.PhoenixManagementObjects.EosSecondTrade;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using System.Threading;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// First wizard page: business description, recommended industries, up to 24 chosen
    /// sub-industries, budget and regions, then keyword suggestions before moving on.
    /// </summary>
    public class BusinessDescribePage : EosWizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {
        #region 私有字段

        /// <summary>
        /// Holds the last description that was submitted. When it matches the new text and
        /// queryResult is Successed, the new search is skipped. It is reset to empty whenever the
        /// loading dialog does not return OK.
        /// </summary>
        private string previousSearchText = string.Empty;

        //查询相关信息
        private EosQueryResultType queryResult;

        //定义行业信息显示界面
        private BusinessInfoCtrl buzInfo = null;
        /// <summary>
        /// This view and the other four result views are created lazily in LoadBusinessInfoControl,
        /// then reused each time their state comes back.
        /// </summary>
        private BusinessGridView buzGridView = null;
        private BusinessNetworkErrorCtrl buzNetError = null;
        private BusinessParamErrorCtrl buzParamError = null;
        private BusinessEmptyCtrl noBizCtrl = null;
        private SelectedBusinessGridView selectedBuzGridView = null;

        //已选择的的行业信息
        private Dictionary<string, bool> selectedSecondBuzDict = new Dictionary<string, bool>();
        /// <summary>
        /// Keeps the chosen sub-industries in insertion order and must change together with
        /// selectedSecondBuzDict. The list's count drives Next, the limit check and the keyword
        /// request. The dictionary answers the grid's "already added" question.
        /// </summary>
        private List<EosSecondBusiness> selectedSecondBuzList = new List<EosSecondBusiness>();

        #endregion

        #region 界面控件

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils.QuickSearchCtrl buzSearch;
        private Label label3;
        private Panel pnlBuzInfo;
        private Panel pnlSelBuz;
        private Button btnSelect;
        private Label label4;
        private Label lblSelectedCount;
        private EOSSetting eosSetting;
        private Label lblErrorInfo;

        #endregion

        #region RGB颜色定义

        /// <summary>
        /// Used by panel_Paint to draw a one-pixel border on both pnlBuzInfo and pnlSelBuz.
        /// </summary>
        private Color borderColor = Color.FromArgb(187, 187, 187);

        #endregion
        
        #region AutoResetEvent - 用于线程同步

        AutoResetEvent are = new AutoResetEvent(false);

        #endregion


        #region 公开方法
        /// <summary>
        /// Only builds the designer layout. InitControl is not run, so the search callback, panel
        /// borders and selected-items grid are not wired on a page made this way.
        /// </summary>
        public BusinessDescribePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before InitControl, because InitControl configures controls
        /// that InitializeComponent creates.
        /// </summary>
        public BusinessDescribePage(EosWizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();

            InitControl();
        }


        /// <summary>
        /// Renders the view for the current queryResult. Before any query runs, this is the enum's
        /// default value.
        /// </summary>
        public override void OnInitializeWizardPage()
        {
            //显示出已经选定的行业信息
            LoadBusinessInfoControl();
        }



        #endregion

        #region 私有方法


        /// <summary>
        /// Wires the runtime behaviour on top of the designer layout: panel borders, the
        /// selected-items grid and its delete callback, and the search control's callback, texts
        /// and input limit.
        /// </summary>
        private void InitControl()
        {
            buzSearch.SetWidth(515);
            pnlBuzInfo.Paint += panel_Paint;
            pnlSelBuz.Paint += panel_Paint;

            selectedBuzGridView = new SelectedBusinessGridView();
            selectedBuzGridView.Dock = DockStyle.Fill;
            pnlSelBuz.Controls.Add(selectedBuzGridView);

            // When items are removed from the selected-items grid, it calls back into
            // OnDeleteSecondBusiness so the list and dictionary stay in step.
            selectedBuzGridView.OnDeleteBusiness = OnDeleteSecondBusiness;

            lblErrorInfo.Visible = false;

            // The search control passes the entered text to GetRecommendBusiness.
            buzSearch.onSearch = GetRecommendBusiness;
            buzSearch.Comment = SR.EOS_GetBusiness_Comment;
            buzSearch.SearchButtonText = SR.EOS_Get_Business;
            // Overrides the 1024 set in InitializeComponent, so descriptions are capped at 63
            // characters.
            buzSearch.MaxInputLength = 63;
        }



        private void InitEventHandler()
        {
        }

        /// <summary>
        /// Runs the recommended-industry query. The steps are: guard against an empty or
        /// in-progress query, confirm the account, skip a repeat of the last successful text, then
        /// run the modal LoadingForm and render the outcome. For example, submitting "a,b" twice
        /// after a success does nothing the second time.
        /// </summary>
        private void GetRecommendBusiness(string buzDesc)
        {
            // Ignore a new request while one is loading or when the description is empty.
            if (queryResult == EosQueryResultType.LOADING || string.IsNullOrEmpty(buzDesc))
            {
                return;
            }

            // The account is confirmed before the duplicate check, so even a repeated description
            // goes through ConfirmAccount first.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return;
            }

            //与前次查询一致时不需要重复查询
            if (buzDesc.Equals(previousSearchText) && queryResult == EosQueryResultType.Successed)
            {
                return;
            }

            previousSearchText = buzDesc;
            //获取行业推荐请求
            using (LoadingForm f = new LoadingForm(FetchOperationType.Business))
            {
                // Building the request also writes EOSRelatedKeywords into the wizard inputs, and
                // EOSUserType as well when that is still Unknown.
                f.RecmTradeRequest = GetRecmTradeRequest(previousSearchText);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Any state the form reports is stored, including error states.
                    // LoadBusinessInfoControl then chooses the matching view.
                    queryResult = f.QueryResult;
                }
                else
                {
                    // On a cancelled or failed dialog the remembered text is cleared so the same
                    // description can be submitted again.
                    previousSearchText = string.Empty;
                    return;
                }
            }

            // On CANCELED the panel keeps its previous view. Because queryResult is no longer
            // Successed, the same text can be searched again.
            if (queryResult == EosQueryResultType.CANCELED)
            {
                return;
            }
            LoadBusinessInfoControl();
        }

        /// <summary>
        /// Adds the rows checked in the grid to the selection, skipping ones already chosen, then
        /// refreshes the count, the grid markers and the selected-items view. For example, if A is
        /// already added and A and B are checked, only B is appended and the count goes from 1 to
        /// 2.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            //仅在请求到行业信息时才能进行行业的选择
            if (queryResult != EosQueryResultType.Successed)
            {
                return;
            }

            //只允许插入未添加过的行业
            var newSelections = buzGridView.GetSelectedBusiness();
            // Already-added items are collected separately because removing them from
            // newSelections inside the foreach would make the enumeration throw.
            List<EosSecondBusiness> existingSelections = new List<EosSecondBusiness>();
            if (newSelections != null)
            {
                foreach (var x in newSelections)
                {
                    if (selectedSecondBuzDict.ContainsKey(x.UniqueName))
                    {
                        existingSelections.Add(x);
                    }
                }
                if (existingSelections.Count > 0)
                {
                    // Items already chosen are removed so only new sub-industries are appended,
                    // keeping the list and dictionary free of duplicates.
                    newSelections.RemoveAll((x) => { return existingSelections.Contains(x); });
                }

                if (newSelections != null && newSelections.Count > 0)
                {
                    foreach (var buz in newSelections)
                    {
                        // This check also catches two checked rows that share a UniqueName, so
                        // only the first of them is added.
                        if (!selectedSecondBuzDict.ContainsKey(buz.UniqueName))
                        {
                            selectedSecondBuzDict.Add(buz.UniqueName, true);
                            selectedSecondBuzList.Add(buz);
                        }
                    }
                    // Updates the count label, its colour and Next before the grids are refreshed.
                    UpdateSelectedBusinessCount();

                    //更新行业列表界面
                    buzGridView.RefreshGrid();
                    //更新二级行业多选界面
                    selectedBuzGridView.SetDataCollection(selectedSecondBuzList);
                }
            }
        }

        /// <summary>
        /// Drops the given items from the selection, then recounts and refreshes the main grid so
        /// its added markers re-read IsSecondBusinessAdded.
        /// </summary>
        private void OnDeleteSecondBusiness(List<EosSecondBusiness> businessList)
        {
            if (businessList != null && businessList.Count > 0)
            {
                foreach (var secondBuz in businessList)
                {
                    // The list is matched with its default equality, while the dictionary below is
                    // matched by UniqueName.
                    if (selectedSecondBuzList != null && selectedSecondBuzList.Contains(secondBuz))
                    {
                        selectedSecondBuzList.Remove(secondBuz);
                    }

                    // Keep the dictionary aligned with the list; otherwise the grid would still
                    // mark a removed item as added.
                    if (selectedSecondBuzDict.ContainsKey(secondBuz.UniqueName))
                    {
                        selectedSecondBuzDict.Remove(secondBuz.UniqueName);
                    }
                }

                // Recounting may disable Next when the selection becomes empty, or hide the
                // over-limit error once it is 24 or fewer.
                UpdateSelectedBusinessCount();

                //更新行业列表界面
                buzGridView.RefreshGrid();
            }
        }


        /// <summary>
        /// Shared Paint handler for both bordered panels. Any sender that is not a Panel is
        /// ignored.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            Panel pnl = sender as Panel;
            if (pnl != null)
            {
                // All four sides are drawn in the same colour, with width 1 and a solid style,
                // around the client rectangle.
                System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, pnl.ClientRectangle, borderColor, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                                                                                               borderColor, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                                                                                               borderColor, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                                                                                               borderColor, 1, System.Windows.Forms.ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Sets the query state and redraws the panel to match it.
        /// </summary>
        private void SetQueryResultStatus(EosQueryResultType resultType)
        {
            queryResult = resultType;

            LoadBusinessInfoControl();
        }


        /// <summary>
        /// Replaces the panel's content with the single view for queryResult. Successed shows the
        /// grid, NETWORK_ERROR and INVALID_PARAMETER show their error views, and EXCEED_QUOTA shows
        /// the empty view. Any other state, such as LOADING, CANCELED or the initial value, shows
        /// the info control.
        /// </summary>
        private void LoadBusinessInfoControl()
        {
            if (this.InvokeRequired)
            {
                // Loading may finish off the UI thread, so the panel is rebuilt by marshalling
                // onto it.
                this.Invoke(new Action(LoadBusinessInfoControl));
                return;
            }

            // The panel shows exactly one view for the current query state; views are created once
            // and reused.
            pnlBuzInfo.Controls.Clear();

            if (queryResult == EosQueryResultType.Successed)
            {
                //实例化，只有在第一次时实例化
                if (buzGridView == null)
                {
                    buzGridView = new BusinessGridView();
                    buzGridView.Dock = DockStyle.Fill;
                }
                pnlBuzInfo.Controls.Add(buzGridView);

                // The grid uses this delegate to mark rows that are already in
                // selectedSecondBuzDict.
                buzGridView.HasBusinessAdded = IsSecondBusinessAdded;
                // When the controller has no trade list, the grid keeps whatever data it was given
                // before.
                if (EosQueyController.Controller.SecondTradeList != null)
                {
                    // Sub-industries are flattened from trades sorted by name, so grid order
                    // follows the parent trade names.
                    buzGridView.SetBusiness(GetAllSecondBusiness(EosQueyController.Controller.SecondTradeList.OrderBy(x => { return x.Name; }).ToList()));
                }
            }
            else if (queryResult == EosQueryResultType.NETWORK_ERROR)
            {
                if (buzNetError == null)
                {
                    buzNetError = new BusinessNetworkErrorCtrl();
                    buzNetError.Dock = DockStyle.Fill;
                }

                pnlBuzInfo.Controls.Add(buzNetError);
            }
            else if (queryResult == EosQueryResultType.INVALID_PARAMETER)
            {
                if (buzParamError == null)
                {
                    buzParamError = new BusinessParamErrorCtrl();
                    buzParamError.Dock = DockStyle.Fill;
                }
                pnlBuzInfo.Controls.Add(buzParamError);
            }
            else if (queryResult == EosQueryResultType.EXCEED_QUOTA)
            {
                if (noBizCtrl == null)
                {
                    noBizCtrl = new BusinessEmptyCtrl();
                    noBizCtrl.Dock = DockStyle.Fill;
                }
                pnlBuzInfo.Controls.Add(noBizCtrl);
            }
            else
            {
                if (buzInfo == null)
                {
                    buzInfo = new BusinessInfoCtrl();
                    buzInfo.Dock = DockStyle.Fill;
                }

                pnlBuzInfo.Controls.Add(buzInfo);
            }
        }

        /// <summary>
        /// Concatenates every trade's sub-industry list in order, skipping trades with a null list.
        /// A null argument gives an empty list, never null, and duplicates across trades are kept.
        /// </summary>
        private List<EosSecondBusiness> GetAllSecondBusiness(List<EosSecondTrade> trades)
        {
            List<EosSecondBusiness> res = new List<EosSecondBusiness>();
            if (trades != null)
            {
                foreach (var t in trades)
                {
                    if (t.SecondBusinessList != null)
                    {
                        res.AddRange(t.SecondBusinessList);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 更新已选择的行业数量
        /// </summary>
        private void UpdateSelectedBusinessCount()
        {
            //更新NEXT状态
            this.Wizard.NextEnabled = selectedSecondBuzList.Count > 0;

            // The format string receives the current count, such as 25, which is also the case
            // that turns the label red below.
            lblSelectedCount.Text = string.Format(SR.EOS_Selected_Business_Info, selectedSecondBuzList.Count);

            // More than 24 selections turns the count red; the error label is shown only on an
            // attempt to leave.
            if (selectedSecondBuzList.Count > 24)
            {
                lblSelectedCount.ForeColor = Color.Red;
            }
            else
            {
                // Once the count drops back to 24 or fewer, the error shown by OnLeaveWizardPage
                // is hidden again.
                if (lblErrorInfo.Visible)
                {
                    lblErrorInfo.Visible = false;
                }
                lblSelectedCount.ForeColor = Color.Black;
            }
        }


        /// <summary>
        /// Looks the item up by UniqueName only, so buz must not be null.
        /// </summary>
        private bool IsSecondBusinessAdded(EosSecondBusiness buz)
        {
            return selectedSecondBuzDict.ContainsKey(buz.UniqueName);
        }



        #endregion

        #region 向导复写方法
        /// <summary>
        /// Marks step 0 and recounts, so Next and the count label match the selection when the user
        /// returns to this page.
        /// </summary>
        public override void OnEnterWizardPage()
        {
            //更新步骤信息
            Wizard.SetCurrentPageInfo(0);
            Wizard.Text = SR.EOS_Business_Desc_Title;

            UpdateSelectedBusinessCount();
        }

        /// <summary>
        /// Checks run in this order: the selection limit, budget readiness, account confirmation,
        /// the keyword fetch, the result checks, and finally storing the region codes. Each failed
        /// check cancels the navigation.
        /// </summary>
        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            // Leaving is blocked above 24 sub-industries, including when going back.
            if (selectedSecondBuzList.Count > 24)
            {
                lblErrorInfo.Visible = true;
                e.Cancel = true;
                return;
            }

            // When the budget settings are not ready, the settings control shows its budget error
            // and leaving is stopped.
            if (!eosSetting.Ready)
            {
                eosSetting.SetBudgetErrorInfoVisible();
                e.Cancel = true;
                return;
            }

            // If the account is not confirmed, leaving is cancelled without fetching keywords.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                e.Cancel = true;
                return;
            }

            // The region codes below are stored even when the keyword fetch failed and leaving was
            // cancelled.
            EosQueryResultType flag = default(EosQueryResultType);

            // The keyword request is built from the current selection, regions, budget, user type
            // and related keywords.
            using (LoadingForm f = new LoadingForm(FetchOperationType.Keywords))
            {
                f.RecmWordRequest = GetRecmKeywordRequest();

                if (f.ShowDialog() == DialogResult.OK)
                {
                    flag = f.QueryResult;
                }
                else
                {
                    // A dialog that does not return OK cancels and returns here, so region codes
                    // are not stored on this path.
                    e.Cancel = true;
                    return;
                }
            }


            // This branch has no return, so it falls through to the region-code storage below.
            if (flag != EosQueryResultType.Successed)
            {
                SageMessageBox.Show(SR.EOS_Get_Fail, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                // A successful query that brings back no keyword list, or an empty one, also keeps
                // the user on this page.
                if (EosQueyController.Controller.LastRecmWordResult == null || EosQueyController.Controller.LastRecmWordResult.RecmWordList == null
                    || EosQueyController.Controller.LastRecmWordResult.RecmWordList.Count == 0)
                {
                    SageMessageBox.Show(SR.EOS_Get_Keyword_Empty, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }

            //添加地域代码
            List<int> regionCode = new List<int>();
            // The codes are copied into a new list and put into the wizard's shared Inputs under
            // EOSRegionCode.
            regionCode.AddRange(eosSetting.GetRegionCode());
            (this.Wizard.Inputs as Hashtable)["EOSRegionCode"] = regionCode;
        }
        
        /// <summary>
        /// Asks for confirmation. Choosing Cancel keeps the wizard open; otherwise the controller's
        /// cached query data is cleared.
        /// </summary>
        public override void OnWizardClosing(CancelEventArgs e)
        {
            if (SageMessageBox.Show(SR.EOS_Exit_Confirm, SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            EosQueyController.Controller.Clear();
        }

        /// <summary>
        /// Uses the same rule as UpdateSelectedBusinessCount: Next needs at least one chosen
        /// sub-industry.
        /// </summary>
        public override bool NextCanBeEnabled()
        {
            return selectedSecondBuzList.Count > 0;
        }


        /// <summary>
        /// Splits the description on either comma to form pwords. For example, "a,b，c" gives
        /// ["a","b","c"] and "a,,b" gives ["a","","b"]. The request's task type comes from the
        /// wizard's user type.
        /// </summary>
        private EosRecmTradeRequest GetRecmTradeRequest(string query)
        {
            EosRecmTradeRequest request = new EosRecmTradeRequest();
            // Both the full-width and ASCII comma separate keywords; empty pieces between commas
            // are kept.
            var strList = query.Split(new char[] { '，', ',' });
            // The same list object goes into both the request and the wizard inputs, so a change
            // to one is seen through the other.
            List<string> keywordList = new List<string>();
            keywordList.AddRange(strList);
            request.pwords = keywordList;
            (Wizard.Inputs as Hashtable)["EOSRelatedKeywords"] = keywordList;

            // Unboxing requires Inputs to already hold an EosUSerType under EOSUserType; a missing
            // key would fail here.
            EosUSerType usertype = (EosUSerType)(Wizard.Inputs as Hashtable)["EOSUserType"];
            // A failed earlier lookup is retried here and the result cached in the wizard inputs.
            if (usertype == EosUSerType.Unknown)
            {
                //请求用户类型
                usertype = GetUserType();
                (Wizard.Inputs as Hashtable)["EOSUserType"] = usertype;
            }

            // The enum's hash code is its underlying integer value, which is what is sent as the
            // task type.
            request.tasktype = usertype.GetHashCode();
            return request;
        }

        /// <summary>
        /// Gathers the selected sub-industries, region codes, budget range, user type and the
        /// related keywords stored by the last trade request. The as-cast gives null if
        /// EOSRelatedKeywords is missing.
        /// </summary>
        private EosRecmWordRequest GetRecmKeywordRequest()
        {
            //读取已选择的行业信息
            List<EosBizInfo> bussinessinfos = GetSelectedBizInfo();
            //地域代码
            List<int> regionCode = GetRegionCodes();
            //用户类型及相关关键词
            EosUSerType usertype = (EosUSerType)(Wizard.Inputs as Hashtable)["EOSUserType"];
            List<string> relatedkeywords = (Wizard.Inputs as Hashtable)["EOSRelatedKeywords"] as List<string>;
            if (usertype == EosUSerType.Unknown)
            {
                //请求用户类型
                usertype = GetUserType();
                (Wizard.Inputs as Hashtable)["EOSUserType"] = usertype;
            }

            // Budget is converted from yuan to fen, e.g. 50 becomes 5000; -1 for the maximum means
            // no upper limit and is passed unchanged.
            int minBgt = eosSetting.MinBudget * 100;  //元转化为分
            // For example, a maximum of 200 yuan becomes 20000.
            int maxBgt = eosSetting.MaxBudget == -1 ? -1 : eosSetting.MaxBudget * 100;
            // The user type is sent as its underlying integer, the same way as in
            // GetRecmTradeRequest.
            return new EosRecmWordRequest(bussinessinfos, regionCode, minBgt, maxBgt, usertype.GetHashCode(), relatedkeywords);
        }


        /// <summary>
        /// Returns the service's user type only when the result has status OK. An exception, a null
        /// result or any other status all give Unknown, which callers treat as a reason to ask
        /// again next time.
        /// </summary>
        private EosUSerType GetUserType()
        {
            EosUserTypeResult usertype = null;
            try
            {
                // Any failure is logged and reported as Failure, so callers always get a value.
                usertype = EosDataManager.Instance.GetUserType(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
                usertype = null;
            }

            if (usertype != null && usertype.Status == EosResStatus.OK)
            {
                return usertype.UserType;
            }

            return EosUSerType.Unknown;
        }

        /// <summary>
        /// 获取已选择的行业信息
        /// </summary>
        /// <returns></returns>
        private List<EosBizInfo> GetSelectedBizInfo()
        {
            // Maps each chosen sub-industry, in selection order, to an EosBizInfo, with WordCount
            // carried into wordproportion.
            List<EosBizInfo> res = new List<EosBizInfo>();

            foreach (var buz in selectedSecondBuzList)
            {
                var bindInfo = new EosBizInfo();
                bindInfo.secondtrade = buz.ParentTradeName;
                bindInfo.secondbusiness = buz.Name;
                bindInfo.firstbusiness = buz.FirstBuzName;
                bindInfo.wordproportion = buz.WordCount;

                res.Add(bindInfo);
            }

            return res;
        }
        /// <summary>
        /// 获取地域代码
        /// </summary>
        /// <returns></returns>
        private List<int> GetRegionCodes()
        {
            // Returns a copy made with ToList, so the caller's list is separate from the sequence
            // the setting control returned.
            var res = eosSetting.GetRegionCode();
            if (res != null)
            {
                return res.ToList();
            }

            // Null is passed on when the setting control returns no region codes.
            return null;
        }
        #endregion

        #region IPageCancel & IPageDispose Impl
        /// <summary>
        /// Release and Initialized do nothing on this page.
        /// </summary>
        public void Release()
        {
        }

        public void Initialized()
        {
        }

        /// <summary>
        /// Always returns false, so the page never reports work in progress to the import wizard.
        /// </summary>
        public bool IsBusy()
        {
            return false;
        }

        /// <summary>
        /// Cancellation needs no extra handling here; e is left unchanged.
        /// </summary>
        public void OnCancel(CancelEventArgs e)
        {
            
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Disposes the designer container when one exists, then the base page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: properties come from the resource file, and the select button's Click
        /// handler is wired here. The 1024 input limit and the button text set here are replaced
        /// later by InitControl.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BusinessDescribePage));
            this.label1 = new Label();
            this.label2 = new Label();
            this.buzSearch = new GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils.QuickSearchCtrl(false);
            this.label3 = new Label();
            this.pnlBuzInfo = new Panel();
            this.pnlSelBuz = new Panel();
            this.label4 = new Label();
            this.lblSelectedCount = new Label();
            this.eosSetting = new EOSSetting();
            this.btnSelect = new Button();
            this.lblErrorInfo = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buzSearch
            // 
            this.buzSearch.BackColor = Color.Transparent;
            this.buzSearch.Comment = "";
            resources.ApplyResources(this.buzSearch, "buzSearch");
            this.buzSearch.MaxInputLength = 1024;
            this.buzSearch.Name = "buzSearch";
            this.buzSearch.SearchButtonText = "搜索";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pnlBuzInfo
            // 
            resources.ApplyResources(this.pnlBuzInfo, "pnlBuzInfo");
            this.pnlBuzInfo.Name = "pnlBuzInfo";
            // 
            // pnlSelBuz
            // 
            resources.ApplyResources(this.pnlSelBuz, "pnlSelBuz");
            this.pnlSelBuz.Name = "pnlSelBuz";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblSelectedCount
            // 
            resources.ApplyResources(this.lblSelectedCount, "lblSelectedCount");
            this.lblSelectedCount.Name = "lblSelectedCount";
            // 
            // eosSetting
            // 
            resources.ApplyResources(this.eosSetting, "eosSetting");
            this.eosSetting.Name = "eosSetting";
            // 
            // btnSelect
            // 
            this.btnSelect.Image = Resources.arrow;
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += btnSelect_Click;
            // 
            // lblErrorInfo
            // 
            resources.ApplyResources(this.lblErrorInfo, "lblErrorInfo");
            this.lblErrorInfo.ForeColor = Color.Red;
            this.lblErrorInfo.Name = "lblErrorInfo";
            // 
            // BusinessDescribePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblErrorInfo);
            this.Controls.Add(this.eosSetting);
            this.Controls.Add(this.lblSelectedCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.pnlSelBuz);
            this.Controls.Add(this.pnlBuzInfo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buzSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximumSize = new Size(900, 499);
            this.Name = "BusinessDescribePage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
