/*
 * Builds the account editor panel on PhoenixEditorBase, which supplies selectObject, ignoreEvent,
 * SetProperty and the mode callbacks. The constructor lays out the controls, sets their texts and
 * the budget-type list, then calls BindControlData. The base class calls one of the
 * Set...ModeControlValue methods to load the controls from the selection. These methods raise
 * ignoreEvent while they write, so the combo box handler does not store the loaded value back. A
 * new budget type is written through SetProperty and the controls are reloaded, and that reload
 * switches the amount box on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Panel under the account grid that edits the account: its budget type (no limit, daily or
    /// weekly) and the budget amount, and shows its regions and excluded IPs. As in the account
    /// overview, the type is written first and "no limit" clears the amount.
    /// </summary>
    public class PhoenixAccountEditor : PhoenixEditorBase
    {
        private Label lblBudgetType;
        private ComboBox cbBudgetType;
        private Label lblBudget;
        private SEMObjectInputTypePropertyEditor txtBudget;
        private Label lblRegionTarget;
        private Label lblRegionTargetValue;
        private Label lblExcludeIp;
        private Label lblExcludeIpValue;

        public PhoenixAccountEditor()
        {
            InitializeComponent();
            SetControlText();
            BindControlData();
        }

        private void SetControlText()
        {
            this.lblBudgetType.Text = SR.Budget_account;
            this.lblBudget.Text = PhoenixAccountProperty.Budget.GetText();
            this.lblRegionTarget.Text = SR.Campaign_Column_RegionTarget;
            this.lblExcludeIp.Text = SR.Campaign_Column_ExcludeIP;

            // The budget box edits a double and is bound to the Budget property by its name.
            this.txtBudget.SetControlBaseValue(EditorMode.Double, string.Empty, SR.Editor_MultiSelected_Value,
                PhoenixAccountProperty.Budget.ToString(), 0);

            // Item i is budget type i (PhoenixAccount.NO_LIMIT, BUDGET_DAY, BUDGET_WEEK).
            this.cbBudgetType.Items.Clear();
            this.cbBudgetType.Items.AddRange(new object[] { SR.Budget_nolimit, SR.Budget_day, SR.Budget_week });
        }

        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // Refilling the budget-type items clears the selection. The handler ignores index -1,
            // so a culture change writes nothing.
            SetControlText();
            base.CultureChangedHandler(sender, e);
        }

        private void cbBudgetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes raised while the controls are being loaded, and the -1 index an
            // emptied list reports.
            if (ignoreEvent || this.cbBudgetType.SelectedIndex < 0)
            {
                return;
            }
            PhoenixAccount account = GetAccount();
            int budgetType = this.cbBudgetType.SelectedIndex;
            // Nothing is written without an active account or when the choice equals the stored
            // type. Example: a daily account whose user picks item 1 (daily) again writes nothing.
            if (account == null || account.BudgetType == budgetType)
            {
                return;
            }
            // The type is written before the amount. Picking item 0 (no limit) writes type 0 and
            // then a null budget.
            base.SetProperty(PhoenixAccountProperty.BudgetType, budgetType);
            if (budgetType == PhoenixAccount.NO_LIMIT)
            {
                base.SetProperty(PhoenixAccountProperty.Budget, null);
            }
            // Reloading runs the enable rule again, so the amount box turns off for no limit and
            // back on for daily or weekly.
            SetControlValue();
        }

        private PhoenixAccount GetAccount()
        {
            SelectedObject targetObj = selectObject as SelectedObject;
            return targetObj == null ? null : targetObj.ActiveObject as PhoenixAccount;
        }

        protected override void SetSingleModeControlValue()
        {
            // Expects selectObject to be a SelectedObject whose active object is a PhoenixAccount.
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixAccount account = targetObj.ActiveObject as PhoenixAccount;

            this.txtBudget.SetSource(targetObj);
            int budgetType = account.BudgetType;
            // A stored type outside the list shows no selection. Example: type 3 with three items
            // gives -1.
            this.cbBudgetType.SelectedIndex = budgetType >= 0 && budgetType < this.cbBudgetType.Items.Count ? budgetType : -1;
            this.lblRegionTargetValue.Text = PhoenixObjectUtils.GetRegionTargetDisplayText(account.RegionTarget, SEMObjectDetailType.PhoenixAccount);
            this.lblExcludeIpValue.Text = PhoenixObjectUtils.GetExcludeIPDisplayText(account.ExcludeIp);

            // A locked account keeps both inputs disabled.
            bool editable = !SEMObjectDesignUtils.IsLocked(account);
            this.cbBudgetType.Enabled = editable;
            // An account without a limit has no amount to edit.
            this.txtBudget.Enabled = editable && budgetType != PhoenixAccount.NO_LIMIT;

            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            // Several accounts are shown through the active one, just as a single account is.
            SetSingleModeControlValue();
        }

        protected override void SetAllModeControlValue()
        {
            SetSingleModeControlValue();
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            this.txtBudget.SetSource(selectObject as SelectedObject);
            this.cbBudgetType.SelectedIndex = -1;
            this.lblRegionTargetValue.Text = string.Empty;
            this.lblExcludeIpValue.Text = string.Empty;
            // With nothing selected, both inputs are disabled and the value labels are emptied.
            this.cbBudgetType.Enabled = this.txtBudget.Enabled = false;

            ignoreEvent = false;
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Maps a property name to its input for the base method. A name that is not a
            // PhoenixAccountProperty, or a property with no input here, passes null.
            Control control = null;
            PhoenixAccountProperty property;
            if (Enum.TryParse(propertyName, out property))
            {
                if (property == PhoenixAccountProperty.Budget)
                {
                    control = this.txtBudget;
                }
                else if (property == PhoenixAccountProperty.BudgetType)
                {
                    control = this.cbBudgetType;
                }
            }
            SelectedEditorControl(control);
        }

        protected override void Dispose(bool disposing)
        {
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts a caption and its control in a cell of the editor's grid of columns (260 pixels
        /// wide) and rows (30 pixels high).
        /// </summary>
        private static void Place(Label caption, Control input, int column, int row)
        {
            caption.AutoSize = false;
            caption.ForeColor = Color.DimGray;
            caption.TextAlign = ContentAlignment.MiddleRight;
            // Example: column 1, row 1 puts the caption at (268, 38) and the input at (362, 38),
            // leaving 4 pixels after the 90-pixel caption.
            caption.SetBounds(8 + column * 260, 8 + row * 30, 90, 22);
            input.SetBounds(102 + column * 260, 8 + row * 30, 150, 22);
        }

        private void InitializeComponent()
        {
            this.lblBudgetType = new Label();
            this.cbBudgetType = new ComboBox();
            this.lblBudget = new Label();
            this.txtBudget = new SEMObjectInputTypePropertyEditor();
            this.lblRegionTarget = new Label();
            this.lblRegionTargetValue = new Label();
            this.lblExcludeIp = new Label();
            this.lblExcludeIpValue = new Label();
            this.SuspendLayout();

            Place(this.lblBudgetType, this.cbBudgetType, 0, 0);
            Place(this.lblBudget, this.txtBudget, 0, 1);
            Place(this.lblRegionTarget, this.lblRegionTargetValue, 1, 0);
            Place(this.lblExcludeIp, this.lblExcludeIpValue, 1, 1);

            this.cbBudgetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBudgetType.SelectedIndexChanged += this.cbBudgetType_SelectedIndexChanged;

            this.Controls.AddRange(new Control[]
            {
                this.lblBudgetType, this.cbBudgetType, this.lblBudget, this.txtBudget,
                this.lblRegionTarget, this.lblRegionTargetValue, this.lblExcludeIp, this.lblExcludeIpValue
            });
            this.Name = "PhoenixAccountEditor";
            this.Size = new Size(800, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
