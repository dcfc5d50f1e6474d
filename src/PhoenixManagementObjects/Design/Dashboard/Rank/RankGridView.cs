/*
 * Shows ranked RankResult rows in a virtual-mode grid whose set of columns depends on the current
 * level in ObjectType. The control keeps no sort or column-visibility state of its own. It reads
 * and writes that state on the shared RankManagement.Instance.RankSourceObject, keyed by level or,
 * for campaign folders, by FolderId. Callers fill TotalDataCollection and ShowCount, then call
 * LoadDataCollection, which clears header glyphs and applies the stored sort through InitSort.
 * SortResults orders the full list, keeps the first ShowCount rows and assigns DataCollection,
 * which sizes the grid and copies the rows back into the shared source. Header clicks go through
 * SortDataGridColumn, which either asks the owner to reload through ReloadData or sorts locally
 * and reports through AfterSort.
 */
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using System.ComponentModel;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    public partial class RankGridView : EditorGridView
    {
        #region FIELDS
        /// <summary>
        /// Holds the source object most recently fetched by the RankSourceForGirdView getter.
        /// GridViewSortOrder and FolderColumnsVisible read this field directly, so that getter must
        /// have been read at least once before they are used.
        /// </summary>
        RankingSourceObject rankSourceForGridView = null;
        /// <summary>
        /// Set by SortResults after an ascending or descending sort, and reset to an empty string
        /// by InitData and LoadDataCollection.
        /// </summary>
        private String currentSortColumnName = null;
        /// <summary>
        /// The columns from the latest BuildColumns call, in the same order as the returned array.
        /// InitColumnsState and RefreshColumnSortState treat position i here as both visibility
        /// flag i and the column index stored as the sort index.
        /// </summary>
        public List<DataGridViewColumn> gdColumns = new List<DataGridViewColumn>();
        /// <summary>
        /// These labels are taken from SR once, when the instance is created.
        /// </summary>
        private string CAMPAIGN = SR.Rank_Campaign;
        private string ADGROUP = SR.Rank_Adgroup;
        private string KEYWORD = SR.Rank_Keyword;
        private string AD = SR.Rank_Ad;
        private string NAME = SR.Rank_GridView;
        /// <summary>
        /// Because this starts as Rank_Keyword, the column build during construction produces the
        /// eleven keyword columns. ResetUI writes the field directly and so bypasses the ObjectType
        /// setter.
        /// </summary>
        private SEMObjectDetailType objectType = SEMObjectDetailType.Rank_Keyword;
        /// <summary>
        /// The rows currently on screen, at most ShowCount of them, in display order. Grid row i
        /// shows element i. After SetDataCollection has run this is an empty array rather than null
        /// when there are no rows.
        /// </summary>
        private RankResult[] dataCollection = null;
        private static Color GRIDVIEW_DISABLE_FORCOLOR = System.Drawing.Color.FromArgb(153, 153, 153);
        /// <summary>
        /// Black foreground that FillGridViewCell applies to the whole row, for both normal and
        /// selected text, every time a cell of that row is filled.
        /// </summary>
        private static Color GRIDVIEW_ENABLE_FORCOLOR = System.Drawing.Color.FromArgb(0,0,0);
        /// <summary>
        /// Used for both the normal and the visited link colour, so a link cell keeps the same blue
        /// after it is clicked.
        /// </summary>
        private static Color GRIDVIEW_LINK_ENABLE_FORCOLOR = System.Drawing.Color.FromArgb(0,0,255);
        /// <summary>
        /// Level label; the ObjectLevel setter puts it in front of the name column's header.
        /// </summary>
        private string objectLevel = null;
        public bool UseSpeedData = false;
        /// <summary>
        /// Key into the folder-specific dictionaries of the shared source. FolderColumnsVisible
        /// treats 0 as "no folder" and returns null for it.
        /// </summary>
        public long FolderId = 0;
        /// <summary>
        /// Set by the owner. SortDataGridColumn calls it instead of sorting locally when
        /// RankManagement.Instance.IsNeedGetPerf is false and a sort direction was chosen.
        /// </summary>
        public Action ReloadData = null;
        /// <summary>
        /// Called with the header text and order after a sort, or with (null, None) when all sort
        /// glyphs are cleared. UnregisterEvent sets it to null during Dispose.
        /// </summary>
        public Action<string, SortOrder> AfterSort;
        #endregion

        #region CONTRUCTORS
        /// <summary>
        /// The order of these calls matters. InitControl creates the columns for the default
        /// keyword level through CreateGridviewColumns. Only then does InitData size the grid from
        /// GridColumns and switch it to virtual mode.
        /// </summary>
        public RankGridView()
        {
            this.InitializeComponent();
            this.InitControl();
            InitData();
            this.GridView.StyleName = "EditorGridView";
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Every read fetches RankManagement.Instance.RankSourceObject again and stores it in
        /// rankSourceForGridView. The cached field therefore follows whatever source the singleton
        /// held at the last read.
        /// </summary>
        public RankingSourceObject RankSourceForGirdView
        {
            get
            {
                rankSourceForGridView = RankManagement.Instance.RankSourceObject;
                return rankSourceForGridView;
            }
        }

        /// <summary>
        /// Index of the sorted column for the current level. Campaign folders use
        /// LevelFolderSortIndex keyed by FolderId; every other level uses LevelSortIndex keyed by
        /// ObjectType. The level must already have an entry there, because the dictionary indexer
        /// throws for a missing key.
        /// </summary>
        public int GridViewSortIndex
        {
            get
            {
                if (ObjectType == SEMObjectDetailType.Rank_CampaignFolder)
                {
                    if (RankSourceForGirdView.LevelFolderSortIndex.ContainsKey(FolderId))
                    {
                        return RankSourceForGirdView.LevelFolderSortIndex[FolderId];
                    }
                    else
                    {
                        // A folder with no stored index falls back to 6, which is the "consume"
                        // (cost) column in the campaign and folder layout.
                        return 6;
                    }                    
                }
                else
                {
                    return LevelSortIndex[ObjectType];
                }
            }
            set
            {
                // A write for a folder with no entry is dropped; no new entry is created. For
                // other levels the indexer adds or overwrites the entry.
                if (ObjectType == SEMObjectDetailType.Rank_CampaignFolder)
                {
                    if (RankSourceForGirdView.LevelFolderSortIndex.ContainsKey(FolderId))
                    {
                        RankSourceForGirdView.LevelFolderSortIndex[FolderId] = value;
                    }
                }
                else
                {
                    LevelSortIndex[ObjectType] = value;
                }
            }
        }

        /// <summary>
        /// The sort state lives on the shared source rather than on this control, so any control
        /// that reads the same singleton sees the same values.
        /// </summary>
        public Dictionary<SEMObjectDetailType, int> LevelSortIndex
        {
            get { return RankSourceForGirdView.LevelSortIndex; }
        }

        public Dictionary<SEMObjectDetailType, SortOrder> LevelSortOrder
        {
            get { return RankSourceForGirdView.LevelSortOrder; }
        }

        /// <summary>
        /// Same pattern as GridViewSortIndex, with Descending as the fallback for a folder that has
        /// no entry. The folder branch goes through the cached rankSourceForGridView field, not the
        /// getter.
        /// </summary>
        public SortOrder GridViewSortOrder
        {
            get
            {
                if (ObjectType==SEMObjectDetailType.Rank_CampaignFolder)
                {
                    if (rankSourceForGridView.LevelFolderSortOrder.Keys.Contains(FolderId))
                    {
                        return rankSourceForGridView.LevelFolderSortOrder[FolderId];
                    } 
                    else
                    {
                        return SortOrder.Descending;
                    }
                }
                else
                {
                    return LevelSortOrder[ObjectType];
                }
            }
            set
            {
                if (ObjectType == SEMObjectDetailType.Rank_CampaignFolder)
                {
                    if (rankSourceForGridView.LevelFolderSortOrder.Keys.Contains(FolderId))
                    {
                        rankSourceForGridView.LevelFolderSortOrder[FolderId] = value;
                    }
                }
                else
                {
                    LevelSortOrder[ObjectType] = value;
                }
            }
        }

        public List<bool> ColumnsVisible
        {
            get { return RankSourceForGirdView.ColumnIndexVisible; }
        }

        /// <summary>
        /// One list of visibility flags per level, one flag for each column of that level's layout,
        /// in column order.
        /// </summary>
        public Dictionary<SEMObjectDetailType, List<bool>> LevelColumnsVisible
        {
            get { return RankSourceForGirdView.LevelColumnVisible; }
        }
        /// <summary>
        /// Returns null when FolderId is 0 or the folder has no list. Callers then fall back to the
        /// per-level flags.
        /// </summary>
        public List<bool> FolderColumnsVisible
        {
            get
            {
                if (FolderId != 0 && rankSourceForGridView.LevelFolderColumnVisible.Keys.Contains(FolderId))
                {
                    return rankSourceForGridView.LevelFolderColumnVisible[FolderId];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Writing this also renames column 1, the name column, to the level label followed by
        /// SR.Rank_GridView. A null label leaves only the suffix. The setter is private; it is used
        /// by the ObjectType setter and by CultrueChanged.
        /// </summary>
        public string ObjectLevel
        {
            get
            {
                return objectLevel;
            }
            private set
            {
                objectLevel = value;
                GridColumns[1].HeaderText = objectLevel + SR.Rank_GridView;
            }
        }

        /// <summary>
        /// Get or set the current displaying object level
        /// </summary>
        public SEMObjectDetailType ObjectType
        {
            get
            {
                return this.objectType;
            }
            // The field is written first so that ReloadControl builds the new level's layout. The
            // header rename comes after the reload, so it lands on the new columns and not on the
            // ones being replaced.
            set
            {
                this.objectType = value;
                ReloadControl();
                ObjectLevel = getObjectName(value);
            }
        }

        /// <summary>
        /// The setter resizes the grid through SetDataCollection, then mirrors the rows into the
        /// shared source's RankPerfData.
        /// </summary>
        internal RankResult[] DataCollection
        {
            get { return dataCollection; }
            set
            {
                dataCollection = value;
                this.SetDataCollection(dataCollection);
                this.SavePerfSource();
            }
        }
        /// <summary>
        /// The full, unsorted result set. Every sort selects its rows from this list, not from
        /// DataCollection.
        /// </summary>
        public List<RankResult> TotalDataCollection { get; set; }
        /// <summary>
        /// Number of sorted rows kept for display. SortResults applies it with Take, so a value of
        /// 0 or less leaves the grid empty.
        /// </summary>
        public int ShowCount { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets every header's glyph to None, then tells the AfterSort listener with (null,
        /// None).
        /// </summary>
        public void ClearColumnSortState()
        {
            // Clear column header style 
            if (GridView != null && GridView.Columns != null)
            {
                foreach (DataGridViewColumn item in GridView.Columns)
                {
                    if (item != null && item.HeaderCell != null)
                    {
                        item.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
            }
            if (this.AfterSort != null)
            {
                this.AfterSort(null, SortOrder.None);
            }
        }

        /// <summary>
        /// A stored index of -1 means no sort has been chosen yet. In that case the cost
        /// ("consume") column of the current layout is picked and sorted descending: index 6 for
        /// account, campaign and folder, 7 for ad group and creative, and 8 for keyword.
        /// </summary>
        public void InitSort()
        {
            if (GridViewSortIndex == -1)
            {
                switch (objectType)
                {
                    case SEMObjectDetailType.Rank_Account:
                    case SEMObjectDetailType.Rank_PresetCampaign:
                    case SEMObjectDetailType.Rank_Campaign:
                    case SEMObjectDetailType.Rank_CampaignFolder:
                        GridViewSortIndex = 6;
                        break;
                    case SEMObjectDetailType.Rank_Adgroup:
                    case SEMObjectDetailType.Rank_Creative:
                        GridViewSortIndex = 7;
                        break;
                    case SEMObjectDetailType.Rank_Keyword:
                        GridViewSortIndex = 8;
                        break;
                }
                GridViewSortOrder = SortOrder.Descending;
            }
            // The stored index and order are applied whether or not they were just defaulted. The
            // index must fall within the current column set.
            InitSortDataGridColumn(GridViewSortIndex);
        }
        /// <summary>
        /// The steps run in order. Glyphs are cleared and the listener is notified first.
        /// TotalDataCollection is then made non-null, so SortResults always has a list to order.
        /// Finally InitSort sorts and fills DataCollection.
        /// </summary>
        public void LoadDataCollection()
        {
            currentSortColumnName = String.Empty;
            this.ClearColumnSortState();

            if (TotalDataCollection == null)
            {
                TotalDataCollection = new List<RankResult>();
            }
            InitSort();

            //HACK:This is to sync style set by query and user sort
            if (0 < GridView.RowCount)
            {
                // Only the first row is left selected after the sort. The RowCount check above
                // skips this when the grid is empty, where Rows[0] would not exist.
                GridView.ClearSelection();
                GridView.Rows[0].Selected = true;
            }
            GridView.Refresh();
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// GetGridViewColumnsBefore removes the first two columns from the base's column list.
        /// ItemClickAfterHandler adds that offset of 2 back when it maps a menu position to a
        /// visibility flag. The two handlers depend on each other.
        /// </summary>
        private void InitControl()
        {
            CreateGridviewColumns(BuildColumns());
            GridView.CellDoubleClick += new DataGridViewCellEventHandler(DataGridView_CellContentDoubleClick);

            this.GetGridViewColumnsBefore += RankGridView_GetGridViewColumnsBefore;
            this.ItemClickAfterHandler += RankGridView_ItemClickAfterHandler;
        }

        /// <summary>
        /// BuildColumns also reapplies the stored visibility flags through InitColumnsState, so a
        /// rebuild keeps the user's hidden and shown columns.
        /// </summary>
        private void ReloadControl()
        {
            CreateGridviewColumns(BuildColumns());
        }

        /// <summary>
        /// During construction dataCollection is still null, so the grid starts with zero rows.
        /// Virtual mode makes the grid ask for cell values instead of storing them.
        /// </summary>
        private void InitData()
        {
            TotalDataCollection = new List<RankResult>();
            if (dataCollection == null)
            {
                GridView.RowCount = 0;
            }
            else
            {
                GridView.RowCount = dataCollection.Length;    
            }
            
            GridView.ColumnCount = base.GridColumns.Length;
            GridView.VirtualMode = true;
            GridView.Refresh();
            currentSortColumnName = String.Empty;
            this.ClearColumnSortState();
        }

        /// <summary>
        /// Folder flags win when the level is a campaign folder that has its own list. Otherwise
        /// the level's list is used once a source has been cached and the dictionary is not empty.
        /// The chosen list must hold at least gdColumns.Count flags. During construction FolderId
        /// is 0 and no source is cached yet, so neither branch runs and the defaults from the Build
        /// methods stay, with CPC and CPM hidden.
        /// </summary>
        private void InitColumnsState()
        {
            if (FolderColumnsVisible!=null 
                && ObjectType == SEMObjectDetailType.Rank_CampaignFolder)
            {
                List<bool> folderColumnsVisible = FolderColumnsVisible;
                for (int i = 0; i < gdColumns.Count; i++)
                {
                    gdColumns[i].Visible = folderColumnsVisible[i];
                }
            }
            else if (rankSourceForGridView != null && LevelColumnsVisible!=null&& LevelColumnsVisible.Count > 0)
            {
                List<bool> levelColumnsVisible = LevelColumnsVisible[this.ObjectType];
                for (int i = 0; i < gdColumns.Count; i++)
                {
                    gdColumns[i].Visible = levelColumnsVisible[i];
                }
            }
        }

        /// <summary>
        /// Create grid view columns
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Column counts per level are: account 7; campaign, preset campaign and folder 9; ad
            // group 10; creative 10; keyword 11. Any other level leaves columns null, and ToList
            // then throws.
            DataGridViewColumn[] columns = null;

            switch (this.ObjectType)
            {
                case SEMObjectDetailType.Rank_Account:
                    columns = this.BuildAccountColumns();
                    break;
                case SEMObjectDetailType.Rank_Campaign:
                case SEMObjectDetailType.Rank_PresetCampaign:
                case SEMObjectDetailType.Rank_CampaignFolder:
                    columns = this.BuildCampaignAndFolderColumns();
                    break;
                case SEMObjectDetailType.Rank_Adgroup:
                    columns = this.BuildAdgroupColumns();
                    break;
                case SEMObjectDetailType.Rank_Creative:
                    columns = this.BuildCreativeColumns();
                    break;
                case SEMObjectDetailType.Rank_Keyword:
                    columns = this.BuildKeywordColumns();
                    break;

                default:
                    break;
            }
            gdColumns.Clear();
            gdColumns = columns.ToList();
            // Visibility is applied before the array is returned, so the caller installs columns
            // that are already shown or hidden as stored.
            InitColumnsState();
            return columns;
        }

        /// <summary>
        /// Slots 0 and 1 are the frozen row-number and name columns; slots 2 to 6 hold impressions,
        /// clicks, CTR, conversions and cost. This layout has no CPC or CPM column.
        /// </summary>
        private DataGridViewColumn[] BuildAccountColumns()
        {
            DataGridViewColumn[] columns = new DataGridViewColumn[7];

            // Frozen columns stay in place while the grid scrolls horizontally. Every column built
            // here is read-only, visible and uses automatic sort mode until adjusted.
            DataGridViewColumn column0 = GenerateNewDataGridViewTextColumn("rowIndex", "", String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column0.Frozen = true;
            column0.Width = 30;
            columns[0] = column0;

            // This literal header is replaced when the ObjectLevel setter writes the level label
            // into column 1.
            DataGridViewColumn column1 = GenerateNewDataGridViewTextColumn("name", "名称", "", DataGridViewColumnSortMode.Automatic, true, true);
            column1.Frozen = true;
            column1.Width = 120;
            column1.Resizable = DataGridViewTriState.False;
            columns[1] = column1;

            DataGridViewColumn column2 = GenerateNewDataGridViewTextColumn("display", SR.Performance_Column_Impressions, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[2] = column2;

            DataGridViewColumn column3 = GenerateNewDataGridViewTextColumn("clks", SR.Performance_Column_Clicks, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[3] = column3;

            DataGridViewColumn column4 = GenerateNewDataGridViewTextColumn("clicksRate", SR.Performance_Column_CTR, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[4] = column4;

            // The counter continues after slot 4, so the two ++index assignments fill slots 5 and
            // 6.
            int index = 4;
            DataGridViewColumn column5 = GenerateNewDataGridViewTextColumn("Conversions", SR.Performance_Trans, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[++index] = column5;

            DataGridViewColumn column6 = GenerateNewDataGridViewTextColumn("consume", SR.Performance_Column_Cost, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column6.Width = 100;
            columns[++index] = column6;

            return columns;
        }

        /// <summary>
        /// Same first seven slots as the account layout, plus CPC in slot 7 and CPM in slot 8.
        /// Those two start hidden and can be shown through the stored visibility flags.
        /// </summary>
        private DataGridViewColumn[] BuildCampaignAndFolderColumns()
        {
            DataGridViewColumn[] columns = new DataGridViewColumn[9];

            DataGridViewColumn column0 = GenerateNewDataGridViewTextColumn("rowIndex", "", String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column0.Frozen = true;
            column0.Width = 30;
            columns[0] = column0;

            DataGridViewColumn column1 = GenerateNewDataGridViewTextColumn("name", "名称", "", DataGridViewColumnSortMode.Automatic, true, true);
            column1.Frozen = true;
            column1.Width = 120;
            column1.Resizable = DataGridViewTriState.False;
            columns[1] = column1;

            DataGridViewColumn column2 = GenerateNewDataGridViewTextColumn("display", SR.Performance_Column_Impressions, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[2] = column2;

            DataGridViewColumn column3 = GenerateNewDataGridViewTextColumn("clks", SR.Performance_Column_Clicks, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[3] = column3;

            DataGridViewColumn column4 = GenerateNewDataGridViewTextColumn("clicksRate", SR.Performance_Column_CTR, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[4] = column4;

            int index = 4;
            DataGridViewColumn column5 = GenerateNewDataGridViewTextColumn("Conversions", SR.Performance_Trans, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[++index] = column5;

            DataGridViewColumn column6 = GenerateNewDataGridViewTextColumn("consume", SR.Performance_Column_Cost, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column6.Width = 100;
            columns[++index] = column6;

            DataGridViewColumn column7 = GenerateNewDataGridViewTextColumn("avgCost", SR.Rank_GridView_CPC, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column7.Width = 100;
            column7.Visible = false;
            columns[++index] = column7;

            DataGridViewColumn column8 = GenerateNewDataGridViewTextColumn("thousandCost", SR.Rank_GridView_CPM, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column8.Width = 100;
            column8.Visible = false;
            columns[++index] = column8;

            return columns;
        }

        /// <summary>
        /// The campaign column in slot 2 moves every metric one slot to the right: impressions are
        /// in 3, cost in 7, CPC in 8 and CPM in 9.
        /// </summary>
        private DataGridViewColumn[] BuildAdgroupColumns()
        {
            DataGridViewColumn[] columns = new DataGridViewColumn[10];

            DataGridViewColumn column0 = GenerateNewDataGridViewTextColumn("rowIndex", "", String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column0.Frozen = true;
            column0.Width = 30;
            columns[0] = column0;

            DataGridViewColumn column1 = GenerateNewDataGridViewTextColumn("name", "名称", "", DataGridViewColumnSortMode.Automatic, true, true);
            column1.Frozen = true;
            column1.Width = 120;
            column1.Resizable = DataGridViewTriState.False;
            columns[1] = column1;

            // The header is the campaign label followed by SR.Rank_GridView, the same pattern the
            // ObjectLevel setter uses for the name column.
            DataGridViewColumn column2 = GenerateNewDataGridViewTextColumn("campaign", (SR.Rank_Campaign + SR.Rank_GridView), String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[2] = column2;

            DataGridViewColumn column3 = GenerateNewDataGridViewTextColumn("display", SR.Performance_Column_Impressions, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[3] = column3;

            DataGridViewColumn column4 = GenerateNewDataGridViewTextColumn("clks", SR.Performance_Column_Clicks, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column4.Width = 100;
            columns[4] = column4;

            DataGridViewColumn column5 = GenerateNewDataGridViewTextColumn("clicksRate", SR.Performance_Column_CTR, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[5] = column5;

            int index = 5;
            DataGridViewColumn column6 = GenerateNewDataGridViewTextColumn("Conversions", SR.Performance_Trans, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column6.Width = 100;
            columns[++index] = column6;

            DataGridViewColumn column7 = GenerateNewDataGridViewTextColumn("consume", SR.Performance_Column_Cost, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column7.Width = 100;
            columns[++index] = column7;

            DataGridViewColumn column8 = GenerateNewDataGridViewTextColumn("avgCost", SR.Rank_GridView_CPC, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column8.Width = 100;
            column8.Visible = false;
            columns[++index] = column8;

            DataGridViewColumn column9 = GenerateNewDataGridViewTextColumn("thousandCost", SR.Rank_GridView_CPM, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column9.Width = 100;
            column9.Visible = false;
            columns[++index] = column9;

            return columns;
        }

        /// <summary>
        /// Campaign in slot 2 and ad group in slot 3 put the metrics in slots 4 to 8, with CPC in 9
        /// and CPM in 10. The local variable numbers do not match the slots; only the array index
        /// counts.
        /// </summary>
        private DataGridViewColumn[] BuildKeywordColumns()
        {
            DataGridViewColumn[] columns = new DataGridViewColumn[11];

            DataGridViewColumn column0 = GenerateNewDataGridViewTextColumn("rowIndex", "", String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column0.Frozen = true;
            column0.Width = 30;
            columns[0] = column0;

            DataGridViewColumn column1 = GenerateNewDataGridViewTextColumn("name", "名称", "", DataGridViewColumnSortMode.Automatic, true, true);
            column1.Frozen = true;
            column1.Width = 120;
            column1.Resizable = DataGridViewTriState.False;
            columns[1] = column1;

            DataGridViewColumn column2 = GenerateNewDataGridViewTextColumn("campaign", (SR.Rank_Campaign + SR.Rank_GridView), String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[2] = column2;

            DataGridViewColumn column3 = GenerateNewDataGridViewTextColumn("adGroup", (SR.Rank_Adgroup + SR.Rank_GridView), String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[3] = column3;

            DataGridViewColumn column5 = GenerateNewDataGridViewTextColumn("display", SR.Performance_Column_Impressions, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[4] = column5;

            DataGridViewColumn column6 = GenerateNewDataGridViewTextColumn("clks", SR.Performance_Column_Clicks, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column6.Width = 100;
            columns[5] = column6;

            DataGridViewColumn column7 = GenerateNewDataGridViewTextColumn("clicksRate", SR.Performance_Column_CTR, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[6] = column7;

            int index = 6;
            DataGridViewColumn column8 = GenerateNewDataGridViewTextColumn("Conversions", SR.Performance_Trans, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column8.Width = 100;
            columns[++index] = column8;

            DataGridViewColumn column9 = GenerateNewDataGridViewTextColumn("consume", SR.Performance_Column_Cost, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column9.Width = 100;
            columns[++index] = column9;

            DataGridViewColumn column10 = GenerateNewDataGridViewTextColumn("avgCost", SR.Rank_GridView_CPC, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column10.Width = 100;
            column10.Visible = false;
            columns[++index] = column10;

            DataGridViewColumn column11 = GenerateNewDataGridViewTextColumn("thousandCost", SR.Rank_GridView_CPM, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column11.Width = 100;
            column11.Visible = false;
            columns[++index] = column11;

            return columns;
        }

        /// <summary>
        /// This matches the keyword layout except that it has no conversions column, so cost sits
        /// in slot 7, CPC in 8 and CPM in 9. Sorting and cell filling look columns up by name, so
        /// the gap needs no special handling there.
        /// </summary>
        private DataGridViewColumn[] BuildCreativeColumns()
        {
            DataGridViewColumn[] columns = new DataGridViewColumn[10];

            DataGridViewColumn column0 = GenerateNewDataGridViewTextColumn("rowIndex", "", String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column0.Frozen = true;
            column0.Width = 30;
            columns[0] = column0;

            DataGridViewColumn column1 = GenerateNewDataGridViewTextColumn("name", "名称", "", DataGridViewColumnSortMode.Automatic, true, true);
            column1.Frozen = true;
            column1.Width = 120;
            column1.Resizable = DataGridViewTriState.False;
            columns[1] = column1;

            DataGridViewColumn column2 = GenerateNewDataGridViewTextColumn("campaign", (SR.Rank_Campaign + SR.Rank_GridView), String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column2.Width = 100;
            columns[2] = column2;

            DataGridViewColumn column3 = GenerateNewDataGridViewTextColumn("adGroup", (SR.Rank_Adgroup + SR.Rank_GridView), String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column3.Width = 100;
            columns[3] = column3;

            DataGridViewColumn column5 = GenerateNewDataGridViewTextColumn("display", SR.Performance_Column_Impressions, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[4] = column5;

            DataGridViewColumn column6 = GenerateNewDataGridViewTextColumn("clks", SR.Performance_Column_Clicks, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column6.Width = 100;
            columns[5] = column6;

            DataGridViewColumn column7 = GenerateNewDataGridViewTextColumn("clicksRate", SR.Performance_Column_CTR, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column5.Width = 100;
            columns[6] = column7;

            int index = 6;
            DataGridViewColumn column9 = GenerateNewDataGridViewTextColumn("consume", SR.Performance_Column_Cost, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column9.Width = 100;
            columns[++index] = column9;

            DataGridViewColumn column10 = GenerateNewDataGridViewTextColumn("avgCost", SR.Rank_GridView_CPC, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column10.Width = 100;
            column10.Visible = false;
            columns[++index] = column10;

            DataGridViewColumn column11 = GenerateNewDataGridViewTextColumn("thousandCost", SR.Rank_GridView_CPM, String.Empty, DataGridViewColumnSortMode.Automatic, true, true);
            column11.Width = 100;
            column11.Visible = false;
            columns[++index] = column11;

            return columns;
        }
        /// <summary>
        /// Sets the same six properties as the text-column variant, but on a
        /// DataGridViewLinkColumn.
        /// </summary>
        private DataGridViewColumn GenerateNewDataGridViewLinkColumn(String name, String headerText, String toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            DataGridViewColumn linkCol = new DataGridViewLinkColumn();
            linkCol.Name = name;
            linkCol.HeaderText = headerText;
            linkCol.ToolTipText = toolTipText;
            linkCol.SortMode = sortMode;
            linkCol.ReadOnly = isReadOnly;
            linkCol.Visible = isVisible;
            return linkCol;
        }

        private DataGridViewColumn GenerateNewDataGridViewTextColumn(String name, String headerText, String toolTipText, DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
        {
            DataGridViewColumn textCol = new DataGridViewTextBoxColumn();
            textCol.Name = name;
            textCol.HeaderText = headerText;
            textCol.ToolTipText = toolTipText;
            textCol.SortMode = sortMode;
            textCol.ReadOnly = isReadOnly;
            textCol.Visible = isVisible;
            return textCol;
        }

        protected override void BuildMenuItem()
        {
            //No construct menu item.
        }

        /// <summary>
        /// A click first records a trace action for the five main metric columns.
        /// RefreshColumnSortState then flips the header glyph and stores the new index and order. A
        /// click on a non-metric column returns None. For example, clicking the name column in the
        /// account view clears column 0's glyph, stops the scan, leaves the rows as they were and
        /// raises no AfterSort.
        /// </summary>
        protected override void SortDataGridColumn(int sortColumnIndex)
        {
            String columnName = GridView.Columns[sortColumnIndex].Name;
            if (!String.IsNullOrEmpty(columnName))
            {
                switch (columnName)
                {
                    case "display":
                        TraceUtils.GetInstance().TraceClickActionMain(2227);
                        break;
                    case "clks":
                        TraceUtils.GetInstance().TraceClickActionMain(2228);
                        break;
                    case "clicksRate":
                        TraceUtils.GetInstance().TraceClickActionMain(2229);
                        break;
                    case "Conversions":
                        TraceUtils.GetInstance().TraceClickActionMain(2230);
                        break;
                    case "consume":
                        TraceUtils.GetInstance().TraceClickActionMain(2231);
                        break;
                    default:
                        break;
                }
                var order = this.RefreshColumnSortState(columnName);
                if (this.VirtualMode)
                {
                    // While IsNeedGetPerf is false, a real sort request sets that flag and hands
                    // the work to the owner's reload instead of sorting locally. When the flag is
                    // already true, or no ReloadData is set, the rows are sorted here.
                    if (!RankManagement.Instance.IsNeedGetPerf && order != SortOrder.None &&
                        ReloadData != null)
                    {
                        RankManagement.Instance.IsNeedGetPerf = true;
                        ReloadData();
                    }
                    else
                    {
                        this.SortResults(columnName, order);
                        GridView.ClearSelection();
                        GridView.Refresh();
                        // Notify parent that query option is changed
                        if (this.AfterSort != null && order != SortOrder.None)
                        {
                            this.AfterSort(GridView.Columns[sortColumnIndex].HeaderText, order);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the stored order as it is, without flipping it. Unlike SortDataGridColumn, this
        /// notifies AfterSort even when the order is None. A stored order of None leaves
        /// DataCollection unchanged, because SortResults ignores it.
        /// </summary>
        private void InitSortDataGridColumn(int sortColumnIndex)
        {
            String columnName = GridView.Columns[sortColumnIndex].Name;
            if (!String.IsNullOrEmpty(columnName))
            {
                var order = this.GridViewSortOrder;

                // Refresh column header style
                GridView.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = order;
                if (this.VirtualMode)
                {
                    this.SortResults(columnName, order);
                    GridView.ClearSelection();
                    GridView.Refresh();
                    // Notify parent that query option is changed
                    if (this.AfterSort != null)
                    {
                        this.AfterSort(GridView.Columns[sortColumnIndex].HeaderText, order);
                    }
                }
            }
        }
        /// <summary>
        /// Maps a column name to a boxed key selector. Row number, name, campaign and ad group have
        /// no selector, so SortResults ignores them. Rows whose key is null, shown as "-", sort
        /// before all others when ascending and after them when descending, because the default
        /// object comparer ranks null lowest.
        /// </summary>
        private Func<RankResult, Object> GetSortFunc(String columnName)
        {
            if (String.IsNullOrEmpty(columnName))
            {
                return null;
            }

            Func<RankResult, Object> sortFunc = null;
            if (columnName.Equals("display"))
            {
                sortFunc = item => item.Display;
            }
            else if (columnName.Equals("clks"))
            {
                sortFunc = item => item.Clicks;
            }
            else if (columnName.Equals("clicksRate"))
            {
                sortFunc = item => item.ClicksRate;
            }
            else if (columnName.Equals("Conversions"))
            {
                sortFunc = item => item.Conversion;
            }
            else if (columnName.Equals("consume"))
            {
                sortFunc = item => item.Consume;
            }
            else if (columnName.Equals("avgCost"))
            {
                sortFunc = item => item.AvgCPC;
            }
            else if (columnName.Equals("thousandCost"))
            {
                sortFunc = item => item.AvgCPM;
            }
            return sortFunc;
        }

        /// <summary>
        /// The whole TotalDataCollection is ordered before Take, so the visible rows are the top
        /// ShowCount of the full set. For example, 50 results with ShowCount 20 sorted descending
        /// by cost show the 20 highest-cost rows. OrderBy is stable, so rows with equal keys keep
        /// their list order.
        /// </summary>
        private void SortResults(String columnName, SortOrder sortOrder)
        {
            var sortFunc = this.GetSortFunc(columnName);

            if (sortFunc != null)
            {
                switch (sortOrder)
                {
                    case SortOrder.Ascending:
                        if (this.TotalDataCollection != null)
                        {
                            this.DataCollection = this.TotalDataCollection.OrderBy(sortFunc).Take(this.ShowCount)
                                .ToArray<RankResult>();
                        }
                        currentSortColumnName = columnName;
                        break;
                    case SortOrder.Descending:
                        if (this.TotalDataCollection != null)
                        {
                            this.DataCollection = this.TotalDataCollection.OrderByDescending(sortFunc)
                                .Take(this.ShowCount).ToArray<RankResult>();
                        }
                        currentSortColumnName = columnName;
                        break;
                    case SortOrder.None:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Supplies one cell's value from DataCollection by row index and by column name. Any
        /// out-of-range or null input returns without setting e.Value.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            RankResult rr = null;
            string columnName = null;

            if (DataCollection == null || DataCollection.Length == 0)
            {
                return;
            }

            // The range checks come before the two indexing assignments inside the condition, so
            // rr and columnName are only read from valid positions.
            if (GridColumns == null || (e.ColumnIndex < 0 || e.ColumnIndex >= GridColumns.Length) ||
                e.RowIndex >= DataCollection.Length || e.RowIndex < 0 ||
                ((rr = DataCollection[e.RowIndex]) == null) ||
                (String.IsNullOrEmpty(columnName = GridColumns[e.ColumnIndex].Name)))
            {
                return;
            }

            // An exception inside this block is caught and ignored, and the cell keeps whatever
            // e.Value held at that point.
            try
            {
                // The row and row-number styles are set again on every cell request.
                GridView.Rows[e.RowIndex].DefaultCellStyle.ForeColor = RankGridView.GRIDVIEW_ENABLE_FORCOLOR;
                GridView.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = RankGridView.GRIDVIEW_ENABLE_FORCOLOR;
                GridView.Rows[e.RowIndex].Cells[0].Style.ForeColor = System.Drawing.Color.Gray;
                GridView.Rows[e.RowIndex].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                if (columnName.Equals("rowIndex"))
                {
                    // Row numbers start at 1 and follow display order, not any id.
                    e.Value = e.RowIndex + 1;
                }
                else if (columnName.Equals("name"))
                {
                    // The cast gives null unless the cell is a link cell; only link cells get
                    // recoloured.
                    var cell = GridView[e.ColumnIndex, e.RowIndex] as DataGridViewLinkCell;
                    if (cell != null)
                    {
                        cell.LinkColor = RankGridView.GRIDVIEW_LINK_ENABLE_FORCOLOR;
                        cell.VisitedLinkColor = RankGridView.GRIDVIEW_LINK_ENABLE_FORCOLOR;
                    }
                    e.Value = rr.ObjectName;
                }
                else if (columnName.Equals("campaign"))
                {
                    e.Value = rr.CampaignName;
                }
                else if (columnName.Equals("adGroup"))
                {
                    e.Value = rr.GroupName;
                }
                else if (columnName.Equals("display"))
                {
                    if (null == rr.Display)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = rr.Display;
                    }
                }
                else if (columnName.Equals("clks"))
                {
                    if (null == rr.Clicks)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = rr.Clicks;
                    }
                }
                else if (columnName.Equals("clicksRate"))
                {
                    if (null == rr.ClicksRate)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        // The stored rate is a fraction that is scaled to a percentage with two
                        // decimals; for example 0.0456 becomes "4.56%".
                        e.Value = Math.Round(rr.ClicksRate.Value * 100, 2).ToString("F2") + "%";
                    }
                }
                else if (columnName.Equals("Conversions"))
                {
                    if (null == rr.Conversion)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = rr.Conversion;
                    }
                }
                else if (columnName.Equals("consume"))
                {
                    if (null == rr.Consume)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        // Cost is shown with two fixed decimals, so 12.5 becomes "12.50".
                        e.Value = Math.Round(rr.Consume.Value, 2).ToString("F2");
                    }
                }
                else if (columnName.Equals("avgCost"))
                {
                    if (null == rr.AvgCPC)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = Math.Round(rr.AvgCPC.Value, 2).ToString("F2");
                    }
                }
                else if (columnName.Equals("thousandCost"))
                {
                    if (null == rr.AvgCPM)
                    {
                        e.Value = "-";
                    }
                    else
                    {
                        e.Value = Math.Round(rr.AvgCPM.Value, 2).ToString("F2");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null or empty input becomes an empty array with zero rows. Otherwise the row count is
        /// dropped to 0 and the field is nulled before the new count is set. Any cell request
        /// raised while the count changes then hits FillGridViewCell's empty guard instead of
        /// indexing the old array.
        /// </summary>
        private void SetDataCollection(RankResult[] collection)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            if (collection == null || 0 >= collection.Length)
            {
                this.dataCollection = new RankResult[0];
                GridView.RowCount = 0;
                GridView.Refresh();
                return;
            }

            GridView.RowCount = 0;
            this.dataCollection = null;
            GridView.RowCount = collection.Length;
            this.dataCollection = collection;
        }

        /// <summary>
        /// Copies the displayed rows into a new list on the shared source. Because
        /// SetDataCollection turns null into an empty array, assigning DataCollection = null stores
        /// an empty list here, not null.
        /// </summary>
        private void SavePerfSource()
        {
            if (this.dataCollection != null)
            {
                RankSourceForGirdView.RankPerfData = this.dataCollection.ToList();
            }
            else
            {
                RankSourceForGirdView.RankPerfData = null;
            }
        }

        /// <summary>
        /// Walks gdColumns with a running index that matches each column's position. The index is
        /// increased before any skip, so it stays aligned. Every column other than the clicked one
        /// loses its glyph. The clicked column cycles None to Descending, Descending to Ascending,
        /// and Ascending to Descending, so the first click on a metric sorts high to low. For
        /// example, clicking clicks in the keyword layout stores index 5 with order Descending.
        /// </summary>
        protected SortOrder RefreshColumnSortState(String columnName)
        {
            SortOrder order = SortOrder.None;
            
            int index = -1;

            foreach (DataGridViewColumn gdColumn in gdColumns)
            {
                index++;
                if (gdColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                {
                    continue;
                }

                if (String.Compare(gdColumn.Name, columnName) == 0)
                {
                    // A clicked column that lies within the leading non-metric columns ends the
                    // scan with order None. Columns after it keep their current glyphs.
                    if (gdColumn.DisplayIndex<this.invalidSortColumnCount())
                    {
                        break;
                    }
                    order = gdColumn.HeaderCell.SortGlyphDirection;
                    switch (order)
                    {
                        case SortOrder.Descending:
                            gdColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.Ascending:
                            gdColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.None:
                            gdColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        default:
                            break;
                    }
                    order = gdColumn.HeaderCell.SortGlyphDirection;
                    GridViewSortIndex = index;
                    GridViewSortOrder = order;
                    
                }
                else
                {
                    gdColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            return order;
        }

        /// <summary>
        /// pos counts positions in the menu's column list, which lacks the first two columns, so
        /// the flag index is 2 + pos. For example, pos 0 is impressions in the account layout but
        /// campaign in the ad group layout. Only the flag is stored; InitColumnsState reads it when
        /// the columns are next built.
        /// </summary>
        private void RankGridView_ItemClickAfterHandler(ToolStripMenuItem menuItem, int pos)
        {
            if (FolderColumnsVisible != null && ObjectType == SEMObjectDetailType.Rank_CampaignFolder
                && FolderColumnsVisible.Count > 2 + pos)
            {
                FolderColumnsVisible[2 + pos] = menuItem.Checked;
            }
            else if (LevelColumnsVisible[ObjectType] != null &&
                2 + pos < LevelColumnsVisible[ObjectType].Count)
            {
                LevelColumnsVisible[ObjectType][2 + pos] = menuItem.Checked;
            }
        }

        /// <summary>
        /// Removes the row-number and name columns, so the menu cannot hide them. The list must
        /// hold at least two columns, or RemoveRange throws.
        /// </summary>
        private void RankGridView_GetGridViewColumnsBefore(List<DataGridViewColumn> columns)
        {
            columns.RemoveRange(0, 2);
        }

        /// <summary>
        /// Double-clicking any cell of a data row raises linkEvent with that row's object name and
        /// Id. A header double-click has row index -1 and is ignored.
        /// </summary>
        private void DataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataCollection != null && (0 <= e.RowIndex && e.RowIndex < dataCollection.Length))
            {
                RankResult rankResult = dataCollection[e.RowIndex];
                String objectName = rankResult.ObjectName;
                if (linkEvent != null)
                {
                    linkEvent(objectName, rankResult.Id);
                }
            }
        }

        /// <summary>
        /// This is the number of leading columns that carry no metric: row number and name, plus
        /// campaign for ad groups, plus ad group for ads and keywords. Any other level gets -1,
        /// which excludes no column.
        /// </summary>
        private int invalidSortColumnCount()
        {
            // The count is compared with a column's DisplayIndex, not its position in gdColumns.
            switch (objectType)
            {
                case SEMObjectDetailType.Rank_Account:
                case SEMObjectDetailType.Rank_PresetCampaign:
                case SEMObjectDetailType.Rank_Campaign:
                case SEMObjectDetailType.Rank_CampaignFolder:
                    return 2;
                case SEMObjectDetailType.Rank_Adgroup:
                    return 3;
                case SEMObjectDetailType.Rank_Creative:
                case SEMObjectDetailType.Rank_Keyword:
                    return 4;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// Supplies the level label used in the name column's header. Any level not listed returns
        /// null, and the header then shows only the SR.Rank_GridView suffix.
        /// </summary>
        private string getObjectName(SEMObjectDetailType type)
        {
            switch (type)
            {
                case SEMObjectDetailType.Rank_Account:
                    return SR.Rank_Account;
                case SEMObjectDetailType.Rank_Campaign:
                    return SR.Rank_Campaign;
                case SEMObjectDetailType.Rank_Adgroup:
                    return SR.Rank_Adgroup;
                case SEMObjectDetailType.Rank_Keyword:
                    return SR.Rank_Keyword;
                case SEMObjectDetailType.Rank_CampaignFolder:
                    return SR.Rank_Keyword;
                case SEMObjectDetailType.Rank_Creative:
                    return SR.Rank_Ad;
                default:
                    return null;
            } 
        }

        #endregion

        protected override String ContextMenuStripStyleName
        {
            get { return "EditorContextMenu"; }
        }

        /// <summary>
        /// UnregisterEvent drops linkEvent and AfterSort before the base is disposed, so no
        /// subscriber is called from this point on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnregisterEvent();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the container that Dispose releases, and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
