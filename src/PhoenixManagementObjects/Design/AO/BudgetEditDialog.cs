/*
 * A modal dialog for editing the daily budget of a Phoenix account or campaign. Either constructor
 * picks the target (and, for the parameterless one, the current optimization idea) and then calls
 * DataBind, which sets the labels and suggestion and loads the stored budget into the text box and
 * the "max budget" check box. The OK handler either writes Budget and BudgetType back through the
 * object management manager or keeps the dialog open with the error label shown. The check box and
 * the text box work as a pair: when it is checked the box is disabled and "no limit" is saved.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class BudgetEditDialog : SageForm
    {
        /// <summary>
        /// Null when the dialog was opened for an explicit target; this hides the suggestion labels
        /// and skips the trace call on OK.
        /// </summary>
        private AOIdeaBase idea;
        private SEMObjectBase target;
        private IContainer components = null;
        /// <summary>
        /// Inclusive bounds checked both when loading and when saving; they are narrower than the
        /// text box's own MinDouble/MaxDouble set in BindControlData.
        /// </summary>
        private double MAX_BUDGET = 300000.0;
        private double MIN_BUDGET = 50.0;
        private Label lblDailyBudget;
        private AccountinputTypePropertyEditor txbBudget;
        private CheckBox cbMaxBudget;
        private Label lblError;
        private SageButton okButton;
        private SageButton cancalButton;
        private Label lblSuggestion;
        private Label lblSuggetBudget;

        public BudgetEditDialog()
        {
            this.InitializeComponent();
            this.idea = AOSourceObject.Instance.CurrentAOIdea;
            // Only the first data item of the idea is used, both for the target here and for the
            // suggestion in BindControlData.
            this.target = this.idea.DataItems[0].Target;
            if (this.target != null)
            {
                this.DataBind();
            }
        }

        public BudgetEditDialog(SEMObjectBase targetObj)
        {
            this.InitializeComponent();
            this.idea = null;
            this.target = targetObj;
            if (this.target != null)
            {
                this.DataBind();
            }
        }

        private void BindControlData()
        {
            this.txbBudget.MaxDouble = 9999999.0;
            this.txbBudget.MinDouble = 0.01;
            this.txbBudget.SetControlBaseValue("", "", "Budget", 10);
            this.txbBudget.AllowNullValue = true;
            if (this.target.ObjectDetailType == SEMObjectDetailType.PhoenixAccount)
            {
                this.lblDailyBudget.Text = SR.AO_Account_Daily_Budget;
            }
            else
            {
                this.lblDailyBudget.Text = SR.AO_Plan_Daily_Budget;
            }
            if (this.idea != null)
            {
                this.lblSuggestion.Visible = true;
                this.lblSuggetBudget.Visible = true;
                // A bgttype of 0 means the suggestion is "no limit"; in every other case,
                // including a missing key, the suggestbudget value is shown as text.
                if (this.idea.DataItems[0].Properties.ContainsKey("bgttype") && (((int) this.idea.DataItems[0].Properties["bgttype"]) == 0))
                {
                    this.lblSuggetBudget.Text = SR.AO_Suggestions_Display_NotLimit_Budget;
                }
                else
                {
                    this.lblSuggetBudget.Text = this.idea.DataItems[0].Properties["suggestbudget"].ToString();
                }
            }
            else
            {
                this.lblSuggetBudget.Visible = false;
                this.lblSuggestion.Visible = false;
            }
        }

        private void cancalButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void cbMaxBudget_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables input and hides any range error; unchecking focuses the
            // box so the user can type right away.
            this.txbBudget.Enabled = !this.cbMaxBudget.Checked;
            if (this.txbBudget.Enabled)
            {
                this.txbBudget.Focus();
            }
            else
            {
                this.lblError.Visible = false;
            }
        }

        private void DataBind()
        {
            this.BindControlData();
            this.RefreshValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(BudgetEditDialog));
            this.lblDailyBudget = new Label();
            this.txbBudget = new AccountinputTypePropertyEditor();
            this.cbMaxBudget = new CheckBox();
            this.lblError = new Label();
            this.okButton = new SageButton();
            this.cancalButton = new SageButton();
            this.lblSuggestion = new Label();
            this.lblSuggetBudget = new Label();
            base.SuspendLayout();
            manager.ApplyResources(this.lblDailyBudget, "lblDailyBudget");
            this.lblDailyBudget.ForeColor = Color.DimGray;
            this.lblDailyBudget.Name = "lblDailyBudget";
            this.txbBudget.AllowNullValue = false;
            this.txbBudget.DefaultMultiDisplayText = null;
            this.txbBudget.DefaultSingleDisplayText = null;
            this.txbBudget.ForeColor = Color.Black;
            this.txbBudget.GetMultiDefaultValueFunc = null;
            this.txbBudget.GetMultiDefaultValueLeaveFunc = null;
            this.txbBudget.GetSignDefaultValueFunc = null;
            manager.ApplyResources(this.txbBudget, "txbBudget");
            this.txbBudget.MaxByteLength = 0;
            this.txbBudget.MaxDouble = null;
            this.txbBudget.MinDouble = null;
            this.txbBudget.Name = "txbBudget";
            this.txbBudget.KeyPress += new KeyPressEventHandler(this.txbBudget_KeyPress);
            manager.ApplyResources(this.cbMaxBudget, "cbMaxBudget");
            this.cbMaxBudget.ForeColor = Color.DimGray;
            this.cbMaxBudget.Name = "cbMaxBudget";
            this.cbMaxBudget.UseVisualStyleBackColor = true;
            this.cbMaxBudget.CheckedChanged += new EventHandler(this.cbMaxBudget_CheckedChanged);
            manager.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            this.okButton.DescriptionFont = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            manager.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.TextFont = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancalButton.DescriptionFont = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            manager.ApplyResources(this.cancalButton, "cancalButton");
            this.cancalButton.Name = "cancalButton";
            this.cancalButton.TextFont = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cancalButton.UseVisualStyleBackColor = true;
            this.cancalButton.Click += new EventHandler(this.cancalButton_Click);
            this.lblSuggestion.ForeColor = Color.DimGray;
            manager.ApplyResources(this.lblSuggestion, "lblSuggestion");
            this.lblSuggestion.Name = "lblSuggestion";
            manager.ApplyResources(this.lblSuggetBudget, "lblSuggetBudget");
            this.lblSuggetBudget.ForeColor = Color.Black;
            this.lblSuggetBudget.Name = "lblSuggetBudget";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lblSuggetBudget);
            base.Controls.Add(this.lblSuggestion);
            base.Controls.Add(this.cancalButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.lblError);
            base.Controls.Add(this.cbMaxBudget);
            base.Controls.Add(this.txbBudget);
            base.Controls.Add(this.lblDailyBudget);
            this.ForeColor = Color.Red;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BudgetEditDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.target != null)
            {
                // Only accounts and campaigns have a stored budget; for other types this stays
                // null and the unchanged-value shortcut is skipped.
                double? storedBudget = null;
                if (this.target.ObjectDetailType == SEMObjectDetailType.PhoenixAccount)
                {
                    storedBudget = (this.target as PhoenixAccount).Budget;
                }
                else if (this.target.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                {
                    storedBudget = (this.target as PhoenixCampaign).Budget;
                }
                if (storedBudget.HasValue && (!this.cbMaxBudget.Checked && !string.IsNullOrEmpty(this.txbBudget.Text)))
                {
                    double typedBudget;
                    // Typing the same value closes as Cancel without any update, e.g. stored 100
                    // and text "100.00" parse equal, so nothing is written and no trace is sent.
                    if (double.TryParse(this.txbBudget.Text, out typedBudget) && (typedBudget == storedBudget.Value))
                    {
                        base.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                // An empty box or a checked box both mean "no limit": Budget is cleared and
                // BudgetType set to 0.
                if (string.IsNullOrEmpty(this.txbBudget.Text) || this.cbMaxBudget.Checked)
                {
                    SEMObjectManagementManager.Manager.UpdateObject(this.target, "Budget", null);
                    SEMObjectManagementManager.Manager.UpdateObject(this.target, "BudgetType", 0);
                }
                else
                {
                    double newBudget;
                    if (double.TryParse(this.txbBudget.Text, out newBudget))
                    {
                        // For example, 49.99 or 300000.01 shows the error and returns, leaving the
                        // dialog open; 50 and 300000 themselves are accepted.
                        if ((newBudget < this.MIN_BUDGET) || (newBudget > this.MAX_BUDGET))
                        {
                            this.lblError.Visible = true;
                            return;
                        }
                        // Budget is written before BudgetType 1, matching the order used in the
                        // no-limit branch.
                        SEMObjectManagementManager.Manager.UpdateObject(this.target, "Budget", newBudget);
                        SEMObjectManagementManager.Manager.UpdateObject(this.target, "BudgetType", 1);
                    }
                    else
                    {
                        this.lblError.Visible = true;
                        return;
                    }
                }
                // The trace is sent only for idea-driven edits and only after a successful update.
                if (this.idea != null)
                {
                    GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceAccountOptimization(this.idea.ID);
                }
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        private void RefreshValues()
        {
            double? budget = null;
            double? oriBudget = null;
            // OriBudget exists only on accounts, so a campaign with no budget leaves the text box
            // empty.
            if (this.target.ObjectDetailType == SEMObjectDetailType.PhoenixAccount)
            {
                budget = (this.target as PhoenixAccount).Budget;
                oriBudget = (this.target as PhoenixAccount).OriBudget;
            }
            else if (this.target.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                budget = (this.target as PhoenixCampaign).Budget;
            }
            if (budget.HasValue)
            {
                this.cbMaxBudget.Checked = false;
                // Formatted to two decimals, e.g. 120.5 shows as "120.50"; UpdatePreviousValue
                // records that text as the box's baseline.
                this.txbBudget.Text = budget.Value.ToString("0.00");
                this.txbBudget.UpdatePreviousValue(this.txbBudget.Text);
                // Set explicitly because assigning Checked a value it already holds does not raise
                // CheckedChanged.
                this.txbBudget.Enabled = true;
                // An out-of-range stored value is still loaded, but the error shows at once so the
                // user knows OK will refuse it unless it is changed.
                if ((budget.Value < this.MIN_BUDGET) || (budget.Value > this.MAX_BUDGET))
                {
                    this.lblError.Visible = true;
                }
                else
                {
                    this.lblError.Visible = false;
                }
            }
            else
            {
                this.cbMaxBudget.Checked = true;
                this.txbBudget.Enabled = false;
                this.lblError.Visible = false;
                // With no current budget the box is disabled but shows the account's OriBudget so
                // the old value is visible if the user unchecks.
                this.txbBudget.Text = !oriBudget.HasValue ? string.Empty : oriBudget.Value.ToString("0.00");
                this.txbBudget.UpdatePreviousValue(this.txbBudget.Text);
            }
        }

        private void txbBudget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, '.', backspace and Enter pass; every other key is swallowed, so a minus sign
            // or letters cannot be typed, though several dots still can and are caught by TryParse
            // on OK.
            if ((((e.KeyChar < '0') && (e.KeyChar != '.')) && ((e.KeyChar != '\b') && (e.KeyChar != '\r'))) || (e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }
    }
}
