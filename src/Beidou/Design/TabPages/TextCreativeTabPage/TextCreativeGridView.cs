/*
 * Shows and edits Beidou text creatives in a grid. BuildColumns builds the columns,
 * UpdateColumnsVisible picks the PC or mobile link columns by the mobile whitelist, and
 * FillGridViewCell supplies each cell's value from SEMObjectCollection on request. An edit runs
 * through EnterCell, which records the edited property, then ShowEditControl, which fills the
 * Pause combo from it. PushCellValue then asks TryGetEditedValue to normalize, cut and change-test
 * the text before writing through UpdateSelectedObject, and may send the creative back to review.
 * The row Tag, set while filling the LocalState cell, is the shared state that the edit paths and
 * the icon dialog handler read the creative from.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Design.TabPages.CampaignTabPage;
using GarveRel.Beidou.Design.TabPages.PicCreativeTabPage;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using ImageTool = GarveRel.Beidou.Design.TabPages.PicCreativeTabPage.ImageTool;

#endregion

namespace GarveRel.Beidou.Design.TabPages.TextCreativeTabPage
{
    /// <summary>
    /// 文字创意GridView
    /// </summary>
    public class TextCreativeGridView : BeidouDataGridViewBase
    {
        #region fields

        /// <summary>
        /// Created in BuildMenuItem and bound to the add, delete and revert word-creative commands
        /// through commandService.
        /// </summary>
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem revertMenuItem;

        /// <summary>
        /// The twelve creative-specific columns in the order BuildColumns adds them, without the
        /// required and performance columns. It stays null until BuildColumns has run, and
        /// GetDefaultColumns reads it outside performance mode.
        /// </summary>
        private DataGridViewColumn[] TextCreativeColumns;

        /// <summary>
        /// The property of the last entered column whose name parses as BeidouWordCreativeProperty.
        /// Entering any other column leaves the previous value in place, and it is null until a
        /// creative column is entered.
        /// </summary>
        private BeidouWordCreativeProperty? editProperty;

        /// <summary>
        /// Reassigned on every BuildColumns call, so they always point at the newest column
        /// instances.
        /// </summary>
        private DataGridViewColumn pcLinkUrlColumn;
        private DataGridViewColumn pcShowUrlColumn;
        #endregion

        #region constructed functions

        /// <summary>
        /// 对外提供无参数的默认构造函数
        /// </summary>
        public TextCreativeGridView()
            : this(null, string.Empty)
        {
           
        }

        /// <summary>
        /// One 1x1 bitmap per grid, shared by every image cell whose creative has no loaded image
        /// yet.
        /// </summary>
        private Bitmap blankImg = new Bitmap(1, 1);

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <param name="filter">过滤用的关键字</param>
        public TextCreativeGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouWordAd, null, parent, filter)
        {
        }

        /// <summary>
        /// copy上级栏目使用
        /// </summary>
        /// <param name="sourceObj">copy的上级栏目</param>
        public TextCreativeGridView(QuickEditorSourceObject sourceObj) :
            base(sourceObj, SEMObjectDetailType.BeidouWordAd, null)
        {
        }

        #endregion

        #region override functions

        /// <summary>
        /// 导航栏用户点击回到父层级，在此处理双击
        /// </summary>
        /// <param name="e">模拟需要跳转到的对象</param>
        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            // Header clicks arrive with RowIndex -1, so the index is checked against both ends of
            // the collection before it is used.
            BeidouWordCreative creative = null;
            if (null != SEMObjectCollection && e.RowIndex >= 0 && e.RowIndex < SEMObjectCollection.Count)
            {
                // The direct cast expects every item in the collection to be a BeidouWordCreative.
                // Any other type throws InvalidCastException.
                creative = (BeidouWordCreative)SEMObjectCollection[e.RowIndex];
                // The clicked creative itself is passed on, not its parent. The handler decides
                // what is shown.
                OnNeedShowSpecifySemObject(creative);
            }
        }

        /// <summary>
        /// 创建本GridView的列集合
        /// </summary>
        /// <returns></returns>
        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first lets the method run again without doubling columns. Required columns
            // come first, creative columns next and performance columns last.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());

            // No MaxInputLength is set here. The 50-character cut happens in TryGetEditedValue
            // instead.
            var titleColumn = new EditorGridViewTextBoxEditButtonColumn
                                  {
                                      IsFilterColumn = true,
                                      Name = BeidouWordCreativeProperty.Title.ToString(),
                                      HeaderText = SR.GridView_Title,
                                      ToolTipText = SR.GridView_Title,
                                      SortMode = DataGridViewColumnSortMode.Automatic,
                                      ReadOnly = false,
                                      Tag = BeidouConditionObject.WordCreativeName
                                  };
            gridColumns.Add(titleColumn);

            // Campaign and ad group are read-only. FillGridViewCell fills them from the creative's
            // parent chain, and TryGetEditedValue returns false for them.
            var campaignColumn = new EditorGridViewTextBoxColumn
                                     {
                                         IsFilterColumn = true,
                                         Name = BeidouWordCreativeProperty.CampaignName.ToString(),
                                         HeaderText = SR.GridView_Campaign,
                                         ToolTipText = SR.GridView_Campaign,
                                         SortMode = DataGridViewColumnSortMode.Automatic,
                                         MaxInputLength = 30,
                                         ReadOnly = true,
                                         Tag = BeidouConditionObject.CampaignName
                                     };
            gridColumns.Add(campaignColumn);

            var adGroupColumn = new EditorGridViewTextBoxColumn
                                    {
                                        IsFilterColumn = true,
                                        Name = BeidouWordCreativeProperty.AdGroupName.ToString(),
                                        HeaderText = SR.GridView_AdGroup,
                                        ToolTipText = SR.GridView_AdGroup,
                                        SortMode = DataGridViewColumnSortMode.Automatic,
                                        MaxInputLength = 30,
                                        ReadOnly = true,
                                        Tag = BeidouConditionObject.AdGroupName
                                    };
            gridColumns.Add(adGroupColumn);

            // The 40-character limit here matches the cut TryGetEditedValue applies to both
            // descriptions.
            var description1Column = new EditorGridViewTextBoxEditButtonColumn
                                         {
                                             IsFilterColumn = true,
                                             Name = BeidouWordCreativeProperty.Description1.ToString(),
                                             HeaderText = SR.GridView_Des1,
                                             ToolTipText = SR.GridView_Des1,
                                             SortMode = DataGridViewColumnSortMode.Automatic,
                                             ReadOnly = false,
                                             MaxInputLength = 40,
                                         };
            gridColumns.Add(description1Column);

            var description2Column = new EditorGridViewTextBoxEditButtonColumn()
                                         {
                                             IsFilterColumn = true,
                                             Name = BeidouWordCreativeProperty.Description2.ToString(),
                                             HeaderText = SR.GridView_Des2,
                                             ToolTipText = SR.GridView_Des2,
                                             SortMode = DataGridViewColumnSortMode.Automatic,
                                             ReadOnly = false,
                                             MaxInputLength = 40,
                                             Tag = BeidouConditionObject.WordCreativeDescriptionSecond
                                         };
            gridColumns.Add(description2Column);

            // Clicking the image column's edit button calls UploadImageClickEventHandler, which
            // opens the icon editor dialog.
            var imgColumn = new BeidouDataGridViewImageColumn()
                                {
                                    IsFilterColumn = true,
                                    Name = BeidouWordCreativeProperty.Image.ToString(),
                                    HeaderText = SR.GridView_AddIcon,
                                    ToolTipText = SR.GridView_AddIcon,
                                    SortMode = DataGridViewColumnSortMode.Automatic,
                                    ReadOnly = false,
                                    EditButtonClickHandler = UploadImageClickEventHandler,
                                    Tag = BeidouConditionObject.WordCreativeImg
                                };
            gridColumns.Add(imgColumn);

            // CheckPCUrlCellShowEditButton decides per cell whether the edit button appears. The
            // 1024 limit matches the cut in TryGetEditedValue.
            var linkColumn = new EditorGridViewTextBoxEditButtonColumn()
                                 {
                                     IsFilterColumn = true,
                                     Name = BeidouWordCreativeProperty.LinkUrl.ToString(),
                                     HeaderText = SR.GridView_ClickLink,
                                     ToolTipText = SR.GridView_ClickLink,
                                     SortMode = DataGridViewColumnSortMode.Automatic,
                                     ReadOnly = false,
                                     MaxInputLength = 1024,
                                     Tag = BeidouConditionObject.CreativeURL,
                                     ShowEditButtonFuncHandler = CheckPCUrlCellShowEditButton,
                                 };
            gridColumns.Add(linkColumn);
            // The PC link columns are kept in fields so ChangeTextForPC can rename their headers
            // later.
            pcLinkUrlColumn = linkColumn;

            // The 35-character limit matches the cut TryGetEditedValue applies after it strips the
            // http prefix.
            var showUrlColumn = new EditorGridViewTextBoxEditButtonColumn()
                                    {
                                        IsFilterColumn = true,
                                        Name = BeidouWordCreativeProperty.ShowUrl.ToString(),
                                        HeaderText = SR.GridView_DisplayLink,
                                        ToolTipText = SR.GridView_DisplayLink,
                                        SortMode = DataGridViewColumnSortMode.Automatic,
                                        ReadOnly = false,
                                        MaxInputLength = 35,
                                        Tag = BeidouConditionObject.CreativeOnlineURL,
                                        ShowEditButtonFuncHandler = CheckPCUrlCellShowEditButton,
                                    };

            gridColumns.Add(showUrlColumn);
            pcShowUrlColumn = showUrlColumn;

            // The mobile link columns get no ShowEditButtonFuncHandler, and FillGridViewCell never
            // locks them, unlike the PC pair.
            var mobileLinkColumn = new EditorGridViewTextBoxEditButtonColumn()
                                       {
                                           IsFilterColumn = true,
                                           Name = BeidouWordCreativeProperty.MobileLinkUrl.ToString(),
                                           HeaderText = SR.GridView_MobileClickLink,
                                           ToolTipText = SR.GridView_MobileClickLink,
                                           SortMode = DataGridViewColumnSortMode.Automatic,
                                           ReadOnly = false,
                                           MaxInputLength = 1024,
                                           Tag = BeidouConditionObject.MobileLinkURL
                                       };
            gridColumns.Add(mobileLinkColumn);

            var mobileShowUrlColumn = new EditorGridViewTextBoxEditButtonColumn()
                                          {
                                              IsFilterColumn = true,
                                              Name = BeidouWordCreativeProperty.MobileShowUrl.ToString(),
                                              HeaderText = SR.GridView_MobileDisplayLink,
                                              ToolTipText = SR.GridView_MobileDisplayLink,
                                              SortMode = DataGridViewColumnSortMode.Automatic,
                                              ReadOnly = false,
                                              MaxInputLength = 35,
                                              Tag = BeidouConditionObject.MobileShowURL
                                          };

            gridColumns.Add(mobileShowUrlColumn);

            // Status is read-only text produced by MaterialStatusEngine. Pause is the editable
            // combo whose items ShowEditControl supplies.
            var stateColumn = new EditorGridViewTextBoxColumn()
                                  {
                                      IsFilterColumn = true,
                                      Name = BeidouWordCreativeProperty.Status.ToString(),
                                      HeaderText = SR.GridView_State,
                                      ToolTipText = SR.GridView_State,
                                      SortMode = DataGridViewColumnSortMode.Automatic,
                                      ReadOnly = true,
                                      Tag = BeidouConditionObject.CreativeStatus
                                  };
            gridColumns.Add(stateColumn);

            var statusColumn = new EditorGridViewComboxEditButtonColumn
                                   {
                                       IsFilterColumn = true,
                                       Name = BeidouWordCreativeProperty.Pause.ToString(),
                                       HeaderText = SR.GridView_OnOff,
                                       ToolTipText = SR.GridView_OnOff,
                                       SortMode = DataGridViewColumnSortMode.Automatic,
                                       ReadOnly = false,
                                       Tag = BeidouConditionObject.Paused
                                   };

            gridColumns.Add(statusColumn);

            // The snapshot is taken before the performance columns are appended, so those stay out
            // of TextCreativeColumns.
            TextCreativeColumns = new DataGridViewColumn[]
                                      {
                                          titleColumn, campaignColumn, adGroupColumn, description1Column,
                                          description2Column, imgColumn, linkColumn, showUrlColumn,
                                          mobileLinkColumn, mobileShowUrlColumn, stateColumn,
                                          statusColumn
                                      };
            gridColumns.AddRange(GetPerformanceColumn());
            return gridColumns.ToArray();
        }

        /// <summary>
        /// 由具体GridView类继承并实现，更具不同Account类型、Campaign类型或是AdGroup类型执行不同的业务逻辑
        /// 譬如要为移动设备添加额外的栏位
        /// </summary>
        protected override void UpdateColumnsVisible()
        {
            // With the whitelist, both mobile columns are shown and the PC pair depends on
            // IsDeviceAllColumnNeeded. Without it, only the PC pair is shown. For example, a
            // whitelisted account where IsDeviceAllColumnNeeded is false sees only the mobile link
            // columns.
            var mobileWhiteList = BeidouMobileUtil.IsMobileWhiteList();
            if (mobileWhiteList)
            {
                SetColumnFixedVisible(BeidouWordCreativeProperty.MobileLinkUrl.ToString(), mobileWhiteList);
                SetColumnFixedVisible(BeidouWordCreativeProperty.MobileShowUrl.ToString(), mobileWhiteList);

                bool isDeviceAllColumn = BeidouMobileUtil.IsDeviceAllColumnNeeded();
                SetColumnFixedVisible(BeidouWordCreativeProperty.LinkUrl.ToString(), isDeviceAllColumn);
                SetColumnFixedVisible(BeidouWordCreativeProperty.ShowUrl.ToString(), isDeviceAllColumn);
            }
            else
            {
                SetColumnFixedVisible(BeidouWordCreativeProperty.LinkUrl.ToString(), true);
                SetColumnFixedVisible(BeidouWordCreativeProperty.ShowUrl.ToString(), true);
                SetColumnFixedVisible(BeidouWordCreativeProperty.MobileLinkUrl.ToString(),
                                      false);
                SetColumnFixedVisible(BeidouWordCreativeProperty.MobileShowUrl.ToString(),
                                      false);
            }


            // The fixed visibility is set before the base call, so the base applies the choices
            // made above. Subscribers are told the whitelist result afterwards.
            base.UpdateColumnsVisible();
            // The null check skips the call when nothing has subscribed.
            if (AfterColumnVisible != null)
            {
                AfterColumnVisible(mobileWhiteList);
            }
        }

        /// <summary>
        /// 创建右键菜单
        /// </summary>
        protected override void BuildMenuItem()
        {
            // Clearing first keeps repeated calls from doubling the menu items.
            ContentContextMenuStrip.Items.Clear();
            // The string passed to TraceToolStripMenuItem names the item. Its image comes from the
            // shared context-menu image dictionary.
            addMenuItem = new TraceToolStripMenuItem("TextCreativeGridView->addMenuItem") { Text = "添加文字创意" };
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddText];
            addMenuItem.ToolTipText = addMenuItem.Text;
            // Binds the item to the command registered under this constant, so clicking it runs
            // that command.
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_WORD_COMMAND);

            deleteMenuItem = new TraceToolStripMenuItem("TextCreativeGridView->deleteMenuItem") { Text = "删除文字创意" };
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RemoveText];
            deleteMenuItem.ToolTipText = deleteMenuItem.Text;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_WORD_COMMAND);

            revertMenuItem = new TraceToolStripMenuItem("TextCreativeGridView->revertMenuItem", "还原文字创意")
                                 {
                                     Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertText]
                                 };
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_WORD_COMMAND);

            // Items are added as add, delete, revert, and the base call may append its own items
            // after them.
            ContentContextMenuStrip.Items.Add(addMenuItem);
            ContentContextMenuStrip.Items.Add(deleteMenuItem);
            ContentContextMenuStrip.Items.Add(revertMenuItem);
            base.BuildMenuItem();
        }

        /// <summary>
        /// 根据返回的自定义对象SEMObjectBase返回对应的值
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgs对象</param>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills first. This override then replaces e.Value only for columns named
            // after a BeidouWordCreativeProperty, so performance columns keep the base value.
            base.FillGridViewCell(e);
            BeidouWordCreative wordCreative = null;
            // A row past the end of the collection, or one holding another type, leaves
            // wordCreative null, and the override then does nothing.
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count &&
                SEMObjectCollection[e.RowIndex] is BeidouWordCreative)
            {
                wordCreative = SEMObjectCollection[e.RowIndex] as BeidouWordCreative;
            }

            // Enum.IsDefined with a string tests the column name against the enum member names
            // before Enum.Parse runs, so Parse cannot throw here.
            if (wordCreative != null &&
                Enum.IsDefined(typeof (BeidouWordCreativeProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                var columnName =
                    (BeidouWordCreativeProperty)
                    Enum.Parse(typeof (BeidouWordCreativeProperty), GridView.Columns[e.ColumnIndex].Name);
                // The cell is fetched up front because the link cases change its ReadOnly flag as
                // well as the value.
                DataGridViewCell cell = GridView[e.ColumnIndex, e.RowIndex];
                // Any creative not marked MobileOnly counts as PC. Mobile-only creatives show "-"
                // in the PC link columns and lock those cells.
                var isPc = (wordCreative.CampDevice != DeviceType.OnlyM);
                switch (columnName)
                {
                    // A creative without a parent ad group shows an empty ad group cell.
                    case BeidouWordCreativeProperty.AdGroupName:
                        e.Value = (wordCreative.Parent == null ? null : wordCreative.AdGroupName);
                        break;

                    case BeidouWordCreativeProperty.CampaignName:
                        // The campaign name needs both the ad group and its campaign parent, and
                        // the ad group name needs the ad group. A missing link leaves the cell
                        // blank.
                        e.Value = (wordCreative.Parent == null || wordCreative.Parent.Parent == null ? null : wordCreative.CampaignName);
                        break;

                    case BeidouWordCreativeProperty.LocalState:
                        string tooltip;
                        e.Value = GetImageAndToolTipByState(wordCreative.LocalState, out tooltip);
                        // Besides the icon, this case restyles the whole row for deleted creatives
                        // and stores the creative in the row Tag. Edit handlers read the creative
                        // back from that Tag.
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        row.Cells[e.ColumnIndex].ToolTipText = tooltip;
                        if (wordCreative.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Deleted);
                        }
                        else
                        {
                            SEMObjectDesignUtils.SetRowStyle(row, defaultCellStyle, SEMObjectStatus.Unknown);
                        }
                        row.Tag = wordCreative;
                        break;

                    // The local status icon and its tooltip come from one call, and the tooltip
                    // goes onto the cell.
                    case BeidouWordCreativeProperty.LocalStatus:
                        e.Value = GetImageAndToolTipByLocalStatus(wordCreative.LocalStatus, out tooltip);
                        GridView[e.ColumnIndex, e.RowIndex].ToolTipText = tooltip;
                        break;

                    case BeidouWordCreativeProperty.Title:
                        e.Value = wordCreative.Title;
                        break;

                    // ReadOnly is set in both branches, so a cell never keeps a lock from an
                    // earlier fill. For example, a creative whose CampDevice changes away from
                    // OnlyM becomes editable on the next fill.
                    case BeidouWordCreativeProperty.LinkUrl:
                        if (isPc)
                        {
                            e.Value = wordCreative.LinkUrl;
                            cell.ReadOnly = false;
                        }
                        else
                        {
                            e.Value = "-";
                            cell.ReadOnly = true;
                        }
                        break;

                    case BeidouWordCreativeProperty.ShowUrl:
                        if (isPc)
                        {
                            e.Value = wordCreative.ShowUrl;
                            cell.ReadOnly = false;
                        }
                        else
                        {
                            e.Value = "-";
                            cell.ReadOnly = true;
                        }
                        break;

                    case BeidouWordCreativeProperty.MobileLinkUrl:
                        e.Value = wordCreative.MobileLinkUrl;
                        break;

                    case BeidouWordCreativeProperty.MobileShowUrl:
                        e.Value = wordCreative.MobileShowUrl;
                        break;

                    case BeidouWordCreativeProperty.Description1:
                        e.Value = wordCreative.Description1;
                        break;

                    case BeidouWordCreativeProperty.Description2:
                        e.Value = wordCreative.Description2;
                        break;

                    case BeidouWordCreativeProperty.Image:
                        // SetImage presumably loads the image asynchronously. Until Image is set,
                        // a 1x1 blank bitmap fills the cell so a null value is never shown.
                        ImageTool.SetImage(wordCreative, e.RowIndex);
                        if (wordCreative.DownloadImgFailed)
                        {
                            e.Value = ImageTool.ImgDownloadFailedIcon;
                        }
                        else
                        {
                            e.Value = wordCreative.Image ?? blankImg;
                        }
                        break;

                    // Status is stored as a number. Its string form is mapped to display text by
                    // MaterialStatusEngine.
                    case BeidouWordCreativeProperty.Status:
                        e.Value = MaterialStatusEngine.GetAdStatusText(wordCreative.Status.ToString());
                        break;

                    // The nullable Pause value is turned into the display text that the Pause
                    // combo offers.
                    case BeidouWordCreativeProperty.Pause:
                        e.Value = BeidouObjectUtils.GetPaused(wordCreative.Pause);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 进入单元格编辑
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgs对象</param>
        protected override void EnterCell(DataGridViewCellEventArgs e)
        {
            // Columns not named after a creative property leave editProperty unchanged.
            if (Enum.IsDefined(typeof (BeidouWordCreativeProperty), GridView.Columns[e.ColumnIndex].Name))
            {
                editProperty =
                    (BeidouWordCreativeProperty) Enum.Parse(typeof (BeidouWordCreativeProperty),
                                                            GridView.Columns[e.ColumnIndex].Name);
            }
        }

        /// <summary>
        /// Cell双击响应事件
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgs对象</param>
        protected override void CellDoubleClick(DataGridViewCellEventArgs e)
        {
        }

        #endregion

        #region Implement functions

        /// <summary>
        /// 输入value值后，存储到缓存表，并触发更新sem对象
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgs对象</param>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            // The outputs name the property and hold its converted value when TryGetEditedValue
            // returns true.
            string name;
            object value;

            // A null cell value becomes an empty string before conversion. Nothing is written when
            // TryGetEditedValue returns false, which covers unchanged values, refused edits and
            // read-only columns.
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, (e.Value == null ? string.Empty : e.Value.ToString()),
                                  out name, out value))
            {
                // The row Tag holds the creative; FillGridViewCell sets it while filling the
                // LocalState cell.
                var activeCreative = dataGridView.Rows[e.RowIndex].Tag as BeidouWordCreative;
                UpdateSelectedObject(name, value);

                if (name != BeidouWordCreativeProperty.Pause.ToString())
                {
                    if (BeidouUtility.CanUpdateCreative(activeCreative))
                    {
                        UpdateSelectedObject(name, value);

                        // Only non-Pause edits reach this point, so pausing or resuming an ad does
                        // not change its review status.
                        if (activeCreative.LocalStatus != SEMObjectStatus.New && activeCreative.Status != (int)BeidouCreativeStatus.Checking)
                        {
                            // A creative that is New locally or already Checking keeps its status.
                            // Any other creative allowed by CanUpdateCreative is set to Checking
                            // after a non-Pause edit.
                            UpdateSelectedObject(BeidouWordCreativeProperty.Status.ToString(), (int)BeidouCreativeStatus.Checking);
                        }
                    }
                }
                else
                {
                    UpdateSelectedObject(name, value);
                }
            }
        }

        /// <summary>
        /// 转换输入的Value值到真实的value值和赋值的Property名称
        /// </summary>
        /// <param name="rowIndex">值改变的行号</param>
        /// <param name="columnIndex">值改变的列号</param>
        /// <param name="cellValue">原始字符串</param>
        /// <param name="propertyName">列名称</param>
        /// <param name="propertyValue">转化后的实际值</param>
        /// <returns>是否进入下一步动作</returns>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue,
                                                  out string propertyName, out object propertyValue)
        {
            // propertyValue defaults to an empty string, so the out parameter is assigned on every
            // return path, including the refusals.
            propertyValue = string.Empty;
            // Enum.Parse throws ArgumentException for a column name that is not a
            // BeidouWordCreativeProperty, so this method expects creative columns only.
            var property = (BeidouWordCreativeProperty) Enum.Parse(typeof (BeidouWordCreativeProperty), GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            // The creative comes from the row Tag that FillGridViewCell sets. It is null if the
            // row's LocalState cell has not been filled.
            var creative = dataGridView.Rows[rowIndex].Tag as BeidouWordCreative;

            // Normalization runs before every cut and every change comparison below.
            cellValue = BeidouObjectUtils.NormalizedString(cellValue);

            // Pause is left out of this check because pausing is gated separately by
            // CanStopCreative below. Every other edit is refused unless CanUpdateCreative allows
            // the creative.
            if (propertyName != BeidouWordCreativeProperty.Pause.ToString() &&
                !BeidouUtility.CanUpdateCreative(creative))
            {
                // The edit is refused with a message, and returning false keeps PushCellValue from
                // writing anything.
                SageMessageBox.Show("对不起，您仅能对状态为“—”、“有效”、“审核中”或者“审核拒绝”的创意进行修改。");
                return false;
            }

            switch (property)
            {
                case BeidouWordCreativeProperty.Title:
                    // Text longer than the limit is cut rather than rejected. For example, a
                    // 60-character title keeps its first 50 characters. The change test then
                    // compares the cut text, so re-entering an over-long copy of the current title
                    // counts as no change.
                    if (cellValue.Length > 50)
                    {
                        cellValue = cellValue.Substring(0, 50);
                    }
                    propertyValue = cellValue;
                    return creative.Title != cellValue;

                // Same rule as Title with a 40 limit. For example, 45 characters keep the first
                // 40.
                case BeidouWordCreativeProperty.Description1:
                    if (cellValue.Length > 40)
                    {
                        cellValue = cellValue.Substring(0, 40);
                    }
                    propertyValue = cellValue;
                    return creative.Description1 != cellValue;

                // Same 40-character cut and change test as Description1, against Description2.
                case BeidouWordCreativeProperty.Description2:
                    if (cellValue.Length > 40)
                    {
                        cellValue = cellValue.Substring(0, 40);
                    }
                    propertyValue = cellValue;
                    return creative.Description2 != cellValue;


                case BeidouWordCreativeProperty.ShowUrl:
                    // The http prefix is stripped before the 35-character cut, so the limit counts
                    // only the text after the scheme.
                    cellValue = SEMObjectDesignUtils.AutoRemoveHttpPrefix(cellValue);
                    if (cellValue.Length > 35)
                    {
                        cellValue = cellValue.Substring(0, 35);
                    }
                    propertyValue = cellValue;
                    return creative.ShowUrl != cellValue;

                // Same prefix strip and 35-character cut as ShowUrl, compared with MobileShowUrl.
                case BeidouWordCreativeProperty.MobileShowUrl:
                    cellValue = SEMObjectDesignUtils.AutoRemoveHttpPrefix(cellValue);
                    if (cellValue.Length > 35)
                    {
                        cellValue = cellValue.Substring(0, 35);
                    }
                    propertyValue = cellValue;
                    return creative.MobileShowUrl != cellValue;

                case BeidouWordCreativeProperty.Pause:
                    // A pause request is checked only against the active object, and un-pausing is
                    // never blocked here.
                    if (BeidouObjectUtils.GetPaused(cellValue))
                    {
                        // CanStopCreative takes a list, so the single active object is wrapped in
                        // one.
                        var objs = new List<SEMObjectBase> { selectedObject.ActiveObject };
                        if (!BeidouUtility.CanStopCreative(objs))
                        {
                            SageMessageBox.Show("您选择的创意中包含状态为“—”、“审核中”、“审核拒绝”的创意，此部分创意不能被暂停。");
                            return false;
                        }
                    }
                    // GetPaused turns the same text into a bool, which is stored as the value to
                    // write.
                    propertyValue = BeidouObjectUtils.GetPaused(cellValue);
                    // A null Pause always counts as a change, so choosing either value writes an
                    // explicit state. A nullable compared with a bool is false when null, which is
                    // why the second condition is needed.
                    return creative.Pause != (bool)propertyValue || creative.Pause == null;

                case BeidouWordCreativeProperty.LinkUrl:
                    // Link URLs gain an http prefix before the 1024-character cut, so the prefix
                    // counts toward the limit.
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    if (cellValue.Length > 1024)
                    {
                        cellValue = cellValue.Substring(0, 1024);
                    }
                    propertyValue = cellValue;
                    return creative.LinkUrl != cellValue;

                // Same prefix and 1024-character cut as LinkUrl, compared with MobileLinkUrl.
                case BeidouWordCreativeProperty.MobileLinkUrl:
                    cellValue = SEMObjectDesignUtils.AutoHttpPrefix(cellValue);
                    if (cellValue.Length > 1024)
                    {
                        cellValue = cellValue.Substring(0, 1024);
                    }
                    propertyValue = cellValue;
                    return creative.MobileLinkUrl != cellValue;
                // Read-only and unlisted columns never produce an edit.
                default:
                    return false;
            }
        }

        /// <summary>
        /// 按列名称创建合适的编辑空间
        /// </summary>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs对象</param>
        protected override void ShowEditControl(DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are filled, and only the Pause column gets items, which come from
            // the PAUSED list.
            var comboControl = e.Control as DataGridViewComboxControl;
            if (comboControl != null)
            {
                // Items are cleared every time, so a reused combo editor never keeps items from an
                // earlier column.
                comboControl.Items.Clear();
                // editProperty is null until a creative column has been entered, and then no items
                // are added.
                if (editProperty.HasValue)
                {
                    switch (editProperty.Value)
                    {
                        case BeidouWordCreativeProperty.Pause:
                            comboControl.Items.AddRange(BeidouObjectUtils.PAUSED);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 图片创意列中图标上传图片的具体处理事件处理委托
        /// </summary>
        /// <param name="columnIndex">列号</param>
        /// <param name="rowIndex">行号</param>
        /// <returns>不可修改时返回-1，否则返回0</returns>
        private int UploadImageClickEventHandler(int columnIndex, int rowIndex)
        {
            // The form is created before the permission check, so it is also created when the
            // check fails and nothing is shown.
            var form = new ImgEditorForm();
            // The creative is read from the row Tag as the wider BeidouCreative type.
            var wcr = GridView.Rows[rowIndex].Tag as BeidouCreative;
            // A refused creative returns -1 without opening the dialog.
            if (!BeidouUtility.CanUpdateCreative(wcr))
            {
                SageMessageBox.Show("对不起，您仅能对状态为“—”、“有效”、“审核中”或者“审核拒绝”的创意进行修改。");
                return -1;
            }
            // The dialog is modal. OK applies the new icon, Ignore removes the current icon, and
            // any other result changes nothing.
            DialogResult result = form.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Without a returned icon or a creative, the OK branch changes nothing.
                if (form.NewIcon != null && wcr != null)
                {
                    // SetIcon returns the stored file path. A null path skips the image fields but
                    // still lets the review step below run.
                    string imgFilePath = ImageTool.SetIcon(wcr,
                                                           form.NewIcon,
                                                           form.OldFileExtension,
                                                           form.OldRawFormat);
                    if (imgFilePath != null)
                    {
                        // The previous local file is deleted only when it is a different path, so
                        // re-saving to the same path keeps the new file.
                        if (!string.IsNullOrEmpty(wcr.ImageURI) && !wcr.ImageURI.Equals(imgFilePath))
                        {
                            ImageTool.DelLocalImg(wcr);
                        }
                        // The image status is set to New only when the creative had no image
                        // yet. The failed-download flag is also cleared so the new icon is shown
                        // instead of the failure icon.
                        if (wcr.ImageStatus == BeidouCreativeImageStatus.Original)
                        {
                            UpdateSelectedObject("ImageStatus", BeidouCreativeImageStatus.New);
                            wcr.DownloadImgFailed = false;
                        }
                        // Setting an icon switches the creative type to Image and points ImageURI
                        // at the new file.
                        UpdateSelectedObject("AdType", BeidouCreativeType.Image);
                        UpdateSelectedObject("ImageURI", imgFilePath);
                        // Clearing the cached bitmap makes the next cell fill reload the image
                        // from the new URI.
                        wcr.Image = null;

                        // The old online URL is cleared so the new local icon is uploaded instead.
                        if (!string.IsNullOrEmpty(wcr.ImageOnlineURL))
                        {
                            UpdateSelectedObject("ImageOnlineURL", string.Empty);
                        }
                    }
                    // A changed icon on an existing creative sends it back to review. Unlike the
                    // text edit path, this write goes through the management manager for this
                    // creative rather than the selected object.
                    if (wcr.LocalStatus != SEMObjectStatus.New && wcr.Status != (int)BeidouCreativeStatus.Checking &&
                        BeidouUtility.CanUpdateCreative(wcr))
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(wcr, BeidouWordCreativeProperty.Status.ToString(), (int)BeidouCreativeStatus.Checking);
                    }
                }
            }
            else if (result == DialogResult.Ignore)
            {
                // Only a creative that has an icon has a file to delete and a type to reset, but
                // the status reset below runs either way.
                if (!string.IsNullOrEmpty(wcr.ImageURI))
                {
                    ImageTool.DelLocalImg(wcr);
                    // Type, URI and cached bitmap are cleared together, so the cell shows the
                    // blank placeholder on its next fill.
                    UpdateSelectedObject("AdType", BeidouCreativeType.Word);
                    UpdateSelectedObject("ImageURI", string.Empty);
                    wcr.Image = null;

                    if (!string.IsNullOrEmpty(wcr.ImageOnlineURL))
                    {
                        UpdateSelectedObject("ImageOnlineURL", string.Empty);
                    }
                }
                // Same review rule as the OK branch, applied after a removal, and also when there
                // was no icon to remove.
                if (wcr.LocalStatus != SEMObjectStatus.New && wcr.Status != (int)BeidouCreativeStatus.Checking && BeidouUtility.CanUpdateCreative(wcr))
                {
                    SEMObjectManagementManager.Manager.UpdateObject(wcr, BeidouWordCreativeProperty.Status.ToString(), (int)BeidouCreativeStatus.Checking);
                }
            }
            // Every path past the permission check returns 0, including a cancelled dialog. Only a
            // refused creative returns -1.
            return 0;
        }

        /// <summary>
        /// 获取文字创意默认的可见列
        /// </summary>
        /// <returns>默认的列名集合</returns>
        protected override List<string> GetDefaultColumns()
        {
            // Required columns always lead the default list.
            var columns = new List<string>();
            columns.AddRange(requiredColumns.Select(j => j.Name));

            // Performance mode shows ten fixed columns after the required ones: three identity
            // columns and seven performance figures.
            if (isBeidouPerfMode)
            {
                columns.Add(BeidouWordCreativeProperty.Title.ToString());
                columns.Add(BeidouWordCreativeProperty.CampaignName.ToString());
                columns.Add(BeidouWordCreativeProperty.AdGroupName.ToString());
                columns.Add(BeidouPerfProperty.Srchs.ToString());
                columns.Add(BeidouPerfProperty.Clicks.ToString());
                columns.Add(BeidouPerfProperty.Cost.ToString());
                columns.Add(BeidouPerfProperty.DirectTrans.ToString());
                columns.Add(BeidouPerfProperty.InDirectTrans.ToString());
                columns.Add(BeidouPerfProperty.ACP.ToString());
                columns.Add(BeidouPerfProperty.CTR.ToString());
            }
            else
            {
                // Reads the snapshot built by BuildColumns, so BuildColumns must have run before
                // this.
                columns.AddRange(TextCreativeColumns.Select(j => j.Name));
            }

            return columns;
        }

        /// <summary>
        /// 检查列是否可复制
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>如果是图片创意栏位则返回false，否则返回true</returns>
        protected override bool IsNeedCopyToClipboardColumn(string columnName)
        {
            // Icon cells hold images, so they are left out when copying to the clipboard.
            if (columnName == BeidouWordCreativeProperty.Image.ToString())
            {
                return false;
            }
            // Every other column follows the base class rule.
            return base.IsNeedCopyToClipboardColumn(columnName);
        }


        /// <summary>
        /// Returns 0 to show the edit button on PC link cells, and -1 to hide it. Only creatives on
        /// all devices (PC included) that have a parent get the button.
        /// </summary>
        protected int CheckPCUrlCellShowEditButton()
        {
            SEMObjectBase obj;
            // When TryCheckShowCellEditButton yields no object, the button is hidden.
            if (TryCheckShowCellEditButton(out obj))
            {
                if (obj.Parent == null)
                {
                    return -1;
                }
                var wcr = obj as BeidouCreative;
                // Only CampDevice All returns 0. For example, a creative on a PC-only campaign
                // still has editable PC cells but gets no edit button.
                if (wcr.CampDevice == DeviceType.All)
                {
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// Whitelisted accounts label the PC link columns as default links, because separate mobile
        /// links exist. Columns not built yet are skipped.
        /// </summary>
        public void ChangeTextForPC(bool isWhiteAcc)
        {
            if (isWhiteAcc)
            {
                // The chained assignment gives the header and the tooltip the same text.
                if (pcLinkUrlColumn != null) pcLinkUrlColumn.ToolTipText = pcLinkUrlColumn.HeaderText = "默认点击链接";
                if (pcShowUrlColumn != null) pcShowUrlColumn.ToolTipText = pcShowUrlColumn.HeaderText = "默认显示链接";
            }
            else
            {
                // Non-whitelisted accounts get the plain link labels back, so the method can
                // switch in either direction.
                if (pcLinkUrlColumn != null) pcLinkUrlColumn.ToolTipText = pcLinkUrlColumn.HeaderText = "点击链接";
                if (pcShowUrlColumn != null) pcShowUrlColumn.ToolTipText = pcShowUrlColumn.HeaderText = "显示链接";
            }
        }

        #endregion
    }
}
