/*
 * Shows the creatives chosen for copying in a grid, and pops up a detail panel when the pointer
 * rests on a row's detail cell. BuildColumns defines the columns, and FillGridViewCell supplies
 * each cell's value from the row-indexed SEMObjectCollection. Filling the Title cell also stores
 * the creative in the row's Tag, and the hover handler later reads that Tag to feed the popup.
 * AppendDataCollection and RemoveDataCollection add or drop the creatives of text-capable ad
 * groups under a campaign or ad group node, then hand the collection back to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public class CopyToolWordAdGridView : CopyToolGridViewBase
    {
        private IContainer components;
        /// <summary>
        /// A single popup is reused for every row; only the cell mouse enter and leave handlers
        /// below show and close it.
        /// </summary>
        private DetailPopup detailPopup = new DetailPopup();

        public CopyToolWordAdGridView()
        {
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            // With AutoClose and FocusOnOpen both off, the popup neither closes by itself nor
            // takes focus from the grid, so GridView_CellMouseLeave has to close it.
            detailPopup.AutoClose = false;
            detailPopup.FocusOnOpen = false;

            SetTitle("请确认要复制的创意");
            GridView.CellMouseEnter += new DataGridViewCellEventHandler(GridView_CellMouseEnter);
            GridView.CellMouseLeave += new DataGridViewCellEventHandler(GridView_CellMouseLeave);
        }
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            BeidouWordCreative wordAd = null;
            // Guards against a row index past the end of the collection and against items that are
            // not word creatives; in either case wordAd stays null and the cell gets no value.
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count && (SEMObjectCollection[e.RowIndex] is BeidouWordCreative))
            {
                wordAd = (SEMObjectCollection[e.RowIndex]) as BeidouWordCreative;
            }
            // A column whose name is a BeidouWordCreativeProperty name is filled from the matching
            // property; any other name, such as detail, skips this branch.
            if (wordAd != null && Enum.IsDefined(typeof(BeidouWordCreativeProperty), (GridView.Columns[e.ColumnIndex].Name)))
            {
                BeidouWordCreativeProperty SEMProperty = (BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), GridView.Columns[e.ColumnIndex].Name);
                switch (SEMProperty)
                {
                    case BeidouWordCreativeProperty.AdGroupName:
                        // A creative with no ad group parent gets an empty ad group cell instead
                        // of reading AdGroupName.
                        e.Value = wordAd.Parent == null ? null : wordAd.AdGroupName;
                        break;
                    case BeidouWordCreativeProperty.CampaignName:
                        // The campaign name needs both the ad group parent and its campaign
                        // parent, so the cell is blank unless both levels exist.
                        e.Value = wordAd.Parent != null && wordAd.Parent.Parent != null ? wordAd.CampaignName : null;
                        break;
                    case BeidouWordCreativeProperty.Title:
                        e.Value = wordAd.Title;
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        // Storing the creative on the row is what lets GridView_CellMouseEnter
                        // find it; for a row whose Title cell has not been filled yet, Tag is
                        // unset and the popup receives null.
                        row.Tag = wordAd;
                        break;
                    default:
                        break;
                }
                // Return so that a property column never reaches the detail-link branch below.
                return;
            }
            if (wordAd != null && GridView.Columns[e.ColumnIndex].Name == "detail")
            {
                DataGridViewCell cell = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.Style.ForeColor = Color.Blue;
                // Blue underlined text makes the cell look like a hyperlink; the style is
                // reapplied every time the value is requested.
                cell.Style.Font = new Font("宋体", 9f, FontStyle.Underline);
                e.Value = "查看详情";
            }
        }
        protected override List<DataGridViewColumn> BuildColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            DataGridViewTextBoxColumn colHoverTitle = new DataGridViewTextBoxColumn();
            // Column order matters: Title is index 0 and detail is index 1, and the mouse handlers
            // treat column index 1 as the detail column.
            colHoverTitle.Name = BeidouWordCreativeProperty.Title.ToString();
            colHoverTitle.ToolTipText = colHoverTitle.HeaderText = SR.GridView_Title;
            colHoverTitle.SortMode = DataGridViewColumnSortMode.Automatic;
            colHoverTitle.ReadOnly = true;
            colHoverTitle.MaxInputLength = 30;
            colHoverTitle.Width = 70;
            columns.Add(colHoverTitle);
            DataGridViewTextBoxColumn detail = new DataGridViewTextBoxColumn();
            detail.Name = "detail";
            detail.ToolTipText = detail.HeaderText = "查看详情";
            detail.SortMode = DataGridViewColumnSortMode.Automatic;
            detail.ReadOnly = true;
            detail.MaxInputLength = 30;
            detail.Width = 55;
            columns.Add(detail);

            DataGridViewTextBoxColumn colHoverCampaignName = new DataGridViewTextBoxColumn();
            colHoverCampaignName.Name = BeidouWordCreativeProperty.CampaignName.ToString();
            colHoverCampaignName.ToolTipText = colHoverCampaignName.HeaderText = SR.GridView_Campaign;
            colHoverCampaignName.SortMode = DataGridViewColumnSortMode.Automatic;
            colHoverCampaignName.ReadOnly = true;
            colHoverCampaignName.MaxInputLength = 30;
            colHoverCampaignName.Width = 100;
            columns.Add(colHoverCampaignName);
            DataGridViewTextBoxColumn colHoverAdGroupName = new DataGridViewTextBoxColumn();
            // FillGridViewCell parses this name against BeidouWordCreativeProperty, so it must
            // match a member of that enum for the column to be filled.
            colHoverAdGroupName.Name = BeidouImageCreativeProperty.AdGroupName.ToString();
            colHoverAdGroupName.ToolTipText = colHoverAdGroupName.HeaderText = SR.GridView_AdGroup;
            colHoverAdGroupName.SortMode = DataGridViewColumnSortMode.Automatic;
            colHoverAdGroupName.ReadOnly = true;
            colHoverAdGroupName.MaxInputLength = 30;
            colHoverAdGroupName.Width = 105;
            // Fill lets this last column take up the grid's spare width.
            colHoverAdGroupName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columns.Add(colHoverAdGroupName);
            return columns;
        }
        private void GridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Index 1 is the detail column from BuildColumns, and RowIndex >= 0 excludes the
            // header row.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                if (detailPopup.Visible)
                {
                    detailPopup.Close();
                }
            }
        }
        private void GridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                Rectangle r = this.GridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                Point btmLoc = r.Location;
                // Anchors the popup at the cell's bottom-left corner; for example, a cell at (70,
                // 40) with height 22 puts the popup at (70, 62).
                Point loc = new Point(btmLoc.X, r.Location.Y + r.Height);
                BeidouWordCreative wordAd = GridView.Rows[e.RowIndex].Tag as BeidouWordCreative;
                // Showing the popup only when it is not already visible avoids reopening it while
                // the one from the previous hover is still up.
                if (!detailPopup.Visible)
                {
                    detailPopup.Show(sender as Control, loc, wordAd);
                }
            }
        }
        /// <summary>
        /// 展开节点加入数据(需要重写,否则看不到)
        /// </summary>
        public override void AppendDataCollection(SEMObjectBase parent)
        {
            // A campaign node is walked two levels down and an ad group node one level; in both
            // cases an ad group contributes only if its DisplayType has the Text flag, whatever
            // other flags are set.
            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    List<SEMObjectBase> childAdGroups = parent.Children.ToList();
                    foreach (SEMObjectBase obj in childAdGroups)
                    {
                        if (((obj as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                        {
                            foreach (SEMObjectBase wordAd in obj.Children)
                            {
                                // The Contains check keeps a creative from being listed twice, for
                                // example when its ad group was added before its campaign.
                                if (!SEMObjectCollection.Contains(wordAd))
                                {
                                    SEMObjectCollection.Add(wordAd);
                                }
                            }
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    if (((parent as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                    {
                        foreach (SEMObjectBase wordAd in parent.Children)
                        {
                            if (!SEMObjectCollection.Contains(wordAd))
                            {
                                SEMObjectCollection.Add(wordAd);
                            }
                        }
                    }
                    break;
            }
            // Reassigning the collection refreshes the grid after the change; this runs even when
            // the node type matched neither case.
            SetDataCollection(SEMObjectCollection);
        }
        /// <summary>
        /// 收起节点去除数据(需要重写,否则看不到)
        /// </summary>
        public override void RemoveDataCollection(SEMObjectBase parent)
        {
            // Mirrors AppendDataCollection with the same Text-flag filter, so the creatives this
            // removes are the ones that method would add for the same node.
            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    List<SEMObjectBase> childAdGroups = parent.Children.ToList();
                    foreach (SEMObjectBase obj in childAdGroups)
                    {
                        if (((obj as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                        {
                            foreach (SEMObjectBase wordAd in obj.Children)
                            {
                                if (SEMObjectCollection.Contains(wordAd))
                                {
                                    SEMObjectCollection.Remove(wordAd);
                                }
                            }
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    if (((parent as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                    {
                        foreach (SEMObjectBase wordAd in parent.Children)
                        {
                            if (SEMObjectCollection.Contains(wordAd))
                            {
                                SEMObjectCollection.Remove(wordAd);
                            }
                        }
                    }
                    break;
            }
            SetDataCollection(SEMObjectCollection);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposes the designer container before the base control releases its own
                // resources.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
