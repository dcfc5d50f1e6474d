/*
 * Lets the user filter and tick recommended keywords as a step of a wizard. On entry it loads the
 * last recommendation result from the shared query controller into the grid. The search box passes
 * each query to the grid, and the grid reports total and ticked counts back, which drive the two
 * labels and the finish button. Moving forward stores the ticked names in the wizard inputs under
 * "EOSSelectedKeywords". Going back or closing the wizard asks for confirmation first, and closing
 * also clears the controller.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.Presentation.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// 关键词筛选页面 Overrides EosWizardPage
    /// </summary>
    public partial class KeywordSelectPage : EosWizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {
        private Color borderColor = Color.FromArgb(187, 187, 187);

        public KeywordSelectPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with EosWizard Parameter
        /// </summary>
        /// <param name="wizard">Wizard</param>
        public KeywordSelectPage(EosWizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();
            // InitControl is only called from this constructor, so the parameterless one leaves
            // the panel border and the search and count callbacks unwired.
            InitControl();
        }

        private void InitControl()
        {
            pnlMain.Paint += new PaintEventHandler(panel_Paint);
            keywordSearch.onSearch = new Action<string>(OnQueryHandler);
            keywordsGridView.onKeywordCountChange = new Action<int, int>(UpdateKeywordCountShow);
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlMain.ClientRectangle,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid,
                borderColor, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 更新所有关键词与勾选关键词的数量
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="selectedCount"></param>
        private void UpdateKeywordCountShow(int totalCount, int selectedCount)
        {
            // The update is packaged as one action so it can run directly, or through Invoke when
            // the grid reports counts from a non-UI thread.
            Action act = () =>
            {
                lblKeywordsTotal.Text = string.Format(SR.EOS_Keyword_Total_Count, totalCount);
                lblSelectedKeywords.Text = string.Format(SR.EOS_Selected_Keyword_Count, selectedCount);

                // Finishing is enabled only while at least one keyword is ticked; a selectedCount
                // of 0 disables it.
                SetFinishButtonEnable(selectedCount > 0);
            };

            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                act();
            }
        }

        public override void OnEnterWizardPage()
        {
            Wizard.SetCurrentPageInfo(1);
            Wizard.Text = SR.EOS_Keywords_Filter_Title;

            keywordSearch.Init();
            // The grid is reset before the latest recommendation list is loaded, so every entry to
            // the page reloads it.
            keywordsGridView.Reset();
            keywordsGridView.SetDataCollection(EosQueyController.Controller.LastRecmWordResult.RecmWordList);
        }

        public override void OnWizardClosing(CancelEventArgs e)
        {
            DialogResult r = SageMessageBox.Show(SR.EOS_Exit_Confirm,
                SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Cancel)
            {
                // Returning here skips Clear, so the controller's query state survives when the
                // user chooses to stay.
                e.Cancel = true;
                return;
            }
            EosQueyController.Controller.Clear();
        }

        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            if (isForward)
            {
                Wizard.Inputs["EOSSelectedKeywords"] = GetSelectedKeywords();
            }
            else
            {
                // Going back asks first, and Cancel keeps the user on this page; nothing is
                // written to Wizard.Inputs on backward navigation.
                if (DialogResult.Cancel == SageMessageBox.Show(SR.EOS_Navigate_To_Previous_Confirm,
                    SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Refresh repaints the page after a resize, so the border drawn in panel_Paint follows
            // the new panel size.
            Refresh();
        }

        private void OnQueryHandler(string query)
        {
            keywordsGridView.QueryKeywords(query);
        }

        private List<string> GetSelectedKeywords()
        {
            var selectedList = new List<string>();
            var selectedKeywordList = keywordsGridView.GetSelectedKeywords();
            foreach (var selectedKeyword in selectedKeywordList)
            {
                selectedList.Add(selectedKeyword.Name);
            }
            // An empty selection yields null rather than an empty list, so readers of
            // "EOSSelectedKeywords" must handle null.
            return selectedList.Count == 0 ? null : selectedList;
        }

        #region IImportDisposabple 成员
        public void Release()
        {

        }

        public void Initialized()
        {

        }

        public bool IsBusy()
        {
            // Reports not busy in every case.
            return false;
        }

        public void OnCancel(CancelEventArgs e)
        {

        }
        #endregion
    }
}
