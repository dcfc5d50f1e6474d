/*
 * Builds the campaign editor panel on PhoenixEditorBase. The constructor lays out the controls,
 * installs a PhoenixCampaignPropertyUpdate, fills the texts and lists, then binds. The base calls
 * one mode method to load the controls while ignoreEvent is raised. Single mode reads the active
 * campaign, while multiple and all modes share SetSeveralModeControlValue, which shows common
 * values or blanks. Combo box choices are turned into values by PhoenixObjectUtils and written
 * with SetProperty; the text boxes are bound by property name. The name box is enabled only for
 * one unlocked campaign.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Panel under the campaign grid that edits the selected campaigns: the name (one campaign
    /// only), the daily budget, the paused state and how the ads are shown. Entries go to the
    /// campaigns through SetProperty, with PhoenixCampaignPropertyUpdate naming the stored
    /// properties.
    /// </summary>
    public class PhoenixCampaignEditor : PhoenixEditorBase
    {
        private Label lblPlanName;
        private SEMObjectInputTypePropertyEditor txtPlanName;
        private Label lblBudget;
        private SEMObjectInputTypePropertyEditor txtBudget;
        private Label lblPaused;
        private ComboBox cbPaused;
        private Label lblShowProb;
        private ComboBox cbShowProb;
        private Label lblStatus;
        private Label lblStatusValue;

        /// <summary>
        /// The parameterless constructor starts with no selection and no parent source.
        /// </summary>
        public PhoenixCampaignEditor()
            : this(null, null)
        {
        }

        public PhoenixCampaignEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();
            this.SEMObjectPropertyUpdate = new PhoenixCampaignPropertyUpdate();
            SetControlText();
            BindControlData();
        }

        private void SetControlText()
        {
            this.lblPlanName.Text = SR.Campaign_Column_Name;
            this.lblBudget.Text = SR.Campaign_Column_DailyBudget;
            this.lblPaused.Text = SR.Keyword_Column_Paused;
            this.lblShowProb.Text = SR.Campaign_Column_ShowProb;
            this.lblStatus.Text = SR.Campaign_Column_Status;

            // The name is counted in bytes like the grid's name column (30); an empty budget
            // clears the limit.
            this.txtPlanName.SetControlBaseValue(SR.Campaign_Editor_PlanName_Default, SR.Editor_MultiSelected_Value,
                PhoenixCampaignProperty.Name.ToString(), 30);
            this.txtBudget.SetControlBaseValue(EditorMode.Double, string.Empty, SR.Editor_MultiSelected_Value,
                PhoenixCampaignProperty.Budget.ToString(), 0);
            this.txtBudget.AllowNullValue = true;

            this.cbPaused.Items.Clear();
            // The lists come from PhoenixObjectUtils arrays, and the handlers turn the chosen text
            // back into a value, so the item texts and those conversions must match.
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbShowProb.Items.Clear();
            this.cbShowProb.Items.AddRange(PhoenixObjectUtils.SHOW_PROB);
        }

        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // The shared display strings are reloaded before the lists are refilled from them, so
            // the new items appear in the new language.
            PhoenixObjectUtils.ReLoadStringValues();
            SetControlText();
            base.CultureChangedHandler(sender, e);
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvent || this.cbPaused.SelectedIndex < 0)
            {
                return;
            }
            SelectedObject targetObj = selectObject as SelectedObject;
            // The cast expects a PhoenixCampaign. It is read only when exactly one campaign is
            // selected, because the || test stops at the count check.
            PhoenixCampaign campaign = targetObj.ActiveObject as PhoenixCampaign;
            bool paused = PhoenixObjectUtils.GetPaused(this.cbPaused.Text);
            // Several campaigns may differ, so the value is always written for them; one campaign
            // is written only when its state changes.
            if (targetObj.SEMObjects.Count > 1 || campaign.Pause != paused)
            {
                base.SetProperty(PhoenixCampaignProperty.Pause, paused);
            }
        }

        private void cbShowProb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvent || this.cbShowProb.SelectedIndex < 0)
            {
                return;
            }
            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixCampaign campaign = targetObj.ActiveObject as PhoenixCampaign;
            // Example: one campaign whose ShowProb already equals the chosen value writes nothing,
            // while a selection of two campaigns always writes.
            int showProb = PhoenixObjectUtils.GetShowProb(this.cbShowProb.Text);
            if (targetObj.SEMObjects.Count > 1 || campaign.ShowProb != showProb)
            {
                base.SetProperty(PhoenixCampaignProperty.ShowProb, showProb);
            }
        }

        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixCampaign campaign = targetObj.ActiveObject as PhoenixCampaign;

            this.txtPlanName.SetSource(targetObj);
            this.txtBudget.SetSource(targetObj);
            // Setting Text on a DropDownList selects the matching item and raises
            // SelectedIndexChanged; ignoreEvent stops that change from being written back.
            this.cbPaused.Text = PhoenixObjectUtils.GetPaused(campaign.Pause);
            this.cbShowProb.Text = PhoenixObjectUtils.GetShowProb(campaign.ShowProb);
            this.lblStatusValue.Text = MaterialStatusEngine.GetCampaignStatusText(campaign.Status);

            bool locked = SEMObjectDesignUtils.IsLocked(campaign);
            // One unlocked campaign enables every input; a locked one disables all of them, the
            // name included.
            SetControlStatus(!locked, !locked);

            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            SetSeveralModeControlValue();
        }

        protected override void SetAllModeControlValue()
        {
            SetSeveralModeControlValue();
        }

        /// <summary>
        /// Several campaigns: the name cannot be edited; the other controls show the common
        /// value, or nothing when the campaigns differ.
        /// </summary>
        private void SetSeveralModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;

            this.txtPlanName.SetSource(targetObj);
            this.txtBudget.SetSource(targetObj);

            string paused = PhoenixObjectUtils.GetPaused(targetObj);
            // An empty common value sets null text, which leaves the list with no selection when
            // the campaigns differ.
            this.cbPaused.Text = string.IsNullOrEmpty(paused) ? null : paused;
            this.cbShowProb.Text = GetCommonShowProb(targetObj);

            string status = PhoenixObjectUtils.GetMaterialStatusText(targetObj);
            // When the statuses differ, the label shows the multiple-value text rather than
            // staying blank.
            this.lblStatusValue.Text = string.IsNullOrEmpty(status) ? SR.Editor_MultiSelected_Value : status;

            // A single locked campaign anywhere in the selection disables all inputs. The name box
            // stays off in this mode either way.
            bool locked = targetObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null;
            SetControlStatus(false, !locked);

            ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            this.txtPlanName.SetSource(targetObj);
            this.txtBudget.SetSource(targetObj);
            // Null text clears both lists' selections; the -1 index is then ignored by the
            // handlers.
            this.cbPaused.Text = null;
            this.cbShowProb.Text = null;
            this.lblStatusValue.Text = string.Empty;
            SetControlStatus(false, false);

            ignoreEvent = false;
        }

        /// <summary>
        /// The show-probability text shared by all selected campaigns; null when they differ.
        /// </summary>
        private static string GetCommonShowProb(SelectedObject targetObj)
        {
            // Compares display texts, not raw values. Example: texts A, A, B return null at the
            // third campaign, and a shared empty text also returns null.
            string common = null;
            for (int i = 0; i < targetObj.SEMObjects.Count; i++)
            {
                // Every selected object is cast to PhoenixCampaign.
                string text = PhoenixObjectUtils.GetShowProb(((PhoenixCampaign)targetObj.SEMObjects[i]).ShowProb);
                if (i == 0)
                {
                    common = text;
                }
                else if (common != text)
                {
                    return null;
                }
            }
            return string.IsNullOrEmpty(common) ? null : common;
        }

        private void SetControlStatus(bool name, bool commonStatus)
        {
            // The name flag drives the name box alone; commonStatus covers the other inputs and
            // the status label.
            this.txtPlanName.Enabled = name;
            this.txtBudget.Enabled = this.cbPaused.Enabled = this.cbShowProb.Enabled
                = this.lblStatusValue.Enabled = commonStatus;
        }

        public override void SelectedEditorControl(string propertyName)
        {
            Control control = null;
            PhoenixCampaignProperty property;
            // A name that is not a PhoenixCampaignProperty, or a property with no input here,
            // leaves control null for the base method.
            if (Enum.TryParse(propertyName, out property))
            {
                switch (property)
                {
                    case PhoenixCampaignProperty.Name:
                        control = this.txtPlanName;
                        break;
                    case PhoenixCampaignProperty.Budget:
                        control = this.txtBudget;
                        break;
                    case PhoenixCampaignProperty.Pause:
                        control = this.cbPaused;
                        break;
                    case PhoenixCampaignProperty.ShowProb:
                        control = this.cbShowProb;
                        break;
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
            // Example: column 2, row 0 puts the status caption at (528, 8) and its value at (622,
            // 8).
            caption.SetBounds(8 + column * 260, 8 + row * 30, 90, 22);
            input.SetBounds(102 + column * 260, 8 + row * 30, 150, 22);
        }

        private void InitializeComponent()
        {
            this.lblPlanName = new Label();
            this.txtPlanName = new SEMObjectInputTypePropertyEditor();
            this.lblBudget = new Label();
            this.txtBudget = new SEMObjectInputTypePropertyEditor();
            this.lblPaused = new Label();
            this.cbPaused = new ComboBox();
            this.lblShowProb = new Label();
            this.cbShowProb = new ComboBox();
            this.lblStatus = new Label();
            this.lblStatusValue = new Label();
            this.SuspendLayout();

            Place(this.lblPlanName, this.txtPlanName, 0, 0);
            Place(this.lblBudget, this.txtBudget, 0, 1);
            Place(this.lblPaused, this.cbPaused, 1, 0);
            Place(this.lblShowProb, this.cbShowProb, 1, 1);
            Place(this.lblStatus, this.lblStatusValue, 2, 0);

            this.cbPaused.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPaused.SelectedIndexChanged += this.cbPaused_SelectedIndexChanged;
            this.cbShowProb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbShowProb.SelectedIndexChanged += this.cbShowProb_SelectedIndexChanged;

            this.Controls.AddRange(new Control[]
            {
                this.lblPlanName, this.txtPlanName, this.lblBudget, this.txtBudget, this.lblPaused,
                this.cbPaused, this.lblShowProb, this.cbShowProb, this.lblStatus, this.lblStatusValue
            });
            this.Name = "PhoenixCampaignEditor";
            this.Size = new Size(800, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
