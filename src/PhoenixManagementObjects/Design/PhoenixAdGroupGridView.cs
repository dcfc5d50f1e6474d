 /*
  * Shows Phoenix ad groups in an editable grid built on PhoenixDataGridViewBase. It defines the
  * columns, fills cells on demand and turns edited cell text into property name and value pairs.
  * The base class drives the flow: columns created in BuildColumns are identified by their
  * PhoenixAdGroupProperty name in FillGridViewCell and TryGetEditedValue, and EnterCell records
  * the focused column's property so ShowEditControl can fill the pause combo box. The exclude-word
  * column is edited through a dialog whose handler stores the result in the cell Tag and sets
  * isExactNegativeWord, which the next TryGetEditedValue call reads and clears. Column headers and
  * menu text follow culture changes through a handler subscribed in the constructors and removed
  * on dispose or finalization.
  */
 using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.Extension;
using GarveRel.Shared.TraceControl;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.SEMObjectManagement;


namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixAdGroupGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Property of the last entered column whose name matches a PhoenixAdGroupProperty member;
        /// null until such a column is entered, and left unchanged when a column with any other
        /// name is entered.
        /// </summary>
        private PhoenixAdGroupProperty? editProperty = null;

        private ToolStripMenuItem addMenuItem;

        private ToolStripMenuItem deleteMenuItem;
        
        private ToolStripMenuItem validationMenuItem;

        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// Set after the exclude-word dialog returns OK; while true, TryGetEditedValue reports the
        /// edit under the name "ExactNegativeWord" instead of ExcludeWord, then clears it.
        /// </summary>
        private bool isExactNegativeWord;

        /// <summary>
        /// Chains to the parent and filter constructor with a null parent and an empty filter, so
        /// this constructor also subscribes to culture changes.
        /// </summary>
        public PhoenixAdGroupGridView()
            : this(null, string.Empty)
        {
            isExactNegativeWord = false;
        }

        public PhoenixAdGroupGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixAdGroup, null, parent, filter)
        {
            isExactNegativeWord = false;
            SubscribeCultureChangedEvent();
        }

        public PhoenixAdGroupGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixAdGroup, null)
        {
            isExactNegativeWord = false;
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Removes the culture handler when the instance is finalized without having been disposed.
        /// </summary>
        ~PhoenixAdGroupGridView()
        {
            UnsubscribeCultureChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes only on explicit disposal; the finalizer handles the other path, then
            // the base releases its own resources.
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        #region Culture Change Event Process
        private void UnsubscribeCultureChangedEvent()
        {
            // Removing through a new delegate instance works because delegate equality compares
            // target and method, so it matches the instance added in SubscribeCultureChangedEvent.
            global::GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            global::GarveRel.Shared.CultureChanger.CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Reapplies localized texts; relies on BuildMenuItem having already created the four menu
        /// items it renames.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            UpdateColumnsText();
            validationMenuItem.Text = SR.AdGroup_ToolStrip_Validate;
            revertMenuItem.Text = SR.AdGroup_ToolStrip_Revert;
            addMenuItem.Text = SR.AdGroup_ToolStrip_Add;
            deleteMenuItem.Text = SR.AdGroup_ToolStrip_Delete;
            ChangeHeaderContextMenuText();
            // A hidden grid skips the repaint; only a visible grid is redrawn immediately.
            if (Visible)
            {
                RepaintGrid();                
            }
        }
        #endregion

        #region Event process
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Enum.IsDefined with a string checks for an exact, case-sensitive member name, so
            // only columns named after PhoenixAdGroupProperty members update editProperty.
            if (Enum.IsDefined(typeof(PhoenixAdGroupProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected override void CellDoubleClick(DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region Build Columns
        /// <summary>
        /// Clears ColumnTypeDict and gridColumns first so repeated builds do not duplicate columns.
        /// Order is the required columns, the five ad group columns, then parent campaign and
        /// performance columns; UpdateColumnsText runs last so every added column gets its
        /// localized header.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            ColumnTypeDict.Clear();
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            //> Text
            var columnTextButton = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(columnTextButton);
            columnTextButton.Name = PhoenixAdGroupProperty.AdGroupName.ToString();
            columnTextButton.SortMode = DataGridViewColumnSortMode.Automatic;
            columnTextButton.ReadOnly = false;
            // The frozen name column stays visible during horizontal scrolling; typing in the
            // editor is limited to 30 characters.
            columnTextButton.Frozen = true;
            columnTextButton.Resizable = DataGridViewTriState.True;
            columnTextButton.MaxInputLength = 30;
            ColumnTypeDict.Add(columnTextButton, ObjectColumnType.AdGroupName);
            gridColumns.Add(columnTextButton);

            //>Campaign Group Status
            var columnGroupStatus = new DataGridViewTextBoxColumn();
            SetColumnFilterHeader(columnGroupStatus);
            columnGroupStatus.Name = PhoenixAdGroupProperty.Status.ToString();
            columnGroupStatus.SortMode = DataGridViewColumnSortMode.Automatic;
            // Status is display-only; FillGridViewCell converts it to text through
            // MaterialStatusEngine.
            columnGroupStatus.ReadOnly = true;
            columnGroupStatus.Width = 130;
            ColumnTypeDict.Add(columnGroupStatus, ObjectColumnType.AdGroupStatus);
            gridColumns.Add(columnGroupStatus);

            //>Pause
            var columnStatus = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewComboxEditButtonColumn();
            SetColumnFilterHeader(columnStatus);
            columnStatus.Name = PhoenixAdGroupProperty.Pause.ToString();
            columnStatus.SortMode = DataGridViewColumnSortMode.Automatic;
            columnStatus.ReadOnly = false;
            columnStatus.Width = 90;
            ColumnTypeDict.Add(columnStatus, ObjectColumnType.CommonPaused);
            gridColumns.Add(columnStatus);

            //>Max Price
            var columnMaxPrice = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            SetColumnFilterHeader(columnMaxPrice);
            columnMaxPrice.Name = PhoenixAdGroupProperty.MaxPrice.ToString();
            columnMaxPrice.SortMode = DataGridViewColumnSortMode.Automatic;
            columnMaxPrice.ReadOnly = false;
            columnMaxPrice.MaxInputLength = 10;
            ColumnTypeDict.Add(columnMaxPrice, ObjectColumnType.AdGroupMaxPrice);
            gridColumns.Add(columnMaxPrice);

            //>Exclude
            var columnExcludeWord = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxEditButtonColumn();
            // This column gets no filter header and is read-only, so its value changes only
            // through ExcludeKeywordClickEventHandler, wired as the edit button handler.
            columnExcludeWord.Name = PhoenixAdGroupProperty.ExcludeWord.ToString();
            columnExcludeWord.SortMode = DataGridViewColumnSortMode.Automatic;
            columnExcludeWord.ReadOnly = true;
            columnExcludeWord.EditButtonClickHandler = ExcludeKeywordClickEventHandler;
            columnExcludeWord.Width = 90;
            ColumnTypeDict.Add(columnExcludeWord, ObjectColumnType.AdGroupExcludeWord);
            gridColumns.Add(columnExcludeWord);

            AppendParentCampaignColumns();
            AppentPerformanceColumns();
            UpdateColumnsText();
            return gridColumns.ToArray();
        }

        protected override void UpdateColumnsVisible()
        {
            UpdateParentCampaignColumnsVisible();
            base.UpdateColumnsVisible();
        }
        #endregion

        #region Control Value Change For EditorGridViewTextBoxFilterColumn
        /// <summary>
        /// Opens the editor for the selected object's active item, which must be a PhoenixAdGroup,
        /// preloaded with its exclude and exact negative words. On any result but OK the cell is
        /// left as it was; the method returns 0 in both cases.
        /// </summary>
        private int ExcludeKeywordClickEventHandler(int columnIndex, int rowIndex)
        {
            PhoenixAdGroup phoenixAdGroup = selectedObject.ActiveObject as PhoenixAdGroup;
            using (var exclueWordForm = new PhoenixExcludeKeywordEditor(phoenixAdGroup.ExcludeWord,phoenixAdGroup.ExactNegativeWord))
            {
                DialogResult result = exclueWordForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    GridView[columnIndex, rowIndex].Tag = exclueWordForm.ExcludeWords;
                    GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetExcludeWordDisplayText(exclueWordForm.ExcludeWords, exclueWordForm.ExactNegativeWord);
                  
                    // Marks that the pending edit of this cell concerns exact negative words;
                    // TryGetEditedValue consumes the flag.
                    isExactNegativeWord = true;
                    GridView[columnIndex, rowIndex].Tag = exclueWordForm.ExactNegativeWord;
                    GridView[columnIndex, rowIndex].Value = PhoenixObjectUtils.GetExcludeWordDisplayText(exclueWordForm.ExcludeWords, exclueWordForm.ExactNegativeWord);  
                }                  
            }

            return 0;
        }
        #endregion

        #region Fill Data For Cell
        /// <summary>
        /// The base fills common cells first; rows beyond the collection or holding a
        /// non-PhoenixAdGroup object keep whatever value the base set.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);
            PhoenixAdGroup ad = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is PhoenixAdGroup)
            {
                ad = SEMObjectCollection[e.RowIndex] as PhoenixAdGroup;
            }

            // Skips ad groups without a parent, because the campaign name column reads from the parent.
            // Also skips columns whose name is not a PhoenixAdGroupProperty.
            if (ad != null && ad.Parent != null && (Enum.IsDefined(typeof(PhoenixAdGroupProperty), GridView.Columns[e.ColumnIndex].Name)))
            {
                var cellProperty = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), GridView.Columns[e.ColumnIndex].Name);
                switch (cellProperty)
                {
                    case PhoenixAdGroupProperty.LocalState:
                        LocalStateCellNeedValue(e,ad);
                        break;
                    case PhoenixAdGroupProperty.LocalStatus:
                        LocalStatusCellNeedValue(e, ad);
                        break;
                    case PhoenixAdGroupProperty.AdGroupName:
                        e.Value = ad.AdGroupName;
                        break;
                    case PhoenixAdGroupProperty.CampaignName:
                        e.Value = ad.Parent.Name;
                        break;
                    case PhoenixAdGroupProperty.Status:
                        e.Value = MaterialStatusEngine.GetAdGroupStatusText(ad.Status);
                        break;
                    case PhoenixAdGroupProperty.Pause:
                        e.Value = PhoenixObjectUtils.GetPaused(ad.Pause);
                        break;
                    case PhoenixAdGroupProperty.MaxPrice:
                        // A missing maximum price displays as "0.00" instead of an empty cell.
                        e.Value = ad.MaxPrice.HasValue ? PhoenixObjectUtils.GetPrice(ad.MaxPrice.Value) : "0.00";
                        break;
                    case PhoenixAdGroupProperty.ExcludeWord:
                        //增加排除否定关键词

                        if (ad.ExcludeWord.GetCount() == 0 && ad.ExactNegativeWord.GetCount() == 0)
                        {
                            e.Value = SR.ListDisplay_ExcludeWord_DefaultValue;
                        }
                        else
                        {
                            // Shows both counts separated by " ; ", for example 3 exclude words
                            // and 2 exact negative words give "3 ; 2".
                            e.Value = ad.ExcludeWord.GetCount().ToString() + " ; " + ad.ExactNegativeWord.GetCount().ToString();
                            
                        }

                        // The tooltip is refreshed on every fill so it matches the current word
                        // lists.
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = PhoenixObjectUtils.GetExcludeWordTooltips(ad.ExcludeWord, ad.ExactNegativeWord);
                        break;
                }
            }
        }
        #endregion

        #region ToolStripMenu Event
        /// <summary>
        /// Converts edited text into a property name and value and returns true only when the value
        /// differs from the ad group's current one. Enum.Parse throws if the column name is not a
        /// PhoenixAdGroupProperty member; properties not handled in the switch return false.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            var property = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            var adGroup = SEMObjectCollection[rowIndex] as PhoenixAdGroup;
            switch (property)
            {
                case PhoenixAdGroupProperty.AdGroupName:
                    {
                        // Trims, then caps the name at 80 characters; a 95-character name becomes
                        // its first 80 characters.
                        cellValue = PhoenixObjectUtils.GetTrimString(cellValue);
                        if (cellValue.Length > 80)
                        {
                            cellValue = cellValue.Substring(0, 80);
                        }
                        propertyValue = cellValue;
                        return adGroup.Name != cellValue;
                    }
                case PhoenixAdGroupProperty.MaxPrice:
                    {
                        // Unparsable text shows a currency validation error and rejects the edit
                        // by returning false.
                        if (!PhoenixObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                        {
                            ShowError(SR.Validation_Currency(SR.AdGroup_Column_MaxPrice, cellValue));
                            return false;
                        }

                        // Compares as nullable doubles, so a null current price counts as changed
                        // against any parsed value.
                        return adGroup.MaxPrice != (double?)propertyValue;
                    }
                case PhoenixAdGroupProperty.Pause:
                    {
                        // The displayed pause text is mapped back to a nullable bool before
                        // comparing.
                        propertyValue = PhoenixObjectUtils.GetPaused(cellValue);
                        return adGroup.Pause != (bool?)propertyValue;
                    }
                case PhoenixAdGroupProperty.ExcludeWord:
                    // The new word list comes from the cell Tag set by the dialog handler; a Tag
                    // that is not a string array yields null.
                    if (isExactNegativeWord == false)
                    {
                         string[] value = GridView[columnIndex, rowIndex].Tag as string[];
                        propertyValue = value;
                        return !adGroup.ExcludeWord.DeepEquals(value);
                    }
                    else
                    {
                       string[] value = GridView[columnIndex, rowIndex].Tag as string[];
                        propertyValue = value;
                        // Reports the value under the exact negative word property name, then
                        // clears the flag so later edits of this column go back to ExcludeWord.
                        propertyName = "ExactNegativeWord";

                        isExactNegativeWord = false;
                        return !adGroup.ExactNegativeWord.DeepEquals(value);
                    }
            }

            return false;
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            var comboxControl = e.Control as DataGridViewComboxControl;
            if (comboxControl != null)
            {
                // Items are cleared each time the editor shows so they do not accumulate; only the
                // Pause column receives entries.
                comboxControl.Items.Clear();
                if (editProperty != null)
                {
                    switch (editProperty)
                    {
                        case PhoenixAdGroupProperty.Pause:
                            comboxControl.Items.AddRange(PhoenixObjectUtils.PAUSED);
                            break;
                    }
                }
            }
        }
        #endregion

        #region Data
        protected override void AddSEMObject<T>(SEMObjectBase parent, T defaultSemObject)
        {
            // A new ad group under a tracked parent starts with TrackingId 0 before the base adds
            // it.
            if (parent.IsTracking)
            {
                defaultSemObject.TrackingId = 0;
            }
            base.AddSEMObject(parent, defaultSemObject);
        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Rebuilds the menu from an empty strip. Add, delete and revert are bound to commands
        /// through commandService, while validation uses a direct click handler; the base method
        /// runs after these items and the separator are added.
        /// </summary>
        protected override void BuildMenuItem()
        {
            ContentContextMenuStrip.Items.Clear();
            addMenuItem = new TraceToolStripMenuItem("PhoenixAdGroupGridView->addMenuItem");
            addMenuItem.Text = SR.AdGroup_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddToMenuItem];
            addMenuItem.ToolTipText = SR.AdGroup_ToolStrip_Add;
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.ADD_ADGROUP_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("PhoenixAdGroupGridView->deleteMenuItem");
            deleteMenuItem.Text = SR.AdGroup_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RemoveToMenuItem];
            deleteMenuItem.ToolTipText = SR.AdGroup_ToolStrip_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.DELETE_ADGROUP_COMMAND);

            validationMenuItem = new TraceToolStripMenuItem("PhoenixAdGroupGridView->validationMenuItem", SR.AdGroup_ToolStrip_Validate);
            validationMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Examine];
            validationMenuItem.Click += validationSEMObjectMenu_Click;

            revertMenuItem = new TraceToolStripMenuItem("PhoenixAdGroupGridView->revertMenuItem",SR.AdGroup_ToolStrip_Revert);
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Retract];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.REVERT_ADGROUP_COMMAND);

            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            ContentContextMenuStrip.Items.Add(validationMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);
            base.BuildMenuItem();
        }

        protected override void SetMenuItemStatus()
        {
            // Runs the base first, so the delete and validation enabled states set here override
            // anything the base assigned to them.
            base.SetMenuItemStatus();
            deleteMenuItem.Enabled = CanDelete();
            validationMenuItem.Enabled = CanValidate();
        }
        #endregion
    }
}
