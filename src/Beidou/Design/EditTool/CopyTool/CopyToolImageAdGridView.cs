/*
 * Shows, in a read-only grid, the image creatives a user is about to copy, and adds or removes
 * them in bulk as campaigns or ad groups are picked. BuildColumns defines title, size, campaign
 * and ad-group columns. FillGridViewCell parses each column's Name as a
 * BeidouImageCreativeProperty member to decide which creative field to show for a row.
 * AppendDataCollection and RemoveDataCollection walk from a campaign through its children, or from
 * one ad group, to the ImageCreatives lists. They then update the shared SEMObjectCollection that
 * FillGridViewCell indexes by row and hand it to SetDataCollection.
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
    public class CopyToolImageAdGridView : CopyToolGridViewBase
    {
        /// <summary>
        /// Holds the container created in InitializeComponent; Dispose releases it only when
        /// disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CopyToolImageAdGridView()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            this.SetTitle("请确认要复制的创意");
        }

        /// <summary>
        /// Supplies the value of one cell: the row index picks an object from SEMObjectCollection
        /// and the column's Name picks which field to show. A row index past the end of the
        /// collection, an object that is not a BeidouImageCreative, or a column whose Name is not a
        /// BeidouImageCreativeProperty member leaves e.Value untouched.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            BeidouImageCreative _creative = null;
            if (this.SEMObjectCollection != null && e.RowIndex < this.SEMObjectCollection.Count
                && this.SEMObjectCollection[e.RowIndex] is BeidouImageCreative)
            {
                _creative = this.SEMObjectCollection[e.RowIndex] as BeidouImageCreative;

            }
            // IsDefined is checked first because Enum.Parse throws on a name that is not a member
            // of the enum.
            if (_creative != null && Enum.IsDefined(typeof(BeidouImageCreativeProperty), this.GridView.Columns[e.ColumnIndex].Name))
            {
                BeidouImageCreativeProperty _pro = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), this.GridView.Columns[e.ColumnIndex].Name);

                switch (_pro)
                {
                    // ShowUrl and LinkUrl are matched but leave e.Value unset.
                    case BeidouImageCreativeProperty.ShowUrl:
                    case BeidouImageCreativeProperty.LinkUrl:
                        break;
                    case BeidouImageCreativeProperty.AdGroupName:
                        // A creative with no Parent gets a null value instead of reading
                        // AdGroupName.
                        e.Value = _creative.Parent == null ? null : _creative.AdGroupName;
                        break;
                    case BeidouImageCreativeProperty.CampaignName:
                        // CampaignName is read only when both the parent and the grandparent
                        // exist; a creative whose parent has no Parent gets a null value.
                        e.Value = _creative.Parent != null && _creative.Parent.Parent != null ? _creative.CampaignName : null;
                        break;
                    case BeidouImageCreativeProperty.Title:
                        e.Value = _creative.Title;
                        // Filling the Title cell also stores the creative in the row's Tag, so the
                        // row can be mapped back to its object; no other column sets Tag.
                        var row = GridView.Rows[e.RowIndex];
                        row.Tag = _creative;
                        break;
                    case BeidouImageCreativeProperty.ImageCreativeSize:
                        // Width and Height are joined with a multiplication sign: Width 300 and
                        // Height 250 give "300×250", with no unit added.
                        e.Value = _creative.Width + "×" + _creative.Height;
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Builds the four read-only columns with automatic sorting; their Name strings are what
        /// FillGridViewCell parses to choose a field. The title and campaign columns take their
        /// Name from BeidouWordCreativeProperty members, the size and ad group columns from
        /// BeidouImageCreativeProperty members.
        /// </summary>
        protected override List<DataGridViewColumn> BuildColumns()
        {
            List<DataGridViewColumn> _columns = new List<DataGridViewColumn>();
            #region Title

            DataGridViewTextBoxColumn _titleColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouWordCreativeProperty.Title.ToString(),
                ToolTipText = SR.GridView_Title,
                HeaderText = SR.GridView_Title,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                MaxInputLength = 30,
                Width = 65
            };

            _columns.Add(_titleColumn);
            #endregion

            #region Size

            DataGridViewTextBoxColumn _sizeColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouImageCreativeProperty.ImageCreativeSize.ToString(),
                ToolTipText = SR.GridView_Size,
                HeaderText = SR.GridView_Size,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly =true,
                Width = 60
            };

            _columns.Add(_sizeColumn);
            #endregion

            #region Campaign

            DataGridViewTextBoxColumn _campaignColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouWordCreativeProperty.CampaignName.ToString(),
                ToolTipText = SR.GridView_Campaign,
                HeaderText = SR.GridView_Campaign,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                MaxInputLength = 30,
                Width = 100
            };

            _columns.Add(_campaignColumn);
            #endregion

            #region AdGroup

            // The ad group column uses Fill mode, so it stretches to take up width the other
            // columns leave.
            DataGridViewTextBoxColumn _adGroupColumn = new DataGridViewTextBoxColumn()
            {
                Name = BeidouImageCreativeProperty.AdGroupName.ToString(),
                ToolTipText = SR.GridView_AdGroup,
                HeaderText = SR.GridView_AdGroup,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                MaxInputLength = 30,
                Width = 105,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            };

            _columns.Add(_adGroupColumn);
            #endregion

            return _columns;
        }

        /// <summary>
        /// Collects image creatives under parent. For a campaign, each child is cast to
        /// BeidouAdGroup and its ImageCreatives are added; for an ad group, its own ImageCreatives
        /// are added. The Contains checks keep a creative from being listed twice, so appending a
        /// campaign and then one of its ad groups adds no new rows. Any other object type adds
        /// nothing, but the grid is still refreshed.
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
                        var _adgroups = (_campaign as BeidouAdGroup).ImageCreatives;
                        foreach (SEMObjectBase _adgroup in _adgroups)
                        {
                            if (!this.SEMObjectCollection.Contains(_adgroup))
                            {
                                this.SEMObjectCollection.Add(_adgroup);
                            }
                        }

                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    var _groups = (parent as BeidouAdGroup).ImageCreatives;
                    foreach (SEMObjectBase _group in _groups)
                    {
                        if (!this.SEMObjectCollection.Contains(_group))
                        {
                            this.SEMObjectCollection.Add(_group);
                        }
                    }
                    break;
                default:
                    break;
            }

            // The grid is refreshed after every call so its rows match the collection.
            this.SetDataCollection(SEMObjectCollection);

        }

        /// <summary>
        /// Mirror of AppendDataCollection: removes, where present, the creatives under a campaign's
        /// ad groups or under one ad group, then refreshes the grid. Removing a campaign also drops
        /// creatives that were first added through one of its ad groups alone.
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
                        var _adgroups = (_campaign as BeidouAdGroup).ImageCreatives;
                        foreach (SEMObjectBase _adgroup in _adgroups)
                        {
                            if (this.SEMObjectCollection.Contains(_adgroup))
                            {
                                this.SEMObjectCollection.Remove(_adgroup);
                            }
                        }

                    }
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    var _groups = (parent as BeidouAdGroup).ImageCreatives;
                    foreach (SEMObjectBase _group in _groups)
                    {
                        if (this.SEMObjectCollection.Contains(_group))
                        {
                            this.SEMObjectCollection.Remove(_group);
                        }
                    }
                    break;
                default:
                    break;
            }

            this.SetDataCollection(SEMObjectCollection);
        }

        /// <summary>
        /// Releases the container only on an explicit dispose, then lets the base class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container and sets font-based scaling for the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
