/*
 * Shows the interests chosen so far as a two-column virtual grid: a read-only name and a delete
 * image. The grid holds no row objects. RowCount is set to the list length, and CellValueNeeded
 * reads names from dataCollection by row index, so row i always shows dataCollection[i]. Every
 * change to the list must be followed by RefreshGridView or the DataCollection setter, which reset
 * RowCount and select the first row. Clicking a delete cell removes that entry from the list,
 * redraws the grid, then calls OnDeleteRelation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// 已选兴趣点Grid: one row per selected interest (its name and a delete button), filled in
    /// virtual mode from DataCollection. The delete button removes the interest from the list and
    /// reports it through OnDeleteRelation.
    /// </summary>
    public class SelectedInterestGridView : UserControl
    {
        /// <summary>
        /// The backing list, whose positions are the grid's row indexes. The setter keeps it from
        /// being null by swapping a null or empty value for a fresh list.
        /// </summary>
        private List<BeidouStaticInterest> dataCollection = new List<BeidouStaticInterest>();
        private DataGridViewColumn[] rtColumns;
        private SageGridView selectInterestGridView;

        /// <summary>
        /// Called with the interest whose delete button was clicked, after it left the list.
        /// </summary>
        public Action<BeidouStaticInterest> OnDeleteRelation;

        public SelectedInterestGridView()
        {
            InitializeComponent();
            InitControl();
            InitData();
        }

        public SageGridView selectInterest
        {
            get { return selectInterestGridView; }
        }

        internal List<BeidouStaticInterest> DataCollection
        {
            get { return dataCollection; }
            set
            {
                // The caller's list is kept, not copied, so a deletion here also leaves it.
                dataCollection = (value == null || value.Count <= 0) ? new List<BeidouStaticInterest>() : value;
                // Passing value rather than dataCollection gives the same result, because
                // SetDataCollection treats null and empty alike by clearing the grid.
                SetDataCollection(value);
            }
        }

        public int getRowCount()
        {
            return selectInterestGridView.RowCount;
        }

        /// <summary>
        /// Row index of the interest (matched by ID), or -1 when it is not in the grid.
        /// </summary>
        public int getRow(BeidouStaticInterest interest)
        {
            if (interest == null)
            {
                return -1;
            }
            // Row index equals list index, so FindIndex gives the row. For example, the list [ID
            // 5, ID 9] and an interest with ID 9 gives 1. Null entries are skipped rather than
            // dereferenced.
            return dataCollection.FindIndex(x => x != null && x.ID == interest.ID);
        }

        public void RefreshGridView()
        {
            SetDataCollection(dataCollection);
        }

        /// <summary>
        /// Only resizes the virtual grid to the collection. Cell contents are supplied later, on
        /// demand, by dataGridView_CellValueNeeded.
        /// </summary>
        private void SetDataCollection(List<BeidouStaticInterest> collection)
        {
            if (collection == null || collection.Count <= 0)
            {
                selectInterestGridView.RowCount = 0;
                selectInterestGridView.Refresh();
                return;
            }
            // Zeroing first makes the virtual grid ask for every cell value again.
            selectInterestGridView.RowCount = 0;
            selectInterestGridView.RowCount = collection.Count;
            selectInterestGridView.ClearSelection();
            // Rows[0] exists here because the empty case returned above.
            selectInterestGridView.Rows[0].Selected = true;
            selectInterestGridView.Refresh();
        }

        private void InitControl()
        {
            selectInterestGridView.StyleName = "GridView";
            rtColumns = BuildColumns();
            selectInterestGridView.Columns.Clear();
            selectInterestGridView.Columns.AddRange(rtColumns);
            selectInterestGridView.ScrollBars = ScrollBars.Vertical;
            selectInterestGridView.ColumnHeadersVisible = false;
            // This handler fills only column 0. Column 1 is the delete button, which
            // GridView_CellContentClick handles.
            selectInterestGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView_CellValueNeeded);
            selectInterestGridView.CellContentClick += GridView_CellContentClick;
            selectInterestGridView.CellMouseEnter += (sender, e) =>
            {
                // Column 1 is the delete image. The hand cursor marks it as clickable, and the
                // leave handler below restores the default cursor.
                if (e.RowIndex >= 0 && e.ColumnIndex == 1) selectInterestGridView.Cursor = Cursors.Hand;
            };
            selectInterestGridView.CellMouseLeave += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 1) selectInterestGridView.Cursor = Cursors.Default;
            };
        }

        private void InitData()
        {
            selectInterestGridView.RowCount = dataCollection.Count;
            // RowCount is taken from the list while it is still empty, so the grid starts with no
            // rows.
            selectInterestGridView.VirtualMode = true;
            selectInterestGridView.Refresh();
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row -1 is the header. Rows past the end of the list and any column other than the
            // name get no value.
            if (e.RowIndex < 0 || e.RowIndex >= dataCollection.Count || e.ColumnIndex != 0)
            {
                return;
            }
            BeidouStaticInterest interest = dataCollection[e.RowIndex];
            if (interest == null)
            {
                // A null entry is logged and its cell is left blank.
                LogUtil.Info("SelectedInterestGridView: empty interest at row " + e.RowIndex);
                return;
            }
            e.Value = interest.Name;
        }

        private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dataCollection.Count || e.ColumnIndex != 1)
            {
                return;
            }
            // The item is read before RemoveAt so that the callback still receives it. The grid is
            // refreshed before the callback, so a handler calling getRowCount or getRow already
            // sees the item gone.
            BeidouStaticInterest interest = dataCollection[e.RowIndex];
            dataCollection.RemoveAt(e.RowIndex);
            RefreshGridView();
            if (OnDeleteRelation != null)
            {
                OnDeleteRelation(interest);
            }
        }

        /// <summary>
        /// Column order matters, because the handlers test index 0 for the name and index 1 for
        /// delete.
        /// </summary>
        private static DataGridViewColumn[] BuildColumns()
        {
            DataGridViewColumn tc = new DataGridViewTextBoxColumn();
            tc.Name = "nameColumn";
            tc.ToolTipText = tc.HeaderText = "兴趣点名称";
            tc.Width = 150;
            tc.Resizable = DataGridViewTriState.True;
            tc.Frozen = true;
            tc.ReadOnly = true;

            DataGridViewImageColumn delCol = new DataGridViewImageColumn();
            delCol.Name = "delColumn";
            delCol.HeaderText = string.Empty;
            delCol.Width = 50;
            delCol.Resizable = DataGridViewTriState.False;
            delCol.ToolTipText = @"删除";
            delCol.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SubscriptionDelete];
            return new DataGridViewColumn[] { tc, delCol };
        }

        private void InitializeComponent()
        {
            this.selectInterestGridView = new SageGridView();
            ((System.ComponentModel.ISupportInitialize)(this.selectInterestGridView)).BeginInit();
            this.SuspendLayout();
            this.selectInterestGridView.AllowUserToAddRows = false;
            this.selectInterestGridView.AllowUserToDeleteRows = false;
            this.selectInterestGridView.AllowUserToResizeRows = false;
            this.selectInterestGridView.Dock = DockStyle.Fill;
            this.selectInterestGridView.FirstSelectRowIndex = -1;
            this.selectInterestGridView.Name = "selectInterestGridView";
            this.selectInterestGridView.RowHeight = 22;
            this.selectInterestGridView.TabIndex = 0;
            this.Controls.Add(this.selectInterestGridView);
            this.Name = "SelectedInterestGridView";
            ((System.ComponentModel.ISupportInitialize)(this.selectInterestGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
