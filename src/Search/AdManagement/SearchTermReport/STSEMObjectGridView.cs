/*
 * Shows SEM objects of one detail type (keyword, ad, ad group or campaign) in a virtual-mode grid
 * whose first column is an add link. The caller loads a list with SetDataCollection, and the grid
 * pulls each cell value through FillGridViewCell, which reads objList by row index. Rows that
 * IsObjectAdded reports as already added are greyed out. Clicking the link on any other row hands
 * the object to AddSEMObject, and selection changes are forwarded to SelectedChanged. Sorting
 * replaces objList with a reordered list, so row n always shows objList[n], and column names
 * double as keys for both cell filling and sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using System.Drawing;
using System.ComponentModel;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using FastReflectionUtils = GarveRel.DataAccess.FastReflection.ReflectionPropertyInfoCache;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public class STSEMObjectGridView : EditorGridView
    {
        /// <summary>
        /// Grey is used for rows IsObjectAdded reports as added; black text and the blue link
        /// colour below are used for rows that can still be added.
        /// </summary>
        private static readonly Color GRIDVIEW_DISABLE_FORCOLOR = Color.FromArgb(153, 153, 153);

        private static readonly Color GRIDVIEW_ENABLE_FORCOLOR = Color.FromArgb(0, 0, 0);

        private static readonly Color GRIDVIEW_LINK_ENABLE_FORCOLOR = Color.FromArgb(0, 0, 255);

        /// <summary>
        /// Fixed at construction; it decides which columns BuildColumns creates and how
        /// FillGridViewCell casts each row object.
        /// </summary>
        private SEMObjectDetailType objDetailType;

        /// <summary>
        /// Backing store for virtual mode: row n displays objList[n]. Sorting assigns a new list
        /// here rather than reordering this instance.
        /// </summary>
        private List<SEMObjectBase> objList = new List<SEMObjectBase>();

        /// <summary>
        /// When null, every row is drawn as enabled, yet link clicks do nothing, because
        /// DataGridView_CellContentClick requires this callback before calling AddSEMObject.
        /// </summary>
        public Func<SEMObjectBase, bool> IsObjectAdded;
        /// <summary>
        /// Called only from a link click on a row that IsObjectAdded reports as not yet added.
        /// </summary>
        public Action<SEMObjectBase> AddSEMObject;
        public Action SelectedChanged;

        /// <summary>
        /// Initializes a new instance of the STSEMObjectGridView class.
        /// </summary>
        public STSEMObjectGridView(SEMObjectDetailType detailType)
        {
            // Must be set before InitControl, since BuildColumns reads it.
            objDetailType = detailType;
            InitControl();
        }

        #region public method

        public void SetDataCollection(IEnumerable<SEMObjectBase> dataCollection)
        {
            // A null collection leaves the current rows untouched; an empty one clears the grid.
            if (dataCollection == null)
                return;

            objList.Clear();
            objList.AddRange(dataCollection);

            // Existing rows are dropped first, so the count set below starts from an empty grid.
            if (GridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) != 0)
            {
                GridView.RowCount = 0;
            }
            GridView.ClearSelection();
            // Clearing the current cell keeps the grid from pointing at a row index of the
            // previous list.
            GridView.CurrentCell = null;

            // In virtual mode this count is all the grid stores; values are then requested per
            // cell through FillGridViewCell.
            GridView.SetRowCount(objList.Count);

            //选中第一个元素
            if (objList.Count > 0)
            {
                // Selecting the first row raises SelectionChanged, so SelectedChanged also fires
                // after a load.
                GridView.Rows[0].Selected = true;
            }
            GridView.Refresh();
        }

        /// <summary>
        /// Each selected row is mapped back to its object by row index, which matches display order
        /// because sorting reorders objList itself. The result follows the order of SelectedRows.
        /// </summary>
        public List<SEMObjectBase> GetSelectedSEMObjects()
        {
            List<SEMObjectBase> retList = new List<SEMObjectBase>();

            DataGridViewSelectedRowCollection rows = GridView.SelectedRows;
            foreach (DataGridViewRow row in rows)
            {
                retList.Add(this.objList[row.Index]);
            }

            return retList;
        }

        public void ReleaseResource()
        {
            // Rows are removed before the list is emptied, so the grid holds no rows that point
            // into an empty list.
            GridView.RowCount = 0;
            this.objList.Clear();
        }

        #endregion

        #region Private Methods

        #region Init Control

        private void InitControl()
        {
            this.GridView.StyleName = "EditorGridView";

            // With VirtualMode on, the grid keeps no cell values; they are supplied on demand
            // through FillGridViewCell.
            this.GridView.VirtualMode = true;
            this.GridView.OffSetWidth = false;

            // Columns are created before the handlers are attached.
            this.CreateGridviewColumns(this.BuildColumns());

            this.GridView.SelectionChanged += new EventHandler(DataGridView_SelectionChanged);
            this.GridView.CellContentClick += new DataGridViewCellEventHandler(DataGridView_CellContentClick);
        }

        #endregion

        #region Create Column

        protected override DataGridViewColumn[] BuildColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();

            // The link column is always first and has no Name. FillGridViewCell recognises it by
            // index 0, and it is not sortable.
            DataGridViewColumn column = new DataGridViewLinkColumn()
            {
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Resizable = DataGridViewTriState.False,
                Frozen = true,
                Width = 50
            };
            // Set on the cell template: Mono's column setter reaches for a grid the column is not in yet.
            ((DataGridViewLinkCell)column.CellTemplate).LinkBehavior = LinkBehavior.NeverUnderline;
            columns.Add(column);


            // The ad group and campaign columns below are chosen by comparing enum values, so they
            // depend on the declaration order of SEMObjectDetailType. A type above PhoenixCampaign
            // gets both, PhoenixCampaign gets only the campaign column, and a type below it gets
            // neither.
            if (objDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                column = new DataGridViewTextBoxColumn()
                {
                    Name = PhoenixKeywordProperty.Keyword.ToString(),
                    ToolTipText = SR.ST_Columns_Keyword,
                    HeaderText = SR.ST_Columns_Keyword,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Frozen = true,
                    Width = 120
                };
                columns.Add(column);
            }
            else if (objDetailType == SEMObjectDetailType.PhoenixAd)
            {
                column = new DataGridViewTextBoxColumn()
                {
                    Name = PhoenixAdProperty.Title.ToString(),
                    ToolTipText = SR.ST_Columns_Ad,
                    HeaderText = SR.ST_Columns_Ad,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 120
                };

                columns.Add(column);
            }

            if (objDetailType > SEMObjectDetailType.PhoenixCampaign)
            {
                column = new DataGridViewTextBoxColumn()
                {
                    ToolTipText = SR.ST_Columns_AdGroup,
                    HeaderText = SR.ST_Columns_AdGroup,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 120
                };
                // The name set here is the key FillGridViewCell matches; a type that hits none of
                // these branches leaves the column unnamed, so its cells stay empty.
                if (objDetailType == SEMObjectDetailType.PhoenixKeyword)
                {
                    column.Name = PhoenixKeywordProperty.AdGroupId.ToString();
                }
                else if (objDetailType == SEMObjectDetailType.PhoenixAd)
                {
                    column.Name = PhoenixAdProperty.AdGroupName.ToString();
                }
                else if (objDetailType == SEMObjectDetailType.PhoenixAdGroup)
                {
                    column.Name = PhoenixAdGroupProperty.Name.ToString();
                }
                columns.Add(column);
            }

            if (objDetailType >= SEMObjectDetailType.PhoenixCampaign)
            {
                column = new DataGridViewTextBoxColumn()
                {
                    ToolTipText = SR.ST_Columns_Campaign,
                    HeaderText = SR.ST_Columns_Campaign,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 120
                };
                // For types up to PhoenixAdGroup, the campaign column is the last one and fills
                // the remaining width.
                if (objDetailType <= SEMObjectDetailType.PhoenixAdGroup)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                if (objDetailType == SEMObjectDetailType.PhoenixKeyword)
                {
                    column.Name = PhoenixKeywordProperty.CampaignId.ToString();
                }
                else if (objDetailType == SEMObjectDetailType.PhoenixAd)
                {
                    column.Name = PhoenixAdProperty.CampaignName.ToString();
                }
                else if (objDetailType == SEMObjectDetailType.PhoenixAdGroup)
                {
                    column.Name = PhoenixAdGroupProperty.CampaignName.ToString();
                }
                else if (objDetailType == SEMObjectDetailType.PhoenixCampaign)
                {
                    column.Name = PhoenixCampaignProperty.Name.ToString();
                }
                columns.Add(column);
            }

            // Only the four-column layouts (link plus three text columns) are narrowed: 50 + 100 +
            // 90 + 90 = 330 pixels before any fill.
            if (columns.Count > 3)
            {
                //100|90|90
                columns[1].Width = 100;
                columns[2].Width = 90;
                columns[3].Width = 90;
            }
            
            return columns.ToArray();
        }

        #endregion

        #region Fill GridViewCell

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            string columnName = null;
            // With no data, the cell is left without a value.
            if (objList == null || objList.Count == 0)
                return;
            
            SEMObjectBase rowObject = null;
            // rowObject is assigned inside the condition; an out-of-range index or a null entry is
            // logged and skipped.
            if (e.ColumnIndex < 0 || e.ColumnIndex >= GridView.Columns.Count || e.RowIndex >= objList.Count ||
                e.RowIndex < 0 || (rowObject = objList[e.RowIndex]) == null)
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }

            try
            {
                // Enabled means not yet added. It is recomputed on every cell request, so a
                // repaint picks up the caller's current added state.
                bool isEnable = true; 
                if (IsObjectAdded != null)
                {
                    isEnable = !IsObjectAdded(rowObject);
                }
                
                //设置禁止前景色
                if (isEnable)
                {
                    // The row style is rewritten on each cell request for that row, so the
                    // selection colour matches the normal text colour and selection does not hide
                    // the grey state.
                    GridView.Rows[e.RowIndex].DefaultCellStyle.ForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                    GridView.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = GRIDVIEW_ENABLE_FORCOLOR;
                }
                else
                {
                    GridView.Rows[e.RowIndex].DefaultCellStyle.ForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                    GridView.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = GRIDVIEW_DISABLE_FORCOLOR;
                }

                if (e.ColumnIndex == 0)
                {
                    // Every row shows the same link text; disabled rows are only recoloured, and
                    // their clicks are ignored in DataGridView_CellContentClick.
                    e.Value = SR.ST_Add_Link;
                    DataGridViewLinkCell cell = GridView[e.ColumnIndex, e.RowIndex] as DataGridViewLinkCell;
                    if (isEnable)
                    {
                        cell.LinkColor = GRIDVIEW_LINK_ENABLE_FORCOLOR;
                        cell.VisitedLinkColor = GRIDVIEW_LINK_ENABLE_FORCOLOR;
                    }
                    else
                    {
                        cell.LinkColor = GRIDVIEW_DISABLE_FORCOLOR;
                        cell.VisitedLinkColor = GRIDVIEW_DISABLE_FORCOLOR;
                    }
                }
                else
                {
                    // The name must equal one set in BuildColumns; an unmatched name leaves the
                    // cell empty.
                    columnName = GridView.Columns[e.ColumnIndex].Name;
                    if (objDetailType == SEMObjectDetailType.PhoenixKeyword)
                    {
                        // A row object of another type yields null here, and the resulting
                        // exception is caught below and logged.
                        PhoenixOrderItem keywordObj = rowObject as PhoenixOrderItem;

                        if (columnName.Equals(PhoenixKeywordProperty.Keyword.ToString()))
                        {
                            e.Value = keywordObj.Keyword;
                        }
                        else if (columnName.Equals(PhoenixKeywordProperty.AdGroupId.ToString()))
                        {
                            // The column keyed AdGroupId displays the ad group name, and the one
                            // keyed CampaignId displays the campaign name.
                            e.Value = keywordObj.AdGroupName;
                        }
                        else if (columnName.Equals(PhoenixKeywordProperty.CampaignId.ToString()))
                        {
                            e.Value = keywordObj.CampaignName;
                        }
                    }
                    else if (objDetailType == SEMObjectDetailType.PhoenixAd)
                    {
                        PhoenixAd adObj = rowObject as PhoenixAd;
                        if (columnName.Equals(PhoenixAdProperty.Title.ToString()))
                        {
                            e.Value = adObj.Title;
                        }
                        else if (columnName.Equals(PhoenixAdProperty.AdGroupName.ToString()))
                        {
                            e.Value = adObj.AdGroupName;
                        }
                        else if (columnName.Equals(PhoenixAdProperty.CampaignName.ToString()))
                        {
                            e.Value = adObj.CampaignName;
                        }
                    }
                    else if (objDetailType == SEMObjectDetailType.PhoenixAdGroup)
                    {
                        PhoenixAdGroup adgroupObj = rowObject as PhoenixAdGroup;
                        if (columnName.Equals(PhoenixAdGroupProperty.Name.ToString()))
                        {
                            e.Value = adgroupObj.Name;
                        }
                        else if (columnName.Equals(PhoenixAdGroupProperty.CampaignName.ToString()))
                        {
                            e.Value = adgroupObj.CampaignName;
                        }
                    }
                    else if (objDetailType == SEMObjectDetailType.PhoenixCampaign)
                    {
                        PhoenixCampaign campaignObj = rowObject as PhoenixCampaign;
                        if (columnName.Equals(PhoenixCampaignProperty.Name.ToString()))
                        {
                            e.Value = campaignObj.Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the cell is left without a value instead of breaking
                // the paint.
                LogUtil.Fatal(ex.ToString());
            }
        }

        #endregion

        #region Build Menu

        /// <summary>
        /// No menu items are added.
        /// </summary>
        protected override void BuildMenuItem()
        {
            
        }

        #endregion

        #region Sort

        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            // The backing list is reordered first; the refresh then makes the grid request every
            // visible cell again from the new order.
            SortObjectList(GridView.Columns[sortColumnIndex].Name);

            this.GridView.ClearSelection();
            this.GridView.Refresh();
        }

        /// <summary>
        /// Returns a selector that reads the property named after the column from each object
        /// through the reflection cache. An empty name yields null, and the caller then skips
        /// sorting.
        /// </summary>
        private Func<SEMObjectBase, object> GetSortFunc(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
                return null;
            Func<SEMObjectBase, object> GetProperty = null;
            GetProperty = x =>
            {
                return GarveRel.DataAccess.FastReflection.ReflectionPropertyInfoCache.GetPropertyAccessor(x, columnName).GetValue(x);
            };
            return GetProperty;
        }

        private void SortObjectList(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
                return;

            List<SEMObjectBase> sortedList = new List<SEMObjectBase>();
            Func<SEMObjectBase, object> GetPropertyFunc = GetSortFunc(columnName);
            // The new order comes from the base class's column sort state; None leaves objList as
            // it was.
            SortOrder sortOrder = RefreshColumnSortState(columnName);
            if (GetPropertyFunc != null && objList != null)
            {
                switch (sortOrder)
                {
                    case SortOrder.None:
                        break;
                    case SortOrder.Ascending:
                        // OrderBy is stable, so objects with equal keys keep their previous
                        // relative order. The sorted copy then replaces objList.
                        sortedList.AddRange(objList.OrderBy(GetPropertyFunc).AsEnumerable());
                        objList = sortedList;
                        break;
                    case SortOrder.Descending:
                        sortedList.AddRange(objList.OrderByDescending(GetPropertyFunc).AsEnumerable());
                        objList = sortedList;
                        break;
                }
            }
        }

        #endregion

        #region Other

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the link column on a real data row; header clicks have row index -1.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0 && e.RowIndex < objList.Count)
            {
                if (IsObjectAdded != null)
                {
                    // Already-added rows are ignored, so the same object is not handed to
                    // AddSEMObject twice through this path.
                    if (!IsObjectAdded(objList[e.RowIndex]))
                    {
                        if (AddSEMObject != null)
                        {
                            AddSEMObject(objList[e.RowIndex]);
                        }
                    }
                }
            }
        }

        void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The grid's selection event is forwarded without arguments; callers read the
            // selection through GetSelectedSEMObjects.
            if (SelectedChanged != null)
            {
                SelectedChanged();
            }
        }

        #endregion

        /// <summary>
        /// Repaints without reloading, so FillGridViewCell recolours rows whose added state
        /// changed, for example after AddSEMObject.
        /// </summary>
        public void DoRefresh()
        {
            GridView.Refresh();
        }
        #endregion
    }
}
