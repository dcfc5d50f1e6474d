/*
 * Keyword grid that builds the keyword columns, fills each cell on demand from the
 * PhoenixOrderItem at that row, and turns edited cell text into a property name and typed value
 * only when it differs from the stored one. Entering a cell records which keyword property is
 * being edited, so the combo editor can be filled with pause or match-type choices. Column headers
 * and context menu texts are refreshed from resource strings whenever the shared culture changer
 * raises its event. The constructors make that subscription, and disposal removes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.TraceControl;
using GarveRel.Search.Presentation;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixKeywordGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Keyword property of the most recently entered cell. It stays null until a cell whose
        /// column name parses as PhoenixKeywordProperty is entered, and ShowEditControl reads it to
        /// choose combo items.
        /// </summary>
        private PhoenixKeywordProperty? editProperty = null;
        /// <summary>
        /// The context menu items are created in BuildMenuItem and stay null until then, which is
        /// why the culture handler checks each one before relabeling it.
        /// </summary>
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem validationMenuItem;
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// Delegates with no parent and an empty filter.
        /// </summary>
        public PhoenixKeywordGridView()
            : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Both constructors subscribe to culture changes and install the keyword property updater,
        /// so each instance relabels itself and routes property updates through
        /// PhoenixKeywordPropertyUpdate.
        /// </summary>
        public PhoenixKeywordGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixKeyword, null, parent, filter)
        {
            SubscribeCultureChangedEvent();
            InitSEMObjectPropertyUpdate();
        }

        public PhoenixKeywordGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixKeyword)
        {
            SubscribeCultureChangedEvent();
            InitSEMObjectPropertyUpdate();
        }

        /// <summary>
        /// The handler is removed when the grid is disposed, and again here in the finalizer.
        /// </summary>
        ~PhoenixKeywordGridView()
        {
            UnsubscribeCultureChangedEvent();
        }

        private void InitSEMObjectPropertyUpdate()
        {
            // Replaces the base updater with the keyword-specific one. Every constructor calls
            // this after base construction has finished.
            SEMObjectPropertyUpdate = new PhoenixKeywordPropertyUpdate();
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // Removing a delegate that is not attached does nothing, so a repeated removal has no
            // effect.
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
            // Without this, the culture changer's event would keep a reference to this grid
            // through the handler after disposal.
            Disposed += (sender, e) => UnsubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Relabels the columns, any menu items already built and the header context menu in the
        /// current culture. It repaints only while the grid is visible.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            UpdateColumnsText();

            if (validationMenuItem != null)
            {
                validationMenuItem.Text = SR.Keyword_ToolStrip_Validate;
            }
            if (revertMenuItem != null)
            {
                revertMenuItem.Text = SR.Keyword_ToolStrip_Revert;
            }
            if (addMenuItem != null)
            {
                addMenuItem.Text = SR.Keyword_ToolStrip_Add;
            }
            if (deleteMenuItem != null)
            {
                deleteMenuItem.Text = SR.Keyword_ToolStrip_Delete;
            }

            ChangeHeaderContextMenuText();

            if (Visible)
            {
                RepaintGrid();
            }
        }

        /// <summary>
        /// Rebuilds the column set from scratch. Both collections are cleared first so repeated
        /// builds leave no stale column-to-type entries or duplicate columns. Required, keyword,
        /// parent and performance columns are then appended in that order, which fixes their
        /// left-to-right order. Header texts are set last, once every column exists.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            ColumnTypeDict.Clear();
            gridColumns.Clear();

            gridColumns.AddRange(GetRequiredColumn());

            AppendKeywordColumns();
            AppendParentColumns();
            AppentPerformanceColumns();

            UpdateColumnsText();

            return gridColumns.ToArray();  
        }

        protected override void UpdateColumnsVisible()
        {
            // The quality and PC link URL columns both follow this single flag from
            // ColumnNeededUtils.
            bool allow = ColumnNeededUtils.IsDeviceAllColumnNeeded();

            SetColumnFixedVisible(PhoenixKeywordProperty.Quality.ToString(), allow);
            SetColumnFixedVisible(PhoenixKeywordProperty.PCLinkUrl.ToString(), allow);
            UpdateParentCampaignColumnsVisible();
            UpdateParentAdGroupColumnsVisible();

            base.UpdateColumnsVisible();
        }

        /// <summary>
        /// Adds the keyword columns in display order and registers each one in ColumnTypeDict with
        /// its ObjectColumnType. Each column Name is a PhoenixKeywordProperty name, which
        /// FillGridViewCell, EnterCell and TryGetEditedValue parse back into the enum, so renaming
        /// a column breaks those lookups.
        /// </summary>
        protected void AppendKeywordColumns()
        {
            EditorGridViewTextBoxEditButtonColumn colName = new EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(colName);
            colName.Name = PhoenixKeywordProperty.Keyword.ToString();
            colName.SortMode = DataGridViewColumnSortMode.Automatic;
            colName.ReadOnly = false;
            // A frozen column stays in view while the grid scrolls horizontally.
            colName.Frozen = true;
            colName.Resizable = DataGridViewTriState.True;
            colName.MaxInputLength = 40;
            // The edit button depends on the row's keyword being new; see
            // ShowKeywordNameEditButton.
            colName.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(ShowKeywordNameEditButton);
            ColumnTypeDict.Add(colName, ObjectColumnType.KeywordName);
            gridColumns.Add(colName);

            DataGridViewComboxEditColumn colStatus = new DataGridViewComboxEditColumn();
            SetColumnFilterHeader(colStatus);
            colStatus.Name = PhoenixKeywordProperty.KeywordStatus.ToString();
            colStatus.SortMode = DataGridViewColumnSortMode.Automatic;
            colStatus.ReadOnly = true;
            colStatus.Width = 90;
            ColumnTypeDict.Add(colStatus, ObjectColumnType.KeywordStatus);
            gridColumns.Add(colStatus);

            // This column gets no filter header and is hidden through manual visibility when it is
            // built.
            DataGridViewComboxEditColumn colMonitorsCount = new DataGridViewComboxEditColumn();
            colMonitorsCount.Name = PhoenixKeywordProperty.MonitorsCount.ToString();
            colMonitorsCount.SortMode = DataGridViewColumnSortMode.Automatic;
            colMonitorsCount.ReadOnly = true;
            ColumnTypeDict.Add(colMonitorsCount, ObjectColumnType.KeywordMonitorsCount);
            gridColumns.Add(colMonitorsCount);
            SetColumnManualVisible(PhoenixKeywordProperty.MonitorsCount.ToString(), false);

            EditorGridViewComboxEditButtonColumn colPause = new EditorGridViewComboxEditButtonColumn();
            SetColumnFilterHeader(colPause);
            colPause.Name = PhoenixKeywordProperty.Pause.ToString();
            colPause.SortMode = DataGridViewColumnSortMode.Automatic;
            colPause.ReadOnly = false;
            colPause.Width = 90;
            ColumnTypeDict.Add(colPause, ObjectColumnType.CommonPaused);
            gridColumns.Add(colPause);

            EditorGridViewTextBoxEditButtonColumn colPrice = new EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(colPrice);
            colPrice.Name = PhoenixKeywordProperty.Price.ToString();
            colPrice.SortMode = DataGridViewColumnSortMode.Automatic;
            colPrice.ReadOnly = false;
            colPrice.MaxInputLength = 10;
            ColumnTypeDict.Add(colPrice, ObjectColumnType.KeywordPrice);
            gridColumns.Add(colPrice);

            DataGridViewImageColumn colQuality = new DataGridViewImageColumn();
            SetColumnFilterHeader(colQuality);
            colQuality.Name = PhoenixKeywordProperty.Quality.ToString();
            colQuality.SortMode = DataGridViewColumnSortMode.Automatic;
            colQuality.ReadOnly = true;
            colQuality.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // A null NullValue makes a cell without a value draw nothing instead of the column's
            // default null image.
            colQuality.DefaultCellStyle.NullValue = null;
            colQuality.Width = 90;
            ColumnTypeDict.Add(colQuality, ObjectColumnType.KeywordQuality);
            gridColumns.Add(colQuality);

            DataGridViewImageColumn colMobileGrade = new DataGridViewImageColumn();
            SetColumnFilterHeader(colMobileGrade);
            colMobileGrade.Name = PhoenixKeywordProperty.MobileQuality.ToString();
            colMobileGrade.SortMode = DataGridViewColumnSortMode.Automatic;
            colMobileGrade.ReadOnly = true;
            colMobileGrade.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colMobileGrade.DefaultCellStyle.NullValue = null;
            colMobileGrade.Width = 90;
            ColumnTypeDict.Add(colMobileGrade, ObjectColumnType.KeywordMobileQuality);
            gridColumns.Add(colMobileGrade);

            EditorGridViewComboxEditButtonColumn colMatchType = new EditorGridViewComboxEditButtonColumn();
            SetColumnFilterHeader(colMatchType);
            colMatchType.Name = PhoenixKeywordProperty.MatchType.ToString();
            colMatchType.SortMode = DataGridViewColumnSortMode.Automatic;
            colMatchType.ReadOnly = false;
            colMatchType.Width = 80;
            ColumnTypeDict.Add(colMatchType, ObjectColumnType.KeywordMatchType);
            gridColumns.Add(colMatchType);

            // Both URL columns come from the shared link-URL factory, but only the PC column gets
            // an edit-button rule.
            EditorGridViewTextBoxEditButtonColumn colPCUrl = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixKeywordProperty.PCLinkUrl.ToString());
            SetColumnFilterHeader(colPCUrl);
            colPCUrl.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(CheckPCUrlCellShowEditButton);
            ColumnTypeDict.Add(colPCUrl, ObjectColumnType.KeywordLinkUrl);
            gridColumns.Add(colPCUrl);

            EditorGridViewTextBoxEditButtonColumn colMUrl = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixKeywordProperty.MobileLinkUrl.ToString());
            SetColumnFilterHeader(colMUrl);
            ColumnTypeDict.Add(colMUrl, ObjectColumnType.KeywordMLinkUrl);
            gridColumns.Add(colMUrl);
        }

        protected override DeviceStatus GetCampaignDevice(SEMObjectBase semObj)
        {
            // Expects a PhoenixOrderItem; the device is read from the keyword object itself.
            return (semObj as PhoenixOrderItem).CampaignDevice;
        }


        /// <summary>
        /// Returns 0 when the current row holds a newly created keyword and -1 otherwise, so
        /// existing keyword names get no edit button.
        /// </summary>
        private int ShowKeywordNameEditButton()
        {
            SEMObjectBase current;

            if (TryCheckShowCellEditButton(out current) && current.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Runs the base fill first, then overrides the value for keyword properties. A row is
        /// handled only when its index is within the collection, its object is a PhoenixOrderItem,
        /// and it has both a parent and a grandparent. Columns whose names are not
        /// PhoenixKeywordProperty members keep the base value.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);
            PhoenixOrderItem keyword = null;
            if ((SEMObjectCollection != null) && (e.RowIndex < SEMObjectCollection.Count)
                && ( SEMObjectCollection[e.RowIndex] is PhoenixOrderItem))
            {
                keyword = SEMObjectCollection[e.RowIndex] as PhoenixOrderItem;
            }

            if ((keyword != null) && (keyword.Parent != null) && (keyword.Parent.Parent != null)
                && Enum.IsDefined(typeof(PhoenixKeywordProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                PhoenixKeywordProperty prop = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), GridView.Columns[e.ColumnIndex].Name);
                DataGridViewCell cell = GridView[e.ColumnIndex, e.RowIndex];

                switch (prop)
                {
                    case PhoenixKeywordProperty.LocalState:
                        LocalStateCellNeedValue(e, keyword);
                        break;
                    case PhoenixKeywordProperty.LocalStatus:
                        LocalStatusCellNeedValue(e, keyword);
                        break;
                    case PhoenixKeywordProperty.CampaignName:
                        e.Value = keyword.Parent.Parent.Name;
                        break;
                    case PhoenixKeywordProperty.CampaignDevice:
                        e.Value = CampaignDeviceUtils.GetDeviceText(keyword.CampaignDevice);
                        break;
                    case PhoenixKeywordProperty.AdGroupName:
                        e.Value = keyword.Parent.Name;
                        break;
                    case PhoenixKeywordProperty.AdGroupStatus:
                        e.Value = MaterialStatusEngine.GetAdGroupStatusText(keyword.ParentAdGroup.Status);
                        break;
                    case PhoenixKeywordProperty.Keyword:
                        // The styling flag is true for every keyword that is not new. This matches
                        // the name edit button, which appears only for new keywords.
                        CellStylize(cell, !(keyword.LocalStatus == SEMObjectStatus.New));
                        e.Value = keyword.Name;
                        break;
                    case PhoenixKeywordProperty.KeywordStatus:
                        e.Value = MaterialStatusEngine.GetKeywordStatusText(keyword.Status);
                        break;
                    case PhoenixKeywordProperty.Pause:
                        e.Value = PhoenixObjectUtils.GetPaused(keyword.Pause);
                        break;
                    case PhoenixKeywordProperty.Price:
                        // A keyword without its own price gets a tooltip showing its ad group's
                        // max price as the default. A keyword with a price gets an empty tooltip,
                        // so text left from an earlier fill of the same cell is cleared. If the
                        // parent is not a PhoenixAdGroup, the tooltip is left as it was.
                        e.Value = PhoenixObjectUtils.GetKeywordPrice(keyword);
                        if (!keyword.Price.HasValue)
                        {
                            PhoenixAdGroup adgroup = null;
                            if ((adgroup = keyword.Parent as PhoenixAdGroup) != null)
                            {
    							GridView[e.ColumnIndex, e.RowIndex].ToolTipText =
                                    SR.Keyword_Editor_MaxPrice_Default(PhoenixObjectUtils.GetAdGroupPrice(adgroup.MaxPrice));
                            }
                        }
                        else
                        {
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = string.Empty;
                        }
                        break;
                    case PhoenixKeywordProperty.PCLinkUrl:
                        e.Value = CampaignDeviceUtils.GetPCUrl(keyword.CampaignDevice, keyword.PCLinkUrl);
                        // The read-only state of the PC URL cell depends on the campaign device
                        // and is recomputed on every fill.
                        cell.ReadOnly = DeviceUtils.CheckPCUrlEditControlReadOnly(keyword.CampaignDevice);
                        break;
                    case PhoenixKeywordProperty.MobileLinkUrl:
                        e.Value = keyword.MobileLinkUrl;
                        break;
                    case PhoenixKeywordProperty.MatchType:
                        e.Value = PhoenixObjectUtils.GetKeywordType(keyword.MatchType);
                        break;
                    case PhoenixKeywordProperty.Quality:
                        // When the device has no PC quality, the cell shows the shared none image
                        // with an empty tooltip instead of stars.
                        if (DeviceUtils.HasPCQuality(keyword.CampaignDevice))
                        {
                            e.Value = PhoenixObjectUtils.GetQualityStarImage(keyword.Quality);
                            cell.ToolTipText = PhoenixObjectUtils.GetQualityTooltips(keyword.Quality);
                        }
                        else
                        {
                            e.Value = EditorGraphicsUtils.NoneValueImage.Image;
                            cell.ToolTipText = string.Empty;
                        }
                        break;
                    case PhoenixKeywordProperty.MobileQuality:
                        e.Value = PhoenixObjectUtils.GetMobileQualityStarImage(keyword.MobileQuality);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = PhoenixObjectUtils.GetMobileQualityTooltips(keyword.MobileQuality);
                        break;
                    case PhoenixKeywordProperty.MonitorsCount:
                        e.Value = PhoenixObjectUtils.GetValue(keyword.MonitorsCount);
                        break;
                }
            }
        }

        /// <summary>
        /// Columns outside the enum leave editProperty at its previous value rather than clearing
        /// it.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            if (Enum.IsDefined(typeof(PhoenixKeywordProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty),
                    GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected virtual PhoenixOrderItem GetKeyword(int index)
        {
            return SEMObjectCollection[index] as PhoenixOrderItem;
        }

        /// <summary>
        /// Returns true only when the normalized and converted cell text differs from the keyword's
        /// current value, and outputs the property name and typed value to apply. The column name
        /// must parse as PhoenixKeywordProperty. Unhandled properties return false, with
        /// propertyValue left as an empty string.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            PhoenixKeywordProperty property = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty),
                GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            PhoenixOrderItem keyword = GetKeyword(rowIndex);

            cellValue = PhoenixObjectUtils.NormalizedString(cellValue);

            switch (property)
            {
                case PhoenixKeywordProperty.Keyword:
                    // Longer names are cut before the comparison. For example, a 95-character
                    // entry keeps its first 80 characters.
                    if (cellValue.Length > 80)
                    {
                        cellValue = cellValue.Substring(0, 80);
                    }
                    propertyValue = cellValue;
                    return keyword.Name != cellValue;
                case PhoenixKeywordProperty.Pause:
                    propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                    bool? paused = keyword.Pause;

                    // An unset stored pause always counts as a change. For example, a stored null
                    // with paused chosen gives true through both operands.
                    return (paused != (bool)propertyValue || !paused.HasValue);
                case PhoenixKeywordProperty.MatchType:
                    propertyValue = PhoenixObjectUtils.GetKeywordType(cellValue);
                    com.phoenix.v2.KeywordTypeMatchType? matchType = keyword.MatchType;

                    // Match type follows the same rule: a missing stored value always counts as a
                    // change.
                    return (matchType != (com.phoenix.v2.KeywordTypeMatchType)propertyValue || !matchType.HasValue);
                case PhoenixKeywordProperty.Price:
                    // Text that cannot be parsed shows a currency validation error and rejects the
                    // edit.
                    if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        ShowError(SR.Validation_Currency(SR.Keyword_Column_Price, cellValue));
                        return false;
                    }
                    double? maxPrice = keyword.Price;
                    double? maxPriceState = (double?)propertyValue;
                    // Null and a number count as different even when the number equals the
                    // default. A stored null against an entered 0 has equal GetValueOrDefault
                    // results but differing HasValue, so the method returns true.
                    return (maxPrice.GetValueOrDefault() != maxPriceState.GetValueOrDefault() || maxPrice.HasValue != maxPriceState.HasValue);
                case PhoenixKeywordProperty.PCLinkUrl:
                    // The URL gets the automatic http prefix and passes through TrimString with a
                    // 1024 limit before the comparison, so the stored and returned values are in
                    // the same final form.
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    return keyword.PCLinkUrl != cellValue;
                case PhoenixKeywordProperty.MobileLinkUrl:
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    return keyword.MobileLinkUrl != cellValue;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fills combo editors with the choice list for the property recorded by EnterCell. Items
        /// are cleared first because WinForms reuses editing controls across cells. Any other
        /// property, or no recorded property, leaves the combo empty.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl comboxControl = e.Control as DataGridViewComboxControl;
            if (comboxControl != null)
            {
                comboxControl.Items.Clear();
                if (editProperty.HasValue)
                {
                    switch (editProperty.Value)
                    {
                        case PhoenixKeywordProperty.Pause:
                            comboxControl.Items.AddRange(PhoenixObjectUtils.PAUSED);
                            break;
                        case PhoenixKeywordProperty.MatchType:
                            comboxControl.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the content context menu. Add, delete and revert are bound to commands through
        /// commandService, while validate uses a direct click handler. The items are added in
        /// display order with a separator before validate, and the base builder runs last.
        /// </summary>
        protected override void BuildMenuItem()
        {
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("PhoenixKeywordGridView->addMenuItem");
            addMenuItem.Text = SR.Keyword_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddObject];
            addMenuItem.ToolTipText = SR.Keyword_ToolStrip_Add;
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.ADD_KEYWORD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("PhoenixKeywordGridView->deleteMenuItem");
            deleteMenuItem.Text = SR.Keyword_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeletePhrase];
            deleteMenuItem.ToolTipText = SR.Keyword_ToolStrip_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.DELETE_KEYWORD_COMMAND);

            validationMenuItem = new TraceToolStripMenuItem("PhoenixKeywordGridView->validationMenuItem", SR.Keyword_ToolStrip_Validate);
            validationMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ValidationMenu];
            validationMenuItem.Click += validationSEMObjectMenu_Click;

            revertMenuItem = new TraceToolStripMenuItem("PhoenixKeywordGridView->revertMenuItem", SR.Keyword_ToolStrip_Revert);
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertMenu];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.REVERT_KEYWORD_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            ContentContextMenuStrip.Items.Add(validationMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);

            base.BuildMenuItem();
        }

        /// <summary>
        /// BuildMenuItem must have run first, because the delete and validation items are used here
        /// without null checks.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();
            deleteMenuItem.Enabled = CanDelete();
            validationMenuItem.Enabled = CanValidate();
        }


        /// <summary>
        /// Groups keywords by name plus match type in brackets. For example, name "shoes" with
        /// match type M gives the key "shoes[M]", and a null match type gives "shoes[]". The same
        /// text with different match types therefore falls into separate groups, and the supplied
        /// comparer decides key equality. Every item must be a PhoenixOrderItem for the cast.
        /// </summary>
        protected override IEnumerable<IGrouping<string, SEMObjectBase>> GroupSEMObjectMatchType(IEnumerable<SEMObjectBase> semObjects, GroupByCompare compare)
        {
            return semObjects.GroupBy((SEMObjectBase item) =>
            {
                return item.Name + "[" + ((PhoenixOrderItem)item).MatchType + "]";
            }, compare);
        } 
    }
}
