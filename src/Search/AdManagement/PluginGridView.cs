/*
 * Shows plugins in a virtual-mode grid with name, state and a delete button column. The grid keeps
 * no row data: setting PluginInfos sets the row count and refreshes, and the grid then asks
 * FillGridViewCell for each visible cell. A click on the delete button uninstalls that row's
 * plugin through PluginManager and reassigns the list from PluginConfig, which resets the row
 * count and repaints. Sorting and the context menu are left empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PluginManagement;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;

namespace GarveRel.Search.AdManagement
{
    public class PluginGridView : EditorGridView
    {
        private List<PluginInfo> pluginInfos;

        /// <summary>
        /// The setter is the only path that keeps RowCount in step with the list; assigning null
        /// empties the grid.
        /// </summary>
        public List<PluginInfo> PluginInfos
        {
            get
            {
                return pluginInfos;
            }
            set
            {
                pluginInfos = value;
                if (pluginInfos != null)
                {
                    this.GridView.RowCount = pluginInfos.Count;
                }
                else
                {
                    this.GridView.RowCount = 0;
                }
                this.GridView.Refresh();
            }
        }


        public PluginGridView()
        {
            // InitControl runs first so the columns are built before InitData sets ColumnCount
            // from GridColumns.
            InitControl();
            InitData();
        }

        private void InitControl()
        {

            this.CreateGridviewColumns(this.BuildColumns());
            this.GridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
        }
        private void InitData()
        {
            if (pluginInfos == null)
            {
                this.GridView.RowCount = 0;
            }
            else
            {
                this.GridView.RowCount = pluginInfos.Count;
            }
            this.GridView.ColumnCount = this.GridColumns.Length;
            // In virtual mode cell values are not stored in the grid; they come from
            // FillGridViewCell on demand.
            this.GridView.VirtualMode = true;
            this.GridView.Refresh();
        }

        protected void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the "Operation" button column as built in BuildColumns; RowIndex -1 is
            // the header row and is ignored.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0 && e.RowIndex < pluginInfos.Count)
            {
                PluginManager.Instance.UninstallPlugin(pluginInfos[e.RowIndex].Id);
                // Reassigning through the property, rather than the field, resets RowCount and
                // refreshes after the uninstall.
                this.PluginInfos = PluginConfig.Instance.PluginInfos;
            }
        }
        /// <summary>
        /// Column order matters: Name is 0, State is 1 and Operation is 2, which the click handler
        /// relies on.
        /// </summary>
        protected override DataGridViewColumn[] BuildColumns()
        {
            List<DataGridViewColumn> columnList = new List<DataGridViewColumn>();

            DataGridViewColumn column;
            column = GenerateTextColumn("Name", "Name", null, DataGridViewColumnSortMode.Automatic, true, true);
            column.Width = 200;
            columnList.Add(column);
            column = GenerateTextColumn("State", "State", null, DataGridViewColumnSortMode.Automatic, true, true);
            column.Width = 80;
            columnList.Add(column);
            // Every row's button shows the same column text "删除", because
            // UseColumnTextForButtonValue is set in GenerateButtonColumn.
            column = GenerateButtonColumn("Operation", "Operation", "删除", null, DataGridViewColumnSortMode.Automatic, true, true);
            columnList.Add(column);
            column.Width = 50;
            return columnList.ToArray();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // Returns without a value for a missing list or any row or column outside the current
            // bounds, such as a request arriving while RowCount is out of step with the list.
            if (pluginInfos == null || e.ColumnIndex < 0 || e.ColumnIndex >= GridColumns.Length || e.RowIndex < 0 || e.RowIndex >= pluginInfos.Count)
            {
                return;
            }

            PluginInfo pluginInfo = pluginInfos[e.RowIndex];
            string columnName = GridColumns[e.ColumnIndex].Name;

            switch (columnName)
            {
                case "Name":
                    e.Value = pluginInfo.Name;
                    break;
                case "State":
                    // Shows the enum member name, for example "Enabled".
                    e.Value = pluginInfo.State.ToString();
                    break;
                // No value is needed here; the button text comes from the column.
                case "Operation":
                    break;
                default:
                    break;
            }
        }

        protected override void BuildMenuItem()
        {
          
        }

        /// <summary>
        /// Sorting does nothing, so rows always appear in list order.
        /// </summary>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            return;
        }

        private DataGridViewColumn GenerateTextColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            return new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = headerText,
                ToolTipText = toolTipText,
                SortMode = sortMode,
                ReadOnly = isReadOnly,
                Visible = isVisible
            };
        }

        private DataGridViewColumn GenerateButtonColumn(string name, string headerText, string text, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            return new DataGridViewButtonColumn
            {
                Name = name,
                HeaderText = headerText,
                Text = text,
                UseColumnTextForButtonValue = true,
                ToolTipText = toolTipText,
                SortMode = sortMode,
                ReadOnly = isReadOnly,
                Visible = isVisible
                
            };
        }


    }
}
