/*
 * Shows the keywords in the shared selected-coreword set as one headerless column of tall rows,
 * each with a delete button and a tooltip naming its campaign and ad group. UpdateDataCollection
 * rebuilds the list from the model. Removing a keyword, either by its button or by
 * RemoveSelectedCorewords, changes the model first, then rebuilds the list, then raises
 * CorewordOnRemove. Rows are painted by hand: OnRowPrePaint fills the background and draws the
 * bottom line, and OnCellPainting draws the bold keyword over it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    internal class CwSelectedCorewordsGridView : SageGridView
    {
        private static readonly Color COLOR_FILL_SELECTED = ColorTranslator.FromHtml("#FEEEB6");
        private static readonly Color COLOR_FILL_NORMAL = Color.White;
        private static readonly Color COLOR_LINE = ColorTranslator.FromHtml("#BBBBBB");

        #region constructor
        public CwSelectedCorewordsGridView()
        {
            this.RowTemplate.Height = 36;
            this.VirtualMode = true;
            this.ColumnHeadersVisible = false;
            this.InitEvent();
        }

        /// <summary>
        /// Holds the row objects for the displayed keywords in model order; row indexes from the
        /// grid index into it directly.
        /// </summary>
        private List<KeywordsRowData> _dataCollection = new List<KeywordsRowData>();

        public void Init()
        {
            this.InitColumns();
        }
        #endregion

        #region event
        public event Action CorewordOnRemove;
        #endregion

        #region init UI methods
        private void InitColumns()
        {
            this.Columns.Clear();
            EditorGridViewTextBoxDeleteButtonColumn colCoreword = new EditorGridViewTextBoxDeleteButtonColumn();
            colCoreword.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colCoreword.ReadOnly = true;
            this.Columns.Add(colCoreword);

            // The column calls back with the column and row of the clicked delete button.
            colCoreword.DeleteButtonClickHandler = this.Coreword_Remove;
        }

        private void InitEvent()
        {
            this.CellToolTipTextNeeded += GridView_CellToolTipTextNeeded;
        }
        #endregion

        #region UI event methods
        private void GridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            int indexRow = e.RowIndex;
            // A tooltip is given only for column 0 and for rows inside the list; its two lines are
            // the campaign title and the ad group title.
            if (this._dataCollection != null && indexRow >= 0 && indexRow < this._dataCollection.Count
                && e.ColumnIndex == 0)
            {
                KeywordsRowData currentRowData = this._dataCollection[indexRow];
                e.ToolTipText = SR.ExportTemplate_Campaign_Title(currentRowData.CampaignName)
                    + Environment.NewLine
                    + SR.ExportTemplate_AdGroup_Title(currentRowData.AdGroupName);
            }
        }

        private void Coreword_Remove(int columnIndex, int rowIndex)
        {
            // The model is changed first and the grid is then rebuilt from it, so after a removal
            // the displayed list matches the model.
            PhoenixOrderItem word = this._dataCollection[rowIndex].Keyword;
            CorewordsManagerModel.Instance.SelectedCorewordsCollection.Remove(word);

            this.UpdateDataCollection();

            if (this.CorewordOnRemove != null)
            {
                this.CorewordOnRemove();
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Replaces the rows with one row per given keyword; null or empty input leaves zero rows.
        /// </summary>
        public void SetDataCollection(IEnumerable<PhoenixOrderItem> words)
        {
            this._dataCollection.Clear();
            if (words != null && words.Count() > 0)
            {
                foreach (PhoenixOrderItem word in words)
                {
                    this._dataCollection.Add(new KeywordsRowData(word));
                }
            }

            this.ClearSelection(); //清空选择, 保证刷新后没有自动选择第一行

            // In virtual mode, setting RowCount creates the rows, and their text is read from
            // _dataCollection at paint time.
            this.RowCount = this._dataCollection.Count;
            
            //刷新界面
            foreach (DataGridViewRow row in this.Rows)
            {
                // Setting Selected on and then off leaves every row unselected while forcing each
                // row's selection state to change, so the rows repaint with the normal fill.
                row.Selected = true;
                row.Selected = false;
            }
            this.Refresh();
        }

        public void UpdateDataCollection()
        {
            this.SetDataCollection(CorewordsManagerModel.Instance.SelectedCorewordsCollection);
        }

        /// <summary>
        /// 移除选中的关键词
        /// </summary>
        public void RemoveSelectedCorewords()
        {
            if (this.SelectedRows != null && this.SelectedRows.Count > 0)
            {
                // The indexes stay valid through the loop because _dataCollection is rebuilt only
                // afterwards, by UpdateDataCollection.
                foreach (DataGridViewRow row in this.SelectedRows)
                {
                    KeywordsRowData rowData = this._dataCollection[row.Index];
                    CorewordsManagerModel.Instance.SelectedCorewordsCollection.Remove(rowData.Keyword);
                }
                this.UpdateDataCollection();

                if (this.CorewordOnRemove != null)
                {
                    this.CorewordOnRemove();
                }
            }
        }
        #endregion

        #region draw
        /// <summary>
        /// Both objects are created on first paint, the font from the control's font at that
        /// moment, and are reused for every later cell.
        /// </summary>
        private Font _cellTextFont = null;
        private StringFormat _cellStringFormat = null;
        private Font CellTextFont
        {
            get
            {
                if (this._cellTextFont == null)
                {
                    this._cellTextFont = new Font(this.Font, FontStyle.Bold);
                }
                return this._cellTextFont;
            }
        }
        private StringFormat CellStringFormat
        {
            get
            {
                if (this._cellStringFormat == null)
                {
                    this._cellStringFormat = new StringFormat 
                    { 
                        Alignment = StringAlignment.Near, 
                        LineAlignment = StringAlignment.Center 
                    };
                }
                return this._cellStringFormat;
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The cell is painted without its background, the keyword text is drawn over it and the default painting is cancelled.
            // The leading space gives a small left margin.
            if (e.ColumnIndex == 0 && this._dataCollection != null && e.RowIndex >= 0 && e.RowIndex < this._dataCollection.Count)
            {
                string drawWord = " " + this._dataCollection[e.RowIndex].KeywordName;
                Rectangle row = e.CellBounds;
                // The background parts are left out so that the fill drawn in OnRowPrePaint,
                // including the selected color, shows through.
                e.Paint(row, DataGridViewPaintParts.All & ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground));
                e.Graphics.DrawString(drawWord, this.CellTextFont, Brushes.Black,
                    new RectangleF(row.Left, row.Top, row.Width, row.Height), this.CellStringFormat);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fills the row in the selected or normal color, one pixel short of its height, then draws
        /// a one-pixel separator on that last pixel. For a 36-pixel row, 35 pixels are filled and
        /// the line sits at Bottom - 1.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            Rectangle row = e.RowBounds;
            Graphics g = e.Graphics;

            Color brushColor;
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                brushColor = COLOR_FILL_SELECTED;
            }
            else
            {
                brushColor = COLOR_FILL_NORMAL;
            }

            using (Brush brush = new SolidBrush(brushColor))
            {
                g.FillRectangle(brush, new Rectangle(row.Left, row.Top, row.Width, row.Height - 1));
            }
            using (Pen bottomLinePen = new Pen(COLOR_LINE))
            {
                g.DrawLine(
                    bottomLinePen,
                    new Point(row.Left, row.Bottom - 1),
                    new Point(row.Right - 1, row.Bottom - 1)
                );
            }
        }
        #endregion
    }
}
