/*
 * A WinForms control that collects the settings for a new campaign and builds a PhoenixCampaign
 * from them. The constructor first creates the controls, then shows or hides the device row, fills
 * the device list and sets the ratio spinner's range. The region, schedule, excluded-IP and
 * excluded-keyword links each open a modal editor, and the control stores the editor's result only
 * when the user confirms with OK. TryCreateSEMObject reads those stored lists together with the
 * combo boxes, editors and device state, builds the campaign, and checks its name. The device
 * combo and the ratio spinner share _ignoreEvent and _mobilePriceRatio, so the entered ratio
 * survives switching the device back and forth.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl
{
	public class CreatePhoenixCampaign : CreateObjectBase
	{
		private const decimal DEFAULT_MOBILE_PRICE_RATIO = 1m;
		/// <summary>
		/// Opened by the website prompt link, and also passed to the error message when the page
		/// cannot be opened.
		/// </summary>
		private const string MOBILE_WEBSITE = "http://mobi.example/tg/mobcard_edit?from=editor";

		/// <summary>
		/// Because the field is static, every instance of this control shares one template object,
		/// and the name and budget editors all bind to it.
		/// </summary>
		private static readonly SelectedObject template = new SelectedObject()
		{
			ActiveObject = new PhoenixCampaign(),
			SelectMode = SourceMode.New
		};

		/// <summary>
		/// Created on the first region click, then kept for later clicks.
		/// </summary>
		private PhoenixLocationEditor locationEditor;
		/// <summary>
		/// These fields hold the last result confirmed with OK in each editor, and CreateSEMObject
		/// copies them into the campaign.
		/// </summary>
		private string[] regionTarget;
		private string[] excludeIPs;
		private string[] excludeKeywords;
		private string[] exactNegativeKeywords;
		private ScheduleTypeSchedule[] schedule;
		/// <summary>
		/// Changed only by comboBoxDevice_SelectedIndexChanged, so it keeps the type's default
		/// value until the user picks another entry.
		/// </summary>
		private DeviceStatus _device;
		/// <summary>
		/// Set only while comboBoxDevice_SelectedIndexChanged writes into the spinner's Text.
		/// </summary>
		private bool _ignoreEvent;
		/// <summary>
		/// Holds the same array that fills comboBoxDevice, so a combo index can be used directly to
		/// index it.
		/// </summary>
		private string[] _allDevicesText;
		/// <summary>
		/// Starts at the default so a campaign built before any edit still carries a ratio of 1.
		/// </summary>
		private decimal _mobilePriceRatio = DEFAULT_MOBILE_PRICE_RATIO;

		/// <summary>
		/// Owns toolTip1 and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private Label labName;
		private SEMObjectInputTypePropertyEditor txbName;
		private Label labBudget;
		private Label labSection;
		private Label labShowType;
		private Label labSchedule;
		private Label labStatus;
		private ComboBox comboxStatus;
		private ComboBox comboxShowProb;
		private Label labExcludeKeywords;
		private Label labExcludeIPs;
		private SEMObjectInputTypePropertyEditor tbBudget;
		private ToolTip toolTip1;
		private TableLayoutPanel tableLayoutPanelField2;
		private LinkLabel linkLabelSchedule;
		private LinkLabel linkLabelRegionTargets;
		private LinkLabel linkLabelExcludeKeywords;
		private LinkLabel linkLabelExcludeIPs;
		private Panel panelCampaign;
		private Label label1;
		private TableLayoutPanel tableLayoutPanelField1;
		private Label label2;
		private Label label4;
		private Label label5;
		private FlowLayoutPanel flowLayoutPanel1;
		private Label label3;
		private FlowLayoutPanel flowLayoutPanel2;
		private Label labMobilePriceRatio;
		private Label labDevice;
		private ComboBox comboBoxDevice;
		private NumericUpDown numericUpDownMobilePriceRatio;
		private FlowLayoutPanel flowLayoutPanelDevice;
		private Label labelDevicePrompt;
		private FlowLayoutPanel flowLayoutPanelMobilePriceRatio;
		private LinkLabel linkLabelWebSitePrompt;
		private Label label6;

		/// <summary>
		/// InitializeComponent must run first, because the Init methods after it touch controls
		/// that it creates.
		/// </summary>
		public CreatePhoenixCampaign()
		{
			this.InitializeComponent();
			this.InitControlsValue();
			this.InitMobilePhoenixControls();
			// Null means the user has not edited that setting; the campaign receives these fields
			// as they are.
			this.regionTarget = null;
			this.schedule = null;
			this.excludeIPs = null;
			this.excludeKeywords = null;
			this.exactNegativeKeywords = null;
		}

		/// <summary>
		/// Attaches the four link labels to their editor handlers. The website link is attached in
		/// InitializeComponent, and the device combo and spinner are attached in their own Init
		/// methods.
		/// </summary>
		protected override void InitEvents()
		{
			this.linkLabelSchedule.Click += new EventHandler(this.linkLabelSchedule_Click);
			this.linkLabelRegionTargets.Click += new EventHandler(this.linkLabelRegionTargetsEdit_Click);
			this.linkLabelExcludeKeywords.Click += new EventHandler(this.linkLabelExcludeKeywordsEdit_Click);
			this.linkLabelExcludeIPs.Click += new EventHandler(this.linkLabelExcludeIPsEdit_Click);
		}

		private void InitControlsValue()
		{
		}

		private void CreatePhoenixCampaign_Load(object sender, EventArgs e)
		{
			// The indexes refer to the order of PhoenixObjectUtils.PAUSED and SHOW_PROB. The
			// status list needs at least two entries and the display list at least one.
			this.comboxStatus.SelectedIndex = 1;
			this.comboxShowProb.SelectedIndex = 0;
		}

		private void InitMobilePhoenixControls()
		{
			bool canAccessMobileOnly = MobilePhoenixManager.Manager.CanAccessMobileOnlyDevice();
			// When the user cannot access mobile-only devices, the row is hidden and _device stays
			// at its default.
			this.labDevice.Visible = this.comboBoxDevice.Visible = this.labelDevicePrompt.Visible = canAccessMobileOnly;
			// The second field table sits 130 pixels below the first, plus 26 more when the device
			// row is shown. For example, with tableLayoutPanelField1.Top = 10 it lands at 140, or
			// at 166 when mobile-only devices are available.
			this.tableLayoutPanelField2.Top = this.tableLayoutPanelField1.Top + 130 + (canAccessMobileOnly ? 26 : 0);
			this.InitDeviceControl();
			this.InitMobilePriceRatioControl();
		}

		private void InitDeviceControl()
		{
			this._allDevicesText = CampaignDeviceUtils.GetAllDevicesText();
			this.comboBoxDevice.Items.AddRange(this._allDevicesText);
			// The handler is attached only after this first selection, so it does not run for it.
			// _device keeps its default value until the user changes the selection.
			this.comboBoxDevice.SelectedIndex = 0;
			this.comboBoxDevice.SelectedIndexChanged += new EventHandler(this.comboBoxDevice_SelectedIndexChanged);
		}

		private void InitMobilePriceRatioControl()
		{
			double minRatio, maxRatio;
			// Each double is cast to decimal, and that cast throws OverflowException for values
			// outside decimal's range.
			MobilePhoenixManager.Manager.GetBidRatioRange(out minRatio, out maxRatio);
			// Minimum and Maximum are set before Value because NumericUpDown throws when Value
			// falls outside the range. DEFAULT_MOBILE_PRICE_RATIO must therefore lie within the
			// range returned here.
			this.numericUpDownMobilePriceRatio.Minimum = (decimal)minRatio;
			this.numericUpDownMobilePriceRatio.Maximum = (decimal)maxRatio;
			this.numericUpDownMobilePriceRatio.Value = DEFAULT_MOBILE_PRICE_RATIO;
			this.numericUpDownMobilePriceRatio.ValueChanged += new EventHandler(this.numericUpDownMobilePriceRatio_ValueChanged);
		}

		private void numericUpDownMobilePriceRatio_ValueChanged(object sender, EventArgs e)
		{
			if (this._ignoreEvent)
				return;
			// Keeps the ratio apart from the control so it survives the PC setting, which shows
			// "-" in the spinner.
			this._mobilePriceRatio = this.numericUpDownMobilePriceRatio.Value;
		}

		/// <summary>
		/// SelectedIndex is -1 when nothing is selected, and in that case nothing changes.
		/// </summary>
		private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.comboBoxDevice.SelectedIndex;
			if (index != -1)
			{
				// Turns the chosen text back into a DeviceStatus, relying on the combo items
				// matching _allDevicesText.
				DeviceStatus device = CampaignDeviceUtils.GetDeviceFromText(this._allDevicesText[index]);
				// While this flag is set, ValueChanged does not copy the control's value into
				// _mobilePriceRatio. Writing "-" or the stored ratio into Text therefore cannot
				// overwrite the user's last ratio.
				this._ignoreEvent = true;
				if (device == DeviceStatus.All)
				{
					this.numericUpDownMobilePriceRatio.Enabled = false;
					this.numericUpDownMobilePriceRatio.Text = "-";
				}
				else
				{
					this.numericUpDownMobilePriceRatio.Enabled = true;
					this.numericUpDownMobilePriceRatio.Text = this._mobilePriceRatio.ToString();
				}
				this._ignoreEvent = false;
				// _device is set only after the spinner has been updated and the flag cleared.
				this._device = device;
			}
		}

		private void linkLabelWebSitePrompt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the page with the shell's default handler. Any failure is logged and
				// reported to the user instead of propagating.
				System.Diagnostics.Process.Start(MOBILE_WEBSITE);
			}
			catch (Exception ex)
			{
				ExceptionHandler.LogError(ex);
				SageMessageBox.Show(this, SR.Browser_Error(MOBILE_WEBSITE), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces some of the designer settings. InitializeComponent sets tbBudget.AllowNullValue
		/// to false and MaxDouble to null, and the lines below override both, so this must run
		/// after it.
		/// </summary>
		protected override void InitInnerControls()
		{
			this.comboxStatus.Items.AddRange(PhoenixObjectUtils.PAUSED);
			this.comboxShowProb.Items.AddRange(PhoenixObjectUtils.SHOW_PROB);
			// The name is limited to 30 and must not be empty. The budget below allows up to
			// 9999999 and may be left empty.
			this.txbName.SetControlBaseValue(SR.Campaign_Editor_PlanName_Default, SR.Editor_MultiSelected_Value, PhoenixCampaignProperty.Name.ToString(), 30);
			this.txbName.AllowNullValue = false;
			// Both editors are bound to the shared static template, a new campaign in
			// SourceMode.New, not to the campaign being created.
			this.txbName.SetSource(template);
			this.tbBudget.MaxDouble = 9999999d;
			this.tbBudget.SetControlBaseValue(EditorMode.Double, SR.Dialog_AddCampaign_Campaign_Editor_Budget_Default, string.Empty, PhoenixCampaignProperty.Budget.ToString(), 10);
			this.tbBudget.AllowNullValue = true;
			this.tbBudget.SetSource(template);
		}

		/// <summary>
		/// Entry point used to create the object, with the result and any error message returned
		/// through the out parameters.
		/// </summary>
		public override bool TryCreateSEMObject(SEMObjectBase parent, out string message, out SEMObjectBase createdObject)
		{
			// A parent that is not a PhoenixAccount is passed on as null.
			return this.TryCreateSEMObject(parent as PhoenixAccount, out message, out createdObject);
		}

		private bool TryCreateSEMObject(PhoenixAccount account, out string message, out SEMObjectBase createdObject)
		{
			IEnumerable<SEMObjectValidationResult> results;
			// The campaign is built before validation, so the object that is checked is the same
			// one returned in createdObject.
			PhoenixCampaign campaign = this.CreateSEMObject();
			// Only the name is validated here. On failure, focus returns to the name box and all
			// validation messages are joined into one message.
			if (PhoenixCampaignSyntaxValidator.TryValidate(campaign, "Name", ((SEMObjectBase)campaign).Name, account, out results))
			{
				message = null;
				createdObject = campaign;
				return true;
			}
			CreateObjectBase.FocusTextBox(this.txbName);
			message = CreateObjectBase.JoinValidationResult(results);
			createdObject = null;
			return false;
		}

		private PhoenixCampaign CreateSEMObject()
		{
			// List fields the user never edited are passed as null. Status and display type are
			// mapped from the combo boxes' displayed text, and Status always starts as the locally
			// added code.
			PhoenixCampaign campaign = new PhoenixCampaign()
			{
				CampaignName = this.txbName.CurrentString,
				Device = this._device,
				Pause = PhoenixObjectUtils.GetPaused(this.comboxStatus.Text),
				ShowProb = PhoenixObjectUtils.GetShowProb(this.comboxShowProb.Text),
				RegionTarget = this.regionTarget,
				Schedule = this.schedule,
				ExcludeIp = this.excludeIPs,
				ExcludeWord = this.excludeKeywords,
				Status = MaterialStatus.MaterialStatusEngine.GetCampaignStatusCode(SR.Campaign_Status_Local_Added),
				ExactNegativeWord = this.exactNegativeKeywords
			};
			double budget;
			// The budget is set only when the editor holds a value that parses as a double. An
			// empty or unparsable entry leaves Budget at the campaign's default.
			if (this.tbBudget.CurrentString != null && double.TryParse(this.tbBudget.CurrentString.ToString(), out budget))
			{
				campaign.Budget = budget;
			}
			// A PC-only campaign always gets a ratio of 1, whatever ratio was last entered. Other
			// devices take the stored ratio from the spinner.
			campaign.MobilePriceRatio = this._device == DeviceStatus.All ? 1d : (double)this._mobilePriceRatio;
			return campaign;
		}

		private void linkLabelRegionTargetsEdit_Click(object sender, EventArgs e)
		{
			// One location editor is kept and reused across clicks, and is given the current
			// selection each time. The other editors are created per click and disposed
			// afterwards.
			if (this.locationEditor == null)
			{
				this.locationEditor = new PhoenixLocationEditor();
			}
			this.locationEditor.SetSelectedItems(this.regionTarget, SEMObjectDetailType.PhoenixCampaign);
			// Stored values and link texts change only on OK; cancelling keeps the previous
			// selection.
			if (DialogResult.OK == ((Form)this.locationEditor).ShowDialog())
			{
				this.regionTarget = this.locationEditor.GetSelectedTargetings();
				this.linkLabelRegionTargets.Text = PhoenixObjectUtils.GetRegionTargetDisplayText(this.regionTarget, SEMObjectDetailType.PhoenixCampaign);
			}
		}

		private void linkLabelSchedule_Click(object sender, EventArgs e)
		{
			// The editor starts from the current schedule, which is null if it was never edited,
			// and the using block disposes it once the dialog closes.
			using (PhoenixScheduleEditor editor = new PhoenixScheduleEditor(this.schedule))
			{
				if (editor.ShowDialog() == DialogResult.OK)
				{
					this.schedule = editor.CurrentSchedules;
					this.linkLabelSchedule.Text = PhoenixObjectUtils.GetScheduleDisplayText(this.schedule);
				}
			}
		}

		private void linkLabelExcludeIPsEdit_Click(object sender, EventArgs e)
		{
			using (PhoenixExcludeIPEditor editor = new PhoenixExcludeIPEditor(this.excludeIPs))
			{
				// Passing this as the owner keeps the dialog modal over this control's window.
				if (((Form)editor).ShowDialog(this) == DialogResult.OK)
				{
					this.excludeIPs = editor.ExcludeIPs;
					this.linkLabelExcludeIPs.Text = PhoenixObjectUtils.GetExcludeIPDisplayText(this.excludeIPs);
				}
			}
		}

		private void linkLabelExcludeKeywordsEdit_Click(object sender, EventArgs e)
		{
			// Both lists go into the editor so it can show and edit the broad and exact negative
			// words together.
			using (PhoenixExcludeKeywordEditor editor = new PhoenixExcludeKeywordEditor(this.excludeKeywords, this.exactNegativeKeywords))
			{
				if (((Form)editor).ShowDialog(this) == DialogResult.OK)
				{
					this.excludeKeywords = editor.ExcludeWords;
					// Broad and exact negative words are kept as two separate lists and are always
					// updated together.
					this.exactNegativeKeywords = editor.ExactNegativeWord;
					this.linkLabelExcludeKeywords.Text = PhoenixObjectUtils.GetExcludeWordDisplayText(this.excludeKeywords, this.exactNegativeKeywords);
					this.toolTip1.SetToolTip(this.linkLabelExcludeKeywords, PhoenixObjectUtils.GetExcludeWordTooltips(this.excludeKeywords, this.exactNegativeKeywords));
				}
			}
		}

		/// <summary>
		/// Disposing components also disposes toolTip1, which is registered with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls, with text and positions taken from the resource file.
		/// Its spinner Maximum of 10 and tbBudget's null-related settings are later replaced by
		/// InitMobilePriceRatioControl and InitInnerControls. Layout stays suspended until the end
		/// and is then resumed for each container.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CreatePhoenixCampaign));
			this.labName = new Label();
			this.txbName = new SEMObjectInputTypePropertyEditor();
			this.labBudget = new Label();
			this.labSection = new Label();
			this.labShowType = new Label();
			this.labSchedule = new Label();
			this.labStatus = new Label();
			this.comboxStatus = new ComboBox();
			this.comboxShowProb = new ComboBox();
			this.labExcludeKeywords = new Label();
			this.labExcludeIPs = new Label();
			this.tbBudget = new SEMObjectInputTypePropertyEditor();
			this.tableLayoutPanelField2 = new TableLayoutPanel();
			this.flowLayoutPanel2 = new FlowLayoutPanel();
			this.linkLabelExcludeIPs = new LinkLabel();
			this.linkLabelExcludeKeywords = new LinkLabel();
			this.linkLabelRegionTargets = new LinkLabel();
			this.linkLabelSchedule = new LinkLabel();
			this.toolTip1 = new ToolTip(this.components);
			this.panelCampaign = new Panel();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.label1 = new Label();
			this.label3 = new Label();
			this.tableLayoutPanelField1 = new TableLayoutPanel();
			this.label2 = new Label();
			this.label5 = new Label();
			this.label4 = new Label();
			this.labMobilePriceRatio = new Label();
			this.labDevice = new Label();
			this.flowLayoutPanelDevice = new FlowLayoutPanel();
			this.comboBoxDevice = new ComboBox();
			this.labelDevicePrompt = new Label();
			this.flowLayoutPanelMobilePriceRatio = new FlowLayoutPanel();
			this.numericUpDownMobilePriceRatio = new NumericUpDown();
			this.linkLabelWebSitePrompt = new LinkLabel();
			this.label6 = new Label();
			this.tableLayoutPanelField2.SuspendLayout();
			this.panelCampaign.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanelField1.SuspendLayout();
			this.flowLayoutPanelDevice.SuspendLayout();
			this.flowLayoutPanelMobilePriceRatio.SuspendLayout();
			((ISupportInitialize)this.numericUpDownMobilePriceRatio).BeginInit();
			this.SuspendLayout();
			// 
			// labName
			// 
			resources.ApplyResources(this.labName, "labName");
			this.labName.MinimumSize = new Size(0, 26);
			this.labName.Name = "labName";
			// 
			// txbName
			// 
			resources.ApplyResources(this.txbName, "txbName");
			this.txbName.AllowNullValue = false;
			this.txbName.DefaultMultiDisplayText = null;
			this.txbName.DefaultSingleDisplayText = null;
			this.txbName.GetMultiDefaultValueFunc = null;
			this.txbName.GetMultiDefaultValueLeaveFunc = null;
			this.txbName.GetSignDefaultValueFunc = null;
			this.txbName.IsTypeError = false;
			this.txbName.MaxByteLength = 0;
			this.txbName.MaxDouble = null;
			this.txbName.MinDouble = null;
			((Control)this.txbName).Name = "txbName";
			// 
			// labBudget
			// 
			resources.ApplyResources(this.labBudget, "labBudget");
			this.labBudget.MinimumSize = new Size(0, 26);
			this.labBudget.Name = "labBudget";
			// 
			// labSection
			// 
			resources.ApplyResources(this.labSection, "labSection");
			this.labSection.MinimumSize = new Size(0, 26);
			this.labSection.Name = "labSection";
			// 
			// labShowType
			// 
			resources.ApplyResources(this.labShowType, "labShowType");
			this.labShowType.MinimumSize = new Size(0, 26);
			this.labShowType.Name = "labShowType";
			// 
			// labSchedule
			// 
			resources.ApplyResources(this.labSchedule, "labSchedule");
			this.labSchedule.MinimumSize = new Size(0, 26);
			this.labSchedule.Name = "labSchedule";
			// 
			// labStatus
			// 
			resources.ApplyResources(this.labStatus, "labStatus");
			this.labStatus.MinimumSize = new Size(0, 26);
			this.labStatus.Name = "labStatus";
			// 
			// comboxStatus
			// 
			resources.ApplyResources(this.comboxStatus, "comboxStatus");
			this.comboxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboxStatus.FormattingEnabled = true;
			this.comboxStatus.Name = "comboxStatus";
			// 
			// comboxShowProb
			// 
			resources.ApplyResources(this.comboxShowProb, "comboxShowProb");
			this.comboxShowProb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboxShowProb.FormattingEnabled = true;
			this.comboxShowProb.Name = "comboxShowProb";
			// 
			// labExcludeKeywords
			// 
			resources.ApplyResources(this.labExcludeKeywords, "labExcludeKeywords");
			this.labExcludeKeywords.MinimumSize = new Size(0, 26);
			this.labExcludeKeywords.Name = "labExcludeKeywords";
			// 
			// labExcludeIPs
			// 
			resources.ApplyResources(this.labExcludeIPs, "labExcludeIPs");
			this.labExcludeIPs.MinimumSize = new Size(0, 26);
			this.labExcludeIPs.Name = "labExcludeIPs";
			// 
			// tbBudget
			// 
			this.tbBudget.AllowNullValue = false;
			this.tbBudget.DefaultMultiDisplayText = null;
			this.tbBudget.DefaultSingleDisplayText = null;
			this.tbBudget.GetMultiDefaultValueFunc = null;
			this.tbBudget.GetMultiDefaultValueLeaveFunc = null;
			this.tbBudget.GetSignDefaultValueFunc = null;
			this.tbBudget.IsTypeError = false;
			resources.ApplyResources(this.tbBudget, "tbBudget");
			this.tbBudget.MaxByteLength = 0;
			this.tbBudget.MaxDouble = null;
			this.tbBudget.MinDouble = null;
			((Control)this.tbBudget).Name = "tbBudget";
			// 
			// tableLayoutPanelField2
			// 
			resources.ApplyResources(this.tableLayoutPanelField2, "tableLayoutPanelField2");
			this.tableLayoutPanelField2.Controls.Add(this.flowLayoutPanel2, 1, 0);
			this.tableLayoutPanelField2.Controls.Add(this.labExcludeIPs, 0, 4);
			this.tableLayoutPanelField2.Controls.Add(this.linkLabelExcludeIPs, 1, 4);
			this.tableLayoutPanelField2.Controls.Add(this.linkLabelExcludeKeywords, 1, 3);
			this.tableLayoutPanelField2.Controls.Add(this.linkLabelRegionTargets, 1, 2);
			this.tableLayoutPanelField2.Controls.Add(this.linkLabelSchedule, 1, 1);
			this.tableLayoutPanelField2.Controls.Add(this.labExcludeKeywords, 0, 3);
			this.tableLayoutPanelField2.Controls.Add(this.labSection, 0, 2);
			this.tableLayoutPanelField2.Controls.Add(this.labSchedule, 0, 1);
			this.tableLayoutPanelField2.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanelField2.Name = "tableLayoutPanelField2";
			// 
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// linkLabelExcludeIPs
			// 
			resources.ApplyResources(this.linkLabelExcludeIPs, "linkLabelExcludeIPs");
			this.linkLabelExcludeIPs.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkLabelExcludeIPs.MinimumSize = new Size(0, 26);
			this.linkLabelExcludeIPs.Name = "linkLabelExcludeIPs";
			((Label)this.linkLabelExcludeIPs).TabStop = true;
			// 
			// linkLabelExcludeKeywords
			// 
			resources.ApplyResources(this.linkLabelExcludeKeywords, "linkLabelExcludeKeywords");
			this.linkLabelExcludeKeywords.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkLabelExcludeKeywords.MinimumSize = new Size(0, 26);
			this.linkLabelExcludeKeywords.Name = "linkLabelExcludeKeywords";
			((Label)this.linkLabelExcludeKeywords).TabStop = true;
			// 
			// linkLabelRegionTargets
			// 
			resources.ApplyResources(this.linkLabelRegionTargets, "linkLabelRegionTargets");
			this.linkLabelRegionTargets.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkLabelRegionTargets.MinimumSize = new Size(0, 26);
			this.linkLabelRegionTargets.Name = "linkLabelRegionTargets";
			((Label)this.linkLabelRegionTargets).TabStop = true;
			// 
			// linkLabelSchedule
			// 
			resources.ApplyResources(this.linkLabelSchedule, "linkLabelSchedule");
			this.linkLabelSchedule.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkLabelSchedule.MinimumSize = new Size(0, 26);
			this.linkLabelSchedule.Name = "linkLabelSchedule";
			((Label)this.linkLabelSchedule).TabStop = true;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 100;
			// 
			// panelCampaign
			// 
			this.panelCampaign.Controls.Add(this.flowLayoutPanel1);
			this.panelCampaign.Controls.Add(this.tableLayoutPanelField1);
			this.panelCampaign.Controls.Add(this.tableLayoutPanelField2);
			resources.ApplyResources(this.panelCampaign, "panelCampaign");
			this.panelCampaign.Name = "panelCampaign";
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.label1);
			this.flowLayoutPanel1.Controls.Add(this.label3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = Color.DarkGray;
			this.label3.Name = "label3";
			// 
			// tableLayoutPanelField1
			// 
			resources.ApplyResources(this.tableLayoutPanelField1, "tableLayoutPanelField1");
			this.tableLayoutPanelField1.Controls.Add(this.labName, 1, 0);
			this.tableLayoutPanelField1.Controls.Add(this.labBudget, 1, 1);
			this.tableLayoutPanelField1.Controls.Add(this.tbBudget, 2, 1);
			this.tableLayoutPanelField1.Controls.Add(this.txbName, 2, 0);
			this.tableLayoutPanelField1.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanelField1.Controls.Add(this.comboxShowProb, 2, 5);
			this.tableLayoutPanelField1.Controls.Add(this.labShowType, 1, 5);
			this.tableLayoutPanelField1.Controls.Add(this.label5, 0, 5);
			this.tableLayoutPanelField1.Controls.Add(this.labStatus, 1, 4);
			this.tableLayoutPanelField1.Controls.Add(this.comboxStatus, 2, 4);
			this.tableLayoutPanelField1.Controls.Add(this.label4, 0, 4);
			this.tableLayoutPanelField1.Controls.Add(this.labMobilePriceRatio, 1, 3);
			this.tableLayoutPanelField1.Controls.Add(this.labDevice, 1, 2);
			this.tableLayoutPanelField1.Controls.Add(this.flowLayoutPanelDevice, 2, 2);
			this.tableLayoutPanelField1.Controls.Add(this.flowLayoutPanelMobilePriceRatio, 2, 3);
			this.tableLayoutPanelField1.Controls.Add(this.label6, 0, 3);
			this.tableLayoutPanelField1.Name = "tableLayoutPanelField1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = Color.Red;
			this.label2.MinimumSize = new Size(0, 26);
			this.label2.Name = "label2";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = Color.Red;
			this.label5.MinimumSize = new Size(0, 26);
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = Color.Red;
			this.label4.MinimumSize = new Size(0, 26);
			this.label4.Name = "label4";
			// 
			// labMobilePriceRatio
			// 
			resources.ApplyResources(this.labMobilePriceRatio, "labMobilePriceRatio");
			this.labMobilePriceRatio.MinimumSize = new Size(0, 26);
			this.labMobilePriceRatio.Name = "labMobilePriceRatio";
			// 
			// labDevice
			// 
			resources.ApplyResources(this.labDevice, "labDevice");
			this.labDevice.MinimumSize = new Size(0, 26);
			this.labDevice.Name = "labDevice";
			// 
			// flowLayoutPanelDevice
			// 
			resources.ApplyResources(this.flowLayoutPanelDevice, "flowLayoutPanelDevice");
			this.flowLayoutPanelDevice.Controls.Add(this.comboBoxDevice);
			this.flowLayoutPanelDevice.Controls.Add(this.labelDevicePrompt);
			this.flowLayoutPanelDevice.Name = "flowLayoutPanelDevice";
			// 
			// comboBoxDevice
			// 
			resources.ApplyResources(this.comboBoxDevice, "comboBoxDevice");
			this.comboBoxDevice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDevice.FormattingEnabled = true;
			this.comboBoxDevice.Name = "comboBoxDevice";
			// 
			// labelDevicePrompt
			// 
			resources.ApplyResources(this.labelDevicePrompt, "labelDevicePrompt");
			this.labelDevicePrompt.ForeColor = Color.Gray;
			this.labelDevicePrompt.MinimumSize = new Size(0, 26);
			this.labelDevicePrompt.Name = "labelDevicePrompt";
			// 
			// flowLayoutPanelMobilePriceRatio
			// 
			resources.ApplyResources(this.flowLayoutPanelMobilePriceRatio, "flowLayoutPanelMobilePriceRatio");
			this.flowLayoutPanelMobilePriceRatio.Controls.Add(this.numericUpDownMobilePriceRatio);
			this.flowLayoutPanelMobilePriceRatio.Controls.Add(this.linkLabelWebSitePrompt);
			this.flowLayoutPanelMobilePriceRatio.Name = "flowLayoutPanelMobilePriceRatio";
			// 
			// numericUpDownMobilePriceRatio
			// 
			resources.ApplyResources(this.numericUpDownMobilePriceRatio, "numericUpDownMobilePriceRatio");
			this.numericUpDownMobilePriceRatio.DecimalPlaces = 2;
			this.numericUpDownMobilePriceRatio.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numericUpDownMobilePriceRatio.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownMobilePriceRatio.Name = "numericUpDownMobilePriceRatio";
			// 
			// linkLabelWebSitePrompt
			// 
			resources.ApplyResources(this.linkLabelWebSitePrompt, "linkLabelWebSitePrompt");
			this.linkLabelWebSitePrompt.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkLabelWebSitePrompt.MinimumSize = new Size(0, 26);
			this.linkLabelWebSitePrompt.Name = "linkLabelWebSitePrompt";
			((Label)this.linkLabelWebSitePrompt).TabStop = true;
			this.linkLabelWebSitePrompt.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelWebSitePrompt_LinkClicked);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = Color.Red;
			this.label6.MinimumSize = new Size(0, 26);
			this.label6.Name = "label6";
			// 
			// CreatePhoenixCampaign
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelCampaign);
			this.Name = "CreatePhoenixCampaign";
			this.Load += new EventHandler(this.CreatePhoenixCampaign_Load);
			this.tableLayoutPanelField2.ResumeLayout(false);
			this.tableLayoutPanelField2.PerformLayout();
			this.panelCampaign.ResumeLayout(false);
			this.panelCampaign.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanelField1.ResumeLayout(false);
			this.tableLayoutPanelField1.PerformLayout();
			this.flowLayoutPanelDevice.ResumeLayout(false);
			this.flowLayoutPanelDevice.PerformLayout();
			this.flowLayoutPanelMobilePriceRatio.ResumeLayout(false);
			this.flowLayoutPanelMobilePriceRatio.PerformLayout();
			((ISupportInitialize)this.numericUpDownMobilePriceRatio).EndInit();
			this.ResumeLayout(false);
		}
	}
}
