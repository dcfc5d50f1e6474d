/*
 * Shows, in a read-only grid, the ad groups a user is about to copy, and keeps that set in step as
 * campaigns or ad groups are added or removed. BuildColumns defines name, campaign-name and pause
 * columns, each named after a BeidouAdGroupProperty member. FillGridViewCell parses a column's
 * Name back to that enum to pick which ad group field to show for a row. AppendDataCollection and
 * RemoveDataCollection change the shared SEMObjectCollection, which FillGridViewCell indexes by
 * row, and then pass it to SetDataCollection so the grid reflects the new set.
 */
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public class CopyToolAdgroupGridView : CopyToolGridViewBase
    {
        /// <summary>
        /// Holds the container created in InitializeComponent; Dispose releases it only when
        /// disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CopyToolAdgroupGridView()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            this.SetTitle("请确认要复制的推广组");
        }

        /// <summary>
        /// Supplies the value of one cell: the row index picks an object from SEMObjectCollection
        /// and the column's Name picks which of its fields to show. A row index past the end of the
        /// collection, an object that is not a BeidouAdGroup, or a column whose Name is not a
        /// BeidouAdGroupProperty member leaves e.Value untouched.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            BeidouAdGroup _adGroup = null;
            if (this.SEMObjectCollection != null && e.RowIndex < this.SEMObjectCollection.Count
                && this.SEMObjectCollection[e.RowIndex] is BeidouAdGroup)
            {
                _adGroup = this.SEMObjectCollection[e.RowIndex] as BeidouAdGroup;

            }
            // IsDefined is checked first because Enum.Parse throws on a name that is not a member
            // of the enum.
            if (_adGroup != null && Enum.IsDefined(typeof(BeidouAdGroupProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouAdGroupProperty _pro = (BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), this.GridView.Columns[e.ColumnIndex].Name);

                switch (_pro)
                {
                    case BeidouAdGroupProperty.Name:
                        e.Value = _adGroup.Name;
                        break;
                    case BeidouAdGroupProperty.Pause:
                        // Filling the Pause cell also stores the ad group in the row's Tag, so the
                        // row can be mapped back to its object; no other column sets Tag.
                        e.Value = BeidouObjectUtils.GetPaused(_adGroup.Pause);
                        var _row = this.GridView.Rows[e.RowIndex];
                        _row.Tag = _adGroup;
                        break;
                    case BeidouAdGroupProperty.CampaignName:
                        // An ad group with no Parent gets a null cell value instead of reading
                        // CampaignName.
                        e.Value = _adGroup.Parent != null ? _adGroup.CampaignName : null;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the three read-only columns with automatic sorting. Each column's Name is the
        /// string form of a BeidouAdGroupProperty member, which is how FillGridViewCell later maps
        /// a column back to a field.
        /// </summary>
        protected override List<DataGridViewColumn> BuildColumns()
        {
            List<DataGridViewColumn> _columns = new List<DataGridViewColumn>();
            #region AdGroupName

            DataGridViewTextBoxColumn _nameColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouAdGroupProperty.Name.ToString(),
                ToolTipText = SR.AdGroup_Column_Name,
                HeaderText = SR.AdGroup_Column_Name,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                MaxInputLength = 30,
                Width = 100
            };

            _columns.Add(_nameColumn);
            #endregion

            #region CampaignName

            DataGridViewTextBoxColumn _campaignColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouAdGroupProperty.CampaignName.ToString(),
                ToolTipText = SR.Campaign_Colunm_Name,
                HeaderText = SR.Campaign_Colunm_Name,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = 100
            };

            _columns.Add(_campaignColumn);
            #endregion

            #region PauseStauts

            // The pause column uses Fill mode, so it stretches to take up width the other two
            // columns leave.
            DataGridViewTextBoxColumn _pauseColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouAdGroupProperty.Pause.ToString(),
                ToolTipText = SR.Campaign_Column_Pause,
                HeaderText = SR.Campaign_Column_Pause,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = 130,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            };

            _columns.Add(_pauseColumn);
            #endregion

            return _columns;
        }


        /// <summary>
        /// Adds objects under parent to the shared collection: for a campaign, every child in
        /// Children; for an ad group, the ad group itself. The Contains checks keep an object from
        /// being listed twice; appending the same campaign twice leaves each child listed once. Any
        /// other ObjectDetailType adds nothing, but the grid is still refreshed.
        /// </summary>
        public override void AppendDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> _campaigns;
            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    // ToList takes a copy of Children, so the loop walks a fixed list.
                    _campaigns = parent.Children.ToList();
                    foreach (SEMObjectBase _campaign in _campaigns)
                    {
                        if (!this.SEMObjectCollection.Contains(_campaign))
                        {
                            this.SEMObjectCollection.Add(_campaign);
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    if (!this.SEMObjectCollection.Contains(parent))
                    {
                        this.SEMObjectCollection.Add(parent);
                    }
                    break;
            }
            
            // The grid is refreshed after every call so its rows match the collection.
            this.SetDataCollection(SEMObjectCollection);

        }

        /// <summary>
        /// Mirror of AppendDataCollection: removes a campaign's children, or a single ad group,
        /// when they are present, then refreshes the grid.
        /// </summary>
        public override void RemoveDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> _campaigns;
            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    _campaigns = parent.Children.ToList();
                    foreach (SEMObjectBase _campaign in _campaigns)
                    {
                        if (this.SEMObjectCollection.Contains(_campaign))
                        {
                            this.SEMObjectCollection.Remove(_campaign);
                        }
                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    if (this.SEMObjectCollection.Contains(parent))
                    {
                        this.SEMObjectCollection.Remove(parent);
                    }
                    break;
            }
            
            this.SetDataCollection(SEMObjectCollection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
