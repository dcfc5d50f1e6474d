/*
 * Shows the properties of the selected ad groups and writes the user's edits back through the base
 * editor's SetProperty and SetMulityObjProperties. The base class calls one of the four
 * Set*ModeControlValue methods to fill the controls for a single, multiple, all or empty
 * selection. Each of them sets the shared ignoreEvent flag while it fills controls, so the change
 * handlers skip writing those values back. The exclude-word label summarizes the words of the
 * whole selection, and clicking it opens a dialog that returns only the ad groups whose words
 * changed. A culture change reloads the localized texts and then refreshes every control from the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using EditorControlLib;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class PhoenixAdGroupEditor : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// Serves two purposes: it is the price shown when nothing is set, and it is the numeric
        /// format string, so 1.5 is shown as "1.50".
        /// </summary>
        private const string DefaultMultiDisplayText = "0.00";

        /// <summary>
        /// Owns toolTip1, which is created with it in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAdgroupName;
        private SEMObjectInputTypePropertyEditor txtUnitName;
        private System.Windows.Forms.Label label1;
        private SEMObjectInputTypePropertyEditor txtMaxPrice;
        private System.Windows.Forms.Label excludeKeywordLabel;
        private System.Windows.Forms.Label lblExcludeWords;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbPaused;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAdgroupNameValue;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Only UpdateExcludeWordStatus assigns this, at its end. Its multi-select branches return
        /// before that point, so in those cases it keeps its earlier value.
        /// </summary>
        public string[] ExactNegativeWord
        { get; private set; }

        /// <summary>
        /// Chains to the main constructor with no selection and no parent source.
        /// </summary>
        public PhoenixAdGroupEditor()
            : this(null, null)
        {
            this.ExactNegativeWord = null;
        }

        public PhoenixAdGroupEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            this.ExactNegativeWord = null;
            // Must run before the SetControlBaseValue calls below, because the editors they
            // configure are created inside it.
            InitializeComponent();
            // Each box shows and stores the ad group property it edits; the price box takes numbers only.
            this.txtUnitName.SetControlBaseValue(SR.AdGroup_Editor_UnitName_Default, SR.Editor_MultiSelected_Value,
                PhoenixAdGroupProperty.Name.ToString(), 0);
            this.txtMaxPrice.SetControlBaseValue(EditorMode.Double, SR.AdGroup_Editor_MaxPrice_Default, SR.Editor_MultiSelected_Value,
                PhoenixAdGroupProperty.MaxPrice.ToString(), 0);
            // When the price box loses focus in multi mode, it uses "0.00" as its default through
            // this callback.
            this.txtMaxPrice.GetMultiDefaultValueLeaveFunc = GetMulAdGroupDefaultLeaveMaxPrice;

            BindControlData();
        }

        /// <summary>
        /// The base handler runs only while the editor is visible, but the localized texts are
        /// reapplied in every case. Because of that, a hidden editor is still up to date when it is
        /// shown again.
        /// </summary>
        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            if (this.Visible)
            {
                base.CultureChangedHandler(sender, e);
            }

            Shared.CultureChanger.CultureChanger.Instance.ApplyCultureToForm(this);

            // Runs before the combo box list is refilled below, so that list is read after the
            // string reload.
            PhoenixObjectUtils.ReLoadStringValues();

            this.txtUnitName.DefaultSingleDisplayText = SR.AdGroup_Editor_UnitName_Default;
            this.txtUnitName.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            this.txtMaxPrice.DefaultSingleDisplayText = SR.AdGroup_Editor_MaxPrice_Default;
            this.txtMaxPrice.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;

            // Clearing first keeps the entries from being added twice. Clearing also drops the
            // current choice, which UpdateControlValue restores at the end.
            this.cbPaused.Items.Clear();
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);

            this.lblExcludeWords.Text = SR.Editor_NoneSelected_Value;

            base.UpdateControlValue();
        }

        /// <summary>
        /// Runs the clipboard check only when the selection has a known mode. Invoke runs it on the
        /// control's own thread and waits until it finishes.
        /// </summary>
        protected override void ChangedClipboard()
        {
            SelectedObject targetobj = selectObject as SelectedObject;
            if (targetobj != null && targetobj.SelectMode != SourceMode.Unknown)
            {
                Action action = () => // Action: no parameter, no return
                {
                    ClipboardObject.SingletonInstance.IsAdGroupInClipboard(SearchEngineType.Phoenix);
                };
                this.Invoke(action);
            }
        }

        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set*ModeControlValue set this flag while they fill the combo box, so their own
            // updates are not written back as edits.
            if (ignoreEvent)
            {
                return;
            }
            SelectedObject targetobj = selectObject as SelectedObject;
            PhoenixAdGroup adgroup = targetobj.ActiveObject as PhoenixAdGroup;
            // With a multiple selection every choice is written. With a single ad group, the write
            // and trace happen only when the chosen text maps to a Pause value different from the
            // current one.
            if (targetobj.SelectMode == SourceMode.Multi || targetobj.SelectMode == SourceMode.MultiSelect || (!adgroup.Pause.Equals(PhoenixObjectUtils.GetPaused(cbPaused.Text))))
            {
                Shared.TraceManage.TraceUtils.GetInstance().TraceCommand(this.GetType().Name, Enum.GetName(typeof(PhoenixAdGroupProperty), PhoenixAdGroupProperty.Pause));
                base.SetProperty(PhoenixAdGroupProperty.Pause, PhoenixObjectUtils.GetPaused(cbPaused.Text));
            }
        }
        #region 词组
        /// <summary>
        /// txtunitname got focus
        /// </summary>
        private void txtUnitName_GotFocus(object sender, EventArgs e)
        {
            // Clears the placeholder when the box gets focus, so that typing replaces the prompt
            // text instead of being added to it.
            if (this.txtUnitName.Text == this.txtUnitName.GetDefaultText())
            {
                this.txtUnitName.Text = string.Empty;
            }
        }

        private void txtMaxPrice_GotFocus(object sender, EventArgs e)
        {
            if (this.txtMaxPrice.Text == this.txtMaxPrice.GetDefaultText())
            {
                this.txtMaxPrice.Text = string.Empty;
            }
        }

        /// <summary>
        /// Set control value in single mode
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            // Setting cbPaused.Text below would otherwise raise SelectedIndexChanged and write
            // Pause back to the ad group. The flag is cleared at the end of this method.
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;
            PhoenixAdGroup adgroup = targetObj.ActiveObject as PhoenixAdGroup;

            // set PhoenixAdGroup name
            txtUnitName.SetSource(targetObj);
            txtMaxPrice.SetSource(targetObj);

            //set cbxAdGroupStatus value
            cbPaused.Text = PhoenixObjectUtils.GetPaused(adgroup.Pause);

            UpdateExcludeWordStatus(adgroup.ExcludeWord, adgroup.ExactNegativeWord);

            // A locked ad group disables every input. Otherwise the name and all common controls
            // are enabled, and the clipboard state is checked again.
            if (SEMObjectDesignUtils.IsLocked(adgroup))
            {
                SetControlStatus(false, false);
            }
            else
            {
                SetControlStatus(true, true);
                this.ChangedClipboard();
            }

            // Despite its name, this label shows the ad group's material status text.
            this.lblAdgroupNameValue.Text = MaterialStatusEngine.GetAdGroupStatusText(adgroup.Status);

            ignoreEvent = false;
        }

        /// <summary>
        /// Set control value in multiple mode
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            // Suppresses the change handlers in the same way as single mode.
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;

            // set PhoenixAdGroup name
            txtUnitName.SetSource(targetObj);
            txtMaxPrice.SetSource(targetObj);

            // Shows the price the selected groups share, or the multi-selected text when their
            // prices differ.
            this.txtMaxPrice.Text = GetMulAdgroupDefaultMaxPrice(targetObj.SEMObjects);

            if (SR.Editor_MultiSelected_Value == this.txtMaxPrice.Text)
            {
                this.txtMaxPrice.SetCurrentDoubleNumber();
            }

            //set cmbAdgroupStatus value
            string paused = PhoenixObjectUtils.GetPaused(targetObj);
            // An empty result means the selected groups' pause states give no single value, and a
            // null Text leaves no item chosen.
            cbPaused.Text = string.IsNullOrEmpty(paused) ? null : paused;

            // Passing null makes UpdateExcludeWordStatus read and compare the words of every
            // selected object itself.
            UpdateExcludeWordStatus(null, null);

            // Find returns the first locked object. One locked group therefore disables every
            // control.
            if (targetObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false);
            }
            else
            {
                // With several objects selected the name box stays disabled, while the price,
                // pause and exclude words remain editable.
                SetControlStatus(false, true);
                this.ChangedClipboard();
            }

            string status = PhoenixObjectUtils.GetMaterialStatusText(targetObj);
            // GetMaterialStatusText returns empty when the statuses differ, so the label falls back
            // to the multi-selected text.
            this.lblAdgroupNameValue.Text = string.IsNullOrEmpty(status) ? SR.Editor_MultiSelected_Value : status;

            ignoreEvent = false;
        }

        /// <summary>
        /// Set control value in none mode
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            // With nothing selected, every control is cleared and disabled.
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;

            txtUnitName.SetSource(targetObj);
            txtMaxPrice.SetSource(targetObj);

            //set cmbAdgroupStatus value
            cbPaused.Text = null;

            UpdateExcludeWordStatus(null, null);

            SetControlStatus(false, false);
            this.lblAdgroupNameValue.Text = string.Empty;
            ignoreEvent = false;
        }

        /// <summary>
        /// set control value in all mode
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            // Fills the controls in the same way as SetMultipleModeControlValue: a shared or
            // multi-selected price and pause, compared exclude words, and inputs disabled if any
            // object is locked.
            ignoreEvent = true;

            SelectedObject targetObj = selectObject as SelectedObject;

            // set PhoenixAdGroup name
            txtUnitName.SetSource(targetObj);
            txtMaxPrice.SetSource(targetObj);

            this.txtMaxPrice.Text = GetMulAdgroupDefaultMaxPrice(targetObj.SEMObjects);

            if (SR.Editor_MultiSelected_Value == this.txtMaxPrice.Text)
            {
                this.txtMaxPrice.SetCurrentDoubleNumber();
            }

            //set cmbAdgroupStatus value
            string paused = PhoenixObjectUtils.GetPaused(targetObj);
            cbPaused.Text = string.IsNullOrEmpty(paused) ? null : paused;

            UpdateExcludeWordStatus(null, null);

            if (targetObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                SetControlStatus(false, false);
            }
            else
            {
                SetControlStatus(false, true);
                this.ChangedClipboard();
            }

            string status = PhoenixObjectUtils.GetMaterialStatusText(targetObj);
            this.lblAdgroupNameValue.Text = string.IsNullOrEmpty(status) ? SR.Editor_MultiSelected_Value : status;

            ignoreEvent = false;
        }

        /// <summary>
        /// name enables only the name box. commonStatus enables the status label, the pause combo,
        /// the exclude-word label and the price box. (false, false) disables everything.
        /// </summary>
        private void SetControlStatus(bool name, bool commonStatus)
        {
            this.txtUnitName.Enabled = name;
            lblAdgroupNameValue.Enabled = this.cbPaused.Enabled = this.lblExcludeWords.Enabled
                = this.txtMaxPrice.Enabled = commonStatus;
        }

        #endregion

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws ArgumentException for a name that is not a PhoenixAdGroupProperty
            // member. Properties other than the three listed resolve to a null control.
            PhoenixAdGroupProperty property = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), propertyName);
            Control control;
            switch (property)
            {
                case PhoenixAdGroupProperty.Name:
                    control = this.txtUnitName;
                    break;
                case PhoenixAdGroupProperty.Pause:
                    control = this.cbPaused;
                    break;
                case PhoenixAdGroupProperty.MaxPrice:
                    control = this.txtMaxPrice;
                    break;
                default:
                    control = null;
                    break;
            }
            SelectedEditorControl(control);
        }

        private void lblPasteExcludeKeywords_Click(object sender, EventArgs e)
        {
            if (ignoreEvent)
            {
                return;
            }
            // This assumes the clipboard holds a PhoenixAdGroup. Both the phrase and the exact
            // negative words are written to the selection.
            PhoenixAdGroup adgroup = ClipboardObject.SingletonInstance.AdGroup as PhoenixAdGroup;
            // Both lists are written to every object in the selection. When the pasted phrase
            // words are not null, the status update below shows them directly without reading the
            // selection again.
            base.SetProperty(PhoenixAdGroupProperty.ExcludeWord, adgroup.ExcludeWord);
            base.SetProperty(PhoenixAdGroupProperty.ExactNegativeWord, adgroup.ExactNegativeWord);
            UpdateExcludeWordStatus(adgroup.ExcludeWord, adgroup.ExactNegativeWord);
        }

        private void lblEditExcludeKeywords_Click(object sender, EventArgs e)
        {
            SelectedObject selectedObject = selectObject as SelectedObject;
            List<SEMObjectBase> semobjs = selectedObject.SEMObjects;
            // An empty or missing object list returns before the dialog opens.
            if (semobjs == null || semobjs.Count == 0)
            {
                return;
            }

            // Cast is lazy, so an object that is not a PhoenixAdGroup throws only when the dialog
            // enumerates the sequence. The using block disposes the dialog after it closes.
            using (PhoenixExcludeKeywordEditor editor = new PhoenixExcludeKeywordEditor(semobjs.Cast<PhoenixAdGroup>()))
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    bool valueChanaged = false;

                    List<SEMObjectBase> updatedObjects;
                    List<object> updatedValues;

                    // Each Try method returns only the objects that need an update, with a
                    // matching list of new values. Each object receives the value at the same
                    // position in the list.
                    if (editor.TryGetNegativeWordsNeedUpdate(out updatedObjects, out updatedValues))
                    {
                        valueChanaged = true;
                        base.SetMulityObjProperties(updatedObjects, PhoenixAdGroupProperty.ExcludeWord.ToString(), updatedValues);
                    }

                    if (editor.TryGetExactNegativeWordsNeedUpdate(out updatedObjects, out updatedValues))
                    {
                        valueChanaged = true;
                        base.SetMulityObjProperties(updatedObjects, PhoenixAdGroupProperty.ExactNegativeWord.ToString(), updatedValues);
                    }

                    // The controls are refilled only when one of the two word lists changed. The
                    // trace below is recorded whenever the dialog returns OK.
                    if (valueChanaged)
                    {
                        this.SetControlValue();
                    }

                    GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceCommand(this.GetType().Name, Enum.GetName(typeof(PhoenixAdGroupProperty), PhoenixAdGroupProperty.ExcludeWord));
                }
            }
        }

        /// <summary>
        /// Word lists that are not null are shown directly, together with their tooltip. With null,
        /// the result depends on the selection mode: one object uses the null arrays, and several
        /// objects are compared against the first one. For example, phrase words {a}, {a}, {b} make
        /// the third group mismatch, so the label shows the multi-selected text. The multi-object
        /// branches do not update the tooltip or ExactNegativeWord.
        /// </summary>
        private void UpdateExcludeWordStatus(string[] excludeWords, string[] exactNegativeWords)
        {
            string[] firstExcludeWords = null;
            string[] nextExcludeWords = null;
            string[] firstExactNegativeWords = null;
            string[] nextExactNegativeWords = null;
            if (excludeWords != null)
            {
                lblExcludeWords.Text = PhoenixObjectUtils.GetExcludeWordDisplayText(excludeWords, exactNegativeWords);
                toolTip1.SetToolTip(lblExcludeWords, PhoenixObjectUtils.GetExcludeWordTooltips(excludeWords, exactNegativeWords));
            }
            else
            {
                SelectedObject targetObj = selectObject as SelectedObject;
                switch (targetObj.SelectMode)
                {
                    case SourceMode.Single:
                        this.lblExcludeWords.Text = PhoenixObjectUtils.GetExcludeWordDisplayText(excludeWords, exactNegativeWords);
                        toolTip1.SetToolTip(lblExcludeWords, PhoenixObjectUtils.GetExcludeWordTooltips(excludeWords, exactNegativeWords));
                        break;
                    case SourceMode.Multi:
                    case SourceMode.MultiSelect:
                        int indexMulti = 0;
                        PhoenixAdGroup adGroup = null;
                        foreach (SEMObjectBase selectedObject in targetObj.SEMObjects)
                        {
                            adGroup = selectedObject as PhoenixAdGroup;
                            nextExcludeWords = adGroup.ExcludeWord;
                            nextExactNegativeWords = adGroup.ExactNegativeWord;
                            // The post-increment makes this test true only for the first object,
                            // which becomes the reference. Both its phrase words and its exact
                            // words must match for a later object to count as equal.
                            if (indexMulti++ == 0)
                            {
                                firstExcludeWords = nextExcludeWords;
                                firstExactNegativeWords = nextExactNegativeWords;
                            }
                            else if (!(PhoenixObjectUtils.isEqualWords(firstExcludeWords, nextExcludeWords) && PhoenixObjectUtils.isEqualWords(firstExactNegativeWords, nextExactNegativeWords)))
                            {
                                lblExcludeWords.Text = SR.Editor_MultiSelected_Value;
                                lblExcludeWords.Tag = excludeWords;
                                return;
                            }
                        }
                        // Every object matched the first, so the shared words are shown.
                        lblExcludeWords.Text = PhoenixObjectUtils.GetExcludeWordDisplayText(firstExcludeWords, firstExactNegativeWords);
                        lblExcludeWords.Tag = firstExcludeWords;
                        return;
                    // Without a known selection, the label shows the none-selected text.
                    case SourceMode.Unknown:
                        lblExcludeWords.Text = SR.Editor_NoneSelected_Value;
                        break;
                    default:
                        break;
                }
            }
            // Reached from the direct path and from the Single, Unknown and default cases.
            lblExcludeWords.Tag = excludeWords;
            this.ExactNegativeWord = exactNegativeWords;
        }

        /// <summary>
        /// Returns "0.00" for any list.
        /// </summary>
        private static string GetMulAdGroupDefaultLeaveMaxPrice(IList<SEMObjectBase> semobject)
        {
            return DefaultMultiDisplayText;
        }

        /// <summary>
        /// 获取推广物组出价默认值
        /// </summary>
        /// <param name="semObjs">推广物组列表</param>
        /// <returns>出价默认值</returns>
        private string GetMulAdgroupDefaultMaxPrice(IList<SEMObjectBase> semObjs)
        {
            //初始输入框为空，默认0.00
            if (this.txtMaxPrice.isRealEmpty)
            {
                //清除之前的数据
                this.txtMaxPrice.SetPreviousString(DefaultMultiDisplayText);
                // A box that is truly empty shows the default price without comparing the selected
                // groups.
                return DefaultMultiDisplayText;
            }

            // Formats each group's price and keeps the first as the reference; a null price counts
            // as "0.00". For example, prices 1.5, null and 1.5 give "1.50", "0.00" and "1.50". The
            // second differs from the first, so the method returns the multi-selected text. An
            // empty list keeps "0.00".
            string commonPriceText = DefaultMultiDisplayText;
            int indexMulti = 0;
            object maxPrice = null;
            string priceText = string.Empty;
            foreach (SEMObjectBase adGroup in semObjs)
            {
                maxPrice = ((PhoenixAdGroup)adGroup).MaxPrice;
                // The cast unboxes, so a price that is not null must be stored as a double. Prices
                // are compared by their two-decimal text, so 1.001 and 1.004 both become "1.00"
                // and count as equal.
                priceText = (maxPrice == null) ? DefaultMultiDisplayText : ((double)maxPrice).ToString(DefaultMultiDisplayText);
                if (indexMulti == 0)
                {
                    commonPriceText = priceText;
                    indexMulti++;
                }
                else if (commonPriceText != priceText)
                {
                    // Once two prices differ, commonPriceText stays empty for the rest of the loop.
                    // indexMulti is 1 from then on, so every later price compares against the
                    // empty string, never matches, and cannot restore a common value.
                    commonPriceText = string.Empty;
                }
            }

            // An empty text means the prices differ.
            if (string.IsNullOrEmpty(commonPriceText))
            {
                return SR.Editor_MultiSelected_Value;
            }

            //默认值置空
            if (commonPriceText.Equals(DefaultMultiDisplayText))
            {
                // A shared default price stores "0.00" as the box's previous text, the same as the
                // empty-box path.
                this.txtMaxPrice.SetPreviousString(DefaultMultiDisplayText);
            }

            return commonPriceText;
        }

        public override void ShowAdvancedReplaceText()
        {
            LogUtil.Info("Replacing Text for adgroup(s) begins");
            // Hands the editor and the current selection to the shared helper, with a log entry
            // before and after.
            PhoenixEditorUtils.ShowAdvancedReplaceText(this, selectObject as SelectedObject);
            LogUtil.Info("Replacing Text for adgroup(s) completes");
        }

        public override void ShowAdvancedAppendText()
        {
            LogUtil.Info("Appending Text for adgroup(s) begins");
            // Works the same way as ShowAdvancedReplaceText, using the append helper.
            PhoenixEditorUtils.ShowAdvancedAppendText(this, selectObject as SelectedObject);
            LogUtil.Info("Appending Text for adgroup(s) completes");
        }

        #region Release source

        #region IDisposable 成员

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose. The culture event is
            // unsubscribed on both paths, before the base class releases the control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls and applies localized layout and tooltips from the resource
        /// manager. It also connects the two GotFocus handlers, the exclude-word label's Click to
        /// the edit dialog, and the pause combo's change handler. The combo uses DropDownList
        /// style, so only the PAUSED values can be chosen. It starts with that list, which
        /// CultureChangedHandler rebuilds later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoenixAdGroupEditor));
            this.lblAdgroupName = new System.Windows.Forms.Label();
            this.txtUnitName = new SEMObjectInputTypePropertyEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaxPrice = new SEMObjectInputTypePropertyEditor();
            this.excludeKeywordLabel = new System.Windows.Forms.Label();
            this.lblExcludeWords = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPaused = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAdgroupNameValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblAdgroupName
            // 
            resources.ApplyResources(this.lblAdgroupName, "lblAdgroupName");
            this.lblAdgroupName.Font = null;
            this.lblAdgroupName.ForeColor = System.Drawing.Color.DimGray;
            this.lblAdgroupName.Name = "lblAdgroupName";
            this.toolTip1.SetToolTip(this.lblAdgroupName, resources.GetString("lblAdgroupName.ToolTip"));
            // 
            // txtUnitName
            // 
            this.txtUnitName.AccessibleDescription = null;
            resources.ApplyResources(this.txtUnitName, "txtUnitName");
            this.txtUnitName.AllowNullValue = false;
            this.txtUnitName.BackgroundImage = null;
            this.txtUnitName.DefaultMultiDisplayText = null;
            this.txtUnitName.DefaultSingleDisplayText = null;
            this.txtUnitName.Font = null;
            this.txtUnitName.GetMultiDefaultValueFunc = null;
            this.txtUnitName.GetMultiDefaultValueLeaveFunc = null;
            this.txtUnitName.GetSignDefaultValueFunc = null;
            this.txtUnitName.IsTypeError = false;
            this.txtUnitName.MaxByteLength = 0;
            this.txtUnitName.MaxDouble = null;
            this.txtUnitName.MinDouble = null;
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.GotFocus += new System.EventHandler(this.txtUnitName_GotFocus);
            this.toolTip1.SetToolTip(this.txtUnitName, resources.GetString("txtUnitName.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtMaxPrice
            // 
            this.txtMaxPrice.AccessibleDescription = null;
            resources.ApplyResources(this.txtMaxPrice, "txtMaxPrice");
            this.txtMaxPrice.AllowNullValue = false;
            this.txtMaxPrice.BackgroundImage = null;
            this.txtMaxPrice.DefaultMultiDisplayText = null;
            this.txtMaxPrice.DefaultSingleDisplayText = null;
            this.txtMaxPrice.Font = null;
            this.txtMaxPrice.GetMultiDefaultValueFunc = null;
            this.txtMaxPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtMaxPrice.GetSignDefaultValueFunc = null;
            this.txtMaxPrice.IsTypeError = false;
            this.txtMaxPrice.MaxByteLength = 0;
            this.txtMaxPrice.MaxDouble = null;
            this.txtMaxPrice.MinDouble = null;
            this.txtMaxPrice.Name = "txtMaxPrice";
            this.txtMaxPrice.GotFocus += new System.EventHandler(this.txtMaxPrice_GotFocus);
            this.toolTip1.SetToolTip(this.txtMaxPrice, resources.GetString("txtMaxPrice.ToolTip"));
            // 
            // excludeKeywordLabel
            // 
            this.excludeKeywordLabel.AccessibleDescription = null;
            resources.ApplyResources(this.excludeKeywordLabel, "excludeKeywordLabel");
            this.excludeKeywordLabel.Font = null;
            this.excludeKeywordLabel.ForeColor = System.Drawing.Color.DimGray;
            this.excludeKeywordLabel.Name = "excludeKeywordLabel";
            this.toolTip1.SetToolTip(this.excludeKeywordLabel, resources.GetString("excludeKeywordLabel.ToolTip"));
            // 
            // lblExcludeWords
            // 
            resources.ApplyResources(this.lblExcludeWords, "lblExcludeWords");
            this.lblExcludeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExcludeWords.Font = null;
            this.lblExcludeWords.ForeColor = System.Drawing.Color.Blue;
            this.lblExcludeWords.Name = "lblExcludeWords";
            this.lblExcludeWords.Click += new System.EventHandler(this.lblEditExcludeKeywords_Click);
            this.toolTip1.SetToolTip(this.lblExcludeWords, resources.GetString("lblExcludeWords.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // cbPaused
            // 
            this.cbPaused.AccessibleDescription = null;
            this.cbPaused.AccessibleName = null;
            resources.ApplyResources(this.cbPaused, "cbPaused");
            this.cbPaused.BackgroundImage = null;
            this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaused.Font = null;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            this.toolTip1.SetToolTip(this.cbPaused, resources.GetString("cbPaused.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = null;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // lblAdgroupNameValue
            // 
            resources.ApplyResources(this.lblAdgroupNameValue, "lblAdgroupNameValue");
            this.lblAdgroupNameValue.BackColor = System.Drawing.Color.Transparent;
            this.lblAdgroupNameValue.ForeColor = System.Drawing.Color.Black;
            this.lblAdgroupNameValue.Name = "lblAdgroupNameValue";
            this.toolTip1.SetToolTip(this.lblAdgroupNameValue, resources.GetString("lblAdgroupNameValue.ToolTip"));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.panel1.BackgroundImage = null;
            this.panel1.Font = null;
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // PhoenixAdGroupEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblExcludeWords);
            this.Controls.Add(this.excludeKeywordLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAdgroupNameValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbPaused);
            this.Controls.Add(this.txtMaxPrice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUnitName);
            this.Controls.Add(this.lblAdgroupName);
            this.Font = null;
            this.Name = "PhoenixAdGroupEditor";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
