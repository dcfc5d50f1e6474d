/*
 * Grid of exclude-people entries. BuildColumns lays out the base's required columns plus name,
 * campaign and ad group columns. FillGridViewCell then supplies each cell's value on demand from
 * SEMObjectCollection by row index, mapping the column name to a BeidouExcludePeopleProperty
 * member. The context menu binds add, delete and revert items to command-service commands. New
 * entries are created only under an ad group parent, and the grid is then reshown from its source
 * object. BuildColumns must run before GetDefaultColumns, which reads the column array it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = GarveRel.Beidou.Entity;
using SEMObjects = GarveRel.SEMObjects;
using SEMDesignObjects = GarveRel.SEMObjects.Design;
using SEMObjectManage = GarveRel.SEMObjectManagement;

using System.Windows.Forms;
using System.Drawing;

using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    /// <summary>
    /// Column names are built from BeidouExcludePeopleProperty members, and FillGridViewCell and
    /// EnterCell parse them back, so a column whose name is not a member gets no value from this
    /// class.
    /// </summary>
    public class ExcludePeopleGridViewControl : BeidouDataGridViewBase
    {
        /// <summary>
        /// Chains to the parent/filter constructor with a null parent and an empty filter.
        /// </summary>
        public ExcludePeopleGridViewControl() : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Passes the BeidouExcludePeople detail type to the base together with the parent object
        /// and filter text.
        /// </summary>
        public ExcludePeopleGridViewControl(SEMObjects.SEMObjectBase parent, string filter)
            : base(SEMObjects.SEMObjectDetailType.BeidouExcludePeople, null, parent, filter)
        {
        }

        /// <summary>
        /// Builds the grid from a quick-editor source object instead of a parent and filter, with
        /// the same detail type.
        /// </summary>
        public ExcludePeopleGridViewControl(SEMDesignObjects.QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjects.SEMObjectDetailType.BeidouExcludePeople, null)
        {
        }

        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            Entity.BeidouExcludePeople excludePeople = null;
            // The row index is checked against the collection because header clicks give -1 and
            // the collection can be shorter than the grid.
            if (this.SEMObjectCollection != null &&
            e.RowIndex >= 0 && e.RowIndex < this.SEMObjectCollection.Count)
            {
                // A direct cast, so an item of another type in the collection throws
                // InvalidCastException instead of being skipped.
                excludePeople = (Entity.BeidouExcludePeople)this.SEMObjectCollection[e.RowIndex];
                base.OnNeedShowSpecifySemObject(excludePeople);
            }
        }

        protected override void BuildMenuItem()
        {
            // Clearing first lets the menu be rebuilt without duplicating items.
            base.ContentContextMenuStrip.Items.Clear();
            // Each item gets the same text as caption and tooltip and is registered with the
            // command service under its command id before it is placed in the menu.
            this.addMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("ExcludePeopleGridViewControl->addMenuItem");
            this.addMenuItem.Text = SR.ExcludePeople_ToolStrip_Add;
            this.addMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.Add];
            this.addMenuItem.ToolTipText = SR.ExcludePeople_ToolStrip_Add;
            this.commandService.AddUICommand(this.addMenuItem,
                SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND);

            this.deleteMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("ExcludePeopleGridViewControl->deleteMenuItem");
            this.deleteMenuItem.Text = SR.ExcludePeople_ToolStrip_Delete;
            this.deleteMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.Delete];
            this.deleteMenuItem.ToolTipText = SR.ExcludePeople_ToolStrip_Delete;
            this.commandService.AddUICommand(this.deleteMenuItem,
                SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND);

            this.revertMenuItem = new Shared.TraceControl.TraceToolStripMenuItem("ExcludePeopleGridViewControl->revertMenuItem");
            this.revertMenuItem.Text = SR.ExcludePeople_ToolStrip_Revert;
            this.revertMenuItem.Image = SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[SEMObjects.Design.ContextMenuImage.Revert];
            this.revertMenuItem.ToolTipText = SR.ExcludePeople_ToolStrip_Revert;
            this.commandService.AddUICommand(this.revertMenuItem,
                SEMObjects.Design.SEMObjectDesignUtils.BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND);

            // Menu order is add, delete, revert.
            base.ContentContextMenuStrip.Items.Add(this.addMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.deleteMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.revertMenuItem);

            BuildMenuItemNoCopyTool();
        }

        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base call runs first, so any value it sets is kept unless one of the cases below
            // replaces it.
            base.FillGridViewCell(e);
            // Row requests past the end of the collection return with only the base value.
            if (this.SEMObjectCollection == null || e.RowIndex >= this.SEMObjectCollection.Count)
            {
                return;
            }

            Entity.BeidouExcludePeople semObj = null;
            // Items that are not BeidouExcludePeople leave semObj null and return below.
            if (this.SEMObjectCollection != null && e.RowIndex < this.SEMObjectCollection.Count &&
                this.SEMObjectCollection[e.RowIndex] is Entity.BeidouExcludePeople)
            {
                semObj = this.SEMObjectCollection[e.RowIndex] as Entity.BeidouExcludePeople;
            }

            if (semObj == null)
            {
                return;
            }

            string columnName = ((DataGridView)this.GridView).Columns[e.ColumnIndex].Name;
            // Columns whose names are not property members are left with the base value.
            if (!Enum.IsDefined(typeof(Entity.BeidouExcludePeopleProperty), columnName))
            {
                return;
            }

            Entity.BeidouExcludePeopleProperty enumValue =
                (Entity.BeidouExcludePeopleProperty)Enum.Parse(typeof(Entity.BeidouExcludePeopleProperty), columnName);

            switch (enumValue)
            {
                case Entity.BeidouExcludePeopleProperty.LocalStatus:
                    {
                        string toolTipText;
                        // The status column shows an image; its tooltip text comes back through
                        // the out parameter and is set on the cell.
                        e.Value = base.GetImageAndToolTipByLocalStatus(semObj.LocalStatus, out toolTipText);
                        ((DataGridView)this.GridView)[e.ColumnIndex, e.RowIndex].ToolTipText = toolTipText;
                        break;
                    }
                case Entity.BeidouExcludePeopleProperty.LocalState:
                    {
                        string toolTipText;
                        e.Value = this.GetImageAndToolTipByState(semObj.LocalState, out toolTipText);
                        DataGridViewRow row = ((DataGridView)this.GridView).Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = toolTipText;
                        // The row's Tag is set to the entry shown, and the row style is reapplied
                        // on every fill of this cell, so a status change away from Deleted returns
                        // the row to Normal.
                        row.Tag = semObj;


                        if (semObj.LocalStatus == SEMObjects.SEMObjectStatus.Deleted)
                        {
                            SEMObjects.Design.SEMObjectDesignUtils.SetRowStyle(row,
                                this.defaultCellStyle, SEMObjects.SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjects.Design.SEMObjectDesignUtils.SetRowStyle(row,
                                this.defaultCellStyle, SEMObjects.SEMObjectStatus.Normal);
                        }

                        break;
                    }
                case Entity.BeidouExcludePeopleProperty.Name:
                    {
                        e.Value = semObj.Name;
                        DataGridViewCell cell =
                            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // Only New objects keep an editable name; the row may hold another
                        // object after a sort or refresh, so the cell follows the object shown.
                        if (cell.ReadOnly
                            != (semObj.LocalStatus != SEMObjects.SEMObjectStatus.New))
                        {
                            // Set only when the current flag differs: a New entry wants ReadOnly
                            // false, and any other status wants true.
                            cell.ReadOnly = semObj.LocalStatus != SEMObjects.SEMObjectStatus.New;
                        }

                        break;
                    }
                case Entity.BeidouExcludePeopleProperty.CampaignName:
                    {
                        // The campaign name is shown only when the entry has both a parent and a
                        // grandparent; otherwise the cell is empty.
                        e.Value = (semObj.Parent != null && semObj.Parent.Parent != null) ? semObj.CampaignName : null;
                        break;
                    }
                case Entity.BeidouExcludePeopleProperty.AdgroupName:
                    {
                        // The ad group name needs only a parent.
                        e.Value = (semObj.Parent != null) ? semObj.AdgroupName : null;
                        break;
                    }
                // Other property columns keep the base value.
                default:
                    {
                        break;
                    }
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // gridColumns is cleared so rebuilding does not append a second set; the required
            // columns come first.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            EditorGridViewTextBoxEditButtonColumn columnExcludePeopleName =
                   new EditorGridViewTextBoxEditButtonColumn();
            columnExcludePeopleName.IsFilterColumn = true;
            columnExcludePeopleName.Name = Entity.BeidouExcludePeopleProperty.Name.ToString();
            columnExcludePeopleName.ToolTipText = columnExcludePeopleName.HeaderText = "到访人群";
            columnExcludePeopleName.SortMode = DataGridViewColumnSortMode.Automatic;
            columnExcludePeopleName.ReadOnly = false;
            columnExcludePeopleName.Width = 300;
            // Typing in the name column is capped at 15 characters.
            columnExcludePeopleName.MaxInputLength = 15;
            // The edit-button callback returns -1 for every row.
            columnExcludePeopleName.ShowEditButtonFuncHandler = ShowKeywordNameEditButton;
            // The Tag carries the filter condition for this column, as in the two columns below.
            columnExcludePeopleName.Tag = Design.FilterObjects.BeidouConditionObject.ExcludePeopleName;
            gridColumns.Add(columnExcludePeopleName);

            EditorGridViewTextBoxColumn columnCampaignName =
                    new EditorGridViewTextBoxColumn();
            columnCampaignName.IsFilterColumn = true;
            columnCampaignName.Name = Entity.BeidouExcludePeopleProperty.CampaignName.ToString();
            columnCampaignName.ToolTipText = columnCampaignName.HeaderText = SR.QTWord_Column_CampaignName;
            columnCampaignName.SortMode = DataGridViewColumnSortMode.Automatic;
            // The campaign and ad group columns are read-only; their values come from the parent
            // chain in FillGridViewCell.
            columnCampaignName.ReadOnly = true;
            columnCampaignName.Tag = Design.FilterObjects.BeidouConditionObject.CampaignName;
            gridColumns.Add(columnCampaignName);

            EditorGridViewTextBoxColumn columnAdGroupName =
                    new EditorGridViewTextBoxColumn();
            columnAdGroupName.IsFilterColumn = true;
            columnAdGroupName.Name = Entity.BeidouExcludePeopleProperty.AdgroupName.ToString();
            columnAdGroupName.ToolTipText = columnAdGroupName.HeaderText = SR.QTWord_Column_AdgroupName;
            columnAdGroupName.SortMode = DataGridViewColumnSortMode.Automatic;
            columnAdGroupName.ReadOnly = true;
            columnAdGroupName.Tag = Design.FilterObjects.BeidouConditionObject.AdGroupName;
            gridColumns.Add(columnAdGroupName);

            // Kept for GetDefaultColumns, which throws ArgumentNullException from Select if this
            // method has not run yet.
            ExcludePeopleColumns = new DataGridViewColumn[] {
            columnExcludePeopleName,
            columnCampaignName,
            columnAdGroupName};

            // The returned array holds the required columns followed by the three added here.
            return gridColumns.ToArray();
        }

        private int ShowKeywordNameEditButton()
        {
            return -1;
        }

        private Nullable<Entity.BeidouExcludePeopleProperty> editProperty = null;
        /// <summary>
        /// Records the property of the column being entered; a column whose name is not a member
        /// leaves the previous value in place.
        /// </summary>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            string columnName = ((DataGridView)this.GridView).Columns[e.ColumnIndex].Name;
            if (Enum.IsDefined(typeof(Entity.BeidouExcludePeopleProperty), columnName))
            {
                this.editProperty =
                    (Entity.BeidouExcludePeopleProperty)Enum.Parse(
                        typeof(Entity.BeidouExcludePeopleProperty), columnName);
            }
        }

        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue,
            out string propertyName, out object propertyValue)
        {
            // Returns false in every case, with propertyValue an empty string. propertyName is the
            // column name parsed through BeidouExcludeWordProperty, and Enum.Parse throws
            // ArgumentException when the name is not a member of that enum.
            propertyValue = string.Empty;
            Entity.BeidouExcludeWordProperty property =
                    (Entity.BeidouExcludeWordProperty)Enum.Parse(
                    typeof(Entity.BeidouExcludeWordProperty),
                    ((DataGridView)this.GridView).Columns[columnIndex].Name);
            propertyName = property.ToString();
            return false;
        }

        /// <summary>
        /// Empty override: the editing control gets no extra setup.
        /// </summary>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
        }

        private void RefreshData(IEnumerable<SEMObjects.SEMObjectBase> newObjects)
        {
            // The HashSet drops duplicates in newObjects before they are removed from the
            // collection.
            HashSet<SEMObjects.SEMObjectBase> objectSet =
            new HashSet<SEMObjects.SEMObjectBase>(newObjects);

            if (this.SEMObjectCollection != null)
            {
                this.SEMObjectCollection.Remove(objectSet);

                // TotalCount still holds the old count here. For example, 10 before and 7 after
                // removing three clears all rows before the count is set to 7.
                if (this.TotalCount > this.SEMObjectCollection.Count)
                {
                    ((DataGridView)this.GridView).Rows.Clear();
                }

                this.TotalCount = this.SEMObjectCollection.Count;
                this.GridView.SetRowCount(this.TotalCount);
                base.GridRefresh();
                // Row count and TotalCount now match the trimmed collection, and a refresh is
                // requested before selection is marked complete.
                this.SelectedCompleted = true;
            }
        }

        protected override List<string> GetDefaultColumns()
        {
            // The default columns are the required column names followed by the three
            // exclude-people names, in build order.
            List<string> columns = new List<string>();
            columns.AddRange(requiredColumns.Select(j => j.Name));
            columns.AddRange(ExcludePeopleColumns.Select(j => j.Name));
            return columns;
        }

        protected override void AddSEMObjectRange(SEMObjects.SEMObjectBase parent,
            IList<SEMObjects.SEMObjectBase> defaultSEMObject)
        {
            // Only an ad group parent gets new entries; any other parent, including null, is
            // ignored without notice.
            if (parent is Entity.BeidouAdGroup)
            {
                SEMObjectManage.SEMObjectManagementManager.Manager.CreateObjects(parent, defaultSEMObject);
            }
        }

        public override void NewSEMObjectRange(SEMObjects.SEMObjectBase parent, List<SEMObjects.SEMObjectBase> semobjects)
        {
            this.AddSEMObjectRange(parent, semobjects);
            // The grid is reshown from the source object after the add, even when nothing was
            // created.
            this.ShowSEMObjects(base.SourceObject);
        }

        /// <summary>
        /// Set by BuildColumns and null until then.
        /// </summary>
        private DataGridViewColumn[] ExcludePeopleColumns = null;
    }
}
