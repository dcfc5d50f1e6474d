/*
 * Shows campaign objects as rows in an editable grid: it builds the columns, fills cells from each
 * campaign, turns edited cell text back into property values, and builds the row context menu.
 * Column names are PhoenixCampaignProperty member names, and EnterCell, FillGridViewCell and
 * TryGetEditedValue parse those names back to pick a case. Read-only list columns (schedule,
 * region, excluded words, excluded IPs) open dialogs whose results are stored in the cell's Tag
 * and read back later when the edit is committed. The grid follows culture changes through the
 * shared CultureChanger.Instance event until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using com.phoenix.v2;
using GarveRel.SEMObjects.Design.EditorGridView;
using EditorGridViewColumn = GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.Shared.Extension;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Campaign-level grid built on PhoenixDataGridViewBase, which calls the protected overrides
    /// below to build columns, fill cells, validate edits, show combo editors and build menus.
    /// </summary>
    public class PhoenixCampaignGridView : PhoenixDataGridViewBase
    {
        #region private field
        /// <summary>
        /// Property of the column most recently entered. It is set only when the column name is a
        /// defined PhoenixCampaignProperty member, so entering another column, such as a
        /// performance column, keeps the previous value. ShowEditControl reads it to choose the
        /// combo box items.
        /// </summary>
        private PhoenixCampaignProperty? editProperty = null;
        /// <summary>
        /// The four menu items start null and are created in BuildMenuItem. CultureChangedHandler
        /// and SetMenuItemStatus dereference them, so both rely on BuildMenuItem having run first.
        /// </summary>
        private ToolStripMenuItem addMenuItem = null;
        private ToolStripMenuItem deleteMenuItem = null;
        private ToolStripMenuItem validationMenuItem = null;
        private ToolStripMenuItem revertMenuItem = null;
        /// <summary>
        /// Set to true by ExcludeKeywordClickEventHandler after its dialog returns OK. The next
        /// TryGetEditedValue call on the ExcludeWord column reads it to report "ExactNegativeWord"
        /// as the property name, then resets it to false.
        /// </summary>
        private bool isExactNegativeWord; // 是否是绝对否定词的元素
        #endregion

        #region constructor

        /// <summary>
        /// Chains to the (parent, filter) constructor, which already subscribes to culture changes
        /// and sets the property updater; the flag is set again here.
        /// </summary>
        public PhoenixCampaignGridView()
            : this(null, string.Empty)
        {
            this.isExactNegativeWord = false;
        }

        //走正常交互式，通过ObjectList生成此对象
        public PhoenixCampaignGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixCampaign, null, parent, filter)
        {
            // Subscribing here means the grid stays referenced by the shared
            // CultureChanger.Instance until Dispose or the finalizer removes the handler.
            this.isExactNegativeWord = false;
            SubscribeCultureChangedEvent();

            // Attaches the campaign-specific property updater; it is needed for property updates
            // on campaign objects.
            this.InitSEMObjectPropertyUpdate();
        }

        //通过模板生成此对象
        public PhoenixCampaignGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixCampaign, null)
        {
            this.isExactNegativeWord = false;
            SubscribeCultureChangedEvent();

            this.InitSEMObjectPropertyUpdate();
        }

        /// <summary>
        /// The handler is removed when the grid is disposed, and again here in the finalizer.
        /// </summary>
        ~PhoenixCampaignGridView()
        {
            this.UnsubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Unsubscribes only on explicit disposal, because during finalization the finalizer above
        /// handles it. Without this, the shared event would keep calling into a disposed grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region culture change

        /// <summary>
        /// Assigns a PhoenixCampaignPropertyUpdate to the inherited SEMObjectPropertyUpdate
        /// property; both non-default constructors call it after subscribing.
        /// </summary>
        private void InitSEMObjectPropertyUpdate()
        {
            //初始化对应的SEMObject属性更新
            this.SEMObjectPropertyUpdate = new PhoenixCampaignPropertyUpdate();
        }

        #region 文字资源相关

        /// <summary>
        /// A newly created delegate compares equal to the subscribed one because it has the same
        /// target and method, so this removes the handler added in SubscribeCultureChangedEvent.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Re-reads every localized string after a culture switch: column headers, the four menu
        /// item captions and the header context menu. It then repaints only if the grid is visible,
        /// so hidden grids pick up the new text when they are next drawn.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.UpdateColumnsText();
            this.validationMenuItem.Text = SR.Campaign_ToolStrip_Validate;
            this.revertMenuItem.Text = SR.Campaign_ToolStrip_Revert;
            this.addMenuItem.Text = SR.Campaign_ToolStrip_Add;
            this.deleteMenuItem.Text = SR.Campaign_ToolStrip_Delete;
            this.ChangeHeaderContextMenuText();
            if (this.Visible)
            {
                this.RepaintGrid();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Records which campaign property the user is about to edit. Enum.Parse would throw for a
        /// non-member name, so the IsDefined check guards it.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            if (Enum.IsDefined(typeof(PhoenixCampaignProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                this.editProperty = (PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), this.GridView.Columns[e.ColumnIndex].Name);
            }
        }

        /// <summary>
        /// 生成查找、排序条件
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Both collections are cleared first so that rebuilding columns does not add
            // duplicates or leave stale column-type entries.
            this.ColumnTypeDict.Clear();
            this.gridColumns.Clear();
            // Required columns (from the base class) come first, and their order defines the first
            // columns of the grid; the campaign columns follow in the order added below.
            this.gridColumns.AddRange(this.GetRequiredColumn());

            // Name column: editable, frozen so it stays visible while scrolling horizontally, and
            // capped at 30 typed characters. TryGetEditedValue separately checks the normalized
            // value against a limit of 30 as measured by GetByteCount.
            DataGridViewTextBoxColumn txtColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            this.SetColumnFilterHeader(txtColumn);
            txtColumn.Name = PhoenixCampaignProperty.Name.ToString();
            txtColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            txtColumn.ReadOnly = false;
            txtColumn.Frozen = true;
            txtColumn.MaxInputLength = 30;
            this.ColumnTypeDict.Add(txtColumn, ObjectColumnType.CampaignName);
            this.gridColumns.Add(txtColumn);

            // Status is display-only; FillGridViewCell maps the campaign status through
            // MaterialStatusEngine.
            DataGridViewTextBoxColumn simpleTxtColumn = new DataGridViewTextBoxColumn();
            SetColumnFilterHeader(simpleTxtColumn);
            simpleTxtColumn.Name = PhoenixCampaignProperty.Status.ToString();
            simpleTxtColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            simpleTxtColumn.ReadOnly = true;
            simpleTxtColumn.Width = 130;
            this.ColumnTypeDict.Add(simpleTxtColumn, ObjectColumnType.CampaignStatus);
            this.gridColumns.Add(simpleTxtColumn);

            //推广计划暂停类设置为DataGridViewComboxColumn
            EditorGridViewColumn.EditorGridViewComboxEditButtonColumn pauseColumn = new EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            this.SetColumnFilterHeader(pauseColumn);
            pauseColumn.Name = PhoenixCampaignProperty.Pause.ToString();
            pauseColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            pauseColumn.ReadOnly = false;
            pauseColumn.Width = 90;
            this.ColumnTypeDict.Add(pauseColumn, ObjectColumnType.CommonPaused);
            this.gridColumns.Add(pauseColumn);

            // Budget typed as text (at most 10 characters); TryGetEditedValue parses it to a
            // nullable double and shows a currency error on failure.
            DataGridViewTextBoxColumn budgetColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            this.SetColumnFilterHeader(budgetColumn);
            budgetColumn.Name = PhoenixCampaignProperty.Budget.ToString();
            budgetColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            budgetColumn.ReadOnly = false;
            budgetColumn.MaxInputLength = 10;
            this.ColumnTypeDict.Add(budgetColumn, ObjectColumnType.CampaignBudget);
            this.gridColumns.Add(budgetColumn);

            // ShowProb uses a combo whose items are filled in ShowEditControl from
            // PhoenixObjectUtils.SHOW_PROB; the chosen text is converted back with GetShowProb.
            EditorGridViewColumn.EditorGridViewComboxEditButtonColumn showProbColumn = new EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            this.SetColumnFilterHeader(showProbColumn);
            showProbColumn.Name = PhoenixCampaignProperty.ShowProb.ToString();
            showProbColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            showProbColumn.ReadOnly = false;
            showProbColumn.Width = 110;
            this.ColumnTypeDict.Add(showProbColumn, ObjectColumnType.CampaignShowProbType);
            this.gridColumns.Add(showProbColumn);

            // The schedule, region, excluded-word and excluded-IP columns are read-only text.
            // Their values change only through the edit button, whose handler opens a dialog and
            // writes the result into the cell Tag. These four columns get no filter header.
            EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn scheduleColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            scheduleColumn.Name = PhoenixCampaignProperty.Schedule.ToString();
            scheduleColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            scheduleColumn.ReadOnly = true;
            scheduleColumn.EditButtonClickHandler = ScheduleClickEventHandler;
            scheduleColumn.Width = 80;
            this.ColumnTypeDict.Add(scheduleColumn, ObjectColumnType.CampaignSchedule);
            this.gridColumns.Add(scheduleColumn);

            EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn locationColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            locationColumn.Name = PhoenixCampaignProperty.RegionTarget.ToString();
            locationColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            locationColumn.ReadOnly = true;
            locationColumn.EditButtonClickHandler = LocationClickEventHandler;
            this.ColumnTypeDict.Add(locationColumn, ObjectColumnType.CampaignRegionTarget);
            this.gridColumns.Add(locationColumn);

            EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn excludeKeywordColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            excludeKeywordColumn.Name = PhoenixCampaignProperty.ExcludeWord.ToString();
            excludeKeywordColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            excludeKeywordColumn.ReadOnly = true;
            excludeKeywordColumn.EditButtonClickHandler = ExcludeKeywordClickEventHandler;
            excludeKeywordColumn.Width = 90;
            this.ColumnTypeDict.Add(excludeKeywordColumn, ObjectColumnType.CampaignExcludeWord);
            this.gridColumns.Add(excludeKeywordColumn);

            EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn excludeIPColumn = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            excludeIPColumn.Name = PhoenixCampaignProperty.ExcludeIp.ToString();
            excludeIPColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            excludeIPColumn.ReadOnly = true;
            excludeIPColumn.EditButtonClickHandler = ExcludeIPClickEventHandler;
            excludeIPColumn.Width = 80;
            this.ColumnTypeDict.Add(excludeIPColumn, ObjectColumnType.CampaignExcludeIP);
            this.gridColumns.Add(excludeIPColumn);

            // Plain display column with its header and tooltip set directly from
            // SR.Campaign_Column_BudgetOfflineTime.
            var budgetOfflineTimeColumn = new DataGridViewTextBoxColumn();
            budgetOfflineTimeColumn.Name = PhoenixCampaignProperty.BudgetOfflineTime.ToString();
            budgetOfflineTimeColumn.ToolTipText = budgetOfflineTimeColumn.HeaderText = SR.Campaign_Column_BudgetOfflineTime;
            budgetOfflineTimeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            budgetOfflineTimeColumn.ReadOnly = true;
            budgetOfflineTimeColumn.Width = 120;
            this.ColumnTypeDict.Add(budgetOfflineTimeColumn, ObjectColumnType.CampaignBudgetOfflineTime);
            this.gridColumns.Add(budgetOfflineTimeColumn);

            // Device combo. Its edit button is shown only when CheckDeviceCellShowEditButton
            // returns 0, and its visibility is decided in UpdateColumnsVisible.
            var deviceColumn = new EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            this.SetColumnFilterHeader(deviceColumn);
            deviceColumn.Name = PhoenixCampaignProperty.Device.ToString();
            deviceColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            deviceColumn.ReadOnly = false;
            deviceColumn.Width = 100;
            deviceColumn.ShowEditButtonFuncHandler = CheckDeviceCellShowEditButton;
            this.ColumnTypeDict.Add(deviceColumn, ObjectColumnType.CampaignDevice);
            this.gridColumns.Add(deviceColumn);

            this.BuildMobilePriceRatioColumn();

            // 增加基础性能数据列
            this.AppentPerformanceColumns();

            // 更新基础行的显示
            this.UpdateColumnsText();

            return this.gridColumns.ToArray();
        }

        /// <summary>
        /// Hides or shows the Device column depending on mobile-only device access before the base
        /// class applies its own visibility rules.
        /// </summary>
        protected override void UpdateColumnsVisible()
        {
            bool visible = MobilePhoenixManager.Manager.CanAccessMobileOnlyDevice();
            this.SetColumnFixedVisible(PhoenixCampaignProperty.Device.ToString(), visible);

            base.UpdateColumnsVisible();
        }

        /// <summary>
        /// Editable mobile price ratio column. Its edit button depends on the selected campaign's
        /// device, and FillGridViewCell also sets each cell's ReadOnly from that device.
        /// </summary>
        private void BuildMobilePriceRatioColumn()
        {
            var c = new EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            this.SetColumnFilterHeader(c);
            c.Name = PhoenixCampaignProperty.MobilePriceRatio.ToString();
            c.SortMode = DataGridViewColumnSortMode.Automatic;
            c.ReadOnly = false;
            c.Width = 120;
            c.ShowEditButtonFuncHandler = CheckMobilePriceRatioCellShowEditButton;
            this.ColumnTypeDict.Add(c, ObjectColumnType.CampaignMobilePriceRatio);
            this.gridColumns.Add(c);
        }

        /// <summary>
        /// Returns 0 when the base check yields an object and its device allows editing the ratio,
        /// otherwise -1. The check uses the same DeviceUtils.IsMobilePriceRatioReadOnly test as
        /// FillGridViewCell.
        /// </summary>
        private int CheckMobilePriceRatioCellShowEditButton()
        {
            SEMObjectBase semObject;
            if (this.TryCheckShowCellEditButton(out semObject))
            {
                var c = semObject as PhoenixCampaign;
                if (!DeviceUtils.IsMobilePriceRatioReadOnly(c.Device))
                {
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// A campaign's device can be changed only when the campaign exists, its local status is
        /// Normal and mobile-only device access is available; a null campaign (including a
        /// non-campaign object) gives false.
        /// </summary>
        private bool CanChangeDivece(PhoenixCampaign campaign)
        {
            if (campaign == null)
            {
                return false;
            }

            return campaign.LocalStatus == SEMObjectStatus.Normal
                && MobilePhoenixManager.Manager.CanAccessMobileOnlyDevice();
        }

        /// <summary>
        /// Returns 0 to show the device edit button when the base check finds an object and
        /// CanChangeDivece allows it, otherwise -1.
        /// </summary>
        private int CheckDeviceCellShowEditButton()
        {
            SEMObjectBase semObject;
            if (this.TryCheckShowCellEditButton(out semObject)
                && CanChangeDivece(semObject as PhoenixCampaign))
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Bulk update entry point. A Device change is handled here instead of by the base class:
        /// all objects are switched together, the grid is refreshed, and the method returns before
        /// the base logic runs.
        /// </summary>
        protected override void PerfectUpdateObjects(IEnumerable<SEMObjectBase> semObjs, string propertyName, object propertyValue)
        {
            if (propertyName == PhoenixCampaignProperty.Device.ToString())
            {
                var device = (DeviceStatus)propertyValue;
                // Enumerable.Cast throws InvalidCastException if any object in the sequence is not
                // a PhoenixCampaign, so Device updates expect campaigns only.
                CampaignEditDeviceUtils.SwitchDevice(semObjs.Cast<PhoenixCampaign>(), device);
                this.GridRefresh();
                return;
            }

            base.PerfectUpdateObjects(semObjs, propertyName, propertyValue);
        }

        /// <summary>
        /// Opens the location editor seeded with the current selection. On OK, the chosen targeting
        /// strings go into the cell Tag, which TryGetEditedValue compares later, and their display
        /// text goes into Value. It returns 0 whether or not the dialog was accepted.
        /// </summary>
        private int LocationClickEventHandler(int columnIndex, int rowIndex)
        {
            using (PhoenixLocationEditor editor = new PhoenixLocationEditor())
            {
                editor.SetSelectedItems(this.selectedObject);
                if (DialogResult.OK == editor.ShowDialog())
                {
                    string[] targetText = editor.GetSelectedTargetings();
                    this.GridView[columnIndex, rowIndex].Tag = targetText;
                    //获取后台读配置文件后对应的位置信息
                    this.GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetRegionTargetDisplayText(targetText, SEMObjectDetailType.PhoenixAccount);
                }
            }
            return 0;
        }
        /// <summary>
        /// 排除IP按钮事件
        /// </summary>
        /// <param name="columnIndex">第几列</param>
        /// <param name="rowIndex">第几行</param>
        /// <returns></returns>
        private int ExcludeIPClickEventHandler(int columnIndex, int rowIndex)
        {
            // Works on the active object of the selection. If it is not a campaign, no dialog
            // opens and the method still returns 0.
            PhoenixCampaign campaign = this.selectedObject.ActiveObject as PhoenixCampaign;
            if (campaign != null)
            {
                using (PhoenixExcludeIPEditor excludeIPEditor = new PhoenixExcludeIPEditor(campaign.ExcludeIp))
                {
                    if (DialogResult.OK == excludeIPEditor.ShowDialog())
                    {
                        // The raw IP array is kept in Tag for TryGetEditedValue, while Value holds
                        // only the display text built from it.
                        this.GridView[columnIndex, rowIndex].Tag = excludeIPEditor.ExcludeIPs;
                        this.GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetExcludeIPDisplayText(excludeIPEditor.ExcludeIPs);
                    }
                }
            }
            return 0;
        }

        private int ScheduleClickEventHandler(int columnIndex, int rowIndex)
        {
            // Seeds the schedule editor with the active campaign's schedule. On OK, the
            // ScheduleTypeSchedule array is kept in Tag so that TryGetEditedValue can DeepEquals
            // it against the campaign's current schedule.
            PhoenixCampaign campaign = this.selectedObject.ActiveObject as PhoenixCampaign;
            if (campaign != null)
            {
                using (PhoenixScheduleEditor form = new PhoenixScheduleEditor(campaign.Schedule))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        //保存设置
                        ScheduleTypeSchedule[] scheduleTypeSchedules = form.CurrentSchedules;

                        // 更新Grid显示框
                        this.GridView[columnIndex, rowIndex].Tag = scheduleTypeSchedules;
                        this.GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetScheduleDisplayText(scheduleTypeSchedules);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 否定词按钮事件
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private int ExcludeKeywordClickEventHandler(int columnIndex, int rowIndex)
        {
            // The editor receives both the normal and the exact negative word lists, and the cell
            // shows display text built from both.
            PhoenixCampaign campaign = this.selectedObject.ActiveObject as PhoenixCampaign;
            using (PhoenixExcludeKeywordEditor excludeKeywordEditor = new PhoenixExcludeKeywordEditor(campaign.ExcludeWord, campaign.ExactNegativeWord))
            {
                DialogResult dialogResult = excludeKeywordEditor.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    //普通否定词
                    this.GridView[columnIndex, rowIndex].Tag = excludeKeywordEditor.ExcludeWords;
                    this.GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetExcludeWordDisplayText(excludeKeywordEditor.ExcludeWords, excludeKeywordEditor.ExactNegativeWord);
                    // Setting the flag here routes the next TryGetEditedValue call for this column
                    // to the ExactNegativeWord branch, which resets the flag.
                    isExactNegativeWord = true;//因为点击按钮后没有编辑status直接保存，所以用此属性辨别当前保存的是哪个否定词string[]

                    //绝对否定词
                    this.GridView[columnIndex, rowIndex].Tag = excludeKeywordEditor.ExactNegativeWord;
                    this.GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetExcludeWordDisplayText(excludeKeywordEditor.ExcludeWords, excludeKeywordEditor.ExactNegativeWord);
                }
            }
            return 0;
        }

        /// <summary>
        /// 把推广计划对象的值填充到gridview里对应的单元格里
        /// </summary>
        /// <param name="e">单元格参数</param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // 默认处理基础性能列
            base.FillGridViewCell(e);

            PhoenixCampaign campaign = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is PhoenixCampaign)
            {
                campaign = SEMObjectCollection[e.RowIndex] as PhoenixCampaign;
            }
            if (campaign != null && Enum.IsDefined(typeof(PhoenixCampaignProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                PhoenixCampaignProperty campaignProperty = (PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), this.GridView.Columns[e.ColumnIndex].Name);
                switch (campaignProperty)
                {
                    case PhoenixCampaignProperty.LocalStatus:
                        this.LocalStatusCellNeedValue(e, campaign);
                        break;
                    case PhoenixCampaignProperty.LocalState:
                        this.LocalStateCellNeedValue(e, campaign);
                        break;
                    case PhoenixCampaignProperty.Name:
                        e.Value = campaign.Name;
                        break;

                    case PhoenixCampaignProperty.Device:
                        // Styles the Device cell by editability before setting its text, so cells
                        // of campaigns that cannot be changed look locked.
                        this.SetDeviceCellStyle(this.GridView[e.ColumnIndex, e.RowIndex], campaign);
                        e.Value = CampaignDeviceUtils.GetDeviceText(campaign.Device);
                        break;
                    case PhoenixCampaignProperty.MobilePriceRatio:
                        var readOnly = DeviceUtils.IsMobilePriceRatioReadOnly(campaign.Device);
                        // The ReadOnly flag is set per cell on every fill, so it follows device
                        // changes. For example, a device that DeviceUtils marks read-only makes
                        // the cell read-only and shows "-" instead of the ratio.
                        this.GridView[e.ColumnIndex, e.RowIndex].ReadOnly = readOnly;
                        e.Value = readOnly ? "-" : PhoenixObjectUtils.GetPrice(campaign.MobilePriceRatio);
                        break;

                    case PhoenixCampaignProperty.Status:
                        e.Value = MaterialStatusEngine.GetCampaignStatusText(campaign.Status);
                        break;
                    case PhoenixCampaignProperty.Pause:
                        e.Value = PhoenixObjectUtils.GetPaused(campaign.Pause);
                        break;
                    case PhoenixCampaignProperty.Budget:
                        e.Value = PhoenixObjectUtils.GetCampaignPrice(campaign.Budget);
                        break;
                    case PhoenixCampaignProperty.ShowProb:
                        e.Value = PhoenixObjectUtils.GetShowProb(campaign.ShowProb);
                        break;
                    case PhoenixCampaignProperty.ExcludeWord:
                        // With no words in either list, the default text is shown. Otherwise both
                        // counts are shown, normal first: 3 normal and 2 exact words give "3 ; 2".
                        // The tooltip lists both sets.
                        if (campaign.ExcludeWord.GetCount() == 0 && campaign.ExactNegativeWord.GetCount() == 0)
                        {
                            e.Value = SR.ListDisplay_ExcludeWord_DefaultValue;
                        }
                        else
                        {
                            e.Value = campaign.ExcludeWord.GetCount().ToString() + " ; " + campaign.ExactNegativeWord.GetCount().ToString();
                        }
                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = PhoenixObjectUtils.GetExcludeWordTooltips(campaign.ExcludeWord, campaign.ExactNegativeWord);
                        break;
                    case PhoenixCampaignProperty.ExcludeIp:
                        // Only the number of excluded IPs is displayed; the list itself is edited
                        // through the dialog.
                        e.Value = campaign.ExcludeIp.GetCount();
                        break;

                    case PhoenixCampaignProperty.RegionTarget:
                        e.Value = PhoenixObjectUtils.GetRegionTargetDisplayText(campaign.RegionTarget, SEMObjectDetailType.PhoenixCampaign);
                        break;
                    case PhoenixCampaignProperty.Schedule:
                        e.Value = PhoenixObjectUtils.GetScheduleDisplayText(campaign.Schedule);
                        break;
                    case PhoenixCampaignProperty.BudgetOfflineTime:
                        DateTime offlineTime;
                        // Shows the latest offline time from the campaign's budget offline data as
                        // "yyyy-MM-dd HH:mm:ss", or "-" when none can be obtained.
                        if (PhoenixCampaignBudgetOfflineTimeUtility.TryGetBudgetLatestOfflineTime(campaign.BudgetOfflineTime, out offlineTime))
                        {
                            e.Value = offlineTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            e.Value = "-";
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Marks the cell's style from the inverse of CanChangeDivece, so it matches the Device
        /// edit button rule.
        /// </summary>
        private void SetDeviceCellStyle(DataGridViewCell cell, PhoenixCampaign campaign)
        {
            PhoenixDataGridViewBase.CellStylize(cell, !this.CanChangeDivece(campaign));
        }
        /// <summary>
        /// 获得被编辑的属性和值
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="columnIndex">列索引</param>
        /// <param name="cellValue">被编辑对象的属性值</param>
        /// <param name="propertyName">被编辑对象的属性名</param>
        /// <param name="propertyValue">被编辑对象的属性值</param>
        /// <returns>正确的返回True,否则false</returns>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // propertyValue starts as an empty string so that every exit path, including false
            // returns, leaves it assigned.
            propertyValue = string.Empty;
            // Enum.Parse throws ArgumentException if the column name is not a
            // PhoenixCampaignProperty member, so this must only be called for campaign property
            // columns.
            PhoenixCampaignProperty editedProperty = (PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = editedProperty.ToString();
            PhoenixCampaign campaign = this.SEMObjectCollection[rowIndex] as PhoenixCampaign;

            switch (editedProperty)
            {
                case PhoenixCampaignProperty.Name:
                    // The name is normalized before both the length check and the comparison, so
                    // text that differs from the stored name only in ways NormalizedString removes
                    // is not reported as an edit.
                    cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
                    if (PhoenixObjectUtils.GetByteCount(cellValue) > 30)
                    {
                        return false;
                    }
                    propertyValue = cellValue;
                    return campaign.Name != cellValue;
                case PhoenixCampaignProperty.Budget:
                    // Parsing may give a null double; the result is compared as double? against
                    // the stored budget, and true is returned only when they differ.
                    if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        base.ShowError(SR.Validation_Currency(SR.Campaign_Column_DailyBudget, cellValue));
                        return false;
                    }
                    return campaign.Budget != (double?)propertyValue;
                case PhoenixCampaignProperty.ShowProb:
                    propertyValue = PhoenixObjectUtils.GetShowProb(cellValue);
                    return campaign.ShowProb != (int?)propertyValue;
                case PhoenixCampaignProperty.ExcludeWord:
                    // The flag chooses which list this commit updates. When it is set, the
                    // property name is rewritten to "ExactNegativeWord" and the flag is cleared,
                    // so the next commit is treated as a normal word edit again. Both branches
                    // read the string array from the cell Tag.
                    if (!isExactNegativeWord)
                    {
                        //普通否定词
                        string[] excludeWord = this.GridView[columnIndex, rowIndex].Tag as string[];
                        propertyValue = excludeWord;
                        return !campaign.ExcludeWord.DeepEquals(excludeWord);
                    }
                    else
                    {
                        //绝对否定词
                        string[] excludeWord = this.GridView[columnIndex, rowIndex].Tag as string[];
                        propertyValue = excludeWord;
                        propertyName = "ExactNegativeWord";
                        isExactNegativeWord = false;
                        return !campaign.ExactNegativeWord.DeepEquals(excludeWord);
                    }
                case PhoenixCampaignProperty.ExcludeIp:
                    // The Tag-based cases compare arrays with DeepEquals rather than by reference,
                    // so confirming a dialog without changing anything produces no edit.
                    string[] excludeIP = this.GridView[columnIndex, rowIndex].Tag as string[];
                    propertyValue = excludeIP;
                    return !campaign.ExcludeIp.DeepEquals(excludeIP);
                case PhoenixCampaignProperty.RegionTarget:
                    string[] targetText = this.GridView[columnIndex, rowIndex].Tag as string[];
                    propertyValue = targetText;
                    return !campaign.RegionTarget.DeepEquals(targetText);
                case PhoenixCampaignProperty.Schedule:
                    ScheduleTypeSchedule[] schedule = this.GridView[columnIndex, rowIndex].Tag as ScheduleTypeSchedule[];
                    propertyValue = schedule;
                    return !campaign.Schedule.DeepEquals(schedule);
                case PhoenixCampaignProperty.Pause:
                    // Pause and Device convert the chosen combo text back to a value with the same
                    // helpers that produced the display text.
                    propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                    return campaign.Pause != (bool?)propertyValue;
                case PhoenixCampaignProperty.Device:
                    var device = CampaignDeviceUtils.GetDeviceFromText(cellValue);
                    propertyValue = device;
                    return campaign.Device != device;
                case PhoenixCampaignProperty.MobilePriceRatio:
                    if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        base.ShowError(SR.Validation_Currency(SR.Campaign_Column_MobilePriceRatio, cellValue));
                        return false;
                    }
                    // A successful parse that yields null is treated as ratio 0 before the range
                    // check. For example, parsing 1.5 passes only if ValidateInRatioRange accepts
                    // it, and still returns false if the campaign already has 1.5.
                    if (propertyValue == null)
                    {
                        propertyValue = 0d;
                    }

                    var ratio = (double)propertyValue;
                    if (!MobilePriceRatioUtility.ValidateInRatioRange(ratio))
                    {
                        // An out-of-range ratio returns false without calling ShowError here.
                        return false;
                    }

                    return campaign.MobilePriceRatio != ratio;
                default:
                    // Every other property, including read-only ones such as Status, is never
                    // reported as edited.
                    return false;
            }
        }
        /// <summary>
        /// 切换编辑控件事件，规定Combox格子里显示的值
        /// </summary>
        /// <param name="e">用于给编辑控件注册事件的参数</param>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            // Fills combo editors just before they are shown. Items are cleared first so entries
            // from another column are not kept, then filled for the property recorded by
            // EnterCell. Combos of other properties stay empty.
            DataGridViewComboxControl comboxBox = e.Control as DataGridViewComboxControl;
            if (comboxBox != null)
            {
                comboxBox.Items.Clear();
                if (this.editProperty != null)
                {
                    switch (this.editProperty)
                    {
                        case PhoenixCampaignProperty.ShowProb:
                            comboxBox.Items.AddRange(PhoenixObjectUtils.SHOW_PROB);
                            break;
                        case PhoenixCampaignProperty.Pause:
                            comboxBox.Items.AddRange(PhoenixObjectUtils.PAUSED);
                            break;
                        case PhoenixCampaignProperty.Device:
                            comboxBox.Items.AddRange(CampaignDeviceUtils.GetAllDevicesText());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// New default campaigns are appended to the parent account's campaign list; the parent is
        /// expected to be a PhoenixAccount.
        /// </summary>
        protected override void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSemObject)
        {
            PhoenixAccount accountBase = parent as PhoenixAccount;
            accountBase.Campaigns.AddRange(defaultSemObject);
        }
        /// <summary>
        /// Rebuilds the row context menu from scratch. Add, delete and revert are bound to shared
        /// UI commands through commandService, while validation uses a direct Click handler. The
        /// order is add, delete, separator, validate, revert, followed by anything
        /// BuildMenuItemForCampaignGridView appends.
        /// </summary>
        protected override void BuildMenuItem()
        {
            this.ContentContextMenuStrip.Items.Clear();

            this.addMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("PhoenixCampaignGridView->addMenuItem");
            this.addMenuItem.Text = SR.Campaign_ToolStrip_Add;
            this.addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            this.addMenuItem.ToolTipText = SR.Campaign_ToolStrip_Add;
            this.commandService.AddUICommand(this.addMenuItem, SEMObjectDesignUtils.ADD_CAMPAIGN_ADGROUP_COMMAND);

            this.deleteMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("PhoenixCampaignGridView->deleteMenuItem");
            this.deleteMenuItem.Text = SR.Campaign_ToolStrip_Delete;
            this.deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.deleteMenuItem.ToolTipText = SR.Campaign_ToolStrip_Delete;
            this.commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.DELETE_CAMPAIGN_COMMAND);

            this.validationMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("PhoenixCampaignGridView->validationMenuItem", SR.Campaign_ToolStrip_Validate);
            this.validationMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Validation];
            this.validationMenuItem.Click += new EventHandler(this.validationSEMObjectMenu_Click);

            this.revertMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("PhoenixCampaignGridView->revertMenuItem", SR.Campaign_ToolStrip_Revert);
            this.revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            commandService.AddUICommand(this.revertMenuItem, SEMObjectDesignUtils.REVERT_CAMPAIGN_COMMAND);

            this.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            this.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            this.ContentContextMenuStrip.Items.Add(this.validationMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.revertMenuItem);
            this.BuildMenuItemForCampaignGridView();
        }

        /// <summary>
        /// The base class sets the general state first; the delete and validation items are then
        /// overridden by CanDelete and CanValidate.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();

            this.deleteMenuItem.Enabled = this.CanDelete();
            this.validationMenuItem.Enabled = this.CanValidate();
        }


    }
}
