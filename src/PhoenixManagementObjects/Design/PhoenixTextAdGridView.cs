/*
 * Shows text ads in an editable grid whose column names are PhoenixAdProperty member names; that
 * name is the key used to fill cells, choose combo items and read edits back. FillGridViewCell
 * supplies each value on demand from the ad in the row, taking campaign and ad group data from the
 * ad's parent chain. TryGetEditedValue normalizes, prefixes and length-limits typed text, then
 * compares it with the ad to decide whether a write is needed. BuildMenuItem fills the context
 * menu with add, delete, validate and revert items. A culture-change subscription made in the
 * constructors relabels columns and menu items, and it is removed on dispose.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects.MaterialStatus;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Ad-Level
    /// </summary>
    public class PhoenixTextAdGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Property of the last entered column named after a PhoenixAdProperty; it stays null until
        /// such a cell is entered, and entering any other column leaves the previous value in
        /// place.
        /// </summary>
        private PhoenixAdProperty? editProperty;

        /// <summary>
        /// These fields are created in BuildMenuItem and kept so the culture handler can relabel
        /// the items and SetMenuItemStatus can enable them; they are null until BuildMenuItem runs.
        /// </summary>
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem validationMenuItem;
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// Passes a null parent and an empty filter.
        /// </summary>
        public PhoenixTextAdGridView()
            : this(null, string.Empty)
        {
        }

        public PhoenixTextAdGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixAd, null, parent, filter)
        {
            // Both constructors subscribe to culture changes and set SEMObjectPropertyUpdate to
            // the ad-specific updater.
            SubscribeCultureChangedEvent();
            InitSEMObjectPropertyUpdate();
        }

        public PhoenixTextAdGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixAd, null)
        {
            SubscribeCultureChangedEvent();
            InitSEMObjectPropertyUpdate();
        }

        /// <summary>
        /// The handler is removed when the grid is disposed, and again here in the finalizer.
        /// </summary>
        ~PhoenixTextAdGridView()
        {
            // Removing a delegate that is no longer in the invocation list leaves the event
            // unchanged, so running this after Dispose has already unsubscribed has no further
            // effect.
            UnsubscribeCultureChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton CultureChanger holds a delegate that references this grid, so
                // without this step the grid stays reachable and is still called on culture
                // changes after disposal.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        private void InitSEMObjectPropertyUpdate()
        {
            SEMObjectPropertyUpdate = new PhoenixAdPropertyUpdate();
        }

        public void UnsubscribeCultureChangedEvent()
        {
            // A new delegate for the same method and target compares equal to the one added, so -=
            // finds and removes it.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            UpdateColumnsText();
            // Column headers are relabeled on every change, but menu items only when the menu has
            // been filled, because the item fields are still null before BuildMenuItem and when a
            // subclass leaves the menu empty.
            if (this.ContentContextMenuStrip.Items != null && this.ContentContextMenuStrip.Items.Count > 0)
            {
                validationMenuItem.Text = SR.Ad_ToolStrip_Validate;
                revertMenuItem.Text = SR.Ad_ToolStrip_Revert;
                addMenuItem.Text = SR.Ad_ToolStrip_Add;
                deleteMenuItem.Text = SR.Ad_ToolStrip_Delete;
                ChangeHeaderContextMenuText();
                // A hidden grid is not repainted.
                if (Visible)
                {
                    RepaintGrid();
                }
            }
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Enum.IsDefined with a string matches only exact member names, so the Enum.Parse
            // below cannot throw here.
            if (Enum.IsDefined(typeof(PhoenixAdProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty = (PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl comboboxControl = e.Control as DataGridViewComboxControl;
            if (comboboxControl != null)
            {
                // The list is rebuilt every time an editor is shown, so items never carry over
                // from another column; for any property other than Pause it stays empty.
                comboboxControl.Items.Clear();
                if (editProperty.HasValue)
                {
                    switch (editProperty)
                    {
                        case PhoenixAdProperty.Pause:
                            comboboxControl.Items.AddRange(PhoenixObjectUtils.PAUSED);
                            break;
                    }
                }
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Both the column-type map and the column list start empty, so a rebuild does not add
            // the columns to them a second time.
            ColumnTypeDict.Clear();
            this.gridColumns.Clear();

            // The append order sets the order of the returned columns: required columns, then ad,
            // parent and performance columns. Header text is applied last, once every column
            // exists.
            this.gridColumns.AddRange(GetRequiredColumn());
            AppendAdColumns();
            AppendParentColumns();
            AppentPerformanceColumns();
            UpdateColumnsText();

            return this.gridColumns.ToArray();
        }

        protected override void UpdateColumnsVisible()
        {
            // The two PC URL columns are shown or hidden together, before the parent-column rules
            // and the base rules are applied.
            bool isDeviceAllColumnNeeded = ColumnNeededUtils.IsDeviceAllColumnNeeded();
            SetColumnFixedVisible(PhoenixAdProperty.PCLinkUrl.ToString(), isDeviceAllColumnNeeded);
            SetColumnFixedVisible(PhoenixAdProperty.PCShowUrl.ToString(), isDeviceAllColumnNeeded);

            UpdateParentCampaignColumnsVisible();
            UpdateParentAdGroupColumnsVisible();
            base.UpdateColumnsVisible();
        }

        protected void AppendAdColumns()
        {
            DataGridViewTextBoxColumn titleColumn = new EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(titleColumn);
            titleColumn.Name = PhoenixAdProperty.Title.ToString();
            titleColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            titleColumn.ReadOnly = false;
            // A frozen column, together with every column to its left, stays in place during
            // horizontal scrolling.
            titleColumn.Frozen = true;
            // TryGetEditedValue cuts the committed title to the same 50 characters.
            titleColumn.MaxInputLength = 50;
            this.ColumnTypeDict.Add(titleColumn, ObjectColumnType.AdTitle);
            this.gridColumns.Add(titleColumn);

            DataGridViewTextBoxColumn description1Column = new EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(description1Column);
            description1Column.Name = PhoenixAdProperty.Description1.ToString();
            description1Column.SortMode = DataGridViewColumnSortMode.Automatic;
            description1Column.ReadOnly = false;
            // 80 characters, the same limit TryGetEditedValue applies to both description fields.
            description1Column.MaxInputLength = 80;
            this.ColumnTypeDict.Add(description1Column, ObjectColumnType.AdDescription1);
            this.gridColumns.Add(description1Column);

            DataGridViewTextBoxColumn description2Column = new EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(description2Column);
            description2Column.Name = PhoenixAdProperty.Description2.ToString();
            description2Column.SortMode = DataGridViewColumnSortMode.Automatic;
            description2Column.ReadOnly = false;
            description2Column.MaxInputLength = 80;
            this.ColumnTypeDict.Add(description2Column, ObjectColumnType.AdDescription2);
            this.gridColumns.Add(description2Column);

            var pcLinkUrlColumn = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixAdProperty.PCLinkUrl.ToString());
            SetColumnFilterHeader(pcLinkUrlColumn);
            // Only the PC URL columns get a per-cell callback that decides whether the edit button
            // shows; the mobile URL columns keep what the factory method sets.
            pcLinkUrlColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(CheckPCUrlCellShowEditButton);
            this.ColumnTypeDict.Add(pcLinkUrlColumn, ObjectColumnType.AdLinkUrl);
            this.gridColumns.Add(pcLinkUrlColumn);

            var pcShowUrlColumn = EditorColumnsBuildUtils.CreateShowUrlColumn(PhoenixAdProperty.PCShowUrl.ToString());
            SetColumnFilterHeader(pcShowUrlColumn);
            pcShowUrlColumn.ShowEditButtonFuncHandler = new ShowColumnEditButtonFunc(CheckPCUrlCellShowEditButton);
            this.ColumnTypeDict.Add(pcShowUrlColumn, ObjectColumnType.AdShowUrl);
            this.gridColumns.Add(pcShowUrlColumn);

            var mobileLinkUrlColumn = EditorColumnsBuildUtils.CreateLinkUrlColumn(PhoenixAdProperty.MobileLinkUrl.ToString());
            SetColumnFilterHeader(mobileLinkUrlColumn);
            this.ColumnTypeDict.Add(mobileLinkUrlColumn, ObjectColumnType.AdMLinkUrl);
            this.gridColumns.Add(mobileLinkUrlColumn);

            var mobileShowUrlColumn = EditorColumnsBuildUtils.CreateShowUrlColumn(PhoenixAdProperty.MobileShowUrl.ToString());
            SetColumnFilterHeader(mobileShowUrlColumn);
            this.ColumnTypeDict.Add(mobileShowUrlColumn, ObjectColumnType.AdMShowUrl);
            this.gridColumns.Add(mobileShowUrlColumn);

            DataGridViewTextBoxColumn statusColumn = new DataGridViewTextBoxColumn();
            SetColumnFilterHeader(statusColumn);
            statusColumn.Name = PhoenixAdProperty.AdStatus.ToString();
            statusColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // Status is display text only, and TryGetEditedValue has no case for it.
            statusColumn.ReadOnly = true;
            statusColumn.Width = 90;
            this.ColumnTypeDict.Add(statusColumn, ObjectColumnType.AdStatus);
            this.gridColumns.Add(statusColumn);

            // The combo items for Pause are filled in ShowEditControl from
            // PhoenixObjectUtils.PAUSED.
            EditorGridViewComboxEditButtonColumn pausedColumn = new EditorGridViewComboxEditButtonColumn();
            SetColumnFilterHeader(pausedColumn);
            pausedColumn.Name = PhoenixAdProperty.Pause.ToString();
            pausedColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            pausedColumn.ReadOnly = false;
            pausedColumn.Width = 90;
            this.ColumnTypeDict.Add(pausedColumn, ObjectColumnType.CommonPaused);
            this.gridColumns.Add(pausedColumn);
        }

        protected override DeviceStatus GetCampaignDevice(SEMObjectBase semObj)
        {
            // semObj must be a non-null PhoenixAd; for anything else the as-cast gives null and
            // reading CampaignDevice throws.
            return (semObj as PhoenixAd).CampaignDevice;
        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // Returns true only when the processed value differs from the ad's current value, and
            // propertyValue holds what would be written. Enum.Parse throws for a column whose name
            // is not a PhoenixAdProperty member.
            propertyValue = string.Empty;
            PhoenixAdProperty property = (PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            var ad = SEMObjectCollection[rowIndex] as PhoenixAd;
            // Normalization comes before every length check, so the limits apply to the normalized
            // text.
            cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
            switch (property)
            {
                case PhoenixAdProperty.Title:
                    // Example: a 63-character title keeps its first 50 characters, and only then
                    // is it compared with ad.Title.
                    if (cellValue.Length > 50)
                    {
                        cellValue = cellValue.Substring(0, 50);
                    }
                    propertyValue = cellValue;
                    return ad.Title != cellValue;
                case PhoenixAdProperty.Description1:
                    if (cellValue.Length > 80)
                    {
                        cellValue = cellValue.Substring(0, 80);
                    }
                    propertyValue = cellValue;
                    return ad.Description1 != cellValue;
                case PhoenixAdProperty.Description2:
                    if (cellValue.Length > 80)
                    {
                        cellValue = cellValue.Substring(0, 80);
                    }
                    propertyValue = cellValue;
                    return ad.Description2 != cellValue;
                case PhoenixAdProperty.Pause:
                    // GetPaused turns the combo text into a bool. A stored null Pause always
                    // counts as a change, so the first chosen value is written.
                    propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                    bool? oldPause = ad.Pause;
                    bool newPause = (bool)propertyValue;
                    return oldPause != newPause || !(oldPause.HasValue);
                case PhoenixAdProperty.PCLinkUrl:
                    // The http prefix is added before TrimString, so the 1024 limit is applied to
                    // the prefixed URL.
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    return ad.PCLinkUrl != cellValue;
                case PhoenixAdProperty.PCShowUrl:
                    // Show URLs get no prefix and a limit of 36.
                    TrimString(ref cellValue, 36);
                    propertyValue = cellValue;
                    return ad.PCShowUrl != cellValue;
                case PhoenixAdProperty.MobileLinkUrl:
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    TrimString(ref cellValue, 1024);
                    propertyValue = cellValue;
                    return ad.MobileLinkUrl != cellValue;
                case PhoenixAdProperty.MobileShowUrl:
                    TrimString(ref cellValue, 36);
                    propertyValue = cellValue;
                    return ad.MobileShowUrl != cellValue;
                default:
                    return false;
            }
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills the cell first; the cases below then set the value for ad-property
            // columns.
            base.FillGridViewCell(e);
            PhoenixAd ad = null;
            // The row is used only when it is inside the collection and holds a PhoenixAd. When it
            // is not, or when the ad has no parent or grandparent, the cell keeps the base value.
            if (SEMObjectCollection != null
                && e.RowIndex < SEMObjectCollection.Count
                && SEMObjectCollection[e.RowIndex] is PhoenixAd)
            {
                ad = SEMObjectCollection[e.RowIndex] as PhoenixAd;
            }
            if (ad != null
                && ad.Parent != null
                && ad.Parent.Parent != null
                && Enum.IsDefined(typeof(PhoenixAdProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                PhoenixAdProperty propertyValue = (PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), GridView.Columns[e.ColumnIndex].Name);
                DataGridViewCell cell = GridView[e.ColumnIndex, e.RowIndex];
                switch (propertyValue)
                {
                    case PhoenixAdProperty.LocalStatus:
                        LocalStatusCellNeedValue(e, ad);
                        break;
                    case PhoenixAdProperty.LocalState:
                        LocalStateCellNeedValue(e, ad);
                        break;
                    case PhoenixAdProperty.CampaignName:
                        // The campaign is the ad's grandparent and the ad group its parent, which
                        // is why both links are checked above.
                        e.Value = ad.Parent.Parent.Name;
                        break;
                    case PhoenixAdProperty.AdGroupName:
                        e.Value = ad.Parent.Name;
                        break;
                    case PhoenixAdProperty.AdGroupStatus:
                        e.Value = MaterialStatusEngine.GetAdGroupStatusText(ad.ParentAdGroup.Status);
                        break;
                    case PhoenixAdProperty.Title:
                        e.Value = ad.Name;
                        break;
                    case PhoenixAdProperty.Description1:
                        e.Value = ad.Description1;
                        break;
                    case PhoenixAdProperty.Description2:
                        e.Value = ad.Description2;
                        break;
                    case PhoenixAdProperty.AdStatus:
                        e.Value = MaterialStatusEngine.GetAdStatusText(ad.Status);
                        break;
                    case PhoenixAdProperty.PCLinkUrl:
                        // The campaign device decides both the PC URL text shown and whether this
                        // cell is read-only. ReadOnly is set each time the value is supplied, so
                        // it follows changes to the device.
                        e.Value = CampaignDeviceUtils.GetPCUrl(ad.CampaignDevice, ad.PCLinkUrl);
                        cell.ReadOnly = DeviceUtils.CheckPCUrlEditControlReadOnly(ad.CampaignDevice);
                        break;
                    case PhoenixAdProperty.PCShowUrl:
                        e.Value = CampaignDeviceUtils.GetPCUrl(ad.CampaignDevice, ad.PCShowUrl);
                        cell.ReadOnly = DeviceUtils.CheckPCUrlEditControlReadOnly(ad.CampaignDevice);
                        break;
                    case PhoenixAdProperty.MobileLinkUrl:
                        e.Value = ad.MobileLinkUrl;
                        break;
                    case PhoenixAdProperty.MobileShowUrl:
                        e.Value = ad.MobileShowUrl;
                        break;
                    case PhoenixAdProperty.Pause:
                        // This overload turns the stored bool? into display text, the reverse of
                        // the call in TryGetEditedValue.
                        e.Value = PhoenixObjectUtils.GetPaused(ad.Pause);
                        break;
                }
            }
        }

        protected override void BuildMenuItem()
        {
            // The menu is emptied and refilled with new item objects on every call, so the fields
            // always point at the items on screen, which the culture handler relabels.
            this.ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("PhoenixTextAdGridView->addMenuItem");
            addMenuItem.Text = SR.Ad_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addMenuItem.ToolTipText = SR.Ad_ToolStrip_Add;
            // Add, delete and revert are bound to command ids through the command service, while
            // validate gets a Click handler.
            this.commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.ADD_AD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("PhoenixTextAdGridView->deleteMenuItem");
            deleteMenuItem.Text = SR.Ad_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteMenuItem.ToolTipText = SR.Ad_ToolStrip_Delete;
            this.commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.DELETE_AD_COMMAND);

            validationMenuItem = new TraceToolStripMenuItem("PhoenixTextAdGridView->validationMenuItem", SR.Ad_ToolStrip_Validate);
            validationMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Validation];
            validationMenuItem.Click += new EventHandler(validationSEMObjectMenu_Click);

            revertMenuItem = new TraceToolStripMenuItem("PhoenixTextAdGridView->revertMenuItem", SR.Ad_ToolStrip_Revert);
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            this.commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.REVERT_AD_COMMAND);

            this.ContentContextMenuStrip.Items.Add(addMenuItem);
            this.ContentContextMenuStrip.Items.Add(deleteMenuItem);
            // The separator splits add and delete from validate and revert; base.BuildMenuItem
            // runs after these items are in place.
            this.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            this.ContentContextMenuStrip.Items.Add(validationMenuItem);
            this.ContentContextMenuStrip.Items.Add(revertMenuItem);

            base.BuildMenuItem();
        }

        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();

            // Delete and validate are set after the base status, so their enabled state comes from
            // CanDelete and CanValidate.
            deleteMenuItem.Enabled = CanDelete();
            validationMenuItem.Enabled = CanValidate();
        }
    }
}
