/*
 * Shows Beidou image creatives in an editable grid, one row per creative in SEMObjectCollection,
 * plus columns and a context menu supplied by the base grid. BuildColumns defines the columns, and
 * each creative column is named after a BeidouImageCreativeProperty member. EnterCell,
 * FillGridViewCell and TryGetEditedValue parse those names back into properties to decide what to
 * show or commit. Cell values are pulled in FillGridViewCell, checked in TryGetEditedValue and
 * written through UpdateSelectedObject in PushCellValue. Row.Tag is set to the creative only when
 * the LocalState cell is filled, and the hover popup, the edit path and the image upload all read
 * the creative back from it. Hovering a cell in column index 2 opens a popup with the full-size
 * image, and MouseMove closes it.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.MaterialStatus;

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    /// <summary>
    /// Grid view for Beidou image creatives, built on BeidouDataGridViewBase, which calls back into
    /// the overrides below for columns, cell values, edits and menus.
    /// </summary>
    public class PicCreativeGridView : BeidouDataGridViewBase
    {
        /// <summary>
        /// A single 1×1 bitmap shared by every instance, used as the Image cell value while a
        /// creative has no image, so that the cell is not left null.
        /// </summary>
        public static Bitmap blankImg = new Bitmap(1, 1);    // 创意图片为空时的占位图片
        /// <summary>
        /// Used both as the row height and as the image column width, so each thumbnail cell is a
        /// 60×60 square.
        /// </summary>
        private const int IMG_WIDTH_HEIGHT = 60;    // 图片宽高

        private ToolStripMenuItem addMenuItem;          // 添加图片创意
        private ToolStripMenuItem deleteMenuItem;       // 删除图片创意
        private ToolStripMenuItem revertMenuItem;       // 还原图片创意

        /// <summary>
        /// Null until EnterCell lands on a column whose name parses as a property. Entering any
        /// other column leaves the last value in place, and ShowEditControl reads it to pick the
        /// combo items.
        /// </summary>
        private BeidouImageCreativeProperty? editProperty; // 正在编辑列

        /// <summary>
        /// Assigned in BuildColumns. GetDefaultColumns reads its names outside perf mode, so
        /// BuildColumns has to run before that call.
        /// </summary>
        private DataGridViewColumn[] ImageCreativeColumns; // 图片创意属性

        //PC显示链接、点击链接，这对列在非白账户时显示链接与点击链接
        private DataGridViewColumn pcLinkUrlColumn = null;
        /// <summary>
        /// This field and pcLinkUrlColumn keep references to the PC link columns so ChangeTextForPC
        /// can relabel their headers. Both stay null until BuildColumns runs, which is why
        /// ChangeTextForPC checks them.
        /// </summary>
        private DataGridViewColumn pcShowUrlColumn = null;
        //hover状态下的CellRect
        private Rectangle CellRect;

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PicCreativeGridView() : this(null, string.Empty)
        {
            // The chained constructor has already run InitEvent, so the event handlers in it are
            // attached from this line as well.
            this.InitEvent();
        }
        /// <summary>
        /// One image popup per grid, reused for every hovered row and opened and closed by the
        /// three mouse handlers below.
        /// </summary>
        ImgPopUp ipu = new ImgPopUp();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父亲级别对象</param>
        /// <param name="filter">查询串</param>
        public PicCreativeGridView(SEMObjectBase parent, string filter) :
            base(SEMObjectDetailType.BeidouImageAd, null, parent, filter)
        {
            // Every constructor ends by calling InitEvent, so the popup settings, the row height
            // and the hover handlers are set up whichever one builds the grid.
            this.InitEvent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceObj">来源编辑器对象</param>
        public PicCreativeGridView(QuickEditorSourceObject sourceObj) : base(sourceObj, SEMObjectDetailType.BeidouImageAd, null)
        {
            this.InitEvent();
        }

        /// <summary>
        /// 绑定相关事件
        /// </summary>
        private void InitEvent()
        {
            // With AutoClose and FocusOnOpen off, closing the popup is left to the mouse handlers
            // below and keyboard focus is meant to stay on the grid.
            this.ipu.AutoClose = false;
            this.ipu.FocusOnOpen = false;
            // Rows are given the image size so thumbnails are not clipped.
            this.GridView.RowHeight = IMG_WIDTH_HEIGHT;
            this.GridView.CellMouseEnter += GridView_CellMouseEnter;
            this.GridView.CellMouseLeave += GridView_CellMouseLeave;
            // CellMouseEnter opens the popup, while CellMouseLeave and MouseMove decide when to
            // close it.
            this.GridView.MouseMove += GridView_MouseMove;
        }

        /// <summary>
        /// Closes the popup once the pointer is outside both the last hovered cell and the popup.
        /// CellMouseLeave alone is not enough when the pointer leaves the popup after passing over
        /// it.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ipu.Visible)
            {
                // CellRect and e.X/e.Y are both in grid client coordinates. CellRect is the
                // rectangle stored by CellMouseEnter when it opened the popup.
                var isInCell = this.CellRect.Contains(e.X, e.Y);
                if (!isInCell)
                {
                    // The popup bounds are compared with Control.MousePosition in screen
                    // coordinates, so moving from the cell onto the popup keeps it open.
                    if (!this.ipu.Bounds.Contains(Control.MousePosition))
                    {
                        this.ipu.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Leaving a column index 2 data cell closes the popup unless the pointer has moved onto
        /// the popup itself.
        /// </summary>
        private void GridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            var isMouseInPopUpForm = this.ipu.Bounds.Contains(Control.MousePosition);
            // RowIndex -1 is the header row, which never opens a popup, so leaving it is ignored.
            if (e.ColumnIndex == 2 && e.RowIndex >= 0 && !isMouseInPopUpForm)
            {
                this.ipu.Close();
            }
        }

        /// <summary>
        /// Opens the image popup beside a column index 2 data cell. It shows the full image, scaled
        /// down to fit 960×600 where needed.
        /// </summary>
        private void GridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // The true argument asks for the rectangle cut to the visible part of the cell, in
                // grid client coordinates.
                var cellRectangle = ((this.dataGridView) as DataGridView).GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                // Anchors the popup at the cell's top edge, 5 pixels in from its right edge, so it
                // overlaps the cell slightly.
                var positionPoint = new Point(cellRectangle.Location.X + cellRectangle.Width - 5, cellRectangle.Location.Y);
                // The creative comes from Row.Tag, which FillGridViewCell sets only when the row's
                // LocalState cell is filled. Until then this is null and no popup opens.
                var creative = ((this.dataGridView) as DataGridView).Rows[e.RowIndex].Tag as BeidouImageCreative;
                string imagepath = null;
                int width = 0;
                int height = 0;
                if (creative != null)
                {
                    // UrlParameter, when present, is appended as a query string. For example,
                    // ImageFullName "a.jpg" with parameter "v=2" becomes "a.jpg?v=2".
                    imagepath = creative.ImageFullName;
                    if (!string.IsNullOrEmpty(creative.UrlParameter))
                    {
                        imagepath += "?" + creative.UrlParameter;
                    }
                    width = creative.Width;
                    height = creative.Height;
                }
                // A popup that is already visible is left alone, and it is only shown when the
                // creative gave a path.
                if (!ipu.Visible && imagepath != null)
                {
                    // Only the longer side is capped: landscape or square images to 960 wide,
                    // portrait images to 600 high, keeping the aspect ratio.
                    int maxWidth = 960;
                    int maxHeight = 600;
                    // Both sizes must be positive, otherwise no popup is shown at all. Image size
                    // is never 0 here, which also keeps the divisions below from dividing by zero.
                    if (width > 0 && height > 0)
                    {
                        if (width >= height)
                        {
                            if(width > maxWidth)
                            {
                                // Example: 1920×1080 has width ≥ height and width > 960, so height
                                // = 960×1080/1920 = 540 and width = 960. A 900×700 image is left
                                // as is.
                                height = (int)((maxWidth * height) / (double)width);
                                width = maxWidth;
                            }
                        }
                        else
                        {
                            // Example: 500×1200 is portrait with height > 600, so width =
                            // 600×500/1200 = 250 and height = 600.
                            if (height > maxHeight)
                            {
                                width = (int)((maxHeight * width) / (double)height);
                                height = maxHeight;
                            }
                        }
                        ipu.Show(sender as Control, positionPoint, imagepath, creative.AdType, new Size(width,height));
                        // The cell rectangle is kept so GridView_MouseMove can tell when the
                        // pointer has left the cell.
                        this.CellRect = cellRectangle;
                    }
                }
            }
        }


        #region 相关基类抽象方法

        /// <summary>
        /// 切换列时调用
        /// </summary>
        /// <param name="e"></param>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Only columns named after a BeidouImageCreativeProperty member change editProperty.
            // Required and performance columns whose names do not parse leave it as it was.
            if (Enum.IsDefined(typeof(BeidouImageCreativeProperty), ((this.GridView) as DataGridView).Columns[e.ColumnIndex].Name))
            {
                this.editProperty = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), ((this.GridView) as DataGridView).Columns[e.ColumnIndex].Name);
            }
        }

        /// <summary>
        /// 双击单元格事件
        /// </summary>
        /// <param name="e"></param>
        protected override void CellDoubleClick(DataGridViewCellEventArgs e)
        {
            // Returns without calling the base implementation, so double-clicking a cell does
            // nothing in this grid.
            return;
        }

        /// <summary>
        /// 右键点击对象图标列，跳转到父级
        /// </summary>
        /// <param name="e"></param>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouImageCreative imageCreative = null;
            // Row indexes outside the collection, such as -1 for the header, are ignored.
            if (SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                imageCreative = (BeidouImageCreative)SEMObjectCollection[e.RowIndex];
                // Hands this row's creative to OnNeedShowSpecifySemObject.
                this.OnNeedShowSpecifySemObject(imageCreative);
            }
        }

        /// <summary>
        /// 组合列
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first keeps repeated builds from duplicating columns. The final order is
            // required columns, then the creative columns below, then performance columns.
            this.gridColumns.Clear();
            this.gridColumns.AddRange(this.GetRequiredColumn());
            #region 图片创意相关的列
            // 图片
            BeidouDataGridViewImageColumn image = new BeidouDataGridViewImageColumn(false);
            // The column Name is the enum member name, which EnterCell, FillGridViewCell and
            // TryGetEditedValue parse back with Enum.Parse, so renaming a column breaks that
            // mapping.
            image.Name = BeidouImageCreativeProperty.Image.ToString();
            image.ToolTipText = image.HeaderText = SR.GridView_Pic;
            image.SortMode = DataGridViewColumnSortMode.Automatic;
            image.ReadOnly = false;
            image.Width = IMG_WIDTH_HEIGHT;
            // The image cell's edit button starts an upload and returns 0, or -1 when the
            // creative's status forbids editing.
            image.EditButtonClickHandler = delegate(int columnIndex, int rowIndex)
            {
                return this.UploadImageClickEventHandler(columnIndex, rowIndex);
            };
            this.gridColumns.Add(image);

            // 计划
            EditorGridViewTextBoxColumn campaignName = new EditorGridViewTextBoxColumn();
            campaignName.IsFilterColumn = true;
            campaignName.Name = BeidouImageCreativeProperty.CampaignName.ToString();
            campaignName.ToolTipText = campaignName.HeaderText = SR.GridView_Campaign;
            campaignName.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignName.ReadOnly = true;
            campaignName.MaxInputLength = 30;
            // Each filterable column stores its BeidouConditionObject key in Tag.
            campaignName.Tag = BeidouConditionObject.CampaignName;
            this.gridColumns.Add(campaignName);
            // 子计划
            EditorGridViewTextBoxColumn adgroupName = new EditorGridViewTextBoxColumn();
            adgroupName.IsFilterColumn = true;
            adgroupName.Name = BeidouImageCreativeProperty.AdGroupName.ToString();
            adgroupName.ToolTipText = adgroupName.HeaderText = SR.GridView_AdGroup;
            adgroupName.SortMode = DataGridViewColumnSortMode.Automatic;
            adgroupName.ReadOnly = true;
            adgroupName.MaxInputLength = 30;
            adgroupName.Tag = BeidouConditionObject.AdGroupName;
            this.gridColumns.Add(adgroupName);
            // 尺寸
            EditorGridViewTextBoxColumn imageSize = new EditorGridViewTextBoxColumn();
            imageSize.IsFilterColumn = true;
            imageSize.Name = BeidouImageCreativeProperty.ImageCreativeSize.ToString();
            imageSize.ToolTipText = imageSize.HeaderText = SR.GridView_Size;
            imageSize.SortMode = DataGridViewColumnSortMode.Automatic;
            imageSize.ReadOnly = true;
            imageSize.Tag = BeidouConditionObject.ImageCreativeSize;
            this.gridColumns.Add(imageSize);

            // 点击链接
            EditorGridViewTextBoxEditButtonColumn linkUrl = new EditorGridViewTextBoxEditButtonColumn();
            linkUrl.IsFilterColumn = true;
            linkUrl.Name = BeidouImageCreativeProperty.LinkUrl.ToString();
            linkUrl.ToolTipText = linkUrl.HeaderText = SR.GridView_ClickLink;
            linkUrl.SortMode = DataGridViewColumnSortMode.Automatic;
            linkUrl.ReadOnly = false;
            // Matches the 1024-character cut that TryGetEditedValue applies to LinkUrl.
            linkUrl.MaxInputLength = 1024;
            linkUrl.Tag = BeidouConditionObject.CreativeURL;
            // The edit button on the PC link columns depends on CheckPCUrlCellShowEditButton,
            // which returns 0 only for creatives whose CampDevice is All.
            linkUrl.ShowEditButtonFuncHandler = CheckPCUrlCellShowEditButton;
            this.gridColumns.Add(linkUrl);
            // Kept for ChangeTextForPC.
            this.pcLinkUrlColumn = linkUrl;

            // 显示链接
            EditorGridViewTextBoxEditButtonColumn showUrl = new EditorGridViewTextBoxEditButtonColumn();
            showUrl.IsFilterColumn = true;
            showUrl.Name = BeidouImageCreativeProperty.ShowUrl.ToString();
            showUrl.ToolTipText = showUrl.HeaderText = SR.GridView_DisplayLink;
            showUrl.SortMode = DataGridViewColumnSortMode.Automatic;
            showUrl.ReadOnly = false;
            // Matches the 35-character cut TryGetEditedValue applies to ShowUrl after stripping
            // the http prefix.
            showUrl.MaxInputLength = 35;
            showUrl.Tag = BeidouConditionObject.CreativeOnlineURL;
            showUrl.ShowEditButtonFuncHandler = CheckPCUrlCellShowEditButton;
            this.gridColumns.Add(showUrl);
            this.pcShowUrlColumn = showUrl;

            // 移动点击链接
            EditorGridViewTextBoxEditButtonColumn mobileLinkUrl = new EditorGridViewTextBoxEditButtonColumn();
            mobileLinkUrl.IsFilterColumn = true;
            mobileLinkUrl.Name = BeidouImageCreativeProperty.MobileLinkUrl.ToString();
            mobileLinkUrl.ToolTipText = mobileLinkUrl.HeaderText = SR.GridView_MobileClickLink;
            mobileLinkUrl.SortMode = DataGridViewColumnSortMode.Automatic;
            mobileLinkUrl.ReadOnly = false;
            mobileLinkUrl.MaxInputLength = 1024;
            mobileLinkUrl.Tag = BeidouConditionObject.MobileLinkURL;
            // Unlike the PC link columns, the mobile link columns set no
            // ShowEditButtonFuncHandler.
            this.gridColumns.Add(mobileLinkUrl);

            // 移动显示链接
            EditorGridViewTextBoxEditButtonColumn mobileShowUrl = new EditorGridViewTextBoxEditButtonColumn();
            mobileShowUrl.IsFilterColumn = true;
            mobileShowUrl.Name = BeidouImageCreativeProperty.MobileShowUrl.ToString();
            mobileShowUrl.ToolTipText = mobileShowUrl.HeaderText = SR.GridView_MobileDisplayLink;
            mobileShowUrl.SortMode = DataGridViewColumnSortMode.Automatic;
            mobileShowUrl.ReadOnly = false;
            mobileShowUrl.MaxInputLength = 35;
            mobileShowUrl.Tag = BeidouConditionObject.MobileShowURL;
            this.gridColumns.Add(mobileShowUrl);
            
            // 状态
            EditorGridViewTextBoxColumn status = new EditorGridViewTextBoxColumn();
            status.IsFilterColumn = true;
            status.Name = BeidouImageCreativeProperty.Status.ToString();
            status.ToolTipText = status.HeaderText = SR.GridView_State;
            status.SortMode = DataGridViewColumnSortMode.Automatic;
            status.ReadOnly = true;
            status.Tag = BeidouConditionObject.CreativeStatus;
            this.gridColumns.Add(status);
            // 推广
            EditorGridViewComboxEditButtonColumn paused = new EditorGridViewComboxEditButtonColumn();
            paused.IsFilterColumn = true;
            paused.Name = BeidouImageCreativeProperty.Pause.ToString();
            paused.ToolTipText = paused.HeaderText = SR.GridView_OnOff;
            paused.SortMode = DataGridViewColumnSortMode.Automatic;
            paused.ReadOnly = false;
            paused.Tag = BeidouConditionObject.Paused;
            this.gridColumns.Add(paused);


            // 标题
            EditorGridViewTextBoxEditButtonColumn title = new EditorGridViewTextBoxEditButtonColumn();
            title.IsFilterColumn = true;
            title.Name = BeidouImageCreativeProperty.Title.ToString();
            title.ToolTipText = title.HeaderText = SR.Gridview_ImgName;
            title.SortMode = DataGridViewColumnSortMode.Automatic;
            title.ReadOnly = false;
            // The title edit button depends on ShowDisplayEditButton, which looks only at the
            // single selected row.
            title.ShowEditButtonFuncHandler = this.ShowDisplayEditButton;
            title.Tag = BeidouConditionObject.IamgeCreativeTilte;
            this.gridColumns.Add(title);

            // Eleven creative columns in display order. GetDefaultColumns uses their names as the
            // default set outside perf mode.
            this.ImageCreativeColumns = new DataGridViewColumn[]
            {
                image,
                campaignName,
                adgroupName,
                imageSize,
                linkUrl,
                showUrl,
                mobileLinkUrl,
                mobileShowUrl,
                status,
                paused,
                title
            };
            #endregion
            // Performance columns go last, after all creative columns.
            this.gridColumns.AddRange(this.GetPerformanceColumn());
            return gridColumns.ToArray();
        }

        protected override void UpdateColumnsVisible()
        {
            // White-listed accounts always see the mobile link columns. Whether they also see the
            // PC link columns depends on IsDeviceAllColumnNeeded.
            var isWhiteAcc = BeidouMobileUtil.IsMobileWhiteList();
            if (isWhiteAcc)
            {
                SetColumnFixedVisible(BeidouImageCreativeProperty.MobileLinkUrl.ToString(), isWhiteAcc);
                SetColumnFixedVisible(BeidouImageCreativeProperty.MobileShowUrl.ToString(), isWhiteAcc);

                bool IsDeviceAllNeeded = BeidouMobileUtil.IsDeviceAllColumnNeeded();
                // 非移动计划下,显示链接和点击链接需要显示
                SetColumnFixedVisible(BeidouImageCreativeProperty.LinkUrl.ToString(), IsDeviceAllNeeded);
                SetColumnFixedVisible(BeidouImageCreativeProperty.ShowUrl.ToString(), IsDeviceAllNeeded);
            }
            else
            {
                //非移动白账户，则显示PC链接和PC显示链接，创意中移动链接和移动显示链接不进行显示；
                SetColumnFixedVisible(BeidouImageCreativeProperty.LinkUrl.ToString(), true);
                SetColumnFixedVisible(BeidouImageCreativeProperty.ShowUrl.ToString(), true);

                // Accounts that are not white-listed get the PC columns and never the mobile ones.
                SetColumnFixedVisible(BeidouImageCreativeProperty.MobileLinkUrl.ToString(), false);
                SetColumnFixedVisible(BeidouImageCreativeProperty.MobileShowUrl.ToString(), false);
            }

            // The base runs after the fixed visibility flags are set, so it works with the values
            // chosen above.
            base.UpdateColumnsVisible();

            if (this.AfterColumnVisible != null)
            {
                // Listeners get the same white-list flag, the value ChangeTextForPC takes to
                // relabel the PC link headers.
                AfterColumnVisible(isWhiteAcc);
            }
        }

        /// <summary>
        /// 填充对应列的内容
        /// </summary>
        /// <param name="e"></param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills the common columns first. The switch below then supplies values only
            // for property-named columns.
            base.FillGridViewCell(e);
            // 填充图片创意
            BeidouImageCreative imageCreative = null;
            // Rows beyond the collection, or rows holding another object type, get only what the
            // base filled in.
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && SEMObjectCollection[e.RowIndex] is BeidouImageCreative)
            {
                imageCreative = SEMObjectCollection[e.RowIndex] as BeidouImageCreative;
            }

            if (imageCreative != null && Enum.IsDefined(typeof(BeidouImageCreativeProperty), ((this.GridView) as DataGridView).Columns[e.ColumnIndex].Name))
            {
                BeidouImageCreativeProperty operationColumn = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), ((this.GridView) as DataGridView).Columns[e.ColumnIndex].Name);
                String tooltip;

                // Any CampDevice other than OnlyM counts as PC, including All, so only mobile-only
                // creatives hide their PC links.
                bool isForPc = imageCreative.CampDevice != DeviceType.OnlyM;
                var curCell = ((this.GridView) as DataGridView)[e.ColumnIndex, e.RowIndex];

                switch (operationColumn)
                {
                    // LocalState and LocalStatus return immediately after setting their value and
                    // tooltip. The other cases fall out of the switch.
                    case BeidouImageCreativeProperty.LocalState:   //图片状态
                        // Sets the state icon and its tooltip, which comes back through the out
                        // parameter.
                        e.Value = GetImageAndToolTipByState(imageCreative.LocalState, out tooltip);
                        DataGridViewRow row = ((this.GridView) as DataGridView).Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = tooltip;
                        //设置行颜色
                        if (imageCreative.LocalStatus == SEMObjectStatus.DELETE)
                        {
                            // Rows marked DELETE get the delete row style, and all others are
                            // reset to the normal style. The reset matters because rows are
                            // restyled as they are filled again.
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.DELETE);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.None);
                        }
                        // This is the only place Row.Tag gets the creative. The hover popup,
                        // PushCellValue, TryGetEditedValue and the upload handler all read it from
                        // here.
                        row.Tag = imageCreative;
                        return;
                    case BeidouImageCreativeProperty.LocalStatus: //本地状态
                        e.Value = GetImageAndToolTipByLocalStatus(imageCreative.LocalStatus, out tooltip);
                        ((this.GridView) as DataGridView)[e.ColumnIndex, e.RowIndex].ToolTipText = tooltip;
                        return;
                    case BeidouImageCreativeProperty.Image: //图片
                        // Without a parent and grandparent the cell is left empty, and no image
                        // load is requested.
                        if (imageCreative.Parent != null && imageCreative.Parent.Parent != null)
                        {
                            // Image loading is requested only when IsScrollEnd is set, so rows
                            // that only pass by during a scroll trigger no load.
                            if (IsScrollEnd)
                            {
                                SetImageForCreative(imageCreative, e.RowIndex);
                            }
                            if (imageCreative.DownloadImgFailed)
                            {
                                //调整了Image类为SingleImg,所以图片加载失败的图片不能和默认为空的图片共用了
                                e.Value = ImageTool.ImgDownloadFailedIcon;
                            }
                            else
                            {
                                // A creative with no loaded image shows the shared blank
                                // placeholder.
                                e.Value = imageCreative.Image == null ? blankImg : imageCreative.Image;
                            }
                        }
                        else
                        {
                            e.Value = null;
                        }
                        break;
                    case BeidouImageCreativeProperty.ImageCreativeSize:     // 宽*高
                        // Uses the multiplication sign, so Width 300 and Height 250 show as
                        // "300×250".
                        e.Value = imageCreative.Width + "×" + imageCreative.Height;
                        break;
                    case BeidouImageCreativeProperty.LinkUrl:       // 点击链接
                        if (isForPc)
                        {
                            e.Value = imageCreative.LinkUrl;
                            curCell.ReadOnly = false;
                        }
                        else
                        {
                            // Mobile-only creatives show "-" and the cell is locked, so PC links
                            // can't be typed in. For PC creatives the cell is made editable again
                            // because grid rows are reused.
                            e.Value = "-";
                            curCell.ReadOnly = true;
                        }
                        break;
                    case BeidouImageCreativeProperty.ShowUrl:       // 显示链接
                        if (isForPc)
                        {
                            e.Value = imageCreative.ShowUrl;
                            curCell.ReadOnly = false;
                        }
                        else
                        {
                            e.Value = "-";
                            curCell.ReadOnly = true;
                        }
                        break;
                    case BeidouImageCreativeProperty.MobileLinkUrl:       // 移动点击链接
                        // Mobile links are shown whatever the device type is. Their visibility is
                        // handled by UpdateColumnsVisible instead.
                        e.Value = imageCreative.MobileLinkUrl;
                        break;
                    case BeidouImageCreativeProperty.MobileShowUrl:       // 移动显示链接
                        e.Value = imageCreative.MobileShowUrl;
                        break;
                    case BeidouImageCreativeProperty.Status:        // 状态
                        // The numeric Status is turned into its display text by
                        // MaterialStatusEngine.
                        e.Value = MaterialStatusEngine.GetAdStatusText(imageCreative.Status.ToString());
                        break;
                    case BeidouImageCreativeProperty.Pause:        // 推广
                        e.Value = BeidouObjectUtils.GetPaused(imageCreative.Pause);
                        break;
                    case BeidouImageCreativeProperty.AdGroupName:  //子计划
                        e.Value = imageCreative.Parent == null ? null : imageCreative.AdGroupName;
                        break;
                    case BeidouImageCreativeProperty.CampaignName://计划
                        // Campaign name needs a grandparent and ad group name only a parent,
                        // matching the levels these names come from.
                        e.Value = imageCreative.Parent == null || imageCreative.Parent.Parent == null ? null : imageCreative.CampaignName;
                        break;
                    case BeidouImageCreativeProperty.Title: // 标题
                        e.Value = imageCreative.Title;
                        break;
                }
            }

        }

        /// <summary>
        /// 将单元格的内容推送到缓存
        /// </summary>
        /// <param name="e"></param>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            // Runs when an edit is committed. Nothing is written unless TryGetEditedValue accepts
            // the value and reports a change.
            String propertyName;
            object propertyValue;

            // A null cell value is passed in as an empty string, so every validation below works
            // on a non-null string.
            if (this.TryGetEditedValue(e.RowIndex, e.ColumnIndex, e.Value == null ? string.Empty : e.Value.ToString(), out propertyName, out propertyValue))
            {
                //修改了图片创意状态，要置基准状态为修改
                BeidouImageCreative imageCreative = ((this.dataGridView) as DataGridView).Rows[e.RowIndex].Tag as BeidouImageCreative;
                UpdateSelectedObject(propertyName, propertyValue);
                // For properties other than Pause, an updatable creative that is not New and has a
                // non-zero Status also gets Status reset to 0 after the edit.
                if (!propertyName.Equals("Pause"))
                {
                    if (BeidouUtility.CanUpdateCreative(imageCreative))
                    {
                        UpdateSelectedObject(propertyName, propertyValue);
                        // 非新增，并且状态不为初始状态时，重置状态
                        if (imageCreative.LocalStatus != SEMObjectStatus.New && imageCreative.Status != 0)
                        {
                            UpdateSelectedObject("Status", 0);
                        }
                    }
                }
                else
                {
                    UpdateSelectedObject(propertyName, propertyValue);
                }
            }
        }

        /// <summary>
        /// 获取值 检测值是否合法
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="cellValue"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            // Starts as an empty string, so a rejected or unhandled column still returns a defined
            // out value.
            propertyValue = string.Empty;
            // The column name must be a BeidouImageCreativeProperty member, because Enum.Parse
            // throws on any other name.
            BeidouImageCreativeProperty operationColumn = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), ((this.GridView) as DataGridView).Columns[columnIndex].Name);
            propertyName = operationColumn.ToString();
            BeidouImageCreative imageCreative = ((this.dataGridView) as DataGridView).Rows[rowIndex].Tag as BeidouImageCreative;

            // The value is normalized before every comparison below, so a value that only
            // normalizes to the stored one is not reported as a change.
            cellValue = BeidouObjectUtils.NormalizedString(cellValue);
            // Pause skips the status check, so play and pause can still be set on creatives whose
            // other fields are locked.
            if (!propertyName.Equals("Pause"))
            {
                if (!BeidouUtility.CanUpdateCreative(imageCreative))
                {
                    // Tells the user that only creatives whose status is "—", valid, under review
                    // or rejected can be modified.
                    SageMessageBox.Show("对不起，您仅能对状态为“—”、“有效”、“审核中”或者“审核拒绝”的创意进行修改。");
                    return false;
                }
            }
            switch (operationColumn)
            {
                case BeidouImageCreativeProperty.ShowUrl:
                    {
                        // The http prefix is stripped and the result cut to 35 characters. The
                        // result is true only when it differs from the stored ShowUrl, so a
                        // 40-character entry keeps its first 35.
                        cellValue = cellValue.AutoRemoveHttpPrefix();
                        if(cellValue.Length > 35)
                        {
                            cellValue = cellValue.Substring(0, 35);
                        }
                        propertyValue = cellValue;
                        return imageCreative.ShowUrl != cellValue;
                    }

                case BeidouImageCreativeProperty.MobileShowUrl:
                    {
                        cellValue = cellValue.AutoRemoveHttpPrefix();
                        if (cellValue.Length > 35)
                        {
                            cellValue = cellValue.Substring(0, 35);
                        }
                        propertyValue = cellValue;
                        return imageCreative.MobileShowUrl != cellValue;
                    }
                case BeidouImageCreativeProperty.Pause:
                    {
                        // The stop check runs only when the new value means paused. Resuming is
                        // never blocked here.
                        if (BeidouObjectUtils.GetPaused(cellValue))
                        {
                            // The check is made on selectedObject.ActiveObject rather than the
                            // row's creative.
                            if (!BeidouUtility.CanStopCreative(new List<SEMObjectBase>() { selectedObject.ActiveObject }))
                            {
                                SageMessageBox.Show("您选择的创意中包含状态为“—”、“审核中”、“审核拒绝”的创意，此部分创意不能被暂停。");
                                return false;
                            }
                        }

                        propertyValue = BeidouObjectUtils.GetPaused(cellValue);
                        // Pause is nullable, so a stored null always counts as a change and the
                        // bool is written.
                        return imageCreative.Pause != (bool)propertyValue || imageCreative.Pause == null;
                    }
                case BeidouImageCreativeProperty.LinkUrl:
                    {
                        // Link URLs get an http prefix added, then are cut to 1024 characters to
                        // match the column's MaxInputLength.
                        cellValue = cellValue.AutoHttpPrefix();
                        if (cellValue.Length > 1024)
                        {
                            cellValue = cellValue.Substring(0, 1024);
                        }
                        propertyValue = cellValue;
                        return imageCreative.LinkUrl != cellValue;
                    }
                case BeidouImageCreativeProperty.MobileLinkUrl:
                    {
                        cellValue = cellValue.AutoHttpPrefix();
                        if (cellValue.Length > 1024)
                        {
                            cellValue = cellValue.Substring(0, 1024);
                        }
                        propertyValue = cellValue;
                        return imageCreative.MobileLinkUrl != cellValue;
                    }
                case BeidouImageCreativeProperty.Title:
                    {
                        // A cleared title falls back to the stored title, so the comparison below
                        // returns false and the title can't be emptied.
                        if (string.IsNullOrEmpty(cellValue))
                        {
                            cellValue = imageCreative.Title;
                        }
                        propertyValue = cellValue;
                        return imageCreative.Title != cellValue;
                    }
                default:
                    // Other columns, such as read-only names, size and status, never produce an
                    // edit.
                    return false;
            }
        }

        /// <summary>
        /// 显示编辑控件
        /// </summary>
        /// <param name="e"></param>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboxControl comboxControl = e.Control as DataGridViewComboxControl;
            if (comboxControl != null)
            {
                // The shared combo control is cleared on every edit start, so it never carries
                // items over from a previous column. It is refilled only for Pause.
                comboxControl.Items.Clear();
                if (editProperty.HasValue)
                {
                    switch (editProperty.Value)
                    {
                        case BeidouImageCreativeProperty.Pause:
                            {
                                comboxControl.Items.AddRange(BeidouObjectUtils.PAUSED);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion



        #region 初始化各个对象  包含ContextMenuStrip,图片定义,列定义


        /// <summary>
        /// 添加右键菜单
        /// </summary>
        protected override void BuildMenuItem()
        {
            // 添加菜单项
            this.ContentContextMenuStrip.Items.Clear();
            // The string argument is the menu item's trace name, and the item is then bound to the
            // add-image-ad command id.
            addMenuItem = new TraceToolStripMenuItem("PicCreativeGridView->addMenuItem"); //添加一个图片创意
            addMenuItem.Text = "添加图片创意";
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddImage];
            addMenuItem.ToolTipText = "添加图片创意";
            this.commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("PicCreativeGridView->deleteMenuItem");//删除一个图片创意
            deleteMenuItem.Text = "删除图片创意";
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DelImage];
            deleteMenuItem.ToolTipText = "删除图片创意";
            this.commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND);

            // This constructor overload takes the display text as its second argument instead of
            // setting Text afterwards.
            revertMenuItem = new TraceToolStripMenuItem("PicCreativeGridView->revertMenuItem", "还原图片创意");//还原一个图片创意
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Refresh];
            this.commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND);

            this.ContentContextMenuStrip.Items.Add(addMenuItem);
            this.ContentContextMenuStrip.Items.Add(deleteMenuItem);
            this.ContentContextMenuStrip.Items.Add(revertMenuItem);
            // The three creative items are added before the base call, so anything the base adds
            // follows them.
            base.BuildMenuItem();
        }

        #endregion

        protected override void SetMenuItemStatus()
        {
            // The menu item status is left entirely to the base class.
            base.SetMenuItemStatus();
        }


        /// <summary>
        /// 注销语言改变事件
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            // Removes the handler that SubscribeCultureChangedEvent attached to the CultureChanger
            // singleton.
            CultureChanger.Instance.cultureChanged -= this.CultureChangedHandler;
        }

        /// <summary>
        /// 监听语言改变事件
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += this.CultureChangedHandler;
        }

        /// <summary>
        /// 语言改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The handler returns at once, so a culture change does not relabel this grid.
            return;
        }

        /// <summary>
        /// 为图片创意设置image
        /// </summary>
        /// <param name="creative"></param>
        private void SetImageForCreative(BeidouImageCreative imageCreative, int rowIndex)
        {
            // The row index goes along with the creative so ImageTool knows which row the image
            // belongs to.
            ImageTool.SetImage(imageCreative, rowIndex);
        }

        /// <summary>
        ///  点击编辑按钮上传图片
        /// </summary>
        /// <param name="columnIndex">点击的列index</param>
        /// <param name="rowIndex">点击的行index</param>
        /// <returns>返回0：上传成功；返回-1：点击上传出现异常。</returns>
        private int UploadImageClickEventHandler(int columnIndex, int rowIndex)
        {
            // The creative is read from Row.Tag, which FillGridViewCell set when it filled the
            // LocalState cell.
            BeidouImageCreative imageCreative = ((this.GridView) as DataGridView).Rows[rowIndex].Tag as BeidouImageCreative;

            // Uploading follows the same status rule as text edits and returns -1 when it is
            // refused.
            if (!BeidouUtility.CanUpdateCreative(imageCreative))
            {
                SageMessageBox.Show("对不起，您仅能对状态为“—”、“有效”、“审核中”或者“审核拒绝”的创意进行修改。");
                return -1;
            }

            String title;
            String oldURI = imageCreative.ImageFullName;
            // On success UploadImage returns true and gives back a title. ImageTool.UpdateImageURI
            // and UpdateAdType then hold the new image's values.
            if (imageCreative != null && ImageTool.UploadImage(imageCreative, out title))
            {
                // The old ImageURI is compared before it is overwritten further down. That is why
                // the local copy of a replaced image can be found and deleted here.
                if (!string.IsNullOrEmpty(imageCreative.ImageURI) && !imageCreative.ImageURI.Equals(ImageTool.UpdateImageURI))
                {//删除图片事件

                    ImageTool.DelLocalImg(imageCreative);
                }
                ((this.GridView) as DataGridView).Rows[rowIndex].Cells[columnIndex].Value = imageCreative.Image;
                // A freshly uploaded picture that has not been reviewed is marked New, and
                // the download-failed flag is cleared so the cell stops showing the failure icon.
                if (imageCreative.ImageStatus == BeidouCreativeImageStatus.Original)
                {
                    UpdateSelectedObject("ImageStatus", BeidouCreativeImageStatus.New);
                    imageCreative.DownloadImgFailed = false;
                }
                // AdType is written only when the uploaded image's type differs, which avoids a
                // needless change.
                if (ImageTool.UpdateAdType != imageCreative.AdType)
                {
                    UpdateSelectedObject("AdType", ImageTool.UpdateAdType);
                }
                
                // A title from the upload replaces the current one, while an empty title leaves it
                // as it is.
                if (!string.IsNullOrEmpty(title))
                {
                   UpdateSelectedObject("Title", title);
                }

                // The online URL and URL parameter belonged to the old image. Clearing them also
                // makes the hover popup use the bare ImageFullName without a query string.
                if (!string.IsNullOrEmpty(imageCreative.ImageOnlineURL))
                {
                    UpdateSelectedObject("ImageOnlineURL", string.Empty);
                }
                if (!string.IsNullOrEmpty(imageCreative.UrlParameter))
                {
                    UpdateSelectedObject("UrlParameter", string.Empty);
                }

                UpdateSelectedObject("ImageURI", ImageTool.UpdateImageURI);
                // Same rule as in PushCellValue: an edited creative that is not New has its Status
                // reset to 0.
                if (BeidouUtility.CanUpdateCreative(imageCreative)
                    && imageCreative.LocalStatus != SEMObjectStatus.New && imageCreative.Status != 0)
                {
                    UpdateSelectedObject("Status", 0);
                }
            }
            // Returns 0 whether or not UploadImage succeeded. Only the status check above yields
            // -1.
            return 0;
        }

        /// <summary>
        /// 检测是否需要显示创意的修改按钮
        /// </summary>
        /// <returns></returns>
        private int ShowDisplayEditButton()
        {
            // Returns -1 unless exactly one row is selected and a collection exists.
            if (SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0)
            {
                return -1;
            }

            // The selected row index is used directly as an index into SEMObjectCollection.
            BeidouImageCreative imageCreative = SEMObjectCollection[GetFirstSelectedRowIndex()] as BeidouImageCreative;
            if (imageCreative == null)
            {
                return -1;
            }
            // Returns 0 when the selected creative has an image, and -2 when it has none.
            if (imageCreative.Image != null)
            {
                return 0;
            }
            return -2;
        }

        /// <summary>
        /// 获取默认显示列
        /// </summary>
        /// <returns>默认显示列</returns>
        protected override List<string> GetDefaultColumns()
        {
            List<string> defaultColumn = new List<string>();//默认的列

            // Required columns always come first in the default set.
            defaultColumn.AddRange(this.requiredColumns.Select(j => j.Name));
            // Perf mode shows a few creative columns by default; any other mode shows every
            // creative column.
            if (this.isBeidouPerfMode)
            {
                //Perf计划
                defaultColumn.Add(BeidouImageCreativeProperty.Image.ToString());
                defaultColumn.Add(BeidouImageCreativeProperty.CampaignName.ToString());
                defaultColumn.Add(BeidouImageCreativeProperty.AdGroupName.ToString());

                defaultColumn.Add(BeidouImageCreativeProperty.Status.ToString());
                defaultColumn.Add(BeidouImageCreativeProperty.Pause.ToString());
                defaultColumn.Add(BeidouImageCreativeProperty.ShowUrl.ToString());

                // Perf mode leaves ImageCreativeSize, LinkUrl and Title out of the defaults.
                defaultColumn.Add(BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                defaultColumn.Add(BeidouImageCreativeProperty.MobileShowUrl.ToString());
            }
            else
            {
                // Outside perf mode all eleven creative columns are defaults. This relies on
                // BuildColumns having filled ImageCreativeColumns.
                defaultColumn.AddRange(this.ImageCreativeColumns.Select(j => j.Name));
            }
            return defaultColumn;
        }

        /// <summary>
        /// 是否需要同步到剪切板 -- GridView
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>需要 true；不需要 false</returns>
        protected override bool IsNeedCopyToClipboardColumn(string columnName)
        {
            // The Image column's bitmap is never copied to the clipboard. Other columns follow the
            // base rule.
            if (columnName == BeidouImageCreativeProperty.Image.ToString())
            {
                return false;
            }
            return base.IsNeedCopyToClipboardColumn(columnName);
        }

        
        /// <summary>
        /// Returns 0, which enables the PC link edit button, only for a creative with a parent
        /// whose CampDevice is All. Every other case returns -1.
        /// </summary>
        protected int CheckPCUrlCellShowEditButton()
        {
            SEMObjectBase col;
            // TryCheckShowCellEditButton supplies the object behind the cell being checked, or
            // returns false when there is none.
            if (this.TryCheckShowCellEditButton(out col))
            {
                if (col.Parent == null)
                {
                    return -1;
                }
                    
                BeidouCreative sub = col as BeidouCreative;
                if(sub.CampDevice == DeviceType.All)
                {
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// White-listed accounts see the PC link headers as "default click link" and "default
        /// display link". Others see the plain "click link" and "display link".
        /// </summary>
        public void ChangeTextForPC(bool isWhiteAcc)
        {
            if (isWhiteAcc)
            {
                //显示链接与点击链接，改为“默认点击链接”和“默认显示链接”
                if (pcLinkUrlColumn != null)
                {
                    pcLinkUrlColumn.ToolTipText = pcLinkUrlColumn.HeaderText = "默认点击链接";
                }
                if (pcShowUrlColumn != null)
                {
                    pcShowUrlColumn.ToolTipText = pcShowUrlColumn.HeaderText = "默认显示链接";
                }
            }
            else
            {
                if (pcLinkUrlColumn != null)
                {
                    pcLinkUrlColumn.ToolTipText = pcLinkUrlColumn.HeaderText = "点击链接";
                }
                if (pcShowUrlColumn != null)
                {
                    pcShowUrlColumn.ToolTipText = pcShowUrlColumn.HeaderText = "显示链接";
                }
            }
        }
        /// <summary>
        /// Designer setup that creates the components container and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base
            // releases the control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
