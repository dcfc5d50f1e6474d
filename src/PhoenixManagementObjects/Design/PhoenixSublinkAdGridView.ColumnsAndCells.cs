/*
 * Part of the sublink-ad grid. It builds the columns (the base's required ones, five interleaved
 * name/URL pairs, status, paused and the parent columns), builds the context menu, supplies each
 * cell's value from the row's PhoenixSublinkAd, and turns an edited cell back into a property name
 * and value. Each column's Name is the PhoenixSublinkAdProperty member name, and every cell method
 * maps a column back to the property by parsing that name. A culture change re-applies the
 * localized texts, which requires BuildColumns and BuildMenuItem to have already created the
 * column and menu fields. EnterCell records the property being edited so that ShowEditControl can
 * fill the combo list for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class PhoenixSublinkAdGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Length of the column arrays; it must match the five-element property and text arrays
        /// used to fill them.
        /// </summary>
        private const int LINK_COUNT = 5;

        /// <summary>
        /// Set by EnterCell and read by ShowEditControl. It stays null until a cell in a
        /// property-named column is entered, and it keeps its last value when a column whose name
        /// is not a property is entered.
        /// </summary>
        private PhoenixSublinkAdProperty? _editProperty = null;
        /// <summary>
        /// Filled by AppendSublinkColumns; index i holds the column for sublink i+1, and the slots
        /// are null before BuildColumns runs.
        /// </summary>
        private DataGridViewTextBoxColumn[] _nameColumns = null;
        private DataGridViewTextBoxColumn[] _urlColumns = null;
        private DataGridViewTextBoxColumn _columnStatus = null;
        private EditorGridViewComboxEditButtonColumn _columnPaused = null;
        private ToolStripMenuItem _menuItemAdd = null;
        private ToolStripMenuItem _menuItemDelete = null;
        private ToolStripMenuItem _menuItemValidation = null;
        private ToolStripMenuItem _menuItemRevert = null;

        #region Constructors
        public PhoenixSublinkAdGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixSublinkAd)
        {
            // The handler is removed when the grid is disposed, and again in the finalizer.
            SubscribeCultureChangedEvent();
        }
        ~PhoenixSublinkAdGridView()
        {
            UnsubscribeCultureChangedEvent();
        }
        /// <summary>
        /// Managed cleanup removes the culture handler before the base releases the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Culture
        private void UnsubscribeCultureChangedEvent()
        {
            Shared.CultureChanger.CultureChanger.Instance.cultureChanged -= new Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            Shared.CultureChanger.CultureChanger.Instance.cultureChanged += new Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Dereferences the column and menu-item fields, so it assumes the columns and menu have
        /// been built. It repaints only when the grid is visible.
        /// </summary>
        private void CultureChangedHandler(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            UpdateColumnsText();
            SetAllColumnsText();
            SetAllMenuItemsText();
            ChangeHeaderContextMenuText();
            if (this.Visible)
                RepaintGrid();
        }
        #endregion

        #region Method:Columns
        /// <summary>
        /// The order of these calls fixes the column order: required columns, the sublink pairs
        /// with status and paused, then the parent columns.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            ColumnTypeDict.Clear();
            gridColumns.Clear();

            gridColumns.AddRange(GetRequiredColumn());
            AppendSublinkColumns();
            AppendParentColumns();
            UpdateColumnsText();
            return gridColumns.ToArray();
        }

        /// <summary>
        /// MaxInputLength matches the 16-character and 1024-character truncation in
        /// CheckPushSublinkName and CheckPushSublinkUrl.
        /// </summary>
        private static void SetSublinkColumnAttributes(DataGridViewTextBoxColumn column, int maxLength)
        {
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            column.ReadOnly = false;
            column.Resizable = DataGridViewTriState.True;
            column.MaxInputLength = maxLength;
            // Replaces the header with a filter header; the status and paused columns do the same.
            column.HeaderCell = new SageGridViewColumnFilterHeaderCell();
        }

        private static void SetSublinkNameColumnAttributes(DataGridViewTextBoxColumn column)
        {
            SetSublinkColumnAttributes(column, 16);
        }

        private static void SetSublinkURLColumnAttributes(DataGridViewTextBoxColumn column)
        {
            column.Width = 150;
            SetSublinkColumnAttributes(column, 1024);
        }

        /// <summary>
        /// The result is stored in DataGridViewTextBoxColumn arrays, so this editor column type
        /// must derive from DataGridViewTextBoxColumn.
        /// </summary>
        private static EditorGridViewTextBoxEditButtonColumn CreateEditorTextBoxColumn()
        {
            EditorGridViewTextBoxEditButtonColumn column = new EditorGridViewTextBoxEditButtonColumn();
            return column;
        }

        private void AppendSublinkColumns()
        {
            _nameColumns = new DataGridViewTextBoxColumn[LINK_COUNT];
            _urlColumns = new DataGridViewTextBoxColumn[LINK_COUNT];

            // Index i of this array pairs with index i of urlProperties; both follow LINK_COUNT.
            var nameProperties = new PhoenixSublinkAdProperty[] { 
                PhoenixSublinkAdProperty.Sublink1, 
                PhoenixSublinkAdProperty.Sublink2,
                PhoenixSublinkAdProperty.Sublink3,
                PhoenixSublinkAdProperty.Sublink4,
                PhoenixSublinkAdProperty.Sublink5};

            var urlProperties = new PhoenixSublinkAdProperty[] { 
                PhoenixSublinkAdProperty.Sublink1URL, 
                PhoenixSublinkAdProperty.Sublink2URL,
                PhoenixSublinkAdProperty.Sublink3URL,
                PhoenixSublinkAdProperty.Sublink4URL,
                PhoenixSublinkAdProperty.Sublink5URL};

            for (int i = 0; i < LINK_COUNT; i++)
            {
                _nameColumns[i] = CreateEditorTextBoxColumn();
                // The enum member name is the column key that FillGridViewCell, EnterCell and
                // TryGetEditedValue parse back.
                _nameColumns[i].Name = nameProperties[i].ToString();

                _urlColumns[i] = CreateEditorTextBoxColumn();
                _urlColumns[i].Name = urlProperties[i].ToString();

                SetSublinkNameColumnAttributes(_nameColumns[i]);
                SetSublinkURLColumnAttributes(_urlColumns[i]);

                // Adds the columns as pairs: Sublink1, Sublink1URL, Sublink2, Sublink2URL and so
                // on.
                gridColumns.Add(_nameColumns[i]);
                gridColumns.Add(_urlColumns[i]);
            }

            // Read-only; FillGridViewCell fills it with the status text from MaterialStatusEngine.
            _columnStatus = new DataGridViewTextBoxColumn()
            {
                HeaderCell = new SageGridViewColumnFilterHeaderCell(),
                Name = PhoenixSublinkAdProperty.SublinkAdStatus.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = 90
            };
            gridColumns.Add(_columnStatus);

            // Editable combo column whose items ShowEditControl supplies from
            // PhoenixObjectUtils.PAUSED.
            _columnPaused = new EditorGridViewComboxEditButtonColumn()
            {
                HeaderCell = new SageGridViewColumnFilterHeaderCell(),
                Name = PhoenixSublinkAdProperty.Pause.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                Width = 90
            };
            gridColumns.Add(_columnPaused);

            // The texts are set here because SetAllColumnsText needs the column fields just
            // created.
            SetAllColumnsText();
        }

        /// <summary>
        /// Also called on a culture change. Header and tooltip get the same localized text, and Tag
        /// carries the localized filter field name for each column.
        /// </summary>
        private void SetAllColumnsText()
        {
            var texts = new string[] {
                SR.Sublink_Column_Name1,
                SR.Sublink_Column_Name2,
                SR.Sublink_Column_Name3,
                SR.Sublink_Column_Name4,
                SR.Sublink_Column_Name5};

            var urlTexts = new string[] {
                SR.Sublink_Column_Url1,
                SR.Sublink_Column_Url2,
                SR.Sublink_Column_Url3,
                SR.Sublink_Column_Url4,
                SR.Sublink_Column_Url5};

            var filterColumnNames = new string[] {
                SR.Filter_FieldObject_Sublink1,
                SR.Filter_FieldObject_Sublink2,
                SR.Filter_FieldObject_Sublink3,
                SR.Filter_FieldObject_Sublink4,
                SR.Filter_FieldObject_Sublink5};

            var filterURLColumnNames = new string[] {
                SR.Filter_FieldObject_Sublink1_URL,
                SR.Filter_FieldObject_Sublink2_URL,
                SR.Filter_FieldObject_Sublink3_URL,
                SR.Filter_FieldObject_Sublink4_URL,
                SR.Filter_FieldObject_Sublink5_URL};

            for (int i = 0; i < LINK_COUNT; i++)
            {
                _nameColumns[i].ToolTipText = _nameColumns[i].HeaderText = texts[i];
                _urlColumns[i].ToolTipText = _urlColumns[i].HeaderText = urlTexts[i];

                _nameColumns[i].Tag = filterColumnNames[i];
                _urlColumns[i].Tag = filterURLColumnNames[i];
            }

            _columnStatus.ToolTipText = _columnStatus.HeaderText = SR.Sublink_Column_Status;
            _columnStatus.Tag = SR.Filter_FieldObject_Sublink_Status;

            _columnPaused.ToolTipText = _columnPaused.HeaderText = SR.Sublink_Column_Paused;
            _columnPaused.Tag = SR.Filter_FieldObject_Paused;
        }
        #endregion

        #region Method: MenuItem
        /// <summary>
        /// Menu order is add, delete, separator, validate, revert. The validate item uses its own
        /// click handler rather than a command, and the base builds its part after these items are
        /// in place.
        /// </summary>
        protected override void BuildMenuItem()
        {
            ContentContextMenuStrip.Items.Clear();

            _menuItemAdd = CreateEditMenuItem(ContextMenuImage.EditorGridView_NewOBject_16, SEMObjectDesignUtils.ADD_SUBLINK_AD_COMMAND);
            _menuItemDelete = CreateEditMenuItem(ContextMenuImage.EditorGridView_DeleteObject_16, SEMObjectDesignUtils.DELETE_SUBLINK_AD_COMMAND);
            _menuItemValidation = new ToolStripMenuItem()
            {
                Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.EditorGridView_ValidateGrid_16]
            };
            _menuItemValidation.Click += new EventHandler(validationSEMObjectMenu_Click);
            _menuItemRevert = CreateEditMenuItem(ContextMenuImage.EditorGridView_Revert_16, SEMObjectDesignUtils.REVERT_SUBLINK_AD_COMMAND);

            // Needs every item created above, since it assigns each one's Text.
            SetAllMenuItemsText();

            ContentContextMenuStrip.Items.Add(_menuItemAdd);
            ContentContextMenuStrip.Items.Add(_menuItemDelete);
            ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            ContentContextMenuStrip.Items.Add(_menuItemValidation);
            ContentContextMenuStrip.Items.Add(_menuItemRevert);

            base.BuildMenuItem();
        }

        private void SetAllMenuItemsText()
        {
            _menuItemAdd.Text = SR.Sublink_ToolStrip_Add;
            _menuItemDelete.Text = SR.Sublink_ToolStrip_Delete;
            _menuItemValidation.Text = SR.Sublink_ToolStrip_Validate;
            _menuItemRevert.Text = SR.Sublink_ToolStrip_Revert;
        }

        /// <summary>
        /// Validation enablement is set after the base's status update, from CanValidate.
        /// </summary>
        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();
            _menuItemValidation.Enabled = this.CanValidate();
        }

        protected override bool OnCheckShowPerformance()
        {
            return false;
        }
        #endregion

        #region Method: Gridview
        /// <summary>
        /// Leaves e.Value unset when the row is out of range, is not a PhoenixSublinkAd, lacks a
        /// parent or grandparent, or the column name is not a property member. Property members
        /// without a case here are also left unset.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            PhoenixSublinkAd sublink = null;
            if (SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                sublink = SEMObjectCollection[e.RowIndex] as PhoenixSublinkAd;
            }

            string editingColumnName = GridView.Columns[e.ColumnIndex].Name;
            if (sublink != null
                &&  sublink.Parent != null
                &&  sublink.Parent.Parent != null
                &&  Enum.IsDefined(typeof(PhoenixSublinkAdProperty), editingColumnName))
            {
                PhoenixSublinkAdProperty roundUrlAdColumn = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), editingColumnName);

                switch (roundUrlAdColumn)
                {
                    case PhoenixSublinkAdProperty.LocalState:
                        LocalStateCellNeedValue(e, sublink);
                        break;
                    case PhoenixSublinkAdProperty.LocalStatus:
                        LocalStatusCellNeedValue(e, sublink);
                        break;
                    case PhoenixSublinkAdProperty.Sublink1:
                        e.Value = sublink.Sublink1;
                        break;
                    case PhoenixSublinkAdProperty.Sublink2:
                        e.Value = sublink.Sublink2;
                        break;
                    case PhoenixSublinkAdProperty.Sublink3:
                        e.Value = sublink.Sublink3;
                        break;
                    case PhoenixSublinkAdProperty.Sublink4:
                        e.Value = sublink.Sublink4;
                        break;
                    case PhoenixSublinkAdProperty.Sublink5:
                        e.Value = sublink.Sublink5;
                        break;
                    case PhoenixSublinkAdProperty.Sublink1URL:
                        e.Value = sublink.Sublink1URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink2URL:
                        e.Value = sublink.Sublink2URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink3URL:
                        e.Value = sublink.Sublink3URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink4URL:
                        e.Value = sublink.Sublink4URL;
                        break;
                    case PhoenixSublinkAdProperty.Sublink5URL:
                        e.Value = sublink.Sublink5URL;
                        break;
                    case PhoenixSublinkAdProperty.SublinkAdStatus:
                        e.Value = MaterialStatusEngine.GetSublinkAdStatusText(sublink.SublinkAdStatus);
                        break;
                    case PhoenixSublinkAdProperty.Pause:
                        // The nullable Pause is converted to its display text.
                        e.Value = PhoenixObjectUtils.GetPaused((bool?)sublink.Pause);
                        break;
                    case PhoenixSublinkAdProperty.CampaignName:
                        // The campaign is the parent of the sublink's ad group.
                        e.Value = (sublink.Parent.Parent.Name);
                        break;
                    case PhoenixSublinkAdProperty.AdGroupName:
                        e.Value = (sublink.Parent.Name);
                        break;
                    case PhoenixSublinkAdProperty.AdGroupStatus:
                        // Reads the status through ParentAdGroup rather than through Parent.
                        e.Value = MaterialStatusEngine.GetAdGroupStatusText(sublink.ParentAdGroup.Status);
                        break;
                }

            }
        }

        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            base.PushCellValue(e);
        }
        /// <summary>
        /// Only columns named after a property update _editProperty; other columns leave it as it
        /// was.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            if (Enum.IsDefined(typeof(PhoenixSublinkAdProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                _editProperty = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), GridView.Columns[e.ColumnIndex].Name);
            }

        }
        /// <summary>
        /// The combo list is cleared on every show, so only the Pause column ends up with items.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboxControl)
            {
                DataGridViewComboxControl ctlCombox = e.Control as DataGridViewComboxControl;
                ctlCombox.Items.Clear();
                if (_editProperty != null)
                {
                    switch (_editProperty.Value)
                    {
                        case PhoenixSublinkAdProperty.Pause:
                            ctlCombox.Items.AddRange(PhoenixObjectUtils.PAUSED);
                            break;
                    }
                }
            }
        }

		/// <summary>
		/// Returns true when the normalized value differs and should be pushed, with propertyName
		/// set to the enum member name. The column name must be a property member, or Enum.Parse
		/// throws, and the row must hold a PhoenixSublinkAd. Other columns return false with a null
		/// value.
		/// </summary>
		protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = null;
			string editingColumnName = GridView.Columns[columnIndex].Name;

            PhoenixSublinkAdProperty sublinkColumn = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), editingColumnName);
			propertyName = sublinkColumn.ToString();

            PhoenixSublinkAd sublink  = SEMObjectCollection[rowIndex] as PhoenixSublinkAd;
            cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
            switch (sublinkColumn)
            {
                case PhoenixSublinkAdProperty.Sublink1:
                    return CheckPushSublinkName(sublink.Sublink1, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink2:
                    return CheckPushSublinkName(sublink.Sublink2, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink3:
                    return CheckPushSublinkName(sublink.Sublink3, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink4:
                    return CheckPushSublinkName(sublink.Sublink4, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink5:
                    return CheckPushSublinkName(sublink.Sublink5, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink1URL:
                    return CheckPushSublinkUrl(sublink.Sublink1URL, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink2URL:
                    return CheckPushSublinkUrl(sublink.Sublink2URL, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink3URL:
                    return CheckPushSublinkUrl(sublink.Sublink3URL, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink4URL:
                    return CheckPushSublinkUrl(sublink.Sublink4URL, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Sublink5URL:
                    return CheckPushSublinkUrl(sublink.Sublink5URL, cellValue, out propertyValue);

                case PhoenixSublinkAdProperty.Pause:
                    propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                    // propertyValue is unboxed as bool, and a current Pause of null always counts
                    // as a change.
                    return sublink.Pause != (bool)propertyValue || sublink.Pause == null;
            }

            return false;
        }

        private bool CheckPushSublinkName(string originValue, string cellValue, out object pushValue)
        {
            return CheckPushValue(originValue, cellValue, out pushValue, 16);
        }

        /// <summary>
        /// The http prefix is added before truncation, so it counts toward the 1024 limit.
        /// </summary>
        private bool CheckPushSublinkUrl(string originValue, string cellValue, out object pushValue)
        {
            cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
            return CheckPushValue(originValue, cellValue, out pushValue, 1024);
        }

        /// <summary>
        /// Truncates and then compares ordinally. For example, a 20-character name is cut to its
        /// first 16 characters and is pushed only if those differ from originValue.
        /// </summary>
        private bool CheckPushValue(string originValue, string cellValue, out object pushValue, int maxLength)
        {
            if (cellValue.Length > maxLength)
                cellValue = cellValue.Substring(0, maxLength);

            pushValue = cellValue;
            return originValue != cellValue;
        }
        #endregion
    }
}
