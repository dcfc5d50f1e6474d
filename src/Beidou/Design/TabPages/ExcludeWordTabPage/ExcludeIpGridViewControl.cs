/*
 * Shows excluded IP addresses in a grid whose cells are filled on demand from SEMObjectCollection
 * by row index. BuildColumns adds the required columns plus IP address, campaign and ad group
 * columns, and keeps those three for GetDefaultColumns, so it must run first. Filling the
 * LocalState cell stores the IP in the row's Tag, which TryGetEditedValue reads back when it
 * checks an edited address against the IP pattern. Only IPs with New status can have their address
 * edited, through both the cell's ReadOnly flag and the edit button. The context menu binds add,
 * delete and revert items to command-service commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.LocationManagement;
using GarveRel.Search.Presentation;

using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.TraceControl;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    public class ExcludeIpGridViewControl : BeidouDataGridViewBase
    {
        #region Field
        /// <summary>
        /// Property of the most recently entered column. It stays null until a column named after a
        /// BeidouExcludeIpProperty member is entered, and it keeps its old value when other columns
        /// are entered.
        /// </summary>
        private BeidouExcludeIpProperty? editProperty;
        /// <summary>
        /// The three columns specific to this grid, set by BuildColumns and read by
        /// GetDefaultColumns.
        /// </summary>
        private DataGridViewColumn[] ExcludeIpColumns;

        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;

        #endregion


        #region Constructor
        public ExcludeIpGridViewControl(): this(null, string.Empty)
        {
        }

        public ExcludeIpGridViewControl(SEMObjectBase parent, string filter):
            base(SEMObjectDetailType.BeidouExcludeIp, null, parent, filter)
        { 
            
        }

        public ExcludeIpGridViewControl(QuickEditorSourceObject sourceObj):base(sourceObj, SEMObjectDetailType.BeidouExcludeIp, null)
        {

        }
        #endregion

        #region Override
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouExcludeIp site = null;
            // Opens the clicked IP only for a row index inside the collection; header clicks (row
            // -1) and rows past the end do nothing. The direct cast assumes the item is a
            // BeidouExcludeIp.
            if (SEMObjectCollection != null
                && e.RowIndex >= 0
                && e.RowIndex < SEMObjectCollection.Count)
            {
                site = (BeidouExcludeIp)SEMObjectCollection[e.RowIndex];
                OnNeedShowSpecifySemObject(site);
            }
        }

        protected override void BuildMenuItem()
        {
            // Cleared first so that rebuilding the menu does not add the items twice.
            ContentContextMenuStrip.Items.Clear();

            addMenuItem = new TraceToolStripMenuItem("ExcludeIpGridViewControl->addMenuItem");
            addMenuItem.Text = SR.ExcludeIp_ToolStrip_Add;
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ADD];
            addMenuItem.ToolTipText = SR.ExcludeIp_ToolStrip_Add;
            // Clicking the item runs the command registered under this key, so its action is
            // handled by the command service.
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEIP_COMMAND);


            deleteMenuItem = new TraceToolStripMenuItem("ExcludeIpGridViewControl->deleteMenuItem");
            deleteMenuItem.Text = SR.ExcludeIp_ToolStrip_Delete;
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DELETE];
            deleteMenuItem.ToolTipText = SR.ExcludeIp_ToolStrip_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEIP_COMMAND);


            revertMenuItem = new TraceToolStripMenuItem("ExcludeIpGridViewControl->revertMenuItem");
            revertMenuItem.Text = SR.ExcludeIp_ToolStrip_Revert;
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.REVERT];
            revertMenuItem.ToolTipText = SR.ExcludeIp_ToolStrip_Revert;
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEIP_COMMAND);
          


            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem); 

            BuildMenuItemNoCopyTool();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills its cells first; this method handles only columns named after
            // BeidouExcludeIpProperty members and leaves the others untouched.
            base.FillGridViewCell(e);
            BeidouExcludeIp ExcludeIp = null;
            // Rows past the end of the collection, or rows holding another type, leave ExcludeIp
            // null, so no value is set.
            if (SEMObjectCollection != null
                && e.RowIndex < SEMObjectCollection.Count
                && SEMObjectCollection[e.RowIndex] is BeidouExcludeIp)
            {
                ExcludeIp = SEMObjectCollection[e.RowIndex] as BeidouExcludeIp;
            }

            if (ExcludeIp != null
                && Enum.IsDefined(typeof(BeidouExcludeIpProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                var currentParseResult = (BeidouExcludeIpProperty)Enum.Parse(typeof(BeidouExcludeIpProperty),
                    GridView.Columns[e.ColumnIndex].Name);

                switch (currentParseResult)
                {
                    case BeidouExcludeIpProperty.Name:
                        e.Value = ExcludeIp.Name;
                        var currentCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // Only a New IP keeps its address cell editable; the row may hold another
                        // IP after a sort or refresh, so the cell follows the IP shown now.
                        if (currentCell.ReadOnly != (ExcludeIp.LocalStatus != SEMObjectStatus.New))
                        {
                            currentCell.ReadOnly = ExcludeIp.LocalStatus != SEMObjectStatus.New;   
                        }
                        break;
                    case BeidouExcludeIpProperty.CampaignName:
                        // The campaign name appears only when the IP has both a parent and a
                        // grandparent; otherwise the cell is blank.
                        e.Value = ExcludeIp.Parent != null && ExcludeIp.Parent.Parent != null
                            ?  ExcludeIp.CampaignName : null;
                        break;

                    case BeidouExcludeIpProperty.AdgroupName:
                        e.Value = ExcludeIp.Parent != null ? ExcludeIp.AdgroupName : null;
                        break;

                    case BeidouExcludeIpProperty.LocalState:
                        {
                            string toolTip;
                            e.Value = GetImageAndToolTipByState(ExcludeIp.LocalState, out toolTip);
                            var row = GridView.Rows[e.RowIndex];
                            row.Cells[e.ColumnIndex].ToolTipText = toolTip;
                            // Tag links the row to the IP it shows now. TryGetEditedValue reads it
                            // back, so this cell must have been filled for the row before an edit
                            // is handled.
                            row.Tag = ExcludeIp;
                            // Every status other than Deleted is styled as None, so the row's look
                            // follows whichever IP the row currently shows.
                            if (ExcludeIp.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                            }
                            else
                            {
                                SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.None);
                            }
                        }
                        break;

                    case BeidouExcludeIpProperty.LocalStatus:
                        {
                            string toolTip;
                            e.Value = GetImageAndToolTipByLocalStatus(ExcludeIp.LocalStatus, out toolTip);
                            GridView[e.ColumnIndex, e.RowIndex].ToolTipText = toolTip;
                        }
                        break;          
                }
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            EditorGridViewTextBoxEditButtonColumn editorKeywordStatusColumn =
                new EditorGridViewTextBoxEditButtonColumn();
            // The column name must equal the enum member name, because filling, entering and edit
            // handling all parse the column name back into BeidouExcludeIpProperty.
            editorKeywordStatusColumn.Name = BeidouExcludeIpProperty.Name.ToString();
            editorKeywordStatusColumn.ToolTipText = editorKeywordStatusColumn.HeaderText = "IP地址";
            editorKeywordStatusColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            editorKeywordStatusColumn.ReadOnly = false;
            editorKeywordStatusColumn.Width = 300;
            // Fifteen characters is the length of the longest dotted IPv4 address,
            // 255.255.255.255.
            editorKeywordStatusColumn.MaxInputLength = 15; 
            editorKeywordStatusColumn.ShowEditButtonFuncHandler = ShowKeywordNameEditButton;
            gridColumns.Add(editorKeywordStatusColumn);

            EditorGridViewTextBoxColumn editorCampaignNameColumn =
                new EditorGridViewTextBoxColumn();
            // The campaign and ad group columns are read-only filter columns, and their Tag
            // carries the matching BeidouConditionObject value.
            editorCampaignNameColumn.IsFilterColumn = true;
            editorCampaignNameColumn.Name = BeidouExcludeIpProperty.CampaignName.ToString();
            editorCampaignNameColumn.ToolTipText = editorCampaignNameColumn.HeaderText = SR.QTWord_Column_CampaignName;
            editorCampaignNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            editorCampaignNameColumn.ReadOnly = true;
            editorCampaignNameColumn.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(editorCampaignNameColumn);

            EditorGridViewTextBoxColumn editorAdgroupNameColumn =
                new EditorGridViewTextBoxColumn();
            editorAdgroupNameColumn.IsFilterColumn = true;
            editorAdgroupNameColumn.Name = BeidouExcludeIpProperty.AdgroupName.ToString();
            editorAdgroupNameColumn.ToolTipText = editorAdgroupNameColumn.HeaderText = SR.QTWord_Column_AdgroupName;
            editorAdgroupNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            editorAdgroupNameColumn.ReadOnly = true;
            editorAdgroupNameColumn.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(editorAdgroupNameColumn);




            // Kept apart from gridColumns so that GetDefaultColumns can add these three after the
            // required columns, which it lists separately.
            ExcludeIpColumns = new DataGridViewColumn[]
                  {
                     editorKeywordStatusColumn,  
                     editorCampaignNameColumn, 
                     editorAdgroupNameColumn 
            };

            return gridColumns.ToArray();
        }

        /// <summary>
        /// Returns 0 only when exactly one row is selected and its object is New, and -1 otherwise;
        /// two selected rows, or one existing IP, give -1.
        /// </summary>
        private int ShowKeywordNameEditButton()
        {
            if (SEMObjectCollection == null 
                    || GetSelectedRowCount() > 1
                    || GetSelectedRowCount() <= 0)
                return -1;
            SEMObjectBase so = SEMObjectCollection[GetFirstSelectedRowIndex()];
            if (so == null) return -1;
            if (so.LocalStatus == SEMObjectStatus.New)
                return 0;

            return -1;
        }
        
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Unlike TryGetEditedValue, this checks the name first, so entering a required column
            // does not throw.
            if (Enum.IsDefined(typeof(BeidouExcludeIpProperty), 
                GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty = (BeidouExcludeIpProperty) 
                    Enum.Parse(typeof(BeidouExcludeIpProperty), GridView.Columns[e.ColumnIndex].Name);
            }
        }
        
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, 
            out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            // The column name must be a BeidouExcludeIpProperty member, because Enum.Parse throws
            // for any other name.
            var property = (BeidouExcludeIpProperty)Enum.Parse(typeof(BeidouExcludeIpProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();

            // The row's IP comes from the Tag set when its LocalState cell was filled.
            var excludeIp = dataGridView.Rows[rowIndex].Tag as BeidouExcludeIp;
            switch (property)
            {
                case BeidouExcludeIpProperty.Name:
                    // The value is normalized before the pattern check, and the normalized text is
                    // what gets compared and returned.
                    cellValue = BeidouObjectUtils.NormalizedString(cellValue);                 
                     if (!SEMObjectValidationUtility.IpRegex.Match(cellValue).Success)
                      {
                          ShowError("IP地址输入不合法");
                          return false;
                      }
                    propertyValue = cellValue;

                    return excludeIp.Name != cellValue;
                // Every other column reports no edit, so the IP address is the only value this
                // grid changes.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Empty, so showing an editing control gets no extra setup in this grid.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
        }
        #endregion

        private void RefreshData(IEnumerable<SEMObjectBase> newObjects)
        {
            // The given objects go into a set, which drops duplicates, and are then removed from
            // the collection.
            var deletedSemObjects = new HashSet<SEMObjectBase>(newObjects);
           
            if (SEMObjectCollection != null)
            {
                SEMObjectCollection.Remove(deletedSemObjects);//删除
                

                // When items were removed, the old rows are cleared before the count shrinks, and
                // then the grid is redrawn. For example, if TotalCount was 10 and 3 items are
                // removed, the rows are cleared and the row count is set to 7.
                if (TotalCount > SEMObjectCollection.Count)
                {
                    GridView.Rows.Clear();
                }
                TotalCount = SEMObjectCollection.Count;
                //刷新
                GridView.SetRowCount(TotalCount);
                GridRefresh();
                SelectedCompleted = true;
            }
        }

        protected override List<string> GetDefaultColumns()
        {
            var columns = new List<string>();
            // Default columns are the required ones followed by the IP address, campaign and ad
            // group columns. ExcludeIpColumns is set only in BuildColumns, so it must have run
            // first.
            columns.AddRange(requiredColumns.Select(j => j.Name));
            columns.AddRange(ExcludeIpColumns.Select(j => j.Name));
            return columns;
        }
    }
}
