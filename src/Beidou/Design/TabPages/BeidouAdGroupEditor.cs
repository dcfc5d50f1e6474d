/*
 * Edits the properties of one or more Beidou ad groups. It fills the controls from the current
 * selection and writes the user's changes back to the groups. The Set*ModeControlValue overrides
 * fill the controls for a single, multiple or empty selection, and they raise ignoreEvent while
 * they run so that setting combo text in code does not write anything back. Combo handlers disable
 * their combo and set an is* flag before writing, and EditCompleted later re-enables the combo and
 * clears the flag. Clickable labels open dialogs and apply the results through SetProperty or
 * SEMObjectManagementManager. Page changes go out through the SwitchPage and EnablePage delegates,
 * and dialogs that need the account first pass the ConfirmAccount check.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Design.EditTool.InterestEditor;
using GarveRel.Beidou.Design.EditTool.RTEditor;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;
using MessageBox = GarveRel.Search.Presentation.Controls.SageMessageBox;

#endregion

namespace GarveRel.Beidou.Design.TabPages
{
    /// <summary>
    /// 推广组属性编辑器类
    /// </summary>
    public class BeidouAdGroupEditor :
        SEMObjectGenericNoControlEditorBase
    {
        #region 变量和属性

        #region 常量

        /// <summary>
        /// Serves both as the placeholder price text and as the numeric format string in
        /// GetMulAdgroupDefaultPrice, so a common price of 2.5 is shown as "2.50" and a missing
        /// price as "0.00".
        /// </summary>
        private const string DefaultMultiDisplayText = "0.00";

        #endregion

        /// <summary>
        /// Tooltip for the behavior icon and the sites link; SetTargetValueText later replaces the
        /// icon's text to match the target type.
        /// </summary>
        private ToolTip toolTipForTarget;
        /// <summary>
        /// Set when cbPaused issues a pause write; EditCompleted then refreshes the status label,
        /// re-enables cbPaused and clears the flag.
        /// </summary>
        private bool isPaused = false;
        /// <summary>
        /// 判断是否是定向修改
        /// </summary>
        private bool isTarget =false;
        /// <summary>
        /// Set when cbSiteType issues a range write; EditCompleted re-enables cbSiteType and clears
        /// it, but only inside its EnablePage check.
        /// </summary>
        private bool isSite = false;
        /// <summary>
        /// Reset at the start of each display-type click and set when the dialog returns OK;
        /// EditCompleted only reads it as part of its combined flag test.
        /// </summary>
        private bool isDisplayType = false;
        /// <summary>
        ///  触发切换界面事件
        /// </summary>
        public Action<SEMObjectType, BeidouAdGroup> SwitchPage;
        /// <summary>
        /// 触发高亮目标树控件事件
        /// </summary>
        public Action<SEMObjectType> EnablePage;

        /// <summary>
        /// Gate asked before the retargeting, visiting, interest and exclude-people dialogs open;
        /// when it is null or returns false, no dialog is shown.
        /// </summary>
        public Func<bool> ConfirmAccount;

        #endregion

        #region 控件

        /// <summary>
        /// Designer container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblAdgroupName;
        private SEMObjectInputTypePropertyEditor txtUnitName;
        private Label label1;
        private SEMObjectInputTypePropertyEditor txtMaxPrice;
        private Label lblDisplayType;
        private Label label4;
        private ComboBox cbPaused;
        private Label lblAdGroupStatus;
        private Label lblAdgroupStatusValue;
        private Panel panel1;
        private Label lblRegion;
        /// <summary>
        /// Its Tag holds the Int32[] region array that is currently shown, and
        /// labRegionTargetsValue_Click preloads its dialog from that array.
        /// </summary>
        private Label labRegionTargetsValue;
        /// <summary>
        /// Its Tag holds the String[] of excluded IPs that is currently shown, and it is handed to
        /// the IP editor dialog when the label is clicked.
        /// </summary>
        private Label lblExcludeIPsValue;
        private Label lblExcludeIPsTitle;
        private Label lblDisplayTypeValue;
        private Label lblTargets;
        private ComboBox cbTargetType;
        private Label lblSitesValue;
        private ComboBox cbSiteType;
        private Label label9;
        private Label label10;
        private Label qtAliveLabel;
        private ComboBox qtAliveDays;
        private Label lblExcludeGender;
        private Label lblInterest;
        private Label label11;
        private Label lblBrandValue;
        private Label lblExcludeGenderValue;
        private Label lblTargetTypeValue;
        private Label lblInterestValue;
        private Label lblExcludePeople;
        private Label lblExcludePeopleValue;
        /// <summary>
        /// Only SetTargetValueText assigns its Tag, always to an AdgroupTargetInfoType, and
        /// lblTargetsValue_Click switches on that Tag to decide which page or dialog to open.
        /// </summary>
        private PictureBox pictureBoxBehavior;
        private Panel panel2;
        /// <summary>
        /// Separator whose visibility follows lblSitesValue through lblSitesValue_VisibleChanged.
        /// </summary>
        private Panel paneGroupMarketSplit;

        #endregion

        #region 构造函数

        /// <summary>
        /// Chains to the main constructor with no selection and no parent source.
        /// </summary>
        public BeidouAdGroupEditor()
            : this(null, null)
        {
        }

        // 根据双击的推广组的值初始化界面
        public BeidouAdGroupEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            // Controls must exist before InitToolTip, which attaches tooltips to
            // pictureBoxBehavior and lblSitesValue, and before the price box is configured below.
            InitializeComponent();
            InitToolTip();

            BindControlData();
            // Each box shows and stores the ad group property it edits; the price box takes numbers only.
            this.txtUnitName.PropertyName = BeidouAdGroupProperty.Name.ToString();
            this.txtMaxPrice.SetControlBaseValue(EditorMode.Double, null, null, BeidouAdGroupProperty.Price.ToString(), 0);
        }

        #endregion

        #region 公有方法和函数
        protected override void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {

        }
        #endregion

        /// <summary>
        /// Keeps the split panel shown exactly when the sites link is shown, whichever code path
        /// toggles the link.
        /// </summary>
        private void lblSitesValue_VisibleChanged(object sender, EventArgs e)
        {
            paneGroupMarketSplit.Visible = this.lblSitesValue.Visible;
        }

        /// <summary>
        /// The tooltip appears after 500 ms, disappears after 5000 ms, and shows even when the form
        /// is not active; the icon text set here is overwritten per target type by
        /// SetTargetValueText.
        /// </summary>
        private void InitToolTip()
        {
            this.toolTipForTarget = new ToolTip();
            this.toolTipForTarget.AutoPopDelay = 5000;
            this.toolTipForTarget.InitialDelay = 500;
            this.toolTipForTarget.ReshowDelay = 500;
            this.toolTipForTarget.ShowAlways = true;
            this.toolTipForTarget.UseFading = false;
            this.toolTipForTarget.SetToolTip(this.pictureBoxBehavior, "添加关键词");
            this.toolTipForTarget.SetToolTip(this.lblSitesValue, "添加投放网络");
        }

        protected override void ChangedClipboard()
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            // Skipped when nothing is selected; otherwise the clipboard check runs through Invoke,
            // which runs it on the control's UI thread and waits for it to finish.
            if (selObj != null && selObj.SelectMode != SourceMode.None)
            {
                Action action = delegate()
                {
                    ClipboardObject.SingletonInstance.IsAdGroupInClipboard(SearchEngineType.Beidou);
                };
                Invoke(action);
            }
        }

        /// <summary>
        /// Writes the pause state chosen in the combo to the selection, and skips the write when a
        /// single group already has that state.
        /// </summary>
        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fill methods set ignoreEvent, so combo text assigned in code returns here without
            // writing.
            if (this.ignoreEvent == true) return;

            // Disabled so a second change cannot start while the write is pending; EditCompleted
            // re-enables it once isPaused is set.
            this.cbPaused.Enabled = false;

            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup adGroup = selObj.ActiveObject as BeidouAdGroup;

            this.isPaused = false;
            // For multiple or search-result selections the write always happens, because the
            // groups may differ. For one group it happens only when the chosen text maps to a
            // different pause value; for example, picking the group's current state skips the
            // write and re-enables the combo at once.
            if ((selObj.SelectMode == SourceMode.Multiple || selObj.SelectMode == SourceMode.SearchResult) || (adGroup.Pause != BeidouObjectUtils.GetPaused(this.cbPaused.Text)))
            {
                this.isPaused = true;
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouAdGroupProperty.Pause.ToString());
                this.SetProperty(BeidouAdGroupProperty.Pause, BeidouObjectUtils.GetPaused(this.cbPaused.Text));
                return;
            }

            this.cbPaused.Enabled = true;
        }

        /// <summary>
        /// Writes a new target type. It also collects the groups whose type really changes, so that
        /// after the write those groups can be flagged "ChangedTarget".
        /// </summary>
        private void cbTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent == true) return;

            this.cbTargetType.Enabled = false;
            // The wait cursor is restored at the end on both branches.
            this.Cursor = Cursors.WaitCursor;

            this.isTarget = false;
            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup adGroup = selObj.ActiveObject as BeidouAdGroup;
            AdgroupTargetInfoType type = BeidouObjectUtils.GetTargetInfoType(this.cbTargetType.Text);

            if ((selObj.SelectMode == SourceMode.Multiple || selObj.SelectMode == SourceMode.SearchResult) || (adGroup.AdGroupTargetType != type))
            {
                // Only a single selection refreshes the behavior icon, because the
                // multiple-selection fill hides it.
                if (selObj.SelectMode != SourceMode.Multiple && selObj.SelectMode != SourceMode.SearchResult)
                {
                    this.SetTargetValueText(type);
                }

                // The list is built before SetProperty because afterwards every written group
                // would already have the new type and none would appear changed.
                List<SEMObjectBase> needUpdateList = new List<SEMObjectBase>();
                foreach (SEMObjectBase groupTemp in selObj.SEMObjects)
                {
                    var group = groupTemp as BeidouAdGroup;
                    if (type != group.AdGroupTargetType)
                    {
                        needUpdateList.Add(group);
                    }
                }

                // Setting isTarget before the write lets EditCompleted re-enable cbTargetType once
                // the edit finishes.
                this.isTarget = true;
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouAdGroupProperty.AdGroupTargetType.ToString());
                this.SetProperty(BeidouAdGroupProperty.AdGroupTargetType, type);

                // An empty list skips the call, so no group is flagged when nothing really
                // changed.
                if (needUpdateList.Count > 0)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(needUpdateList, "ChangedTarget", true);
                }
                
            }
            else
            {
                // Nothing to write, so the combo is unlocked here instead of waiting for
                // EditCompleted.
                this.cbTargetType.Enabled = true;
            }

            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Runs after the base finishes an edit. It undoes the locks that the combo handlers put in
        /// place and refreshes the status text after a pause change.
        /// </summary>
        protected override void EditCompleted()
        {
            base.EditCompleted();

            // The target and site combos are re-enabled, and their flags cleared, only when
            // EnablePage is assigned.
            if (this.isDisplayType || this.isTarget || this.isSite)
            {
                if (this.EnablePage != null)
                {
                    if (this.isTarget)
                    {
                        this.cbTargetType.Enabled = true;
                        this.isTarget = false;
                    }
                    if (this.isSite)
                    {
                        this.cbSiteType.Enabled = true;
                        this.isSite = false;
                    }
                }
            }

            // Status text is recomputed because pausing changes the material status. A single
            // group shows its own status, while several show the combined text, or the
            // multi-selected placeholder when that text is empty.
            if (this.isPaused)
            {
                SelectedObject selObj = this.selectObject as SelectedObject;

                if (selObj.SelectMode != SourceMode.Multiple && selObj.SelectMode != SourceMode.SearchResult)
                {
                    this.lblAdgroupStatusValue.Text = this.getGroupStatusText(MaterialStatusEngine.GetAdGroupStatusText((selObj.ActiveObject as BeidouAdGroup).Status));
                }
                else
                {
                    string materialStatusText = BeidouObjectUtils.GetMaterialStatusText(selObj);
                    this.lblAdgroupStatusValue.Text = this.getGroupStatusText(string.IsNullOrEmpty(materialStatusText) ? SR.Editor_MultiSelected_Value : materialStatusText);
                }

                this.cbPaused.Enabled = true;
                this.isPaused = false;
            }
        }

        /// <summary>
        /// Returns its input unchanged; every status string shown in lblAdgroupStatusValue passes
        /// through here.
        /// </summary>
        private string getGroupStatusText(string input)
        {
            return input;
        }

        /// <summary>
        /// Configures the behavior icon for a target type by setting its image, its Tag (which
        /// lblTargetsValue_Click reads) and its tooltip.
        /// </summary>
        private void SetTargetValueText(AdgroupTargetInfoType type)
        {
            // Shown first and hidden again only by the None and default branches.
            this.pictureBoxBehavior.Visible = true;

            // Undoes the disabling done by the multiple-selection fill, so the exclude-people link
            // works again for a single group.
            this.lblExcludePeopleValue.Enabled = true;

            switch (type)
            {
                // None and any unknown value both hide the icon and store None, so a click on the
                // target link does nothing.
                case AdgroupTargetInfoType.None:
                    this.pictureBoxBehavior.Visible = false;
                    this.pictureBoxBehavior.Tag = AdgroupTargetInfoType.None;
                    this.lblExcludePeople.Text = SR.ExcludeVTPeople;
                    break;
                case AdgroupTargetInfoType.Query:
                    this.pictureBoxBehavior.BackgroundImage = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.IconEdit_Behavior];
                    this.pictureBoxBehavior.Tag = AdgroupTargetInfoType.Query;
                    this.toolTipForTarget.SetToolTip(this.pictureBoxBehavior, "添加关键词");
                    this.lblExcludePeople.Text = SR.ExcludeVTPeople;
                    break;
                case AdgroupTargetInfoType.Retargeting:
                    this.pictureBoxBehavior.BackgroundImage = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.IconEdit_Behavior_Search];
                    this.pictureBoxBehavior.Tag = AdgroupTargetInfoType.Retargeting;
                    this.toolTipForTarget.SetToolTip(this.pictureBoxBehavior, "添加搜索关联");
                    this.lblExcludePeople.Text = SR.ExcludeVTPeople;
                    break;
                // Visiting is the only case that leaves lblExcludePeople's text as it is.
                case AdgroupTargetInfoType.Visiting:
                    this.pictureBoxBehavior.BackgroundImage = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.IconEdit_VisitedTarget];
                    this.pictureBoxBehavior.Tag = AdgroupTargetInfoType.Visiting;
                    this.toolTipForTarget.SetToolTip(this.pictureBoxBehavior, "添加人群");
                    break;
                default:
                    this.pictureBoxBehavior.Visible = false;
                    this.pictureBoxBehavior.Tag = AdgroupTargetInfoType.None;
                    this.lblExcludePeople.Text = SR.ExcludeVTPeople;
                    break;
            }
        }

        /// <summary>
        /// Writes the site range chosen in the combo, shows or hides the sites link to match, and
        /// flags "ChangedRange" on the groups whose range really changes.
        /// </summary>
        private void cbSiteType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (this.ignoreEvent == true) return;

            this.cbSiteType.Enabled = false;

            this.isSite = false;
            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup adGroup = selObj.ActiveObject as BeidouAdGroup;
            // Maps the combo's display text back to the enum; SetSingleModeControlValue uses the
            // reverse mapping to fill the combo.
            AdgroupTargetRangeType type = BeidouObjectUtils.GetRangeType(this.cbSiteType.Text);

            // Same rule as the pause handler: several groups always write, while one group writes
            // only when its range differs.
            if ((selObj.SelectMode == SourceMode.Multiple || selObj.SelectMode == SourceMode.SearchResult) || (adGroup.TargetRangeType != type))
            {
                this.isSite = true;
                // The site link is only offered for a single group whose range is not All.
                if ((AdgroupTargetRangeType.All == type) || (selObj.SelectMode == SourceMode.Multiple || selObj.SelectMode == SourceMode.SearchResult))
                {
                    this.lblSitesValue.Visible = false;
                }
                else
                {
                    this.lblSitesValue.Visible = true;
                }

                // Built before the write, for the same reason as in
                // cbTargetType_SelectedIndexChanged.
                List<SEMObjectBase> needUpdateList = new List<SEMObjectBase>();
                foreach (SEMObjectBase groupTemp in selObj.SEMObjects)
                {
                    var group = groupTemp as BeidouAdGroup;
                    if (type != group.TargetRangeType)
                    {
                        // Mirrors the TargetRangeType filter in SetProperty. A non-computer group
                        // showing Float is not switched to Custom, so it is not flagged
                        // "ChangedRange" either.
                        if(group.CampDevice == DeviceType.All || group.DisplayType != AdgroupDisplayTypes.Float || type != AdgroupTargetRangeType.Custom)
                            needUpdateList.Add(group);
                    }
                }

                // The trace records AdGroupTargetType although the property written is TargetRangeType.
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouAdGroupProperty.AdGroupTargetType.ToString());
                // This overload is the override below, so the Float/Custom device filter decides
                // which groups really receive the range.
                this.SetProperty(selObj, BeidouAdGroupProperty.TargetRangeType.ToString(), type);

                if (needUpdateList.Count > 0)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(needUpdateList, "ChangedRange", true);
                }
            }
            else 
            {
                this.cbSiteType.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the placeholder text when the box gains focus so that typing starts from an empty
        /// box; real values are left alone.
        /// </summary>
        private void txtUnitName_GotFocus(object sender, EventArgs e)
        {
            if (this.txtUnitName.Text == txtUnitName.GetDefaultText())
            {
                this.txtUnitName.Text = string.Empty;
            }
        }

        /// <summary>
        /// Same placeholder clearing as the name box, for the price.
        /// </summary>
        private void txtMaxPrice_GotFocus(object sender, EventArgs e)
        {
            if (this.txtMaxPrice.Text == txtMaxPrice.GetDefaultText())
            {
                this.txtMaxPrice.Text = string.Empty;
            }
        }

        /// <summary>
        /// 设置单个选择模式下的控件的状态
        /// </summary>
        protected override void SetSingleModeControlValue()
        {
            // Raised for the whole fill so the combo handlers ignore the Text assignments below;
            // it is lowered at the end.
            ignoreEvent = true;

            SelectedObject selObj = this.selectObject as SelectedObject;

            BeidouAdGroup adGroup = selObj.ActiveObject as BeidouAdGroup;

            // A locked group disables every editable control. An unlocked one enables them all and
            // refreshes the clipboard state.
            if (SEMObjectDesignUtils.IsLocked(adGroup))
            {
                this.SetControlStatus(false, false);
            }
            else
            {
                this.SetControlStatus(true, true);
                this.ChangedClipboard();
            }

            this.txtUnitName.SetSource(selObj);
            this.txtMaxPrice.SetSource(selObj);

            // Each combo gets the display string for the group's enum value; the matching handler
            // later maps the text back.
            this.cbPaused.Text = BeidouObjectUtils.GetPaused(adGroup.Pause);

            //更新站外定向
            this.cbSiteType.Text = BeidouObjectUtils.GetRangeType(adGroup.TargetRangeType);
            this.cbTargetType.Text = BeidouObjectUtils.GetTargetInfoType(adGroup.AdGroupTargetType);

            this.lblTargetTypeValue.Text = BeidouObjectUtils.GetTargetInfoTypeForEditor(adGroup.AdGroupTargetType);
            this.lblInterestValue.Text = BeidouObjectUtils.GetInterestInfoType(adGroup);
            SetTargetValueText(adGroup.AdGroupTargetType);

            //更新投放网络编辑控件
            AdgroupTargetRangeType rangeType = BeidouObjectUtils.GetRangeType(this.cbSiteType.Text);
            if (AdgroupTargetRangeType.All == rangeType)
            {
                this.lblSitesValue.Visible = false;
            }
            else
            {
                this.lblSitesValue.Visible = true;
            }

            // false means "not editing": in single mode both helpers display the group's own array
            // and store it in the label's Tag.
            UpdateRegionTargetStatus(false, adGroup.RegionTarget);

            UpdateExcludeIPStatus(false, adGroup.ExcludeIp);

            this.UpdateDisplayTypeText(BeidouObjectUtils.GetDisplayType(adGroup.DisplayType));

            this.lblExcludeGenderValue.Text = BeidouObjectUtils.GetExcludeGenderType(adGroup.ExcludeGenderType);
            this.lblAdgroupStatusValue.Text = this.getGroupStatusText(MaterialStatusEngine.GetAdGroupStatusText(adGroup.Status));

            // Lowered only after every control has been filled, so no handler fires on a
            // half-filled state.
            ignoreEvent = false;
        }

        /// <summary>
        /// 设置多个选择模式下的控件的状态
        /// </summary>
        protected override void SetMultipleModeControlValue()
        {
            // Fills the controls for several groups. Each control shows a value only when all
            // groups agree on it; otherwise it shows the multi-selected placeholder.
            ignoreEvent = true;

            SelectedObject selObj = this.selectObject as SelectedObject;//汇总对象

            //只要有一个推广组是不可点击的，就禁用推广组相关的控件
            if (selObj.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false);
            }
            else
            {
                this.SetControlStatus(false, true);
                this.ChangedClipboard();
            }

            this.txtUnitName.SetSource(selObj);

            this.txtMaxPrice.SetSource(selObj);
            // Shows the common price, formatted with two decimals, or the multi-selected
            // placeholder when the prices differ.
            this.txtMaxPrice.Text = this.GetMulAdgroupDefaultPrice(selObj.SEMObjects);

            // When prices differ, the box is told to use its current number instead of the
            // placeholder text.
            if (this.txtMaxPrice.Text == SR.Editor_MultiSelected_Value)
            {
                this.txtMaxPrice.SetCurrentDoubleNumber();
            }
            

            this.cbPaused.Text = BeidouObjectUtils.GetPaused(selObj);

            // Passing null with isEditing false makes each helper compare every group's array and
            // choose between the common value and the placeholder.
            UpdateRegionTargetStatus(false, null);
            UpdateExcludeIPStatus(false, null);
            this.cbSiteType.Text = BeidouObjectUtils.GetRangeType(selObj);
            this.UpdateDisplayTypeText(BeidouObjectUtils.GetDisplayType(selObj));

            this.lblExcludeGenderValue.Text = BeidouObjectUtils.GetExcludeGenderTypeDisplayText(selObj);

            // The interest text of the first group stands for the whole selection only when
            // isEqualInterests reports that all groups match.
            if (BeidouObjectUtils.isEqualInterests(selObj.SEMObjects))
            {
                BeidouAdGroup adgroup = selObj.SEMObjects[0] as BeidouAdGroup;
                this.lblInterestValue.Text = BeidouObjectUtils.GetInterestInfoType(adgroup);
            }
            else
            {
                this.lblInterestValue.Text = SR.Editor_MultiSelected_Value;
            }

            this.cbTargetType.Text = BeidouObjectUtils.GetTargetInfoType(selObj);
            this.lblTargetTypeValue.Text = BeidouObjectUtils.GetTargetInfoType(selObj);
            // The sites link and behavior icon are single-group actions, so they are hidden for
            // any multi-selection.
            this.lblSitesValue.Visible = false;
            this.pictureBoxBehavior.Visible = false;
            string materialStatusText = BeidouObjectUtils.GetMaterialStatusText(selObj);
            this.lblAdgroupStatusValue.Text = this.getGroupStatusText(string.IsNullOrEmpty(materialStatusText) ? SR.Editor_MultiSelected_Value : materialStatusText);

            if (selObj.SEMObjects.Count > 1)
            {
                this.txtUnitName.Enabled = false;
            }

            this.lblExcludePeopleValue.Text = SR.Beidou_MultiSelected_Value;
            this.lblExcludePeopleValue.Enabled = false;
            // The "exclude" wording is used if any group is not Visiting, and the visiting-people
            // wording only when every group is Visiting.
            this.lblExcludePeople.Text = selObj.SEMObjects.Exists(x => (x as BeidouAdGroup).AdGroupTargetType != AdgroupTargetInfoType.Visiting)
                ? SR.ExcludeVTPeople
                : SR.VTPeople;

            ignoreEvent = false;
        }

        /// <summary>
        /// 设置无选择模式下的控件的状态
        /// </summary>
        protected override void SetNoneModeControlValue()
        {
            // Clears every value and disables every control, leaving an empty panel when nothing
            // is selected.
            ignoreEvent = true;

            SelectedObject selObj = this.selectObject as SelectedObject;

            this.txtUnitName.SetSource(selObj);
            this.txtMaxPrice.SetSource(selObj);
            this.cbPaused.Text = null;
            this.cbTargetType.Text = null;
            //更新站外定向
            this.cbSiteType.Text = null;
            this.lblSitesValue.Visible = false;
            this.pictureBoxBehavior.Visible = false;
            this.lblDisplayTypeValue.Text = null;
            this.lblTargetTypeValue.Text = null;
            this.lblExcludeGenderValue.Text = null;
            this.lblBrandValue.Text = null;
            this.lblInterestValue.Text = null;
            this.lblExcludePeopleValue.Text = null;
            UpdateExcludeIPStatus(false, null);
            UpdateRegionTargetStatus(false, null);
            // Both flags are false, so the name box and all the common controls are disabled.
            SetControlStatus(false,false);

            this.lblAdgroupStatusValue.Text = string.Empty;

            ignoreEvent = false;
        }

        /// <summary>
        /// 设置所有选择模式下的控件的状态
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            // Selecting "all" reuses the multiple-selection fill unchanged.
            this.SetMultipleModeControlValue();
        }

        /// <summary>
        /// The first flag governs only the name box and the second governs all other editable
        /// controls. lblExcludePeopleValue is not included, because SetTargetValueText and the
        /// multiple-selection fill set its state.
        /// </summary>
        private void SetControlStatus(bool name, bool commonStatus)
        {
            this.txtUnitName.Enabled = name;
            this.lblAdgroupStatusValue.Enabled = this.cbPaused.Enabled = this.cbTargetType.Enabled = this.cbSiteType.Enabled
            = this.lblSitesValue.Enabled = this.pictureBoxBehavior.Enabled = this.lblDisplayTypeValue.Enabled = this.lblExcludeIPsValue.Enabled
            = this.lblBrandValue.Enabled = this.lblExcludeGenderValue.Enabled = this.labRegionTargetsValue.Enabled = this.lblInterestValue.Enabled = this.txtMaxPrice.Enabled=commonStatus;
        }

        /// <summary>
        /// 选中编辑框并获取指定属性
        /// </summary>
        /// <param name="propertyName"></param>
        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws ArgumentException for a name that is not a BeidouAdGroupProperty
            // member.
            var beidouSelectedProperty = (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), propertyName);
            Control toFocus;
            switch (beidouSelectedProperty)
            {
                case BeidouAdGroupProperty.Name:
                    toFocus = this.txtUnitName;
                    break;
                case BeidouAdGroupProperty.Pause:
                    toFocus = this.cbPaused;
                    break;
                case BeidouAdGroupProperty.Price:
                    toFocus = this.txtMaxPrice;
                    break;
                case BeidouAdGroupProperty.DisplayType:
                    toFocus = this.lblDisplayTypeValue;
                    break;
                // Properties without a matching control pass null on to the base.
                default:
                    toFocus = null;
                    break;
            }
            base.SelectedEditorControl(toFocus);
        }

        /// <summary>
        /// Shows the region targets and stores the array behind them in the label's Tag for the
        /// region dialog. In multi mode without editing, the value comes from comparing every
        /// group's region array, not from the argument.
        /// </summary>
        private void UpdateRegionTargetStatus(bool isEditing, Int32[] regionTargets)
        {
            Int32[] newRegion = null;
            Int32[] oldRegion = null;

            SelectedObject selObj = this.selectObject as SelectedObject;
            switch (selObj.SelectMode)
            {
                case SourceMode.Single:
                    this.labRegionTargetsValue.Text = BeidouObjectUtils.GetRegionTargetDisplayText(regionTargets);
                    break;
                case SourceMode.Multiple:
                case SourceMode.SearchResult:
                    if (isEditing)
                    {
                        this.labRegionTargetsValue.Text = BeidouObjectUtils.GetRegionTargetDisplayText(regionTargets);
                    }
                    else
                    {
                        // index counts the groups seen so far. The first group's array becomes the
                        // baseline, and each later one is compared with it.
                        int index = 0;
                        BeidouAdGroup adgroup = null;
                        foreach (SEMObjectBase obj in selObj.SEMObjects)
                        {
                            adgroup = obj as BeidouAdGroup;
                            
                            //为了和当前regionTarget比较，所以要把array.length==0的array变成null
                            newRegion = adgroup.RegionTarget;
                            // Normalising here means a group with an empty array and a group with
                            // null compare as the same "no region" value.
                            if ((null != newRegion) && (0 == newRegion.Length))
                            {
                                newRegion = null;
                            }

                            if (0 == index++)
                            {
                                oldRegion = newRegion;
                            }
                            else if (false == BeidouObjectUtils.isEqualArray(oldRegion, newRegion))
                            {
                                // On the first mismatch the placeholder is shown and the argument
                                // is kept in Tag; the multi fill passes null, so the dialog then
                                // opens with nothing preselected.
                                this.labRegionTargetsValue.Text = SR.Editor_MultiSelected_Value;
                                labRegionTargetsValue.Tag = regionTargets;
                                return;
                            }
                        }

                        // All groups matched, so the shared array is displayed and stored, and the
                        // method returns before the Tag assignment below.
                        this.labRegionTargetsValue.Text = BeidouObjectUtils.GetRegionTargetDisplayText(oldRegion);
                        labRegionTargetsValue.Tag = oldRegion;
                        return;
                    }
                    break;
                case SourceMode.None:
                    this.labRegionTargetsValue.Text = null;
                    break;
                default:
                    break;
            }


            // Reached for single mode, editing mode and the None mode; in each of them Tag becomes
            // the array that was passed in.
            labRegionTargetsValue.Tag = regionTargets;
        }

        /// <summary>
        /// Mirrors UpdateRegionTargetStatus for the excluded-IP list, using the same first-group
        /// baseline and the same empty-equals-null rule; single mode also sets Tag inside its own
        /// case.
        /// </summary>
        private void UpdateExcludeIPStatus(bool isEditing, String[] excludeIPs)
        {
            String[] newExcludeIPs = null;
            String[] oldexcludeIPs = null;

            SelectedObject selObj = this.selectObject as SelectedObject;
            switch (selObj.SelectMode)
            {
                case SourceMode.Single:
                    this.lblExcludeIPsValue.Text = BeidouObjectUtils.GetExcludeIPDisplayText(excludeIPs);
                    lblExcludeIPsValue.Tag = excludeIPs;
                    break;

                case SourceMode.Multiple:
                case SourceMode.SearchResult:
                    if (isEditing)
                    {
                        this.lblExcludeIPsValue.Text = BeidouObjectUtils.GetExcludeIPDisplayText(excludeIPs);
                        lblExcludeIPsValue.Tag = excludeIPs;
                    }
                    else
                    {
                        // As in the region helper, index++ makes the first group the baseline for
                        // comparison.
                        int index = 0;
                        BeidouAdGroup adgroup = null;
                        foreach (SEMObjectBase obj in selObj.SEMObjects)
                        {
                            adgroup = obj as BeidouAdGroup;
                            
                            //为了和当前excludeIPs比较，所以要把array.length==0的array变成null
                            newExcludeIPs = adgroup.ExcludeIp;
                            if ((null != newExcludeIPs) && (0 == newExcludeIPs.Length))
                            {
                                newExcludeIPs = null;
                            }
                            
                            if (0 == index++)
                            {
                                oldexcludeIPs = newExcludeIPs;
                            }
                            else if (false == BeidouObjectUtils.isEqualArray(oldexcludeIPs, newExcludeIPs))
                            {
                                this.lblExcludeIPsValue.Text = SR.Editor_MultiSelected_Value;
                                // The passed-in list is stored even when groups differ, so the IP
                                // dialog starts from it; the multi fill passes null.
                                lblExcludeIPsValue.Tag = excludeIPs;
                                return;

                            }
                        }
                        // Every group had an equal list, so the common list is shown and stored.
                        this.lblExcludeIPsValue.Text = BeidouObjectUtils.GetExcludeIPDisplayText(oldexcludeIPs);
                        this.lblExcludeIPsValue.Tag = oldexcludeIPs;
                        return;
                    }
                    break;

                case SourceMode.None:
                    this.lblExcludeIPsValue.Text = null;
                    break;

                default:
                    break;
            }

            lblExcludeIPsValue.Tag = excludeIPs;
        }

        private static string GetMulAdGroupDefaultLeaveMaxPrice(IList<SEMObjectBase> semobject)
        {
            return DefaultMultiDisplayText;
        }

        /// <summary>
        /// Works out the price text for a multi-selection: the shared price formatted with two
        /// decimals, or the multi-selected placeholder as soon as any group's price differs.
        /// </summary>
        private string GetMulAdgroupDefaultPrice(IList<SEMObjectBase> semObjs)
        {
            // A box that is really empty short-circuits to "0.00" and records it as the previous
            // string without looking at the groups.
            if (this.txtMaxPrice.isRealEmpty == true)
            {
                this.txtMaxPrice.SetPreviousString(DefaultMultiDisplayText);
                return DefaultMultiDisplayText;
            }

            StringBuilder sb = new StringBuilder("");
            var counter = 0;
            double? value = null;
            double? price = null;
            // The first group sets the baseline value, and the loop stops at the first group whose
            // price differs from it.
            foreach (var semObj in semObjs)
            {
                var adGroup = semObj as BeidouAdGroup;
                price = adGroup.Price;
                if (counter++ == 0)
                {
                    value = price;
                    continue;
                }
                // The comparison is on nullable doubles, so null against 3.0 counts as a
                // difference while two nulls count as equal.
                if (value != price)
                {
                    sb.Append(SR.Editor_MultiSelected_Value);
                    return sb.ToString();
                }
            }
            // An empty list or all-null prices give "0.00"; a shared price of 1.5 gives "1.50".
            sb.Append(value == null ? DefaultMultiDisplayText : value.Value.ToString(DefaultMultiDisplayText));
            // A "0.00" result is also stored as the box's previous string, matching the empty-box
            // branch above.
            if (sb.ToString().Equals(DefaultMultiDisplayText)) this.txtMaxPrice.SetPreviousString(DefaultMultiDisplayText);
            return sb.ToString();
        }

        /// <summary>
        /// Opens the display-type dialog and writes the chosen type through the filtering
        /// SetProperty.
        /// </summary>
        private void lblDisplayTypeValue_Click(object sender, EventArgs e)
        {
            this.isDisplayType = false;

            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup adgroup = selObj.ActiveObject as BeidouAdGroup;
            // A multi-selection passes no group to the dialog, so the dialog has no single group
            // to start from.
            if ((selObj.SelectMode == SourceMode.Multiple)
                || (selObj.SelectMode == SourceMode.SearchResult))
            {
                adgroup = null;
            }

            // The third argument is true when any selected group satisfies CanSelectOnlyPatch.
            using (GroupDisplayTypeSelecter dialog = new GroupDisplayTypeSelecter(BeidouObjectUtils.GetDisplayType(this.lblDisplayTypeValue.Text), adgroup, selObj.SEMObjects.Exists(x => BeidouMobileUtil.CanSelectOnlyPatch(x))))
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    AdgroupDisplayTypes type = dialog.DisplayType;
                    this.isDisplayType = true;
                    this.SetProperty(selObj, BeidouAdGroupProperty.DisplayType.ToString(), type);

                    // SetProperty returns early for an empty selection, so the label is updated
                    // only when there was something to write.
                    if ((this.selectObject as SelectedObject).SEMObjects.Count > 0)
                        this.UpdateDisplayTypeText(BeidouObjectUtils.GetDisplayType(type));

                    TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouAdGroupProperty.DisplayType.ToString());
                }
            }
        }

        /// <summary>
        /// Shows the display-type text and sets whether the label can be clicked.
        /// </summary>
        private void UpdateDisplayTypeText(String value)
        {
            this.lblDisplayTypeValue.Text = value;

            // Empty text means there is nothing to edit, so the label is disabled.
            if (string.IsNullOrEmpty(value))
            {
                this.lblDisplayTypeValue.Enabled = false;
                return;
            }

            var selObj = (selectObject as SelectedObject);
            bool hasNewGroup = selObj.SEMObjects.Any(j => j.LocalStatus == SEMObjectStatus.New);

            // One specific combined display-type text makes the label black and unclickable,
            // unless a group in the selection is still new (LocalStatus New).
            if (lblDisplayTypeValue.Text == "固定+悬浮+贴片" && !hasNewGroup)
            {
                lblDisplayTypeValue.ForeColor = Color.Black;
                this.lblDisplayTypeValue.Enabled = false;
                return;
            }

            // Every other value keeps the label blue and clickable.
            this.lblDisplayTypeValue.ForeColor = Color.Blue;
            this.lblDisplayTypeValue.Enabled = true;
        }

        /// <summary>
        /// Opens the action for the behavior icon's current target type: Query switches to the
        /// keyword page, Retargeting opens the RT dialog, and Visiting opens the VT editor.
        /// </summary>
        private void lblTargetsValue_Click(object sender, EventArgs e)
        {
            // Tag is null until SetTargetValueText has run, and a click before that does nothing.
            if (this.pictureBoxBehavior.Tag == null)
            {
                return;
            }
            AdgroupTargetInfoType type = (AdgroupTargetInfoType)this.pictureBoxBehavior.Tag;

            var selObj = this.selectObject as SelectedObject;
            var adGroup = selObj.ActiveObject as BeidouAdGroup;
            
            switch (type)
            {
                case AdgroupTargetInfoType.None:
                    return;
                case AdgroupTargetInfoType.Query:
                    // Navigation goes through the SwitchPage delegate, so nothing happens when no
                    // handler is assigned.
                    if (SwitchPage != null)
                    {
                        SwitchPage(SEMObjectType.BeidouKeyword, adGroup);
                    }
                    break;

                case AdgroupTargetInfoType.Retargeting:
                    // ConfirmAccount must exist and return true; otherwise the click does nothing.
                    if (this.ConfirmAccount != null && this.ConfirmAccount())
                    {
                        // The group's grandparent is passed as the account (null if it is not an
                        // SEMAccountBase), together with the ancestor one level above it.
                        using (var addrtdlg = new BeidouRTEditDialog(adGroup.Parent.Parent as SEMAccountBase,
                            adGroup.Parent.Parent.Parent, selObj))
                        {
                            if (DialogResult.OK == addrtdlg.ShowDialog())
                            {
                                List<BeidouRTRelation> newRt = addrtdlg.GetSelectedRTRelatioins();
                                // Alive days, the RTChanged flag and the relations are written
                                // before the change notification, so listeners see the updated
                                // group. If an update throws, the error is shown and updates
                                // already made inside the block stay in place.
                                try
                                {
                                    SEMObjectManagementManager.Manager.UpdateObject(adGroup, "AliveDays",
                                        addrtdlg.GetAliveDays());
                                    SEMObjectManagementManager.Manager.UpdateObject(adGroup, "RTChanged",
                                        true);
                                    SEMObjectManagementManager.Manager.UpdateBeidouRT(adGroup, newRt);

                                    this.OnSEMObjectPropertyChanged();

                                    UpdateValidationResult();
                                }
                                catch (Exception ex)
                                {
                                    // Errors are shown to the user here and not rethrown.
                                    MessageBox.Show(this, ex.Message, SR.MessageBox_Caption_Error,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    break;
                case AdgroupTargetInfoType.Visiting:
                    if (this.ConfirmAccount != null && this.ConfirmAccount())
                    {
                        // Same pattern as retargeting, but it uses the people editor laid out for
                        // relations and sets the VTChanged flag.
                        using (BeidouVTEditor vtdialog = new BeidouVTEditor(adGroup.Parent.Parent as SEMAccountBase, adGroup.Parent.Parent.Parent, adGroup))
                        {
                            vtdialog.SetLayoutForRelation();
                            if (DialogResult.OK == vtdialog.ShowDialog())
                            {
                                var newPeoples = vtdialog.GetAllSelectedPeople();

                                try
                                {
                                    SEMObjectManagementManager.Manager.UpdateObject(adGroup, "VTChanged", true);
                                    SEMObjectManagementManager.Manager.UpdateBeidouVT(adGroup, newPeoples);

                                    this.OnSEMObjectPropertyChanged();

                                    UpdateValidationResult();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(this, ex.Message, SR.MessageBox_Caption_Error,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    break;
            }
            
    
        }

        /// <summary>
        /// Passes the active group to the group-market page; the link is only visible for one group
        /// whose range is not All.
        /// </summary>
        private void lblSitesValue_Click(object sender, EventArgs e)
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup adGroup = selObj.ActiveObject as BeidouAdGroup;
            if (this.SwitchPage != null)
            {
                this.SwitchPage(SEMObjectType.GroupMarket, adGroup);
            }
        }

        /// <summary>
        /// Opens the region dialog preloaded with the array in the label's Tag, and on OK writes
        /// the regions and refreshes the label and Tag directly.
        /// </summary>
        private void labRegionTargetsValue_Click(object sender, EventArgs e)
        {
            using (BeidouLocationEditor dialog = new BeidouLocationEditor())
            {
                // The Tag is always an Int32[] or null, because only the region helpers and this
                // handler assign it.
                dialog.SetSelectedItems((Int32[])labRegionTargetsValue.Tag);

                if (DialogResult.OK == dialog.ShowDialog())
                {
                    Int32[] regionTargets = dialog.GetSelectedTargetings();
                    // Uses the base overload keyed by BeidouAdGroupProperty, not the string-keyed
                    // override, and the label is refreshed right after.
                    base.SetProperty(BeidouAdGroupProperty.RegionTarget, regionTargets);
                    labRegionTargetsValue.Text = BeidouObjectUtils.GetRegionTargetDisplayText(regionTargets);
                    labRegionTargetsValue.Tag = regionTargets;
                }
            }
        }

        private void labExcludeIPsValue_Click(object sender, EventArgs e)
        {
            // The dialog starts from the IP list stored in the label's Tag, which may be null.
            using (BeidouExcludeIPEditor dialog = new BeidouExcludeIPEditor((String[])lblExcludeIPsValue.Tag))
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    String[] excludeIps = dialog.ExcludeIPs;
                    base.SetProperty(BeidouAdGroupProperty.ExcludeIp, excludeIps);
                    lblExcludeIPsValue.Text = BeidouObjectUtils.GetExcludeIPDisplayText(excludeIps);
                    this.lblExcludeIPsValue.Tag = excludeIps;
                }
            }
        }

        /// <summary>
        /// Edits the behavior targeting of every selected group through one dialog. It then pushes
        /// type, query-type and alive-days changes only to the groups that differ.
        /// </summary>
        private void lblTargetTypeValue_Click(object sender, EventArgs e)
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            // A query with a typed range variable casts every element, so a selected object that
            // is not a BeidouAdGroup throws InvalidCastException.
            List<BeidouAdGroup> beidouAdGroups = (from BeidouAdGroup beidouAdGroup in selObj.SEMObjects
                                                  select beidouAdGroup).ToList<BeidouAdGroup>();

            // The dialog starts from the type parsed back from the label's current text.
            AdgroupTargetInfoType tType = BeidouObjectUtils.GetTargetInfoTypeForEditor(this.lblTargetTypeValue.Text);

            using (
                BeidouBehaviorEditor dialog = new BeidouBehaviorEditor(beidouAdGroups,
                                                                       tType))
            {
                //修改行为定向
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // There are three change lists, and each is later written together with the
                    // "ChangedTarget" flag.
                    List<SEMObjectBase> updateBehavior = new List<SEMObjectBase>();
                    List<SEMObjectBase> updateQuery = new List<SEMObjectBase>();
                    List<SEMObjectBase> updateAliveDays = new List<SEMObjectBase>();
                    AdgroupTargetInfoType targetInfo = dialog.ComboResult;
                    foreach (SEMObjectBase temp in selObj.SEMObjects)
                    {
                        BeidouAdGroup group = temp as BeidouAdGroup;
                        if (group != null)
                        {
                            if (group.AdGroupTargetType != targetInfo)
                            {
                                // Retargeting and Visiting are never applied to a group whose
                                // CampDevice is anything but All; such a group keeps its current
                                // type.
                                if (!((targetInfo == AdgroupTargetInfoType.Retargeting || targetInfo == AdgroupTargetInfoType.Visiting) && group.CampDevice != DeviceType.All))
                                    updateBehavior.Add(group);
                            }

                            //更新行为定向类型状态
                            if (targetInfo == AdgroupTargetInfoType.Query && group.AdGroupQueryType != dialog.CheckResult)
                            {
                                updateQuery.Add(group);
                            }

                            // Alive days matter only for Query targeting whose check result is not
                            // CT, and only groups with a different value are collected.
                            if (targetInfo == AdgroupTargetInfoType.Query && dialog.CheckResult != (int)AdgroupQueryInfoType.CT)
                            {
                                if (group.QTAliveDays != dialog.AliveDaysResult)
                                {
                                    updateAliveDays.Add(group);
                                }
                            }
                        }
                    }

                    // All three batches are written inside one TaskRunner call, each followed by
                    // its "ChangedTarget" flag.
                    TaskRunnerInstance.RunFunction((object obj) =>
                    {
                        if (updateBehavior.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(updateBehavior, "AdGroupTargetType", targetInfo);
                            SEMObjectManagementManager.Manager.UpdateObjects(updateBehavior, "ChangedTarget", true);
                        }
                        if (updateQuery.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(updateQuery, "AdGroupQueryType", dialog.CheckResult);
                            SEMObjectManagementManager.Manager.UpdateObjects(updateQuery, "ChangedTarget", true);
                        }
                        if (updateAliveDays.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(updateAliveDays, "QTAliveDays", dialog.AliveDaysResult);
                            SEMObjectManagementManager.Manager.UpdateObjects(updateAliveDays, "ChangedTarget", true);
                        }

                        return null;
                    }, null, false, true, true);
                    //更新页面属性
                    if (updateBehavior.Count > 0)
                    {
                        // The label is updated only when some group's type changed; the icon is
                        // updated only when exactly one group is selected, because the multi fill
                        // hides it.
                        this.lblTargetTypeValue.Text = BeidouObjectUtils.GetTargetInfoTypeForEditor(targetInfo);
                        if (beidouAdGroups.Count == 1)
                        {
                            this.SetTargetValueText(targetInfo);
                        }
                    }
                }
            }
            // Runs even when the dialog is cancelled, so the controls are always refilled and the
            // target tree is reset.
            this.SetControlValue();

            // 重新设置右侧目标树
            if (EnablePage != null)
                EnablePage(SEMObjectType.BeidouKeyword);
        }

        private void lblBrandValue_Click(object sender, EventArgs e)
        {
        }

        private void lblExcludeGender_Click(object sender, EventArgs e)
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup group =  selObj.ActiveObject as BeidouAdGroup;
            //判断显示性别排除定向
            AdgroupExcludeGenderTypes type = AdgroupExcludeGenderTypes.None;
            // When the groups' gender settings differ (the display text equals that placeholder),
            // the dialog starts from None instead of the active group's value.
            if (!BeidouObjectUtils.GetExcludeGenderTypeDisplayText(selObj).Equals("<各异>"))
            {
                type = group.ExcludeGenderType;
            }
            // On OK the gender choice goes to the whole selection, the label shows the new value,
            // and the command is traced.
            using (GroupExcludeGenderDialog dialog = new GroupExcludeGenderDialog(type))
            {
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    AdgroupExcludeGenderTypes gender = dialog.ExcludeGenderType;
                    base.SetProperty(BeidouAdGroupProperty.ExcludeGenderType, gender);
                    lblExcludeGenderValue.Text = BeidouObjectUtils.GetExcludeGenderType(gender);

                    TraceUtils.GetInstance().TraceCommand(this.GetType().Name, BeidouAdGroupProperty.ExcludeGenderType.ToString());
                }
            }
        }

        private void lblInterestValue_Click(object sender, EventArgs e)
        {
            // Edits interests for the selection. Choosing "all" only switches the interest type,
            // while a custom choice adds, deletes and reverts interest objects for every group.
            if (ConfirmAccount != null && ConfirmAccount())
            {
                SelectedObject selObj = this.selectObject as SelectedObject;
                if (selObj == null)
                {
                    return;
                }
                BeidouAdGroup activeGroup = null;
                // Only a single selection preloads the dialog with a group's current interests.
                if (selObj.SelectMode == SourceMode.Single)
                {
                    activeGroup = selObj.ActiveObject as BeidouAdGroup;
                }
                else
                {
                    BeidouObjectUtils.isEqualInterests(selObj.SEMObjects);
                }
                using (BeidouInterestEditDlg interest = new BeidouInterestEditDlg())
                {
                    if (activeGroup != null)
                    {
                        interest.UpdateSelectStatus(activeGroup);
                    }
                    if (DialogResult.OK == interest.ShowDialog())
                    {
                        List<SEMObjectBase> DeleteTotal = new List<SEMObjectBase>();
                        List<SEMObjectBase> UpdateTotal = new List<SEMObjectBase>();
                        List<SEMObjectBase> RevertTotal = new List<SEMObjectBase>();
                        List<SEMObjectBase> UpdateGroup = new List<SEMObjectBase>();
                        // The interest type follows the dialog's all/custom choice and is decided
                        // before either branch runs.
                        var interestgroup = interest.isAll() ? AdgroupInterestInfoType.All : AdgroupInterestInfoType.Custom;
                        // For "all", only the groups whose type differs are updated, and the early
                        // return skips the final SetControlValue.
                        if (interest.isAll())
                        {
                            foreach (SEMObjectBase semObject in selObj.SEMObjects)
                            {
                                var tempgroup = semObject as BeidouAdGroup;
                                if (tempgroup != null && tempgroup.AdGroupInterestType != interestgroup)
                                {
                                    UpdateGroup.Add(tempgroup);
                                }
                            }
                            SEMObjectManagementManager.Manager.UpdateObjects(UpdateGroup, "AdGroupInterestType", interestgroup);
                            SEMObjectManagementManager.Manager.UpdateObjects(UpdateGroup, "InterestTypeChanged", true);
                            this.lblInterestValue.Text = BeidouObjectUtils.GetInterestInfoType(AdgroupInterestInfoType.All);
                            return;
                        }
                        // An empty selection returns before any work is scheduled, which also
                        // rules out dividing by zero below.
                        int groupCount = selObj.SEMObjects.Count;
                        if (groupCount == 0)
                        {
                            return;
                        }
                        TaskRunnerInstance.RunFunction((object param) =>
                        {
                            // Progress shares are 0.1 at the start, 0.6 across groups, 0.1 for the
                            // first commit, 0.05 across groups and 0.1 for the second commit. With
                            // 4 groups each group gets 0.15 in this loop and 0.0125 in the later
                            // one.
                            double groupProgress = 0.6 / groupCount;
                            TaskRunnerInstance.BeginAllProgressTasks();
                            TaskRunnerInstance.BeginNewLevelProgressTask();
                            TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                            foreach (SEMObjectBase semObject in selObj.SEMObjects)
                            {
                                var tempgroup = semObject as BeidouAdGroup;
                                if (tempgroup != null)
                                {
                                    var addlist = new List<SEMObjectBase>();
                                    var dellist = new List<SEMObjectBase>();
                                    var rList = new List<SEMObjectBase>();
                                    var lockExcludeList = new List<SEMObjectBase>();
                                    // Each group's progress slice is opened before its work and
                                    // closed after it.
                                    var t = TaskRunnerInstance.AddProgressTask(groupProgress);
                                    if (tempgroup.AdGroupInterestType != interestgroup)
                                    {
                                        UpdateGroup.Add(tempgroup);
                                    }
                                    // The dialog produces, per group, objects to add, delete,
                                    // revert, and lock-screen exclusions to reset.
                                    interest.GetInterestResult(true, tempgroup, out addlist, out dellist, out rList, out lockExcludeList);
                                    //将删除的全部还原
                                    if (rList.Count > 0)
                                    {
                                        RevertTotal.AddRange(rList);
                                    }
                                    //创建
                                    if (addlist.Count > 0)
                                    {
                                        // New interests are created straight away for each group;
                                        // deletions, reverts and resets are collected and applied
                                        // together after the loop.
                                        SEMObjectManagementManager.Manager.CreateObjects(tempgroup, addlist);
                                    }
                                    //删除
                                    if (dellist.Count > 0)
                                    {
                                        DeleteTotal.AddRange(dellist);
                                    }
                                    //需要处理的锁屏相关排除定向
                                    if (lockExcludeList.Count > 0)
                                    {
                                        UpdateTotal.AddRange(lockExcludeList);
                                    }
                                    TaskRunnerInstance.EndProgressTask(t);
                                }
                            }
                            // Commit order is revert, delete, reset status to Unknown, then
                            // interest type and the InterestTypeChanged flag.
                            var subPrg = TaskRunnerInstance.AddProgressTask(0.1);
                            if (RevertTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.RevertObjects(RevertTotal);
                            }
                            if (DeleteTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(DeleteTotal, "LocalStatus", SEMObjectStatus.Delete);
                            }
                            if (UpdateTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(UpdateTotal, "LocalStatus", SEMObjectStatus.Unknown);
                            }
                            if (UpdateGroup.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(UpdateGroup, "AdGroupInterestType", interestgroup);
                                SEMObjectManagementManager.Manager.UpdateObjects(UpdateGroup, "InterestTypeChanged", true);
                            }
                            TaskRunnerInstance.EndProgressTask(subPrg);
                            // The lists are emptied so the second pass collects only its own work.
                            DeleteTotal.Clear();
                            UpdateTotal.Clear();
                            RevertTotal.Clear();

                            // Second pass: each group's exclusion interests are checked again now
                            // that the interest changes above have been applied.
                            foreach (SEMObjectBase semObject in selObj.SEMObjects)
                            {
                                groupProgress = 0.05 / groupCount;
                                var t = TaskRunnerInstance.AddProgressTask(groupProgress);
                                var tempgroup = semObject as BeidouAdGroup;
                                if (tempgroup != null)
                                {
                                    // Items already marked Delete are skipped, so none is queued
                                    // twice.
                                    var excludeInterestList = tempgroup.AdgroupExcludeInterest.Where(x => x.LocalStatus != SEMObjectStatus.Delete).ToList();
                                    foreach (var interestitem in excludeInterestList)
                                    {
                                        if (BeidouUtility.NeedDeleteExIt(interestitem))
                                        {
                                            DeleteTotal.Add(interestitem);
                                        }
                                    }
                                    TaskRunnerInstance.EndProgressTask(t);
                                }
                            }

                            var subPrg2 = TaskRunnerInstance.AddProgressTask(0.1);
                            if (RevertTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.RevertObjects(RevertTotal);
                            }
                            if (DeleteTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(DeleteTotal, "LocalStatus", SEMObjectStatus.Delete);
                            }
                            if (UpdateTotal.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(UpdateTotal, "LocalStatus", SEMObjectStatus.Unknown);
                            }
                            TaskRunnerInstance.EndProgressTask(subPrg2);
                            TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunnerInstance.EndAllProgressTasks();
                            return null;
                        }, null, false, true, true);

                        // After the task the label shows Custom, the only type this path writes.
                        this.lblInterestValue.Text =
                            BeidouObjectUtils.GetInterestInfoType(AdgroupInterestInfoType.Custom);
                    }
                }
            }
            // Refreshes every control after any outcome of the interest click except the "all"
            // branch, which returned earlier.
            this.SetControlValue();
        }

        private void lblTargetTypeValue_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the icon's left edge 3 pixels inside the label's right edge whenever the label
            // resizes, and leaves its vertical position unchanged.
            this.pictureBoxBehavior.Location = new Point(this.lblTargetTypeValue.Right - 3, this.pictureBoxBehavior.Location.Y);
        }

        private void lblExcludePeopleValue_Click(object sender, EventArgs e)
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            BeidouAdGroup group = selObj.ActiveObject as BeidouAdGroup;
            // Only works for a single selection whose active object is a BeidouAdGroup.
            if (selObj.SelectMode != SourceMode.Single || group == null)
            {
                return;
            }

            if (this.ConfirmAccount != null && this.ConfirmAccount())
            {
                using (BeidouVTEditor dialog = new BeidouVTEditor(group.Parent.Parent as SEMAccountBase, group.Parent.Parent.Parent, group))
                {
                    // A group that is not Visiting gets the exclusion layout, and a Visiting group
                    // gets the editor's default layout.
                    if (group.AdGroupTargetType != AdgroupTargetInfoType.Visiting)
                    {
                        dialog.SetLayoutForExclude();
                    }

                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        var newPeoples = dialog.GetAllSelectedPeople();

                        try
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(group, "VTChanged", true);
                            SEMObjectManagementManager.Manager.UpdateBeidouVT(group, newPeoples);

                            this.OnSEMObjectPropertyChanged();

                            UpdateValidationResult();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, SR.MessageBox_Caption_Error,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }

                // The refill happens only when ConfirmAccount passed, so a refused check leaves
                // the controls as they were.
                this.SetControlValue();
            }
        }

        private void pictureBoxBehavior_Click(object sender, EventArgs e)
        {
            // Clicking the icon does the same as clicking the target link.
            this.lblTargetsValue_Click(sender, e);
        }

        /// <summary>
        /// Narrows the groups a write applies to. A non-computer group is skipped when the write
        /// would pair Float display with a Custom site range. An empty selection
        /// writes nothing.
        /// </summary>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            SelectedObject selObj = this.selectObject as SelectedObject;
            // A missing selection or an empty group list returns without writing or refreshing.
            if (selObj == null || selObj.SEMObjects == null || selObj.SEMObjects.Count <= 0)  return;
            
            // A new SelectedObject carries only the groups that pass the filter, so the editor's
            // own selection is left intact.
            SelectedObject semObjects = new SelectedObject();

            if (propertyName.Equals(BeidouAdGroupProperty.DisplayType.ToString()))
            {
                AdgroupDisplayTypes type = (AdgroupDisplayTypes) currentValue;
                // Float reaches a non-computer group only if its range is All.
                semObjects.SEMObjects = selObj.SEMObjects.Where(x =>
                    (x as BeidouAdGroup).CampDevice == DeviceType.All ||
                    (x as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.All ||
                    type != AdgroupDisplayTypes.Float).ToList();
            }
            else if(propertyName.Equals(BeidouAdGroupProperty.TargetRangeType.ToString()))
            {
                AdgroupTargetRangeType type = (AdgroupTargetRangeType)currentValue;
                // Custom reaches a non-computer group only if its display type is not Float.
                semObjects.SEMObjects = selObj.SEMObjects.Where(x =>
                    (x as BeidouAdGroup).CampDevice == DeviceType.All ||
                    (x as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.Float ||
                    type != AdgroupTargetRangeType.Custom).ToList();
            }
            else
            {
                semObjects.SEMObjects = selObj.SEMObjects;
            }
            // The filtered set may be empty, and it is still passed to the base write.
            base.SetProperty(semObjects, propertyName, currentValue);
            // The refresh shows the state after the filter, so groups that were skipped keep their
            // old values and a multi-selection may then show the placeholder.
            this.SetControlValue();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The culture-change subscription is dropped even when disposing is false.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: it creates the controls, applies the localized resources, fills the
        /// pause and site-range combos from BeidouObjectUtils arrays, and wires the handlers;
        /// controls added first sit in front in the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouAdGroupEditor));
            this.lblAdgroupName = new Label();
            this.txtUnitName = new SEMObjectInputTypePropertyEditor();
            this.label1 = new Label();
            this.txtMaxPrice = new SEMObjectInputTypePropertyEditor();
            this.lblDisplayType = new Label();
            this.label4 = new Label();
            this.cbPaused = new ComboBox();
            this.lblAdGroupStatus = new Label();
            this.lblAdgroupStatusValue = new Label();
            this.panel1 = new Panel();
            this.lblRegion = new Label();
            this.labRegionTargetsValue = new Label();
            this.lblExcludeIPsValue = new Label();
            this.lblExcludeIPsTitle = new Label();
            this.lblDisplayTypeValue = new Label();
            this.lblTargets = new Label();
            this.cbTargetType = new ComboBox();
            this.lblSitesValue = new Label();
            this.cbSiteType = new ComboBox();
            this.label9 = new Label();
            this.label10 = new Label();
            this.qtAliveLabel = new Label();
            this.qtAliveDays = new ComboBox();
            this.lblExcludeGender = new Label();
            this.lblInterest = new Label();
            this.label11 = new Label();
            this.lblBrandValue = new Label();
            this.lblExcludeGenderValue = new Label();
            this.lblTargetTypeValue = new Label();
            this.lblInterestValue = new Label();
            this.lblExcludePeople = new Label();
            this.lblExcludePeopleValue = new Label();
            this.pictureBoxBehavior = new PictureBox();
            this.panel2 = new Panel();
            this.paneGroupMarketSplit = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBehavior)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAdgroupName
            // 
            resources.ApplyResources(this.lblAdgroupName, "lblAdgroupName");
            this.lblAdgroupName.ForeColor = Color.DimGray;
            this.lblAdgroupName.Name = "lblAdgroupName";
            // 
            // txtUnitName
            // 
            resources.ApplyResources(this.txtUnitName, "txtUnitName");
            this.txtUnitName.AllowNullValue = false;
            this.txtUnitName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnitName.DefaultMultiDisplayText = null;
            this.txtUnitName.DefaultSingleDisplayText = null;
            this.txtUnitName.GetMultiDefaultValueFunc = null;
            this.txtUnitName.GetMultiDefaultValueLeaveFunc = null;
            this.txtUnitName.GetSignDefaultValueFunc = null;
            this.txtUnitName.IsTypeError = false;
            this.txtUnitName.MaxByteLength = 0;
            this.txtUnitName.MaxDouble = null;
            this.txtUnitName.MinDouble = null;
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.GotFocus += new System.EventHandler(this.txtUnitName_GotFocus);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.DimGray;
            this.label1.Name = "label1";
            // 
            // txtMaxPrice
            // 
            resources.ApplyResources(this.txtMaxPrice, "txtMaxPrice");
            this.txtMaxPrice.AllowNullValue = false;
            this.txtMaxPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxPrice.DefaultMultiDisplayText = null;
            this.txtMaxPrice.DefaultSingleDisplayText = null;
            this.txtMaxPrice.GetMultiDefaultValueFunc = null;
            this.txtMaxPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtMaxPrice.GetSignDefaultValueFunc = null;
            this.txtMaxPrice.IsTypeError = false;
            this.txtMaxPrice.MaxByteLength = 0;
            this.txtMaxPrice.MaxDouble = null;
            this.txtMaxPrice.MinDouble = null;
            this.txtMaxPrice.Name = "txtMaxPrice";
            this.txtMaxPrice.GotFocus += new System.EventHandler(this.txtMaxPrice_GotFocus);
            // 
            // lblDisplayType
            // 
            resources.ApplyResources(this.lblDisplayType, "lblDisplayType");
            this.lblDisplayType.ForeColor = Color.DimGray;
            this.lblDisplayType.Name = "lblDisplayType";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = Color.DimGray;
            this.label4.Name = "label4";
            // 
            // cbPaused
            // 
            resources.ApplyResources(this.cbPaused, "cbPaused");
            this.cbPaused.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(BeidouObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            // 
            // lblAdGroupStatus
            // 
            resources.ApplyResources(this.lblAdGroupStatus, "lblAdGroupStatus");
            this.lblAdGroupStatus.BackColor = Color.Transparent;
            this.lblAdGroupStatus.ForeColor = Color.DimGray;
            this.lblAdGroupStatus.Name = "lblAdGroupStatus";
            // 
            // lblAdgroupStatusValue
            // 
            resources.ApplyResources(this.lblAdgroupStatusValue, "lblAdgroupStatusValue");
            this.lblAdgroupStatusValue.AutoEllipsis = true;
            this.lblAdgroupStatusValue.BackColor = Color.Transparent;
            this.lblAdgroupStatusValue.ForeColor = Color.Black;
            this.lblAdgroupStatusValue.Name = "lblAdgroupStatusValue";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = Color.FromArgb(221, 221, 221);
            this.panel1.ForeColor = Color.WhiteSmoke;
            this.panel1.Name = "panel1";
            // 
            // lblRegion
            // 
            resources.ApplyResources(this.lblRegion, "lblRegion");
            this.lblRegion.BackColor = Color.Transparent;
            this.lblRegion.ForeColor = Color.DimGray;
            this.lblRegion.Name = "lblRegion";
            // 
            // labRegionTargetsValue
            // 
            resources.ApplyResources(this.labRegionTargetsValue, "labRegionTargetsValue");
            this.labRegionTargetsValue.Cursor = Cursors.Hand;
            this.labRegionTargetsValue.ForeColor = Color.Blue;
            this.labRegionTargetsValue.Name = "labRegionTargetsValue";
            this.labRegionTargetsValue.Click += new System.EventHandler(this.labRegionTargetsValue_Click);
            // 
            // lblExcludeIPsValue
            // 
            resources.ApplyResources(this.lblExcludeIPsValue, "lblExcludeIPsValue");
            this.lblExcludeIPsValue.Cursor = Cursors.Hand;
            this.lblExcludeIPsValue.ForeColor = Color.Blue;
            this.lblExcludeIPsValue.Name = "lblExcludeIPsValue";
            this.lblExcludeIPsValue.Click += new System.EventHandler(this.labExcludeIPsValue_Click);
            // 
            // lblExcludeIPsTitle
            // 
            resources.ApplyResources(this.lblExcludeIPsTitle, "lblExcludeIPsTitle");
            this.lblExcludeIPsTitle.ForeColor = Color.DimGray;
            this.lblExcludeIPsTitle.Name = "lblExcludeIPsTitle";
            // 
            // lblDisplayTypeValue
            // 
            resources.ApplyResources(this.lblDisplayTypeValue, "lblDisplayTypeValue");
            this.lblDisplayTypeValue.Cursor = Cursors.Hand;
            this.lblDisplayTypeValue.ForeColor = Color.Blue;
            this.lblDisplayTypeValue.Name = "lblDisplayTypeValue";
            this.lblDisplayTypeValue.Click += new System.EventHandler(this.lblDisplayTypeValue_Click);
            // 
            // lblTargets
            // 
            resources.ApplyResources(this.lblTargets, "lblTargets");
            this.lblTargets.ForeColor = Color.DimGray;
            this.lblTargets.Name = "lblTargets";
            // 
            // cbTargetType
            // 
            resources.ApplyResources(this.cbTargetType, "cbTargetType");
            this.cbTargetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTargetType.FormattingEnabled = true;
            this.cbTargetType.Name = "cbTargetType";
            // 
            // lblSitesValue
            // 
            resources.ApplyResources(this.lblSitesValue, "lblSitesValue");
            this.lblSitesValue.Cursor = Cursors.Hand;
            this.lblSitesValue.ForeColor = Color.Blue;
            this.lblSitesValue.Name = "lblSitesValue";
            this.lblSitesValue.VisibleChanged += new System.EventHandler(this.lblSitesValue_VisibleChanged);
            this.lblSitesValue.Click += new System.EventHandler(this.lblSitesValue_Click);
            // 
            // cbSiteType
            // 
            resources.ApplyResources(this.cbSiteType, "cbSiteType");
            this.cbSiteType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSiteType.FormattingEnabled = true;
            this.cbSiteType.Name = "cbSiteType";
            this.cbSiteType.Items.AddRange(BeidouObjectUtils.TARGET_RANGE_TYPE);
            this.cbSiteType.SelectedIndexChanged += new System.EventHandler(this.cbSiteType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = Color.DimGray;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = Color.Transparent;
            this.label10.ForeColor = Color.DimGray;
            this.label10.Name = "label10";
            // 
            // qtAliveLabel
            // 
            resources.ApplyResources(this.qtAliveLabel, "qtAliveLabel");
            this.qtAliveLabel.ForeColor = Color.DimGray;
            this.qtAliveLabel.Name = "qtAliveLabel";
            // 
            // qtAliveDays
            // 
            resources.ApplyResources(this.qtAliveDays, "qtAliveDays");
            this.qtAliveDays.DropDownStyle = ComboBoxStyle.DropDownList;
            this.qtAliveDays.FormattingEnabled = true;
            this.qtAliveDays.Name = "qtAliveDays";
            // 
            // lblExcludeGender
            // 
            resources.ApplyResources(this.lblExcludeGender, "lblExcludeGender");
            this.lblExcludeGender.BackColor = Color.Transparent;
            this.lblExcludeGender.ForeColor = Color.DimGray;
            this.lblExcludeGender.Name = "lblExcludeGender";
            // 
            // lblInterest
            // 
            resources.ApplyResources(this.lblInterest, "lblInterest");
            this.lblInterest.ForeColor = Color.DimGray;
            this.lblInterest.Name = "lblInterest";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = Color.DimGray;
            this.label11.Name = "label11";
            // 
            // lblBrandValue
            // 
            resources.ApplyResources(this.lblBrandValue, "lblBrandValue");
            this.lblBrandValue.Cursor = Cursors.Hand;
            this.lblBrandValue.ForeColor = Color.Blue;
            this.lblBrandValue.Name = "lblBrandValue";
            this.lblBrandValue.Click += new System.EventHandler(this.lblBrandValue_Click);
            // 
            // lblExcludeGenderValue
            // 
            resources.ApplyResources(this.lblExcludeGenderValue, "lblExcludeGenderValue");
            this.lblExcludeGenderValue.Cursor = Cursors.Hand;
            this.lblExcludeGenderValue.ForeColor = Color.Blue;
            this.lblExcludeGenderValue.Name = "lblExcludeGenderValue";
            this.lblExcludeGenderValue.Click += new System.EventHandler(this.lblExcludeGender_Click);
            // 
            // lblTargetTypeValue
            // 
            resources.ApplyResources(this.lblTargetTypeValue, "lblTargetTypeValue");
            this.lblTargetTypeValue.Cursor = Cursors.Hand;
            this.lblTargetTypeValue.ForeColor = Color.Blue;
            this.lblTargetTypeValue.Name = "lblTargetTypeValue";
            this.lblTargetTypeValue.SizeChanged += new System.EventHandler(this.lblTargetTypeValue_SizeChanged);
            this.lblTargetTypeValue.Click += new System.EventHandler(this.lblTargetTypeValue_Click);
            // 
            // lblInterestValue
            // 
            resources.ApplyResources(this.lblInterestValue, "lblInterestValue");
            this.lblInterestValue.Cursor = Cursors.Hand;
            this.lblInterestValue.ForeColor = Color.Blue;
            this.lblInterestValue.Name = "lblInterestValue";
            this.lblInterestValue.Click += new System.EventHandler(this.lblInterestValue_Click);
            // 
            // lblExcludePeople
            // 
            resources.ApplyResources(this.lblExcludePeople, "lblExcludePeople");
            this.lblExcludePeople.BackColor = Color.Transparent;
            this.lblExcludePeople.ForeColor = Color.DimGray;
            this.lblExcludePeople.Name = "lblExcludePeople";
            // 
            // lblExcludePeopleValue
            // 
            resources.ApplyResources(this.lblExcludePeopleValue, "lblExcludePeopleValue");
            this.lblExcludePeopleValue.Cursor = Cursors.Hand;
            this.lblExcludePeopleValue.ForeColor = Color.Blue;
            this.lblExcludePeopleValue.Name = "lblExcludePeopleValue";
            this.lblExcludePeopleValue.Click += new System.EventHandler(this.lblExcludePeopleValue_Click);
            // 
            // pictureBoxBehavior
            // 
            this.pictureBoxBehavior.BackColor = Color.Transparent;
            resources.ApplyResources(this.pictureBoxBehavior, "pictureBoxBehavior");
            this.pictureBoxBehavior.Cursor = Cursors.Hand;
            this.pictureBoxBehavior.Name = "pictureBoxBehavior";
            this.pictureBoxBehavior.TabStop = false;
            this.pictureBoxBehavior.Click += new System.EventHandler(this.pictureBoxBehavior_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = Color.FromArgb(221, 221, 221);
            this.panel2.ForeColor = Color.WhiteSmoke;
            this.panel2.Name = "panel2";
            // 
            // paneGroupMarketSplit
            // 
            resources.ApplyResources(this.paneGroupMarketSplit, "paneGroupMarketSplit");
            this.paneGroupMarketSplit.BackColor = Color.FromArgb(221, 221, 221);
            this.paneGroupMarketSplit.ForeColor = Color.WhiteSmoke;
            this.paneGroupMarketSplit.Name = "paneGroupMarketSplit";
            // 
            // BeidouAdGroupEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.paneGroupMarketSplit);
            this.Controls.Add(this.pictureBoxBehavior);
            this.Controls.Add(this.lblExcludePeopleValue);
            this.Controls.Add(this.lblExcludePeople);
            this.Controls.Add(this.lblInterestValue);
            this.Controls.Add(this.lblTargetTypeValue);
            this.Controls.Add(this.lblExcludeGenderValue);
            this.Controls.Add(this.lblInterest);
            this.Controls.Add(this.lblExcludeGender);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblSitesValue);
            this.Controls.Add(this.cbSiteType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblTargets);
            this.Controls.Add(this.lblDisplayTypeValue);
            this.Controls.Add(this.lblExcludeIPsValue);
            this.Controls.Add(this.lblExcludeIPsTitle);
            this.Controls.Add(this.labRegionTargetsValue);
            this.Controls.Add(this.lblRegion);
            this.Controls.Add(this.lblDisplayType);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAdgroupStatusValue);
            this.Controls.Add(this.lblAdGroupStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbPaused);
            this.Controls.Add(this.txtMaxPrice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUnitName);
            this.Controls.Add(this.lblAdgroupName);
            this.Name = "BeidouAdGroupEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBehavior)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        #endregion
    }
}
