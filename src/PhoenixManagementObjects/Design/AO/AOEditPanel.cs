/*
 * Edits what one optimisation suggestion (an idea) proposes for the objects it targets: the pause
 * state, the match type and the bid, and for ModifyKeyword suggestions also the ad group the
 * keywords belong to. RefreshPanel stores the idea and picks which editors are visible. The base
 * editor's mode callbacks (single, multiple, all, none) then fill those editors from the shared
 * selectObject, with ignoreEvent raised so that filling writes nothing back. User edits come back
 * through the combo handlers and the bid editor's ValueChanged override into SetProperty. The
 * displayed names and the parent lookup read the items returned by the GetSelectedIdeaItems
 * delegate, which the owner sets. The fill methods and handlers read idea without a null check, so
 * RefreshPanel with a non-null idea has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using System.Drawing;
using GarveRel.Shared;
using System.ComponentModel;
using GarveRel.SEMObjectManagement;
using GarveRel.DataAccess.FastReflection;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// selectObject, ignoreEvent, OnSEMObjectPropertyChanged and RefreshControl are used here but
    /// not declared, so they come from the base editor. This class adds the suggestion-specific
    /// layout, filling and write rules on top of them.
    /// </summary>
    public class AOEditPanel : SEMObjectGenericNoControlEditorBase
    {
        private IContainer components;
        /// <summary>
        /// Set only by RefreshPanel. SetProperty treats a null value as "write nothing".
        /// SetTargetStatus and AdjustTargetControl treat it as "hide the target row". The fill
        /// methods and the pause handler dereference it directly.
        /// </summary>
        private AOIdeaBase idea;
        private Label lblMaterial;
        private Label lblBid;
        private Label lblPause;
        private ComboBox cbPause;
        private Label lblMatchType;
        private ComboBox cbMatch;
        private Label lblTarget;
        private Label lblPlanName;
        private Label lblUnit;
        private Label lblUnitName;
        private Label lblModify;
        /// <summary>
        /// Internal rather than private, so code in the same assembly can read or toggle the
        /// campaign caption label.
        /// </summary>
        internal Label lblPlan;

        /// <summary>
        /// Shared slot for the single editor of Pauses, MatchType and Bid suggestions. RefreshPanel
        /// moves the pause or match controls here.
        /// </summary>
        private Point lblBidLocation = new Point(20, 47);
        private Point txtBidLocation = new Point(112, 43);

        /// <summary>
        /// Right-hand slot used for match type only when ModifyKeyword shows it next to the bid.
        /// </summary>
        private Point lblMatchLocation = new Point(653, 14);
        /// <summary>
        /// These two points are applied only in the ModifyKeyword branch of RefreshPanel. The
        /// MatchType branch moves the same controls back to the bid slot on every call, so
        /// switching between suggestion types never leaves match type stranded in the right column.
        /// </summary>
        private Point cbMatchLocation = new Point(764, 10);
        private SEMObjectInputTypePropertyEditor txtBid;
        private Panel splitLine;
        private PhoenixTextInputEditor txtName;

        /// <summary>
        /// Current selected ideaItems
        /// </summary>
        public Func<List<AOIdeaItemBase>> GetSelectedIdeaItems;

        /// <summary>
        /// Control fields are null until InitializeComponent runs, so it must come before anything
        /// that touches them, including BindControlData.
        /// </summary>
        public AOEditPanel()
        {
            InitializeComponent();
            this.HasBorder = false;
            this.BindControlData();
        }

        /// <summary>
        /// Each suggestion type shows only the editors it can change. Pause and match-type editors
        /// are moved into the bid slot, so the single visible editor always sits in the same place.
        /// ModifyKeyword shows bid and match type together, with match type moved to the right-hand
        /// column.
        /// </summary>
        public void RefreshPanel(AOIdeaBase idea)
        {
            this.idea = idea;
            // The null check comes first, so a null idea hides the target row instead of throwing.
            // The same rule is repeated in SetTargetStatus and AdjustTargetControl.
            bool isModify = idea != null && idea.SuggestType == SuggestType.ModifyKeyword;
            this.lblTarget.Visible = isModify;
            this.lblPlan.Visible = isModify;
            this.lblPlanName.Visible = isModify;
            this.lblUnitName.Visible = isModify;
            this.lblUnit.Visible = isModify;
            this.lblModify.Visible = isModify;

            // With no idea, every editor and the split line are hidden and the method returns
            // before the switch. The stored null also makes later SetProperty calls do nothing.
            if (idea == null)
            {
                this.lblBid.Visible = this.txtBid.Visible = false;
                this.lblMatchType.Visible = this.cbMatch.Visible = false;
                this.lblPause.Visible = this.cbPause.Visible = false;
                this.splitLine.Visible = false;
                return;
            }

            switch (idea.SuggestType)
            {
                case SuggestType.Pauses:
                    this.lblBid.Visible = false;
                    this.txtBid.Visible = false;
                    this.lblMatchType.Visible = false;
                    this.cbMatch.Visible = false;

                    this.lblPause.Visible = true;
                    this.cbPause.Visible = true;
                    // Moves the pause pair into the shared slot: lblPause goes to (20,47) and
                    // cbPause to (112,43). The bid controls are hidden, so they do not overlap.
                    lblPause.Location = lblBidLocation;
                    cbPause.Location = txtBidLocation;
                    this.splitLine.Visible = false;

                    break;
                case SuggestType.MatchType:
                    this.lblBid.Visible = false;
                    this.txtBid.Visible = false;
                    this.lblMatchType.Visible = true;
                    this.cbMatch.Visible = true;

                    this.lblPause.Visible = false;
                    this.cbPause.Visible = false;
                    // Setting the location here also undoes the right-column placement left behind
                    // by an earlier ModifyKeyword call.
                    lblMatchType.Location = lblBidLocation;
                    cbMatch.Location = txtBidLocation;
                    this.splitLine.Visible = false;

                    break;
                // Bid needs no move, because lblBid and txtBid already occupy the slot the other
                // editors borrow.
                case SuggestType.Bid:
                    this.lblBid.Visible = true;
                    this.txtBid.Visible = true;
                    this.lblMatchType.Visible = false;
                    this.cbMatch.Visible = false;

                    this.lblPause.Visible = false;
                    this.cbPause.Visible = false;
                    this.splitLine.Visible = false;
                    break;
                // This is the only branch that shows two editors at once. Match type goes to the
                // right-column points, and the split line separates the editors from the target
                // row.
                case SuggestType.ModifyKeyword:
                    this.lblBid.Visible = true;
                    this.txtBid.Visible = true;
                    this.lblMatchType.Visible = true;
                    this.cbMatch.Visible = true;

                    this.lblPause.Visible = false;
                    this.cbPause.Visible = false;
                    this.lblMatchType.Location = lblMatchLocation;
                    this.cbMatch.Location = cbMatchLocation;
                    this.splitLine.Visible = true;
                    break;
                // Any other suggestion type keeps whatever editor visibility an earlier call set.
                // Only the target row has been switched off above.
                default:
                    break;
            }
        }

        /// <summary>
        /// The combo items are rebuilt from the reloaded string tables, so ReLoadStringValues must
        /// run before the AddRange calls. Otherwise the lists keep the previous culture's text.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The base handler runs only while the panel is visible. The culture application and
            // list rebuilding below run in every case, so a hidden panel still gets fresh text.
            if (this.Visible)
            {
                base.CultureChangedHandler(sender, e);
            }
            CultureChanger.Instance.ApplyCultureToForm(this);
            PhoenixObjectUtils.ReLoadStringValues();
            // The multi-selected placeholder text is reassigned after the string tables reload, so
            // both editors show it in the new culture.
            this.txtName.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            this.txtBid.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            // Recomputes the target row positions after the culture is applied. Each position is
            // derived from the current label widths, which follow the new label texts.
            AdjustTargetControl();
            // Clearing before AddRange keeps the entries from doubling on each culture change.
            this.cbPause.Items.Clear();
            this.cbPause.Items.AddRange(PhoenixObjectUtils.PAUSED);

            this.cbMatch.Items.Clear();
            this.cbMatch.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
        }

        /// <summary>
        /// Writes from the bid editor are dropped while the panel is filling its own controls.
        /// </summary>
        protected override void SEMObjectInputTypePropertyEditor_ValueChanged(object sender, string propertyName, object value)
        {
            // While a fill method is running, the bid editor reports the values being loaded.
            // Returning here stops those values from being written back.
            if (this.ignoreEvent)
            {
                return;
            }
            // Calls the override below, so for ModifyKeyword the bid is written to every selected
            // object through property accessors.
            SetProperty(propertyName, value);
        }

        /// <summary>
        /// With one object selected, a choice equal to the current match type is not written, so no
        /// change is raised. With all or part of the items selected, the value is always written,
        /// because the selection may hold mixed values.
        /// </summary>
        private void cbMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
            {
                return;
            }
            // Assumes the selection is a SelectedObject whose active object is a keyword, which
            // matches the detail types for which this panel fills cbMatch.
            SelectedObject selection = selectObject as SelectedObject;
            PhoenixOrderItem keyword = selection.ActiveObject as PhoenixOrderItem;
            // Example: one keyword with match type X is selected and the user picks X again. The
            // mapped value equals the current one, so the handler returns and no change is raised.
            if (selection.SelectMode != SourceMode.AllSelected && selection.SelectMode != SourceMode.PartSelected)
            {
                if (keyword.MatchType == PhoenixObjectUtils.GetKeywordType(this.cbMatch.Text))
                {
                    return;
                }
            }

            // Calls base.SetProperty directly rather than the override, so this write does not go
            // through the ModifyKeyword accessor loop.
            base.SetProperty(PhoenixKeywordProperty.MatchType, PhoenixObjectUtils.GetKeywordType(this.cbMatch.Text));
        }

        /// <summary>
        /// Same rule as match type, applied to whichever object kind the idea targets. Other detail
        /// types are ignored.
        /// </summary>
        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
            {
                return;
            }
            SelectedObject selection = selectObject as SelectedObject;
            // Each branch casts the active object to the type that matches the idea's detail type,
            // because only that type exposes the Pause value being compared.
            if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                PhoenixOrderItem keyword = selection.ActiveObject as PhoenixOrderItem;
                if (selection.SelectMode != SourceMode.AllSelected && selection.SelectMode != SourceMode.PartSelected)
                {
                    if (keyword.Pause == PhoenixObjectUtils.GetPaused(this.cbPause.Text))
                    {
                        return;
                    }
                }
                // PhoenixObjectUtils.GetPaused maps the combo text back to a pause value. The same
                // mapping is used for the comparison just above, so both sides use the same
                // representation.
                base.SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(this.cbPause.Text));
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                PhoenixCampaign campaign = selection.ActiveObject as PhoenixCampaign;
                if (selection.SelectMode != SourceMode.AllSelected && selection.SelectMode != SourceMode.PartSelected)
                {
                    if (campaign.Pause == PhoenixObjectUtils.GetPaused(this.cbPause.Text))
                    {
                        return;
                    }
                }
                base.SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(this.cbPause.Text));
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                PhoenixAdGroup adgroup = selection.ActiveObject as PhoenixAdGroup;
                if (selection.SelectMode != SourceMode.AllSelected && selection.SelectMode != SourceMode.PartSelected)
                {
                    if (adgroup.Pause == PhoenixObjectUtils.GetPaused(this.cbPause.Text))
                    {
                        return;
                    }
                }
                base.SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(this.cbPause.Text));
            }
        }

        /// <summary>
        /// For ModifyKeyword, the value is written straight to every selected object through a
        /// property accessor. Then one change notification is raised for the whole batch. Other
        /// suggestion types use the base editor's write path. Nothing is written when there is no
        /// idea or no selection.
        /// </summary>
        protected override void SetProperty(string propertyName, object currentValue)
        {
            // Without an idea, the suggestion type is unknown, so neither write path can be
            // chosen.
            if (this.idea == null)
            {
                return;
            }
            if (idea.SuggestType == SuggestType.ModifyKeyword)
            {
                SelectedObject selection = selectObject as SelectedObject;
                // A missing selection or object list ends the write quietly, before any object
                // changes and before any change is raised.
                if (selection == null || selection.SEMObjects == null)
                {
                    return;
                }
                foreach (SEMObjectBase keyword in selection.SEMObjects)
                {
                    // The accessor is looked up for each object by property name, so it matches
                    // that object's own type.
                    IPropertyAccessor pa = AOUtil.GetPropertyAccessor(keyword, propertyName);
                    pa.SetValue(keyword, currentValue);
                }
                // Raised once after the loop rather than once per object, so listeners see a
                // single change for a batch of any size.
                this.OnSEMObjectPropertyChanged();
            }
            else
            {
                base.SetProperty(propertyName, currentValue);
            }
        }

        private void lblModify_Click(object sender, EventArgs e)
        {
            // The blue hand-cursor label acts as a link that opens the ad group selector for the
            // selected keywords.
            this.ShiftKeywords();
        }

        /// <summary>
        /// Clears the placeholder text on focus, so typing replaces the hint instead of appending
        /// to it.
        /// </summary>
        private void txtPrice_GotFocus(object sender, EventArgs e)
        {
            // Comparing against GetDefaultText clears only an untouched placeholder. A value the
            // user already typed is kept when the editor regains focus.
            if (this.txtBid.Text == this.txtBid.GetDefaultText())
            {
                this.txtBid.Text = string.Empty;
            }
        }

        /// <summary>
        /// ignoreEvent stays set while the combos are filled, because setting Text raises
        /// SelectedIndexChanged. Without it, loading a value would write that value back to the
        /// object. Only keywords get match type and bid; campaigns and ad groups only get pause.
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject selection = selectObject as SelectedObject;
            // Keywords fill pause, match type and bid. Other detail types reach only the pause
            // combo, and any unlisted type fills no editor but still updates the name and target
            // row.
            if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                PhoenixOrderItem keyword = selection.ActiveObject as PhoenixOrderItem;

                this.cbPause.Text = PhoenixObjectUtils.GetPaused(keyword.Pause);
                this.cbMatch.Text = PhoenixObjectUtils.GetKeywordType(keyword.MatchType);
                // The bid editor is given the whole selection rather than a value, so it reads the
                // price itself.
                this.txtBid.SetSource(selection);
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                PhoenixCampaign campaign = selection.ActiveObject as PhoenixCampaign;
                this.cbPause.Text = PhoenixObjectUtils.GetPaused(campaign.Pause);
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                PhoenixAdGroup adgroup = selection.ActiveObject as PhoenixAdGroup;
                this.cbPause.Text = PhoenixObjectUtils.GetPaused(adgroup.Pause);
            }
            // These two read the items from GetSelectedIdeaItems, not selectObject, so the name
            // and target row follow the delegate's list.
            UpdateObjectName();
            AdjustTargetControl();

            // Enables the bid, pause and match editors. The name box stays disabled whatever the
            // arguments say.
            this.SetControlStatus(true, true, true);
            this.ignoreEvent = false;
        }

        /// <summary>
        /// In multi-select mode an empty aggregate string becomes null, which leaves the combo
        /// blank instead of showing a value.
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject selection = selectObject as SelectedObject;
            if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                // In multi mode the bid editor gets the aggregated keyword price through
                // SetKeywordPrice rather than SetSource.
                this.txtBid.SetKeywordPrice(selection);

                string text = string.Empty;
                // GetPaused is called with the whole selection, so it returns one aggregate text
                // for all selected objects, or an empty string.
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
                text = PhoenixObjectUtils.GetKeywordType(selection);
                this.cbMatch.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                string text = string.Empty;
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                string text = string.Empty;
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            UpdateObjectName();
            AdjustTargetControl();

            this.SetControlStatus(true, true, true);
            this.ignoreEvent = false;
        }

        /// <summary>
        /// No selection: values are cleared, the target row is hidden and every editor is disabled.
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;
            SelectedObject selection = selectObject as SelectedObject;

            // The bid source is reset to the current selection even when it is empty or null, so
            // the editor drops any earlier value.
            this.txtBid.SetSource(selection);
            this.cbPause.Text = null;
            this.cbMatch.Text = null;
            // The name is cleared here directly, because UpdateObjectName is not called in this
            // mode.
            this.txtName.Text = string.Empty;
            this.lblPlan.Visible = false;
            this.lblPlanName.Visible = false;
            this.lblUnit.Visible = false;
            this.lblUnitName.Visible = false;
            this.lblModify.Visible = false;

            // All three editors are disabled, so nothing can be edited with no selection.
            this.SetControlStatus(false, false, false);
            this.ignoreEvent = false;
        }

        #region PAOT
        /// <summary>
        /// Overridden with an empty body, so this panel adds no validation update of its own.
        /// </summary>
        protected override void UpdateValidationResult()
        {
        }

        #endregion

        /// <summary>
        /// Same filling as multi-select mode, but for the case where all items are selected.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            // Repeats the multi-select filling step for step. A change to one of these two methods
            // usually needs the same change in the other.
            this.ignoreEvent = true;
            SelectedObject selection = selectObject as SelectedObject;
            if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                this.txtBid.SetKeywordPrice(selection);

                string text = string.Empty;
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
                text = PhoenixObjectUtils.GetKeywordType(selection);
                this.cbMatch.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                string text = string.Empty;
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                string text = string.Empty;
                text = PhoenixObjectUtils.GetPaused(selection);
                this.cbPause.Text = string.IsNullOrEmpty(text) ? null : text;
            }
            UpdateObjectName();
            AdjustTargetControl();

            this.SetControlStatus(true, true, true);
            this.ignoreEvent = false;
        }

        /// <summary>
        /// txtName is disabled in every mode, whatever the arguments say. commonStatus drives the
        /// bid, pause and match editors together.
        /// </summary>
        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {
            // Guards against touching child controls after disposal, since the fill methods can be
            // called late.
            if (!this.IsDisposed)
            {
                this.txtName.ReadOnly = nameReadOnly;
                this.txtName.Enabled = false;
                this.txtBid.Enabled = this.cbPause.Enabled =
                    this.cbMatch.Enabled = commonStatus;
            }
        }

        /// <summary>
        /// Empty virtual hook that derived panels can override.
        /// </summary>
        protected virtual void ResizePanelSize()
        {

        }

        private void txtPrice_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The target row (campaign, ad group and the modify link) exists only for ModifyKeyword
        /// suggestions.
        /// </summary>
        private void SetTargetStatus()
        {
            // Computes the same rule as the first block of RefreshPanel and AdjustTargetControl,
            // without reading the selection.
            bool isModify = this.idea != null && this.idea.SuggestType == SuggestType.ModifyKeyword;
            this.lblTarget.Visible = isModify;
            this.lblPlan.Visible = isModify;
            this.lblPlanName.Visible = isModify;
            this.lblUnitName.Visible = isModify;
            this.lblUnit.Visible = isModify;
            this.lblModify.Visible = isModify;
        }

        /// <summary>
        /// Shows the first item's showword. If any later item differs, the multi-selected text is
        /// shown instead. isSame is set when a difference is found. With no items, the result is an
        /// empty string.
        /// </summary>
        private void UpdateKeywrodName()
        {
            // Uses the fixed "showword" key whatever the idea's object kind is, unlike
            // UpdateObjectName.
            string showWord = string.Empty;   // keyword showword                
            List<AOIdeaItemBase> ideaItems = null;
            if (GetSelectedIdeaItems != null)
            {
                ideaItems = this.GetSelectedIdeaItems();
            }
            int index = 0;
            bool isSame = false;
            if (ideaItems != null)
            {
                foreach (AOIdeaItemBase item in ideaItems)
                {
                    if (index == 0)
                    {
                        // Example: showwords "a", "a", "b". "a" becomes the reference, the third
                        // item differs, and the box shows the multi-selected text.
                        showWord = item.Properties["showword"] as string;
                    }
                    else if (!showWord.Equals(item.Properties["showword"] as string))
                    {
                        isSame = true;
                    }
                    index++;
                }
            }

            if (isSame)
            {
                this.txtName.Text = SR.Editor_MultiSelected_Value;
            }
            else
            {
                this.txtName.Text = showWord;
            }
        }

        /// <summary>
        /// The name key depends on the idea's object kind: "showword" for keywords, "planname" for
        /// campaigns, "unitname" otherwise. The first item sets the name. Any later item with a
        /// different name switches to the multi-selected text.
        /// </summary>
        private void UpdateObjectName()
        {
            string strName = string.Empty;

            List<AOIdeaItemBase> ideaItems = null;
            if (GetSelectedIdeaItems != null)
            {
                ideaItems = GetSelectedIdeaItems();
            }
            int index = 0;
            bool isSame = false;
            if (ideaItems != null)
            {
                foreach (AOIdeaItemBase item in ideaItems)
                {
                    if (index == 0)
                    {
                        // The property key follows the idea's detail type. Any type other than
                        // keyword or campaign falls through to "unitname".
                        if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                        {
                            strName = item.Properties["showword"] as string;
                        }
                        else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                        {
                            strName = item.Properties["planname"] as string;
                        }
                        else
                        {
                            strName = item.Properties["unitname"] as string;
                        }
                    }
                    else
                    {
                        string tmpName = null;
                        if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                        {
                            tmpName = item.Properties["showword"] as string;
                        }
                        else if (this.idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                        {
                            tmpName = item.Properties["planname"] as string;
                        }
                        else
                        {
                            tmpName = item.Properties["unitname"] as string;
                        }

                        // Example: campaign items named "C1" and "C2". "C1" is the reference, "C2"
                        // differs, and the multi-selected text is shown. Two items both named "C1"
                        // show "C1".
                        if (!strName.Equals(tmpName))
                        {
                            isSame = true;
                        }
                    }

                    index++;
                }
            }

            if (isSame)
            {
                this.txtName.Text = SR.Editor_MultiSelected_Value;
            }
            else
            {
                // An empty item list leaves strName as an empty string, so the box is cleared.
                this.txtName.Text = strName;
            }
        }

        /// <summary>
        /// A keyword that already has a parent supplies its live campaign and ad group names.
        /// Otherwise the recommended names from the item properties are used. Campaign and ad group
        /// are compared separately, so one can read multi-selected while the other shows a single
        /// name. With no item list, both stay empty.
        /// </summary>
        private void GetCampaignAndAdGroupName(out string campName, out string adGroupName)
        {
            campName = string.Empty;
            adGroupName = string.Empty;
            List<AOIdeaItemBase> ideaItems = null;
            if (GetSelectedIdeaItems != null)
            {
                ideaItems = this.GetSelectedIdeaItems();
            }
            bool isSameCampaign = false;
            bool isSameAdGroup = false;
            string tmpCampaignName = string.Empty;
            string tmpAdGroupName = string.Empty;
            int index = 0;
            if (ideaItems != null)
            {
                foreach (var item in ideaItems)
                {
                    // The choice between live and recommended names is made per item. A selection
                    // can therefore mix keywords that already have a parent with ones that only
                    // carry recommended names.
                    PhoenixOrderItem keyword = item.Target as PhoenixOrderItem;
                    if (keyword != null && keyword.Parent != null)
                    {
                        if (index == 0)
                        {
                            // The first item's names become the reference, whichever source they
                            // came from.
                            tmpCampaignName = keyword.CampaignName;
                            tmpAdGroupName = keyword.AdGroupName;
                        }
                        else
                        {
                            if (!string.Equals(tmpCampaignName, keyword.CampaignName))
                            {
                                isSameCampaign = true;
                            }

                            if (!string.Equals(tmpAdGroupName, keyword.AdGroupName))
                            {
                                isSameAdGroup = true;
                            }
                        }
                    }
                    else
                    {
                        if (index == 0)
                        {
                            // Keywords with no parent yet fall back to the recommended plan and
                            // unit names stored in the item properties.
                            tmpCampaignName = item.Properties["recmplanname"] as string;
                            tmpAdGroupName = item.Properties["recmunitname"] as string;
                        }
                        else
                        {
                            if (!string.Equals(tmpCampaignName, item.Properties["recmplanname"] as string))
                            {
                                isSameCampaign = true;
                            }

                            if (!string.Equals(tmpAdGroupName, item.Properties["recmunitname"] as string))
                            {
                                isSameAdGroup = true;
                            }
                        }
                    }
                    index++;
                }

                // Decided after the loop. Example: ad group names "G1", "G1" with campaign names
                // "A", "B" give a multi-selected campaign and "G1" as the ad group.
                if (isSameCampaign)
                {
                    campName = SR.Editor_MultiSelected_Value;
                }
                else
                {
                    campName = tmpCampaignName;
                }

                if (isSameAdGroup)
                {
                    adGroupName = SR.Editor_MultiSelected_Value;
                }
                else
                {
                    adGroupName = tmpAdGroupName;
                }
            }
        }

        /// <summary>
        /// Each label is placed 10 px right of the previous one, using that label's current width.
        /// The statements must therefore stay in this order. For example, lblPlan at X=20 with
        /// width 40 puts lblPlanName at X=70.
        /// </summary>
        private void AdjustTargetControl()
        {
            bool isModify = this.idea != null && this.idea.SuggestType == SuggestType.ModifyKeyword;
            if (isModify)
            {
                this.lblTarget.Visible = true;
                this.lblPlan.Visible = true;
                this.lblPlanName.Visible = true;
                this.lblUnit.Visible = true;
                this.lblUnitName.Visible = true;
                this.lblModify.Visible = true;

                string campName, adgroupName;
                // The names are fetched before any position is computed, so each label can get its
                // text before the next label's X is derived from it.
                this.GetCampaignAndAdGroupName(out campName, out adgroupName);

                // Only X is recomputed, and each label keeps its designed Y. Example: lblPlan at
                // X=20 with width 40 puts lblPlanName at 20+40+10=70.
                this.lblPlanName.Location = new Point(this.lblPlan.Location.X + this.lblPlan.Width + 10, lblPlanName.Location.Y);
                // lblPlanName's text is set before lblUnit reads its width on the next line, so
                // that width is the one after the new text is assigned.
                this.lblPlanName.Text = campName;

                this.lblUnit.Location = new Point(this.lblPlanName.Location.X + this.lblPlanName.Width + 10, lblUnit.Location.Y);
                this.lblUnitName.Location = new Point(this.lblUnit.Location.X + this.lblUnit.Width + 10, lblUnitName.Location.Y);
                this.lblUnitName.Text = adgroupName;

                // lblUnitName's text was assigned just above, so the link is placed after the
                // width that follows the new ad group name.
                this.lblModify.Location = new Point(this.lblUnitName.Location.X + this.lblUnitName.Width + 10, lblModify.Location.Y);
            }
        }

        /// <summary>
        /// The dialog opens on the common parent of the selection, or on none if the parents
        /// differ. Keywords are moved only when the chosen ad group has a different ID. A move
        /// raises one change notification and reloads the panel.
        /// </summary>
        private void ShiftKeywords()
        {
            SelectedObject selection = this.selectObject as SelectedObject;

            SEMObjectBase osiParent = null;
            AdGroupSelectorDialog dialog = null;

            if (selection == null || selection.SEMObjects == null)
            {
                return;
            }
            // Resolving the common parent may also store resolved parents on the item targets (see
            // GetParent), before the dialog is even shown.
            osiParent = this.GetParent();

            // The using block disposes the dialog whichever way it closes.
            using (dialog = new AdGroupSelectorDialog(osiParent))
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    if (dialog.SelectedAdGroup != null)
                    {
                        // A null common parent always allows the move. Otherwise the move happens
                        // only when the chosen ad group's ID differs, so picking the current ad
                        // group changes nothing.
                        if (osiParent == null || osiParent.ID != dialog.SelectedAdGroup.ID)
                        {
                            osiParent = dialog.SelectedAdGroup;
                            foreach (SEMObjectBase so in selection.SEMObjects)
                            {
                                // Every selected object is reparented to the chosen ad group, not
                                // only the active one.
                                so.Parent = osiParent;
                            }
                            this.OnSEMObjectPropertyChanged();
                            // Reloads the panel from the same selection, so the target row shows
                            // the new campaign and ad group names.
                            RefreshControl(selection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ad group that all selected items share, or null if any item cannot be
        /// resolved or two parents differ by ID. A parent resolved from properties is stored on the
        /// item's target, so later calls can skip the lookup.
        /// </summary>
        private SEMObjectBase GetParent()
        {
            List<AOIdeaItemBase> ideaItems = null;

            if (GetSelectedIdeaItems != null)
            {
                ideaItems = GetSelectedIdeaItems();
            }

            // Without an item list there is nothing to compare, so the dialog gets no preselected
            // parent.
            if (ideaItems == null)
            {
                return null;
            }

            int index = 0;
            SEMObjectBase lastParent = null;
            SEMObjectBase parent = null;
            foreach (AOIdeaItemBase item in ideaItems)
            {
                // A target that already has a parent uses it directly and skips the property
                // lookup.
                if (item.Target.Parent != null)
                {
                    parent = item.Target.Parent;
                }
                else
                {
                    parent = GetParent(item);
                    if (parent != null)
                    {
                        // Caches the resolved parent on the target, so the next call takes the
                        // direct path above.
                        item.Target.Parent = parent;
                    }
                }

                // A single unresolved item makes the whole selection have no common parent.
                if (parent == null)
                {
                    return null;
                }

                if (index == 0)
                {
                    lastParent = parent;
                }
                else
                {
                    if (lastParent != null && parent != null)
                    {
                        // Parents are compared by ID rather than by reference. Two instances of
                        // the same ad group therefore still count as one parent.
                        if (lastParent.ID != parent.ID)
                        {
                            return null;
                        }
                    }
                }
                index++;
            }

            // An empty item list never enters the loop, so the result is null.
            return lastParent;
        }

        /// <summary>
        /// Lookup order: the ad group by recommended ID; then the campaign by ID, falling back to
        /// the first account campaign with the recommended name; then the ad group by name inside
        /// that campaign. Objects whose local status is Deleted count as missing. Any exception,
        /// such as a missing or differently typed property, is logged and gives null.
        /// </summary>
        private SEMObjectBase GetParent(AOIdeaItemBase item)
        {
            try
            {
                if (item.Target.Parent != null)
                {
                    return item.Target.Parent;
                }
                string displayText = item.Properties["showword"] as string;
                // Direct casts throw when a property is missing or has another type. Those cases
                // end in the catch block and give null.
                string campName = (string)item.Properties["recmplanname"];
                string adgroupName = (string)item.Properties["recmunitname"];
                // Unboxing to long needs a boxed long exactly. An ID stored as an int would throw
                // here and give null.
                long campId = (long)item.Properties["recmplanid"];
                long adgroupId = (long)item.Properties["recmunitid"];

                // The recommended ad group ID is tried first. A hit that is not Deleted is
                // returned without any name matching.
                var adGroup = SEMObjectManagementManager.Manager.GetObject(adgroupId, SEMObjectDetailType.PhoenixAdGroup);
                if (adGroup != null && adGroup.LocalStatus != SEMObjectStatus.Deleted)
                {
                    return adGroup;
                }

                SEMObjectBase campaign = SEMObjectManagementManager.Manager.GetObject(campId, SEMObjectDetailType.PhoenixCampaign);
                if (campaign == null || campaign.LocalStatus == SEMObjectStatus.Deleted)
                {
                    // Falls back to the first campaign in the current account with exactly the
                    // recommended name. string.Equals here is an ordinal, case-sensitive
                    // comparison.
                    campaign = SEMObjectManagementManager.Manager.CurrentAccount.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(campName));
                }
                if (campaign == null || campaign.LocalStatus == SEMObjectStatus.Deleted)
                {
                    return null;
                }
                // Once the ad group ID has failed, the ad group can only be found by name within
                // the resolved campaign.
                adGroup = campaign.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(adgroupName));
                if (adGroup == null || adGroup.LocalStatus == SEMObjectStatus.Deleted)
                {
                    return null;
                }
                return adGroup;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The caller then sees null, the same as for
                // a target that was not found.
                LogUtil.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Get the keyword default price from the current adgroup
        /// </summary>
        /// <returns></returns>
        private string GetKeywordDefaultPrice(SEMObjectBase keyword)
        {
            // A missing keyword gets the localized default text built from "0.00".
            if (keyword == null)
            {  // when keyword equals null
                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }

            PhoenixAdGroup parent = keyword.Parent as PhoenixAdGroup;

            if (parent != null)
            {
                // Shows the parent ad group's max price wrapped in angle brackets, for example
                // "<1.50>".
                return "<" + PhoenixObjectUtils.GetAdGroupPrice(parent.MaxPrice) + ">";
            }
            return SR.Keyword_Editor_MaxPrice_Default("0.00");
        }

        /// <summary>
        /// Get the keyword default price from the current adgroup
        /// </summary>
        /// <param name="semObjs">The keywords selected</param>
        /// <returns>the default price to display</returns>
        private string GetMulKeywordDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            // A null list gives plain "0.00", without the brackets used for a shared price.
            if (semObjs == null)
            {
                return "0.00";
            }
            else
            {
                int index = 0;
                double? tmpMaxPrice = null;
                double? maxPrice = null;

                foreach (SEMObjectBase so in semObjs)
                {
                    // A keyword's own price takes precedence. Without one, the parent ad group's
                    // max price is used, with null counted as 0.
                    if ((so as PhoenixOrderItem).Price != null)
                    {
                        maxPrice = (so as PhoenixOrderItem).Price;
                    }
                    else
                    {
                        // A keyword with neither its own price nor an ad group parent ends the
                        // scan with "0.00".
                        if ((so.Parent as PhoenixAdGroup) == null)
                        {
                            return "0.00";
                        }
                        else
                        {
                            maxPrice = (so.Parent as PhoenixAdGroup).MaxPrice;
                            maxPrice = (maxPrice == null) ? 0 : maxPrice;
                        }
                    }

                    // The first price becomes the reference. Example: 1.5 and 1.5 give "<1.50>",
                    // while 1.5 and 2.0 give "0.00".
                    if (index++ == 0)
                    {
                        tmpMaxPrice = maxPrice;
                    }
                    else
                    {
                        if (tmpMaxPrice != maxPrice)    // different bid
                        {
                            return "0.00";
                        }
                    }
                }

                // Formats with two decimals, so a shared price of 3 becomes "<3.00>".
                return "<" +
                    ((tmpMaxPrice == null) ? "0.00" : ((double)tmpMaxPrice).ToString("0.00")) +
                    ">";
            }
        }

        /// <summary>
        /// Get the keyword default price from the current adgroup
        /// </summary>
        /// <param name="semObjs">The keywords selected</param>
        /// <returns>the default price to display</returns>
        private string GetMulKeywordDefaultLeavePrice(IList<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return "0.00";
            }

            double? tmpMaxPrice = null;
            double? maxPrice = null;

            // The reference is the first keyword's ad group max price. Keyword-level prices are
            // not considered in this method.
            var firstOne = semObjs.First().Parent as PhoenixAdGroup;
            if (firstOne != null)
            {
                tmpMaxPrice = firstOne.MaxPrice;
            }

            foreach (SEMObjectBase so in semObjs)
            {
                if ((so.Parent as PhoenixAdGroup) == null)
                {
                    return "0.00";
                }
                else
                {
                    maxPrice = (so.Parent as PhoenixAdGroup).MaxPrice;
                }


                // Unlike GetMulKeywordDefaultPrice, a difference gives the multi-selected text
                // rather than "0.00". Example: parents at 1.0 and 1.0 give "<1.00>", while 1.0 and
                // 2.0 give the multi-selected text.
                if (maxPrice != tmpMaxPrice)    // different bid
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }

            return "<" +
                ((tmpMaxPrice == null) ? "0.00" : ((double)tmpMaxPrice).ToString("0.00")) +
                ">";
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base release
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their text, size and position from the panel's
        /// resources. Font is set to null so each control inherits the panel's font. The later
        /// RefreshPanel and AdjustTargetControl calls override the resource positions of the moved
        /// labels and editors.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AOEditPanel));
            this.lblMaterial = new System.Windows.Forms.Label();
            this.lblBid = new System.Windows.Forms.Label();
            this.lblPause = new System.Windows.Forms.Label();
            this.cbPause = new System.Windows.Forms.ComboBox();
            this.lblMatchType = new System.Windows.Forms.Label();
            this.cbMatch = new System.Windows.Forms.ComboBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.lblPlanName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblModify = new System.Windows.Forms.Label();
            this.txtBid = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.splitLine = new System.Windows.Forms.Panel();
            this.txtName = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.SuspendLayout();
            // 
            // lblMaterial
            // 
            this.lblMaterial.AccessibleDescription = null;
            this.lblMaterial.AccessibleName = null;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Font = null;
            this.lblMaterial.ForeColor = System.Drawing.Color.DimGray;
            this.lblMaterial.Name = "lblMaterial";
            // 
            // lblBid
            // 
            this.lblBid.AccessibleDescription = null;
            this.lblBid.AccessibleName = null;
            resources.ApplyResources(this.lblBid, "lblBid");
            this.lblBid.Font = null;
            this.lblBid.ForeColor = System.Drawing.Color.DimGray;
            this.lblBid.Name = "lblBid";
            // 
            // lblPause
            // 
            this.lblPause.AccessibleDescription = null;
            this.lblPause.AccessibleName = null;
            resources.ApplyResources(this.lblPause, "lblPause");
            this.lblPause.Font = null;
            this.lblPause.ForeColor = System.Drawing.Color.DimGray;
            this.lblPause.Name = "lblPause";
            // 
            // cbPause
            // 
            this.cbPause.AccessibleDescription = null;
            this.cbPause.AccessibleName = null;
            resources.ApplyResources(this.cbPause, "cbPause");
            this.cbPause.BackgroundImage = null;
            this.cbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPause.Font = null;
            this.cbPause.FormattingEnabled = true;
            this.cbPause.Name = "cbPause";
            // 
            // lblMatchType
            // 
            this.lblMatchType.AccessibleDescription = null;
            this.lblMatchType.AccessibleName = null;
            resources.ApplyResources(this.lblMatchType, "lblMatchType");
            this.lblMatchType.Font = null;
            this.lblMatchType.ForeColor = System.Drawing.Color.DimGray;
            this.lblMatchType.Name = "lblMatchType";
            // 
            // cbMatch
            // 
            this.cbMatch.AccessibleDescription = null;
            this.cbMatch.AccessibleName = null;
            resources.ApplyResources(this.cbMatch, "cbMatch");
            this.cbMatch.BackgroundImage = null;
            this.cbMatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMatch.Font = null;
            this.cbMatch.FormattingEnabled = true;
            this.cbMatch.Name = "cbMatch";
            // 
            // lblTarget
            // 
            this.lblTarget.AccessibleDescription = null;
            this.lblTarget.AccessibleName = null;
            resources.ApplyResources(this.lblTarget, "lblTarget");
            this.lblTarget.Font = null;
            this.lblTarget.ForeColor = System.Drawing.Color.DimGray;
            this.lblTarget.Name = "lblTarget";
            // 
            // lblPlan
            // 
            this.lblPlan.AccessibleDescription = null;
            this.lblPlan.AccessibleName = null;
            resources.ApplyResources(this.lblPlan, "lblPlan");
            this.lblPlan.Font = null;
            this.lblPlan.ForeColor = System.Drawing.Color.DimGray;
            this.lblPlan.Name = "lblPlan";
            // 
            // lblPlanName
            // 
            this.lblPlanName.AccessibleDescription = null;
            this.lblPlanName.AccessibleName = null;
            resources.ApplyResources(this.lblPlanName, "lblPlanName");
            this.lblPlanName.Font = null;
            this.lblPlanName.Name = "lblPlanName";
            // 
            // lblUnit
            // 
            this.lblUnit.AccessibleDescription = null;
            this.lblUnit.AccessibleName = null;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Font = null;
            this.lblUnit.ForeColor = System.Drawing.Color.DimGray;
            this.lblUnit.Name = "lblUnit";
            // 
            // lblUnitName
            // 
            this.lblUnitName.AccessibleDescription = null;
            this.lblUnitName.AccessibleName = null;
            resources.ApplyResources(this.lblUnitName, "lblUnitName");
            this.lblUnitName.Font = null;
            this.lblUnitName.Name = "lblUnitName";
            // 
            // lblModify
            // 
            this.lblModify.AccessibleDescription = null;
            this.lblModify.AccessibleName = null;
            resources.ApplyResources(this.lblModify, "lblModify");
            this.lblModify.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModify.Font = null;
            this.lblModify.ForeColor = System.Drawing.Color.Blue;
            this.lblModify.Name = "lblModify";
            // 
            // txtBid
            // 
            this.txtBid.AccessibleDescription = null;
            this.txtBid.AccessibleName = null;
            resources.ApplyResources(this.txtBid, "txtBid");
            this.txtBid.AllowNullValue = false;
            this.txtBid.BackgroundImage = null;
            this.txtBid.DefaultMultiDisplayText = null;
            this.txtBid.DefaultSingleDisplayText = null;
            this.txtBid.Font = null;
            this.txtBid.ForeColor = System.Drawing.Color.Black;
            this.txtBid.GetMultiDefaultValueFunc = null;
            this.txtBid.GetMultiDefaultValueLeaveFunc = null;
            this.txtBid.GetSignDefaultValueFunc = null;
            this.txtBid.MaxByteLength = 0;
            this.txtBid.MaxDouble = null;
            this.txtBid.MinDouble = null;
            this.txtBid.Name = "txtBid";
            // 
            // splitLine
            // 
            this.splitLine.AccessibleDescription = null;
            this.splitLine.AccessibleName = null;
            resources.ApplyResources(this.splitLine, "splitLine");
            this.splitLine.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.splitLine.BackgroundImage = null;
            this.splitLine.Font = null;
            this.splitLine.Name = "splitLine";
            // 
            // txtName
            // 
            this.txtName.AccessibleDescription = null;
            this.txtName.AccessibleName = null;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.AllowNullValue = false;
            this.txtName.BackgroundImage = null;
            this.txtName.DefaultMultiDisplayText = null;
            this.txtName.DefaultSingleDisplayText = null;
            this.txtName.Font = null;
            this.txtName.ForeColor = System.Drawing.Color.Black;
            this.txtName.GetMultiDefaultValueFunc = null;
            this.txtName.GetMultiDefaultValueLeaveFunc = null;
            this.txtName.GetSignDefaultValueFunc = null;
            this.txtName.MaxByteLength = 0;
            this.txtName.MaxDouble = null;
            this.txtName.MinDouble = null;
            this.txtName.Name = "txtName";
            // 
            // AOEditPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.splitLine);
            this.Controls.Add(this.txtBid);
            this.Controls.Add(this.lblModify);
            this.Controls.Add(this.lblUnitName);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblPlanName);
            this.Controls.Add(this.lblPlan);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.cbMatch);
            this.Controls.Add(this.lblMatchType);
            this.Controls.Add(this.cbPause);
            this.Controls.Add(this.lblPause);
            this.Controls.Add(this.lblBid);
            this.Controls.Add(this.lblMaterial);
            this.Font = null;
            this.Name = "AOEditPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
