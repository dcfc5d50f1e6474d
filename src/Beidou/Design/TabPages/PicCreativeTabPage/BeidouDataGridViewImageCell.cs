/*
 * Paints an image cell whose value must be a usable Bitmap. Over it, a 22 by 22 edit button is
 * drawn at the cell's right edge when the grid is a SageGridView in single-row selection, this row
 * is its first selected row and the column's ShowEditButtonFunc returns ModifyButton. Paint stores
 * the button position in editButtonLocation, and every mouse handler hit-tests against that stored
 * value, so hit tests follow the last paint. Moving the mouse swaps the normal and hover images,
 * and pressing on the button fills a border square until release or leave. A click on an already
 * current row forwards to the column's OnEditButtonClick.
 */
namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GarveRel.Beidou.Entity;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView;

    public class BeidouDataGridViewImageCell : DataGridViewImageCell
    {
        private IContainer components;

        /// <summary>
        /// Swapped between the normal and hover images by the mouse handlers; Paint draws whichever
        /// is current.
        /// </summary>
        private Image editImage = null;

        /// <summary>
        /// Position relative to the cell's top-left corner, rewritten on every Paint.
        /// </summary>
        private Point editButtonLocation;

        private Size editButtonSize;

        /// <summary>
        /// True from a press on the button until mouse up or leave; while true, Paint fills the
        /// border square.
        /// </summary>
        private bool isDrawBorder;

        private static Color editImageBorderColor = Color.FromArgb(229, 146, 90);

        /// <summary>
        /// Static, so one brush serves every cell.
        /// </summary>
        private static Brush editImageBorderBrush = new SolidBrush(editImageBorderColor);

        public BeidouDataGridViewImageCell()
        {
            InitializeControls();
        }
        /// <summary>
        /// 初始化相关控件
        /// </summary>
        private void InitializeControls()
        {
            this.editImage = this.GetDefaultRowEditImage();
            this.editButtonLocation = new Point(0, 0);
            // 22 matches the fixed square drawn in Paint and fits inside the 25-pixel right
            // padding the column reserves.
            this.editButtonSize = new Size(22, 22);
            this.isDrawBorder = false;
        }

        /// <summary>
        /// Copies the button state onto the clone so cells made from a template start with its
        /// image and geometry.
        /// </summary>
        public override object Clone()
        {
            BeidouDataGridViewImageCell cell = base.Clone() as BeidouDataGridViewImageCell;
            cell.editImage = this.editImage;
            cell.editButtonSize = this.editButtonSize;
            cell.editButtonLocation = this.editButtonLocation;
            cell.isDrawBorder = this.isDrawBorder;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Cells whose value is not a Bitmap, null included, paint nothing at all, not even
            // background or borders.
            if (!(value is Bitmap))
            {
                return;
            }
            try
            {
                // Reading Width throws for a bitmap that can no longer be used, such as a disposed
                // one; such a cell is skipped instead of failing inside base.Paint.
                int width = (value as Bitmap).Width;
            }
            catch
            {
                return;
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            try
            {
                BeidouDataGridViewImageColumn dataColumn = null;
                var bdGridView = this.DataGridView as GarveRel.Search.Presentation.Controls.SageGridView;
                // Centres the button vertically: a 60-pixel-high cell gives (60 - 22) / 2 = 19.
                int defaultEditButtonPaddingTop = (cellBounds.Height - this.editButtonSize.Height) / 2;
                if (bdGridView != null
                        && bdGridView.RowSelectionMode == GarveRel.Search.Presentation.Controls.EditGridViewRowSelectionMode.Single
                        && bdGridView.FirstSelectRowIndex == this.RowIndex 
                        && this.editImage != null)
                {
                    dataColumn = this.DataGridView.Columns[this.ColumnIndex] as BeidouDataGridViewImageColumn;
                    if (dataColumn != null && dataColumn.ShowEditButtonFunc() == (int)EditButtonType.ModifyButton)//修改按钮
                    {
                        // Example: a 120-pixel-wide cell gives x = 98; a cell narrower than 22
                        // pixels clamps to 0, so the button starts at the left edge.
                        int dx = 0;
                        dx = cellBounds.Width - this.editButtonSize.Width;//按钮对齐cell右端
                        dx = dx > 0 ? dx : 0; //取正
                        this.editButtonLocation = new Point(dx, defaultEditButtonPaddingTop);
                        if (this.isDrawBorder)
                        {
                            // The square is offset by cellBounds because drawing uses grid
                            // coordinates, while the stored location stays cell-relative.
                            var editButtonAbsoluteBorderLocation = new Rectangle(this.editButtonLocation.X + cellBounds.X, this.editButtonLocation.Y + cellBounds.Y, 22, 22);
                            graphics.FillRectangle(editImageBorderBrush, editButtonAbsoluteBorderLocation);
                        }
                        // The image is inset 3 pixels inside that 22-pixel square.
                        graphics.DrawImageUnscaled(this.editImage, new Point(this.editButtonLocation.X + cellBounds.X + 3, this.editButtonLocation.Y + cellBounds.Y + 3));
                        return;
                    }
                }
                // Without a button the location is placed left of the cell, so mouse hit tests
                // never pass.
                this.editButtonLocation = new Point(-this.editButtonSize.Width - 1, defaultEditButtonPaddingTop);
            }
            catch (Exception)
            { }
        }

        #region 鼠标事件响应
        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseMove(e);

            // X and Y in DataGridViewCellMouseEventArgs are cell-relative, like
            // editButtonLocation, and the bounds test is inclusive; the cell is repainted on every
            // move, even when the image did not change.
            if (e.X >= this.editButtonLocation.X && e.X <= (this.editButtonLocation.X + this.editButtonSize.Width) && e.Y >= this.editButtonLocation.Y && e.Y <= (this.editButtonLocation.Y + this.editButtonSize.Height))
                this.editImage = GetMouseHoverRowEditImage();
            else
                this.editImage = GetDefaultRowEditImage();
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// MouseLeave
        /// </summary>
        /// <param name="rowIndex"></param>
        protected override void OnMouseLeave(int rowIndex)
        {
            // Leaving resets both hover and pressed state so the cell does not keep a highlighted
            // button.
            base.OnMouseLeave(rowIndex);
            this.editImage = GetDefaultRowEditImage();
            this.isDrawBorder = false;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a press inside the button sets the border; a press elsewhere still repaints but
            // leaves it false.
            if (e.X >= this.editButtonLocation.X && e.X <= (this.editButtonLocation.X + this.editButtonSize.Width) && e.Y >= this.editButtonLocation.Y && e.Y <= (this.editButtonLocation.Y + this.editButtonSize.Height))
                this.isDrawBorder = true;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        ///  MouseUp
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Release always clears the border, wherever it happens.
            this.isDrawBorder = false;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// MouseClick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only a SageGridView keeps PreviousSelectedRow, so clicks in any other grid are
            // ignored.
            GarveRel.Search.Presentation.Controls.SageGridView gridView = this.DataGridView as GarveRel.Search.Presentation.Controls.SageGridView;
            if (gridView == null)
                return;
            //记录前一次选中的行，并且只有当前选中行为先前选中的行时，才可以开始编辑
            if (gridView.PreviousSelectedRow == null || gridView.PreviousSelectedRow != gridView.CurrentRow)
            {
                gridView.PreviousSelectedRow = gridView.CurrentRow;
                return;
            }
            //只有当先前选中的行为当前选择行时，才可以开始编辑
            if (e.X >= this.editButtonLocation.X && e.X <= (this.editButtonLocation.X + this.editButtonSize.Width) && e.Y >= this.editButtonLocation.Y && e.Y <= (this.editButtonLocation.Y + this.editButtonSize.Height))
            {
                this.OnClickEditButton(e);
                // After the column handles the click, the button goes back to its normal image.
                this.editImage = this.GetDefaultRowEditImage();
                this.DataGridView.InvalidateCell(this);
            }
        }
        #endregion

        #region 图片处理函数
        /// <summary>
        /// 获取默认编辑图片
        /// </summary>
        /// <returns></returns>
        private Image GetDefaultRowEditImage()
        {
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RowEditButtonNormal];
        }
        /// <summary>
        /// 获取鼠标Hover状态编辑图片
        /// </summary>
        /// <returns></returns>
        private Image GetMouseHoverRowEditImage()
        {
            return SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RowEditButtonHover];
        }
        #endregion

        /// <summary>
        /// The value returned by OnEditButtonClick is not used; the column itself chooses between
        /// starting an edit and calling its handler.
        /// </summary>
        private void OnClickEditButton(DataGridViewCellMouseEventArgs e)
        {
            BeidouDataGridViewImageColumn dataColumn = null;
            dataColumn = this.DataGridView.Columns[this.ColumnIndex] as BeidouDataGridViewImageColumn;
            if (dataColumn == null)
                return;
            dataColumn.OnEditButtonClick(e.ColumnIndex, e.RowIndex);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();

        }
    }
}
