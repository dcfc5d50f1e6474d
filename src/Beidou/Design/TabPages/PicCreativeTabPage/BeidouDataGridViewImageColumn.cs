/*
 * Image column whose cells are BeidouDataGridViewImageCell, with zoomed images and padding that
 * leaves room for the cells' edit button. Two delegates let the owner decide when the button shows
 * and what a click does; without them the button shows and a click starts editing the cell.
 */
namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    using GarveRel.SEMObjects;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using GarveRel.SEMObjects.Design.EditorGridView;
    using GarveRel.SEMObjects.Design;
    using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
    using GarveRel.Beidou.Entity;

    public class BeidouDataGridViewImageColumn : EditorGridViewImageColumnBase
    {
        private IContainer components;
        public BeidouDataGridViewImageColumn(bool isIcon) : base(isIcon)
        {
            CellTemplate = new BeidouDataGridViewImageCell();
            DefaultCellStyle.Padding = new Padding(5, 5, 25, 5);//25为按钮预留四周的空余空间
            // Zoom scales each image within the padded area, so the wide right margin keeps it
            // clear of the 22-pixel button.
            ImageLayout = DataGridViewImageCellLayout.Zoom;
        }
        public BeidouDataGridViewImageColumn()
        {
            CellTemplate = new BeidouDataGridViewImageCell();
            DefaultCellStyle.Padding = new Padding(5, 5, 25, 5);//25为按钮预留四周的空余空间
            ImageLayout = DataGridViewImageCellLayout.Zoom;
        }

        public override object Clone()
        {
           BeidouDataGridViewImageColumn column = base.Clone() as BeidouDataGridViewImageColumn;
            return column;
        }

        public ShowColumnEditButtonFunc ShowEditButtonFuncHandler;

        public int ShowEditButtonFunc()
        {
            // With no handler, ModifyButton is returned, so the cell draws its button whenever its
            // own conditions hold.
            if (ShowEditButtonFuncHandler == null)
                return (int)EditButtonType.ModifyButton;
            else
                return ShowEditButtonFuncHandler();
        }

        public EditButtonClickFunc EditButtonClickHandler;

        /// <summary>
        /// Whether the column's Tag names a filter condition (as on the text columns).
        /// </summary>
        public bool IsFilterColumn { get; set; }

        public int OnEditButtonClick(int columnIndex, int rowIndex)
        {
            // With no handler, editing of the current cell starts without selecting all of its
            // content, and BeginEdit is returned; otherwise the handler runs and Refresh is
            // returned.
            if (EditButtonClickHandler == null)
            {
                this.DataGridView.BeginEdit(false); //模拟先前默认的鼠标事件
                return (int)EditButtonResponse.BeginEdit;
            }
            else
            {
                EditButtonClickHandler(columnIndex, rowIndex);
                return (int)EditButtonResponse.Refresh;
            }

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
