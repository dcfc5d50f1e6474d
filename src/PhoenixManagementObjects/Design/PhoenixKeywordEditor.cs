/*
 * Edits the price, pause state, match type, name and PC and mobile URLs of the selected keywords,
 * and shows their status and monitoring folders. The constructor builds the controls, groups the
 * four text editors, binds each to its keyword property and to callbacks that supply gray hint
 * text, and installs PhoenixKeywordPropertyUpdate. In single mode the selection goes to every
 * editor first, and then the combos, status, old-URL buttons and enabled state are set from the
 * active keyword. Multi and all modes work out values the keywords share and always disable the
 * name. Combo changes reach the keywords through SetProperty, and culture changes rebuild the
 * combos and reload the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Quick-edit panel for one or more keywords. The base class picks one of the
    /// Set*ModeControlValue overrides from the selection mode (single, multiple, all, none), and
    /// each override fills the controls while ignoreEvent is set.
    /// </summary>
    public class PhoenixKeywordEditor : SEMObjectGenericNoControlEditorBase
    {
        #region Master Variables
        protected const int MaxHeight = 116;
        /// <summary>
        /// Derived editors can override this; the value is not read in this file.
        /// </summary>
        protected virtual int MinHeight
        {
            get { return 88; }
        }

        /// <summary>
        /// Name and price boxes; filled in InitControls, as is _urlEdits with the two URL boxes.
        /// </summary>
        private SEMObjectInputTypePropertyEditor[] _normalEdits;
        private SEMObjectInputTypePropertyEditor[] _urlEdits;

        /// <summary>
        /// Groups the four controls of the PC URL row so SetControlsState switches them together;
        /// its Visible value decides the PC old-URL button and the panel height.
        /// </summary>
        private UIControlStateControler _pcUrlStateControler;

        /// <summary>
        /// When true, single and multi fills leave the monitoring link disabled and a click on the
        /// folder picture does nothing.
        /// </summary>
        public bool DisableMonitoringFolders { get; set; }

        /// <summary>
        /// Old PC and mobile URLs of the single selected keyword; a non-empty value shows the
        /// button that pops it up.
        /// </summary>
        private string _oldLinkUrl;
        private string _oldMLinkUrl;

        /// <summary>
        /// Null whenever selectObject is not a SelectedObject.
        /// </summary>
        private SelectedObject SelectedObject
        {
            get { return selectObject as SelectedObject; }
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label campaignNameLabel;
        private PhoenixTextInputEditor txtKeywordName;
        private System.Windows.Forms.Label label1;
        protected GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor txtPrice;
        private System.Windows.Forms.ComboBox cbPaused;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbMatchType;
        private System.Windows.Forms.Label LBMatchType;
        private System.Windows.Forms.Label label3;
        protected PhoenixTextInputEditor txtLinkUrl;
        private System.Windows.Forms.Label labelLinkUrl;
        private System.Windows.Forms.Label lblKeywordStatusValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbMonitoringFolder;
        private System.Windows.Forms.PictureBox pbMonitorFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMatchType;
        protected System.Windows.Forms.LinkLabel linkMonitoringFolders;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMonitorFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPaused;
        private System.Windows.Forms.Panel pnlMatchType;
        private System.Windows.Forms.Panel pnlPaused;
        private System.Windows.Forms.Panel pnlMonitorFolder;
        private System.Windows.Forms.Panel pnlAdvancedEditArea;
        private System.Windows.Forms.Panel pnlMatchAndMonitorArea;
        private System.Windows.Forms.ToolTip qualityTooltips;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private GarveRel.Search.Presentation.Controls.SageButton sageButtonOldDestUrl;
        private System.Windows.Forms.Label labelLinkUrlCharCount;
        private System.Windows.Forms.Panel panel3;
        protected PhoenixTextInputEditor txtMLinkUrl;
        private System.Windows.Forms.Label labelMLinkUrl;
        private GarveRel.Search.Presentation.Controls.SageButton sageButtonMOldDestUrl;
        private System.Windows.Forms.Label labelMLinkUrlCharCount;
        private System.Windows.Forms.ToolTip toolTipStatus;

        public PhoenixKeywordEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            // Must run first: InitControls, BindControlData and the image and alignment lines
            // below all use the controls it creates.
            InitializeComponent();
            InitControls();
            BindControlData();
            linkMonitoringFolders.TextAlign = ContentAlignment.MiddleRight;

            pbMonitorFolder.Image = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetPixel16Image("Folder_16.png");
       
            this.SEMObjectPropertyUpdate = new PhoenixKeywordPropertyUpdate();
        }

        #region Init

        private void InitControls()
        {
            // The four editors SetAllControlValue hands the selection to, in this order.
            this.AllEdits = new SEMObjectInputTypePropertyEditor[]{
                this.txtKeywordName,
                this.txtPrice,
                this.txtLinkUrl,
                this.txtMLinkUrl
            };

            this._normalEdits = new SEMObjectInputTypePropertyEditor[]{
                this.txtKeywordName,
                this.txtPrice
            };

            this._urlEdits = new SEMObjectInputTypePropertyEditor[]{
                this.txtLinkUrl,
                this.txtMLinkUrl
            };

            // Each box shows and stores the keyword property it edits; the price box takes numbers
            // only and shows the price a keyword inherits from its ad group.
            this.txtKeywordName.PropertyName = PhoenixKeywordProperty.Keyword.ToString();
            this.txtPrice.SetControlBaseValue(EditorMode.Double, null, null, PhoenixKeywordProperty.Price.ToString(), 0);
            this.txtLinkUrl.PropertyName = PhoenixKeywordProperty.PCLinkUrl.ToString();
            this.txtMLinkUrl.PropertyName = PhoenixKeywordProperty.MobileLinkUrl.ToString();
            // Single selection takes its price hint from GetKeywordDefaultPrice. Multi selection
            // uses one callback for the entry hint and another for the leave hint.
            this.txtPrice.GetSignDefaultValueFunc = GetKeywordDefaultPrice;
            this.txtPrice.GetMultiDefaultValueFunc = GetMulKeywordDefaultPrice;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = GetMulKeywordDefaultLeavePrice;
            this.txtLinkUrl.GetMultiDefaultValueFunc = GetMulKeywordDefaultUrl;
            this.txtLinkUrl.GetMultiDefaultValueLeaveFunc = GetMulKeywordDefaultLeaveUrl;
            this.txtMLinkUrl.GetMultiDefaultValueFunc = GetMulKeywordDefaultMUrl;
            // Both URL boxes share the leave callback, which returns the default URL hint whatever
            // the selection holds.
            this.txtMLinkUrl.GetMultiDefaultValueLeaveFunc = GetMulKeywordDefaultLeaveUrl;
            // Also run on every culture change, so the hints follow the current language.
            this.SetEidtText();

            // Must run before UpdateUrlControlsState or ResizePanelSize, which both read
            // _pcUrlStateControler.
            this.InitUrlControls();
        }
        

        #endregion

        /// <summary>
        /// Rebuilding the combo items drops the current selection, so the values are reloaded from
        /// the selection afterwards. The base handler runs only while the panel is visible.
        /// </summary>
        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            if (Visible)
            {
                base.CultureChangedHandler(sender, e);
            }
            // Re-applies localized resources to the panel's controls before the combo lists are
            // rebuilt below.
            GarveRel.Shared.CultureChanger.CultureChanger.Instance.ApplyCultureToForm(this);
            // Runs before PhoenixObjectUtils.PAUSED and KEYWORD_MATCHTYPE are added back to the
            // combos.
            PhoenixObjectUtils.ReLoadStringValues();
            this.SetEidtText();
            this.cbPaused.Items.Clear();
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbMatchType.Items.Clear();
            this.cbMatchType.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
            base.UpdateControlValue();
        }

        /// <summary>
        /// Price gets only a multi-select hint, because its single-keyword hint comes from
        /// GetKeywordDefaultPrice.
        /// </summary>
        private void SetEidtText()
        {

            this.txtLinkUrl.DefaultSingleDisplayText = SR.Keyword_Editor_LinkUrl_Default;
            this.txtLinkUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            this.txtMLinkUrl.DefaultSingleDisplayText = SR.Keyword_Editor_LinkUrl_Default;
            this.txtMLinkUrl.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            this.txtKeywordName.DefaultSingleDisplayText = SR.Keyword_Editor_KeywordName_Default;
            this.txtKeywordName.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
            this.txtPrice.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
        }

        private void txtLinkUrl_TextChanged(object sender, EventArgs e)
        {
            // Counts bytes against a limit of 1024 rather than counting characters.
            labelLinkUrlCharCount.Text = PhoenixEditorUtils.GetByteCountText(this.txtLinkUrl.CurrentString,
                                                                             1024);
        }

        /// <summary>
        /// Counted the same way as the PC URL, against 1024 bytes.
        /// </summary>
        private void txtMLinkUrl_TextChanged(object sender, EventArgs e)
        {
            labelMLinkUrlCharCount.Text = PhoenixEditorUtils.GetByteCountText(this.txtMLinkUrl.CurrentString,
                          1024);
        }


        private void cbMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set while controls are being filled from the selection, so that programmatic changes
            // are not saved back as user edits.
            if (this.ignoreEvent)
                return;
            // In single mode the comparison reads the active keyword's MatchType, so the active
            // object must be a PhoenixOrderItem.
            SelectedObject selectedObject = this.selectObject as SelectedObject;
            PhoenixOrderItem kvp = selectedObject.ActiveObject as PhoenixOrderItem;
            // With several or all keywords selected, the choice is always written to every one of
            // them, since no single current value can be compared. In single mode, a choice equal
            // to the keyword's current match type writes nothing.
            if (selectedObject.SelectMode == SourceMode.Multiple
                || selectedObject.SelectMode == SourceMode.All
                || kvp.MatchType != PhoenixObjectUtils.GetKeywordType(cbMatchType.Text))
            {
                // The same helper turns the combo text back into the stored match type, the
                // reverse of the call in SingleModeSetContorlValue.
                SetProperty(PhoenixKeywordProperty.MatchType, PhoenixObjectUtils.GetKeywordType(cbMatchType.Text));
                // Records the editor class name and the property changed.
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixKeywordProperty.MatchType.ToString());
            }
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
                return;
            // As in the match-type handler, the active object must be a PhoenixOrderItem when one
            // keyword is selected.
            SelectedObject selectedObject = this.selectObject as SelectedObject;
            PhoenixOrderItem kvp = selectedObject.ActiveObject as PhoenixOrderItem;

            // Same rule as match type: multi and all selections always write, and single mode
            // writes only on a real change.
            if (selectedObject.SelectMode == SourceMode.Multiple
                || selectedObject.SelectMode == SourceMode.All
                || kvp.Pause != PhoenixObjectUtils.GetPaused(cbPaused.Text))
            {
                SetProperty(PhoenixKeywordProperty.Pause, PhoenixObjectUtils.GetPaused(cbPaused.Text));
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, PhoenixKeywordProperty.Pause.ToString());
            }
        }


        /// <summary>
        /// Clears the gray hint text when the box gets focus, so typing does not append to it.
        /// </summary>
        private void edit_GotFocus(object sender, EventArgs e)
        {
            SEMObjectInputTypePropertyEditor edit = sender as SEMObjectInputTypePropertyEditor;
            if (edit == null)
            {
                return;
            }
            if (edit.Text == edit.GetDefaultText())
            {
                edit.Text = string.Empty;
            }
        }

        #region Apis

        private void HideOnlineBtns()
        {
            // Used in multi and none modes, where no one keyword's old URL applies.
            sageButtonOldDestUrl.Visible = sageButtonMOldDestUrl.Visible = false;
        }

        /// <summary>
        /// The PC button also depends on the PC URL row being visible. The mobile button depends
        /// only on there being an old mobile URL.
        /// </summary>
        private void AdjustOnlineBtnsVisibility()
        {
            sageButtonOldDestUrl.Visible = _pcUrlStateControler.Visible && !String.IsNullOrEmpty(_oldLinkUrl);
            sageButtonMOldDestUrl.Visible = !String.IsNullOrEmpty(_oldMLinkUrl);
        }

        #region  Url状态逻辑

        private void InitUrlControls()
        {
            // The mobile URL row is not in this group, so UpdateUrlControlsState never hides it.
            _pcUrlStateControler = new UIControlStateControler(
                    new Control[] { labelLinkUrl, txtLinkUrl, sageButtonOldDestUrl, labelLinkUrlCharCount });
        }

        /// <summary>
        /// The PC URL row is always shown for a single keyword. For several keywords, it is shown
        /// only if DeviceUtils says one of the distinct campaign device values needs a PC URL.
        /// </summary>
        private void UpdateUrlControlsState()
        {
            if (SelectedObject.SelectMode == SourceMode.Single)
            {
                _pcUrlStateControler.SetControlsState(true);
            }
            else
            {
                // Each selected object is cast to PhoenixOrderItem, so a non-keyword in the
                // selection would throw a null reference here.
                var deviceStatus =
                    SelectedObject.SEMObjects
                        .Select(obj => (obj as PhoenixOrderItem).CampaignDevice)
                        .Distinct();

                if (deviceStatus != null)
                {
                    // Distinct passes each campaign device value once; for example, five keywords
                    // from two campaigns with the same device give a single value.
                    _pcUrlStateControler.SetControlsState(DeviceUtils.CheckPCUrlNeeded(deviceStatus));
                }
            }
        }
        #endregion

        /// <summary>
        /// Places the status label according to the byte length of its text. Text of up to 12 bytes
        /// (14 under zh-CN) lines up with the paused combo. Longer text starts right after label3,
        /// with an extra 8 px under zh-CN.
        /// </summary>
        private void SetStatusTextValue(string statusText)
        {
            lblKeywordStatusValue.Text = statusText;
            // The tooltip carries the full text, since the label uses AutoEllipsis and may cut it
            // short.
            this.toolTipStatus.SetToolTip(this.lblKeywordStatusValue, statusText);

            int offset = 0;
            int maxLength = 12;
            if (GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo.Name.Equals("zh-CN"))
            {
                offset = 8;
                maxLength = 14;
            }
            // Example: 10 bytes aligns with cbPaused under any culture. 13 bytes aligns with
            // cbPaused under zh-CN (limit 14) but goes to label3.Left + label3.Width under any
            // other culture.
            int count = SEMObjectDesignUtils.GetByteCount(lblKeywordStatusValue.Text);

            if (count <= maxLength)
            {
                lblKeywordStatusValue.Left = cbPaused.Left;
            }
            else
            {
                lblKeywordStatusValue.Left = label3.Left + label3.Width + offset;
            }
        }

        private void SetAllControlValue()
        {
            foreach (var controlValue in this.AllEdits)
            {
                // Each editor reads its own property from the selection, so the keyword name and
                // URLs show before the combos are set.
                controlValue.SetSource(this.SelectedObject);
            }
        }

        private void SingleModeSetContorlValue()
        {
            // Single mode needs the active object to be a PhoenixOrderItem; every line below reads
            // from it.
            PhoenixOrderItem item = SelectedObject.ActiveObject as PhoenixOrderItem;

            // Setting Text on these drop-down lists selects the matching item and raises
            // SelectedIndexChanged, which the caller's ignoreEvent makes the handlers skip.
            cbPaused.Text = PhoenixObjectUtils.GetPaused(item.Pause);
            cbMatchType.Text = PhoenixObjectUtils.GetKeywordType(item.MatchType);
            string statusText = MaterialStatusEngine.GetKeywordStatusText(item.Status);
            SetStatusTextValue(statusText);
            linkMonitoringFolders.Text = SR.Folders_Number(item.MonitorsCount);


            // Kept for the popup buttons, whose click handlers show these values.
            _oldLinkUrl = item.OldLinkUrl;
            _oldMLinkUrl = item.OldMobileLinkUrl;

            // Must run before AdjustOnlineBtnsVisibility, which reads the PC row's visibility that
            // this call sets.
            UpdateUrlControlsState();
            AdjustOnlineBtnsVisibility();
            // A locked keyword is fully read-only. Otherwise the name is read-only once the
            // keyword is no longer New, so only unsaved keywords can be renamed.
            if (SEMObjectDesignUtils.IsLocked(item))
            {
                SetControlStatus(false, false, false);
            }
            else
            {
                // Example: an unsaved (New) keyword gets an enabled, editable name. A saved one
                // gets an enabled but read-only name.
                SetControlStatus(
                    true,
                    item.LocalStatus != SEMObjectStatus.New,
                    true);
            }
            // Set last because SetControlStatus does not touch the monitoring link.
            linkMonitoringFolders.Enabled = !DisableMonitoringFolders;
        }

        private void MultiModeSetContorlValue()
        {
            this.txtKeywordName.SetSource(selectObject as SelectedObject);
            // Price goes through SetKeywordPrice rather than SetSource, unlike the other three
            // boxes.
            this.txtPrice.SetKeywordPrice(selectObject as SelectedObject);
            this.txtLinkUrl.SetSource(selectObject as SelectedObject);
            this.txtMLinkUrl.SetSource(selectObject as SelectedObject);
            // When no selected keyword has a URL, the default hint is shown in gray instead of an
            // empty box.
            if (this.txtLinkUrl.isRealEmpty)
            {
                this.txtLinkUrl.Text = SR.Keyword_Editor_LinkUrl_Default;
                this.txtLinkUrl.ForeColor = Color.Gray;
            }
            if (this.txtMLinkUrl.isRealEmpty)
            {
                this.txtMLinkUrl.Text = SR.Keyword_Editor_LinkUrl_Default;
                this.txtMLinkUrl.ForeColor = Color.Gray;
            }
            SelectedObject item = selectObject as SelectedObject;


            string labelText = PhoenixObjectUtils.GetPaused(item);
            // A null Text clears the combo when the selected values differ, which the helper
            // reports as an empty string.
            cbPaused.Text = String.IsNullOrEmpty(labelText) ? null : labelText;

            labelText = PhoenixObjectUtils.GetKeywordType(item);
            cbMatchType.Text = String.IsNullOrEmpty(labelText) ? null : labelText;

            // Differing statuses arrive as an empty string and show the multi-selected text
            // instead.
            labelText = PhoenixObjectUtils.GetMaterialStatusText(item);
            string statusText = String.IsNullOrEmpty(labelText) ? SR.Editor_MultiSelected_Value : labelText;
            SetStatusTextValue(statusText);

            // An empty result means the monitor counts differ, so the link is disabled. Otherwise
            // the text must parse as an int, or int.Parse throws.
            labelText = PhoenixObjectUtils.GetMonitors(item);
            if (String.IsNullOrEmpty(labelText))
            {
                this.linkMonitoringFolders.Text = SR.Editor_MultiSelected_Value;
                this.linkMonitoringFolders.Enabled = false;
            }
            else
            {
                this.linkMonitoringFolders.Text = SR.Folders_Number(int.Parse(labelText));
                this.linkMonitoringFolders.Enabled = !DisableMonitoringFolders;
            }
            // For Multiple and All modes this decides the PC row from the campaign devices of
            // every selected keyword.
            UpdateUrlControlsState();
            // _oldLinkUrl and _oldMLinkUrl keep the last single keyword's values, so hiding the
            // buttons is what stops those URLs from being offered here.
            HideOnlineBtns();
            // In multi mode the name field is always disabled. The other fields stay editable only
            // if no selected keyword is locked.
            if (item.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) == null)
            {
                SetControlStatus(false, false, true);
            }
            else
            {
                SetControlStatus(false, false, false);
            }
        }

        private void NoneModeSetControlValue()
        {
            // A null Text leaves both combos without a selection.
            cbPaused.Text = null;
            cbMatchType.Text = null;
            // Empty text has a byte count of 0, so the label lines up with the paused combo.
            SetStatusTextValue(string.Empty);
            this.linkMonitoringFolders.Text = String.Empty;
            UpdateUrlControlsState();
            HideOnlineBtns();
            SetControlStatus(false, false, false);
            // Set here because SetControlStatus does not reach the link; it stays disabled
            // whatever DisableMonitoringFolders holds.
            linkMonitoringFolders.Enabled = false;
        }

        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent must stay true for the whole fill, or setting cbPaused and cbMatchType
            // would fire SetProperty with the values just loaded.
            ignoreEvent = true;
            // Editors get their source before the single-mode values are set, so their text is
            // current when the URL state and lock state are applied.
            SetAllControlValue();
            SingleModeSetContorlValue();
            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            ignoreEvent = true;
            MultiModeSetContorlValue();
            ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;
            // The editors get the selection before everything is disabled below.
            SetAllControlValue();
            NoneModeSetControlValue();
            ignoreEvent = false;
        }

        protected override void SetAllModeControlValue()
        {
            ignoreEvent = true;
            // A select-all uses the same fill as a multi-selection.
            MultiModeSetContorlValue();
            ignoreEvent = false;
        }

        #endregion

        /// <summary>
        /// Base height 90 plus 28 when the PC URL row shows, giving 90 or 118. The floor of 80
        /// never applies with these values.
        /// </summary>
        protected override void ResizePanelSize()
        {
            int baseHeight = 90;
            int moreHeight = _pcUrlStateControler.Visible ? 28 : 0;

            this.Height = Math.Max(baseHeight + moreHeight, 80);           
        }

        /// <summary>
        /// The first flag enables the name box, the second makes it read-only, and the third
        /// enables price, both URLs, pause and match type. The IsDisposed check guards calls that
        /// arrive after the panel is gone.
        /// </summary>
        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {
            if (!this.IsDisposed)
            {
                this.txtKeywordName.ReadOnly = nameReadOnly;
                this.txtKeywordName.Enabled = name;
                this.txtPrice.Enabled =
                this.txtLinkUrl.Enabled =
                this.txtMLinkUrl.Enabled =
                cbPaused.Enabled =
                cbMatchType.Enabled = commonStatus;
            }
        }

        /// <summary>
        /// The property name must match a PhoenixKeywordProperty member, or Enum.Parse throws.
        /// Properties with no control here pass null.
        /// </summary>
        public override void SelectedEditorControl(string propertyName)
        {
            PhoenixKeywordProperty newKeywordProp =
                (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), propertyName);


            Control control;
            switch (newKeywordProp)
            {
                case PhoenixKeywordProperty.Keyword:
                    control = this.txtKeywordName;
                    break;
                case PhoenixKeywordProperty.Price:
                    control = this.txtPrice;
                    break;
                case PhoenixKeywordProperty.Pause:
                    control = this.cbPaused;
                    break;
                case PhoenixKeywordProperty.MatchType:
                    control = this.cbMatchType;
                    break;
                case PhoenixKeywordProperty.LinkUrl:
                    control = this.txtLinkUrl;
                    break;
                case PhoenixKeywordProperty.MobileLinkUrl:
                    control = this.txtMLinkUrl;
                    break;
                default:
                    control = null;
                    break;
            }
            // Passes the control to the base overload; null when the property has no control here.
            SelectedEditorControl(control);
        }

        private void lblAdvancedBid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUtil.Info("Advanced bid changing begins.");
            // The using block disposes the dialog once its modal loop ends; the dialog gets the
            // current selection.
            using (var dialog = new AdvancedBidChangedDialog(this.selectObject as SelectedObject))
            {
                dialog.ShowDialog();
            }
            // Refresh after the modal dialog closes, so the panel shows any bids it changed.
            this.SetControlValue();
            LogUtil.Info("Advanced bid changing completes.");
        }

        private void lblMonitoringFolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var selectedObject = this.selectObject as SelectedObject;

            if (selectedObject == null || selectedObject.SEMObjects == null)
                return;

            // Only the first selected keyword's count decides whether the dialog opens. First()
            // throws on an empty list, and a null count compares as false, so it falls through and
            // opens the dialog.
            int? currentMonitorsCount = selectedObject.SEMObjects.First().MonitorsCount;
            if (currentMonitorsCount <= 0)
                return;

            LogUtil.Info("Show Monitor Folders for keyword begins.");
            MonitoringFoldersDialog dialog = new MonitoringFoldersDialog(this.selectObject as SelectedObject);

            // Places the dialog centred horizontally on the link and ending just above it.
            dialog.Location = this.linkMonitoringFolders.Parent.PointToScreen(this.linkMonitoringFolders.Location);
            // Example: link top-left at screen (500, 300) and a 200 × 100 dialog give (400, 200).
            // The dialog's bottom edge meets the link's top, and its middle sits on the link's
            // left x.
            dialog.Location -= new Size(dialog.Width / 2, dialog.Height);
            // The dialog is modeless, so SetControlValue runs at once and not after it closes.
            dialog.Show();
            this.SetControlValue();
            LogUtil.Info("Show Monitor Folders for keyword completes.");
        }



        public override void ShowAdvancedReplaceText()
        {
            LogUtil.Info("Replacing Text for keyword(s) begins");
            // The helper gets this panel and the current selection, with log lines before and
            // after the call.
            PhoenixEditorUtils.ShowAdvancedReplaceText(this, (selectObject as SelectedObject));
            LogUtil.Info("Replacing Text for keyword(s) completes");
        }

        public override void ShowAdvancedAppendText()
        {
            LogUtil.Info("Appending Text for keyword(s) begins");
            PhoenixEditorUtils.ShowAdvancedAppendText(this, (selectObject as SelectedObject));
            LogUtil.Info("Appending Text for keyword(s) completes");
        }

        public override void ShowAdvancedBid()
        {
            // The click handler does not read its sender or event arguments, so nulls are passed.
            this.lblAdvancedBid_LinkClicked(null, null);
        }

        public override void ShowAdvancedUrl()
        {
            LogUtil.Info("Advanced URL replacing for keyword(s) begins.");
            PhoenixEditorUtils.ShowAdvancedReplaceUrl(this, (selectObject as SelectedObject));
            LogUtil.Info("Advanced URL replacing for keyword(s) completes.");
        }

        /// <summary>
        /// Hint for a single keyword's price: the parent ad group price in angle brackets, or the
        /// localized default with "0.00" when there is no keyword or no ad group.
        /// </summary>
        string GetKeywordDefaultPrice(SEMObjectBase keyword)
        {
            if (keyword == null)
            {
                return SR.Keyword_Editor_MaxPrice_Default("0.00");
            }

            // Only a parent that is a PhoenixAdGroup supplies a price; any other parent falls
            // through to the default.
            PhoenixAdGroup adgroup = keyword.Parent as PhoenixAdGroup;
            if (adgroup != null)
            {
                return "<" + PhoenixObjectUtils.GetAdGroupPrice(adgroup.MaxPrice) + ">";
            }
            return SR.Keyword_Editor_MaxPrice_Default("0.00");
        }

        /// <summary>
        /// Shows the default hint only when no selected keyword has a PC URL, and the
        /// multi-selected text when their URLs differ.
        /// </summary>
        string GetMulKeywordDefaultUrl(IList<SEMObjectBase> semObjs)
        {
            // isRealEmpty is set when SetSource loads the box, so this callback depends on that
            // call having run first.
            if (txtLinkUrl.isRealEmpty)
            {
                return SR.Keyword_Editor_LinkUrl_Default;
            }
            return SR.Editor_MultiSelected_Value;
        }

        string GetMulKeywordDefaultMUrl(IList<SEMObjectBase> semObjs)
        {
            if (txtMLinkUrl.isRealEmpty)
            {
                return SR.Keyword_Editor_LinkUrl_Default;
            }
            return SR.Editor_MultiSelected_Value;
        }

        
        /// <summary>
        /// Price shown as the hint for a multi-selection. A keyword's own price wins, and a keyword
        /// without one falls back to its ad group's MaxPrice, with a null MaxPrice counted as 0.
        /// For example, keywords priced 1.50 and 1.50 give "&lt;1.50&gt;", but 1.50 and 2.00 give
        /// "0.00". A keyword with no price and no ad group parent also gives "0.00".
        /// </summary>
        string GetMulKeywordDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return "0.00";
            }

            int i = 0;
            double? result = null;
            double? price = null;
            foreach (var obj in semObjs)
            {
                // Each item is cast to PhoenixOrderItem without a check; a non-keyword in the list
                // throws a null reference here.
                if ((obj as PhoenixOrderItem).Price != null)
                {
                    price = (obj as PhoenixOrderItem).Price;
                }
                else if (obj.Parent is PhoenixAdGroup)
                {
                    price = (obj.Parent as PhoenixAdGroup).MaxPrice;
                    price = price == null ? 0 : price;
                }
                else
                {
                    return "0.00";
                }
                // The first price seeds the result, and any later price that differs stops the
                // loop at once.
                if (i++ == 0)
                {
                    result = price;
                }
                else if (result != price)
                {
                    return "0.00";
                }
            }

            // A null list returns bare "0.00", but an empty list skips the loop and leaves result
            // null, so it returns "<0.00>".
            return "<" + (result == null ? "0.00" : ((double)result).ToString("0.00")) + ">";
        }


        string GetMulKeywordDefaultLeaveUrl(IList<SEMObjectBase> semObjs)
        {
            return SR.Keyword_Editor_LinkUrl_Default;
        }

        /// <summary>
        /// Ad group price shown when leaving the field in multi-selection. A keyword whose parent
        /// is not an ad group gives "0.00". Differing ad group prices give the multi-selected text
        /// rather than "0.00".
        /// </summary>
        string GetMulKeywordDefaultLeavePrice(IList<SEMObjectBase> semObjs)
        {
            double? result = null;
            double? price = null;
            if (semObjs == null)
            {
                return "0.00";
            }
            // First() throws on an empty list, so the list must hold at least one item here.
            PhoenixAdGroup pa = semObjs.First().Parent as PhoenixAdGroup;
            if (pa != null)
            {
                // Only ad group MaxPrice is compared here; the keywords' own prices are not read.
                // If the first keyword has no ad group, the loop returns "0.00" on its first pass.
                result = pa.MaxPrice;
            }
            foreach (var obj in semObjs)
            {
                if ((pa = obj.Parent as PhoenixAdGroup) == null)
                {
                    return "0.00";
                }
                price = pa.MaxPrice;
                // Example: ad groups at 1.00 and 1.00 give "<1.00>", and 1.00 and 2.00 give the
                // multi-selected text. Two null MaxPrices count as equal and give "<0.00>".
                if (price != result)
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }

            return "<" + (result == null ? "0.00" : ((double)result).ToString("0.00")) + ">";
        }

        private void txtPrice_TextChanged(object sender, EventArgs e)
        {

        }

        private void pbMonitorFolder_Click(object sender, EventArgs e)
        {
            // The link is blocked through its Enabled state, but the picture has no such state, so
            // the flag is checked here.
            if (DisableMonitoringFolders)
            {
                return;
            }
            // The handler reads only selectObject, so null arguments are passed.
            this.lblMonitoringFolders_LinkClicked(null, null);
        }

        private void pnlAdvancedEditArea_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void cbPaused_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void sageButtonOldDestUrl_Click(object sender, EventArgs e)
        {
            // Pops the stored old PC URL up beside the button, to its left and aligned to its top.
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(
                SR.Online_Title, _oldLinkUrl,
                sageButtonOldDestUrl,
                PopupLocation.Left,
                PopupAlignment.Top);
        }

        private void sageButtonMOldDestUrl_Click(object sender, EventArgs e)
        {
            // Same popup as the PC button, but with the mobile title and the old mobile URL.
            OnlineUrlPopupTool.Instance.ShowOnlineUrl(
                SR.MOnline_Title, _oldMLinkUrl,
                sageButtonMOldDestUrl,
                PopupLocation.Left,
                PopupAlignment.Top);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the two tooltips created with it; disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Stops culture callbacks from reaching a disposed panel. It runs even when disposing
            // is false.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies the localized layout from the class's resources and wires
        /// the events, with layout suspended until all controls are placed. The editors' hint
        /// callbacks are set to null here, so InitControls must run afterwards to assign them.
        /// cbPaused gets two SelectedIndexChanged handlers, and the one that writes the pause state
        /// is the second.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoenixKeywordEditor));
            this.campaignNameLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPrice = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.cbPaused = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbMatchType = new System.Windows.Forms.ComboBox();
            this.LBMatchType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLinkUrl = new System.Windows.Forms.Label();
            this.lblKeywordStatusValue = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbMonitoringFolder = new System.Windows.Forms.Label();
            this.pbMonitorFolder = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelMatchType = new System.Windows.Forms.TableLayoutPanel();
            this.linkMonitoringFolders = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelMonitorFolder = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPaused = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMatchType = new System.Windows.Forms.Panel();
            this.pnlPaused = new System.Windows.Forms.Panel();
            this.pnlMonitorFolder = new System.Windows.Forms.Panel();
            this.pnlAdvancedEditArea = new System.Windows.Forms.Panel();
            this.pnlMatchAndMonitorArea = new System.Windows.Forms.Panel();
            this.qualityTooltips = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMLinkUrl = new PhoenixTextInputEditor();
            this.txtLinkUrl = new PhoenixTextInputEditor();
            this.txtKeywordName = new PhoenixTextInputEditor();
            this.sageButtonOldDestUrl = new GarveRel.Search.Presentation.Controls.SageButton();
            this.labelLinkUrlCharCount = new System.Windows.Forms.Label();
            this.labelMLinkUrl = new System.Windows.Forms.Label();
            this.sageButtonMOldDestUrl = new GarveRel.Search.Presentation.Controls.SageButton();
            this.labelMLinkUrlCharCount = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolTipStatus = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorFolder)).BeginInit();
            this.tableLayoutPanelMatchType.SuspendLayout();
            this.tableLayoutPanelMonitorFolder.SuspendLayout();
            this.pnlMatchType.SuspendLayout();
            this.pnlPaused.SuspendLayout();
            this.pnlMonitorFolder.SuspendLayout();
            this.pnlAdvancedEditArea.SuspendLayout();
            this.pnlMatchAndMonitorArea.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // campaignNameLabel
            // 
            resources.ApplyResources(this.campaignNameLabel, "campaignNameLabel");
            this.campaignNameLabel.ForeColor = System.Drawing.Color.DimGray;
            this.campaignNameLabel.MinimumSize = new System.Drawing.Size(0, 28);
            this.campaignNameLabel.Name = "campaignNameLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.MinimumSize = new System.Drawing.Size(0, 28);
            this.label1.Name = "label1";
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.AllowNullValue = false;
            this.txtPrice.DefaultMultiDisplayText = null;
            this.txtPrice.DefaultSingleDisplayText = null;
            this.txtPrice.GetMultiDefaultValueFunc = null;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtPrice.GetSignDefaultValueFunc = null;
            this.txtPrice.IsTypeError = false;
            this.txtPrice.MaxByteLength = ((uint)(0u));
            this.txtPrice.MaxDouble = null;
            this.txtPrice.MinDouble = null;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.TextChanged += new System.EventHandler(this.txtPrice_TextChanged);
            this.txtPrice.GotFocus += new System.EventHandler(this.edit_GotFocus);
            // 
            // cbPaused
            // 
            resources.ApplyResources(this.cbPaused, "cbPaused");
            this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged_1);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // cbMatchType
            // 
            resources.ApplyResources(this.cbMatchType, "cbMatchType");
            this.cbMatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMatchType.FormattingEnabled = true;
            this.cbMatchType.Name = "cbMatchType";
            this.cbMatchType.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
            this.cbMatchType.SelectedIndexChanged += new System.EventHandler(this.cbMatchType_SelectedIndexChanged);
            // 
            // LBMatchType
            // 
            resources.ApplyResources(this.LBMatchType, "LBMatchType");
            this.LBMatchType.AutoEllipsis = true;
            this.LBMatchType.ForeColor = System.Drawing.Color.DimGray;
            this.LBMatchType.MinimumSize = new System.Drawing.Size(0, 20);
            this.LBMatchType.Name = "LBMatchType";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // labelLinkUrl
            // 
            resources.ApplyResources(this.labelLinkUrl, "labelLinkUrl");
            this.labelLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.labelLinkUrl.MinimumSize = new System.Drawing.Size(0, 28);
            this.labelLinkUrl.Name = "labelLinkUrl";
            // 
            // lblKeywordStatusValue
            // 
            resources.ApplyResources(this.lblKeywordStatusValue, "lblKeywordStatusValue");
            this.lblKeywordStatusValue.AutoEllipsis = true;
            this.lblKeywordStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.lblKeywordStatusValue.Name = "lblKeywordStatusValue";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.panel2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Name = "panel2";
            // 
            // lbMonitoringFolder
            // 
            resources.ApplyResources(this.lbMonitoringFolder, "lbMonitoringFolder");
            this.lbMonitoringFolder.AutoEllipsis = true;
            this.lbMonitoringFolder.ForeColor = System.Drawing.Color.DimGray;
            this.lbMonitoringFolder.Name = "lbMonitoringFolder";
            // 
            // pbMonitorFolder
            // 
            resources.ApplyResources(this.pbMonitorFolder, "pbMonitorFolder");
            this.pbMonitorFolder.Name = "pbMonitorFolder";
            this.pbMonitorFolder.TabStop = false;
            this.pbMonitorFolder.Click += new System.EventHandler(this.pbMonitorFolder_Click);
            // 
            // tableLayoutPanelMatchType
            // 
            resources.ApplyResources(this.tableLayoutPanelMatchType, "tableLayoutPanelMatchType");
            this.tableLayoutPanelMatchType.Controls.Add(this.cbMatchType, 1, 0);
            this.tableLayoutPanelMatchType.Controls.Add(this.LBMatchType, 0, 0);
            this.tableLayoutPanelMatchType.Name = "tableLayoutPanelMatchType";
            // 
            // linkMonitoringFolders
            // 
            resources.ApplyResources(this.linkMonitoringFolders, "linkMonitoringFolders");
            this.linkMonitoringFolders.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkMonitoringFolders.Name = "linkMonitoringFolders";
            this.linkMonitoringFolders.TabStop = true;
            this.linkMonitoringFolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMonitoringFolders_LinkClicked);
            // 
            // tableLayoutPanelMonitorFolder
            // 
            resources.ApplyResources(this.tableLayoutPanelMonitorFolder, "tableLayoutPanelMonitorFolder");
            this.tableLayoutPanelMonitorFolder.Controls.Add(this.linkMonitoringFolders, 1, 0);
            this.tableLayoutPanelMonitorFolder.Controls.Add(this.lbMonitoringFolder, 0, 0);
            this.tableLayoutPanelMonitorFolder.Controls.Add(this.pbMonitorFolder, 2, 0);
            this.tableLayoutPanelMonitorFolder.Name = "tableLayoutPanelMonitorFolder";
            // 
            // tableLayoutPanelPaused
            // 
            resources.ApplyResources(this.tableLayoutPanelPaused, "tableLayoutPanelPaused");
            this.tableLayoutPanelPaused.Name = "tableLayoutPanelPaused";
            // 
            // pnlMatchType
            // 
            resources.ApplyResources(this.pnlMatchType, "pnlMatchType");
            this.pnlMatchType.Controls.Add(this.tableLayoutPanelMatchType);
            this.pnlMatchType.Name = "pnlMatchType";
            // 
            // pnlPaused
            // 
            resources.ApplyResources(this.pnlPaused, "pnlPaused");
            this.pnlPaused.Controls.Add(this.tableLayoutPanelPaused);
            this.pnlPaused.Name = "pnlPaused";
            // 
            // pnlMonitorFolder
            // 
            resources.ApplyResources(this.pnlMonitorFolder, "pnlMonitorFolder");
            this.pnlMonitorFolder.Controls.Add(this.tableLayoutPanelMonitorFolder);
            this.pnlMonitorFolder.Name = "pnlMonitorFolder";
            // 
            // pnlAdvancedEditArea
            // 
            this.pnlAdvancedEditArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdvancedEditArea.Controls.Add(this.label2);
            this.pnlAdvancedEditArea.Controls.Add(this.cbPaused);
            this.pnlAdvancedEditArea.Controls.Add(this.pnlPaused);
            this.pnlAdvancedEditArea.Controls.Add(this.label3);
            this.pnlAdvancedEditArea.Controls.Add(this.lblKeywordStatusValue);
            resources.ApplyResources(this.pnlAdvancedEditArea, "pnlAdvancedEditArea");
            this.pnlAdvancedEditArea.Name = "pnlAdvancedEditArea";
            this.pnlAdvancedEditArea.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlAdvancedEditArea_Paint);
            // 
            // pnlMatchAndMonitorArea
            // 
            resources.ApplyResources(this.pnlMatchAndMonitorArea, "pnlMatchAndMonitorArea");
            this.pnlMatchAndMonitorArea.Controls.Add(this.pnlMonitorFolder);
            this.pnlMatchAndMonitorArea.Controls.Add(this.pnlMatchType);
            this.pnlMatchAndMonitorArea.Name = "pnlMatchAndMonitorArea";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtMLinkUrl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.campaignNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelLinkUrl, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtLinkUrl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtKeywordName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPrice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.sageButtonOldDestUrl, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelLinkUrlCharCount, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelMLinkUrl, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.sageButtonMOldDestUrl, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelMLinkUrlCharCount, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtMLinkUrl
            // 
            resources.ApplyResources(this.txtMLinkUrl, "txtMLinkUrl");
            this.txtMLinkUrl.AllowNullValue = false;
            this.txtMLinkUrl.DefaultMultiDisplayText = null;
            this.txtMLinkUrl.DefaultSingleDisplayText = null;
            this.txtMLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtMLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtMLinkUrl.GetSignDefaultValueFunc = null;
            this.txtMLinkUrl.IsTypeError = false;
            this.txtMLinkUrl.MaxByteLength = ((uint)(0u));
            this.txtMLinkUrl.MaxDouble = null;
            this.txtMLinkUrl.MinDouble = null;
            this.txtMLinkUrl.Name = "txtMLinkUrl";
            this.txtMLinkUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtMLinkUrl.TextChanged += new System.EventHandler(this.txtMLinkUrl_TextChanged);
            // 
            // txtLinkUrl
            // 
            resources.ApplyResources(this.txtLinkUrl, "txtLinkUrl");
            this.txtLinkUrl.AllowNullValue = false;
            this.txtLinkUrl.DefaultMultiDisplayText = null;
            this.txtLinkUrl.DefaultSingleDisplayText = null;
            this.txtLinkUrl.GetMultiDefaultValueFunc = null;
            this.txtLinkUrl.GetMultiDefaultValueLeaveFunc = null;
            this.txtLinkUrl.GetSignDefaultValueFunc = null;
            this.txtLinkUrl.IsTypeError = false;
            this.txtLinkUrl.MaxByteLength = ((uint)(0u));
            this.txtLinkUrl.MaxDouble = null;
            this.txtLinkUrl.MinDouble = null;
            this.txtLinkUrl.Name = "txtLinkUrl";
            this.txtLinkUrl.GotFocus += new System.EventHandler(this.edit_GotFocus);
            this.txtLinkUrl.TextChanged += new System.EventHandler(this.txtLinkUrl_TextChanged);
            // 
            // txtKeywordName
            // 
            resources.ApplyResources(this.txtKeywordName, "txtKeywordName");
            this.txtKeywordName.AllowNullValue = false;
            this.txtKeywordName.DefaultMultiDisplayText = null;
            this.txtKeywordName.DefaultSingleDisplayText = null;
            this.txtKeywordName.GetMultiDefaultValueFunc = null;
            this.txtKeywordName.GetMultiDefaultValueLeaveFunc = null;
            this.txtKeywordName.GetSignDefaultValueFunc = null;
            this.txtKeywordName.IsTypeError = false;
            this.txtKeywordName.MaxByteLength = ((uint)(0u));
            this.txtKeywordName.MaxDouble = null;
            this.txtKeywordName.MinDouble = null;
            this.txtKeywordName.Name = "txtKeywordName";
            this.txtKeywordName.GotFocus += new System.EventHandler(this.edit_GotFocus);
            // 
            // sageButtonOldDestUrl
            // 
            resources.ApplyResources(this.sageButtonOldDestUrl, "sageButtonOldDestUrl");
            this.sageButtonOldDestUrl.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sageButtonOldDestUrl.Name = "sageButtonOldDestUrl";
            this.sageButtonOldDestUrl.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sageButtonOldDestUrl.UseVisualStyleBackColor = true;
            this.sageButtonOldDestUrl.Click += new System.EventHandler(this.sageButtonOldDestUrl_Click);
            // 
            // labelLinkUrlCharCount
            // 
            resources.ApplyResources(this.labelLinkUrlCharCount, "labelLinkUrlCharCount");
            this.labelLinkUrlCharCount.ForeColor = System.Drawing.Color.DimGray;
            this.labelLinkUrlCharCount.MinimumSize = new System.Drawing.Size(0, 28);
            this.labelLinkUrlCharCount.Name = "labelLinkUrlCharCount";
            // 
            // labelMLinkUrl
            // 
            resources.ApplyResources(this.labelMLinkUrl, "labelMLinkUrl");
            this.labelMLinkUrl.ForeColor = System.Drawing.Color.DimGray;
            this.labelMLinkUrl.MinimumSize = new System.Drawing.Size(0, 28);
            this.labelMLinkUrl.Name = "labelMLinkUrl";
            // 
            // sageButtonMOldDestUrl
            // 
            resources.ApplyResources(this.sageButtonMOldDestUrl, "sageButtonMOldDestUrl");
            this.sageButtonMOldDestUrl.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sageButtonMOldDestUrl.Name = "sageButtonMOldDestUrl";
            this.sageButtonMOldDestUrl.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sageButtonMOldDestUrl.UseVisualStyleBackColor = true;
            this.sageButtonMOldDestUrl.Click += new System.EventHandler(this.sageButtonMOldDestUrl_Click);
            // 
            // labelMLinkUrlCharCount
            // 
            resources.ApplyResources(this.labelMLinkUrlCharCount, "labelMLinkUrlCharCount");
            this.labelMLinkUrlCharCount.ForeColor = System.Drawing.Color.DimGray;
            this.labelMLinkUrlCharCount.MinimumSize = new System.Drawing.Size(0, 28);
            this.labelMLinkUrlCharCount.Name = "labelMLinkUrlCharCount";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pnlMatchAndMonitorArea);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.pnlAdvancedEditArea);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // PhoenixKeywordEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel3);
            this.Name = "PhoenixKeywordEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorFolder)).EndInit();
            this.tableLayoutPanelMatchType.ResumeLayout(false);
            this.tableLayoutPanelMatchType.PerformLayout();
            this.tableLayoutPanelMonitorFolder.ResumeLayout(false);
            this.tableLayoutPanelMonitorFolder.PerformLayout();
            this.pnlMatchType.ResumeLayout(false);
            this.pnlMatchType.PerformLayout();
            this.pnlPaused.ResumeLayout(false);
            this.pnlPaused.PerformLayout();
            this.pnlMonitorFolder.ResumeLayout(false);
            this.pnlMonitorFolder.PerformLayout();
            this.pnlAdvancedEditArea.ResumeLayout(false);
            this.pnlAdvancedEditArea.PerformLayout();
            this.pnlMatchAndMonitorArea.ResumeLayout(false);
            this.pnlMatchAndMonitorArea.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
