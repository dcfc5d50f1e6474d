/*
 * Edits the five name and URL pairs of sub-link ads in a WinForms panel, together with byte
 * counters, buttons that open saved links, a status label, a paused combo box and a preview. The
 * constructor runs the designer setup and then gathers the designer fields into slot arrays. It
 * configures each edit, maps every name and URL property to its edit, and wires the events. The
 * base editor calls one of four mode setters for the current selection, and each pushes the
 * selection into all ten edits, the online buttons and the preview before it fills the status and
 * paused values. After that, typing refreshes the counters and preview from the live text, the
 * paused combo writes Pause back through SetProperty, and a culture change rebuilds the texts and
 * reloads the values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using System.ComponentModel;
using GarveRel.Search.Presentation.EditorControl;
using System.Collections.Generic;
using System.Drawing;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.PhoenixManagementObjects.Design
{
	public partial class PhoenixSublinkAdEditor : GarveRel.SEMObjects.Design.SEMObjectGenericNoControlEditorBase
	{
		#region 内部变量

		/// <summary>
		/// Kept index-aligned with the name edits, count labels and online buttons, so slot i of
		/// each array is the same sub-link. Reordering one array without the others pairs the wrong
		/// controls.
		/// </summary>
		private static readonly PhoenixSublinkAdProperty[] ALL_NAME_PROPERTIES
			= new PhoenixSublinkAdProperty[] {
				PhoenixSublinkAdProperty.Sublink1,
				PhoenixSublinkAdProperty.Sublink2,
				PhoenixSublinkAdProperty.Sublink3,
				PhoenixSublinkAdProperty.Sublink4,
				PhoenixSublinkAdProperty.Sublink5};

		/// <summary>
		/// Index-aligned with the URL edits and URL count labels in the same way as the name
		/// properties.
		/// </summary>
		private static readonly PhoenixSublinkAdProperty[] ALL_URL_PROPERTIES
			= new PhoenixSublinkAdProperty[] {
				PhoenixSublinkAdProperty.Sublink1URL,
				PhoenixSublinkAdProperty.Sublink2URL,
				PhoenixSublinkAdProperty.Sublink3URL,
				PhoenixSublinkAdProperty.Sublink4URL,
				PhoenixSublinkAdProperty.Sublink5URL};

		/// <summary>
		/// Bounds every per-slot loop, so it must equal the length of each slot array; a larger
		/// value indexes past the arrays and a smaller one leaves slots untouched.
		/// </summary>
		private const int SUBLINK_COUNT = 5;
		private const int EDITS_COUNT = 10;

		/// <summary>
		/// Filled from the designer fields by InitControlCollection and null before it runs, as are
		/// the other control arrays below.
		/// </summary>
		private PhoenixBaiduTextInputEditor[] _allNameEdits;
		private PhoenixBaiduTextInputEditor[] _allUrlEdits;
		/// <summary>
		/// Holds the ten edits, names at 0 to 4 and URLs at 5 to 9, for the steps that treat every
		/// edit alike: text events, loading from the selection and error display.
		/// </summary>
		private List<PhoenixBaiduTextInputEditor> _allEdits;

		/// <summary>
		/// Slot i of each of these arrays belongs to the same sub-link as slot i of the edit
		/// arrays.
		/// </summary>
		private Label[] _nameCharCountLabels;
		private Label[] _urlCharCountLabels;
		private Button[] _onlineBtns;

		/// <summary>
		/// Filled once in InitControls with the ten name and URL properties only. Any other
		/// property, such as Pause, has no entry, so SelectedEditorControl ignores it.
		/// </summary>
		private Dictionary<PhoenixSublinkAdProperty, Control> _allControlsDict
			= new Dictionary<PhoenixSublinkAdProperty, Control>();

		/// <summary>
		/// One popup control is shared by all five buttons, and each click overwrites its link
		/// before showing it.
		/// </summary>
		private OnlineViewControl _onlineControl = new OnlineViewControl();
		#endregion

		#region 构造函数
		public PhoenixSublinkAdEditor()
		{
			// The designer fields must exist before InitControls, because it gathers them into the
			// slot arrays.
			InitializeComponent();
			InitControls();
		}
		#endregion

		#region 私有属性
		 /// <summary>
		 /// Callers use the result without a null check, so they need the base selection to be a
		 /// SelectedObject.
		 /// </summary>
		 private SelectedObject SelectedObject {
			get {
				return this.selectObject as SelectedObject;
			}
		}

		 /// <summary>
		 /// Set once in InitSublinkAdPreview. The editor and the preview control hold the same
		 /// instance, so values given to the tool here are the ones the control works from.
		 /// </summary>
		 private SublinkAdPreviewTool SublinkAdPreviewTool { get; set; }
		#endregion

		#region 内部方法
		/// <summary>
		/// Prepares the edits, the property map, the texts, the events and the preview, in that
		/// order. BindEvent comes after SetAllText, so filling the paused items cannot reach the
		/// paused handler while no handler is attached yet.
		/// </summary>
		private void InitControls()
		{
			// Must run first: the loops below index the arrays it builds.
			InitControlCollection();

			for (int i = 0; i < SUBLINK_COUNT; i++) {
				// Name edits are configured with a limit of 255 and URL edits with 2000.
				_allNameEdits[i].SetControlBaseValue(string.Empty, string.Empty, ALL_NAME_PROPERTIES[i].ToString(), 255);
				// Dictionary.Add throws on a duplicate key, so InitControls may run only once per
				// instance. Each property maps to one control.
				_allControlsDict.Add(ALL_NAME_PROPERTIES[i], _allNameEdits[i]);
			}
			for (int i = 0; i < SUBLINK_COUNT; i++) {
				// Each edit receives its property name as a string, which ties it to one property
				// of the ad.
				_allUrlEdits[i].SetControlBaseValue(string.Empty, string.Empty, ALL_URL_PROPERTIES[i].ToString(), 2000);
				_allControlsDict.Add(ALL_URL_PROPERTIES[i], _allUrlEdits[i]);
			}

			SetAllText();

			BindEvent();

			// The preview tool is created last, after the events are bound, so it exists before
			// any later text change calls UpdateAdPreview.
			InitSublinkAdPreview();
		}

		/// <summary>
		/// Copies the designer fields into the arrays in slot order 1 to 5. The order within every
		/// array must match ALL_NAME_PROPERTIES and ALL_URL_PROPERTIES.
		/// </summary>
		private void InitControlCollection()
		{
			this._allNameEdits = new PhoenixBaiduTextInputEditor[] {
				this.editName1,
				this.editName2,
				this.editName3,
				this.editName4,
				this.editName5,
			};

			this._allUrlEdits = new PhoenixBaiduTextInputEditor[] {
				this.editUrl1,
				this.editUrl2,
				this.editUrl3,
				this.editUrl4,
				this.editUrl5,
			};

			this._allEdits = new List<PhoenixBaiduTextInputEditor>();
			this._allEdits.AddRange(this._allNameEdits);
			this._allEdits.AddRange(this._allUrlEdits);

			this._nameCharCountLabels = new Label[] {
				this.labelCharCountName1,
				this.labelCharCountName2,
				this.labelCharCountName3,
				this.labelCharCountName4,
				this.labelCharCountName5,
			};

			this._urlCharCountLabels = new Label[] {
				this.labelCharCountUrl1,
				this.labelCharCountUrl2,
				this.labelCharCountUrl3,
				this.labelCharCountUrl4,
				this.labelCharCountUrl5,
			};

			this._onlineBtns = new Button[] {
				this.btnOnline1,
				this.btnOnline2,
				this.btnOnline3,
				this.btnOnline4,
				this.btnOnline5,
			};
		}

		/// <summary>
		/// Reads the SR strings at call time, so it is run both at construction and after a culture
		/// change.
		/// </summary>
		private void SetAllText()
		{
			foreach (var edit in this._allNameEdits) {
				edit.DefaultSingleDisplayText = SR.Ad_Editor_Public_Default;
				edit.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
			}

			foreach (var edit in this._allUrlEdits) {
				edit.DefaultSingleDisplayText = SR.Ad_Editor_LinkUrl_Default;
				edit.DefaultMultiDisplayText = SR.Editor_MultiSelected_Value;
			}

			// The items are cleared before they are added, so repeat calls replace the paused
			// options instead of duplicating them.
			this.comboBoxPaused.Items.Clear();
			this.comboBoxPaused.Items.AddRange(PhoenixObjectUtils.PAUSED);
		}

		/// <summary>
		/// Each += adds a further subscription, so a second call would run every handler twice.
		/// </summary>
		private void BindEvent()
		{
			foreach (var edit in this._allEdits) {
				edit.TextChanged += new EventHandler(edit_TextChanged);
			}
			foreach (var edit in this._allUrlEdits) {
				edit.Leave += new EventHandler(urlEdit_Leave);
			}
			foreach (var button in this._onlineBtns) {
				button.Click += new EventHandler(btnOnlineUrl_Click);
			}
			this.comboBoxPaused.SelectedIndexChanged += new EventHandler(comboBoxPaused_SelectedIndexChanged);
		}

		private void InitSublinkAdPreview()
		{
			this.SublinkAdPreviewTool = new SublinkAdPreviewTool();
			this.sublinkAdPreview.SublinkAdPreviewTool = this.SublinkAdPreviewTool;
		}
		#endregion

		#region 事件响应

		/// <summary>
		/// Fires for any of the ten edits, and both refreshes cover all slots, so the sender is not
		/// needed.
		/// </summary>
		private void edit_TextChanged(object sender, EventArgs e)
		{
			// Counters and preview are refreshed on every keystroke from the live edit text, not
			// from the saved object.
			UpdateCharCountLebels();
			UpdateAdPreview();
		}

		private void urlEdit_Leave(object sender, EventArgs e)
		{
			// Wired only to the URL edits, so the cast holds. The handler reads CurrentString but
			// writes through Text.
			var edit = sender as PhoenixBaiduTextInputEditor;
			string linkUrl = edit.CurrentString;
			if (!string.IsNullOrEmpty(linkUrl)) {
				// Only non-empty text gets the prefix, so a cleared URL stays empty.
				edit.Text = SEMObjectDesignUtils.AutoHttpPrefix(linkUrl);
			}
		}

		/// <summary>
		/// Tag is the saved URL stored by AdjustOnlineBtnsVisibility, not the text in the edit.
		/// </summary>
		private void btnOnlineUrl_Click(object sender, EventArgs e)
		{
			var button = sender as Button;
			var linkUrl = button.Tag as string;
			// Tag is null for a hidden button, so a click with no saved link does nothing.
			if (linkUrl != null) {
				OnlineUrlPopup(linkUrl, button);
			}
		}

		private void comboBoxPaused_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Set while the editor loads values into the combo box, so that loading does not write
			// Pause back to the objects.
			if (this.ignoreEvent) return;

			// sublinkAd is used only in the single-mode branch below.
			var modeObj = this.selectObject as SelectedObject;
			var sublinkAd = modeObj.ActiveObject as PhoenixSublinkAd;

			// Turns the chosen combo text back into the bool that is stored on the ad.
			bool paused = PhoenixObjectUtils.GetPaused(this.comboBoxPaused.Text);

			// Any SelectMode other than Same, Others or Single falls through all three branches
			// and writes nothing.
			if (modeObj.SelectMode == SourceMode.Same)
			{
				// Same and Others modes always write, because the combo text may stand for several
				// objects with differing states.
				this.SetProperty(PhoenixSublinkAdProperty.Pause, paused);
				return;
			}
			if (modeObj.SelectMode == SourceMode.Others)
			{
				this.SetProperty(PhoenixSublinkAdProperty.Pause, paused);
				return;
			}
			if (modeObj.SelectMode == SourceMode.Single)
			{
				// In single mode the write happens only on a real change, which avoids marking an
				// unchanged ad as modified.
				if (sublinkAd.Pause != paused)
				{
					this.SetProperty(PhoenixSublinkAdProperty.Pause, paused);
				}
				return;
			}
		}

		/// <summary>
		/// Feeds the preview tool from the live edits through GetEditSublinkValues, not from the
		/// saved ad.
		/// </summary>
		private void UpdateAdPreview()
		{
			var selectedObject = this.selectObject as SelectedObject;
			// The preview shows one ad, so it is updated only in single mode.
			if (selectedObject.SelectMode == SourceMode.Single) {
				this.SublinkAdPreviewTool.SetSublinkValuesWithKeyValuePairs(this.GetEditSublinkValues());
				this.sublinkAdPreview.UpdatePreview();
			}
		}

		/// <summary>
		/// Builds the ordered name and URL pairs that the preview tool takes while the user is
		/// typing.
		/// </summary>
		private List<KeyValuePair<string, string>> GetEditSublinkValues()
		{
			var editValues = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < SUBLINK_COUNT; i++)
			{
				string name = this._allNameEdits[i].CurrentString;
				string url = this._allUrlEdits[i].CurrentString;
				// A slot with an empty name is skipped, so later pairs move up. For example, names
				// in slots 1 and 3 give a two-item list. A missing URL becomes an empty string,
				// never null.
				if (!string.IsNullOrEmpty(name)) {
					editValues.Add(new KeyValuePair<string, string>(name, string.IsNullOrEmpty(url)? string.Empty : url));
				}
			}
			return editValues;
		}

		/// <summary>
		/// Rewrites all ten labels on each call. The 16 and 1024 are only display text, and input
		/// is limited by the 255 and 2000 set in InitControls.
		/// </summary>
		private void UpdateCharCountLebels()
		{
			for (int i = 0; i < SUBLINK_COUNT; i++)
			{
				var curStr = this._allNameEdits[i].CurrentString;
				// Name bytes are counted after trimming wildcards and line breaks. URLs are
				// counted as typed. The shown maxima are 16 and 1024.
				this._nameCharCountLabels[i].Text = SR.Ad_Editor_Count_Text(curStr.TrimWildcardAndEnter().GetByteCount().ToString(),
					16.ToString());
			}
			for (int i = 0; i < SUBLINK_COUNT; i++)
			{
				var curStr = this._allUrlEdits[i].CurrentString;
				this._urlCharCountLabels[i].Text = SR.Ad_Editor_Count_Text(curStr.GetByteCount().ToString(),
					1024.ToString());
			}
		}

		/// <summary>
		/// The link and title are set before CreatePopup, so the popup shows the clicked button's
		/// link, placed relative to that button.
		/// </summary>
		private void OnlineUrlPopup(string linkUrl, Button btnOnline)
		{
			_onlineControl.LinkUrl = linkUrl;
			_onlineControl.SetTitle(SR.Online_Title);
			PopupMenuTool.CreatePopup(_onlineControl, btnOnline, PopupLocation.Bottom, PopupAlignment.Left, Color.FromArgb(255, 126, 174, 213), new Point(0, 1));
		}

		/// <summary>
		/// Shows a button only for a slot whose saved name and URL are both non-empty, and stores
		/// the URL in Tag for the click handler.
		/// </summary>
		private void AdjustOnlineBtnsVisibility()
		{
			var selectedObject = this.selectObject as SelectedObject;

			// Buttons reflect the saved values, not the edits, so an unsaved URL cannot be opened.
			if (selectedObject.SelectMode == SourceMode.Single) {
				var sublinkAd = selectedObject.ActiveObject as PhoenixSublinkAd;
				if (sublinkAd != null) {
					// Taken from the saved values of the ad rather than from the edits.
					var keyValuePairs = sublinkAd.GetOldSublinkKeyValuePairList();

					for (int i = 0; i < SUBLINK_COUNT; i++) {
						// Indexes 0 to 4 directly, so the saved list must hold at least five
						// entries, including empty ones.
						var keyValue = keyValuePairs[i];
						// A button is shown only when both the name and the URL are present.
						if (!string.IsNullOrEmpty(keyValue.Key) && !string.IsNullOrEmpty(keyValue.Value)) { 
							this._onlineBtns[i].Visible = true;
							this._onlineBtns[i].Tag = keyValue.Value;
						}
						else {
							this._onlineBtns[i].Visible = false;
							this._onlineBtns[i].Tag = null;
						}
					}

					// In single mode with a non-sub-link active object, the buttons keep their
					// previous state.
					return;
				}
			}
			else {
				// With zero or several objects, no single saved link applies, so every button is
				// hidden.
				foreach (var btn in this._onlineBtns) {
					btn.Visible = false;
				}
			}
		}

		/// <summary>
		/// Shared by all four mode setters. It loads the edits, then the buttons, then the preview,
		/// and runs while ignoreEvent is raised.
		/// </summary>
		private void SetAllControlValue()
		{
			foreach (var edit in this._allEdits) {
				// Every edit takes its value from the selection before the preview is rebuilt, so
				// the preview reads current values.
				edit.SetSource(SelectedObject);
			}

			this.AdjustOnlineBtnsVisibility();

			// Here the preview takes the whole selection, whereas typing feeds it edit values
			// through GetEditSublinkValues.
			this.SublinkAdPreviewTool.SetSelectedObject(this.SelectedObject);
			this.sublinkAdPreview.UpdatePreview();
		}

		/// <summary>
		/// Needs the active object to be a PhoenixSublinkAd, because sublinkAd is used without a
		/// null check.
		/// </summary>
		private void SingleModeSetContorlValue()
		{
			var sublinkAd = this.SelectedObject.ActiveObject as PhoenixSublinkAd;

			// A locked ad disables the whole panel, including the paused box.
			this.Enabled = !sublinkAd.IsLocked();

			this.labelStatus.Text = MaterialStatusEngine.GetSublinkAdStatusText(sublinkAd.Status);
			// Setting Text can raise SelectedIndexChanged, which the caller's ignoreEvent flag
			// stops from writing Pause.
			this.comboBoxPaused.Text = PhoenixObjectUtils.GetPaused(sublinkAd.Pause);
		}

		/// <summary>
		/// Used for both the multiple and the all selection modes, and reads state across every
		/// selected object.
		/// </summary>
		private void MultiModeSetContorlValue()
		{
			// Any one locked object in the selection disables editing for all of them.
			this.Enabled = !this.SelectedObject.SEMObjects.Any(o => o.IsLocked());

			string matarilStatus = PhoenixObjectUtils.GetMaterialStatusText(this.SelectedObject);
			// An empty status means the objects differ, so the multi-value text is shown instead.
			this.labelStatus.Text = string.IsNullOrEmpty(matarilStatus) ? SR.Editor_MultiSelected_Value : matarilStatus;
			string paused = PhoenixObjectUtils.GetPaused(this.SelectedObject);
			// An empty result clears the combo box, which shows no state for a mixed selection.
			this.comboBoxPaused.Text = string.IsNullOrEmpty(paused) ? null : paused;
		}
		#endregion

		#region 公共方法

		protected override void SetSingleModeControlValue()
		{
			// Raised around loading so that control events do not write values back. All four mode
			// setters follow this pattern.
			this.ignoreEvent = true;

			this.SetAllControlValue();
			this.SingleModeSetContorlValue();

			this.ignoreEvent = false;
		}

		/// <summary>
		/// Loads through the same path as the other modes so that every edit takes on the empty
		/// selection.
		/// </summary>
		protected override void SetNoneModeControlValue()
		{
			this.ignoreEvent = true;

			this.SetAllControlValue();

			this.labelStatus.Text = string.Empty;
			this.comboBoxPaused.Text = null;
			// With nothing selected, the panel is disabled after the edits are cleared.
			this.Enabled = false;

			this.ignoreEvent = false;
		}

		protected override void SetMultipleModeControlValue()
		{
			this.ignoreEvent = true;

			this.SetAllControlValue();
			this.MultiModeSetContorlValue();

			this.ignoreEvent = false;
		}

		/// <summary>
		/// All mode shows the same multi-object state as multiple mode.
		/// </summary>
		protected override void SetAllModeControlValue()
		{
			this.ignoreEvent = true;

			this.SetAllControlValue();
			this.MultiModeSetContorlValue();

			this.ignoreEvent = false;
		}

		/// <summary>
		/// propertyName must be the name of a PhoenixSublinkAdProperty value.
		/// </summary>
		public override void SelectedEditorControl(string propertyName)
		{
			// Enum.Parse throws on a name outside PhoenixSublinkAdProperty. A valid property with
			// no control here is ignored.
			var property = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), propertyName);

			Control control;
			if (this._allControlsDict.TryGetValue(property, out control)) {
				base.SelectedEditorControl(control);
			}
		}

		/// <summary>
		/// Adds nothing to the base behaviour.
		/// </summary>
		protected override void SetProperty(object obj, string propertyName, object currentValue)
		{
			base.SetProperty(obj, propertyName, currentValue);
		}
		
		protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
		{
			// The base handler runs only while visible, but local texts are always reapplied so a
			// hidden editor is correct when shown.
			if (this.Visible) {
				base.CultureChangedHandler(sender, e);
			}

			CultureChanger.Instance.ApplyCultureToForm(this);
			// Strings are reloaded before SetAllText, which refills the paused items from
			// PhoenixObjectUtils.PAUSED.
			PhoenixObjectUtils.ReLoadStringValues();

			this.SetAllText();
			// Values are reloaded after the item list is rebuilt so the paused text matches the
			// new culture.
			this.UpdateControlValue();
		}

		/// <summary>
		/// Every edit receives the whole list, names and URLs alike.
		/// </summary>
		public override void SetAllTextBoxErrors(GarveRel.SEMObjects.SEMObjectPropertyErrorResultList errors)
		{
			// Each edit picks its own errors from the shared list.
			foreach (var edit in this._allEdits) {
				edit.SetErrorInfo(errors); 
			}
		}

		/// <summary>
		/// The log lines bracket the dialog call, so an entry without its matching end line marks a
		/// call that did not return.
		/// </summary>
		public override void ShowAdvancedReplaceText()
		{
			LogUtil.Info("Replacing Text for sublinkAd(s) begins");

			PhoenixEditorUtils.ShowAdvancedReplaceText(this, this.selectObject as SelectedObject);

			LogUtil.Info("Replacing Text for sublinkAd(s) completes");
		}

		public override void ShowAdvancedAppendText()
		{
			LogUtil.Info("Appending Text for sublinkAd(s) begins");

			PhoenixEditorUtils.ShowAdvancedAppendText(this, this.selectObject as SelectedObject);

			LogUtil.Info("Appending Text for sublinkAd(s) completes");
		}

		/// <summary>
		/// Runs the URL replace on the current selection, with the same log bracketing as the text
		/// actions above.
		/// </summary>
		public override void ShowAdvancedUrl()
		{
			LogUtil.Info("Advanced URL replacing for sublinkAd(s) begins.");

			PhoenixEditorUtils.ShowAdvancedReplaceUrl(this, this.selectObject as SelectedObject);

			LogUtil.Info("Advanced URL replacing for sublinkAd(s) completes.");
		}

		#endregion

		/// <summary>
		/// The null check guards the container field, which InitializeComponent does not create.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a grid whose row is the slot index. Column 2 holds the name edit, 3 the name
		/// counter, 5 the URL edit, 6 the online button and 7 the URL counter, with static labels
		/// in columns 0, 1 and 4. Text and sizes come from the resource file, and layout is
		/// suspended until every control is added.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoenixSublinkAdEditor));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.editName1 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.editUrl5 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.editUrl4 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.editUrl3 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.editUrl2 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label4 = new System.Windows.Forms.Label();
			this.editUrl1 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label5 = new System.Windows.Forms.Label();
			this.editName5 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.editName2 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.editName4 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.editName3 = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.labelCharCountName1 = new System.Windows.Forms.Label();
			this.labelCharCountName2 = new System.Windows.Forms.Label();
			this.labelCharCountName3 = new System.Windows.Forms.Label();
			this.labelCharCountName4 = new System.Windows.Forms.Label();
			this.labelCharCountName5 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.btnOnline1 = new System.Windows.Forms.Button();
			this.btnOnline2 = new System.Windows.Forms.Button();
			this.btnOnline3 = new System.Windows.Forms.Button();
			this.btnOnline4 = new System.Windows.Forms.Button();
			this.btnOnline5 = new System.Windows.Forms.Button();
			this.labelCharCountUrl1 = new System.Windows.Forms.Label();
			this.labelCharCountUrl2 = new System.Windows.Forms.Label();
			this.labelCharCountUrl3 = new System.Windows.Forms.Label();
			this.labelCharCountUrl4 = new System.Windows.Forms.Label();
			this.labelCharCountUrl5 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panelRightGrayLine = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.comboBoxPaused = new System.Windows.Forms.ComboBox();
			this.sublinkAdPreview = new GarveRel.PhoenixManagementObjects.Design.SublinkAdPreview();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.editName1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.editUrl5, 5, 4);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.editUrl4, 5, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.editUrl3, 5, 2);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.editUrl2, 5, 1);
			this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.editUrl1, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.editName5, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.editName2, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.editName4, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.editName3, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.label6, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label7, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label8, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.label9, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label10, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountName1, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountName2, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountName3, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountName4, 3, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountName5, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.label16, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.label17, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.label18, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.label19, 4, 3);
			this.tableLayoutPanel1.Controls.Add(this.label20, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.btnOnline1, 6, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnOnline2, 6, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnOnline3, 6, 2);
			this.tableLayoutPanel1.Controls.Add(this.btnOnline4, 6, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnOnline5, 6, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountUrl1, 7, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountUrl2, 7, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountUrl3, 7, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountUrl4, 7, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelCharCountUrl5, 7, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// editName1
			// 
			this.editName1.AllowNullValue = false;
			this.editName1.DefaultMultiDisplayText = null;
			this.editName1.DefaultSingleDisplayText = null;
			this.editName1.ForeColor = System.Drawing.Color.Black;
			this.editName1.GetMultiDefaultValueFunc = null;
			this.editName1.GetMultiDefaultValueLeaveFunc = null;
			this.editName1.GetSignDefaultValueFunc = null;
			resources.ApplyResources(this.editName1, "editName1");
			this.editName1.MaxByteLength = 0;
			this.editName1.MaxDouble = null;
			this.editName1.MinDouble = null;
			this.editName1.Name = "editName1";
			// 
			// editUrl5
			// 
			this.editUrl5.AllowNullValue = false;
			this.editUrl5.DefaultMultiDisplayText = null;
			this.editUrl5.DefaultSingleDisplayText = null;
			resources.ApplyResources(this.editUrl5, "editUrl5");
			this.editUrl5.ForeColor = System.Drawing.Color.Black;
			this.editUrl5.GetMultiDefaultValueFunc = null;
			this.editUrl5.GetMultiDefaultValueLeaveFunc = null;
			this.editUrl5.GetSignDefaultValueFunc = null;
			this.editUrl5.MaxByteLength = 0;
			this.editUrl5.MaxDouble = null;
			this.editUrl5.MinDouble = null;
			this.editUrl5.Name = "editUrl5";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.DimGray;
			this.label1.MinimumSize = new System.Drawing.Size(0, 28);
			this.label1.Name = "label1";
			// 
			// editUrl4
			// 
			this.editUrl4.AllowNullValue = false;
			this.editUrl4.DefaultMultiDisplayText = null;
			this.editUrl4.DefaultSingleDisplayText = null;
			resources.ApplyResources(this.editUrl4, "editUrl4");
			this.editUrl4.ForeColor = System.Drawing.Color.Black;
			this.editUrl4.GetMultiDefaultValueFunc = null;
			this.editUrl4.GetMultiDefaultValueLeaveFunc = null;
			this.editUrl4.GetSignDefaultValueFunc = null;
			this.editUrl4.MaxByteLength = 0;
			this.editUrl4.MaxDouble = null;
			this.editUrl4.MinDouble = null;
			this.editUrl4.Name = "editUrl4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.MinimumSize = new System.Drawing.Size(0, 28);
			this.label2.Name = "label2";
			// 
			// editUrl3
			// 
			this.editUrl3.AllowNullValue = false;
			this.editUrl3.DefaultMultiDisplayText = null;
			this.editUrl3.DefaultSingleDisplayText = null;
			resources.ApplyResources(this.editUrl3, "editUrl3");
			this.editUrl3.ForeColor = System.Drawing.Color.Black;
			this.editUrl3.GetMultiDefaultValueFunc = null;
			this.editUrl3.GetMultiDefaultValueLeaveFunc = null;
			this.editUrl3.GetSignDefaultValueFunc = null;
			this.editUrl3.MaxByteLength = 0;
			this.editUrl3.MaxDouble = null;
			this.editUrl3.MinDouble = null;
			this.editUrl3.Name = "editUrl3";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.DimGray;
			this.label3.MinimumSize = new System.Drawing.Size(0, 28);
			this.label3.Name = "label3";
			// 
			// editUrl2
			// 
			this.editUrl2.AllowNullValue = false;
			this.editUrl2.DefaultMultiDisplayText = null;
			this.editUrl2.DefaultSingleDisplayText = null;
			resources.ApplyResources(this.editUrl2, "editUrl2");
			this.editUrl2.ForeColor = System.Drawing.Color.Black;
			this.editUrl2.GetMultiDefaultValueFunc = null;
			this.editUrl2.GetMultiDefaultValueLeaveFunc = null;
			this.editUrl2.GetSignDefaultValueFunc = null;
			this.editUrl2.MaxByteLength = 0;
			this.editUrl2.MaxDouble = null;
			this.editUrl2.MinDouble = null;
			this.editUrl2.Name = "editUrl2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.Color.DimGray;
			this.label4.MinimumSize = new System.Drawing.Size(0, 28);
			this.label4.Name = "label4";
			// 
			// editUrl1
			// 
			this.editUrl1.AllowNullValue = false;
			this.editUrl1.DefaultMultiDisplayText = null;
			this.editUrl1.DefaultSingleDisplayText = null;
			resources.ApplyResources(this.editUrl1, "editUrl1");
			this.editUrl1.ForeColor = System.Drawing.Color.Black;
			this.editUrl1.GetMultiDefaultValueFunc = null;
			this.editUrl1.GetMultiDefaultValueLeaveFunc = null;
			this.editUrl1.GetSignDefaultValueFunc = null;
			this.editUrl1.MaxByteLength = 0;
			this.editUrl1.MaxDouble = null;
			this.editUrl1.MinDouble = null;
			this.editUrl1.Name = "editUrl1";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.Color.DimGray;
			this.label5.MinimumSize = new System.Drawing.Size(0, 28);
			this.label5.Name = "label5";
			// 
			// editName5
			// 
			this.editName5.AllowNullValue = false;
			this.editName5.DefaultMultiDisplayText = null;
			this.editName5.DefaultSingleDisplayText = null;
			this.editName5.ForeColor = System.Drawing.Color.Black;
			this.editName5.GetMultiDefaultValueFunc = null;
			this.editName5.GetMultiDefaultValueLeaveFunc = null;
			this.editName5.GetSignDefaultValueFunc = null;
			resources.ApplyResources(this.editName5, "editName5");
			this.editName5.MaxByteLength = 0;
			this.editName5.MaxDouble = null;
			this.editName5.MinDouble = null;
			this.editName5.Name = "editName5";
			// 
			// editName2
			// 
			this.editName2.AllowNullValue = false;
			this.editName2.DefaultMultiDisplayText = null;
			this.editName2.DefaultSingleDisplayText = null;
			this.editName2.ForeColor = System.Drawing.Color.Black;
			this.editName2.GetMultiDefaultValueFunc = null;
			this.editName2.GetMultiDefaultValueLeaveFunc = null;
			this.editName2.GetSignDefaultValueFunc = null;
			resources.ApplyResources(this.editName2, "editName2");
			this.editName2.MaxByteLength = 0;
			this.editName2.MaxDouble = null;
			this.editName2.MinDouble = null;
			this.editName2.Name = "editName2";
			// 
			// editName4
			// 
			this.editName4.AllowNullValue = false;
			this.editName4.DefaultMultiDisplayText = null;
			this.editName4.DefaultSingleDisplayText = null;
			this.editName4.ForeColor = System.Drawing.Color.Black;
			this.editName4.GetMultiDefaultValueFunc = null;
			this.editName4.GetMultiDefaultValueLeaveFunc = null;
			this.editName4.GetSignDefaultValueFunc = null;
			resources.ApplyResources(this.editName4, "editName4");
			this.editName4.MaxByteLength = 0;
			this.editName4.MaxDouble = null;
			this.editName4.MinDouble = null;
			this.editName4.Name = "editName4";
			// 
			// editName3
			// 
			this.editName3.AllowNullValue = false;
			this.editName3.DefaultMultiDisplayText = null;
			this.editName3.DefaultSingleDisplayText = null;
			this.editName3.ForeColor = System.Drawing.Color.Black;
			this.editName3.GetMultiDefaultValueFunc = null;
			this.editName3.GetMultiDefaultValueLeaveFunc = null;
			this.editName3.GetSignDefaultValueFunc = null;
			resources.ApplyResources(this.editName3, "editName3");
			this.editName3.MaxByteLength = 0;
			this.editName3.MaxDouble = null;
			this.editName3.MinDouble = null;
			this.editName3.Name = "editName3";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.Color.DimGray;
			this.label6.MinimumSize = new System.Drawing.Size(0, 28);
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.ForeColor = System.Drawing.Color.DimGray;
			this.label7.MinimumSize = new System.Drawing.Size(0, 28);
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.ForeColor = System.Drawing.Color.DimGray;
			this.label8.MinimumSize = new System.Drawing.Size(0, 28);
			this.label8.Name = "label8";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.ForeColor = System.Drawing.Color.DimGray;
			this.label9.MinimumSize = new System.Drawing.Size(0, 28);
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.ForeColor = System.Drawing.Color.DimGray;
			this.label10.MinimumSize = new System.Drawing.Size(0, 28);
			this.label10.Name = "label10";
			// 
			// labelCharCountName1
			// 
			resources.ApplyResources(this.labelCharCountName1, "labelCharCountName1");
			this.labelCharCountName1.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountName1.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountName1.Name = "labelCharCountName1";
			// 
			// labelCharCountName2
			// 
			resources.ApplyResources(this.labelCharCountName2, "labelCharCountName2");
			this.labelCharCountName2.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountName2.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountName2.Name = "labelCharCountName2";
			// 
			// labelCharCountName3
			// 
			resources.ApplyResources(this.labelCharCountName3, "labelCharCountName3");
			this.labelCharCountName3.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountName3.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountName3.Name = "labelCharCountName3";
			// 
			// labelCharCountName4
			// 
			resources.ApplyResources(this.labelCharCountName4, "labelCharCountName4");
			this.labelCharCountName4.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountName4.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountName4.Name = "labelCharCountName4";
			// 
			// labelCharCountName5
			// 
			resources.ApplyResources(this.labelCharCountName5, "labelCharCountName5");
			this.labelCharCountName5.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountName5.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountName5.Name = "labelCharCountName5";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.ForeColor = System.Drawing.Color.DimGray;
			this.label16.MinimumSize = new System.Drawing.Size(0, 28);
			this.label16.Name = "label16";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.ForeColor = System.Drawing.Color.DimGray;
			this.label17.MinimumSize = new System.Drawing.Size(0, 28);
			this.label17.Name = "label17";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.ForeColor = System.Drawing.Color.DimGray;
			this.label18.MinimumSize = new System.Drawing.Size(0, 28);
			this.label18.Name = "label18";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.ForeColor = System.Drawing.Color.DimGray;
			this.label19.MinimumSize = new System.Drawing.Size(0, 28);
			this.label19.Name = "label19";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.ForeColor = System.Drawing.Color.DimGray;
			this.label20.MinimumSize = new System.Drawing.Size(0, 28);
			this.label20.Name = "label20";
			// 
			// btnOnline1
			// 
			resources.ApplyResources(this.btnOnline1, "btnOnline1");
			this.btnOnline1.Name = "btnOnline1";
			this.btnOnline1.UseVisualStyleBackColor = true;
			// 
			// btnOnline2
			// 
			resources.ApplyResources(this.btnOnline2, "btnOnline2");
			this.btnOnline2.Name = "btnOnline2";
			this.btnOnline2.UseVisualStyleBackColor = true;
			// 
			// btnOnline3
			// 
			resources.ApplyResources(this.btnOnline3, "btnOnline3");
			this.btnOnline3.Name = "btnOnline3";
			this.btnOnline3.UseVisualStyleBackColor = true;
			// 
			// btnOnline4
			// 
			resources.ApplyResources(this.btnOnline4, "btnOnline4");
			this.btnOnline4.Name = "btnOnline4";
			this.btnOnline4.UseVisualStyleBackColor = true;
			// 
			// btnOnline5
			// 
			resources.ApplyResources(this.btnOnline5, "btnOnline5");
			this.btnOnline5.Name = "btnOnline5";
			this.btnOnline5.UseVisualStyleBackColor = true;
			// 
			// labelCharCountUrl1
			// 
			resources.ApplyResources(this.labelCharCountUrl1, "labelCharCountUrl1");
			this.labelCharCountUrl1.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountUrl1.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountUrl1.Name = "labelCharCountUrl1";
			// 
			// labelCharCountUrl2
			// 
			resources.ApplyResources(this.labelCharCountUrl2, "labelCharCountUrl2");
			this.labelCharCountUrl2.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountUrl2.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountUrl2.Name = "labelCharCountUrl2";
			// 
			// labelCharCountUrl3
			// 
			resources.ApplyResources(this.labelCharCountUrl3, "labelCharCountUrl3");
			this.labelCharCountUrl3.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountUrl3.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountUrl3.Name = "labelCharCountUrl3";
			// 
			// labelCharCountUrl4
			// 
			resources.ApplyResources(this.labelCharCountUrl4, "labelCharCountUrl4");
			this.labelCharCountUrl4.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountUrl4.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountUrl4.Name = "labelCharCountUrl4";
			// 
			// labelCharCountUrl5
			// 
			resources.ApplyResources(this.labelCharCountUrl5, "labelCharCountUrl5");
			this.labelCharCountUrl5.ForeColor = System.Drawing.Color.DimGray;
			this.labelCharCountUrl5.MinimumSize = new System.Drawing.Size(0, 28);
			this.labelCharCountUrl5.Name = "labelCharCountUrl5";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.panel3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.sublinkAdPreview);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panelRightGrayLine);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// panelRightGrayLine
			// 
			this.panelRightGrayLine.BackColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.panelRightGrayLine, "panelRightGrayLine");
			this.panelRightGrayLine.Name = "panelRightGrayLine";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.label26, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label27, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.labelStatus, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.comboBoxPaused, 1, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.ForeColor = System.Drawing.Color.DimGray;
			this.label26.MinimumSize = new System.Drawing.Size(0, 27);
			this.label26.Name = "label26";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.ForeColor = System.Drawing.Color.DimGray;
			this.label27.MinimumSize = new System.Drawing.Size(0, 27);
			this.label27.Name = "label27";
			// 
			// labelStatus
			// 
			resources.ApplyResources(this.labelStatus, "labelStatus");
			this.labelStatus.MinimumSize = new System.Drawing.Size(0, 27);
			this.labelStatus.Name = "labelStatus";
			// 
			// comboBoxPaused
			// 
			this.comboBoxPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPaused.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPaused, "comboBoxPaused");
			this.comboBoxPaused.Name = "comboBoxPaused";
			// 
			// sublinkAdPreview
			// 
			resources.ApplyResources(this.sublinkAdPreview, "sublinkAdPreview");
			this.sublinkAdPreview.Name = "sublinkAdPreview";
			// 
			// PhoenixSublinkAdEditor
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PhoenixSublinkAdEditor";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stays null unless something assigns it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PhoenixBaiduTextInputEditor editName1;
		private PhoenixBaiduTextInputEditor editName2;
		private PhoenixBaiduTextInputEditor editName3;
		private PhoenixBaiduTextInputEditor editName4;
		private PhoenixBaiduTextInputEditor editName5;
		private PhoenixBaiduTextInputEditor editUrl1;
		private PhoenixBaiduTextInputEditor editUrl2;
		private PhoenixBaiduTextInputEditor editUrl3;
		private PhoenixBaiduTextInputEditor editUrl4;
		private PhoenixBaiduTextInputEditor editUrl5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelCharCountName1;
		private System.Windows.Forms.Label labelCharCountName2;
		private System.Windows.Forms.Label labelCharCountName3;
		private System.Windows.Forms.Label labelCharCountName4;
		private System.Windows.Forms.Label labelCharCountName5;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Button btnOnline1;
		private System.Windows.Forms.Button btnOnline2;
		private System.Windows.Forms.Button btnOnline3;
		private System.Windows.Forms.Button btnOnline4;
		private System.Windows.Forms.Button btnOnline5;
		private System.Windows.Forms.Label labelCharCountUrl1;
		private System.Windows.Forms.Label labelCharCountUrl2;
		private System.Windows.Forms.Label labelCharCountUrl3;
		private System.Windows.Forms.Label labelCharCountUrl4;
		private System.Windows.Forms.Label labelCharCountUrl5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ComboBox comboBoxPaused;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelRightGrayLine;
		private SublinkAdPreview sublinkAdPreview;

		private void RemoveOnlinePopup() {
			// The shared online control is removed from any open popup. It is reused for every
			// button.
			PopupMenuTool.RemovePopup(this._onlineControl);
		}
	}
}
