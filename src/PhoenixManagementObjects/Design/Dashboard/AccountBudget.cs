/*
 * Budget dialog with three exclusive choices and one amount box. The constructor copies the
 * account's type and amount into OutBudgetType and OutBudget and sets the controls from them.
 * btnOK_Click validates through GetBudgetError and writes the outputs only when the amount passes.
 * The outputs therefore keep the account's values unless OK succeeds.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    /// <summary>
    /// Edits the budget of a Phoenix account: no limit, a daily or a weekly budget. On OK the
    /// chosen type and amount are in OutBudgetType and OutBudget (null for no limit).
    /// </summary>
    public class AccountBudget : SageForm
    {
        private RadioButton rbNoLimit;
        private RadioButton rbDay;
        private RadioButton rbWeek;
        private TextBox txbBudget;
        private Button btnOK;
        private Button btnCancel;

        public AccountBudget(PhoenixAccount account)
        {
            InitializeComponent();
            // With no account the dialog opens on "no limit" with an empty amount.
            this.OutBudgetType = PhoenixAccount.NO_LIMIT;
            if (account != null)
            {
                this.OutBudgetType = account.BudgetType;
                this.OutBudget = account.Budget;
            }
            this.rbDay.Checked = this.OutBudgetType == PhoenixAccount.BUDGET_DAY;
            this.rbWeek.Checked = this.OutBudgetType == PhoenixAccount.BUDGET_WEEK;
            // Any type other than day or week, including values the radios do not cover, shows as
            // "no limit". OutBudgetType still holds the account's value until OK succeeds.
            this.rbNoLimit.Checked = !this.rbDay.Checked && !this.rbWeek.Checked;
            // Formats with invariant culture and two decimals, for example 150 gives "150.00", so
            // the text parses back with the invariant culture used in GetBudgetError.
            this.txbBudget.Text = (!this.rbNoLimit.Checked && this.OutBudget.HasValue) ? this.OutBudget.Value.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty;
            this.txbBudget.Enabled = !this.rbNoLimit.Checked;
        }

        public int OutBudgetType { get; private set; }

        public double? OutBudget { get; private set; }

        /// <summary>
        /// Checks the amount for the chosen type. Returns null when it is valid, else the message.
        /// </summary>
        public static string GetBudgetError(int budgetType, string text, out double? budget)
        {
            budget = null;
            if (budgetType == PhoenixAccount.NO_LIMIT)
            {
                return null;
            }
            double min = budgetType == PhoenixAccount.BUDGET_WEEK ? AccountOverview.MIN_WEEK_BUDGET : AccountOverview.MIN_BUDGET;
            double max = budgetType == PhoenixAccount.BUDGET_WEEK ? AccountOverview.MAX_WEEK_BUDGET : AccountOverview.MAX_BUDGET;
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < min || value > max)
            {
                return SR.Budget_OutOfRange(min, max);
            }
            budget = value;
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int type = this.rbDay.Checked ? PhoenixAccount.BUDGET_DAY : (this.rbWeek.Checked ? PhoenixAccount.BUDGET_WEEK : PhoenixAccount.NO_LIMIT);
            double? budget;
            // Trims first, so surrounding spaces do not fail the parse.
            string error = GetBudgetError(type, this.txbBudget.Text.Trim(), out budget);
            if (error != null)
            {
                // An error keeps the dialog open and puts the focus back in the amount box.
                SageMessageBox.Show(error);
                this.txbBudget.Focus();
                return;
            }
            this.OutBudgetType = type;
            this.OutBudget = budget;
            // Setting DialogResult on a modal form closes it. Only this path reports OK, because
            // btnOK has no DialogResult of its own.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The radios share one container, so this handler also runs when "no limit" is unchecked
        /// by picking day or week. That re-enables the amount box.
        /// </summary>
        private void rbNoLimit_CheckedChanged(object sender, EventArgs e)
        {
            this.txbBudget.Enabled = !this.rbNoLimit.Checked;
        }

        private void InitializeComponent()
        {
            this.rbNoLimit = new RadioButton();
            this.rbDay = new RadioButton();
            this.rbWeek = new RadioButton();
            this.txbBudget = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.rbNoLimit.AutoSize = true;
            this.rbNoLimit.Location = new Point(20, 20);
            this.rbNoLimit.Name = "rbNoLimit";
            this.rbNoLimit.Text = SR.Budget_nolimit;
            this.rbNoLimit.CheckedChanged += new EventHandler(this.rbNoLimit_CheckedChanged);
            this.rbDay.AutoSize = true;
            this.rbDay.Location = new Point(20, 48);
            this.rbDay.Name = "rbDay";
            this.rbDay.Text = SR.Budget_day;
            this.rbWeek.AutoSize = true;
            this.rbWeek.Location = new Point(20, 76);
            this.rbWeek.Name = "rbWeek";
            this.rbWeek.Text = SR.Budget_week;
            this.txbBudget.Location = new Point(20, 108);
            this.txbBudget.Name = "txbBudget";
            this.txbBudget.Size = new Size(200, 21);
            this.btnOK.Location = new Point(64, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = SR.AdvancedEdit_OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(145, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = SR.AdvancedEdit_Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 185);
            this.Controls.Add(this.rbNoLimit);
            this.Controls.Add(this.rbDay);
            this.Controls.Add(this.rbWeek);
            this.Controls.Add(this.txbBudget);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountBudget";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.Budget_Change;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
