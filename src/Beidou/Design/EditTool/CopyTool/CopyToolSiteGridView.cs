/*
 * Builds a single-column grid of sites to confirm before copying, collected from ad groups whose
 * TargetRangeType and CampDevice are both All. dicSite keeps one site per Name, and the first site
 * seen for a name wins. parents records the ad groups that currently feed it. Removing a group
 * rebinds each name it supplied to a live site with that name in a remaining group, or drops the
 * name if none is left. Row i is always read as dicSite.Values.ElementAt(i), both when cells are
 * filled and when selected rows are deleted. InternalSetDataCollection copies those values into
 * SEMObjectCollection and resets the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;
using System.Linq;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public partial class CopyToolSiteGridView : CopyToolGridViewBase
    {
        /// <summary>
        /// Keyed by site Name; the value's position in Values is the grid row index.
        /// </summary>
        Dictionary<string, SEMObjectBase> dicSite = new Dictionary<string, SEMObjectBase>();
        /// <summary>
        /// Ad groups whose sites may back entries in dicSite, searched when a name has to be
        /// rebound.
        /// </summary>
        List<SEMObjectBase> parents = new List<SEMObjectBase>();

        public CopyToolSiteGridView()
        {
            InitializeComponent();
            InitControl();
        }

        void InitControl()
        {
            SetTitle("请确认要复制的自选网站");
            GridView.ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// Only the column named "name" yields a value, and it shows the site's URL while setting
        /// the row's Tag to the site. ElementAt walks the values from the start, so each cell costs
        /// time in proportion to its row index.
        /// </summary>
        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            BeidouSite data = null;
            if (dicSite != null && e.RowIndex < dicSite.Count
                && dicSite.Values.ElementAt(e.RowIndex) is BeidouSite)
                data = dicSite.Values.ElementAt(e.RowIndex) as BeidouSite;
            string key = GridView.Columns[e.ColumnIndex].Name;
            if (string.IsNullOrEmpty(key) || data == null)
                return;
            try
            {
                if (key.Equals("name"))
                { GridView.Rows[e.RowIndex].Tag = data; e.Value = data.URL; }
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.ToString());
            }
        }

        /// <summary>
        /// One read-only column that fills the grid's width; InitControl limits scrolling to
        /// vertical.
        /// </summary>
        protected override List<DataGridViewColumn> BuildColumns()
        {
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();

            //网站名称
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.Name = "name";
            colName.ToolTipText = colName.HeaderText = "网站名称";
            colName.SortMode = DataGridViewColumnSortMode.Automatic;
            colName.ReadOnly = true;
            colName.Width = 330;
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cols.Add(colName);
            return cols;
        }

        /// <summary>
        /// Only groups with both TargetRangeType All and CampDevice All contribute, and
        /// Delete-status sites are skipped. A name already in dicSite keeps its existing site, so a
        /// second group with the same site name adds no row.
        /// </summary>
        public override void AppendDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> adGroups;

            switch (parent.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    adGroups = parent.Children.ToList();
                    foreach (BeidouAdGroup ag in adGroups)
                    {
                        if (ag.TargetRangeType == AdgroupTargetRangeType.All && ag.CampDevice == DeviceType.All)
                        {
                            if (!parents.Contains(ag)) { parents.Add(ag); }
                            foreach (var site in ag.AdgroupSite.Where(x => x.LocalStatus != SEMObjectStatus.Delete))
                            {
                                if (!dicSite.ContainsKey(site.Name))
                                { dicSite.Add(site.Name, site); }
                            }
                        }
                    }
                    break;

                case SEMObjectDetailType.BeidouAdGroup:
                    BeidouAdGroup parentGroup = parent as BeidouAdGroup;
                    if (parentGroup.TargetRangeType == AdgroupTargetRangeType.All && parentGroup.CampDevice == DeviceType.All)
                    {
                        if (!parents.Contains(parent)) { parents.Add(parent); }
                        foreach (var site in parentGroup.AdgroupSite.Where(x => x.LocalStatus != SEMObjectStatus.Delete))
                        {
                            if (!dicSite.ContainsKey(site.Name))
                            {
                                dicSite.Add(site.Name, site);
                            }
                        }
                    }
                    break;
            }

            InternalSetDataCollection(dicSite.Values.ToList());
        }

        public override void RemoveDataCollection(SEMObjectBase parent)
        {
            List<SEMObjectBase> adGroups;
            switch (parent.ObjectDetailType)
            {
                // The campaign case runs two passes. All qualifying child groups leave parents
                // first, so the rebinding search in the second pass cannot pick a sibling group of
                // the same campaign that is itself being removed.
                case SEMObjectDetailType.BeidouCampaign:
                    adGroups = parent.Children.ToList();
                    foreach (BeidouAdGroup ag in adGroups)
                    {
                        if (ag.TargetRangeType == AdgroupTargetRangeType.All && ag.CampDevice == DeviceType.All)
                        {
                            if (parents.Contains(ag))
                            {
                                parents.Remove(ag);
                            }
                        }
                    }
                    foreach (BeidouAdGroup adGroup in adGroups)
                    {
                        if (adGroup.TargetRangeType == AdgroupTargetRangeType.All && adGroup.CampDevice == DeviceType.All)
                        {
                            foreach (var site in adGroup.AdgroupSite)
                            {
                                // The ID check touches only names still bound to this very site. A
                                // name bound to another group's site is left alone.
                                if (dicSite.ContainsKey(site.Name) && dicSite[site.Name].ID == site.ID)
                                {
                                    bool exist = false;
                                    // Takes the first remaining group with a live site of the same
                                    // name. For example, if dicSite["s1"] holds group A's site and
                                    // group B also has a live "s1", removing A rebinds "s1" to B's
                                    // site; with no such group, "s1" is removed.
                                    foreach (BeidouAdGroup remainingGroup in parents)
                                    {
                                        List<BeidouSite> liveSites = remainingGroup.AdgroupSite.Where(x => x.LocalStatus != SEMObjectStatus.Delete).ToList();
                                        int index = liveSites.FindIndex(x => x.Name == site.Name);
                                        if (index != -1)
                                        {
                                            exist = true;
                                            dicSite[site.Name] = liveSites[index];
                                            break;
                                        }
                                    }
                                    if (!exist) { dicSite.Remove(site.Name); }
                                }
                            }
                        }
                    }
                    break;

                // Same rebinding as the campaign case, for a single qualifying group.
                case SEMObjectDetailType.BeidouAdGroup:
                    BeidouAdGroup parentGroup = parent as BeidouAdGroup;
                    if (parentGroup.TargetRangeType == AdgroupTargetRangeType.All && parentGroup.CampDevice == DeviceType.All)
                    {
                        if (parents.Contains(parent)) { parents.Remove(parent); }
                        foreach (var site in parentGroup.AdgroupSite)
                        {
                            if (dicSite.ContainsKey(site.Name) && dicSite[site.Name].ID == site.ID)
                            {
                                bool exist = false;
                                List<BeidouSite> sites;
                                foreach (BeidouAdGroup remainingGroup in parents)
                                {
                                    sites = remainingGroup.AdgroupSite.Where(x => x.LocalStatus != SEMObjectStatus.Delete).ToList();
                                    int index = sites.FindIndex(x => x.Name == site.Name);
                                    if (index != -1)
                                    {
                                        exist = true;
                                        dicSite[site.Name] = sites[index];
                                        break;
                                    }
                                }
                                if (!exist) { dicSite.Remove(site.Name); }
                            }
                        }
                    }
                    break;
            }

            InternalSetDataCollection(dicSite.Values.ToList());
        }

        /// <summary>
        /// No status filter here, because every path that inserts into dicSite already skips
        /// Delete-status sites.
        /// </summary>
        private void InternalSetDataCollection(List<SEMObjectBase> col)
        {
            SEMObjectCollection = col;
            GridView.ClearSelection();
            GridView.CurrentCell = null;
            GridView.SetRowCount(SEMObjectCollection.Count);
            if (SEMObjectCollection.Count > 0) GridView.Rows[0].Selected = true;
            GridView.Refresh();
        }

        /// <summary>
        /// Selected rows map to names through their index into dicSite.Values. All names are
        /// collected first and removed afterwards, because removing entries while reading by
        /// position would shift the later indices.
        /// </summary>
        protected override void DeleteSelectData()
        {
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in GridView.SelectedRows)
            {
                if (dicSite.Count > row.Index)
                {
                    SEMObjectBase temp = dicSite.Values.ElementAt(row.Index);
                    names.Add(temp.Name);
                }
            }
            foreach (string name in names)
            {
                dicSite.Remove(name);
            }
            InternalSetDataCollection(dicSite.Values.ToList());
            // After the refresh, any parent whose ID is no longer the ParentID of a remaining
            // entry is dropped from parents, so later rebinding ignores groups with nothing left
            // in the grid.
            List<long> parentIDs = GetDataCollection().Select(x => x.ParentID).ToList();
            List<SEMObjectBase> removeParents = new List<SEMObjectBase>();
            foreach (SEMObjectBase parent in parents)
            {
                if (!parentIDs.Contains(parent.ID))
                {
                    removeParents.Add(parent);
                }
            }
            foreach (SEMObjectBase removeParent in removeParents)
            {
                parents.Remove(removeParent);
            }
        }

        /// <summary>
        /// Merges rather than replaces. New names are added, and names already in dicSite keep
        /// their current site. parents, however, is replaced outright by the distinct parents of
        /// the incoming non-deleted items, including items whose names were already present.
        /// </summary>
        public override void SetDataCollection(List<SEMObjectBase> col)
        {
            col = col.Where(x => x.LocalStatus != SEMObjectStatus.Delete).ToList();
            foreach (SEMObjectBase g in col)
            {
                if (!dicSite.ContainsKey(g.Name))
                { dicSite.Add(g.Name, g); }
            }
            parents = col.Select(x => x.Parent).Distinct().ToList();
            InternalSetDataCollection(dicSite.Values.ToList());
        }
    }
}
