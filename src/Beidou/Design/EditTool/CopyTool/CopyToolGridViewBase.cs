/*
 * Abstract WinForms control that lists SEMObjectBase items in a virtual-mode grid under a title
 * bar with a delete link. Subclasses supply the columns through BuildColumns and each cell's value
 * through FillGridViewCell, which the grid calls by row index into SEMObjectCollection.
 * SetDataCollection drops Deleted items, resets the selection, sizes the grid to the list and
 * selects the first row. The delete link removes the selected rows' objects, rebinds through
 * SetDataCollection, then invokes AfterDeleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using GarveRel.Search.Presentation.Controls;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public abstract class CopyToolGridViewBase : SageUserControl
    {
        #region Field
        /// <summary>
        /// 数据源
        /// </summary>
        private List<SEMObjectBase> collection;

        /// <summary>
        /// Invoked by the delete link only after the selected objects are removed and the grid is
        /// rebound.
        /// </summary>
        public Action AfterDeleted;

        private IContainer components;
        private Panel panel1;
        private LinkLabel llbDelete;
        private Label lblTitle;
        private SageGridView dataGridView;
        #endregion 

        #region Construct
        protected CopyToolGridViewBase()
        {
            // InitializeComponent must run first because InitControl uses the dataGridView it
            // creates.
            this.InitializeComponent();
            this.InitControl();
        }
        #endregion

        #region InitControl
        private void InitControl()
        {
            this.GridView.AutoGenerateColumns = true;
            // In virtual mode the grid stores no values: each displayed cell raises
            // CellValueNeeded, and the row count comes only from SetRowCount.
            this.GridView.VirtualMode = true;
            // BuildColumns is called from the base constructor, so a subclass override runs before
            // that subclass's own constructor body and field initializers.
            this.GridView.Columns.AddRange(this.BuildColumns().ToArray());
            this.GridView.CellValueNeeded += new DataGridViewCellValueEventHandler(GridView_CellValueNeeded);

            this.GridView.OffSetWidth = false;
            this.GridView.StyleName = "BeidouGridView";
            this.GridView.ScrollBars = ScrollBars.Vertical;
        }
        #endregion

        #region Properties

        /// <summary>
        /// SEMObject数据源
        /// </summary>
        protected List<SEMObjectBase> SEMObjectCollection
        {
            get
            {
                // The getter never returns null; a null set through the setter is replaced by an
                // empty list on the next read.
                if (this.collection == null)
                {
                    this.collection = new List<SEMObjectBase>();
                }
                return this.collection;
            }
            set
            {
                this.collection = value;
            }
        }

        /// <summary>
        /// DataGridView引用
        /// </summary>
        protected SageGridView GridView
        {
            get
            {
                return this.dataGridView;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// 设置GridView标题
        /// </summary>
        /// <param name="str"></param>
        protected void SetTitle(string str)
        {
            this.lblTitle.Text = str;
        }

        /// <summary>
        /// Cell单元格取值事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            this.FillGridViewCell(e);

        }

        /// <summary>
        /// Row index in e maps directly to SEMObjectCollection; the base version sets nothing, so
        /// cells stay empty.
        /// </summary>
        protected virtual void FillGridViewCell(DataGridViewCellValueEventArgs e)
        { 
        
        }

        /// <summary>
        /// 创建所有列，子类写实现
        /// </summary>
        /// <returns></returns>
        protected virtual List<DataGridViewColumn> BuildColumns()
        {
            return null;
        }

        #endregion

        #region public method

        /// <summary>
        /// 设置数据源
        /// </summary>
        /// <param name="col"></param>
        public virtual void SetDataCollection(List<SEMObjectBase> col)
        {
            // ToList builds a new list, so later deletions do not change the caller's list; for
            // example, three objects with one Deleted give two rows.
            this.SEMObjectCollection = col.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).ToList();
            this.GridView.ClearSelection();
            // Selection and current cell are cleared before the row count changes, so neither
            // refers to a row that may no longer exist.
            this.GridView.CurrentCell = null;
            this.GridView.SetRowCount(this.SEMObjectCollection.Count);
            // An empty list gets no row selected, since Rows[0] would not exist.
            if (this.SEMObjectCollection.Count > 0)
            {
                this.GridView.Rows[0].Selected = true;
            }
            this.GridView.Refresh();
        }

        /// <summary>
        /// 删除选中数据
        /// </summary>
        protected virtual void DeleteSelectData()
        {
            List<SEMObjectBase> toDeleteObjs = new List<SEMObjectBase>();
            foreach (DataGridViewRow row in this.GridView.SelectedRows)
            {
                // Only rows whose index lies inside the list are used; with Count 2, a row at
                // index 2 is skipped.
                if (this.SEMObjectCollection.Count >= row.Index + 1)
                {
                    SEMObjectBase obj = this.SEMObjectCollection[row.Index];
                    if (obj != null)
                    {
                        toDeleteObjs.Add(obj);
                    }
                }
            }

            // Objects are gathered first and removed afterwards, because removing inside the loop
            // would shift the indices of the remaining selected rows.
            this.SEMObjectCollection.RemoveAll(x =>
                {
                    return toDeleteObjs.Contains(x);
                });


            // Rebinding updates the row count and selection to match the shortened list.
            this.SetDataCollection(this.SEMObjectCollection);

        }
        #endregion

        #region utils
        public virtual void AppendDataCollection(SEMObjectBase parent)
        {

        }
        public virtual void RemoveDataCollection(SEMObjectBase parent)
        {

        }
        public virtual List<SEMObjectBase> GetDataCollection()
        {
            // Returns the live list, not a copy, so a caller's edits show in the grid after the
            // next rebind or refresh.
            return this.SEMObjectCollection;
        }
        #endregion

        #region events
        private void llbDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DeleteSelectData();
            // A null check is needed because AfterDeleted may have no handler assigned.
            if (AfterDeleted != null)
            {
                AfterDeleted();
            }
        }

        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 29-pixel top panel holding the title and delete link, with the grid filling the
        /// rest of the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitle = new Label();
            this.llbDelete = new LinkLabel();
            this.dataGridView = new SageGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.llbDelete);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(192, 29);
            this.panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = "lblTitle";
            this.lblTitle.AccessibleName = "lblTitle";
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(9, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(11, 12);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = ".";
            // 
            // llbDelete
            // 
            this.llbDelete.AccessibleDescription = "llbDelete";
            this.llbDelete.AccessibleName = "llbDelete";
            this.llbDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.llbDelete.AutoSize = true;
            this.llbDelete.Location = new Point(129, 8);
            this.llbDelete.Name = "llbDelete";
            this.llbDelete.Size = new Size(53, 12);
            this.llbDelete.TabIndex = 0;
            this.llbDelete.TabStop = true;
            this.llbDelete.Text = "删除选中";
            this.llbDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbDelete_LinkClicked);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.FirstSelectRowIndex = -1;
            this.dataGridView.GroupRowFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView.Location = new Point(0, 29);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.PreviousSelectedRow = null;
            this.dataGridView.RowHeight = 22;
            this.dataGridView.Size = new Size(192, 184);
            this.dataGridView.TabIndex = 2;
            // 
            // CopyToolGridViewBase
            // 
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.panel1);
            this.Name = "CopyToolGridViewBase";
            this.Size = new Size(192, 213);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
