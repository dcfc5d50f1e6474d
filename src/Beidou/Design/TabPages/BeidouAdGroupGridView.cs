/*
 * Shows Beidou ad groups in an editable grid and turns cell edits and dialog results into changes
 * on the ad group objects. BuildColumns defines the columns, and each column's Name must match a
 * BeidouAdGroupProperty member because EnterCell, FillGridViewCell and TryGetEditedValue parse
 * that name back into the enum. FillGridViewCell supplies the display value for each cell and
 * stores the ad group in the row's Tag. PushCellValue then calls TryGetEditedValue, which reads
 * that Tag, converts the edited text (or a value an edit dialog left in the cell Tag) into a typed
 * value and, when it differs from the object, hands it to UpdateSelectedObject. The interest and
 * behavior dialogs also write some changes straight through SEMObjectManagementManager instead of
 * through the cell push.
 */
using GarveRel.Beidou;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.Extension;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.TabPages
{
    public class BeidouAdGroupGridView : BeidouDataGridViewBase
    {
        /// <summary>
        /// Property of the column the user last entered, set by EnterCell and read by
        /// ShowEditControl to choose which list fills the combo. It stays null until a column whose
        /// name parses as a BeidouAdGroupProperty is entered, and entering any other column keeps
        /// the previous value.
        /// </summary>
        private BeidouAdGroupProperty? editProperty = null;

        #region Context MenuItem

        /// <summary>
        /// The three menu items are kept as fields so CultureChangedHandler can refresh their text
        /// and SetMenuItemStatus can enable or disable delete after BuildMenuItem has created them.
        /// </summary>
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;

        #endregion

        /// <summary>
        /// The eleven ad-group-specific columns built by BuildColumns, without the required and
        /// performance columns; GetDefaultColumns uses them as the default set outside performance
        /// mode, so BuildColumns must run first.
        /// </summary>
        private DataGridViewColumn[] adGroupColumns;
        /// <summary>
        /// Callback set by the host; every call site null-checks it and passes SEMObjectType.People
        /// after a targeting or interest change.
        /// </summary>
        public Action<SEMObjectType> EnablePage;

        /// <summary>
        /// Host-supplied check run before the interest dialog opens; if it is null or returns
        /// false, InterestClickEventHandler does nothing.
        /// </summary>
        public Func<bool> ConfirmAccount;

        /// <summary>
        /// Chains to the parent/filter constructor with no parent and an empty filter.
        /// </summary>
        public BeidouAdGroupGridView()
            : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Builds the grid for ad groups under the given parent object, filtered by the given text,
        /// through the base class.
        /// </summary>
        public BeidouAdGroupGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouAdGroup, null, parent, filter)
        {
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Builds the grid from a quick-editor source object instead of a parent and filter.
        /// </summary>
        public BeidouAdGroupGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.BeidouAdGroup, null)
        {
            SubscribeCultureChangedEvent();
        }


        ~BeidouAdGroupGridView()
        {
            UnsubscribeCultureChangedEvent();
        }

        #region override method

        private void UnsubscribeCultureChangedEvent()
        {
        }

        private void SubscribeCultureChangedEvent()
        {
        }

        /// <summary>
        /// Culture change event handler
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Re-reads the localized resource strings so the context menu follows the new culture.
            revertMenuItem.Text = SR.AdGroup_ToolStrip_Revert;
            addMenuItem.Text = SR.AdGroup_ToolStrip_Add;
            deleteMenuItem.Text = SR.AdGroup_ToolStrip_Delete;

            ChangeHeaderContextMenuText();

            // Repainting is skipped while hidden, which avoids redrawing a grid nobody sees; a
            // hidden grid still gets its menu and header text updated.
            if (Visible)
            {
                RepaintGrid();
            }
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Only columns named after a BeidouAdGroupProperty member change editProperty;
            // required and performance columns leave it as it was.
            if (Enum.IsDefined(typeof(BeidouAdGroupProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty =
                    (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected override void CellDoubleClick(DataGridViewCellEventArgs e)
        {

        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first lets BuildColumns run more than once without piling up duplicate
            // columns.
            gridColumns.Clear();

            // Column order is: required columns, then the ad group columns below, then performance
            // columns from GetPerformanceColumn.
            gridColumns.AddRange(GetRequiredColumn());

            #region ColumnStyle
            // Name is the enum member's string so the cell handlers can parse it; MaxInputLength
            // limits typed characters, and TryGetEditedValue adds a separate GetByteCount check
            // against 30.
            EditorGridViewTextBoxEditButtonColumn adGroupNameCol = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.Name.ToString(),
                ToolTipText = SR.AdGroup_Column_Name,
                HeaderText = SR.AdGroup_Column_Name,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                Resizable = DataGridViewTriState.True,
                MaxInputLength = 30,
                Tag = BeidouConditionObject.AdGroupName
            };
            gridColumns.Add(adGroupNameCol);

            // Campaign name is shown read-only because it comes from the parent campaign, not from
            // the ad group itself.
            EditorGridViewTextBoxColumnBase campaignCol = new EditorGridViewTextBoxColumnBase
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.CampaignName.ToString(),
                ToolTipText = SR.Campaign_Colunm_Name,
                HeaderText = SR.Campaign_Colunm_Name,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Resizable = DataGridViewTriState.True,
                MaxInputLength = 30,
                Tag = BeidouConditionObject.CampaignName
            };
            gridColumns.Add(campaignCol);

            EditorGridViewTextBoxColumnBase adGroupStatusColumn = new EditorGridViewTextBoxColumnBase
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.AdGroupStatus.ToString(),
                ToolTipText = SR.AdGroup_Column_Status,
                HeaderText = SR.AdGroup_Column_Status,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.AdGroupStatus
            };
            gridColumns.Add(adGroupStatusColumn);

            // Pause and target range use combo columns; their choices are supplied in
            // ShowEditControl from editProperty.
            EditorGridViewComboxEditButtonColumn pauseColumn = new EditorGridViewComboxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.Pause.ToString(),
                ToolTipText = SR.Campaign_Column_Pause,
                HeaderText = SR.Campaign_Column_Pause,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                Tag = BeidouConditionObject.Paused
            };
            gridColumns.Add(pauseColumn);

            // Display type is read-only text and is changed only through the edit button dialog;
            // ShowDisplayEditButton decides per selection whether that button is offered.
            EditorGridViewTextBoxEditButtonColumn displayColumn = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.DisplayType.ToString(),
                ToolTipText = SR.AdGroup_Column_Display,
                HeaderText = SR.AdGroup_Column_Display,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                EditButtonClickHandler = new EditButtonClickFunc(DisplayClickEventHandler),
                ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(ShowDisplayEditButton),
                Tag = BeidouConditionObject.AdGroupDisplayType
            };
            gridColumns.Add(displayColumn);

            // Region targets are picked in BeidouLocationEditor; the handler puts the chosen int
            // array in the cell Tag, and TryGetEditedValue compares that array against the object.
            EditorGridViewTextBoxEditButtonColumn regionColumn = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.RegionTarget.ToString(),
                ToolTipText = SR.AdGroup_Column_Region,
                HeaderText = SR.AdGroup_Column_Region,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                EditButtonClickHandler = new EditButtonClickFunc(LocationClickEventHandler),
                Tag = BeidouConditionObject.AdGroupRegion
            };
            gridColumns.Add(regionColumn);

            // Interest edits are applied by InterestClickEventHandler directly, so
            // TryGetEditedValue has no case for this column and returns false for it.
            EditorGridViewTextBoxEditButtonColumn interestColumn = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.AdGroupInterestType.ToString(),
                ToolTipText = SR.AdGroup_Colunm_Interest,
                HeaderText = SR.AdGroup_Colunm_Interest,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                EditButtonClickHandler = new EditButtonClickFunc(InterestClickEventHandler),
                Tag = BeidouConditionObject.AdGroupInterest
            };
            gridColumns.Add(interestColumn);

            EditorGridViewComboxEditButtonColumn rangeColumn = new EditorGridViewComboxEditButtonColumn
            {
                IsFilterColumn = true,
                Name = BeidouAdGroupProperty.TargetRangeType.ToString(),
                ToolTipText = SR.AdGroup_Column_Range,
                HeaderText = SR.AdGroup_Column_Range,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                Tag = BeidouConditionObject.AdGroupTargetRangeType
            };
            gridColumns.Add(rangeColumn);

            EditorGridViewTextBoxEditButtonColumn behaviorColumn = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                ToolTipText = SR.AdGroup_Column_Behavior,
                HeaderText = SR.AdGroup_Column_Behavior,
                EditButtonClickHandler = new EditButtonClickFunc(BehaviorClickEventHandler),
                Name = BeidouAdGroupProperty.AdGroupTargetType.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.AdGroupTargetType
            };
            gridColumns.Add(behaviorColumn);

            // MaxInputLength 6 allows typed prices such as "999.99"; the text is parsed and
            // validated in TryGetEditedValue.
            EditorGridViewTextBoxEditButtonColumn manualPriceColumn = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                ToolTipText = SR.AdGroup_Column_MaxPrice,
                HeaderText = SR.AdGroup_Column_MaxPrice,
                Name = BeidouAdGroupProperty.Price.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                MaxInputLength = 6,
                Tag = BeidouConditionObject.AdGroupPrice
            };
            gridColumns.Add(manualPriceColumn);


            // The gender column follows the same pattern as the region column: a dialog stores the
            // chosen enum value in the cell Tag for TryGetEditedValue to read.
            EditorGridViewTextBoxEditButtonColumn excludeGenderCol = new EditorGridViewTextBoxEditButtonColumn
            {
                IsFilterColumn = true,
                ToolTipText = "性别",
                HeaderText = "性别",
                Name = BeidouAdGroupProperty.ExcludeGenderType.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                EditButtonClickHandler = new EditButtonClickFunc(ExcludeGenderClickEventHandler),
                Tag = BeidouConditionObject.AdGroupExcludeGenderType
            };
            gridColumns.Add(excludeGenderCol);
            #endregion

            // Keeps exactly the eleven columns above, in display order, for GetDefaultColumns.
            adGroupColumns = new DataGridViewColumn[] { adGroupNameCol, campaignCol, adGroupStatusColumn, pauseColumn, displayColumn, regionColumn, interestColumn, rangeColumn, behaviorColumn, manualPriceColumn, excludeGenderCol };

            gridColumns.AddRange(GetPerformanceColumn());

            return gridColumns.ToArray();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base call runs first so it can fill the required and performance columns; the
            // switch below only handles ad group properties.
            base.FillGridViewCell(e);
            BeidouAdGroup adgroup = null;
            // The index check guards against a row index past the end of the collection, for
            // example while rows are being removed; a non-ad-group object leaves adgroup null and
            // the cell is left to the base class.
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouAdGroup)
            {
                adgroup = SEMObjectCollection[e.RowIndex] as BeidouAdGroup;
            }

            // Ad groups without a Parent get no values from this method, so their ad group cells
            // stay as the base left them.
            if (null != adgroup
                && null != adgroup.Parent
                && Enum.IsDefined(typeof(BeidouAdGroupProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouAdGroupProperty propertyname = (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), GridView.Columns[e.ColumnIndex].Name);

                switch (propertyname)
                {
                    // The LocalState cell also sets the row style and the row's Tag. This is the
                    // only place in this class that assigns Row.Tag, and PushCellValue and
                    // TryGetEditedValue read the edited ad group back from that Tag.
                    case BeidouAdGroupProperty.LocalState:
                        {
                            string toolTipText;
                            e.Value = GetImageAndToolTipByState(adgroup.LocalState, out toolTipText);

                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTipText;
                            DataGridViewRow row = GridView.Rows[e.RowIndex];
                            row.Cells[e.ColumnIndex].ToolTipText = toolTipText;
                            // Rows whose objects need an update get the NeedUpdate style; every
                            // other status resets the row to the Normal style, which clears
                            // styling left by earlier fills of a reused row.
                            if (adgroup.LocalStatus == SEMObjectStatus.NeedUpdate)
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.NeedUpdate);
                            }
                            else
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, this.defaultCellStyle, SEMObjectStatus.Normal);
                            }
                            row.Tag = adgroup;
                            break;
                        }
                    case BeidouAdGroupProperty.LocalStatus:
                        {
                            string toolTipText;
                            e.Value = GetImageAndToolTipByLocalStatus(adgroup.LocalStatus, out toolTipText);
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTipText;
                        }
                        break;
                    case BeidouAdGroupProperty.Name:
                        e.Value = adgroup.AdGroupName;
                        break;
                    case BeidouAdGroupProperty.CampaignName:
                        e.Value = (adgroup.Parent == null) ? null : adgroup.CampaignName;
                        break;
                    case BeidouAdGroupProperty.AdGroupStatus:
                        e.Value = MaterialStatusEngine.GetAdGroupStatusText(adgroup.Status);
                        break;
                    case BeidouAdGroupProperty.Pause:
                        e.Value = BeidouObjectUtils.GetPaused(adgroup.Pause);
                        break;
                    case BeidouAdGroupProperty.Price:
                        // A null price is shown as "0.00" instead of being formatted.
                        e.Value = adgroup.Price == null ? "0.00" : BeidouObjectUtils.GetPrice((double)adgroup.Price);
                        break;
                    case BeidouAdGroupProperty.DisplayType:
                        e.Value = BeidouObjectUtils.GetDisplayType(adgroup.DisplayType);
                        // The cell is locked when the server reports a display type that cannot be
                        // handled now; ShowDisplayEditButton returns -2 for the same case.
                        DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        if (adgroup.ServerDisplayType == AdgroupDisplayTypes.NotSupportTypeNow)
                            cell.ReadOnly = true;
                        break;
                    case BeidouAdGroupProperty.RegionTarget:
                        e.Value = BeidouObjectUtils.GetRegionTargetDisplayText(adgroup.RegionTarget);
                        break;
                    case BeidouAdGroupProperty.TargetRangeType:
                        e.Value = BeidouObjectUtils.GetRangeType(adgroup.TargetRangeType);
                        break;
                    case BeidouAdGroupProperty.AdGroupTargetType:
                        e.Value = BeidouObjectUtils.GetTargetInfoType(adgroup.AdGroupTargetType);
                        break;
                    case BeidouAdGroupProperty.AdGroupInterestType:
                        // The interest text is built from the whole ad group rather than a single
                        // property.
                        e.Value = BeidouObjectUtils.GetInterestInfoType(adgroup);
                        break;
                    case BeidouAdGroupProperty.ExcludeGenderType:
                        e.Value = BeidouObjectUtils.GetExcludeGenderType(adgroup.ExcludeGenderType);
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            string propertyName;
            object propertyValue;
            // A null cell value is passed as an empty string so the parsers in TryGetEditedValue
            // always get text.
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, e.Value == null ? string.Empty : e.Value.ToString(), out propertyName, out propertyValue))
            {
                // The previous target and range types are captured before UpdateSelectedObject
                // changes the object, so the checks below can tell whether the value really
                // changed.
                var tag = dataGridView.Rows[e.RowIndex].Tag as BeidouAdGroup;
                var lastTargetType = tag.AdGroupTargetType;
                var lastRangeType = tag.TargetRangeType;

                UpdateSelectedObject(propertyName, propertyValue);
                TraceUtils.GetInstance().TraceCommand(this.GetType().Name, propertyName);

                if (propertyName == BeidouAdGroupProperty.AdGroupTargetType.ToString()
                    || propertyName == BeidouAdGroupProperty.TargetRangeType.ToString()
                    || propertyName == BeidouAdGroupProperty.DisplayType.ToString())
                {
                    if (propertyName == BeidouAdGroupProperty.AdGroupTargetType.ToString())
                    {
                        // Sets the "ChangedTarget" flag only when the type differs, but the People
                        // page is enabled for any accepted target-type edit.
                        if (lastTargetType != (AdgroupTargetInfoType)propertyValue)
                        {
                            UpdateSelectedObject("ChangedTarget", true);
                        }
                        if (EnablePage != null)
                            EnablePage(SEMObjectType.People);
                    }

                    // For example, a range change from KeywordBased to another range type sets
                    // "ChangedRange"; an accepted DisplayType edit enters the outer block but sets
                    // neither flag.
                    if (propertyName == BeidouAdGroupProperty.TargetRangeType.ToString()
                        && lastRangeType != (AdgroupTargetRangeType)propertyValue)
                    {
                        UpdateSelectedObject("ChangedRange", true);
                    }
                }
            }
            else if (propertyName == BeidouAdGroupProperty.AdGroupInterestType.ToString())
            {
                if (EnablePage != null)
                    EnablePage(SEMObjectType.People);
            }
        }

        /// <summary>
        /// Returns true only when the parsed value differs from the ad group's current value, so
        /// unchanged edits produce no update. propertyName is set before the switch and stays valid
        /// even on a false return, which PushCellValue relies on. The ad group comes from Row.Tag,
        /// set in FillGridViewCell.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            BeidouAdGroupProperty property = (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            BeidouAdGroup adgroup = dataGridView.Rows[rowIndex].Tag as BeidouAdGroup;
            switch (property)
            {
                case BeidouAdGroupProperty.Name:
                    // Names whose GetByteCount is over 30 are rejected without a message and
                    // nothing is pushed.
                    if (cellValue.GetByteCount() > 30)
                    {
                        return false;
                    }
                    propertyValue = cellValue;
                    return adgroup.Name != cellValue;
                case BeidouAdGroupProperty.Price:
                    // Text that does not parse as a number shows a currency validation error
                    // naming the price column and the rejected text, then returns false.
                    if (!BeidouObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        ShowError(SR.Validation_Currency(SR.AdGroup_Column_MaxPrice, cellValue));
                        return false;
                    }
                    // The parsed value is compared as a nullable double, so a null stored price
                    // always counts as changed.
                    return adgroup.Price != (double?)propertyValue;
                case BeidouAdGroupProperty.Pause:
                    propertyValue = BeidouObjectUtils.GetPaused(cellValue);
                    return adgroup.Pause != (bool)propertyValue;
                case BeidouAdGroupProperty.DisplayType:
                    propertyValue = BeidouObjectUtils.GetDisplayType(cellValue);
                    return adgroup.DisplayType != (AdgroupDisplayTypes)propertyValue;
                case BeidouAdGroupProperty.ExcludeIp:
                    {
                        var oldValue = adgroup.ExcludeIp;
                        // The new IP list is not parsed from the text; it is the string array
                        // ExcludeIPClickEventHandler left in the cell Tag, compared element by
                        // element through DeepEquals.
                        var newValue = GridView[columnIndex, rowIndex].Tag as string[];
                        propertyValue = newValue;
                        return !oldValue.DeepEquals(newValue);
                    }
                case BeidouAdGroupProperty.RegionTarget:
                    {
                        var oldValue = adgroup.RegionTarget;
                        // Same approach as ExcludeIp: the int array comes from
                        // LocationClickEventHandler through the cell Tag.
                        var newValue = GridView[columnIndex, rowIndex].Tag as int[];
                        propertyValue = newValue;
                        return !oldValue.DeepEquals(newValue);
                    }
                case BeidouAdGroupProperty.TargetRangeType:
                    propertyValue = BeidouObjectUtils.GetRangeType(cellValue);
                    // Coercion rule: picking KeywordBased for an ad group whose campaign device is
                    // OnlyM and whose display type is XianduanPlusOnly stores
                    // KeywordBasedAndDistinctiveBehavior instead. The change test below then uses
                    // the coerced value.
                    if ((AdgroupTargetRangeType)propertyValue == AdgroupTargetRangeType.KeywordBased
                        && adgroup.CampDevice == DeviceType.OnlyM
                        && adgroup.DisplayType == AdgroupDisplayTypes.XianduanPlusOnly)
                    {
                        propertyValue = AdgroupTargetRangeType.KeywordBasedAndDistinctiveBehavior;
                    }
                    return adgroup.TargetRangeType != (AdgroupTargetRangeType)propertyValue;
                case BeidouAdGroupProperty.AdGroupTargetType:
                    propertyValue = BeidouObjectUtils.GetTargetInfoType(cellValue);
                    return adgroup.AdGroupTargetType != (AdgroupTargetInfoType)propertyValue;
                case BeidouAdGroupProperty.ExcludeGenderType:
                    {
                        // The gender value is read from the cell Tag written by
                        // ExcludeGenderClickEventHandler, not from the display text.
                        var newValue = (AdgroupExcludeGenderTypes)GridView[columnIndex, rowIndex].Tag;
                        propertyValue = newValue;
                        return adgroup.ExcludeGenderType != newValue;
                    }
                // Unlisted properties, including AdGroupInterestType and CampaignName, never
                // report an edit.
                default:
                    return false;
            }
        }

        #endregion

        #region ShowEditControl

        /// <summary>
        /// show combox control list
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are filled; other editing controls are left as they are.
            var combo = e.Control as DataGridViewComboxControl;
            if (combo == null)
                return;

            // Items are cleared before the null check, so when no property has been entered the
            // combo opens empty instead of keeping an old list.
            combo.Items.Clear();

            if (!editProperty.HasValue)
                return;

            // Uses editProperty from EnterCell because the editing control itself does not carry
            // the column's property.
            switch (editProperty.Value)
            {
                case BeidouAdGroupProperty.AdGroupTargetType:
                    combo.Items.AddRange(BeidouObjectUtils.ADGROUP_TARGET_TYPE);
                    break;
                case BeidouAdGroupProperty.TargetRangeType:
                    combo.Items.AddRange(BeidouObjectUtils.TARGET_RANGE_TYPE);
                    break;
                case BeidouAdGroupProperty.DisplayType:
                    combo.Items.AddRange(BeidouObjectUtils.DISPLAY_TYPE);
                   break;
                case BeidouAdGroupProperty.Pause:
                    combo.Items.AddRange(BeidouObjectUtils.PAUSED);
                   break;
            }
        }
        #endregion

        protected override void AddSEMObject<T>(SEMObjectBase parent, T defaultSemObject)
        {
            // Objects added under a tracking parent start with TrackingId 0 before the base class
            // adds them.
            if (parent.IsTracking)
            {
                defaultSemObject.TrackingId = 0;
            }
            base.AddSEMObject<T>(parent, defaultSemObject);
        }

        /// <summary>
        /// Asks the host to show the clicked row's ad group; rows past the end of the collection
        /// are ignored.
        /// </summary>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouAdGroup adGroup = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count)
            {
                adGroup = (BeidouAdGroup)SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(adGroup);
            }
        }

        /// <summary>
        /// Public entry point that raises the same show request as GotoParent for a given ad group.
        /// </summary>
        public void ShowSpecifyAdgroup(BeidouAdGroup obj)
        {
            OnNeedShowSpecifySemObject(obj);
        }

        /// <summary>
        /// Init context menu
        /// </summary>
        protected override void BuildMenuItem()
        {
            // Clearing first makes rebuilding safe; the three items are added before
            // base.BuildMenuItem runs.
            ContentContextMenuStrip.Items.Clear();
            //addToolStripMenuItem
            addMenuItem = new TraceToolStripMenuItem("BeidouAdGroupGridView->addMenuItem");
            addMenuItem.Text = SR.AdGroup_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addMenuItem.ToolTipText = SR.AdGroup_ToolStrip_Add;
            // Each item is bound to a command through commandService, which handles the click; the
            // string passed to TraceToolStripMenuItem is its trace name.
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_ADGROUP_COMMAND);
            // deleteToolStripMenuItem
            deleteMenuItem = new TraceToolStripMenuItem("BeidouAdGroupGridView->deleteMenuItem");
            deleteMenuItem.Text = SR.AdGroup_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteMenuItem.ToolTipText = SR.AdGroup_ToolStrip_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DELETE_ADGROUP_COMMAND);
            // revertToolStripMenuItem
            revertMenuItem = new TraceToolStripMenuItem("BeidouAdGroupGridView->revertMenuItem", SR.AdGroup_ToolStrip_Revert);
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_ADGROUP_COMMAND);
            
            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);

            base.BuildMenuItem();
        }

        protected override void SetMenuItemStatus()
        {
            // The base sets the general item states first; this override then sets the delete item
            // from CanDelete, so that result is what the delete item ends up with.
            base.SetMenuItemStatus();

            deleteMenuItem.Enabled = CanDelete();
        }

        #region DataGridViewEditButtonEvent

        /// <summary>
        /// Seeds the location dialog from the current selection. On OK, the chosen region ids go
        /// into the cell Tag, where TryGetEditedValue's RegionTarget case reads them, and their
        /// display text goes into the cell Value. It returns 0 on both OK and cancel.
        /// </summary>
        int LocationClickEventHandler(int columnIndex, int rowIndex)
        {
            using (BeidouLocationEditor LocationEditor = new BeidouLocationEditor())
            {
                LocationEditor.SetSelectedItems(selectedObject);
                if (DialogResult.OK == LocationEditor.ShowDialog())
                {
                    var selectedTargets = LocationEditor.GetSelectedTargetings();
                    GridView[columnIndex, rowIndex].Tag = selectedTargets;
                    GridView[columnIndex, rowIndex].Value =
                        BeidouObjectUtils.GetRegionTargetDisplayText(selectedTargets);
                }
            }
            return 0;

        }

        int InterestClickEventHandler(int columnIndex, int rowIndex)
        {

            // The dialog opens only when ConfirmAccount is set and returns true.
            if (ConfirmAccount != null && ConfirmAccount())
            {
                using (Beidou.Design.EditTool.InterestEditor.BeidouInterestEditDlg dialog = new Beidou.Design.EditTool.InterestEditor.BeidouInterestEditDlg())
                {
                    BeidouAdGroup adgroup = selectedObject.ActiveObject as BeidouAdGroup;
                    
                    dialog.UpdateSelectStatus(adgroup);
                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        // The dialog result becomes All or Custom. When it differs from the stored
                        // type, both the type and an "InterestTypeChanged" flag are written
                        // straight to the object.
                        var behaviorType = dialog.isAll() ? AdgroupInterestInfoType.All : AdgroupInterestInfoType.Custom;
                        if (adgroup.AdGroupInterestType != behaviorType)
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(adgroup,BeidouAdGroupProperty.AdGroupInterestType.ToString(), behaviorType);
                            SEMObjectManagementManager.Manager.UpdateObject(adgroup, "InterestTypeChanged",true);
                        }
                        if (EnablePage != null)
                            EnablePage(SEMObjectType.People);

                        // With All chosen, no per-interest objects are created or changed and the
                        // cell Tag and Value are not rewritten here.
                        if (dialog.isAll())
                        {
                            return 0;
                        }
                        List<SEMObjectBase> createObjects;
                        List<SEMObjectBase> normalObjects;
                        List<SEMObjectBase> forceNormalObjects;
                        List<SEMObjectBase> revertObjects;

                        //Excluded interest
                        dialog.GetInterestResult(true, adgroup,out createObjects, out normalObjects,out revertObjects,  out forceNormalObjects);
                        if (revertObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.RevertObjects(revertObjects);
                        }
                        if (createObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.CreateObjects(adgroup, createObjects);
                        }
                        if (normalObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(normalObjects, BeidouInterestProperty.LocalStatus.ToString(), SEMObjectStatus.NeedUpdate);
                        }
                        if (forceNormalObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(forceNormalObjects, BeidouInterestProperty.LocalStatus.ToString(), SEMObjectStatus.Deleted);
                        }

                        //User Defined interest
                        dialog.GetInterestResult(false, adgroup,out createObjects, out normalObjects,out revertObjects, out forceNormalObjects);
                        if (revertObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.RevertObjects(revertObjects);
                        }
                        if (createObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.CreateObjects(adgroup, createObjects);
                        }
                        if (normalObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(normalObjects, BeidouInterestProperty.LocalStatus.ToString(), SEMObjectStatus.NeedUpdate);
                        }
                        if (forceNormalObjects.Count() > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjects(forceNormalObjects, BeidouInterestProperty.LocalStatus.ToString(), SEMObjectStatus.Deleted);
                        }

                        // The cell keeps the interest type in its Tag, and its text is rebuilt
                        // from the updated ad group.
                        GridView[columnIndex, rowIndex].Tag = behaviorType;
                        GridView[columnIndex, rowIndex].Value =
                            BeidouObjectUtils.GetInterestInfoType(adgroup);
                    }

                }
            }
            return 0;
        }

        /// <summary>
        /// The behavior dialog is built from the active ad group. On OK the chosen target type goes
        /// into the cell Tag and its text into the cell Value, and query settings are written
        /// straight to the object.
        /// </summary>
        int BehaviorClickEventHandler(int columnIndex, int rowIndex)
        {
            var group = selectedObject.ActiveObject as BeidouAdGroup;
            using (BeidouBehaviorEditor behaviorEditor = new BeidouBehaviorEditor(group))
            {
                if (DialogResult.OK == behaviorEditor.ShowDialog())
                {
                    var comboResult = behaviorEditor.ComboResult;

                    GridView[columnIndex, rowIndex].Tag = behaviorEditor.ComboResult;
                    GridView[columnIndex, rowIndex].Value =
                        BeidouObjectUtils.GetTargetInfoType(comboResult);
                    var oldQueryType = group.AdGroupQueryType;
                    var changed = false;

                    // The query type from the dialog is stored only when the chosen target is
                    // Query and the value differs.
                    if (comboResult == AdgroupTargetInfoType.Query && group.AdGroupQueryType != behaviorEditor.CheckResult)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(group, "AdGroupQueryType", behaviorEditor.CheckResult);
                        changed = true;
                    }

                    // Alive days are updated only for Query targets whose query type is not 2, and
                    // only when the dialog's value differs from the stored one.
                    if (comboResult == AdgroupTargetInfoType.Query
                        && group.AdGroupQueryType != 2)
                    {
                        var oldData = group.QTAliveDays;
                        var newData = behaviorEditor.AliveDaysResult;
                        if (oldData != newData)
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(group, BeidouAdGroupProperty.QTAliveDays.ToString(), behaviorEditor.AliveDaysResult);
                            changed = true;
                        }
                    }

                    // "ChangedTarget" is set once if either the query type or the alive days
                    // changed; PushCellValue sets the same flag when the target type itself
                    // changes.
                    if (changed)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(group, "ChangedTarget", true);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// With no active ad group the editor starts from a null list. On OK the IP array goes into
        /// the cell Tag, where TryGetEditedValue's ExcludeIp case compares it, and a summary text
        /// goes into the cell Value.
        /// </summary>
        int ExcludeIPClickEventHandler(int columnIndex, int rowIndex)
        {
            var group = selectedObject.ActiveObject as BeidouAdGroup;
            var excludeIps = group == null ? null : group.ExcludeIp;
            using (BeidouExcludeIPEditor ipEditor = new BeidouExcludeIPEditor(excludeIps))
            {
                if (DialogResult.OK == ipEditor.ShowDialog())
                {
                    GridView[columnIndex, rowIndex].Tag = ipEditor.ExcludeIPs;
                    GridView[columnIndex, rowIndex].Value =
                        BeidouObjectUtils.GetExcludeIPDisplayText(ipEditor.ExcludeIPs);
                }
            }
            return 0;
        }

        private int DisplayClickEventHandler(int columnIndex, int rowIndex)
        {
            // Falls back to display type 0 when the active object is not an ad group. The third
            // dialog argument comes from BeidouMobileUtil.CanSelectOnlyPatch for the same object.
            var displayType = selectedObject.ActiveObject is BeidouAdGroup ? ((BeidouAdGroup)selectedObject.ActiveObject).DisplayType : 0;

            using (GroupDisplayTypeSelecter groupDisplayTypeSelecter = new GroupDisplayTypeSelecter(displayType,selectedObject.ActiveObject,BeidouMobileUtil.CanSelectOnlyPatch(selectedObject.ActiveObject)))
            {
                if (DialogResult.OK == groupDisplayTypeSelecter.ShowDialog())
                {
                    // The chosen display type goes into the cell Tag and its text into the cell
                    // Value; TryGetEditedValue's DisplayType case parses that text back with
                    // GetDisplayType.
                    var selectDisplayType = groupDisplayTypeSelecter.DisplayType;
                    GridView[columnIndex, rowIndex].Tag = selectDisplayType;
                    GridView[columnIndex, rowIndex].Value = BeidouObjectUtils.GetDisplayType(selectDisplayType);
                }
            }
            return 0;
        }

        /// <summary>
        /// Result codes for the display column's edit button: -1 when there is no collection, no
        /// selected row, more than one selected row, or the selected object is not an ad group; -2
        /// when the server display type is NotSupportTypeNow; 0 otherwise.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            if (null == SEMObjectCollection)
            {
                return -1;
            }

            if (GetSelectedRowCount() > 1)
            {
                return -1;
            }

            if (GetSelectedRowCount() <= 0)
            {
                return -1;
            }

            var tempadgroup = SEMObjectCollection[GetFirstSelectedRowIndex()] as BeidouAdGroup;

            if (tempadgroup == null)
            {
                return -1;
            }

            if (tempadgroup.ServerDisplayType == AdgroupDisplayTypes.NotSupportTypeNow)
                return -2;

            return 0;
        }
           #endregion

        private int ExcludeGenderClickEventHandler(int columnIndex, int rowIndex)
        {
            // Starts from the active ad group's excluded gender, or 0 when the active object is
            // not an ad group; on OK the chosen value goes into the cell Tag and its text into the
            // cell Value.
            var displayType = selectedObject.ActiveObject is BeidouAdGroup ? ((BeidouAdGroup)selectedObject.ActiveObject).ExcludeGenderType : 0;

            using (GroupExcludeGenderDialog groupExcludeGenderSelecter = new GroupExcludeGenderDialog(displayType))
            {
                if (DialogResult.OK == groupExcludeGenderSelecter.ShowDialog())
                {
                    var exclude = groupExcludeGenderSelecter.ExcludeGenderType;
                    GridView[columnIndex, rowIndex].Tag = exclude;
                    GridView[columnIndex, rowIndex].Value = BeidouObjectUtils.GetExcludeGenderType(exclude);
                }
            }
            return 0;
        }
        protected override List<string> GetDefaultColumns()
        {
            List<string> columns = new List<string>();
            // Required columns are always part of the default set, in both modes.
            columns.AddRange(requiredColumns.Select(j => j.Name));
            // Performance mode shows only name, campaign and seven performance metrics; otherwise
            // all eleven ad group columns from BuildColumns are shown.
            if (isBeidouPerfMode)
            {
                columns.Add(BeidouAdGroupProperty.Name.ToString());
                columns.Add(BeidouAdGroupProperty.CampaignName.ToString());
                columns.Add(BeidouPerfProperty.Srchs.ToString());
                columns.Add(BeidouPerfProperty.CTR.ToString());
                columns.Add(BeidouPerfProperty.Clicks.ToString());
                columns.Add(BeidouPerfProperty.ACP.ToString());
                columns.Add(BeidouPerfProperty.Cost.ToString());
                columns.Add(BeidouPerfProperty.CPM.ToString());
                columns.Add(BeidouPerfProperty.DirectTrans.ToString());
            }
            else
            {
                columns.AddRange(adGroupColumns.Select(j => j.Name));
            }
            return columns;
        }

        protected override void ShowTipBeforePaste()
        {
            var clipboard = ClipboardObject.SingletonInstance;
            // The tip applies only when the clipboard holds copied ids and this grid sits under a
            // Beidou campaign; every other case returns without a message.
            if (null == clipboard || null == clipboard.Ids || 0 >= clipboard.Ids.Count() || SEMObjectParent == null
                || SEMObjectParent.ObjectDetailType != SEMObjectDetailType.BeidouCampaign)
            {
                return;
            }
            BeidouCampaign parent = SEMObjectParent as BeidouCampaign;

            if (clipboard.CopiedObjects == null || clipboard.CopiedObjects.SEMObjects == null)
            {
                return;
            }

            // A mobile-only campaign gets the device-switch tip if any copied ad group came from a
            // campaign with CampDevice All. The tip is only shown; nothing here blocks the paste.
            if (parent.Device == DeviceType.OnlyM)
            {
                if (clipboard.CopiedObjects.SEMObjects.Exists(x => (x as BeidouAdGroup).CampDevice == DeviceType.All))
                {
                    ShowTip(BeidouMobileUtil.SwitchDeviceTipForCopy);
                }
            }
        }

    }
}
