/*
 * A wizard page where the user builds a keyword list from three areas: a query input control, a
 * left column with the selected-keyword list and a "get more" button, and a right result panel
 * that the shared KRQueryManager singleton fills. Entering the page sets the password callbacks,
 * loads the seed keywords from Wizard.Inputs["EOSRelatedKeywords"], binds the manager to the
 * result panel and runs a first query. Later queries from the input control, the manager or the
 * button go through DoKeywordQuery. The manager hands picked results back through
 * AddKRResultKeywords, and the list's change event refreshes the grid and the button. Moving
 * forward stores the selection in Wizard.Inputs["EOSSelectedKeywords"].
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.OptionConfig;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.Design.KR;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    public class KeywordPickPage : EosWizardPage
    {
        private IContainer components;

        private Panel pnlSelect = new Panel();
        private Panel pnlResultBack = new Panel();
        private Button getMoreKeywordsBtn = new Button();
        private Panel leftPnl = new Panel();

        private KRQueryInputCtrl krQueryInputCtrl;
        private KRSelectedKeywordCtl krSelectedKeywordCtrl;
        private Panel pnlKRResult;

        /// <summary>
        /// The page is 900 x 500. The result panel's 370 height also sets the left column height
        /// and the recommendation height given to the manager.
        /// </summary>
        private int width = 900;
        private int height = 500;

        private int resultPnlWidth = 680;
        private int resultPnlHeight = 370;

        /// <summary>
        /// Only the component container is created here; the child controls are built only by the
        /// wizard constructor.
        /// </summary>
        public KeywordPickPage() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// The layout is built immediately, but the query manager is not bound to this page until
        /// OnEnterWizardPage.
        /// </summary>
        public KeywordPickPage(EosWizardFrameForm wizard) : base(wizard) 
        {
            InitializeComponent();

            InitControl();
            InitAction();
        }

        #region 初始化
        public void InitAction()
        {
        }

        public void InitControl()
        {
            krQueryInputCtrl = new KRQueryInputCtrl();
            // Queries typed into the input control go through DoKeywordQuery, so the password gate
            // and the 10-keyword cap apply to them.
            krQueryInputCtrl.DoKeywordSeedQuery = DoKeywordQuery;
            this.Controls.Add(krQueryInputCtrl);
            krQueryInputCtrl.Margin = new Padding(0, 0, EOSInterfaceStyle.flowMargin, 0);

            int selectPnlWidth = 190;
            // 370 - 45 = 325, which leaves room under the list for the 35-high button and its
            // 10-pixel top margin inside the 370-high left panel.
            int selectPnlHeight = resultPnlHeight - 45;

            // The 2000 passed here matches the upper limit checked in FinishCanBeEnabled. The
            // control is 2 pixels smaller than its grey panel in each direction.
            krSelectedKeywordCtrl = new KRSelectedKeywordCtl(2000, false, selectPnlWidth - 2, selectPnlHeight - 2);
            pnlSelect.BackColor = Color.FromArgb(187, 187, 187);
            pnlSelect.Size = new Size(selectPnlWidth, selectPnlHeight);
            pnlSelect.Controls.Add(krSelectedKeywordCtrl);
            krSelectedKeywordCtrl.Margin = new Padding(1, 1, 0, 0);

            // Every change to the selection refreshes the result grid and recomputes whether the
            // button is enabled.
            krSelectedKeywordCtrl.OnSelectedKeywordChanged += () =>
            {
                this.RefreshKRResultDataGrid();
                this.refreshGetMoreButtonState();
            };

            pnlSelect.Margin = new Padding(0, 0, 0, 0);

            getMoreKeywordsBtn.Text = SR.EOS_GET_MORE_WORD;
            getMoreKeywordsBtn.Size = new Size(selectPnlWidth, 35);
            getMoreKeywordsBtn.Margin = new Padding(0, 10, 0, 0);
            getMoreKeywordsBtn.Click += new EventHandler(QueryMoreKeywords);
            // The button starts disabled and is enabled only by refreshGetMoreButtonState once the
            // selection has keywords.
            getMoreKeywordsBtn.Enabled = false;
            getMoreKeywordsBtn.Name = "getMoreKeywordsBtn";
            getMoreKeywordsBtn.UseVisualStyleBackColor = true;

            leftPnl.Size = new Size(selectPnlWidth, resultPnlHeight);
            leftPnl.Controls.Add(pnlSelect);
            leftPnl.Controls.Add(getMoreKeywordsBtn);
            leftPnl.Margin = new Padding(10, 10, 0, 0);

            this.Controls.Add(leftPnl);

            pnlResultBack.BackColor = Color.FromArgb(187, 187, 187);
            pnlResultBack.Size = new Size(resultPnlWidth, resultPnlHeight);

            pnlKRResult = new Panel();
            pnlKRResult.Size = new Size(resultPnlWidth - 2, resultPnlHeight - 2);
            pnlKRResult.Margin = new Padding(1, 1, 0, 0);
            pnlResultBack.Controls.Add(pnlKRResult);
            this.Controls.Add(pnlResultBack);
            pnlResultBack.Margin = new Padding(10, 10, EOSInterfaceStyle.flowMargin, 0);

            this.Size = new Size(width, height);
            // The controls are handed to FlowLayout in the order they were added: input control,
            // left panel, then the result background panel.
            EOSInterfaceStyle.FlowLayout(this.Controls);
        }

        /// <summary>
        /// Takes up to the last 10 entries of the unsorted selection, in reverse order. For
        /// example, with 15 entries a0..a14 the search array is a14, a13, …, a5.
        /// </summary>
        public void QueryMoreKeywords(object sender, EventArgs e)
        {
            Shared.TraceManage.TraceUtils.GetInstance().TraceFastAddCampaign(6);
            string[] seletectKeywordArr = krSelectedKeywordCtrl.GetSelectedKeywordsWithoutSort();
            int len = seletectKeywordArr.Length;
            int count = len > 10 ? 10 : len;
            string[] serchKeywordArr = new string[count];
            for (int i = 0; i < count; i++)
            {
                serchKeywordArr[i] = seletectKeywordArr[len - i - 1];
            }

            DoKeywordQuery(serchKeywordArr);
        }
        #endregion

        /// <summary>
        /// Points the singleton manager at this page's result panel. It registers
        /// AddKRResultKeywords as the callback for adding keywords and DoKeywordQuery as the
        /// callback for queries. The cast throws InvalidCastException if the region entry is not a
        /// List&lt;int&gt;.
        /// </summary>
        private void InitKRResultCtl()
        {
            KRQueryManager.Instance.InitKRManager(null, null, pnlKRResult);
            KRQueryManager.Instance.InitAction(AddKRResultKeywords, this.DoKeywordQuery);
            KRQueryManager.Instance.InitRegionInfo((List<int>)Wizard.Inputs["EOSRegionCode"]);
            KRQueryManager.Instance.SetKeywordRecmHeight(resultPnlHeight);
        }
        
        /// <summary>
        /// If the stored password is not right, the user is asked to verify. A failed verification
        /// returns without querying; a successful one sets verifyPwd to true for the query. A null
        /// array throws at keywords.Length.
        /// </summary>
        private void DoKeywordQuery(string[] keywords)
        {
            bool verifyPwd = false;
            if (KRUtil.HasRightPassword() == false)
            {
                if (KRUtil.VerifydPassword() == false) //如果还没有输验证密码
                {
                    return;
                }
                else
                {
                    verifyPwd = true;
                }
            }

            //展现搜索词数量上限
            int len = keywords.Length;
            // Only the first 10 keywords are kept. For example, 12 inputs send k0..k9.
            int count = len > 10 ? 10 : len;
            string[] serchKeywordArr = new string[count];
            for (int i = 0; i < count; i++)
                serchKeywordArr[i] = keywords[i];

            //进行关键词联想查询
            KRQueryManager.Instance.SetQueryKeywords(serchKeywordArr);
            KRQueryManager.Instance.SetKRQueryType(KRQueryType.PickKeyword);
            KRQueryManager.Instance.DoKeywordSeedQuery(verifyPwd);
        }

        #region 页面实现
        /// <summary>
        /// The KRUtil password delegates are set before any query can run, and InitKRResultCtl runs
        /// before ShownKeyword_Event so that the first query targets this page's panel.
        /// </summary>
        public override void OnEnterWizardPage()
        {
            Wizard.LayoutButton(1);
            Wizard.SetCurrentPageInfo(1);

            KRUtil.VerifyPassword = AccountConfirmManagement.ConfirmAccount;
            KRUtil.CheckUserPassword = AccountConfirmManagement.CheckCurrentUserPassword;

            // The cast requires the wizard input to be a string[].
            krQueryInputCtrl.SetKeywords((string[])Wizard.Inputs["EOSRelatedKeywords"]);
            
            InitKRResultCtl();
            ShownKeyword_Event();
        }

        /// <summary>
        /// Choosing Cancel in the confirmation keeps the wizard open. Only choosing OK clears the
        /// shared EOS query controller.
        /// </summary>
        public override void OnWizardClosing(CancelEventArgs e)
        {
            if (SageMessageBox.Show(
                SR.EOS_Exit_Confirm, 
                SR.MessageBox_Caption_Question,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            EosQueyController.Controller.Clear();
        }

        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            // A forward move is never cancelled here. The selection is copied into a List<string>
            // for the next page.
            if (isForward)
            {
                string[] selectedKeywords = krSelectedKeywordCtrl.GetSeletectKeywords();
                List<string> SelectedKeywords = new List<string>();
                for (int i = 0; i < selectedKeywords.Length; i++)
                {
                    SelectedKeywords.Add(selectedKeywords[i]);
                }

                Wizard.Inputs["EOSSelectedKeywords"] = SelectedKeywords;
            }
            else
            {
                // Going back requires confirmation, and Cancel keeps the user on this page.
                if (System.Windows.Forms.DialogResult.Cancel == SageMessageBox.Show(
                    SR.EOS_Navigate_To_Previous_Confirm,
                    SR.MessageBox_Caption_Question,
                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 展现关键词
        /// <summary>
        /// 展现关键词
        /// </summary>
        private void ShownKeyword_Event()
        {
            //进行关键词联想查询
            KRQueryManager.Instance.SetQueryKeywords((string[])Wizard.Inputs["EOSRelatedKeywords"]);
            // Unlike DoKeywordQuery, the seed keywords reach the manager with no 10-keyword cap
            // and no password check, and the query runs with verifyPwd set to false.
            KRQueryManager.Instance.SetKRQueryType(KRQueryType.PickKeyword);
            KRQueryManager.Instance.DoKeywordSeedQuery(false);
        }

        /// <summary>
        /// 搜集KR关键词，添加到已选区
        /// </summary>
        /// <param name="arrKeywordStr"></param>
        private void AddKRResultKeywords(string[] arrKeywordStr)
        {
            // A null array adds nothing.
            if (arrKeywordStr == null)
            {
                return;
            }

            List<string> listNotExist = new List<string>();
            foreach (string filterKeyword in arrKeywordStr)
            {
                // Only keywords already in KRController.Controller.DictSelectedKeywords are
                // dropped. Repeats within the array itself are kept: ["a","b","a"] with "b"
                // selected passes on ["a","a"].
                if (!KRController.Controller.DictSelectedKeywords.Contains(filterKeyword))
                {
                    listNotExist.Add(filterKeyword);
                }
            }

            AddKRResultKeywordToSelectedTextBox(listNotExist);
        }

        private void AddKRResultKeywordToSelectedTextBox(List<string> listNotExist)
        {
            krSelectedKeywordCtrl.AddKeywords(listNotExist);
        }


        #endregion

        #region 小数据
        /// <summary>
        /// Finish is allowed only for 1 to 2000 selected keywords. Both 0 and 2001 return false.
        /// </summary>
        public override bool FinishCanBeEnabled()
        {
            int count = krSelectedKeywordCtrl.GetSeletectKeywords().Length;
            if (count <= 0 || count > 2000)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region KR
        private void RefreshKRResultDataGrid()
        {
            KRQueryManager.Instance.RefreshKRResultDataGrid();
        }
        private void refreshGetMoreButtonState()
        {
            getMoreKeywordsBtn.Enabled = krSelectedKeywordCtrl.hasSelectedKeywords();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
