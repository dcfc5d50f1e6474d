/*
 * Builds an editor panel whose selection is monitors but whose edits reach the keywords they
 * watch. In single mode the display values come from the active monitor. In multiple and all modes
 * they come from the linked keywords that GetLinkedMonitorObjects returns. Writes use
 * PhoenixKeywordProperty names and pass through PhoenixMonitorPropertyUpdate. As in the other
 * editors, the mode methods raise ignoreEvent while loading so the combo handlers skip the changes
 * they trigger, and URL entries are given an http prefix before reaching the base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Panel under the monitor grid that edits the keywords the selected monitors watch: the
    /// bid, the paused state, the match type and the PC and mobile URLs. Entries are made on the
    /// monitors and PhoenixMonitorPropertyUpdate stores them on their keywords.
    /// </summary>
    public class PhoenixMonitorEditor : PhoenixEditorBase
    {
        private Label lblKeyword;
        private Label lblKeywordValue;
        private Label lblPrice;
        private SEMObjectInputTypePropertyEditor txtPrice;
        private Label lblPaused;
        private ComboBox cbPaused;
        private Label lblMatchType;
        private ComboBox cbMatchType;
        private Label lblLinkUrl;
        private SEMObjectInputTypePropertyEditor txtLinkUrl;
        private Label lblMobileLinkUrl;
        private SEMObjectInputTypePropertyEditor txtMobileLinkUrl;

        /// <summary>
        /// The parameterless constructor starts with no selection and no parent source.
        /// </summary>
        public PhoenixMonitorEditor()
            : this(null, null)
        {
        }

        public PhoenixMonitorEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();
            this.SEMObjectPropertyUpdate = new PhoenixMonitorPropertyUpdate();
            SetControlText();
            BindControlData();
        }

        private void SetControlText()
        {
            this.lblKeyword.Text = SR.Keyword_Column_Name;
            this.lblPrice.Text = SR.Keyword_Column_Price;
            this.lblPaused.Text = SR.Keyword_Column_Paused;
            this.lblMatchType.Text = SR.Keyword_Column_Type;
            this.lblLinkUrl.Text = SR.Keyword_Column_LinkUrl;
            this.lblMobileLinkUrl.Text = SR.Keyword_Column_MLinkUrl;

            // An empty bid is stored as no bid of its own (the keyword bids its ad group's price).
            this.txtPrice.SetControlBaseValue(EditorMode.Double, string.Empty, SR.Editor_MultiSelected_Value,
                PhoenixKeywordProperty.Price.ToString(), 0);
            this.txtPrice.AllowNullValue = true;
            // Both URL boxes take a limit of 1024 and, through AllowNullValue, accept an empty
            // entry.
            this.txtLinkUrl.SetControlBaseValue(SR.Keyword_Editor_LinkUrl_Default, SR.Editor_MultiSelected_Value,
                PhoenixKeywordProperty.PCLinkUrl.ToString(), 1024);
            this.txtLinkUrl.AllowNullValue = true;
            this.txtMobileLinkUrl.SetControlBaseValue(SR.Keyword_Editor_LinkUrl_Default, SR.Editor_MultiSelected_Value,
                PhoenixKeywordProperty.MobileLinkUrl.ToString(), 1024);
            this.txtMobileLinkUrl.AllowNullValue = true;

            this.cbPaused.Items.Clear();
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbMatchType.Items.Clear();
            this.cbMatchType.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
        }

        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            // The shared strings are reloaded first, so the refilled lists use the new language.
            PhoenixObjectUtils.ReLoadStringValues();
            SetControlText();
            base.CultureChangedHandler(sender, e);
        }

        /// <summary>
        /// The URL boxes add "http://" to an entry without a scheme, as the grid does.
        /// </summary>
        protected override void SEMObjectInputTypePropertyEditor_ValueChanged(object sender, string propertyName, object value)
        {
            string url = value as string;
            // Only string values from the two URL boxes are prefixed; the price box and null
            // values pass through unchanged.
            if (url != null && (sender == this.txtLinkUrl || sender == this.txtMobileLinkUrl))
            {
                value = SEMObjectDesignUtils.AutoHttpPrefix(url);
            }
            base.SEMObjectInputTypePropertyEditor_ValueChanged(sender, propertyName, value);
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvent || this.cbPaused.SelectedIndex < 0)
            {
                return;
            }
            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixMonitor monitor = targetObj.ActiveObject as PhoenixMonitor;
            // The monitor's own Pause is compared only for a single selection. For several
            // monitors the value is always written to all their keywords.
            bool paused = PhoenixObjectUtils.GetPaused(this.cbPaused.Text);
            if (targetObj.SEMObjects.Count > 1 || monitor.Pause != paused)
            {
                base.SetProperty(PhoenixKeywordProperty.Pause, paused);
            }
        }

        private void cbMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvent || this.cbMatchType.SelectedIndex < 0)
            {
                return;
            }
            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixMonitor monitor = targetObj.ActiveObject as PhoenixMonitor;
            // The chosen text is mapped to the service's match-type value. The || test reads the
            // monitor only when one is selected.
            com.phoenix.v2.KeywordTypeMatchType matchType = PhoenixObjectUtils.GetKeywordType(this.cbMatchType.Text);
            if (targetObj.SEMObjects.Count > 1 || monitor.MatchType != matchType)
            {
                base.SetProperty(PhoenixKeywordProperty.MatchType, matchType);
            }
        }

        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixMonitor monitor = targetObj.ActiveObject as PhoenixMonitor;

            SetSources(targetObj);
            this.lblKeywordValue.Text = monitor.Keyword;
            this.cbPaused.Text = PhoenixObjectUtils.GetPaused(monitor.Pause);
            // These assignments select items and raise the change handlers, which ignoreEvent
            // turns away.
            this.cbMatchType.Text = PhoenixObjectUtils.GetKeywordType(monitor.MatchType);

            // A monitor whose keyword is gone has nothing to edit.
            SetControlStatus(monitor.MonitorObject != null && !SEMObjectDesignUtils.IsLocked(monitor.MonitorObject));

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

        private void SetSeveralModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            // In this mode the display values come from the linked keywords, not from the
            // monitors.
            SelectedObject keywords = PhoenixObjectUtils.GetLinkedMonitorObjects(targetObj);

            SetSources(targetObj);
            this.lblKeywordValue.Text = SR.Editor_MultiSelected_Value;

            string paused = PhoenixObjectUtils.GetPaused(keywords);
            // An empty common text leaves the list blank when the keywords differ.
            this.cbPaused.Text = string.IsNullOrEmpty(paused) ? null : paused;
            string matchType = PhoenixObjectUtils.GetKeywordType(keywords);
            this.cbMatchType.Text = string.IsNullOrEmpty(matchType) ? null : matchType;

            // Inputs are enabled only when at least one linked keyword exists and none of them is
            // locked; with no linked keywords everything stays off.
            SetControlStatus(keywords.SEMObjects.Count > 0 && keywords.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) == null);

            ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            SetSources(selectObject as SelectedObject);
            this.lblKeywordValue.Text = string.Empty;
            this.cbPaused.Text = null;
            this.cbMatchType.Text = null;
            SetControlStatus(false);

            ignoreEvent = false;
        }

        private void SetSources(SelectedObject targetObj)
        {
            // The text boxes are bound to the monitor selection in every mode, and the updater
            // carries their entries to the keywords.
            this.txtPrice.SetSource(targetObj);
            this.txtLinkUrl.SetSource(targetObj);
            this.txtMobileLinkUrl.SetSource(targetObj);
        }

        private void SetControlStatus(bool enabled)
        {
            // A single flag covers every input, because this panel has no field limited to one
            // selection.
            this.txtPrice.Enabled = this.cbPaused.Enabled = this.cbMatchType.Enabled
                = this.txtLinkUrl.Enabled = this.txtMobileLinkUrl.Enabled = enabled;
        }

        public override void SelectedEditorControl(string propertyName)
        {
            Control control = null;
            PhoenixKeywordProperty property;
            // A name that is not a PhoenixKeywordProperty, or a property with no input here, gives
            // null, so no input in this panel is picked.
            if (Enum.TryParse(propertyName, out property))
            {
                switch (property)
                {
                    case PhoenixKeywordProperty.Price:
                        control = this.txtPrice;
                        break;
                    case PhoenixKeywordProperty.Pause:
                        control = this.cbPaused;
                        break;
                    case PhoenixKeywordProperty.MatchType:
                        control = this.cbMatchType;
                        break;
                    case PhoenixKeywordProperty.PCLinkUrl:
                        control = this.txtLinkUrl;
                        break;
                    case PhoenixKeywordProperty.MobileLinkUrl:
                        control = this.txtMobileLinkUrl;
                        break;
                }
            }
            SelectedEditorControl(control);
        }

        /// <summary>
        /// The bulk tools work on the watched keywords, not on the monitors.
        /// </summary>
        protected override SelectedObject GetAdvancedEditSelectedObject()
        {
            // Uses the same keyword lookup as the several-mode display, so the bulk tools see
            // exactly the keywords the panel summarises.
            return PhoenixObjectUtils.GetLinkedMonitorObjects(selectObject as SelectedObject);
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
            caption.SetBounds(8 + column * 260, 8 + row * 30, 90, 22);
            // Example: column 2, row 1 puts the mobile URL caption at (528, 38) and its 150-pixel
            // box at (622, 38).
            input.SetBounds(102 + column * 260, 8 + row * 30, 150, 22);
        }

        private void InitializeComponent()
        {
            this.lblKeyword = new Label();
            this.lblKeywordValue = new Label();
            this.lblPrice = new Label();
            this.txtPrice = new SEMObjectInputTypePropertyEditor();
            this.lblPaused = new Label();
            this.cbPaused = new ComboBox();
            this.lblMatchType = new Label();
            this.cbMatchType = new ComboBox();
            this.lblLinkUrl = new Label();
            this.txtLinkUrl = new SEMObjectInputTypePropertyEditor();
            this.lblMobileLinkUrl = new Label();
            this.txtMobileLinkUrl = new SEMObjectInputTypePropertyEditor();
            this.SuspendLayout();

            Place(this.lblKeyword, this.lblKeywordValue, 0, 0);
            Place(this.lblPrice, this.txtPrice, 0, 1);
            Place(this.lblPaused, this.cbPaused, 1, 0);
            Place(this.lblMatchType, this.cbMatchType, 1, 1);
            Place(this.lblLinkUrl, this.txtLinkUrl, 2, 0);
            Place(this.lblMobileLinkUrl, this.txtMobileLinkUrl, 2, 1);

            this.cbPaused.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPaused.SelectedIndexChanged += this.cbPaused_SelectedIndexChanged;
            this.cbMatchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMatchType.SelectedIndexChanged += this.cbMatchType_SelectedIndexChanged;

            this.Controls.AddRange(new Control[]
            {
                this.lblKeyword, this.lblKeywordValue, this.lblPrice, this.txtPrice, this.lblPaused, this.cbPaused,
                this.lblMatchType, this.cbMatchType, this.lblLinkUrl, this.txtLinkUrl, this.lblMobileLinkUrl,
                this.txtMobileLinkUrl
            });
            this.Name = "PhoenixMonitorEditor";
            this.Size = new Size(800, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
