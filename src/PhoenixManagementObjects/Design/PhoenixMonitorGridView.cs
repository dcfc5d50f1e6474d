/*
 * Shows monitored keywords in a virtual grid, where each row is a PhoenixMonitor whose
 * MonitorObject is a PhoenixOrderItem keyword inside a folder. BuildColumns lays out the columns
 * and records each column's kind in ColumnTypeDict. FillGridViewCell then turns a row and a column
 * name, parsed as a PhoenixKeywordProperty, into a display value. Editing runs in three steps:
 * EnterCell remembers the property, ShowEditControl fills the combo list for it, and
 * TryGetEditedValue normalizes the typed text and reports whether it differs from the keyword. A
 * handler on the shared CultureChanger retranslates headers and menus, and
 * LoadDuplicateKeywordCollection replaces the rows with monitors whose keyword is in a duplicate
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using EditorGridView = GarveRel.SEMObjects.Design.EditorGridView;
using System.Linq;
using GarveRel.SEMObjects.Design.Performance;
using com.phoenix.v2;
namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixMonitorGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Set by EnterCell from the current column's name and read by ShowEditControl. When a
        /// column's name is not a PhoenixKeywordProperty member, it keeps the last parsed value.
        /// </summary>
        private PhoenixKeywordProperty editProperty;
        /// <summary>
        /// The three menu items are created in BuildMenuItem and stay null until then, which is why
        /// CultureChangedHandler checks each one before setting its text.
        /// </summary>
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem validationMenuItem;
        private ToolStripMenuItem revertMenuItem;
        private DataGridViewColumn[] keywordColumns;
        /// <summary>
        /// Assigned by AppendFolderColumn while BuildColumns runs. CultureChangedHandler
        /// retranslates its header only once it exists.
        /// </summary>
        protected DataGridViewColumn commonFolderColumn;
        /// <summary>
        /// Delegates to the parent/filter constructor with no parent and an empty filter.
        /// </summary>
        public PhoenixMonitorGridView()
            : this(null, string.Empty)
        {
        }
        /// <summary>
        /// Passes PhoenixKeyword as the detail type to the base. The handler registered here lives
        /// on the shared CultureChanger, so that object keeps a reference to this grid until
        /// Dispose removes it.
        /// </summary>
        public PhoenixMonitorGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixKeyword, null, parent, filter)
        {
            this.SubscribeCultureChangedEvent();
            this.InitSEMObjectPropertyUpdate();
        }
        /// <summary>
        /// Same setup as the other constructor, but the grid is built from a quick-editor source
        /// object instead of a parent and filter.
        /// </summary>
        public PhoenixMonitorGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixKeyword, null)
        {
            this.SubscribeCultureChangedEvent();
            this.InitSEMObjectPropertyUpdate();
        }
        /// <summary>
        /// The handler is removed when the grid is disposed, and again here in the finalizer.
        /// </summary>
        ~PhoenixMonitorGridView()
        {
            this.UnsubscribeCultureChangedEvent();
        }
        /// <summary>
        /// The culture handler is removed before base disposal, so later culture changes no longer
        /// touch this grid's columns and menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }
        private void InitSEMObjectPropertyUpdate()
        {
            // Replaces the base property updater with the monitor-specific
            // PhoenixMonitorPropertyUpdate.
            base.SEMObjectPropertyUpdate = new PhoenixMonitorPropertyUpdate();
        }
        private void UnsubscribeCultureChangedEvent()
        {
            // The new delegate equals the one added in SubscribeCultureChangedEvent because both
            // wrap the same instance method on the same target, so the removal matches.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(this.CultureChangedHandler);
        }
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(this.CultureChangedHandler);
        }
        /// <summary>
        /// Retranslates in a fixed order: UpdateColumnsText covers the named columns, then the
        /// folder header, the menu texts and the header context menu are updated. The grid is
        /// repainted only while visible; a hidden grid picks up the new texts when it is next
        /// drawn.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.UpdateColumnsText();
            if (commonFolderColumn != null)
            {
                commonFolderColumn.ToolTipText = commonFolderColumn.HeaderText = SR.Folder_Column_Name;
            }
            if (deleteMenuItem != null)
            {
                deleteMenuItem.Text = SR.Monitor_ToolStrip_Delete;
            }
            if (validationMenuItem != null)
            {
                validationMenuItem.Text = SR.Keyword_ToolStrip_Validate;
            }
            if (revertMenuItem != null)
            {
                revertMenuItem.Text = SR.Keyword_ToolStrip_Revert;
            }
            this.ChangeHeaderContextMenuText();
            if (base.Visible)
            {
                this.RepaintGrid();
            }
        }
        /// <summary>
        /// ColumnTypeDict is cleared first because every builder below adds a fresh entry for each
        /// column it creates. The final order is required columns, keyword columns (which include
        /// the parent and folder columns), then performance columns. UpdateColumnsText runs last so
        /// header texts are set on the complete list.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            base.ColumnTypeDict.Clear();
            this.gridColumns = new List<DataGridViewColumn>();
            this.gridColumns.Clear();
            this.gridColumns.AddRange(GetRequiredColumn());
            this.AppendKeywordColumns();
            this.AppentPerformanceColumns();
            this.UpdateColumnsText();
            return this.gridColumns.ToArray();
        }
        /// <summary>
        /// Resulting order: name, campaign, ad group, status, pause, price, quality, mobile
        /// quality, match type, PC URL, mobile URL, folder. Each column's Name is a
        /// PhoenixKeywordProperty name, which FillGridViewCell, EnterCell and TryGetEditedValue
        /// parse back into the enum.
        /// </summary>
        protected void AppendKeywordColumns()
        {
            DataGridViewTextBoxColumn nameColumn = new EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            this.SetColumnFilterHeader(nameColumn);
            nameColumn.Name = PhoenixKeywordProperty.Keyword.ToString();
            nameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            nameColumn.ReadOnly = false;
            // A frozen column stays in place during horizontal scrolling, so the keyword name
            // remains visible.
            nameColumn.Frozen = true;
            nameColumn.Resizable = DataGridViewTriState.True;
            // Limits typing in the cell editor to 40 characters. TryGetEditedValue separately cuts
            // the committed text at 80 characters.
            nameColumn.MaxInputLength = 40;
            (nameColumn as EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn).ShowEditButtonFuncHandler = 
                new GarveRel.SEMObjects.Design.EditorGridView.ShowColumnEditButtonFunc(this.ShowKeywordNameEditButton);
            // The edit button on this column is driven by ShowKeywordNameEditButton, which returns
            // 0 only for a single selected monitor whose keyword is new.
            base.ColumnTypeDict.Add(nameColumn, ObjectColumnType.KeywordName);
            this.gridColumns.Add(nameColumn);
            this.AppendParentColumns();
            DataGridViewComboxEditColumn statusColumn = new DataGridViewComboxEditColumn();
            this.SetColumnFilterHeader(statusColumn);
            statusColumn.Name = PhoenixKeywordProperty.KeywordStatus.ToString();
            statusColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // Status is display-only text from MaterialStatusEngine, and TryGetEditedValue has no
            // case for it.
            statusColumn.ReadOnly = true;
            base.ColumnTypeDict.Add(statusColumn, ObjectColumnType.KeywordStatus);
            this.gridColumns.Add(statusColumn);
            var pauseColumn = new EditorGridView.EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            this.SetColumnFilterHeader(pauseColumn);
            pauseColumn.Name = PhoenixKeywordProperty.Pause.ToString();
            pauseColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            pauseColumn.ReadOnly = false;
            base.ColumnTypeDict.Add(pauseColumn, ObjectColumnType.CommonPaused);
            this.gridColumns.Add(pauseColumn);
            DataGridViewTextBoxColumn priceColumn = new EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            this.SetColumnFilterHeader(priceColumn);
            priceColumn.Name = PhoenixKeywordProperty.Price.ToString();
            priceColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            priceColumn.ReadOnly = false;
            // Ten characters bound the typed price text; TryGetEditedValue still validates it as a
            // number.
            priceColumn.MaxInputLength = 10;
            base.ColumnTypeDict.Add(priceColumn, ObjectColumnType.KeywordPrice);
            this.gridColumns.Add(priceColumn);
            var qualityColumn = new DataGridViewImageColumn();
            this.SetColumnFilterHeader(qualityColumn);
            qualityColumn.Name = PhoenixKeywordProperty.Quality.ToString();
            qualityColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            qualityColumn.ReadOnly = true;
            qualityColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // With a null NullValue, an image cell without a value draws nothing instead of the
            // column's default placeholder image.
            qualityColumn.DefaultCellStyle.NullValue = null;
            qualityColumn.Width = 90;
            base.ColumnTypeDict.Add(qualityColumn, ObjectColumnType.KeywordQuality);
            this.gridColumns.Add(qualityColumn);
            var mobileQualityColumn = new DataGridViewImageColumn();
            this.SetColumnFilterHeader(mobileQualityColumn);
            mobileQualityColumn.Name = PhoenixKeywordProperty.MobileQuality.ToString();
            mobileQualityColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            mobileQualityColumn.ReadOnly = true;
            mobileQualityColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            mobileQualityColumn.DefaultCellStyle.NullValue = null;
            mobileQualityColumn.Width = 90;
            base.ColumnTypeDict.Add(mobileQualityColumn, ObjectColumnType.KeywordMobileQuality);
            this.gridColumns.Add(mobileQualityColumn);
            var matchTypeColumn = new EditorGridView.EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            this.SetColumnFilterHeader(matchTypeColumn);
            // Tag carries the filter field text for this column, as GetCommonFolderColumn does for
            // the folder column.
            matchTypeColumn.Tag = SR.Filter_FieldObject_MatchType;
            matchTypeColumn.Name = PhoenixKeywordProperty.MatchType.ToString();
            matchTypeColumn.ToolTipText = matchTypeColumn.HeaderText = SR.Keyword_Column_Type;
            matchTypeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            matchTypeColumn.ReadOnly = false;
            base.ColumnTypeDict.Add(matchTypeColumn, ObjectColumnType.KeywordMatchType);
            this.gridColumns.Add(matchTypeColumn);
            // Both URL columns come from CreateLinkUrlColumn, keyed by the property name. Only the
            // PC URL column gets an edit-button callback, CheckPCUrlCellShowEditButton.
            var pcUrlColumn = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixKeywordProperty.PCLinkUrl.ToString());
            this.SetColumnFilterHeader(pcUrlColumn);
            pcUrlColumn.ShowEditButtonFuncHandler = 
                new GarveRel.SEMObjects.Design.EditorGridView.ShowColumnEditButtonFunc(this.CheckPCUrlCellShowEditButton);
            base.ColumnTypeDict.Add(pcUrlColumn, ObjectColumnType.KeywordLinkUrl);
            this.gridColumns.Add(pcUrlColumn);
            var mlinkUrlColumn = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixKeywordProperty.MobileLinkUrl.ToString());
            this.SetColumnFilterHeader(mlinkUrlColumn);
            base.ColumnTypeDict.Add(mlinkUrlColumn, ObjectColumnType.KeywordMLinkUrl);
            this.gridColumns.Add(mlinkUrlColumn);
            this.AppendFolderColumn();
        }
        /// <summary>
        /// Quality and PC URL are shown only when ColumnNeededUtils.IsDeviceAllColumnNeeded is
        /// true. The folder column is shown only when the parent is an ad group. These fixed
        /// settings are made before the base applies its own visibility rules.
        /// </summary>
        protected override void UpdateColumnsVisible()
        {
            bool isShow = ColumnNeededUtils.IsDeviceAllColumnNeeded();
            base.SetColumnFixedVisible(PhoenixKeywordProperty.Quality.ToString(), isShow);
            base.SetColumnFixedVisible(PhoenixKeywordProperty.PCLinkUrl.ToString(), isShow);
            bool isFolderColumnShow = this.SEMObjectParent != null && this.SEMObjectParent.ObjectType == SEMObjectType.AdGroup;
            base.SetColumnFixedVisible(PhoenixKeywordProperty.FolderName.ToString(), isFolderColumnShow);
            base.UpdateColumnsVisible();
        }
        /// <summary>
        /// Reads the device through the monitor's keyword, so semObj must be a PhoenixMonitor whose
        /// MonitorObject is a PhoenixOrderItem.
        /// </summary>
        protected override DeviceStatus GetCampaignDevice(SEMObjectBase semObj)
        {
            var monitor = semObj as PhoenixMonitor;
            var keyword = monitor.MonitorObject as PhoenixOrderItem;
            return keyword.CampaignDevice;
        }
        private void AppendFolderColumn()
        {
            this.gridColumns.Add(this.commonFolderColumn = GetCommonFolderColumn());
        }
        /// <summary>
        /// Called from AppendKeywordColumns right after the name column, so campaign and ad group
        /// sit next to it. The columns are kept in fields for later header updates.
        /// </summary>
        protected override void AppendParentColumns()
        {
            LogUtil.Debug("Begin AppendParentColumns");            
            this.gridColumns.Add(this.commonCampaignColumn = GetCommonCampaignColumn());
            this.gridColumns.Add(this.commonAdGroupColumn = GetCommonAdGroupColumn());
            LogUtil.Debug("End AppendParentColumns"); 
        }
        /// <summary>
        /// Builds the FolderName text column with the localized folder caption for both the header
        /// and the tooltip arguments, and sorts it automatically.
        /// </summary>
        protected DataGridViewColumn GetCommonFolderColumn()
        {
            DataGridViewColumn res = this.GenerateNewDataGridViewTextColumn(
                PhoenixKeywordProperty.FolderName.ToString(),
                SR.Folder_Column_Name, SR.Folder_Column_Name, DataGridViewColumnSortMode.Automatic, 
                true, true);
            res.Tag = SR.Filter_FieldObject_FolderName;
            return res;
        }
        /// <summary>
        /// Joins this grid's detail type and the parent's detail type with "+", so column settings
        /// are stored separately for each kind of parent. SEMObjectParent must be non-null.
        /// </summary>
        public override string ColumnSettingKey
        {
            get
            {
                return base.ObjectDetailType.ToString() + "+" + this.SEMObjectParent.ObjectDetailType.ToString();
            }
        }
        /// <summary>
        /// The base fills the cell first; this override replaces e.Value only for keyword property
        /// columns. If a row is out of range, is not a monitor, or its monitor has no folder, its
        /// keyword has no parent, or the parent has no parent, the cell keeps the base value. The
        /// grandparent is used as the campaign.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);
            PhoenixOrderItem keyword = null;
            PhoenixMonitor monitor = null;
            if (base.SEMObjectCollection != null && e.RowIndex < base.SEMObjectCollection.Count
                && base.SEMObjectCollection[e.RowIndex] is PhoenixMonitor)
            {
                monitor = base.SEMObjectCollection[e.RowIndex] as PhoenixMonitor;
                keyword = monitor.MonitorObject as PhoenixOrderItem;               
            }
            if (monitor == null || keyword == null || monitor.ParentFolder == null
                || keyword.Parent == null || keyword.Parent.Parent == null)
            {
                return;
            }
            
            // Columns whose names are not PhoenixKeywordProperty members keep whatever the base
            // set.
            if (keyword != null && Enum.IsDefined(typeof(PhoenixKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                PhoenixKeywordProperty columnType = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name);
                var cell = this.GridView[e.ColumnIndex, e.RowIndex];
                switch (columnType)
                {
                    case PhoenixKeywordProperty.LocalState:
                        this.LocalStateCellNeedValue(e, keyword);
                        break;
                    case PhoenixKeywordProperty.LocalStatus:
                        this.LocalStatusCellNeedValue(e, keyword);
                        break;
                    case PhoenixKeywordProperty.CampaignName:
                        e.Value = keyword.Parent.Parent.Name;
                        break;
                    case PhoenixKeywordProperty.AdGroupName:
                        e.Value = keyword.Parent.Name;
                        break;
                    case PhoenixKeywordProperty.AdGroupStatus:
                        e.Value = MaterialStatus.MaterialStatusEngine.GetAdGroupStatusText(keyword.ParentAdGroup.Status);
                        break;
                    case PhoenixKeywordProperty.Keyword:
                        // CellStylize receives true for any keyword whose local status is not New.
                        PhoenixDataGridViewBase.CellStylize(cell, keyword.LocalStatus != SEMObjectStatus.New);
                        e.Value = keyword.Name;                        
                        break;                  
                    case PhoenixKeywordProperty.KeywordStatus:
                        e.Value = MaterialStatus.MaterialStatusEngine.GetKeywordStatusText(keyword.Status);
                        break;
                    case PhoenixKeywordProperty.Pause:
                        e.Value = PhoenixObjectUtils.GetPaused(keyword.Pause);
                        break;
                    case PhoenixKeywordProperty.Price:
                        e.Value = PhoenixObjectUtils.GetKeywordPrice(keyword);
                        // A keyword without its own price gets a tooltip naming the parent ad
                        // group's max price as the default. With a price set, the tooltip is
                        // cleared so an earlier default text does not linger on the cell.
                        if (!keyword.Price.HasValue)
                        {
                            PhoenixAdGroup parentAdGroup = null;
                            if ((parentAdGroup = keyword.Parent as PhoenixAdGroup) != null)
                            {
                                this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = SR.Keyword_Editor_MaxPrice_Default(
                                    PhoenixObjectUtils.GetAdGroupPrice(parentAdGroup.MaxPrice));
                            }
                        }
                        else
                        {
                            this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = string.Empty;
                        }
                        break;
                    case PhoenixKeywordProperty.PCLinkUrl:
                        e.Value = CampaignDeviceUtils.GetPCUrl(keyword.CampaignDevice, keyword.PCLinkUrl);
                        // Whether the PC URL cell is read-only is decided per row from the
                        // keyword's campaign device.
                        this.GridView[e.ColumnIndex, e.RowIndex].ReadOnly = DeviceUtils.CheckPCUrlEditControlReadOnly(keyword.CampaignDevice);
                        break;
                    case PhoenixKeywordProperty.MobileLinkUrl:
                        e.Value = keyword.MobileLinkUrl;
                        break;
                    case PhoenixKeywordProperty.MatchType:
                        e.Value = PhoenixObjectUtils.GetKeywordType(keyword.MatchType);
                        break;                   
                    case PhoenixKeywordProperty.Quality:
                        // Stars and tooltip are shown only when the device has a PC quality.
                        // Otherwise the cell gets the shared "none" image and an empty tooltip.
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
                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = PhoenixObjectUtils.GetMobileQualityTooltips(keyword.MobileQuality);
                        break;
                    case PhoenixKeywordProperty.FolderName:
                        e.Value = monitor.ParentFolder.Name;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Records which property is being edited so ShowEditControl can choose the combo list.
        /// Unparseable column names leave editProperty unchanged.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            if (Enum.IsDefined(typeof(PhoenixKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                this.editProperty = (PhoenixKeywordProperty)Enum.Parse(
                    typeof(PhoenixKeywordProperty), this.GridView.Columns[e.ColumnIndex].Name);
            }
        }
        /// <summary>
        /// Returns true only when the normalized value differs from the keyword, and propertyName
        /// is the enum name of the column. The column name must parse as PhoenixKeywordProperty,
        /// since Enum.Parse throws otherwise, and the row must be a PhoenixMonitor wrapping a
        /// PhoenixOrderItem.
        /// </summary>
        protected override bool TryGetEditedValue(
            int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            PhoenixKeywordProperty columnType = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = columnType.ToString();
            var monitor = base.SEMObjectCollection[rowIndex] as PhoenixMonitor;
            var keyword = monitor.MonitorObject as PhoenixOrderItem;
           
            cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
            switch (columnType)
            {                
                case PhoenixKeywordProperty.Keyword:
                    // A 95-character name is cut to its first 80 characters before it is compared
                    // and stored.
                    if (cellValue.Length > 80)
                    {
                        cellValue = cellValue.Substring(0, 80);
                    }
                    propertyValue = cellValue;
                    return keyword.Name != cellValue;
                case PhoenixKeywordProperty.Pause:
                    propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                    // Also reports a change when the keyword has no Pause value yet, so a first
                    // choice is always written.
                    return keyword.Pause != (bool)propertyValue || keyword.Pause == null;
                case PhoenixKeywordProperty.MatchType:
                    propertyValue = PhoenixObjectUtils.GetKeywordType(cellValue);
                    // As with Pause, a keyword without a match type always counts as changed.
                    return keyword.MatchType != (KeywordTypeMatchType)propertyValue || keyword.MatchType == null;
                case PhoenixKeywordProperty.Price:
                    // On text that is not a number, an error is shown and false is returned, so
                    // nothing is written. A valid value is compared with the nullable stored
                    // price.
                    if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        this.ShowError(SR.Validation_Currency(SR.Keyword_Column_Price, cellValue));
                        return false;
                    }
                    return keyword.Price != (double?)propertyValue;
                case PhoenixKeywordProperty.PCLinkUrl:
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    // True only when the prefixed, cut text differs from the stored PC URL.
                    return keyword.PCLinkUrl != cellValue;
                case PhoenixKeywordProperty.MobileLinkUrl:
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    // The mobile URL is capped at 1024 characters, like the PC URL, and the cap
                    // counts the added scheme prefix.
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    return keyword.MobileLinkUrl != cellValue;
                default:
                    break;
            }
            return false;
        }
        /// <summary>
        /// The combo list is cleared every time the editing control is shown, because DataGridView
        /// reuses one editing control of a type across cells. Properties other than Pause and
        /// MatchType leave the list empty.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            var comboControl = e.Control as DataGridViewComboxControl;
            if (comboControl != null)
            {
                comboControl.Items.Clear();
                switch (this.editProperty)
                {
                    case PhoenixKeywordProperty.Pause:
                        comboControl.Items.AddRange(PhoenixObjectUtils.PAUSED);
                        break;
                    case PhoenixKeywordProperty.MatchType:
                        comboControl.Items.AddRange(PhoenixObjectUtils.KEYWORD_MATCHTYPE);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Clearing first lets the menu be rebuilt without duplicating items. Delete and revert are
        /// bound to commands through commandService, while validation uses a Click handler.
        /// base.BuildMenuItem runs last, so base items follow these three.
        /// </summary>
        protected override void BuildMenuItem()
        {
            base.ContentContextMenuStrip.Items.Clear();
            this.deleteMenuItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("PhoenixMonitorGridView->deleteMenuItem");
            this.deleteMenuItem.Text = SR.Monitor_ToolStrip_Delete;
            this.deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteMonitor];
            base.commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.DELETE_MONITOR_COMMAND);
            this.validationMenuItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("PhoenixMonitorGridView->validationMenuItem", SR.Keyword_ToolStrip_Validate);
            this.validationMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Validation];
            this.validationMenuItem.Click += new EventHandler(this.validationSEMObjectMenu_Click);
            this.revertMenuItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("PhoenixMonitorGridView->revertMenuItem", SR.Keyword_ToolStrip_Revert);
            this.revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            base.commandService.AddUICommand(this.revertMenuItem, SEMObjectDesignUtils.REVERT_MONITOR_COMMAND);
            base.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.validationMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.revertMenuItem);
            base.BuildMenuItem();
        }
        /// <summary>
        /// The base sets its items first, then delete and validation are enabled from CanDelete and
        /// CanValidate.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();
            this.deleteMenuItem.Enabled = this.CanDelete();
            this.validationMenuItem.Enabled = this.CanValidate();
        }
        /// <summary>
        /// The group key is the name plus the match type in brackets, such as "shoes[X]" for name
        /// "shoes" and match type X. Equal names with different match types fall into separate
        /// groups. Every item must be a PhoenixOrderItem for the cast.
        /// </summary>
        protected override IEnumerable<IGrouping<string, SEMObjectBase>> GroupSEMObjectMatchType(IEnumerable<SEMObjectBase> semObjects, SEMObjectGenericGridViewBase.GroupByCompare compare)
        {
            return semObjects.GroupBy<SEMObjectBase, string>(item => item.Name + "[" + ((PhoenixOrderItem)item).MatchType + "]", compare);
        }
        /// <summary>
        /// False when nothing is selected. Otherwise the selection is widened to the linked monitor
        /// objects, and the result is true if any of them is not in the Normal local status.
        /// </summary>
        public override bool CanRevert()
        {
            if (this.selectedObject == null || this.selectedObject.SEMObjects == null || this.selectedObject.SEMObjects.Count <= 0)
            {
                return false;
            }

            SelectedObject selectedOjb = PhoenixObjectUtils.GetLinkedMonitorObjects(this.selectedObject);
            if (selectedOjb.SEMObjects.Exists(semObject => semObject.LocalStatus != SEMObjectStatus.Normal))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 显示重复的关键词
        /// </summary>
        protected override void LoadDuplicateKeywordCollection(bool isMatchType, SEMObjectType type, bool isMatchDeleted, bool isMatchPaused)
        {
            // The wait cursor is created and disposed through DisplayInUIThread so both happen on
            // the UI thread. Application.DoEvents lets the cursor appear before the long load
            // starts. With no parent, TotalCount is set to 1 and nothing is loaded.
            this.RecheckChunkSize();
            WaitCursor cursor = null;
            base.DisplayInUIThread(delegate()
            {
                cursor = new WaitCursor(this);
            });
            Application.DoEvents();
            if (this.SEMObjectParent == null)
            {
                TotalCount = 1;
                return;
            }            
            this.DisposeCollection();
            // Duplicates are searched within the ad group when the parent is one, otherwise across
            // the whole account above the parent.
            var parent = this.SEMObjectParent.ObjectType == SEMObjectType.AdGroup ?
                    this.SEMObjectParent : this.SEMObjectParent.GetParentByParentType<SEMAccountBase>();
            //加载重复关键词待判定列表
            orderBy = this.ValidationOrderBy(orderBy);
            List<SEMObjectBase> keywordsList;
            // With performance shown, objects are fetched together with PerformanceBase's
            // distribution type and date range; otherwise plain child objects are read.
            if (!PerformanceBase.ShowPerformance)
            {
                keywordsList = SEMObjectManagementManager.Manager.GetChildObjects(
                    parent, SEMObjectDetailType.PhoenixKeyword, null);
            }
            else
            {
                SEMObjectFilter filter = new SEMObjectFilter(string.Empty, string.Empty,
                     SEMObjectDetailType.PhoenixKeyword, null);
                var getResult = SEMObjectManagementManager.Manager.GetObjects(parent,
                    0, -1, filter, PerformanceBase.SelectedDistributionType, PerformanceBase.StartDate, PerformanceBase.EndDate);
                keywordsList = new List<SEMObjectBase>(getResult.Result); 
            }    
            // The candidate list is loaded without the grid filter, so duplicates are detected
            // against every keyword in scope, not only the visible ones.
            var getDuplicateKeywordList = this.GetDuplicateKeywords(keywordsList, isMatchType, type, isMatchDeleted, isMatchPaused);
            //获取全部监控关键词
            List<SEMObjectBase> monitorsList;
            // Rows come from the current parent with the grid's merged filter applied, through the
            // same performance or plain branch as above.
            if (!PerformanceBase.ShowPerformance)
            {
                monitorsList = SEMObjectManagementManager.Manager.GetChildObjects(
                    this.SEMObjectParent, SEMObjectDetailType.PhoenixKeyword, this.MergeFilterPredict());
            }
            else
            {
                SEMObjectFilter filter = new SEMObjectFilter(string.Empty, string.Empty,
                     SEMObjectDetailType.PhoenixKeyword, this.MergeFilterPredict());
                var getResult = SEMObjectManagementManager.Manager.GetObjects(this.SEMObjectParent,
                    0, -1, filter, PerformanceBase.SelectedDistributionType, PerformanceBase.StartDate, PerformanceBase.EndDate);
                monitorsList = new List<SEMObjectBase>(getResult.Result);
            }
            // A set makes the membership test per monitor a single lookup instead of a scan of the
            // duplicate list.
            var duplicateKeywordHash = new HashSet<SEMObjectBase>(getDuplicateKeywordList);
            var filterdKeywords = new List<SEMObjectBase>();
            foreach (var item in monitorsList)
            {
                var monitor = item as PhoenixMonitor;
                if (monitor != null && duplicateKeywordHash.Contains(monitor.MonitorObject))
                {
                    filterdKeywords.Add(monitor);
                }
            }
            List<SEMObjectBase> sortedList = null;
            if (!string.IsNullOrEmpty(orderBy))
            {
                // orderBy is expected as "column direction". For example, "Price desc" splits into
                // "Price" and "desc" and sorts descending by each object's Price value. Any
                // direction other than "asc" (case-insensitive) sorts descending.
                string[] arrayOrderBy = orderBy.Split(new char[] { ' ' });
                if (arrayOrderBy.Count() == 2)
                {
                    string colname = arrayOrderBy[0];
                    string colorder = arrayOrderBy[1];
                    //对表格数据重新排序
                    if (colorder.ToLower().Equals("asc"))
                    {
                        sortedList = filterdKeywords.OrderBy(val => SEMObjectManagementManager.GetSortByPropertyValue(val, colname)).ToList();
                    }
                    else
                    {
                        sortedList = filterdKeywords.OrderByDescending(val => SEMObjectManagementManager.GetSortByPropertyValue(val, colname)).ToList();
                    }
                }
            }
            else
            {
                sortedList = filterdKeywords;
            }
            TaskRunner.TaskRunnerInstance.ReportProgress(this, 90, 100);
            // The new virtual collection replaces the rows; SetRowCount is then called on the UI
            // thread so the grid matches TotalCount.
            this.SEMObjectCollection = new SEMObjectVirtualCollection<SEMObjectBase>(sortedList.ToArray());
            // TotalCount falls back to 1 when there is no collection.
            this.TotalCount = this.SEMObjectCollection == null ? 1 : this.SEMObjectCollection.Count;
            TaskRunner.TaskRunnerInstance.ReportProgress(this, 100, 100);
            base.DisplayInUIThread(delegate()
            {
                cursor.Dispose();
                this.SetRowCount();
            });
        }
        /// <summary>
        /// 展现哪个关键词名称单元格
        /// </summary>
        private int ShowKeywordNameEditButton()
        {
            if (base.SEMObjectCollection == null || this.GetSelectedRowCount() > 1 || this.GetSelectedRowCount() <= 0)
            {
                return -1;
            }
            PhoenixMonitor selectObject = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as PhoenixMonitor;
            if (selectObject == null)
            {
                return -1;
            }
            if (selectObject.MonitorObject.LocalStatus == SEMObjectStatus.New)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
