/*
 * Provides a shared base for Beidou object grids, layered over the SEM object grid. Each
 * constructor applies the Beidou style names to the grid and its context menu, and BuildMenuItem
 * or one of its two narrower variants fills that menu. GetPerformanceColumn and GetRequiredColumn
 * build column sets and cache them in performanceColumns and requiredColumns. GetPerfColumns and
 * UpdatePerformanceColumnsVisible later read that cache, so the builders must run before the
 * columns are queried. LoadCollection creates a virtual collection, with a statistics date range
 * when performance is shown, and FillGridViewCell supplies performance values for each row on
 * demand.
 */
namespace GarveRel.Beidou.Design.TabPages
{
    using GarveRel.Beidou;
    using GarveRel.Beidou.Design.FilterObjects;
    using GarveRel.Beidou.Manager;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.Shared;
    using GarveRel.Shared.TraceControl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using SR = GarveRel.Beidou.Design.SR;

    public class BeidouDataGridViewBase : SEMObjectGenericGridViewBase
    {
        protected const string InvalidPerformanceDisplayValue = "-";
        /// <summary>
        /// Filled by GetPerformanceColumn. Each column name is also a BeidouPerfProperty member
        /// name, which FillGridViewCell and GetPerfColumns rely on.
        /// </summary>
        protected DataGridViewColumn[] performanceColumns;
        /// <summary>
        /// Filled by GetRequiredColumn with the two image columns for local status and local state.
        /// </summary>
        protected DataGridViewColumn[] requiredColumns;
        protected List<DataGridViewColumn> gridColumns = new List<DataGridViewColumn>();
        protected DataGridViewColumn commonCampaignColumn;
        protected DataGridViewColumn commonAdGroupColumn;
        protected DataGridViewColumn commonAdGroupStatusColumn;
        /// <summary>
        /// When true, GenerateNewDataGridViewTextColumn and SetColumnFilterHeader give columns a
        /// filter header cell. Set it before those calls, because columns already built are not
        /// revisited.
        /// </summary>
        protected bool isIncludeFilterGridView = true;
        protected ToolStripMenuItem copyToolMenuItem;
        protected DataGridViewCellStyle defaultCellStyle;
        public Action<bool> AfterColumnVisible;
        private static Color STATISTIC_REPORT_PINK_COLOR = Color.FromArgb(0xfb, 0xf1, 240);
        private static Color STATISTIC_REPORT_WIGHT_COLOR = Color.FromArgb(0xff, 0xff, 0xff);
        /// <summary>
        /// SelectionBackColor matches BackColor in both styles, so a selected disabled cell keeps
        /// the same color.
        /// </summary>
        protected static readonly DataGridViewCellStyle StyleDisabledCell = new DataGridViewCellStyle { BackColor = Color.Lavender, SelectionBackColor = Color.Lavender };
        protected static readonly DataGridViewCellStyle StyleDisabledCell2 = new DataGridViewCellStyle { BackColor = Color.WhiteSmoke, SelectionBackColor = Color.WhiteSmoke };

        /// <summary>
        /// The default cell style is read after the base constructor has built the grid, and the
        /// Beidou style names are then applied to the grid and its context menu.
        /// </summary>
        public BeidouDataGridViewBase()
        {
            this.defaultCellStyle = base.GridView.DefaultCellStyle;
            this.dataGridView.StyleName = "BeidouEditorGridView";
            (base.ContentContextMenuStrip as SageContextMenuStrip).StyleName = "BeidouContextMenu";
        }

        /// <summary>
        /// Applies the same styling as the parameterless constructor, after the base builds the
        /// grid for a quick-editor source object.
        /// </summary>
        public BeidouDataGridViewBase(QuickEditorSourceObject sourceObject, SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements) : base(sourceObject, detailType, defaultFilterElements)
        {
            this.defaultCellStyle = base.GridView.DefaultCellStyle;
            this.dataGridView.StyleName = "BeidouEditorGridView";
            (base.ContentContextMenuStrip as SageContextMenuStrip).StyleName = "BeidouContextMenu";
        }

        /// <summary>
        /// Applies the same styling, for a grid scoped to a parent object and a filter string.
        /// </summary>
        public BeidouDataGridViewBase(SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements, SEMObjectBase parent, string filter) : base(detailType, defaultFilterElements, parent, filter)
        {
            this.defaultCellStyle = base.GridView.DefaultCellStyle;
            this.dataGridView.StyleName = "BeidouEditorGridView";
            (base.ContentContextMenuStrip as SageContextMenuStrip).StyleName = "BeidouContextMenu";
        }

        /// <summary>
        /// Appends three groups to the context menu, each led by a separator: copy and paste, the
        /// copy tool, then select all. Copy, paste and the copy tool are bound to commands through
        /// the command service, so their action is resolved there. Select all has a direct Click
        /// handler.
        /// </summary>
        protected override void BuildMenuItem()
        {
            this.copyMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->copyMenuItem", SR.MenuItem_Copy);
            this.copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            base.commandService.AddUICommand(this.copyMenuItem, StandardCommands.Copy);
            this.pasteMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->pasteMenuItem", SR.MenuItem_Paste);
            this.pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            base.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.copyMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.pasteMenuItem);
            this.copyToolMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->copyToolMenuItem", SR.MenuItem_CopyTool);
            this.copyToolMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CopyTool];
            base.commandService.AddUICommand(this.copyToolMenuItem, SEMObjectDesignUtils.BEIDOU_COPY_TOOL_COMMAND);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.copyToolMenuItem);
            this.selectAllMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->selectAllMenuItem", SR.MenuItem_SelectAll);
            this.selectAllMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectAll];
            this.selectAllMenuItem.Click += new EventHandler(this.selectAll_Click);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.selectAllMenuItem);
        }

        /// <summary>
        /// Same as BuildMenuItem without the copy-tool group. It assigns the same fields, so
        /// calling it as well as BuildMenuItem adds a second set of items and handlers.
        /// </summary>
        protected void BuildMenuItemNoCopyTool()
        {
            this.copyMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->copyMenuItem", SR.MenuItem_Copy);
            this.copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            base.commandService.AddUICommand(this.copyMenuItem, StandardCommands.Copy);
            this.pasteMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->pasteMenuItem", SR.MenuItem_Paste);
            this.pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            base.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.copyMenuItem);
            base.ContentContextMenuStrip.Items.Add(this.pasteMenuItem);
            this.selectAllMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->selectAllMenuItem", SR.MenuItem_SelectAll);
            this.selectAllMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectAll];
            this.selectAllMenuItem.Click += new EventHandler(this.selectAll_Click);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.selectAllMenuItem);
        }

        /// <summary>
        /// Adds only the select-all group. copyMenuItem and pasteMenuItem are not assigned here.
        /// </summary>
        protected void BuildMenuItemOnlySelectAll()
        {
            this.selectAllMenuItem = new TraceToolStripMenuItem("BeidouDataGridViewBase->selectAllMenuItem", SR.MenuItem_SelectAll);
            this.selectAllMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectAll];
            this.selectAllMenuItem.Click += new EventHandler(this.selectAll_Click);
            base.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            base.ContentContextMenuStrip.Items.Add(this.selectAllMenuItem);
        }

        private bool CheckFilterIncludePerf()
        {
            return false;
        }

        /// <summary>
        /// Editing starts only when exactly one row is selected. With zero selected rows, or
        /// several (for example three), the edit is cancelled, so a change never targets more than
        /// one row.
        /// </summary>
        protected override void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = dataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) != 1;
        }

        /// <summary>
        /// Only the cell's ReadOnly flag is set. No colors or other style values are changed here.
        /// </summary>
        protected static void CellStylize(DataGridViewCell cell, bool isReadOnly)
        {
            if (isReadOnly)
            {
                cell.ReadOnly = true;
            }
            else
            {
                cell.ReadOnly = false;
            }
        }

        /// <summary>
        /// Cut is disabled for every grid derived from this class, while copy and paste stay on the
        /// context menu.
        /// </summary>
        public override bool CanCut()
        {
            return false;
        }

        protected void ColorationRow(SEMObjectBase semObj, DataGridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// Supplies values for virtual-mode cells on demand. A newly created object gets no
        /// performance, so GetPerfDisplayValue receives null for it. Only columns whose Name
        /// matches a BeidouPerfProperty member are filled; for any other column, e.Value is left
        /// untouched.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            SEMObjectBase semObject = null;
            // Guards against a collection shorter than the grid's row count. For example, row 10
            // with only 8 loaded objects leaves semObject null.
            if (((base.SEMObjectCollection != null) && (e.RowIndex < base.SEMObjectCollection.Count)) && (base.SEMObjectCollection[e.RowIndex] != null))
            {
                semObject = base.SEMObjectCollection[e.RowIndex];
            }
            BeidouSimplePerfBase performance = null;
            if ((semObject != null) && (semObject.LocalStatus != SEMObjectStatus.New))
            {
                performance = semObject.Performance as BeidouSimplePerfBase;
            }
            // A string check with Enum.IsDefined is case-sensitive, so column names must match
            // member names exactly, as the ToString names from GetPerformanceColumn do.
            if (Enum.IsDefined(typeof(BeidouPerfProperty), base.GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouPerfProperty property = (BeidouPerfProperty) Enum.Parse(typeof(BeidouPerfProperty), base.GridView.Columns[e.ColumnIndex].Name);
                // The display value uses the global performance end date, the same date
                // LoadCollection assigns to the collection.
                e.Value = BeidouObjectUtils.GetPerfDisplayValue(performance, property, BeidouSourceObject.Instance.PerfEndDate);
            }
        }

        /// <summary>
        /// Tests state flags in priority order: download error, upload error, validation error (IME
        /// or reserve), then validation warning. For example, UploadError together with ImeWarning
        /// shows the upload icon. Locked and None are matched by equality, so a state that matches
        /// none of these tests returns a null image and an empty tooltip.
        /// </summary>
        protected override Image GetImageAndToolTipByState(SEMObjectStates state, out string tooltip)
        {
            ThemeService themeService = PresentationServiceContainer.GetService<ThemeService>();
            Image image = null;
            tooltip = string.Empty;
            if ((state & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
            {
                image = themeService.RuntimeTheme.GetPixel16Image("Download_Error_16.png");
                tooltip = SR.GridView_ToolTip_State_DownloadError;
                return image;
            }
            if ((state & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
            {
                image = themeService.RuntimeTheme.GetPixel16Image("Upload_Error_16.png");
                tooltip = SR.GridView_ToolTip_State_UploadError;
                return image;
            }
            if (((state & SEMObjectStates.ImeError) == SEMObjectStates.ImeError) || ((state & SEMObjectStates.ReserveError) == SEMObjectStates.ReserveError))
            {
                image = themeService.RuntimeTheme.GetNonstandardImage("Validation_Error_15_14.png");
                tooltip = SR.GridView_ToolTip_State_ValidationError;
                return image;
            }
            if ((state & SEMObjectStates.ImeWarning) == SEMObjectStates.ImeWarning)
            {
                image = themeService.RuntimeTheme.GetNonstandardImage("Validation_Warning_15_14.png");
                tooltip = SR.GridView_ToolTip_State_ValidationWarning;
                return image;
            }
            // This is an equality test, not a flag test: only the plain Locked state gets the lock
            // icon.
            if (state == SEMObjectStates.Locked)
            {
                image = themeService.RuntimeTheme.GetPixel16Image("Lock_16.png");
                tooltip = SR.GridView_ToolTip_State_Locked;
                return image;
            }
            if (state == SEMObjectStates.None)
            {
                image = null;
                tooltip = string.Empty;
                return image;
            }
            return image;
        }

        /// <summary>
        /// The filter header cell is swapped in before HeaderText is set, because HeaderText is
        /// stored on the header cell and would be lost if the cell were replaced afterwards.
        /// </summary>
        protected DataGridViewColumn GenerateNewDataGridViewTextColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            if (this.isIncludeFilterGridView)
            {
                column.HeaderCell = new SageGridViewColumnFilterHeaderCell();
            }
            column.Name = name;
            column.HeaderText = headerText;
            column.ToolTipText = toolTipText;
            column.SortMode = sortMode;
            column.ReadOnly = isReadOnly;
            column.Visible = isVisible;
            return column;
        }

        private DataGridViewImageColumn GenerateNewDataGridViewImageColumn(string name, string headerText, string toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly)
        {
            // With NullValue set to null, an image cell that has no value draws nothing instead of
            // the default missing-image glyph.
            return new DataGridViewImageColumn { HeaderText = headerText, Name = name, ToolTipText = toolTipText, SortMode = sortMode, ReadOnly = isReadOnly, DefaultCellStyle = { NullValue = null } };
        }

        /// <summary>
        /// Returns the names of the cached performance columns only in perf mode, and null
        /// otherwise. In perf mode it needs GetPerformanceColumn to have run first.
        /// </summary>
        protected override List<string> GetPerfColumns()
        {
            if (!this.isBeidouPerfMode)
            {
                return null;
            }
            return (from j in this.performanceColumns select j.Name).ToList<string>();
        }

        /// <summary>
        /// Builds read-only, automatically sorted filter columns. Each is named after a
        /// BeidouPerfProperty member and tagged with the matching BeidouConditionObject value.
        /// Every call creates new column instances and replaces the cached performanceColumns.
        /// </summary>
        protected DataGridViewColumn[] GetPerformanceColumn()
        {
            EditorGridViewTextBoxColumnBase srchsColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Srchs.ToString(),
                HeaderText = "展现次数",
                ToolTipText = "展现次数",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Srchs
            };
            EditorGridViewTextBoxColumnBase srchuvColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Srchuv.ToString(),
                HeaderText = "展现独立访客",
                ToolTipText = "展现独立访客",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Srchuv
            };
            EditorGridViewTextBoxColumnBase srsurColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Srsur.ToString(),
                HeaderText = "展现频次",
                ToolTipText = "展现频次",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Srsur
            };
            EditorGridViewTextBoxColumnBase clicksColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Clicks.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "点击次数",
                ToolTipText = "点击次数",
                ReadOnly = true,
                Tag = BeidouConditionObject.Clicks
            };
            EditorGridViewTextBoxColumnBase clickuvColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Clickuv.ToString(),
                HeaderText = "点击独立访客",
                ToolTipText = "点击独立访客",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Clickuv
            };
            EditorGridViewTextBoxColumnBase ctrColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.CTR.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "点击率",
                ToolTipText = "点击率",
                ReadOnly = true,
                Tag = BeidouConditionObject.CTR
            };
            EditorGridViewTextBoxColumnBase cusurColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Cusur.ToString(),
                HeaderText = "独立访客点击率",
                ToolTipText = "独立访客点击率",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Cusur
            };
            EditorGridViewTextBoxColumnBase acpColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.ACP.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "平均点击价格",
                ToolTipText = "平均点击价格",
                ReadOnly = true,
                Tag = BeidouConditionObject.ACP
            };
            EditorGridViewTextBoxColumnBase cocurColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Cocur.ToString(),
                HeaderText = "平均独立访客点击价格",
                ToolTipText = "平均独立访客点击价格",
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Tag = BeidouConditionObject.Cocur
            };
            EditorGridViewTextBoxColumnBase cpmColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.CPM.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "千次展现成本",
                ToolTipText = "千次展现成本",
                ReadOnly = true,
                Tag = BeidouConditionObject.CPM
            };
            EditorGridViewTextBoxColumnBase costColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.Cost.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "总费用",
                ToolTipText = "总费用",
                ReadOnly = true,
                Tag = BeidouConditionObject.Cost
            };
            EditorGridViewTextBoxColumnBase directTransColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.DirectTrans.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "直接转化",
                ToolTipText = "直接转化",
                ReadOnly = true,
                Tag = BeidouConditionObject.DirectTrans
            };
            EditorGridViewTextBoxColumnBase inDirectTransColumn = new EditorGridViewTextBoxColumnBase {
                IsFilterColumn = true,
                Name = BeidouPerfProperty.InDirectTrans.ToString(),
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "间接转化",
                ToolTipText = "间接转化",
                ReadOnly = true,
                Tag = BeidouConditionObject.InDirectTrans
            };
            // Platform data gets 8 columns, dropping Srchuv, Srsur, Clickuv, Cusur and Cocur.
            // Every other detail type gets all 13.
            if (this.ObjectDetailType == SEMObjectDetailType.PlatformData)
            {
                this.performanceColumns = new DataGridViewColumn[] { srchsColumn, clicksColumn, ctrColumn, acpColumn, cpmColumn, costColumn, directTransColumn, inDirectTransColumn };
            }
            else
            {
                this.performanceColumns = new DataGridViewColumn[] { srchsColumn, srchuvColumn, srsurColumn, clicksColumn, clickuvColumn, ctrColumn, cusurColumn, acpColumn, cocurColumn, cpmColumn, costColumn, directTransColumn, inDirectTransColumn };
            }
            return this.performanceColumns;
        }

        /// <summary>
        /// Both image columns have empty header text, so only their tooltips identify them. The
        /// array is also cached in requiredColumns.
        /// </summary>
        protected DataGridViewColumn[] GetRequiredColumn()
        {
            DataGridViewImageColumn localStatusColumn = this.GenerateNewDataGridViewImageColumn("LocalStatus", string.Empty, SR.Ad_Column_LocalStatus, DataGridViewColumnSortMode.Automatic, true);
            DataGridViewImageColumn localStateColumn = this.GenerateNewDataGridViewImageColumn("LocalState", string.Empty, SR.Ad_Column_LocalState, DataGridViewColumnSortMode.Automatic, true);
            return (this.requiredColumns = new DataGridViewColumn[] { localStatusColumn, localStateColumn });
        }

        /// <summary>
        /// Succeeds only when exactly one row is selected and that row holds a non-null object.
        /// Together, the two count checks mean the count equals 1. Derived classes may override it
        /// to add conditions.
        /// </summary>
        protected virtual bool TryCheckShowCellEditButton(out SEMObjectBase semObj)
        {
            semObj = null;
            if (((base.SEMObjectCollection != null) && (this.GetSelectedRowCount() <= 1)) && (this.GetSelectedRowCount() > 0))
            {
                // The selected row index is used directly as a collection index, so grid rows and
                // collection items must stay aligned.
                semObj = base.SEMObjectCollection[this.GetFirstSelectedRowIndex()];
                if (semObj == null)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the filter from the merged filter text, the validated sort order, the detail type
        /// and the merged predicate. IncludePerformance comes from CheckFilterIncludePerf, which
        /// returns false. The filter is then wrapped in a virtual collection created with
        /// chunk_Size.
        /// </summary>
        protected override void LoadCollection(string orderBy)
        {
            base.SEMObjectFilter = new SEMObjectFilter(base.MergeFilter().ToString(), base.ValidationOrderBy(orderBy), base.ObjectDetailType, base.MergeFilterPredict()) {
                IncludePerformance = this.CheckFilterIncludePerf()
            };
            SEMObjectVirtualCollection<SEMObjectBase> collection = new SEMObjectVirtualCollection<SEMObjectBase>(base.SEMObjectParent, base.SEMObjectFilter, base.chunk_Size);
            // Statistics are shown only when performance display is on globally and the detail
            // type is not excluded. The date range is copied only in that case.
            if (BeidouSourceObject.Instance.ShowPerformance && !BeidouUtility.IsExcludeType(base.ObjectDetailType))
            {
                collection.ShowStatistics = true;
            }
            else
            {
                collection.ShowStatistics = false;
            }
            if (collection.ShowStatistics)
            {
                collection.StartDate = BeidouSourceObject.Instance.PerfStartDate;
                collection.EndDate = BeidouSourceObject.Instance.PerfEndDate;
            }
            // The collection is assigned last, so the grid only receives it after statistics and
            // dates are configured.
            base.SEMObjectCollection = collection;
        }

        /// <summary>
        /// Besides selecting every row, it sets SelectedCompleted on the base class.
        /// </summary>
        private void selectAll_Click(object sender, EventArgs e)
        {
            base.GridView.SelectAll();
            base.SelectedCompleted = true;
        }

        /// <summary>
        /// Performs the same filter-header swap as GenerateNewDataGridViewTextColumn, for columns
        /// built elsewhere. Set header text after this call, or the replaced header cell loses it.
        /// </summary>
        protected void SetColumnFilterHeader(DataGridViewColumn column)
        {
            if (this.isIncludeFilterGridView)
            {
                column.HeaderCell = new SageGridViewColumnFilterHeaderCell();
            }
        }

        /// <summary>
        /// Recomputes perf mode from the parent and the detail type, then fixes each cached
        /// performance column's visibility to match it. If GetPerformanceColumn never ran, only the
        /// mode is updated.
        /// </summary>
        private void UpdatePerformanceColumnsVisible()
        {
            base.IsBeidouPerfMode = BeidouSourceObject.Instance.NeedBeidouPerfMode(base.SEMObjectParent, base.ObjectDetailType);
            if (this.performanceColumns != null)
            {
                foreach (DataGridViewColumn column in this.performanceColumns)
                {
                    base.SetColumnFixedVisible(column.Name, base.IsBeidouPerfMode);
                }
            }
        }

        /// <summary>
        /// The order of calls matters: performance columns are fixed first, customer settings are
        /// applied next, and the base pass runs last, seeing both.
        /// </summary>
        protected override void UpdateColumnsVisible()
        {
            this.UpdatePerformanceColumnsVisible();
            this.ApplyCustomerSettings();
            base.UpdateColumnsVisible();
        }
    }
}
