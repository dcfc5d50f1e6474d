/*
 * Shows Beidou campaigns in an editable grid, one row per campaign in SEMObjectCollection.
 * BuildColumns creates required, campaign and performance columns, and names each campaign column
 * after a BeidouCampaignProperty value; FillGridViewCell, EnterCell and TryGetEditedValue parse
 * that name back to pick the property. Dialog-driven columns (start time, end time, schedule) put
 * the chosen value in the cell's Tag and display text in its Value, and TryGetEditedValue later
 * reads the Tag to decide whether a change happened. EnterCell records the current property in
 * editProperty, which ShowEditControl uses to fill combo box items. BuildColumns must run before
 * GetDefaultColumns, because the latter reads the campaignColumns list that BuildColumns fills.
 */
namespace GarveRel.Beidou.Design.TabPages.CampaignTabPage
{
    using GarveRel.Beidou;
    using GarveRel.Beidou.Design;
    using GarveRel.Beidou.Design.EditTool;
    using GarveRel.Beidou.Design.FilterObjects;
    using GarveRel.Beidou.Entity;
    using GarveRel.Beidou.Manager;
    using GarveRel.Beidou.MaterialStatus;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.Shared.Extension;
    using GarveRel.Shared.TraceControl;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using SR = GarveRel.Beidou.Design.SR;

    /// <summary>
    /// Grid control for campaigns; most behaviour is supplied by overriding hooks of
    /// BeidouDataGridViewBase, with per-column edit-button callbacks wired in BuildColumns.
    /// </summary>
    public class CampaignGridViewControl : BeidouDataGridViewBase
    {
        /// <summary>
        /// Property of the column last entered, set by EnterCell and read by ShowEditControl.
        /// Entering a column whose name is not a BeidouCampaignProperty leaves the previous value
        /// in place, and it stays null until the first such cell is entered.
        /// </summary>
        private BeidouCampaignProperty? editProperty;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;
        /// <summary>
        /// Campaign-specific columns, in display order, filled by BuildColumns; GetDefaultColumns
        /// shows all of them outside performance mode.
        /// </summary>
        private List<DataGridViewColumn> campaignColumns;

        /// <summary>
        /// Delegates to the parent/filter constructor with no parent and an empty filter string.
        /// </summary>
        public CampaignGridViewControl() : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Passes a null filter-element list, so the base starts with no preset filter elements
        /// from this class.
        /// </summary>
        public CampaignGridViewControl(SEMObjectBase parent, string filter) : base(SEMObjectDetailType.BeidouCampaign, (List<FilterElement>) null, parent, filter)
        {
        }

        public CampaignGridViewControl(QuickEditorSourceObject sourceObj) : base(sourceObj, SEMObjectDetailType.BeidouCampaign, (List<FilterElement>) null)
        {
        }

        /// <summary>
        /// Builds the full column set in a fixed order: required columns, campaign columns, then
        /// performance columns. Each campaign column's Name is a BeidouCampaignProperty name and
        /// must stay parseable by Enum.Parse, or FillGridViewCell and TryGetEditedValue cannot map
        /// cells to properties. Filter columns carry a BeidouConditionObject in Tag.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first keeps a second call from adding every column twice.
            this.gridColumns.Clear();
            this.gridColumns.AddRange(this.GetRequiredColumn());
            // Grid input is capped at 30 characters, while TryGetEditedValue separately rejects
            // names whose GetByteCount exceeds 30, so a name can pass this cap and still be
            // refused there.
            EditorGridViewTextBoxEditButtonColumn nameColumn = new EditorGridViewTextBoxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Name.ToString(),
                HeaderText = SR.Campaign_Colunm_Name,
                ToolTipText = SR.Campaign_Colunm_Name,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                MaxInputLength = 30,
                Tag = BeidouConditionObject.CampaignName
            };
            this.gridColumns.Add(nameColumn);
            EditorGridViewTextBoxColumnBase statusColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Status.ToString(),
                HeaderText = SR.Campaign_Column_Status,
                ToolTipText = SR.Campaign_Column_Status,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.CampaignStatus
            };
            this.gridColumns.Add(statusColumn);
            // Combo column whose items are supplied by ShowEditControl when editProperty is Pause.
            EditorGridViewComboxEditButtonColumn pauseColumn = new EditorGridViewComboxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Pause.ToString(),
                HeaderText = SR.Campaign_Column_Pause,
                ToolTipText = SR.Campaign_Column_Pause,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                Tag = BeidouConditionObject.Paused
            };
            this.gridColumns.Add(pauseColumn);
            // Budget text is at most 6 characters; TryGetBudgetValue in TryGetEditedValue does the
            // actual parsing.
            EditorGridViewTextBoxEditButtonColumn budgetColumn = new EditorGridViewTextBoxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Budget.ToString(),
                HeaderText = SR.Campaign_Column_DailyBudget,
                ToolTipText = SR.Campaign_Column_DailyBudget,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                MaxInputLength = 6,
                Tag = BeidouConditionObject.CampaignBudget
            };
            this.gridColumns.Add(budgetColumn);
            // Not a filter column and has no Tag; its value is chosen in BeidouSetTime and its
            // button visibility comes from StartShowDisplayEditButton.
            EditorGridViewTextBoxEditButtonColumn startTimeColumn = new EditorGridViewTextBoxEditButtonColumn {
                Name = BeidouCampaignProperty.StartTime.ToString(),
                HeaderText = SR.Campaign_Colunm_StartTime,
                ToolTipText = SR.Campaign_Colunm_StartTime,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false
            };
            startTimeColumn.EditButtonClickHandler = new EditButtonClickFunc(this.StartTimeClickEventHandler);
            startTimeColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(this.StartShowDisplayEditButton);
            this.gridColumns.Add(startTimeColumn);
            // End time has a click handler but no ShowEditButtonFuncHandler, so its button is not
            // limited by campaign state here.
            EditorGridViewComboxEditButtonColumn endTimeColumn = new EditorGridViewComboxEditButtonColumn {
                Name = BeidouCampaignProperty.EndTime.ToString(),
                HeaderText = SR.Campaign_Column_EndTime,
                ToolTipText = SR.Campaign_Column_EndTime,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false
            };
            endTimeColumn.EditButtonClickHandler = new EditButtonClickFunc(this.EndTimeClickEventHandler);
            this.gridColumns.Add(endTimeColumn);
            // Read-only at column level, so the schedule changes only through the dialog opened by
            // ScheduleClickEventHandler.
            EditorGridViewComboxEditButtonColumn scheduleColumn = new EditorGridViewComboxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Schedule.ToString(),
                HeaderText = SR.Campaign_Column_Schedule,
                ToolTipText = SR.Campaign_Column_Schedule,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.CampaignSchedule
            };
            this.gridColumns.Add(scheduleColumn);
            scheduleColumn.EditButtonClickHandler = new EditButtonClickFunc(this.ScheduleClickEventHandler);
            // The first seven campaign columns; device, mobile price ratio and mobile device are
            // appended below as they are built.
            this.campaignColumns = new List<DataGridViewColumn> { nameColumn, statusColumn, pauseColumn, budgetColumn, startTimeColumn, endTimeColumn, scheduleColumn };
            // Read-only here, but FillGridViewCell clears ReadOnly per cell for campaigns whose
            // LocalStatus is New.
            EditorGridViewComboxEditButtonColumn deviceColumn = new EditorGridViewComboxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.Device.ToString(),
                HeaderText = SR.Campaign_Type,
                ToolTipText = SR.Campaign_Type,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                MaxInputLength = 6,
                Tag = BeidouConditionObject.CampaignDevice
            };
            deviceColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(this.ShowDeviceEditButton);
            this.gridColumns.Add(deviceColumn);
            this.campaignColumns.Add(deviceColumn);
            // FillGridViewCell makes this cell read-only for campaigns whose Device is OnlyM.
            EditorGridViewTextBoxEditButtonColumn mobilePriceRatioColumn = new EditorGridViewTextBoxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.MobilePriceRatio.ToString(),
                HeaderText = SR.Campaign_MobilePriceRatio,
                ToolTipText = SR.Campaign_MobilePriceRatio,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                MaxInputLength = 6,
                Tag = BeidouConditionObject.CampaignMobilePriceRatio
            };
            mobilePriceRatioColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(this.ShowPriceRatioEditButton);
            this.gridColumns.Add(mobilePriceRatioColumn);
            this.campaignColumns.Add(mobilePriceRatioColumn);
            // Read-only text column; changes go through MobileDeviceClickEventHandler, which
            // writes to the campaign at once.
            EditorGridViewTextBoxEditButtonColumn mobileDeviceColumn = new EditorGridViewTextBoxEditButtonColumn {
                IsFilterColumn = true,
                Name = BeidouCampaignProperty.MobileDevice.ToString(),
                HeaderText = SR.MobileDevice,
                ToolTipText = SR.MobileDevice,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true
            };
            mobileDeviceColumn.EditButtonClickHandler = new EditButtonClickFunc(this.MobileDeviceClickEventHandler);
            mobileDeviceColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(this.ShowMobileDeviceEditButton);
            mobileDeviceColumn.Tag = BeidouConditionObject.CampaignMobileDevice;
            this.gridColumns.Add(mobileDeviceColumn);
            this.campaignColumns.Add(mobileDeviceColumn);
            // Performance columns come last, after all campaign columns.
            this.gridColumns.AddRange(this.GetPerformanceColumn());
            return this.gridColumns.ToArray();
        }

        /// <summary>
        /// Lists the names of columns shown by default: required columns, then either Name plus the
        /// fixed performance metrics (performance mode) or every campaign column. Outside
        /// performance mode campaignColumns must already be built, or the query fails on a null
        /// list.
        /// </summary>
        protected override List<string> GetDefaultColumns()
        {
            List<string> defaultColumns = new List<string>();
            defaultColumns.AddRange(from j in this.requiredColumns select j.Name);
            if (base.isBeidouPerfMode)
            {
                defaultColumns.Add(BeidouCampaignProperty.Name.ToString());
                defaultColumns.Add(BeidouPerfProperty.Srchs.ToString());
                defaultColumns.Add(BeidouPerfProperty.Srchuv.ToString());
                defaultColumns.Add(BeidouPerfProperty.Clicks.ToString());
                defaultColumns.Add(BeidouPerfProperty.Clickuv.ToString());
                defaultColumns.Add(BeidouPerfProperty.CTR.ToString());
                defaultColumns.Add(BeidouPerfProperty.ACP.ToString());
                defaultColumns.Add(BeidouPerfProperty.CPM.ToString());
                defaultColumns.Add(BeidouPerfProperty.Cost.ToString());
                defaultColumns.Add(BeidouPerfProperty.Srsur.ToString());
                defaultColumns.Add(BeidouPerfProperty.Cusur.ToString());
                return defaultColumns;
            }
            defaultColumns.AddRange(from j in this.campaignColumns select j.Name);
            return defaultColumns;
        }

        /// <summary>
        /// Edit-button visibility callback for the device column: returns 0 only when exactly one
        /// row is selected and that campaign is New, otherwise -1. The selected row index is used
        /// directly as an index into SEMObjectCollection.
        /// </summary>
        private int ShowDeviceEditButton()
        {
            if (base.SEMObjectCollection == null)
            {
                return -1;
            }
            if ((this.GetSelectedRowCount() > 1) || (this.GetSelectedRowCount() <= 0))
            {
                return -1;
            }
            BeidouCampaign campaign = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouCampaign;
            if (campaign == null)
            {
                return -1;
            }
            if (campaign.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 only for a single selected campaign whose Device is All; with any other
        /// device, no selection or several rows selected it returns -1.
        /// </summary>
        private int ShowPriceRatioEditButton()
        {
            if (base.SEMObjectCollection == null)
            {
                return -1;
            }
            if ((this.GetSelectedRowCount() > 1) || (this.GetSelectedRowCount() <= 0))
            {
                return -1;
            }
            BeidouCampaign campaign = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouCampaign;
            if (campaign == null)
            {
                return -1;
            }
            if (campaign.Device == DeviceType.All)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 only for a single selected campaign whose Device is OnlyM, otherwise -1.
        /// </summary>
        private int ShowMobileDeviceEditButton()
        {
            if (base.SEMObjectCollection == null)
            {
                return -1;
            }
            if ((this.GetSelectedRowCount() > 1) || (this.GetSelectedRowCount() <= 0))
            {
                return -1;
            }
            BeidouCampaign campaign = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouCampaign;
            if (campaign == null)
            {
                return -1;
            }
            if (campaign.Device == DeviceType.OnlyM)
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Start-time button rule: New campaigns always get 0; other campaigns get 0 only if their
        /// start time is still in the future. For example, a start tomorrow compares greater than
        /// DateTime.Now and gives 0, a start yesterday gives -1, and a missing start gives -1.
        /// </summary>
        private int StartShowDisplayEditButton()
        {
            if (base.SEMObjectCollection == null)
            {
                return -1;
            }
            if ((this.GetSelectedRowCount() > 1) || (this.GetSelectedRowCount() <= 0))
            {
                return -1;
            }
            BeidouCampaign campaign = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouCampaign;
            if (campaign == null)
            {
                return -1;
            }
            if (campaign.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }
            if (campaign.StartTime == null)
            {
                return -1;
            }
            DateTime startTime = campaign.StartTime.Value;
            return ((startTime.CompareTo(DateTime.Now) > 0) ? 0 : -1);
        }

        /// <summary>
        /// Opens BeidouSetTime on the active selected object's start time and, on OK, stores the
        /// DateTime in the cell's Tag (read back by TryGetEditedValue) and in its Value for
        /// display. The campaign is taken from SelectedObject rather than from rowIndex; it always
        /// returns 0.
        /// </summary>
        private int StartTimeClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouCampaign sourceObj = this.SelectedObject.ActiveObject as BeidouCampaign;
            if (sourceObj == null)
            {
                return 0;
            }
            using (BeidouSetTime dialog = new BeidouSetTime(sourceObj.StartTime))
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    DateTime startTime = dialog.Value;
                    base.GridView[columnIndex, rowIndex].Tag = startTime;
                    base.GridView[columnIndex, rowIndex].Value = startTime;
                }
            }
            return 0;
        }

        /// <summary>
        /// Opens the end-time dialog seeded with both start and end time; on OK the Tag holds the
        /// nullable result, so a cleared end time reaches TryGetEditedValue as null, while Value
        /// holds its formatted text.
        /// </summary>
        private int EndTimeClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouCampaign sourceObj = this.SelectedObject.ActiveObject as BeidouCampaign;
            if (sourceObj == null)
            {
                return 0;
            }
            using (BeidouCampaignEndTime dialog = new BeidouCampaignEndTime(sourceObj.StartTime, sourceObj.EndTime))
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    DateTime? endTime = dialog.getTime();
                    base.GridView[columnIndex, rowIndex].Tag = endTime;
                    base.GridView[columnIndex, rowIndex].Value = BeidouObjectUtils.GetDateTime(endTime);
                }
            }
            return 0;
        }

        /// <summary>
        /// On OK, keeps the schedule array in Tag for TryGetEditedValue's DeepEquals comparison and
        /// shows its display text in Value.
        /// </summary>
        private int ScheduleClickEventHandler(int columnIndex, int rowIndex)
        {
            using (BeidouScheduleDialog dialog = new BeidouScheduleDialog(this.selectedObject))
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    ScheduleType[] currentSchedules = dialog.CurrentSchedules;
                    base.GridView[columnIndex, rowIndex].Tag = currentSchedules;
                    base.GridView[columnIndex, rowIndex].Value = BeidouObjectUtils.GetScheduleDisplayText(currentSchedules);
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike the other dialog columns, this handler writes MobileDevice and MobileOS to the
        /// campaign at once through UpdateObject instead of leaving a value for TryGetEditedValue;
        /// the cell is then refreshed from the campaign. Nothing is updated when the dialog is
        /// cancelled or no campaign is active.
        /// </summary>
        private int MobileDeviceClickEventHandler(int columnIndex, int rowIndex)
        {
            using (MobileOSSelector selector = new MobileOSSelector())
            {
                BeidouCampaign campaign = this.selectedObject.ActiveObject as BeidouCampaign;
                selector.SetCampaign(campaign);
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    if (campaign == null)
                    {
                        return 0;
                    }
                    MobileDevices mobileDevice = selector.GetMobileDevice();
                    // Every device ticked (Unlimit) is stored as All, so "every device" is saved
                    // the same way as "no restriction".
                    if (mobileDevice == MobileDevices.Unlimit)
                    {
                        mobileDevice = MobileDevices.All;
                    }
                    // A selection whose count equals the engine's full OS list is stored as null;
                    // with five known OSes, picking all five saves null rather than the five ids.
                    long[] mobileOS = selector.GetMobileOS();
                    if ((mobileOS != null) && (mobileOS.Count<long>() == BeidouMobileOSEngine.Instance.MobileOSList.Count))
                    {
                        mobileOS = null;
                    }
                    if (campaign.MobileDevice != mobileDevice)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(campaign, "MobileDevice", mobileDevice);
                    }
                    // Compares the arrays ignoring order, so the same OSes picked in a different
                    // order do not trigger an update.
                    if (!ObjectListUtility.CompareArrayWithOutOrder<long>(mobileOS, campaign.MobileOS))
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(campaign, "MobileOS", mobileOS);
                    }
                    base.GridView[columnIndex, rowIndex].Tag = mobileDevice;
                    base.GridView[columnIndex, rowIndex].Value = BeidouMobileUtil.GetCampaignMobileDevice(campaign);
                }
            }
            return 0;
        }

        /// <summary>
        /// Device and mobile device columns are forced visible or hidden by the mobile white-list
        /// check before the base applies its own visibility rules; the mobile price ratio column is
        /// not touched here.
        /// </summary>
        protected override void UpdateColumnsVisible()
        {
            bool showDeviceColumns = BeidouMobileUtil.IsMobileWhiteList();
            base.SetColumnFixedVisible(BeidouCampaignProperty.Device.ToString(), showDeviceColumns);
            base.SetColumnFixedVisible(BeidouCampaignProperty.MobileDevice.ToString(), showDeviceColumns);
            base.UpdateColumnsVisible();
        }

        /// <summary>
        /// Device changes bypass the base update: every object is switched through
        /// BeidouDeviceManager and the grid is refreshed. Every object in semObjs must be a
        /// BeidouCampaign and propertyValue a DeviceType, since both are cast. The tip is shown
        /// when switching to OnlyM and the first campaign in the set has children; later campaigns
        /// are not checked.
        /// </summary>
        protected override void PerfectUpdateObjects(IEnumerable<SEMObjectBase> semObjs, string propertyName, object propertyValue)
        {
            if (propertyName == BeidouCampaignProperty.Device.ToString())
            {
                DeviceType device = (DeviceType) propertyValue;
                if (((device == DeviceType.OnlyM) && (semObjs.Count<SEMObjectBase>() > 0)) && ((semObjs.FirstOrDefault() as BeidouCampaign).Children.Count > 0))
                {
                    this.ShowTip(BeidouMobileUtil.SwitchDeviceTip);
                }
                BeidouDeviceManager.SwitchCampaignsDevice(semObjs.Cast<BeidouCampaign>(), device);
                this.GridRefresh();
            }
            else
            {
                base.PerfectUpdateObjects(semObjs, propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Raises the request to show the campaign of the clicked row; rows outside the collection,
        /// including the header row at -1, do nothing.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouCampaign semObject = null;
            if ((base.SEMObjectCollection != null) && ((e.RowIndex >= 0) && (e.RowIndex < base.SEMObjectCollection.Count)))
            {
                semObject = (BeidouCampaign) base.SEMObjectCollection[e.RowIndex];
                base.OnNeedShowSpecifySemObject(semObject);
            }
        }

        /// <summary>
        /// Supplies cell values on demand after the base has filled its own columns. Cells whose
        /// column name is not a BeidouCampaignProperty, such as performance columns, or rows with
        /// no campaign are left as the base set them.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);
            BeidouCampaign campaign = null;
            if (((base.SEMObjectCollection != null) && (e.RowIndex < base.SEMObjectCollection.Count)) && (base.SEMObjectCollection[e.RowIndex] is BeidouCampaign))
            {
                campaign = base.SEMObjectCollection[e.RowIndex] as BeidouCampaign;
            }
            if ((campaign == null) || !Enum.IsDefined(typeof(BeidouCampaignProperty), base.GridView.Columns[e.ColumnIndex].Name))
            {
                return;
            }
            BeidouCampaignProperty property = (BeidouCampaignProperty) Enum.Parse(typeof(BeidouCampaignProperty), base.GridView.Columns[e.ColumnIndex].Name);
            switch (property)
            {
                // Besides the state image, this case stores the campaign in row.Tag, which
                // TryGetEditedValue reads to find the campaign being edited, and colours the row
                // as Changed or Normal.
                case BeidouCampaignProperty.LocalState:
                {
                    string stateToolTip;
                    e.Value = this.GetImageAndToolTipByState(campaign.LocalState, out stateToolTip);
                    DataGridViewRow row = base.GridView.Rows[e.RowIndex];
                    row.Cells[e.ColumnIndex].ToolTipText = stateToolTip;
                    row.Tag = campaign;
                    if (campaign.LocalStatus == SEMObjectStatus.Changed)
                    {
                        SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.Changed);
                        return;
                    }
                    SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.Normal);
                    return;
                }
                case BeidouCampaignProperty.LocalStatus:
                {
                    string statusToolTip;
                    e.Value = this.GetImageAndToolTipByLocalStatus(campaign.LocalStatus, out statusToolTip);
                    base.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = statusToolTip;
                    return;
                }
                case BeidouCampaignProperty.Name:
                    e.Value = campaign.Name;
                    return;

                case BeidouCampaignProperty.Status:
                    e.Value = MaterialStatusEngine.GetCampaignStatusText(campaign.Status.ToString());
                    return;

                case BeidouCampaignProperty.Pause:
                    e.Value = BeidouObjectUtils.GetPaused(campaign.Pause);
                    return;

                case BeidouCampaignProperty.Budget:
                    e.Value = BeidouObjectUtils.GetCampaignPrice(campaign.Budget);
                    return;

                // Once a non-New campaign's start time has passed, the cell is made read-only;
                // this only ever sets ReadOnly and never clears it again. A campaign that started
                // yesterday gets a locked cell, while a New one stays editable.
                case BeidouCampaignProperty.StartTime:
                {
                    e.Value = BeidouObjectUtils.GetDateTime(campaign.StartTime);
                    DataGridViewCell cell = this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if ((!cell.ReadOnly && (campaign.LocalStatus != SEMObjectStatus.New)) && ((campaign.StartTime != null) && (campaign.StartTime < DateTime.Now)))
                    {
                        cell.ReadOnly = true;
                    }
                    return;
                }
                case BeidouCampaignProperty.EndTime:
                    e.Value = BeidouObjectUtils.GetDateTime(campaign.EndTime);
                    return;

                case BeidouCampaignProperty.Schedule:
                    e.Value = BeidouObjectUtils.GetScheduleDisplayText(campaign.Schedule);
                    return;

                // Read-only exactly when Device is OnlyM; recomputed on each fill, so a device
                // change takes effect on the next refresh.
                case BeidouCampaignProperty.MobilePriceRatio:
                    base.GridView[e.ColumnIndex, e.RowIndex].ReadOnly = campaign.Device == DeviceType.OnlyM;
                    e.Value = BeidouMobileUtil.GetCampaignMobilePriceRatio(campaign);
                    return;

                // Editable only while the campaign is New, overriding the column's read-only
                // default per cell.
                case BeidouCampaignProperty.Device:
                    base.GridView[e.ColumnIndex, e.RowIndex].ReadOnly = campaign.LocalStatus != SEMObjectStatus.New;
                    e.Value = BeidouMobileUtil.GetCampaignDevice(campaign.Device);
                    return;

                case BeidouCampaignProperty.MobileDevice:
                    e.Value = BeidouMobileUtil.GetCampaignMobileDevice(campaign);
                    return;
            }
        }

        /// <summary>
        /// Rebuilds the context menu from empty: add, delete and revert items are bound to their
        /// command ids through commandService, then the base appends its shared campaign-grid items
        /// after them.
        /// </summary>
        protected override void BuildMenuItem()
        {
            base.ContentContextMenuStrip.Items.Clear();
            this.addMenuItem = new TraceToolStripMenuItem("CampaignGridViewControl->addMenuItem") {
                Text = SR.Campaign_ToolStrip_Add,
                Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Preferentialadd],
                ToolTipText = SR.Campaign_ToolStrip_Add
            };
            this.commandService.AddUICommand(this.addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND);
            this.deleteMenuItem = new TraceToolStripMenuItem("CampaignGridViewControl->deleteMenuItem") {
                Text = SR.Campaign_ToolStrip_Delete,
                Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete],
                ToolTipText = SR.Campaign_ToolStrip_Delete
            };
            this.commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND);
            this.revertMenuItem = new TraceToolStripMenuItem("CampaignGridViewControl->revertMenuItem", SR.Campaign_ToolStrip_Revert) {
                Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert]
            };
            this.commandService.AddUICommand(this.revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND);
            base.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.revertMenuItem);
            base.BuildMenuItemForCampaignGridView();
        }

        /// <summary>
        /// Refills the combo box each time an editor opens, from the property recorded by
        /// EnterCell: pause values for Pause, device values for Device, and an empty list for any
        /// other property. Non-combo editors are left alone.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl control = e.Control as DataGridViewComboxControl;
            if (control != null)
            {
                control.Items.Clear();
                if (this.editProperty.HasValue)
                {
                    BeidouCampaignProperty? recordedProperty = this.editProperty;
                    BeidouCampaignProperty property = recordedProperty.GetValueOrDefault();
                    if (recordedProperty.HasValue)
                    {
                        switch (property)
                        {
                            case BeidouCampaignProperty.Pause:
                                control.Items.AddRange(BeidouObjectUtils.PAUSED);
                                break;

                            case BeidouCampaignProperty.Device:
                                control.Items.AddRange(BeidouObjectUtils.Campaign_Device);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on cell entry so editProperty is current before ShowEditControl fills the combo
        /// box.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            if (Enum.IsDefined(typeof(BeidouCampaignProperty), base.GridView.Columns[e.ColumnIndex].Name))
            {
                this.editProperty = new BeidouCampaignProperty?((BeidouCampaignProperty) Enum.Parse(typeof(BeidouCampaignProperty), base.GridView.Columns[e.ColumnIndex].Name));
            }
        }

        /// <summary>
        /// Empty override that does not call the base, so this grid adds no double-click handling
        /// of its own.
        /// </summary>
        protected override void CellDoubleClick(DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Returns true when the edited cell differs from the campaign, with propertyName and
        /// propertyValue set for the update; it returns false for invalid input or no change. The
        /// column name must parse as a BeidouCampaignProperty or Enum.Parse throws, and the row's
        /// Tag must already hold its campaign from FillGridViewCell.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // Set before parsing so the out value is defined even on paths that return false.
            propertyValue = string.Empty;
            BeidouCampaignProperty property = (BeidouCampaignProperty) Enum.Parse(typeof(BeidouCampaignProperty), base.GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            BeidouCampaign campaign = this.dataGridView.Rows[rowIndex].Tag as BeidouCampaign;
            switch (property)
            {
                // Start and end times come from the Tag written by the dialog handlers, not from
                // cellValue, so typed text alone is not treated as a change.
                case BeidouCampaignProperty.StartTime:
                {
                    DateTime? editedStartTime = base.GridView[columnIndex, rowIndex].Tag as DateTime?;
                    propertyValue = editedStartTime;
                    return (campaign.StartTime != editedStartTime);
                }
                case BeidouCampaignProperty.EndTime:
                {
                    DateTime? editedEndTime = base.GridView[columnIndex, rowIndex].Tag as DateTime?;
                    propertyValue = editedEndTime;
                    return (campaign.EndTime != editedEndTime);
                }
                // Names are normalized first; if the result is over 30 by GetByteCount it is
                // rejected without an error message.
                case BeidouCampaignProperty.Name:
                    cellValue = BeidouObjectUtils.NormalizedString(cellValue);
                    if (BeidouObjectUtils.GetByteCount(cellValue) <= 30)
                    {
                        propertyValue = cellValue;
                        return (campaign.Name != cellValue);
                    }
                    return false;

                case BeidouCampaignProperty.Budget:
                {
                    if (!BeidouObjectUtils.TryGetBudgetValue(cellValue, out propertyValue))
                    {
                        base.ShowError(SR.Validation_Currency(SR.Campaign_Column_DailyBudget, cellValue));
                        return false;
                    }
                    double? budget = campaign.Budget;
                    double? editedBudget = (double?) propertyValue;
                    // Nullable comparison: an unset budget edited to 0 has equal GetValueOrDefault
                    // values (0 and 0) but different HasValue, so it counts as a change.
                    if ((budget.GetValueOrDefault() == editedBudget.GetValueOrDefault()) && (budget.HasValue == editedBudget.HasValue))
                    {
                        return false;
                    }
                    return true;
                }
                case BeidouCampaignProperty.Schedule:
                {
                    ScheduleType[] chinaScheduleFormat = base.GridView[columnIndex, rowIndex].Tag as ScheduleType[];
                    propertyValue = chinaScheduleFormat;
                    return !campaign.Schedule.DeepEquals<ScheduleType>(chinaScheduleFormat);
                }
                // Counts as changed when the parsed value differs or the campaign has no Pause
                // value yet, so setting false on an unset Pause still updates.
                case BeidouCampaignProperty.Pause:
                    propertyValue = BeidouObjectUtils.GetPaused(cellValue);
                    return ((campaign.Pause.GetValueOrDefault() != ((bool) propertyValue)) || !campaign.Pause.HasValue);

                case BeidouCampaignProperty.Device:
                    propertyValue = BeidouMobileUtil.GetCampaignDevice(cellValue);
                    return (campaign.Device != ((DeviceType) propertyValue));

                // Empty input parses to null, becomes 0.0 and then fails the 0.1 to 1.0 range
                // check. For example, 0.05 shows the range error, while 0.8 is compared with the
                // stored ratio.
                case BeidouCampaignProperty.MobilePriceRatio:
                {
                    if (!BeidouObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        base.ShowError(SR.Validation_Currency(SR.Campaign_MobilePriceRatio, cellValue));
                        return false;
                    }
                    if (propertyValue == null)
                    {
                        propertyValue = 0.0;
                    }
                    if ((((double) propertyValue) < 0.1) || (((double) propertyValue) > 1.0))
                    {
                        base.ShowError(SR.Campaign_MobilePriceRatio_Error);
                        return false;
                    }
                    return (campaign.MobilePriceRatio != ((double) propertyValue));
                }
            }
            // Properties without a case here, such as Status, are never reported as edited.
            return false;
        }
    }
}
