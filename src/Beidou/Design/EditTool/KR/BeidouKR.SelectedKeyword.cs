/*
 * Shows the keywords held by BeidouKRController in a virtual-mode grid, with a search box, a clear
 * link, and export and delete icons. The controller keeps two collections: BakSelectedKeywords is
 * the full selection and DictSelectedKeywords is what the grid shows. Searching rebuilds the shown
 * collection from the full one by case-insensitive substring, and clearing restores it. The grid
 * stores no rows: ReFreshGridView sets RowCount from DictSelectedKeywords, and CellValueNeeded
 * fills each cell by position, so row indices must follow that collection's order. Every deletion
 * goes through DeleteKeywords, which updates both counters and then invokes AfterDeleteKeyword.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.Beidou.KR;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    public partial class BeidouKRSelectedKeyword : UserControl
    {
        /// <summary>
        /// Columns built by BuildColumns and indexed by FillGridViewCell. It is null when no
        /// columns were supplied, and then every cell request fails the argument check.
        /// </summary>
        public System.Windows.Forms.DataGridViewColumn[] rtColumns;
       
        //删除已选词后的其他处理行为
        public Action AfterDeleteKeyword;

        /// <summary>
        /// 保存在搜索的状态
        /// </summary>
        private bool isSearch;

        /// <summary>
        /// 搜索框中无内容时的选中列表高度
        /// </summary>
        private int SelectedHeight = 300;

        /// <summary>
        /// 搜索计数框的高度
        /// </summary>
        private int SearchCountHeight = 25;

        /// <summary>
        /// Order matters: InitializeComponent creates the child controls that InitControl
        /// configures and InitToolTip attaches tips to.
        /// </summary>
        public BeidouKRSelectedKeyword()
        {
            InitializeComponent();
            InitControl();
            InitToolTip();
        }

        /// <summary>
        /// Always returns false; nothing in this control changes it.
        /// </summary>
        public bool IsAdvanceMatchModel
        {
            get
            {
                return false;
            }
        }

        #region UI Events

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitControl ()
        {

            // Places the delete image at the text box's right edge. With the designer height of
            // 20, the vertical offset is (20 - 14) / 2 = 3.
            this.txtSearch.SetConfig(true, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_del_keyword],
                              new System.Drawing.Point(this.txtSearch.Width, (this.txtSearch.Height - 14) / 2));
            //txtSearch
            this.txtSearch.TextBox_TextChanged += new Action(txtSearch_TextChanged);
            // Clicking the box's image runs the filter. Typing alone only toggles the clear link
            // (see txtSearch_TextChanged).
            this.txtSearch.ImageClick += new Action(txtSearch_Click);
            //lblClear
            this.lblClear.Click += new EventHandler(lblClear_Click);
            
            //pictureBox
            this.pictureBoxExport.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_pinshu_kresult_export];
            this.pictureBoxDelete.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_pinshu_delete];
            this.pictureBoxDelete.Click += new EventHandler(pictureBoxDelete_Click);
            this.pictureBoxExport.Click += new EventHandler(pictureBoxExport_Click);

            //selectKeywordGridView I init
            CreateGridviewColumns(this.BuildColumns());
            this.selectedKeywordGridView.ScrollBars = ScrollBars.Vertical;
            this.selectedKeywordGridView.ColumnHeadersVisible = false;
            // In virtual mode the grid gets every value from this handler; no value is stored in
            // the rows.
            this.selectedKeywordGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);
            this.selectedKeywordGridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
            this.selectedKeywordGridView.CellMouseEnter += new DataGridViewCellEventHandler(GridView_CellMouseEnter);
            this.selectedKeywordGridView.CellMouseLeave += new DataGridViewCellEventHandler(GridView_CellMouseLeave);
            this.selectedKeywordGridView.KeyUp+=new KeyEventHandler(selectedKeywordGridView_KeyUp);

            // Starts outside search mode: the count strip is collapsed and the list takes its 25
            // pixels, so 300 + 25 = 325.
            this.paneSearchCount.Height = 0;
            this.paneSelectedKeyword.Height = this.SelectedHeight + this.SearchCountHeight;
        }

        /// <summary>
        /// 键盘删除选中关键词
        /// </summary>
        void selectedKeywordGridView_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key removes the same rows as the delete icon. That handler ignores its
            // arguments, so nulls are passed.
            if (e.KeyCode == Keys.Delete && this.selectedKeywordGridView.SelectedRows.Count > 0)
            {
                this.pictureBoxDelete_Click(null, null);
            }
        }

        /// <summary>
        /// 初始化ToolTip内容
        /// </summary>
        private void InitToolTip()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(this.pictureBoxExport, "导出已选择的关键词");
            toolTip.SetToolTip(this.pictureBoxDelete, "删除选中的关键词");
        }
        /// <summary>
        /// 搜索框内容改变时的回调，判断是否显示清空搜索
        /// </summary>
        private void txtSearch_TextChanged()
        {
            // Emptying the text, or leaving only spaces, clears the search and restores the full
            // list at once, without waiting for an image click.
            if (string.IsNullOrEmpty(txtSearch.GetText().Trim()))
            {
                this.lblClear_Click(null, null);
                this.lblClear.Visible = false;
            }
            else
            {
                this.lblClear.Visible = true;
            }
        }

        /// <summary>
        /// 根据搜索框过滤已选词
        /// </summary>
        private void txtSearch_Click()
        {
            List<string> searchList = new List<string>();
            // The term is trimmed, and both sides are lowercased below, so "SEO" matches "seo
            // tools".
            string txtcond = this.txtSearch.GetText().Trim();
            if (string.IsNullOrEmpty(txtcond))
            {
                //检索框为空时据实际还原
                BeidouKRController.Controller.RebuildSelectKeywords(BeidouKRController.Controller.BakSelectedKeywords.ToArray());
                //重绘
                this.ReFreshGridView();
                // The restored layout matches InitControl: count strip hidden, list 325 tall.
                this.paneSearchCount.Height = 0;
                this.paneSelectedKeyword.Height = this.SelectedHeight + this.SearchCountHeight;
                this.isSearch = false;
                return;
            }
            //根据搜索框过滤列表中的已选词
            foreach (string keyword in BeidouKRController.Controller.BakSelectedKeywords)
            {
                // Every search filters BakSelectedKeywords, so a new term never narrows an already
                // filtered list.
                if (keyword.ToLower().Contains(txtcond.ToLower()))
                    searchList.Add(keyword);
            }
            //以过滤结果重建已选词并刷新
            BeidouKRController.Controller.RebuildSelectKeywords(searchList.ToArray());      
            this.ReFreshGridView();
            // The count strip takes 25 pixels and the list shrinks to 300, which keeps the total
            // height unchanged.
            this.paneSearchCount.Height = SearchCountHeight;
            this.paneSelectedKeyword.Height = this.SelectedHeight;
            // Counts the filtered collection; for example, 3 matches among 200 selected keywords
            // shows 共找到3个.
            this.lblSearchCount.Text = string.Format("共找到{0}个", BeidouKRController.Controller.DictSelectedKeywords.Count);            
            // isSearch makes ReFreshControl re-apply this filter whenever the selection changes.
            this.isSearch = true;
        }

        /// <summary>
        /// 清空搜索框,及已选过滤
        /// </summary>
        private void lblClear_Click(object sender, EventArgs e)
        {
            // With empty text, txtSearch_Click takes its empty branch and restores the full list.
            this.txtSearch.SetText(string.Empty);
            this.txtSearch_Click();
        }

        /// <summary>
        /// 导出已选列表中的关键词列表
        /// </summary>
        private void pictureBoxExport_Click(object sender, EventArgs e)
        {
            // Exports only what the grid currently shows, so during a search only the matching
            // keywords.
            BeidouKRExportManager.Instance.ExportKRKeywords(BeidouKRController.Controller.DictSelectedKeywords);
        }

        /// <summary>
        /// 删除选中词
        /// </summary>
        private void pictureBoxDelete_Click(object sender, EventArgs e)
        {
            string[] keyWodsByRows = new String[this.selectedKeywordGridView.SelectedRows.Count];
            int i = 0;
            foreach (DataGridViewRow dr in this.selectedKeywordGridView.SelectedRows)
            {
                // Rows map to keywords by their position in DictSelectedKeywords. All names are
                // collected before DeleteKeywords changes the collection, so the indices stay
                // valid. With no rows selected, an empty array is passed.
                keyWodsByRows[i++] = BeidouKRController.Controller.DictSelectedKeywords.ElementAt<string>(dr.Index);
            }          
            this.DeleteKeywords(keyWodsByRows);
        }

        #endregion

        #region DataGridView Events

        protected virtual void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
        {
            // Cleared first, so a call with no columns leaves rtColumns null rather than pointing
            // at old columns.
            rtColumns = null;
            // Null or empty input leaves the grid's existing columns in place.
            if (gridColumns == null || 0 >= gridColumns.Length)
            {
                return;
            }

            this.selectedKeywordGridView.Columns.Clear();
            this.selectedKeywordGridView.Columns.AddRange(gridColumns);
            this.rtColumns = gridColumns;
        }

        /// <summary>
        /// 添加搜索匹配列的初始化列
        /// </summary>
        /// <returns></returns>
        protected DataGridViewColumn[] BuildColumns()
        {
            // 刷新需要设置好固定列的列宽，（设置列时不设置列宽，刷新时也不能刷新出列宽）
            DataGridViewColumn[] result = new DataGridViewColumn[2];
            // Column order is fixed: index 0 is the name, index 1 is delete. The mouse and click
            // handlers test ColumnIndex == 1 directly, and FillGridViewCell matches these two
            // names.
            DataGridViewColumn keywordNameColumn = new DataGridViewTextBoxColumn();
            keywordNameColumn.Name = "nameColumn";
            keywordNameColumn.ToolTipText = keywordNameColumn.HeaderText = "关键词名称";
            keywordNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            keywordNameColumn.Width = 120;
            keywordNameColumn.Resizable = DataGridViewTriState.True;
            keywordNameColumn.Frozen = true;
            keywordNameColumn.ReadOnly = true;
            result[0] = keywordNameColumn;

            DataGridViewColumn switchColumn = new DataGridViewImageColumn();
            switchColumn.Name = "delColumn";
            switchColumn.ToolTipText = switchColumn.HeaderText = string.Empty;
            switchColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // A null NullValue leaves the cell blank when no image is supplied, instead of drawing
            // the image column's default placeholder.
            switchColumn.DefaultCellStyle.NullValue = null;
            switchColumn.Width = 30;
            switchColumn.Resizable = DataGridViewTriState.False;
            switchColumn.ToolTipText = "删除";
            result[1] = switchColumn;

            return result;
        }

        /// <summary>
        /// 对DataGridView加载进来的各个cell中的内容赋值
        /// </summary>
        /// <param name="e"></param>
        protected void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {            
            string columnName = null;
            // An empty selection fills nothing and logs nothing.
            if (BeidouKRController.Controller.DictSelectedKeywords == null || BeidouKRController.Controller.DictSelectedKeywords.Count == 0)
            {
                return;
            }
            string rowData = null;
            // Rejects out-of-range indices, a null keyword or an unnamed column. The assignments
            // inside the condition set rowData and columnName for use below.
            if (this.rtColumns == null
                || e.ColumnIndex < 0 || e.ColumnIndex >= this.rtColumns.Length
                || e.RowIndex >= BeidouKRController.Controller.DictSelectedKeywords.Count || e.RowIndex < 0
                || null == (rowData = BeidouKRController.Controller.DictSelectedKeywords.ElementAt<string>(e.RowIndex))
                || string.IsNullOrEmpty(columnName = this.rtColumns[e.ColumnIndex].Name))
            {
                LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
                return;
            }
            try
            {
                if (columnName.Equals("nameColumn"))
                {
                    //默认转换为string序列
                    e.Value = rowData;
                }
                else if (columnName.Equals("delColumn")
                    && this.selectedKeywordGridView.SelectedRows.Count == 1
                    && this.selectedKeywordGridView.FirstSelectRowIndex == e.RowIndex)
                {
                    // The delete icon appears only when exactly one row is selected and it is the
                    // row being drawn. Every other delete cell stays blank.
                    e.Value = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.button_keyword_del];
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and the cell is left without a value.
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// DataGridView的Cell加载默认实现
        /// </summary>
        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.selectedKeywordGridView.VirtualMode)
            {
                this.FillGridViewCell(e);
            }
        }
        
        /// <summary>
        /// 设置删除列图片样式
        /// </summary>
        private void GridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Reverts the cursor only for data rows of the delete column; the header row has index
            // -1.
            if (0 <= e.RowIndex && e.ColumnIndex == 1)
            {
                this.selectedKeywordGridView.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 设置删除列图片样式
        /// </summary>
        private void GridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (0 <= e.RowIndex && e.ColumnIndex == 1)
            {
                this.selectedKeywordGridView.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// 删除行操作
        /// </summary>
        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click in the delete column removes that one row's keyword. Bounds are checked
            // against the displayed collection, not the full one.
            if (BeidouKRController.Controller.DictSelectedKeywords != null
                && 0 <= e.RowIndex
                && e.RowIndex < BeidouKRController.Controller.DictSelectedKeywords.Count
                && e.ColumnIndex == 1)
            {
                string[] keywordsTodel = new string[]{BeidouKRController.Controller.DictSelectedKeywords.ElementAt<string>(e.RowIndex)};
                this.DeleteKeywords(keywordsTodel);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// 刷新部分
        /// </summary>
        private void ReFreshGridView()
        {
            // RowCount sets how many rows the grid requests through CellValueNeeded.
            this.selectedKeywordGridView.RowCount = BeidouKRController.Controller.DictSelectedKeywords.Count;
            // For example, 14 rows give a width of 100, and 13 or fewer give 115.
            this.selectedKeywordGridView.Columns[0].Width = this.selectedKeywordGridView.RowCount > 13 ? 100 : 115;
            // Refresh makes the grid request visible cells again, which also updates where the
            // delete icon appears.
            this.selectedKeywordGridView.Refresh();
        }

        /// <summary>
        /// 删除选中的，并作相应场景处理
        /// </summary>
        /// <param name="keywords"></param>
        private void DeleteKeywords(string[] keywords)
        {
            //删除已选词
            BeidouKRController.Controller.RemoveSelectKeywords(keywords);
            //刷新gridSelectedKeywords
            this.ReFreshGridView();
            //清空选中行
            this.selectedKeywordGridView.ClearSelection();
            //更新已选择的已选计数数量
            this.lblTitle.Text = string.Format("已选择({0})", BeidouKRController.Controller.BakSelectedKeywords.Count);
            //更新搜索计数
            this.lblSearchCount.Text = string.Format("共找到{0}个", BeidouKRController.Controller.DictSelectedKeywords.Count);
            // Runs after both labels are updated. lblTitle shows the full selection size and
            // lblSearchCount the displayed size.
            if (null != this.AfterDeleteKeyword)
                this.AfterDeleteKeyword();
        }

        /// <summary>
        /// 刷新搜索结果列表和列表上的已选个数
        /// </summary>
        public void ReFreshControl()
        {
            //刷新已选个数
            this.lblTitle.Text = string.Format("已选择({0})", BeidouKRController.Controller.BakSelectedKeywords.Count);
            //置红已选个数区域文字
            this.lblTitle.ForeColor = BeidouKRController.Controller.BakSelectedKeywords.Count > 5000 ? Color.Red : Color.Black;
            //场景间关联处理 - 如果处于搜索状态，保存已搜索结果基础上刷新
            if (this.isSearch == true)
                this.txtSearch_Click();
            else
                this.ReFreshGridView();
            // Set in both branches, so the count stays current even while the strip is hidden. The
            // title above turns red only past 5000 total keywords, e.g. at 5001.
            this.lblSearchCount.Text = string.Format("共找到{0}个", BeidouKRController.Controller.DictSelectedKeywords.Count);
        }

        /// <summary>
        /// 确定性关键词列表设置状态
        /// </summary>
        public void SetChkEnable(bool isEnable)
        {
            
        }
       
        #endregion
        


    }
}
