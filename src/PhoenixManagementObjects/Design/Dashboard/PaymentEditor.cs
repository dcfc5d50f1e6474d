/*
 * A modal dialog for editing one account's budget, or for marking the account as having no budget
 * through a checkbox. The constructor loads the account into the controls and saves the starting
 * CurrentBudget, which Cancel later compares against to warn about unsaved edits. Submit checks
 * the typed amount against a 50–300000 range. If the amount is outside that range or not a number,
 * the dialog shows the error label and stays open; otherwise it sets Submitted and closes. After
 * closing, callers read Submitted and CurrentBudget, which is null when the checkbox is ticked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    public class PaymentEditor : SageForm
    {
        /// <summary>
        /// Snapshot of CurrentBudget taken once the account's values are loaded; btnCancel_Click
        /// compares the current value against it to detect edits.
        /// </summary>
        private String originalBudget;
        public PaymentEditor(PhoenixAccount account)
        {
            InitializeComponent();
            this.CurrentAccount = account;
            this.DataBind();
            // Must run after DataBind so the snapshot holds the loaded values; a null account
            // makes DataBind return early, leaving the controls unfilled.
            this.originalBudget = this.CurrentBudget;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Value comparison of strings, e.g. "100.00" versus null after the checkbox was ticked
            // counts as a change and triggers the alert.
            if (this.originalBudget != this.CurrentBudget)
            {
                DialogResult i = SageMessageBox.Show(SR.AccOverView_CancelAlert, "", MessageBoxButtons.OKCancel);
                if (i == DialogResult.OK)
                {
                    this.Submitted = true;
                }
                else
                {
                    this.Submitted = false;
                }
            }
        }

        public PhoenixAccount CurrentAccount { get; set; }
        public bool Submitted { get; private set; }

        /// <summary>
        /// A ticked checkbox yields null whatever the text box shows, so an OriBudget value
        /// displayed in no-budget mode is never reported.
        /// </summary>
        public String CurrentBudget
        {
            get
            {
                return this.cboxBudget.Checked ? null : this.txbBudget.Text;
            }
        }

        private void DataBind()
        {
            if (this.CurrentAccount == null)
            {
                GarveRel.Shared.LogUtil.Error("Error: CurrentAccount is null！ @PaymentEditor.CurrentAccount");
                return;
            }

            this.Submitted = false;

            this.BindControlData();

            this.RefreshValues();
        }

        private void BindControlData()
        {
            this.txbBudget.ValueChanged += this.SEMObjectInputTypePropertyEditor_ValueChanged;
            // These limits belong to the editor control and are separate from the 50–300000 range
            // that drives lblError. AllowNullValue set below overrides the false set in
            // InitializeComponent, because this method runs later.
            this.txbBudget.MaxDouble = 9999999.00;
            this.txbBudget.MinDouble = 0.01;
            this.txbBudget.SetControlBaseValue(String.Empty, String.Empty, PhoenixAccountProperty.Budget.ToString(), 10);
            this.txbBudget.AllowNullValue = true;
        }

        private void RefreshValues()
        {

            if (this.CurrentAccount.Budget != null)
            {

                this.cboxBudget.Checked = false;
                // Two-decimal text, e.g. 1234.5 becomes "1234.50", also recorded as the control's
                // previous value.
                this.txbBudget.Text = this.CurrentAccount.Budget.Value.ToString("0.00");
                this.txbBudget.UpdatePreviousValue(this.txbBudget.Text);
                this.txbBudget.Enabled = true;

                // The nullable comparison is lifted; 40 or 300000.01 show the error, while 50 and
                // 300000 themselves pass.
                if ((this.CurrentAccount.Budget < 50) || this.CurrentAccount.Budget > 300000)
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
                this.cboxBudget.Checked = true;
                this.txbBudget.Enabled = false;
                this.lblError.Visible = false;
                // In no-budget mode the disabled box shows OriBudget, or stays empty when that is
                // null too.
                this.txbBudget.Text = this.CurrentAccount.OriBudget == null ? String.Empty : this.CurrentAccount.OriBudget.Value.ToString("0.00");
                this.txbBudget.UpdatePreviousValue(this.txbBudget.Text);
            }
        }

        private void cboxBudget_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the checkbox hides the error, since a null budget is never range-checked.
            this.txbBudget.Enabled = !this.cboxBudget.Checked;
            if (this.txbBudget.Enabled)
            {
                this.txbBudget.Focus();
            }
            else
            {
                this.lblError.Visible = false;
            }
        }

        protected virtual void SEMObjectInputTypePropertyEditor_ValueChanged(Object sender, String propertyName, Object value)
        {

        }

        private void txbBudget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows characters below '0' other than '.', backspace (8) and Enter (13), and any
            // above '9', so letters and '-' never reach the box; repeated dots still get through
            // and fail TryParse at submit.
            if ((e.KeyChar < '0' && e.KeyChar != '.' && e.KeyChar != 8 && e.KeyChar != (char)13)
                || e.KeyChar > '9')
            {
                e.Handled = true;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Empty text falls back to no-budget mode; setting Checked here also fires
            // cboxBudget_CheckedChanged.
            if (String.IsNullOrEmpty(this.txbBudget.Text))
            {
                this.cboxBudget.Checked = true;
                this.txbBudget.Enabled = false;
                this.lblError.Visible = false;
                this.txbBudget.Text = this.CurrentAccount.OriBudget == null ? String.Empty : this.CurrentAccount.OriBudget.Value.ToString("0.00");
            }
            else
            {
                this.txbBudget.UpdatePreviousValue(this.txbBudget.Text);

                double val = 0.0;
                if (double.TryParse(this.txbBudget.Text, out val))
                {
                    if ((val < 50) || val > 300000)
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
                    this.lblError.Visible = true;
                }
            }

            // Runs only when a budget is entered and repeats the range check, so a visible error
            // blocks closing.
            if (!cboxBudget.Checked)
            {
                double val = 0.0;
                if (String.IsNullOrEmpty(this.txbBudget.Text))
                {
                    this.cboxBudget.Checked = true;
                    this.txbBudget.Enabled = false;
                    this.lblError.Visible = false;
                    this.txbBudget.Text = this.CurrentAccount.OriBudget == null ? String.Empty : this.CurrentAccount.OriBudget.Value.ToString("0.00");

                }
                else if (double.TryParse(this.txbBudget.Text, out val))
                {
                    if ((val < 50) || val > 300000)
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
                    this.lblError.Visible = true;
                }

                if (lblError.Visible)
                {
                    // Leaves the dialog open, with Submitted unchanged, so the user can correct
                    // the amount.
                    return;
                }
            }
            // Reached when no-budget mode is on or the amount is within 50–300000.
            this.Submitted = true;
            this.Close();
        }

        #region VisualControlDesigner generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control text and layout come from the form's resources; the KeyPress and CheckedChanged
        /// handlers are wired here, so later changes to Checked in RefreshValues also raise
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PaymentEditor));
            this.labBudget = new System.Windows.Forms.Label();
            this.cboxBudget = new System.Windows.Forms.CheckBox();
            this.lblError = new System.Windows.Forms.Label();
            this.btnSubmit = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.txbBudget = new GarveRel.SEMObjects.Design.AccountinputTypePropertyEditor();
            this.SuspendLayout();
            // 
            // txbBudget
            // 
            resources.ApplyResources(this.txbBudget, "txbBudget");
            this.txbBudget.AllowNullValue = false;
            this.txbBudget.BackgroundImage = null;
            this.txbBudget.DefaultMultiDisplayText = null;
            this.txbBudget.DefaultSingleDisplayText = null;
            this.txbBudget.Font = null;
            this.txbBudget.GetMultiDefaultValueFunc = null;
            this.txbBudget.GetMultiDefaultValueLeaveFunc = null;
            this.txbBudget.GetSignDefaultValueFunc = null;
            this.txbBudget.MaxByteLength = 0;
            this.txbBudget.MaxDouble = null;
            this.txbBudget.MinDouble = null;
            this.txbBudget.Name = "txbBudget";
            this.txbBudget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbBudget_KeyPress);
            // 
            // labBudget
            // 
            resources.ApplyResources(this.labBudget, "labBudget");
            this.labBudget.ForeColor = System.Drawing.Color.DimGray;
            this.labBudget.Name = "labBudget";
            // 
            // cboxBudget
            // 
            resources.ApplyResources(this.cboxBudget, "cboxBudget");
            this.cboxBudget.BackgroundImage = null;
            this.cboxBudget.ForeColor = System.Drawing.Color.DimGray;
            this.cboxBudget.Name = "cboxBudget";
            this.cboxBudget.UseVisualStyleBackColor = true;
            this.cboxBudget.CheckedChanged += new System.EventHandler(this.cboxBudget_CheckedChanged);
            // 
            // lblError
            // 
            this.lblError.AccessibleDescription = null;
            this.lblError.AccessibleName = null;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Font = null;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // btnSubmit
            // 
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PaymentEditor
            // 
            this.AcceptButton = this.btnSubmit;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.labBudget);
            this.Controls.Add(this.cboxBudget);
            this.Controls.Add(this.txbBudget);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentEditor";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labBudget;
        private System.Windows.Forms.CheckBox cboxBudget;
        private GarveRel.SEMObjects.Design.AccountinputTypePropertyEditor txbBudget;
        private System.Windows.Forms.Label lblError;
        private Search.Presentation.Controls.SageButton btnSubmit;
        private Search.Presentation.Controls.SageButton btnCancel;
        #endregion
    }
}
