/*
 * Shows one of the validation result lists, new, deleted or ignored keywords, in a virtual-mode
 * grid. The constructor stores which list the page belongs to, then builds the columns and the tab
 * title from it. No rows are stored: the owner calls SetRowCount, and for each cell the grid needs
 * it raises CellValueNeeded, which FillGridViewCell answers by indexing into the matching list on
 * the BeidouKRValidationManager singleton and reading the keyword and its parent objects. The
 * title's count is taken once at construction, while row indexes are checked against the live list
 * on every request.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement;

using GarveRel.SEMObjectManagement.Beidou.KR;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    public class BeidouKRValidationTabPage : System.Windows.Forms.TabPage
    {
        private SageGridView sageGridView;
        public SageGridView GridView
        {
            get { return sageGridView; }
        }

        /// <summary>
        /// Chooses the list, the column set and the title; it is fixed for the lifetime of the
        /// page.
        /// </summary>
        private BeidouKRValidationResult result;

        public BeidouKRValidationTabPage(BeidouKRValidationResult result)
        {
            // Assigned before the components are built because BuildColumns and SetTitle both
            // branch on it.
            this.result = result;

            InitComponent();
            InitControl();
        }

        #region 组件设计器生成的代码

        private void InitComponent()
        {
            this.sageGridView = new SageGridView();
            this.sageGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            // In virtual mode the grid holds no values and raises CellValueNeeded for each
            // displayed cell, which is why the handler checks this flag.
            this.sageGridView.VirtualMode = true;
            this.sageGridView.OffSetWidth = false;
            this.sageGridView.StyleName = "BeidouGridView";
            this.Controls.Add(this.sageGridView);
        }

        #endregion


        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // Columns are created before the handler is attached, so rtColumns is set by the time
            // the first value is requested.
            CreateGridviewColumns(BuildColumns());
            sageGridView.ScrollBars = ScrollBars.Vertical;
            this.sageGridView.CellValueNeeded +=
                new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);

            SetTitle();
        }

        private void SetTitle()
        {
            // The count is read once: a NewKeywords list of 12 items gives a title ending in (12).
            // A value outside the three cases leaves the tab text empty.
            string title = string.Empty;
            switch (result)
            {
                case BeidouKRValidationResult.New:
                    title = string.Format("新增的关键词({0})",
                        BeidouKRValidationManager.Instance.NewKeywords.Count);
                    break;
                case BeidouKRValidationResult.Delete:
                    title = string.Format("删除的关键词({0})",
                        BeidouKRValidationManager.Instance.DeleteKeywords.Count);
                    break;
                case BeidouKRValidationResult.Ignore:
                    title = string.Format("忽略的关键词({0})",
                        BeidouKRValidationManager.Instance.IgnoreKeywords.Count);
                    break;
                default:
                    break;
            }

            this.Text = title;
        }

        #region Virtual GridView

        //列定义
        protected virtual void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
        {
            // rtColumns is cleared first, so a null or empty array leaves it null and
            // FillGridViewCell fills nothing, while the grid keeps whatever columns it already
            // had.
            rtColumns = null;
            if (null == gridColumns || 0 >= gridColumns.Length)
            {
                return;
            }

            sageGridView.Columns.Clear();
            sageGridView.Columns.AddRange(gridColumns);

            // rtColumns keeps the same order as the grid's columns, so a ColumnIndex from the grid
            // maps straight to a column Name.
            rtColumns = gridColumns;
        }

        protected DataGridViewColumn[] BuildColumns()
        {
            DataGridViewColumn[] gridColumns;

            // The Ignore page gets a fourth column for the reason; its widths total 200 × 3 + 170
            // = 770, against 255 × 3 = 765 for the other pages.
            if (result == BeidouKRValidationResult.Ignore)
            {
                gridColumns = new DataGridViewColumn[4];
            }
            else
            {
                gridColumns = new DataGridViewColumn[3];
            }

            DataGridViewColumn column_campaignName = new DataGridViewTextBoxColumn();

            // Column names are matched as strings in FillGridViewCell, so renaming one here means
            // changing it there too.
            column_campaignName.Name = "campColumn";
            column_campaignName.ToolTipText = column_campaignName.HeaderText = "推广计划";
            column_campaignName.SortMode = DataGridViewColumnSortMode.Automatic;
            column_campaignName.Width = result == BeidouKRValidationResult.Ignore ? 200 : 255;
            column_campaignName.Resizable = DataGridViewTriState.True;
            column_campaignName.Frozen = true;
            column_campaignName.ReadOnly = true;

            gridColumns[0] = column_campaignName;

            DataGridViewColumn column_groupName = new DataGridViewTextBoxColumn();

            column_groupName.Name = "groupColumn";
            column_groupName.ToolTipText = column_groupName.HeaderText = "推广组";
            column_groupName.SortMode = DataGridViewColumnSortMode.Automatic;
            column_groupName.Width = result == BeidouKRValidationResult.Ignore ? 200 : 255;
            column_groupName.Resizable = DataGridViewTriState.True;
            column_groupName.Frozen = true;
            column_groupName.ReadOnly = true;

            gridColumns[1] = column_groupName;

            DataGridViewColumn column_keywordName = new DataGridViewTextBoxColumn();

            column_keywordName.Name = "nameColumn";
            column_keywordName.ToolTipText = column_keywordName.HeaderText = "关键词";
            column_keywordName.SortMode = DataGridViewColumnSortMode.Automatic;
            column_keywordName.Width = result == BeidouKRValidationResult.Ignore ? 200 : 255;
            column_keywordName.Resizable = DataGridViewTriState.True;
            column_keywordName.Frozen = true;
            column_keywordName.ReadOnly = true;

            gridColumns[2] = column_keywordName;

            if (result == BeidouKRValidationResult.Ignore)
            {
                DataGridViewColumn column_ignore = new DataGridViewTextBoxColumn();

                column_ignore.Name = "ignoreColumn";
                column_ignore.ToolTipText = column_ignore.HeaderText = "忽略理由";
                column_ignore.SortMode = DataGridViewColumnSortMode.Automatic;
                column_ignore.Width = 170;
                column_ignore.Resizable = DataGridViewTriState.True;
                column_ignore.Frozen = true;
                column_ignore.ReadOnly = true;

                gridColumns[3] = column_ignore;
            }

            return gridColumns;
        }

        //列定义
        private DataGridViewColumn[] rtColumns;

        //列赋值事件
        protected void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            string columnName = null;
            SEMObjectBase semObject = null;

            // columnName is assigned inside the condition only after the earlier checks pass, so
            // the array is never indexed outside its bounds.
            if (null == rtColumns ||
                e.ColumnIndex < 0 ||
                e.ColumnIndex >= rtColumns.Length ||
                string.IsNullOrEmpty(columnName = rtColumns[e.ColumnIndex].Name))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }

            // Each row index is checked against the live list's count; an index past the end
            // returns with e.Value unset and the cell stays blank.
            switch (result)
            {
                case BeidouKRValidationResult.New:
                    if (e.RowIndex < 0 || e.RowIndex >= BeidouKRValidationManager.Instance.NewKeywords.Count)
                    {
                        return;
                    }

                    semObject =
                        BeidouKRValidationManager.Instance.NewKeywords[e.RowIndex];
                    break;
                case BeidouKRValidationResult.Delete:
                    if (e.RowIndex < 0 || e.RowIndex >= BeidouKRValidationManager.Instance.DeleteKeywords.Count)
                    {
                        return;
                    }

                    semObject =
                        BeidouKRValidationManager.Instance.DeleteKeywords[e.RowIndex];
                    break;
                case BeidouKRValidationResult.Ignore:
                    if (e.RowIndex < 0 || e.RowIndex >= BeidouKRValidationManager.Instance.IgnoreKeywords.Count)
                    {
                        return;
                    }

                    semObject =
                        BeidouKRValidationManager.Instance.IgnoreKeywords[e.RowIndex];
                    break;
                default:
                    break;
            }

            // Also reached by the default case, which leaves semObject null.
            if (null == semObject)
            {
                return;
            }

            try
            {
                if (columnName.Equals("campColumn"))
                {
                    // The object's Parent feeds the group column and the Parent's Parent feeds
                    // this column; a missing link in that chain yields an empty string instead of
                    // an exception.
                    e.Value = semObject.Parent != null && semObject.Parent.Parent != null ? semObject.Parent.Parent.Name : string.Empty;
                }
                else if (columnName.Equals("groupColumn"))
                {
                    e.Value = semObject.Parent != null ? semObject.Parent.Name : string.Empty;
                }
                else if (columnName.Equals("nameColumn"))
                {
                    e.Value = semObject.Name;
                }
                else if (columnName.Equals("ignoreColumn"))
                {
                    // The same fixed text is shown for every ignored row, whatever the keyword.
                    e.Value = "本地已存在";
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the object is logged and the cell is left blank rather
                // than breaking the grid's painting.
                LogUtil.Fatal(ex.ToString());
            }
        }

        #endregion

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.sageGridView.VirtualMode)
            {
                FillGridViewCell(e);
            }
        }

        /// <summary>
        /// The count should equal the matching list's length; if the list later shrinks, the bounds
        /// checks in FillGridViewCell leave the extra rows blank.
        /// </summary>
        public void SetRowCount(int rowCount)
        {
            this.GridView.RowCount = rowCount;
        }
    }
}
