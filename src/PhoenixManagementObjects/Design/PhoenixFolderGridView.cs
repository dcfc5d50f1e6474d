/*
 * Shows PhoenixFolder objects in a grid and fills each cell on request. The value comes from
 * SEMObjectCollection by row index, and the column's Name is matched to a PhoenixFolderProperty
 * member to pick the field. BuildColumns creates the editable name column and two read-only count
 * columns and keeps them in folderColumns. BuildMenuItem creates the add and delete menu items.
 * The culture handler later rewrites the text of those columns and items, so it relies on both
 * builders having run. Only the name can be edited: TryGetEditedValue normalizes it, rejects it
 * over a byte limit, and reports a change only when it differs from the stored name.
 */
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixFolderGridView : PhoenixDataGridViewBase
    {
        /// <summary>
        /// Property of the column most recently entered. EnterCell sets it only when that column's
        /// name is a PhoenixFolderProperty member; otherwise it keeps its previous value.
        /// </summary>
        private PhoenixFolderProperty editProperty;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;

        /// <summary>
        /// Holds the name, monitor count and local monitor count columns, in that order.
        /// CultureChangedHandler relocalizes them by index 0, 1 and 2, so reordering this array
        /// means changing that handler too. It stays null until BuildColumns runs.
        /// </summary>
        private DataGridViewColumn[] folderColumns;

        /// <summary>
        /// Chains to the main constructor with no parent and an empty filter.
        /// </summary>
        public PhoenixFolderGridView()
            : this(null, string.Empty)
        {
        }

        public PhoenixFolderGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.PhoenixFolder, null, parent, filter)
        {
            SubscribeCultureChangedEvent();
        }

        //quick editor...
        public PhoenixFolderGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixFolder, null) {
                SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// The handler is removed when the grid is disposed, and again here in the finalizer.
        /// </summary>
        ~PhoenixFolderGridView()
        {
            UnsubscribeCultureChangedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton's event holds a delegate to this grid. Removing it stops the
                // shared instance from keeping a disposed grid alive and calling into it on the
                // next culture change.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // A new delegate over the same method and target compares equal to the one that was
            // added, so this removes the earlier subscription. Removing a handler that is not
            // present does nothing.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The columns exist only after BuildColumns has run. The name column's Tag is reset as
            // well, because it carries localized filter field text and not just display text.
            if (folderColumns != null) {
                DataGridViewColumn column = folderColumns[0];
                column.Tag = SR.Filter_FieldObject_FolderName;
                column.HeaderText = SR.Folder_Column_Name;
                column.ToolTipText = SR.Folder_Column_Name;

                column = folderColumns[1];
                column.HeaderText = SR.Folder_Column_KeywordCount;
                column.ToolTipText = SR.Folder_ToolTip_KeywordCount;

                column = folderColumns[2];
                column.HeaderText = SR.Folder_Column_LocalKeywordCount;
                column.ToolTipText = SR.Folder_ToolTip_LocalKeywordCount;
            }
            
            addMenuItem.Text = SR.Folder_ToolStrip_Add;
            deleteMenuItem.Text = SR.Folder_ToolStrip_Delete;

            this.ChangeHeaderContextMenuText();
            // Redrawing is skipped while the grid is hidden; the new header and menu text is
            // already stored on the columns and items.
            if (this.Visible)
            {
                this.RepaintGrid();
            }
        }

        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Columns whose names are not PhoenixFolderProperty members, such as base or
            // performance columns, leave editProperty unchanged.
            if (Enum.IsDefined(typeof(PhoenixFolderProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                this.editProperty = (PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), this.GridView.Columns[e.ColumnIndex].Name);
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Cleared first so that calling BuildColumns again does not duplicate columns. The
            // base's required columns come first, then the three folder columns, then the
            // performance columns.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            DataGridViewTextBoxColumn tagColumn = new EditorGridViewTextBoxEditButtonColumn();
            // The filter header cell is used only when the grid is built with filtering included.
            if (isIncludeFilterGridView) {
                tagColumn.HeaderCell = new SageGridViewColumnFilterHeaderCell();
            }
            tagColumn.Tag = SR.Filter_FieldObject_FolderName;
            tagColumn.Name = PhoenixFolderProperty.Name.ToString();
            tagColumn.ToolTipText = tagColumn.HeaderText = SR.Folder_Column_Name;
            tagColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            tagColumn.ReadOnly = false;
            // Limits typing to 30 characters. TryGetEditedValue separately rejects names whose
            // byte count is over 30, so a name with fewer characters can still be refused.
            tagColumn.MaxInputLength = 30;
            
            gridColumns.Add(tagColumn);

            DataGridViewTextBoxColumn monitorCountColumn = new DataGridViewTextBoxColumn();
            monitorCountColumn.Name = PhoenixFolderProperty.MonitorCount.ToString();
            monitorCountColumn.HeaderText = SR.Folder_Column_KeywordCount;
            monitorCountColumn.ToolTipText = SR.Folder_ToolTip_KeywordCount;
            monitorCountColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // The count columns are display only: ReadOnly blocks typing, and the default branch
            // of TryGetEditedValue returns false for them.
            monitorCountColumn.ReadOnly = true;
            monitorCountColumn.MaxInputLength = 4;

            gridColumns.Add(monitorCountColumn);

            DataGridViewTextBoxColumn localMonitorCountColumn = new DataGridViewTextBoxColumn();
            localMonitorCountColumn.Name = PhoenixFolderProperty.LocalMonitorCount.ToString();
            localMonitorCountColumn.HeaderText = SR.Folder_Column_LocalKeywordCount;
            localMonitorCountColumn.ToolTipText = SR.Folder_ToolTip_LocalKeywordCount;
            localMonitorCountColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            localMonitorCountColumn.ReadOnly = true;
            localMonitorCountColumn.MaxInputLength = 4;

            gridColumns.Add(localMonitorCountColumn);

            folderColumns = new DataGridViewColumn[] { tagColumn, monitorCountColumn, localMonitorCountColumn };

            //加入性能数据列...
            AppentPerformanceColumns();

            return gridColumns.ToArray();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills its own columns first. The switch below handles only columns named
            // after PhoenixFolderProperty members and leaves other cells as the base set them.
            base.FillGridViewCell(e);

            PhoenixFolder folder = null;
            // Guards against a row index past the end of the collection. An entry that is not a
            // PhoenixFolder leaves folder null, so no folder value is written.
            if (this.SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && this.SEMObjectCollection[e.RowIndex] is PhoenixFolder)
            {
                folder = this.SEMObjectCollection[e.RowIndex] as PhoenixFolder;
            }

            if (folder != null && Enum.IsDefined(typeof(PhoenixFolderProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                PhoenixFolderProperty property = (PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), this.GridView.Columns[e.ColumnIndex].Name);
                switch (property)
                {
                    case PhoenixFolderProperty.LocalState:
                        string localStateString;
                        e.Value = GetImageAndToolTipByState(folder.LocalState, out localStateString);
                        DataGridViewRow row = GridView.Rows[e.RowIndex];  //发布状态与显示状态顺序相反
                        row.Cells[e.ColumnIndex].ToolTipText = localStateString;
                        // Row style follows the local status: a Deleted folder gets the deleted
                        // style, and any other status is styled as New.
                        if (folder.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.New);
                        }
                        break;
                    case PhoenixFolderProperty.LocalStatus:

                        string localStatusString;
                        e.Value = GetImageAndToolTipByLocalStatus(folder.LocalStatus, out localStatusString);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = localStatusString;
                        break;
                    case PhoenixFolderProperty.Name:
                        e.Value = folder.Name;
                        break;
                    case PhoenixFolderProperty.MonitorCount:
                        // The counts are turned into strings for the text box cells.
                        e.Value = folder.MonitorCount.ToString();
                        break;
                    case PhoenixFolderProperty.LocalMonitorCount:
                        e.Value = folder.LocalMonitorCount.ToString();
                        break;
                }
            }
        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // Set first so the out value is assigned on every return path, including rejection.
            propertyValue = string.Empty;
            // Only Name is editable here; every other property falls to the default branch and
            // returns false.
            PhoenixFolderProperty property = (PhoenixFolderProperty)Enum.Parse(typeof(PhoenixFolderProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            PhoenixFolder folder = this.SEMObjectCollection[rowIndex] as PhoenixFolder;
            switch (property)
            {
                case PhoenixFolderProperty.Name:
                    // Normalization happens before both the byte check and the comparison, so text
                    // that differs only before normalization counts as unchanged. For example, if
                    // GetByteCount returns 31 the edit is rejected, and if the normalized text
                    // equals folder.Name the method returns false.
                    cellValue = PhoenixObjectUtils.NormalizedString(cellValue);
                    if (PhoenixObjectUtils.GetByteCount(cellValue) > 30)
                    {
                        return false;
                    }
                    propertyValue = cellValue;
                    return folder.Name != cellValue;
                default:
                    return false;
            }
        }

        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl comboxControl = e.Control as DataGridViewComboxControl;
            if (comboxControl != null)
            {
                // Folder columns are text columns, so any combo box editor that appears is emptied
                // rather than filled.
                comboxControl.Items.Clear();
            }
        }

        protected override void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSemObject)
        {
            PhoenixAccount account = parent as PhoenixAccount;
            // The parent is treated as a PhoenixAccount, and the new folders are appended to its
            // Folders list.
            account.Folders.AddRange(defaultSemObject);
        }

        protected override void BuildMenuItem()
        {
            // Cleared so that rebuilding the menu does not leave duplicate items.
            this.ContentContextMenuStrip.Items.Clear();

            this.addMenuItem = new TraceToolStripMenuItem("PhoenixFolderGridView->addMenuItem");
            this.addMenuItem.Text = SR.Folder_ToolStrip_Add;
            this.addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddFolder];
            this.addMenuItem.ToolTipText = SR.Folder_ToolStrip_Add;
            // Binds the item to ADD_FOLDER_COMMAND through the command service; the delete item
            // below is bound to DELETE_FOLDER_COMMAND the same way.
            commandService.AddUICommand(this.addMenuItem, SEMObjectDesignUtils.ADD_FOLDER_COMMAND);

            this.deleteMenuItem = new TraceToolStripMenuItem("PhoenixFolderGridView->deleteMenuItem");
            this.deleteMenuItem.Text = SR.Folder_ToolStrip_Delete;
            this.deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DeleteFolder];
            this.deleteMenuItem.ToolTipText = SR.Folder_ToolStrip_Delete;
            commandService.AddUICommand(this.deleteMenuItem, SEMObjectDesignUtils.DELETE_FOLDER_COMMAND);

            this.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            this.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);

            BuildMenuItemNotCut();
        }

        protected override void SetMenuItemStatus()
        {
            base.SetMenuItemStatus();

            // The base sets the other items first. Delete is then enabled or disabled by CanDelete
            // on every status update.
            this.deleteMenuItem.Enabled = this.CanDelete();
        }
    }
}
