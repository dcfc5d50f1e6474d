/*
 * Edits keyword price, pause state and match type for the current selection, and shows the keyword
 * name, material status and, for target-type ideas, the campaign and ad group names. The
 * Set*ModeControlValue overrides fill the controls from the selected objects while ignoreEvent is
 * raised, so those writes are not taken as edits. User edits flow through the change handlers into
 * SetProperty, which writes the value to every selected object and raises one change notification.
 * The host supplies the selected idea items through GetSelectedIdeaItems and reacts to lblModify
 * through ShiftKeywords. The Idea setter and the fill methods both use idea's SuggestType to
 * decide which labels are visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.DataAccess.FastReflection;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;


namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class KeywordEditor : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// Invoked when lblModify is clicked; if it is null, the click does nothing.
        /// </summary>
        public Action ShiftKeywords;
        /// <summary>
        /// Supplies the idea items the host has selected. UpdateKeywrodName and
        /// GetCampaignAndAdGroupName call it on every refresh; a null delegate or a null list
        /// leaves the names empty.
        /// </summary>
        public Func<List<AOIdeaItemBase>> GetSelectedIdeaItems;

        public KeywordEditor()
        {
            InitializeComponent();
            BindControlData();
        }

        private AOIdeaBase idea;
        /// <summary>
        /// Setting the idea at once shows or hides the target labels through SetTargetStatus. The
        /// fill methods read the same field to choose between status text and campaign/ad group
        /// names.
        /// </summary>
        public AOIdeaBase Idea
        {
            get
            {
                return idea;
            }
            set
            {
                idea = value;
                SetTargetStatus();
            }
        }

        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            if (this.Visible)
            {
                // Apply new language values to all controls in the grid editor.
                base.CultureChangedHandler(sender, e);
            }

            // Update strings of controls that are not in the current grid editor.
            CultureChanger.Instance.ApplyCultureToForm(this);
            // The localized string arrays are reloaded before the combo boxes are refilled from
            // them, so the new items appear in the new language.
            PhoenixObjectUtils.ReLoadStringValues();

            // Items are cleared before AddRange so the list is replaced rather than doubled on
            // each culture change.
            cbPause.Items.Clear();
            cbPause.Items.AddRange(PhoenixObjectUtils.PAUSED);

            cbMatch.Items.Clear();
            cbMatch.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);

            // Controls are refilled only when the editor is visible and has an active object.
            // AdGroup selection uses the single-item path, Campaign and Account use the aggregated
            // path, and any other mode keeps what the controls now show.
            if (this.Visible && this.selectObject != null
                && ((SelectedObject)selectObject).ActiveObject != null)
            {
                if (((SelectedObject)selectObject).SelectMode == SourceMode.AdGroup)
                {
                    SetSingleModeControlValue();
                }
                else if (((SelectedObject)selectObject).SelectMode == SourceMode.Campaign
                    || ((SelectedObject)selectObject).SelectMode == SourceMode.Account)
                {
                    SetMultipleModeControlValue();
                }
            }
        }

        protected override void SEMObjectInputTypePropertyEditor_ValueChanged(object sender, string propertyName, object value)
        {
            // ignoreEvent is true while the fill methods write into controls, so those
            // programmatic changes are not written back as edits.
            if (this.ignoreEvent) return;
            SetProperty(propertyName, value);
        }

        private void cbMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
                return;
            SelectedObject so = (SelectedObject)this.selectObject;
            PhoenixOrderItem item = so.ActiveObject as PhoenixOrderItem;
            // In single-item modes the chosen match type is compared with the active item's value
            // and skipped if it is unchanged. In Account or Campaign mode it is always written to
            // all selected objects.
            if (so.SelectMode != SourceMode.Account && so.SelectMode != SourceMode.Campaign)
            {
                if (item.MatchType == PhoenixObjectUtils.GetKeywordType(cbMatch.Text))
                    return;
            }
            SetProperty(PhoenixKeywordProperty.MatchType, PhoenixObjectUtils.GetKeywordType(cbMatch.Text));
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
                return;
            SelectedObject so = (SelectedObject)this.selectObject;
            PhoenixOrderItem item = so.ActiveObject as PhoenixOrderItem;
            if (so.SelectMode != SourceMode.Account && so.SelectMode != SourceMode.Campaign)
            {
                // This is the same rule as the match-type handler: an unchanged pause value is
                // skipped only outside Account and Campaign modes.
                if (item.Pause == PhoenixObjectUtils.GetPaused(cbPause.Text))
                    return;
            }
            SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(cbPause.Text));
        }

        private void lblModify_Click(object sender, EventArgs e)
        {
            if (this.ShiftKeywords != null)
            {
                this.ShiftKeywords();
            }
        }
        private void txtPrice_GotFocus(object sender, EventArgs e)
        {
            // Clears the default display text when the price box gains focus so the user types
            // into an empty box. A real price is left as it is.
            if (this.txtPrice.Text == this.txtPrice.GetDefaultText())
            {
                this.txtPrice.Text = string.Empty;
            }
        }

        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            // Each object in the selection gets the value through its own property accessor.
            // OnSEMObjectPropertyChanged is then raised once for the whole batch, not once per
            // object.
            var selectedObject = obj as SelectedObject;
            foreach (SEMObjectBase item in selectedObject.SEMObjects)
            {
                IPropertyAccessor accessor = AOUtil.GetPropertyAccessor(item, propertyName);
                accessor.SetValue(item, currentValue);

            }

            OnSEMObjectPropertyChanged();
        }

        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent stays true until the last line, so setting the combo box text does not
            // re-enter the selection handlers and write values back.
            this.ignoreEvent = true;
            SelectedObject source = this.selectObject as SelectedObject;
            PhoenixOrderItem item = source.ActiveObject as PhoenixOrderItem;

            //bind price textbox
            this.txtPrice.SetSource(source);

            // Single mode converts the active item's own Pause and MatchType values to their
            // display text.
            cbPause.Text = PhoenixObjectUtils.GetPaused(item.Pause);
            cbMatch.Text = PhoenixObjectUtils.GetKeywordType(item.MatchType);

            this.UpdateKeywrodName();
            // For a target-type idea the status text is blanked and the plan/unit line is shown
            // instead. Otherwise the material status of the selection is shown.
            bool isCurrentValid = idea != null && idea.SuggestType == SuggestType.Target;
            if (isCurrentValid)
            {
                this.lblStateValue.Text = string.Empty;
            }
            else
            {
                this.lblStateValue.Text = PhoenixObjectUtils.GetMaterialStatusText(source);
            }

            if (isCurrentValid)
            {
                this.lblPlan.Visible = true;
                this.lblPlanName.Visible = true;
                this.lblUnit.Visible = true;
                this.lblUnitName.Visible = true;
                this.lblModify.Visible = true;
                string campName;
                string adGroupName;
                this.GetCampaignAndAdGroupName(out campName, out adGroupName);
                this.lblPlanName.Text = campName;
                // Each label is placed 10 pixels to the right of the previous label's right edge.
                // For example, lblPlanName at X=80 and width 120 puts lblUnit at X=210. Because
                // the widths are read after the names are assigned, this order of statements
                // matters.
                this.lblUnit.Location = new Point(lblPlanName.Location.X + lblPlanName.Width + 10, lblUnit.Location.Y);
                this.lblUnitName.Location = new Point(lblUnit.Location.X + lblUnit.Width + 10, lblUnitName.Location.Y);
                this.lblUnitName.Text = adGroupName;
                this.lblModify.Location = new Point(lblUnitName.Location.X + lblUnitName.Width + 10, lblModify.Location.Y);
            }
            this.ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;
            SelectedObject source = this.selectObject as SelectedObject;
            PhoenixOrderItem item = source.ActiveObject as PhoenixOrderItem;

            // Multiple mode shows values aggregated across the selection. When the pause or
            // match-type result is null or empty, the combo box text is set to null and shows
            // blank.
            this.txtPrice.SetKeywordPrice(source);
            string pauseRet = PhoenixObjectUtils.GetPaused(source);
            cbPause.Text = string.IsNullOrEmpty(pauseRet) ? null : pauseRet;
            string typeRet = PhoenixObjectUtils.GetKeywordType(source);
            cbMatch.Text = string.IsNullOrEmpty(typeRet) ? null : typeRet;

            this.UpdateKeywrodName();

            // This uses the same target-idea rule as single mode: blank status plus the plan/unit
            // line, or material status text.
            bool isCurrentValid = idea != null && idea.SuggestType == SuggestType.Target;
            if (isCurrentValid)
            {
                this.lblStateValue.Text = string.Empty;
            }
            else
            {
                this.lblStateValue.Text = PhoenixObjectUtils.GetMaterialStatusText(source);
            }

            if (isCurrentValid)
            {
                this.lblPlan.Visible = true;
                this.lblPlanName.Visible = true;
                this.lblUnit.Visible = true;
                this.lblUnitName.Visible = true;
                this.lblModify.Visible = true;
                string campName;
                string adGroupName;
                this.GetCampaignAndAdGroupName(out campName, out adGroupName);
                this.lblPlanName.Text = campName;
                // The labels are chained the same way as in single mode, 10 pixels after the
                // previous label's right edge.
                this.lblUnit.Location = new Point(lblPlanName.Location.X + lblPlanName.Width + 10, lblUnit.Location.Y);
                this.lblUnitName.Location = new Point(lblUnit.Location.X + lblUnit.Width + 10, lblUnitName.Location.Y);
                this.lblUnitName.Text = adGroupName;
                this.lblModify.Location = new Point(lblUnitName.Location.X + lblUnitName.Width + 10, lblModify.Location.Y);
            }
            ignoreEvent = false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "The complexity follows the business character."),
        SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The coupling follows the business character.")]
        protected override void SetNoneModeControlValue()
        {
            // None mode resets the price source, clears both combo boxes and the name and status
            // labels, and hides the plan/unit line whatever the current idea is.
            ignoreEvent = true;
            SelectedObject source = this.selectObject as SelectedObject;
            PhoenixOrderItem item = source.ActiveObject as PhoenixOrderItem;

            this.txtPrice.SetSource(source);
            cbPause.Text = null;
            cbMatch.Text = null;
            this.lblKeywordName.Text = string.Empty;
            this.lblStateValue.Text = string.Empty;
            this.lblPlan.Visible = false;
            this.lblPlanName.Visible = false;
            this.lblUnit.Visible = false;
            this.lblUnitName.Visible = false;
            this.lblModify.Visible = false;
            SetControlStatus(false, false, false);
            ignoreEvent = false;
        }

        protected override void UpdateValidationResult() { }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "The complexity follows the business character."),
        SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The coupling follows the business character.")]
        protected override void SetAllModeControlValue()
        {
            // All mode fills the controls the same way as multiple mode, aggregating price, pause
            // and match type over the selection.
            ignoreEvent = true;
            SelectedObject source = this.selectObject as SelectedObject;
            PhoenixOrderItem item = source.ActiveObject as PhoenixOrderItem;

            this.txtPrice.SetKeywordPrice(source);
            string pauseRet = PhoenixObjectUtils.GetPaused(source);
            cbPause.Text = string.IsNullOrEmpty(pauseRet) ? null : pauseRet;
            string typeRet = PhoenixObjectUtils.GetKeywordType(source);
            cbMatch.Text = string.IsNullOrEmpty(typeRet) ? null : typeRet;

            this.UpdateKeywrodName();
            // For a target-type idea the status is blanked and the campaign/ad group line is laid
            // out; otherwise the material status of the source is shown.
            bool isCurrentValid = idea != null && idea.SuggestType == SuggestType.Target;
            if (isCurrentValid)
            {
                this.lblStateValue.Text = string.Empty;
            }
            else
            {
                this.lblStateValue.Text = PhoenixObjectUtils.GetMaterialStatusText(source);
            }
            if (isCurrentValid)
            {
                this.lblPlan.Visible = true;
                this.lblPlanName.Visible = true;
                this.lblUnit.Visible = true;
                this.lblUnitName.Visible = true;
                this.lblModify.Visible = true;
                string campName;
                string adGroupName;
                this.GetCampaignAndAdGroupName(out campName, out adGroupName);
                this.lblPlanName.Text = campName;
                this.lblUnit.Location = new Point(lblPlanName.Location.X + lblPlanName.Width + 10, lblUnit.Location.Y);
                this.lblUnitName.Location = new Point(lblUnit.Location.X + lblUnit.Width + 10, lblUnitName.Location.Y);
                this.lblUnitName.Text = adGroupName;
                this.lblModify.Location = new Point(lblUnitName.Location.X + lblUnitName.Width + 10, lblModify.Location.Y);
            }
            ignoreEvent = false;
        }

        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus) { }

        protected virtual void ResizePanelSize() { }

        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
        }

        private void SetTargetStatus()
        {
            // Unlike the fill methods, this also toggles lblTarget. It hides the plan/unit labels
            // whenever the idea is null or not of the target type.
            var currentValid = idea != null && idea.SuggestType == SuggestType.Target;
            this.lblTarget.Visible = currentValid;
            this.lblPlan.Visible = currentValid;
            this.lblPlanName.Visible = currentValid;
            this.lblUnitName.Visible = currentValid;
            this.lblUnit.Visible = currentValid;
            this.lblModify.Visible = currentValid;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "GarveRel.SEMObjects.Design.SelectedObject.set_SelectObject(System.Object)", Justification = "Reviewed, it's safe"),
        SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "GarveRel.SEMObjectManagement.SEMCollection`1.Add(GarveRel.SEMObjects.SEMObjectBase)", Justification = "Reviewed, it's safe")]
        private void UpdateKeywrodName()
        {
            // Shows the "showword" shared by all selected idea items, or the multi-selected text
            // if any of them differs. For example, words x, x give "x"; x, x, y give the
            // multi-selected value; and an empty or missing list gives an empty name.
            string name = string.Empty;
            List<AOIdeaItemBase> items = null;
            if (this.GetSelectedIdeaItems != null)
            {
                items = this.GetSelectedIdeaItems.Invoke();
            }

            int index = 0;
            bool isMulti = false;
            if (items != null)
            {
                foreach (var item in items)
                {
                    if (index == 0)
                    {
                        // The first item seeds the name. The as-cast yields null for a missing or
                        // non-string value, and string.Equals treats two nulls as equal.
                        name = item.Properties["showword"] as string;
                    }
                    else
                    {
                        // Once isMulti is set it stays true; later matches do not reset it.
                        if (!string.Equals(name, item.Properties["showword"] as string))
                        {
                            isMulti = true;
                        }
                    }
                    index++;
                }
            }
            if (isMulti)
            {
                this.lblKeywordName.Text = SR.Editor_MultiSelected_Value;
            }
            else
            {
                this.lblKeywordName.Text = name;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "GarveRel.SEMObjects.Design.SelectedObject.set_SelectObject(System.Object)", Justification = "Reviewed, it's safe"),
        SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "GarveRel.SEMObjectManagement.SEMCollection`1.Add(GarveRel.SEMObjects.SEMObjectBase)", Justification = "Reviewed, it's safe")]
        private void GetCampaignAndAdGroupName(out string campName, out string adGroupName)
        {
            // Both outputs start empty, so if no items are supplied the caller lays out the labels
            // with blank campaign and ad group text.
            campName = string.Empty;
            adGroupName = string.Empty;
            List<AOIdeaItemBase> items = null;
            if (this.GetSelectedIdeaItems != null)
            {
                items = this.GetSelectedIdeaItems.Invoke();
            }
            bool isCampMulti = false;
            bool isGroupMulti = false;
            string campName_Temp = string.Empty;
            string groupName_Temp = string.Empty;
            int index = 0;
            if (items != null)
            {
                foreach (var item in items)
                {
                    // A keyword with a parent supplies its own CampaignName and AdGroupName.
                    // Otherwise the item's "recmplanname" and "recmunitname" properties are used,
                    // so parented and unparented items can be compared in one pass.
                    PhoenixOrderItem keyword = item.Target as PhoenixOrderItem;
                    if (keyword.Parent != null)
                    {
                        if (index == 0)
                        {
                            campName_Temp = keyword.CampaignName;
                            groupName_Temp = keyword.AdGroupName;
                        }
                        else
                        {
                            if (!string.Equals(campName_Temp, keyword.CampaignName))
                            {
                                isCampMulti = true;
                            }
                            if (!string.Equals(groupName_Temp, keyword.AdGroupName))
                            {
                                isGroupMulti = true;
                            }
                        }
                    }
                    else
                    {
                        if (index == 0)
                        {
                            // The first item seeds the comparison names even when it has no
                            // parent.
                            campName_Temp = item.Properties["recmplanname"] as string;
                            groupName_Temp = item.Properties["recmunitname"] as string;
                        }
                        else
                        {
                            if (!string.Equals(campName_Temp, item.Properties["recmplanname"] as string))
                            {
                                isCampMulti = true;
                            }
                            if (!string.Equals(groupName_Temp, item.Properties["recmunitname"] as string))
                            {
                                isGroupMulti = true;
                            }
                        }
                    }
                    // index counts every item in either branch, so only the very first item seeds
                    // the names.
                    index++;
                }

                // Campaign and ad group are judged separately. For example, two keywords in
                // campaign A with ad groups G1 and G2 give campaign "A" and the multi-selected
                // text for the ad group.
                if (isCampMulti)
                {
                    campName = SR.Editor_MultiSelected_Value;
                }
                else
                {
                    campName = campName_Temp;
                }
                if (isGroupMulti)
                {
                    adGroupName = SR.Editor_MultiSelected_Value;
                }
                else
                {
                    adGroupName = groupName_Temp;
                }
            }
        }
    }
}
