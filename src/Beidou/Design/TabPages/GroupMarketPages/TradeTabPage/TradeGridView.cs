/*
 * Shows Beidou trade objects in a virtual grid: it builds the columns, fills each cell from
 * SEMObjectCollection, checks price edits and offers add, stop and revert commands plus a
 * sub-trade selection dialog. FillGridViewCell does more than display: it stores the trade in the
 * row Tag, which TryGetEditedValue and SubTradeClickEventHandler read back. It also sets
 * HasChoosedAllSubTrades, which ShowDisplayEditButton reads. BuildColumns fills
 * TextCreativeColumns, so it must run before UpdateColumnVisible or GetDefaultColumns. Changes go
 * through SEMObjectManagementManager and always set a PriceChanged flag next to the price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design.EditorGridView;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared;
using GarveRel.Beidou.Design.FilterObjects;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.TradeTabPage
{
    /// <summary>
    /// 北斗行业
    /// </summary>
    public class TradeGridView: BeidouDataGridViewBase
    {
        /// <summary>
        /// Menu items are created again on each BuildMenuItem call and are held only so they can be
        /// bound to commands.
        /// </summary>
        ToolStripMenuItem addMenuItem;
        ToolStripMenuItem deleteMenuItem;
        ToolStripMenuItem revertMenuItem;
        /// <summary>
        /// Stays null until BuildColumns runs. It then holds parent category, trade, campaign, ad
        /// group and price, in that order, and UpdateColumnVisible uses indexes 2 and 3 of it.
        /// </summary>
        DataGridViewColumn[] TextCreativeColumns;


        /// <summary>
        /// Chains to the parent/filter constructor with no parent and an empty filter.
        /// </summary>
        public TradeGridView()
            : this(null, String.Empty)
        {
        }

        /// <summary>
        /// Every constructor passes the BeidouTrade detail type, which ties the base grid to trade
        /// objects.
        /// </summary>
        public TradeGridView(SEMObjectBase parent, string filter)
            : base(SEMObjectDetailType.BeidouTrade, null, parent, filter)
        {
        }

        public TradeGridView(QuickEditorSourceObject sourceObj):base(sourceObj,SEMObjectDetailType.BeidouTrade,null)
        {
        }


        /// <summary>
        /// Runs only when TryGetEditedValue reports a valid value that differs from the current
        /// one. The new value and PriceChanged = true are then written through
        /// UpdateSelectedObject, so the selected objects are updated, not only the trade in the
        /// edited row. A null cell becomes an empty string first.
        /// </summary>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            string propertyName;
            object propertyValue;
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, e.Value == null ? string.Empty : e.Value.ToString(), out propertyName, out propertyValue))
            {
                BeidouTrade trade = this.dataGridView.Rows[e.RowIndex].Tag as BeidouTrade;
                UpdateSelectedObject(propertyName, propertyValue);
                UpdateSelectedObject("PriceChanged", true);
            }
        }

        /// <summary>
        /// The column name must match a BeidouTradeProperty member, or Enum.Parse throws. Price is
        /// the only property that can report a change. Every other column returns false, so
        /// PushCellValue writes nothing for it.
        /// </summary>
        protected override bool TryGetEditedValue(int rowIndex, int columnIndex, string cellValue, out string propertyName, out object propertyValue)
        {
            propertyValue = string.Empty;
            BeidouTradeProperty property = (BeidouTradeProperty)Enum.Parse(typeof(BeidouTradeProperty), this.GridView.Columns[columnIndex].Name);
            propertyName = property.ToString();
            // The Tag is set in FillGridViewCell's LocalState case. This relies on that cell
            // having been filled for the row.
            BeidouTrade tradeTmp = this.dataGridView.Rows[rowIndex].Tag as BeidouTrade;
            cellValue = BeidouObjectUtils.NormalizedString(cellValue);

            switch (property)
            {
                case BeidouTradeProperty.Price:
                    // Text that does not parse shows a currency error naming the max-price column
                    // and returns false, so the trade keeps its old price.
                    if (!BeidouObjectUtils.TryGetDoubleValue(cellValue, out propertyValue))
                    {
                        ShowError(SR.Validation_Currency(SR.AdGroup_Column_MaxPrice, cellValue));
                        return false;
                    }

                    // Returns true only if the parsed amount differs from the stored Price. If the
                    // trade already has a price of 2 and the user enters 2 again, nothing is
                    // pushed and no PriceChanged flag is set.
                    return tradeTmp.Price != (double?)propertyValue;

                default:
                    return false;
            }
        }

        protected override void GotoParent(DataGridViewCellMouseEventArgs e)
        {
            BeidouTrade trade = null;
            // The range check skips header clicks, where RowIndex is -1, and rows past the
            // collection's end.
            if (this.SEMObjectCollection != null && e.RowIndex >= 0 && e.RowIndex < this.SEMObjectCollection.Count)
            {
                trade = (BeidouTrade)this.SEMObjectCollection[e.RowIndex];
                this.OnNeedShowSpecifySemObject(trade);
            }
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            // Clearing first means a rebuild does not duplicate columns. The order is: required
            // columns, the five trade columns, then the performance columns.
            gridColumns.Clear();
            gridColumns.AddRange(GetRequiredColumn());
            EditorGridViewTextBoxColumn parentCol = new EditorGridViewTextBoxColumn();
            parentCol.IsFilterColumn = true;
            parentCol.Name = BeidouTradeProperty.ParentCategoryName.ToString();
            parentCol.ToolTipText = parentCol.HeaderText = SR.GridView_ParentTrade;//设置为一个有效值，以免出现显示ColumnButton时闪烁
            parentCol.SortMode = DataGridViewColumnSortMode.Automatic;
            parentCol.ReadOnly = true;
            parentCol.MaxInputLength = 40;
            // The Tag links the filter column to its BeidouConditionObject key.
            parentCol.Tag = BeidouConditionObject.TradeName;
            gridColumns.Add(parentCol);

            EditorGridViewTextBoxEditButtonColumn textColumn = new EditorGridViewTextBoxEditButtonColumn();
            textColumn.Name = BeidouTradeProperty.TradeName.ToString();
            textColumn.ToolTipText = textColumn.HeaderText = SR.GridView_Trade;//设置为一个有效值，以免出现显示ColumnButton时闪烁
            textColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            textColumn.ReadOnly = true;
            // The edit button on the trade column opens the sub-trade dialog through
            // SubTradeClickEventHandler. The column itself stays read-only and shows counts such
            // as "3/5".
            textColumn.EditButtonClickHandler = this.SubTradeClickEventHandler;
            gridColumns.Add(textColumn);

            EditorGridViewTextBoxColumn campaignCol = new EditorGridViewTextBoxColumn();
            campaignCol.IsFilterColumn = true;
            campaignCol.Name = BeidouTradeProperty.CampaignName.ToString();
            campaignCol.ToolTipText = campaignCol.HeaderText = SR.GridView_Campaign;//设置为一个有效值，以免出现显示ColumnButton时闪烁
            campaignCol.SortMode = DataGridViewColumnSortMode.Automatic;
            campaignCol.ReadOnly = true;
            campaignCol.Tag = BeidouConditionObject.CampaignName;
            gridColumns.Add(campaignCol);

            EditorGridViewTextBoxColumn agCol = new EditorGridViewTextBoxColumn();
            agCol.IsFilterColumn = true;
            agCol.Name = BeidouTradeProperty.AdGroupName.ToString();
            agCol.ToolTipText = agCol.HeaderText = SR.GridView_AdGroup;//设置为一个有效值，以免出现显示ColumnButton时闪烁
            agCol.SortMode = DataGridViewColumnSortMode.Automatic;
            agCol.ReadOnly = true;
            agCol.Tag = BeidouConditionObject.AdGroupName;
            gridColumns.Add(agCol);
            //出价列
            EditorGridViewTextBoxEditButtonColumn priceCol = new EditorGridViewTextBoxEditButtonColumn();
            priceCol.IsFilterColumn = true;
            priceCol.Name = BeidouTradeProperty.Price.ToString();
            priceCol.ToolTipText = priceCol.HeaderText = SR.GridView_Price;
            priceCol.SortMode = DataGridViewColumnSortMode.Automatic;
            // Price is the only editable trade column and takes at most 6 typed characters.
            // ShowDisplayEditButton decides, per selection, whether its edit button appears.
            priceCol.ReadOnly = false;
            priceCol.MaxInputLength = 6;
            priceCol.ShowEditButtonFuncHandler = ShowDisplayEditButton;
            priceCol.Tag = BeidouConditionObject.TradePrice;
            gridColumns.Add(priceCol);
            // Array order matters: UpdateColumnVisible hides campaign and ad group by position,
            // and GetDefaultColumns uses these names in this order.
            TextCreativeColumns = new DataGridViewColumn[] { parentCol, textColumn, campaignCol, agCol, priceCol };
            
            gridColumns.AddRange(GetPerformanceColumn());
            return gridColumns.ToArray();
        }

        protected override void BuildMenuItem()
        {
            // The items are cleared before adding, so repeat calls don't stack duplicates. The
            // base items are added after these three.
            this.ContentContextMenuStrip.Items.Clear();
            // 添加行业一级
            addMenuItem = new TraceToolStripMenuItem("TradeGridView->addMenuItem");
            addMenuItem.Text = "添加行业";
            addMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MenuItemAdd];
            addMenuItem.ToolTipText = SR.Button_Add;
            // The item is linked to its command key through commandService, and no Click handler
            // is attached here. The two items below work the same way.
            commandService.AddUICommand(addMenuItem, SEMObjectDesignUtils.BEIDOU_ADD_TRADE_COMMAND);
            // 停止行业一级
            deleteMenuItem = new TraceToolStripMenuItem("TradeGridView->deleteMenuItem");
            deleteMenuItem.Text = "停止投放行业";
            deleteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.MenuItemStop];
            deleteMenuItem.ToolTipText = SR.Button_Delete;
            commandService.AddUICommand(deleteMenuItem, SEMObjectDesignUtils.BEIDOU_DEL_TRADE_COMMAND);
            // 还原行业
            revertMenuItem = new TraceToolStripMenuItem("TradeGridView->revertMenuItem", SR.Button_Revert);
            revertMenuItem.Text = "还原行业";
            revertMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.GlobalRevert];
            commandService.AddUICommand(revertMenuItem, SEMObjectDesignUtils.BEIDOU_REVERT_TRADE_COMMAND);

            // 右键菜单加载
            this.ContentContextMenuStrip.Items.Add(addMenuItem);
            this.ContentContextMenuStrip.Items.Add(deleteMenuItem);
            this.ContentContextMenuStrip.Items.Add(revertMenuItem);
            base.BuildMenuItem();
        }


        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            // The base fills the shared columns first. The code below only overrides values for
            // columns named after a BeidouTradeProperty, on rows that hold a BeidouTrade.
            base.FillGridViewCell(e);
            BeidouTrade TradeTmp = null;

            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count)
            {
                if (SEMObjectCollection[e.RowIndex] is BeidouTrade)
                {
                    TradeTmp = SEMObjectCollection[e.RowIndex] as BeidouTrade;
                }
            }

            if (TradeTmp != null)
            {
                // The IsDefined check lets performance and required columns that are not trade
                // properties keep the base value, without Enum.Parse throwing.
                if (Enum.IsDefined(typeof(BeidouTradeProperty), this.GridView.Columns[e.ColumnIndex].Name))
                {
                    BeidouTradeProperty property = (BeidouTradeProperty)Enum.Parse(typeof(BeidouTradeProperty), this.GridView.Columns[e.ColumnIndex].Name);
                    BeidouAdGroup adGroupTmp = TradeTmp.Parent as BeidouAdGroup;
                    // With no current account the list stays empty, so subTradeCount is 0.
                    IEnumerable<BeidouStaticTrade> staticTrades = new List<BeidouStaticTrade>();
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null)
                    {
                        staticTrades = (SEMObjectManagementManager.Manager.CurrentAccount as BeidouAccount).StaticTrades;
                    }
                    // The static catalogue gives the possible children, and the ad group's
                    // non-deleted trades give the chosen ones. With 5 possible and 3 chosen, the
                    // flag is false and the trade cell shows "3/5". With 0 and 0, the flag is true
                    // and the cell shows "-".
                    int subTradeCount = staticTrades.Where(j => j.ParentID == TradeTmp.TradeID).Count();
                    int currentSubTradeCount = adGroupTmp == null ? 0 : adGroupTmp.AdgroupTrade.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentCategoryID == TradeTmp.TradeID).Count();
                    if (currentSubTradeCount == subTradeCount)
                    {
                        // The flag is recomputed each time a trade-property cell of this row is
                        // filled. ShowDisplayEditButton sees a value only as fresh as the last
                        // repaint.
                        TradeTmp.HasChoosedAllSubTrades = true;
                    }
                    else
                    {
                        TradeTmp.HasChoosedAllSubTrades = false;
                    }
                    string tooltip = string.Empty;
                    switch (property)
                    {
                        case BeidouTradeProperty.LocalState:
                            e.Value = GetImageAndToolTipByState(TradeTmp.LocalState, out tooltip);
                            // Only this case restyles the row for deleted or normal status and
                            // stores the trade in the row Tag. Other code reads the row's trade
                            // from that Tag.
                            DataGridViewRow gridRow = this.GridView.Rows[e.RowIndex];
                            gridRow.Cells[e.ColumnIndex].ToolTipText = tooltip;
                            if (TradeTmp.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                SEMObjectDesignUtils.SetRowStyle(gridRow, defaultCellStyle, SEMObjectStatus.Deleted);
                            }
                            else
                            {
                                SEMObjectDesignUtils.SetRowStyle(gridRow, defaultCellStyle, SEMObjectStatus.Normal);
                            }
                            gridRow.Tag = TradeTmp;
                            break;

                        case BeidouTradeProperty.LocalStatus:
                            e.Value = GetImageAndToolTipByLocalStatus(TradeTmp.LocalStatus, out tooltip);
                            this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = tooltip;
                            break;

                        // A trade with no parent category is a first-level trade, so this column
                        // shows its own name.
                        case BeidouTradeProperty.ParentCategoryName:
                            if (string.IsNullOrEmpty(TradeTmp.ParentCategoryName))
                            {
                                e.Value = TradeTmp.Name;
                            }
                            else
                            {
                                e.Value = TradeTmp.ParentCategoryName;
                            }
                            break;

                        case BeidouTradeProperty.TradeName:
                            if (subTradeCount == 0)
                            {
                                e.Value = "-";
                            }
                            else
                            {
                                e.Value = currentSubTradeCount + "/" + subTradeCount;
                            }
                            break;

                        case BeidouTradeProperty.CampaignName:
                            // The campaign name appears only when the trade has a grandparent,
                            // meaning an ad group under a campaign. Otherwise the cell is blank.
                            if (TradeTmp.Parent != null && TradeTmp.Parent.Parent != null)
                            {
                                e.Value = TradeTmp.CampaignName;
                            }
                            else
                            {
                                e.Value = null;
                            }
                            break;

                        case BeidouTradeProperty.AdGroupName:
                            if (TradeTmp.Parent != null)
                            {
                                e.Value = TradeTmp.AdGroupName;
                            }
                            else
                            {
                                e.Value = null;
                            }
                            break;

                        case BeidouTradeProperty.Price:
                            bool? priceHasBeu = null;
                            string priceTip = string.Empty;
                            // GetTradePrice supplies the value shown, so a trade with no own price
                            // can still show a price taken from elsewhere. priceHasBeu and
                            // priceTip say where that price came from.
                            e.Value = BeidouObjectUtils.GetTradePrice(TradeTmp, out priceHasBeu, out priceTip);
                            if (!TradeTmp.Price.HasValue)
                            {
                                if (BeidouObjectUtils.IfSelectAllChild(TradeTmp))
                                {
                                    // For a trade with no own price and all sub-trades chosen,
                                    // true means the ad group's price is used and false means the
                                    // first-level trade's price is used. When priceHasBeu is null
                                    // the existing tooltip is left unchanged.
                                    if (priceHasBeu.HasValue && priceHasBeu.Value)
                                    {
                                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "<使用推广组出价:" + priceTip + ">";
                                        break;
                                    }
                                    else if (priceHasBeu.HasValue && !priceHasBeu.Value)
                                    {
                                        this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "<使用一级行业出价:" + priceTip + ">";
                                        break;
                                    }
                                }
                                else
                                {
                                    // A trade with no own price whose sub-trades are only partly
                                    // chosen gets a tooltip saying its price cannot be changed.
                                    this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = "该一级行业下二级行业未全选，其出价不可更改。";
                                    break;
                                }
                            }
                            else
                            {
                                // A trade with its own price clears any inherited-price tooltip
                                // left from an earlier fill.
                                this.GridView[e.ColumnIndex, e.RowIndex].ToolTipText = string.Empty;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Compares CurrentParentType as an int. At 3 the campaign column is hidden and the ad
        /// group column stays visible, and at 4 both are hidden. This needs BuildColumns to have
        /// run, or TextCreativeColumns is null.
        /// </summary>
        public void UpdateColumnVisible()
        {
            TextCreativeColumns[2].Visible = (int)this.SourceObject.CurrentParentType < 3;
            TextCreativeColumns[3].Visible = (int)this.SourceObject.CurrentParentType < 4;
        }
        protected override void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSEMObject)
        {
            // Objects are created only when the parent is an ad group. Any other parent is ignored
            // with no message.
            if (parent as BeidouAdGroup != null)
            {
                SEMObjectManagementManager.Manager.CreateObjects(parent, defaultSEMObject);
            }
        }

        public override void NewSEMObjectRange(SEMObjectBase parent, List<SEMObjectBase> semobjects)
        {
            AddSEMObjectRange(parent, semobjects);
            // Reloads the grid from SourceObject so the new rows appear.
            this.ShowSEMObjects(this.SourceObject);
        }

        /// <summary>
        /// Always returns 0. It stops early for deleted trades, trades whose parent is not an ad
        /// group, or trades with no sub-trades in the account catalogue. When there is no current
        /// account, the catalogue check is skipped and the dialog still opens.
        /// </summary>
        private int SubTradeClickEventHandler(int columnIndex, int rowIndex)
        {
            BeidouTrade trade = this.GridView.Rows[rowIndex].Tag as BeidouTrade;
            if (trade.LocalStatus == SEMObjectStatus.Deleted)
            {
                return 0;
            }
            BeidouAdGroup adGroup = trade.Parent as BeidouAdGroup;
            BeidouAccount account = null;
            //如果没有二级行业，则直接返回
            if (adGroup == null)
            {
                return 0;
            }
            else
            {
                account = SEMObjectManagementManager.Manager.CurrentAccount as BeidouAccount;
                if (account != null)
                {
                    if (account.StaticTrades.Where<BeidouStaticTrade>(j => j.ParentID == trade.TradeID).Count() <= 0)
                    {
                        return 0;
                    }
                }
            }

            // Changes are applied only on OK. Cancel leaves every object as it was.
            AddSubTradeForm form = new AddSubTradeForm(trade);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Choosing only some sub-trades removes the parent's own price. The flag is
                // PriceChanged = true for existing trades but false for a trade that is still New.
                if (form.IsNotAllChoose)
                {
                    //如果出价不为空，则将出价置为空
                    if (trade.Price.HasValue)
                    {
                        SEMObjectManagementManager.Manager.UpdateObject(trade, BeidouTradeProperty.Price.ToString(), null);
                        if (trade.LocalStatus != SEMObjectStatus.New)
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(trade, "PriceChanged", true);
                        }
                        else
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(trade, "PriceChanged", false);
                        }
                    }
                }

                // If nothing is chosen, the delete path runs instead of applying the dialog's
                // lists.
                if (form.IsNullChoose)
                {
                    DeleteObjects();
                }
                else
                {
                    if (form.ToDelTrade.Count > 0)
                    {
                        // Deselected sub-trades are marked Deleted rather than removed. Those that
                        // had a price are also flagged PriceChanged.
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToDelTrade, BeidouTradeProperty.LocalStatus.ToString(), SEMObjectStatus.Deleted);
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToDelTrade.Where(j => (j as BeidouTrade).Price.HasValue), "PriceChanged", true);
                    }

                    if (form.ToAddTrade.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.CreateObjects(trade.Parent, form.ToAddTrade);
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToAddTrade.Where(j => (j as BeidouTrade).Price.HasValue), "PriceChanged", true);
                    }
                    if (form.ToChange.Count > 0)
                    {
                        // The prices are captured before RevertObjects runs, so the prices held
                        // when the dialog closed can be written back after the revert. This is
                        // then flagged as a price change.
                        List<double?> orgPrice = form.ToChange.Select(j => (j as BeidouTrade).Price).ToList();
                        SEMObjectManagementManager.Manager.RevertObjects(form.ToChange);
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToChange, BeidouTradeProperty.Price.ToString(), orgPrice);
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToChange, "PriceChanged", true);
                    }
                    if (form.ToUpdateTrade.Count > 0)
                    {
                        // Prices are passed as a sequence matched to the trades one by one, so
                        // each trade keeps its own value.
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToUpdateTrade, BeidouTradeProperty.Price.ToString(), form.ToUpdateTrade.Select(j => (j as BeidouTrade).Price));
                        SEMObjectManagementManager.Manager.UpdateObjects(form.ToUpdateTrade, "PriceChanged", true);
                    }
                    // A trade that already exists becomes Changed, and its ancestors' status is
                    // updated from it. A New trade keeps its New status.
                    if (form.HasParentUpdate)
                    {
                        if (trade.LocalStatus != SEMObjectStatus.New)
                        {
                            SEMObjectManagementManager.Manager.UpdateObject(trade, BeidouTradeProperty.LocalStatus.ToString(), SEMObjectStatus.Changed);
                            SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(new List<SEMObjectBase>() { trade });
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 to hide the button: no collection, no row selected, several rows selected, or
        /// a selected row that is not a trade. Returns 0 when all sub-trades are chosen, and -2
        /// otherwise.
        /// </summary>
        private int ShowDisplayEditButton()
        {
            if (this.SEMObjectCollection == null || GetSelectedRowCount() > 1 || GetSelectedRowCount() <= 0)
            {
                //-1表示不显示编辑图标
                return -1;
            }

            // Uses the index of the first selected row. The check above guarantees exactly one row
            // is selected here.
            BeidouTrade trade = this.SEMObjectCollection[this.GetFirstSelectedRowIndex()] as BeidouTrade;
            if (trade == null)
            {
                return -1;
            }

            if (trade.HasChoosedAllSubTrades)
            {
                return 0;
            }
            else
            {
                return -2;
            }
        }

        /// <summary>
        /// Required columns always come first. In Beidou performance mode the trade columns other
        /// than price are added, followed by the performance metrics. Otherwise all five trade
        /// columns from BuildColumns are used, so BuildColumns must already have run.
        /// </summary>
        protected override List<string> GetDefaultColumns()
        {
            List<string> res = new List<string>();
            res.AddRange(requiredColumns.Select(j => j.Name));
            if (isBeidouPerfMode)
            {
                res.Add(BeidouTradeProperty.ParentCategoryName.ToString());
                res.Add(BeidouTradeProperty.TradeName.ToString());
                res.Add(BeidouTradeProperty.CampaignName.ToString());
                res.Add(BeidouTradeProperty.AdGroupName.ToString());
                res.Add(BeidouPerfProperty.Srchs.ToString());
                res.Add(BeidouPerfProperty.Clicks.ToString());
                res.Add(BeidouPerfProperty.CTR.ToString());
                res.Add(BeidouPerfProperty.Cost.ToString());
                res.Add(BeidouPerfProperty.ACP.ToString());
                res.Add(BeidouPerfProperty.CPM.ToString());
                res.Add(BeidouPerfProperty.ACP.ToString());
                res.Add(BeidouPerfProperty.ArrivalRate.ToString());
            }
            else
            {
                res.AddRange(TextCreativeColumns.Select(j => j.Name));
            }

            return res;
        }
    }
}
