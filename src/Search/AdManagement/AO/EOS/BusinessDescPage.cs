/*
 * Builds a wizard page that stacks three input panels (business description, promotion region and
 * budget) and copies their values into the wizard's shared Inputs dictionary when the page is
 * left. The constructor that takes the wizard adds the panels and loads suggested words for the
 * description panel from EosDataManager for the current account. When the page is left, the budget
 * is checked, then the account is confirmed, and only then are budget, region codes, keywords and
 * user type written to Inputs. Server failures are logged and become null or Unknown rather than
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.AO;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.AO.EOS;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    public partial class BusinessDescPage : EosWizardPage
    {
        private BusinessInputPanel busPanel = new BusinessInputPanel(); //主体描述
        private PromoteRegionPanel regionPanel = new PromoteRegionPanel(); //推广地区
        private BudgetPanel budgetPanel = new BudgetPanel();

        /// <summary>
        /// Fixed page size applied after the panels are added in InitControl.
        /// </summary>
        private int width = 850;
        private int height = 440;
        /// <summary>
        /// Builds no panels; only the constructor that takes the wizard calls InitControl.
        /// </summary>
        public BusinessDescPage()
        {
            InitializeComponent();
        }

        public BusinessDescPage(EosWizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();
            InitControl();
        }

        #region basefunction
        /// <summary>
        /// Panels are added to Controls in this order before FlowLayout runs, so this order is the
        /// order they are laid out in.
        /// </summary>
        private void InitControl()
        {
            busPanel.Margin = new System.Windows.Forms.Padding(30, 40, 0, 0);
            busPanel.BackColor = EOSInterfaceStyle.moduleBackColor;
            // Runs a data call during construction; GetLandPageWords returns null when the call
            // throws or its status is not OK.
            busPanel.sugPanel.AddSuggestBusiness(this.GetLandPageWords());
            Controls.Add(busPanel);
            regionPanel.Margin = new System.Windows.Forms.Padding(30, 20, 0, 0);
            regionPanel.BackColor = EOSInterfaceStyle.whiteColor;
            Controls.Add(regionPanel);
            budgetPanel.Margin = new System.Windows.Forms.Padding(30, 30, 0, 0);
            budgetPanel.BackColor = EOSInterfaceStyle.whiteColor;
            Controls.Add(budgetPanel);
            this.Size = new System.Drawing.Size(width, height);
            EOSInterfaceStyle.FlowLayout(this.Controls);
        
        }
        public override void OnInitializeWizardPage()
        {
        }

        public override void OnEnterWizardPage()
        { 
            // Both calls pass index 0 to the wizard for this page.
            this.Wizard.LayoutButton(0);
            this.Wizard.SetCurrentPageInfo(0);

        }

        /// <summary>
        /// Each check that fails cancels the navigation and returns before anything is written to
        /// Inputs. isForward is not read, so moving back runs the same checks as moving forward.
        /// </summary>
        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            if (!this.budgetPanel.Ready)
            {
                budgetPanel.SetBudgetErrorInfoVisible();
                e.Cancel=true;
                return;
            }
                
            // A failed confirmation cancels the navigation, so the page is not left while none of
            // the inputs below are stored.
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                e.Cancel = true;
                return;
            }

            // Both budgets are multiplied by 100, for example 50 becomes 5000. A MaxBudget of -1
            // is passed through as -1 rather than becoming -100.
            this.Wizard.Inputs["EOSMinBudget"] = this.budgetPanel.MinBudget * 100;
            this.Wizard.Inputs["EOSMaxBudget"] = this.budgetPanel.MaxBudget == -1 ? -1 : this.budgetPanel.MaxBudget * 100;
            
            List<int> regionCodes = new List<int>();
            regionCodes.AddRange(this.regionPanel.GetRegionCode());
            this.Wizard.Inputs["EOSRegionCode"] = regionCodes;

            // Splits on both the ASCII comma and the full-width comma. The first 10 pieces are
            // kept: "a,b，c" gives 3 keywords, and 12 pieces keep only the first 10. An empty box
            // gives one empty string.
            string[] keywords = busPanel.box.Text.Split(new char[] { ',', '，' });
            int words = keywords.Length;
            int dim = words > 10 ? 10 : words;
            string[] keyword_set = new string[dim];
            for (int i = 0; i < dim; i++)
            {
                keyword_set[i] = keywords[i];
            }
            this.Wizard.Inputs["EOSRelatedKeywords"] = keyword_set;

            // The user type is fetched from the server only when the stored value is Unknown, so a
            // known type is not requested again.
            if ((EosUSerType)this.Wizard.Inputs["EOSUserType"] == EosUSerType.Unknown)
            this.Wizard.Inputs["EOSUserType"] = this.GetUserType();
        }

        /// <summary>
        /// Choosing Cancel in the dialog keeps the wizard open; choosing OK clears the shared query
        /// controller before it closes.
        /// </summary>
        public override void OnWizardClosing(CancelEventArgs e)
        {
            if (SageMessageBox.Show(SR.EOS_Exit_Confirm, SR.MessageBox_Caption_Question,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            EosQueyController.Controller.Clear();
        }
        public override bool NextCanBeEnabled()
        {
            return this.busPanel.IsInputTextValid();
        }
        #endregion

        #region slientfunction
        /// <summary>
        /// Returns Unknown when the call throws, returns null, or reports a status other than OK.
        /// </summary>
        EosUSerType GetUserType()
        {
            EosUserTypeResult result = null;
            try
            {
                result = EosDataManager.Instance.GetUserType(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message);
                result = null;
            }
            
            if (result != null && result.Status == EosResStatus.OK)
                return result.UserType;
            return EosUSerType.Unknown;
        }
        List<string> GetLandPageWords()
        {
            EosLandPageWordsResult result = null;
            try
            {
                result = EosDataManager.Instance.GetLandPageWords(SEMObjectManagementManager.Manager.CurrentAccount);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message);
                result = null;
            }
            
            if (result !=null && result.Status == EosResStatus.OK)
                return result.words;
            return null;
        }
        /// <summary>
        /// Converts the panel's array to a list and keeps null as null.
        /// </summary>
        List<int> GetRegionCodes()
        {
            int[] regioncodes = regionPanel.GetRegionCode();
            return regioncodes == null ? null : regioncodes.ToList<int>();
        }
        #endregion

      
    }
}
