/*
 * Builds a grid of query-targeted words to confirm before copying, fed from campaigns or ad
 * groups. AppendDataCollection and RemoveDataCollection add or drop the words of every child ad
 * group whose AdGroupTargetType is Query, working on the inherited SEMObjectCollection. Both end
 * in InternalSetDataCollection, which drops Delete-status items, resizes the grid and selects the
 * first row. FillGridViewCell then supplies each cell by parsing the column name back into a
 * BeidouQTWordProperty and reading the row's word.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public partial class CopyToolKTGridView : CopyToolGridViewBase
    {
        public CopyToolKTGridView()
        {
            InitializeComponent();
            InitControl();
        }

        void InitControl()
        {
            SetTitle("请确认要复制的关键词");
        }

        /// <summary>
        /// Returns without a value when the row index lies past the collection, the item is not a
        /// BeidouQTWord, or the column name is not a BeidouQTWordProperty member. Only the three
        /// properties in the switch produce a value; any other member leaves e.Value untouched.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            BeidouQTWord data = null;
            if (SEMObjectCollection != null && e.RowIndex < SEMObjectCollection.Count
                && SEMObjectCollection[e.RowIndex] is BeidouQTWord)
                data = SEMObjectCollection[e.RowIndex] as BeidouQTWord;

            if (!Enum.IsDefined(typeof(BeidouQTWordProperty), GridView.Columns[e.ColumnIndex].Name) || data == null)
                return;
            try
            {
                BeidouQTWordProperty param = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), GridView.Columns[e.ColumnIndex].Name);
                switch (param)
                {
                    case BeidouQTWordProperty.AdgroupName:
                        // The ad group name needs a parent and the campaign name needs a
                        // grandparent as well, so a word missing its ancestors gets blank cells.
                        e.Value = data .Parent== null ? null : data .AdgroupName;
                        break;
                    case BeidouQTWordProperty.CampaignName:
                        e.Value = data.Parent != null && data.Parent.Parent!=null ? data .CampaignName : null;
                        break;
                    case BeidouQTWordProperty.QTWordName:
                        e.Value = data.Name;
                        // A row's Tag holds its word only once the name cell has been requested,
                        // since the other columns never set it.
                        DataGridViewRow row = GridView.Rows[e.RowIndex];
                        row.Tag = data;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the cell keeps whatever value it already had.
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// Each column's Name is a BeidouQTWordProperty member name, which FillGridViewCell parses
        /// back with Enum.Parse. Renaming a column breaks that lookup, and the cell stays empty.
        /// </summary>
        protected override List<DataGridViewColumn> BuildColumns()
        {
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();

            //名称
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.Name = BeidouQTWordProperty.QTWordName.ToString();
            colName.ToolTipText = colName.HeaderText = SR.QTWord_Colunm_Name;
            colName.SortMode = DataGridViewColumnSortMode.Automatic;
            colName.ReadOnly = true;
            colName.Width = 80;
            cols.Add(colName);

            //推广计划
            DataGridViewTextBoxColumn colCampaign = new DataGridViewTextBoxColumn();
            colCampaign.Name = BeidouQTWordProperty.CampaignName.ToString();
            colCampaign.ToolTipText = colCampaign.HeaderText = SR.GridView_Campaign;
            colCampaign.SortMode = DataGridViewColumnSortMode.Automatic;
            colCampaign.Width = 80;
            colCampaign.ReadOnly = true;
            cols.Add(colCampaign);

            //推广组
            DataGridViewTextBoxColumn colAdGroup = new DataGridViewTextBoxColumn();
            colAdGroup.Name = BeidouQTWordProperty.AdgroupName.ToString();
            colAdGroup.ToolTipText = colAdGroup.HeaderText = SR.GridView_AdGroup;
            colAdGroup.SortMode = DataGridViewColumnSortMode.Automatic;
            colAdGroup.Width = 80;
            colAdGroup.ReadOnly = true;
            colAdGroup.MaxInputLength = 30;
            cols.Add(colAdGroup);

            return cols;
        }

        public override void AppendDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> adGroups;

            // Detail types other than campaign and ad group add nothing, but the grid is still
            // refreshed.
            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    adGroups = parent.Children.ToList();
                    // The typed foreach casts every child to BeidouAdGroup, so each child of a
                    // campaign must be one.
                    foreach (BeidouAdGroup ag in adGroups)
                    {
                        if (ag.AdGroupTargetType == AdgroupTargetInfoType.Query)
                        {
                            foreach (var wd in ag.AdGroupQTTarget)
                            {
                                // The Contains check keeps a word from being listed twice when the
                                // same campaign or group is appended again.
                                if (!SEMObjectCollection.Contains(wd))
                                { SEMObjectCollection.Add(wd); }
                            }
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    BeidouAdGroup parentGroup = parent as BeidouAdGroup;
                    if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Query)
                    {
                        foreach (var wd in (parent as BeidouAdGroup).AdGroupQTTarget)
                        {
                            if (!SEMObjectCollection.Contains(wd))
                            {
                                SEMObjectCollection.Add(wd);
                            }
                        }
                    }
                    break;
            }

            InternalSetDataCollection (SEMObjectCollection);
        }

        /// <summary>
        /// Mirrors AppendDataCollection. Every collection entry found in a qualifying group's
        /// AdGroupQTTarget is removed, and a non-word entry becomes null under the as cast and is
        /// kept.
        /// </summary>
        public override void RemoveDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> adGroups;

            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    adGroups = parent.Children.ToList();
                    foreach (BeidouAdGroup adGroup in adGroups)
                    {
                        if (adGroup.AdGroupTargetType == AdgroupTargetInfoType.Query)
                        {
                            SEMObjectCollection.RemoveAll(x => (adGroup as BeidouAdGroup).AdGroupQTTarget.Contains(x as BeidouQTWord));
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    if ((parent as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query)
                    {
                        SEMObjectCollection.RemoveAll(x => (parent as BeidouAdGroup).AdGroupQTTarget.Contains(x as BeidouQTWord));
                    }
                    break;
            }
            InternalSetDataCollection(SEMObjectCollection);
        }

        private void InternalSetDataCollection(List<SEMObjectBase> col)
        {
            // Reassigns SEMObjectCollection to the filtered list, so Delete-status words leave the
            // collection itself and not just the view. For example, five words with two marked
            // Delete leave three rows.
            SEMObjectCollection = col.Where(x => x.LocalStatus != SEMObjectStatus.Delete).ToList();
            // Selection and the current cell are cleared before the row count changes. The first
            // row is then selected only when rows exist, so the selection never points past the
            // new count.
            GridView.ClearSelection();
            GridView.CurrentCell = null;
            GridView.SetRowCount(SEMObjectCollection.Count);
            if (SEMObjectCollection.Count > 0) GridView.Rows[0].Selected = true;
            GridView.Refresh();
        }

    }
}
