/*
 * Shows a collapsible list of interests and interest combinations to confirm before copying, fed
 * from ad groups or campaigns. Each public entry point rebuilds the private dataCollection list of
 * BeidouStaticInterest items, ordered root, then its chosen children, in the engine's root order,
 * with combinations appended last. It also tracks the ad groups that supplied them in parents. The
 * grid shows rows on demand: row count and row-to-item mapping are both worked out by walking
 * dataCollection against tradeExpanded, which holds each root's expanded state. GetDataCollection
 * maps the displayed items back to the live BeidouInterest objects held by those ad groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Beidou.Interest;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
  public class CopyToolInterestGridView : CopyToolGridViewBase
  {
    /// <summary>
    /// The columns currently in the grid; FillGridViewCell looks up a column's name here by its
    /// index.
    /// </summary>
    public DataGridViewColumn[] rtColumns;
    /// <summary>
    /// Flat display list. Children must follow their root, because getRowCount and GetTrade count
    /// visible rows in list order.
    /// </summary>
    private List<BeidouStaticInterest> dataCollection = new List<BeidouStaticInterest>();
    /// <summary>
    /// Ad groups whose interests feed the list. GetDataCollection resolves items only through
    /// these, and the remove and delete paths prune them when nothing they hold is listed any
    /// longer.
    /// </summary>
    private List<SEMObjectBase> parents = new List<SEMObjectBase>();
    /// <summary>
    /// Root interest ID to 1 when expanded or 0 when collapsed. Only roots present in
    /// dataCollection have entries, so a child whose root is absent never counts as visible.
    /// </summary>
    public Dictionary<long, int> tradeExpanded;
    private System.ComponentModel.IContainer components;
    
    public CopyToolInterestGridView()
    {
      this.InitializeComponent();
      this.InitInterestControl();
      this.InitData();
    }

    /// <summary>
    /// Counts visible rows: every item without a parent, plus each child whose root is marked 1.
    /// Example: root A (expanded) with two children and root B (collapsed) with one child gives 2 +
    /// 2 = 4.
    /// </summary>
    public int getRowCount()
    {
      int count = 0;
      for (int i = 0; i < this.dataCollection.Count; i++)
      {
        if (this.dataCollection[i].ParentID == null)
        {
          count++;
        }
        else
        {
          long parentId = this.dataCollection[i].ParentID.Value;
          int expand;
          if (this.tradeExpanded.TryGetValue(parentId, out expand))
          {
            if (expand == 1)
            {
              count++;
            }
          }
        }
      }
      return count;
    }

    /// <summary>
    /// Sets or adds the expanded state for one root ID.
    /// </summary>
    private void setSingleTradeExpand(long ID, int expand)
    {
      if (tradeExpanded.ContainsKey(ID))
      {
        tradeExpanded[ID] = expand;
      }
      else
      {
        tradeExpanded.Add(ID, expand);
      }
    }

    /// <summary>
    /// Rebuilds the expansion map from the current roots. Roots already known keep their state and
    /// new roots start collapsed. Entries for roots no longer listed are dropped.
    /// </summary>
    private void InitTradeExpand()
    {
      Dictionary<long, int> dic = new Dictionary<long, int>();
      for (int i = 0; i < dataCollection.Count; i++)
      {
        if (dataCollection[i].ParentID == null)
        {
          int expand;
          if (tradeExpanded.TryGetValue(dataCollection[i].ID, out expand))
            dic.Add(dataCollection[i].ID, expand);
          else
            dic.Add(dataCollection[i].ID, 0);
        }
      }
      tradeExpanded = dic;
    }

    /// <summary>
    /// Must run after every change to dataCollection, so the map, the virtual row count and the
    /// selection match the new list. When rows exist and none is selected, the first row gets
    /// selected.
    /// </summary>
    private void InternalSetData()
    {
      InitTradeExpand();
      GridView.RowCount = this.getRowCount();
      if(0 < GridView.RowCount && GridView.SelectedRows.Count == 0)
      {
        GridView.ClearSelection();
        GridView.Rows[0].Selected = true;
      }
      GridView.Refresh();
    }

    /// <summary>
    /// Rebuilds the list in engine order: each root whose ID is wanted, then its wanted children,
    /// so the parent-before-child ordering holds. Combination items are appended afterwards as
    /// given. An ID not found under the engine's roots or their direct children is silently
    /// dropped.
    /// </summary>
    private void SetDataCollection(List<long> interestIDs, List<BeidouStaticInterest> interestGroups)
    {
      dataCollection.Clear();
      foreach (var x in BeidouInterestEngine.Instance.RootStaticInterests)
      {
        if(interestIDs.Contains(x.ID))
          dataCollection.Add(x);
        if (x.Children != null && x.Children.Count > 0)
        {
          foreach(var y in x.Children)
          {
            if (interestIDs.Contains(y.ID))
              dataCollection.Add(y);
          }
        }
      }
      dataCollection.AddRange(interestGroups);
      InternalSetData();
    }

    /// <summary>
    /// Merges the interests of one Custom-type ad group, or of every Custom-type ad group in a
    /// campaign, into the list. Existing items are split by whether the engine knows the ID as a
    /// static interest, because only static IDs can be re-resolved through the engine. Combinations
    /// have to be carried over as objects.
    /// </summary>
    public override void AppendDataCollection(SEMObjectBase parent)
    {
      #region 区分静态和动态兴趣
      var existInterestID = dataCollection.Where(x => BeidouInterestEngine.Instance.StaticInterestDict.ContainsKey(x.ID)).Select(x => x.ID).ToList();
      var existInterestGroup = dataCollection.Where(x => !BeidouInterestEngine.Instance.StaticInterestDict.ContainsKey(x.ID)).ToList();
      #endregion
      List<long> hasInterests = new List<long>();
      List<BeidouInterest> hasInterestGroups = new List<BeidouInterest>();
      var camp = parent as BeidouCampaign;
      // A single ad group whose interest type is not Custom adds nothing, but the rebuild below
      // still runs.
      if (camp == null)
      {
        var adgroup = parent as BeidouAdGroup;
        if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
        {
          // The ad group is remembered before the empty check, so a Custom group with no interests
          // still counts as a source.
          if(!parents.Contains(adgroup))
            parents.Add(adgroup);
          if (adgroup == null || adgroup.AdgroupInterest.Count == 0) return;
          #region 获取dataCollection
          hasInterests = GetInterest(adgroup);
          hasInterestGroups = adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.Deleted).ToList();
          #endregion
          
        }
      }
      else
      {
        foreach (var child in camp.Children)
        {
          var adgroup = child as BeidouAdGroup;
          if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
          {
            if (!parents.Contains(adgroup))
              parents.Add(adgroup);
            if (adgroup != null && adgroup.AdgroupInterest.Count != 0)
            {
              hasInterests.AddRange(GetInterest(adgroup));
              hasInterestGroups.AddRange(adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.Deleted).ToList());
            }
          }
        }
        // For a campaign, nothing to add means the list is left untouched and no rebuild happens.
        if (hasInterests.Count == 0 && hasInterestGroups.Count == 0)
        {
          return;
        }
      }
      #region 全部的静态兴趣
      // Adding ID 5 to existing IDs {3, 5} gives {3, 5}; the duplicate disappears.
      existInterestID = existInterestID.Union(hasInterests).Distinct().ToList();
      #endregion
      #region 组合
      foreach (var interestGroup in hasInterestGroups)
      {
        // Combinations are matched by ID, so an ID already listed from another ad group is not
        // added twice.
        if (!existInterestGroup.Exists(x => x.ID == interestGroup.InterestID))
        {
          BeidouStaticInterest group = new BeidouStaticInterest();
          group.ID = interestGroup.InterestID;
          group.Name = interestGroup.InterestName;
          group.InterestType = BeidouInterestType.Composition;
          existInterestGroup.Add(group);
        }
      }
      #endregion
      SetDataCollection(existInterestID, existInterestGroup);
    }

    /// <summary>
    /// Takes one ad group's interests, or a campaign's, out of the list, but keeps any interest
    /// still held by an ad group that remains in parents.
    /// </summary>
    public override void RemoveDataCollection(SEMObjectBase parent)
    {
      #region 区分静态和动态兴趣
      var existInterestID = dataCollection.Where(x => BeidouInterestEngine.Instance.StaticInterestDict.ContainsKey(x.ID)).Select(x => x.ID).ToList();
      var existInterestGroup = dataCollection.Where(x => !BeidouInterestEngine.Instance.StaticInterestDict.ContainsKey(x.ID)).ToList();
      #endregion
      List<long> hasInterests = new List<long>();
      List<BeidouInterest> hasInterestGroups = new List<BeidouInterest>();
      var camp = parent as BeidouCampaign;
      if (camp == null)
      {
        var adgroup = parent as BeidouAdGroup;
        if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
        {
          // The departing ad group is dropped first, so holdInterests below only reflects the
          // groups that stay.
          if (parents.Contains(adgroup))
            parents.Remove(adgroup);
          if (adgroup == null || adgroup.AdgroupInterest.Count == 0) return;
          #region 获取dataCollection
          hasInterests = adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Single && x.LocalStatus != SEMObjectStatus.Deleted).Select(x => x.InterestID).ToList();
          hasInterestGroups = adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.Deleted).ToList();
          #endregion
        }
      }
      else
      {
        foreach (var child in camp.Children)
        {
          var adgroup = child as BeidouAdGroup;
          if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
          {
            if (parents.Contains(adgroup))
              parents.Remove(adgroup);
            if (adgroup != null && adgroup.AdgroupInterest.Count != 0)
            {
              hasInterests.AddRange(adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Single && x.LocalStatus != SEMObjectStatus.Deleted).Select(x => x.InterestID).ToList());
              hasInterestGroups.AddRange(adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.Deleted).ToList());
            }
          }
        }
        if (hasInterests.Count == 0 && hasInterestGroups.Count == 0)
        {
          return;
        }
      }
      // Every non-deleted interest ID, single or combination, still held by the remaining ad
      // groups.
      List<long> holdInterests = new List<long>();
      foreach (var parentTmp in parents)
      {
        holdInterests.AddRange((parentTmp as BeidouAdGroup).AdgroupInterest.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).Select(x => x.InterestID).ToList());
      }
      // Example: removing a group holding {3, 7} while another group still holds 7 takes only 3
      // out of the list.
      foreach (var intrBeRemove in hasInterests.Distinct())
      {
        if (existInterestID.Contains(intrBeRemove) && !holdInterests.Contains(intrBeRemove))
          existInterestID.Remove(intrBeRemove);
      }
      #region 组合
      foreach (var interestGroup in hasInterestGroups)
      {
        if (existInterestGroup.Exists(x => x.ID == interestGroup.InterestID) && !holdInterests.Contains(interestGroup.InterestID))
        {
          existInterestGroup.Remove(existInterestGroup.Where(x => x.ID == interestGroup.InterestID).First());
        }
      }
      #endregion
      #region 清理多余的根系兴趣
      // A root whose static definition has children is dropped once none of its children are left
      // in the list, so no empty parent row remains. Roots without children in the engine are kept
      // as they are.
      List<long> toRemoveIds = new List<long>();
      foreach (var ID in existInterestID)
      {
        if (BeidouInterestEngine.Instance.StaticInterestDict.ContainsKey(ID))
        {
          var staticInt = BeidouInterestEngine.Instance.StaticInterestDict[ID];
          if (staticInt.ParentID == null && staticInt.Children != null && staticInt.Children.Count > 0)
          {
            // Indexing the engine dictionary with each remaining ID assumes every ID in
            // existInterestID is a known static interest.
            if (!existInterestID.Exists(x => BeidouInterestEngine.Instance.StaticInterestDict[x].ParentID == staticInt.ID))
            {
              toRemoveIds.Add(ID);
            }
          }
        }
      }
      existInterestID.RemoveAll(x => toRemoveIds.Contains(x));
      #endregion
      SetDataCollection(existInterestID, existInterestGroup);
      // Only after roots were pruned: ad groups whose ID matches no listed interest's ParentID are
      // dropped. AfterDeleted fires if at least one went.
      if(toRemoveIds.Count > 0)
      {
        List<long> nowInterests = GetDataCollection().Select(x => x.ParentID).ToList();
        List<SEMObjectBase> toRemove = new List<SEMObjectBase>();
        foreach(var x in parents)
        {
          if(!nowInterests.Contains(x.ID))
          {
            toRemove.Add(x);
          }
        }

        foreach (var x in toRemove)
        {
          parents.Remove(x);
        }

        if(AfterDeleted != null && toRemove.Count > 0)
        {
          AfterDeleted();
        } 
      }
    }

    /// <summary>
    /// Removes the selected rows. Choosing a root takes its listed children with it. Choosing a
    /// child also takes its root once no other child of that root is left outside the delete set.
    /// </summary>
    protected override void DeleteSelectData()
    {
      List<BeidouStaticInterest> deleteData = new List<BeidouStaticInterest>();
      foreach (DataGridViewRow row in GridView.SelectedRows)
      {
        var trade = GetTrade(row.Index);
        if (trade != null)
        {
          if (!deleteData.Contains(trade))
          {
            if (trade.ParentID == null)
            {
              deleteData.Add(trade);
              var childs = dataCollection.Where(x => x.ParentID == trade.ID && !deleteData.Contains(x)).ToList();
              deleteData.AddRange(childs);
            }
            else
            {
              deleteData.Add(trade);
              // Example: root A with children a1 and a2, both selected. Handling a1 finds a2 still
              // present and keeps A. Handling a2 finds no sibling left and adds A.
              var sameParents = dataCollection.Where(x => x.ParentID == trade.ParentID && !deleteData.Contains(x)).ToList();
              if (sameParents.Count == 0 && !deleteData.Contains(trade.ParentInterest))
              {
                deleteData.Add(trade.ParentInterest);
              }
            }
          }
        }
      }
      foreach (var interestToDelete in deleteData)
      {
        dataCollection.Remove(interestToDelete);
      }
      // Rebuilds the rows before GetDataCollection runs, so the parent check below sees the
      // reduced list.
      InternalSetData();
      #region 判断兴趣的当前parent是否还有(逻辑是有效的)
      // An ad group stays in parents only while some listed interest reports it as its ParentID.
      List<long> nowInterests = GetDataCollection().Select(x => x.ParentID).ToList();
      List<SEMObjectBase> toRemove = new List<SEMObjectBase>();
      foreach(var x in parents)
      {
        if(!nowInterests.Contains(x.ID))
        {
          toRemove.Add(x);
        }
      }

      foreach (var x in toRemove)
      {
        parents.Remove(x);
      }
      #endregion
    }

    /// <summary>
    /// Replaces the whole list with the given interest objects, which are all treated as
    /// BeidouInterest. Deleted ones are removed first. Duplicates are collapsed with the interest
    /// comparer, and each interest's child interests from its own ad group are added.
    /// </summary>
    public override void SetDataCollection(List<SEMObjectBase> col)
    {
      col = col.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).ToList();
      List<SEMObjectBase> childInterests = new List<SEMObjectBase>();
      BeidouAdGroup adgroupObj = null; 
      if (col.Count() > 1)
      {
        col = col.Distinct(new BeidouSemComparer(SEMObjectDetailType.BeidouInterest)).ToList();
      }
      foreach (SEMObjectBase tr in col)
      {
        adgroupObj = (tr.Parent as BeidouAdGroup);
        if (adgroupObj != null)       
        {
          if (tr.LocalStatus == SEMObjectStatus.Deleted)
          {
            childInterests.AddRange(adgroupObj.AdgroupInterest.Where(j => j.ParentInterestID == (tr as BeidouInterest).InterestID));
          }
          else
          {
            childInterests.AddRange(adgroupObj.AdgroupInterest.Where(j => j.ParentInterestID == (tr as BeidouInterest).InterestID && j.LocalStatus != SEMObjectStatus.Deleted));
          }
        }
      }
      // Union removes child interests that were already passed in, so the same object is not taken
      // twice.
      col = col.Union(childInterests).ToList();

      // Single interests go through the engine by ID. Combinations are turned into stand-alone
      // items that carry only their ID, name and type.
      List<long> dataInterestsParent = col.Where(x => (x as BeidouInterest).InterestType == BeidouInterestType.Single).Select(x => (x as BeidouInterest).InterestID).Distinct().ToList();
      List<BeidouStaticInterest> dataGroup = new List<BeidouStaticInterest>();
      foreach (var intr in col.Cast<BeidouInterest>().Where(x => x.InterestType == BeidouInterestType.Composition).ToList())
      {
        if (!dataGroup.Exists(x => x.ID == intr.InterestID))
        {
          BeidouStaticInterest group = new BeidouStaticInterest();
          group.ID = intr.InterestID;
          group.Name = intr.InterestName;
          group.InterestType = BeidouInterestType.Composition;
          dataGroup.Add(group);
        }
      }
      SetDataCollection(dataInterestsParent, dataGroup);
      // The ad groups of the final objects become the new source set, replacing any earlier ones.
      parents = col.Select(x => x.Parent).Distinct().ToList();
    }

    /// <summary>
    /// Returns one BeidouInterest per listed item, in list order. For each item it takes the first
    /// non-deleted interest with that ID among the source ad groups. If no source ad group holds
    /// the ID, First throws.
    /// </summary>
    public override List<SEMObjectBase> GetDataCollection()
    {
      List<BeidouInterest> allInterest = new List<BeidouInterest>();
      foreach (var parent in parents)
      {
        BeidouAdGroup group = parent as BeidouAdGroup;
        if (group != null)
        {
          allInterest.AddRange(group.AdgroupInterest.Where(x => x.LocalStatus != SEMObjectStatus.Deleted));
        }
      }
      List<SEMObjectBase> @base = new List<SEMObjectBase>();
      foreach (var trade in dataCollection)
      {
        @base.Add(allInterest.First(x => x.InterestID == trade.ID));
      }
      return @base;
    }

    /// <summary>
    /// 当前兴趣节点parent的兴趣列表
    /// </summary>
    private List<long> GetInterest(SEMObjectBase parent)
    {
      // Returns the IDs of the ad group's non-deleted single interests: all root interests, then
      // for each root its child interests. A child whose parent is not among these roots is left
      // out. A null or non-ad-group parent yields an empty list.
      List<long> interests = new List<long>();
      BeidouAdGroup adgroup = parent as BeidouAdGroup;
      if (adgroup == null) return interests;
      List<BeidouInterest> interestsBase = adgroup.AdgroupInterest.Where(x => x.InterestType == BeidouInterestType.Single && x.LocalStatus != SEMObjectStatus.Deleted).ToList();
      List<BeidouInterest> retInterests = new List<BeidouInterest>();
      retInterests.AddRange(interestsBase.Where(x => !x.ParentInterestID.HasValue));
      foreach (var interest in interestsBase.Where(x => !x.ParentInterestID.HasValue))
      {
        if (interest.LocalStatus == SEMObjectStatus.Deleted)
        {
          retInterests.AddRange(interestsBase.Where(j => j.ParentInterestID == interest.InterestID));
        }
        else
        {
          retInterests.AddRange(interestsBase.Where(j => j.ParentInterestID == interest.InterestID && j.LocalStatus != SEMObjectStatus.Deleted));
        }
      }
      return retInterests.Select(x => x.InterestID).ToList();
    }

    /// <summary>
    /// Sets up the empty map, the two columns, the title, vertical-only scrolling and the
    /// expand/collapse click handler. The constructor runs this before InitData, which reads the
    /// column count.
    /// </summary>
    private void InitInterestControl()
    {
      this.tradeExpanded = new Dictionary<long, int>();

      this.CreateGridviewColumns(this.BuildColumns().ToArray());

      this.SetTitle("请确认要复制的兴趣/组合");
      this.GridView.ScrollBars = ScrollBars.Vertical;

      this.HideColumnHeader();
      this.GridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
    }

    /// <summary>
    /// Forwards cell value requests to FillGridViewCell, but only while the grid is in virtual
    /// mode.
    /// </summary>
    void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (this.GridView.VirtualMode)
      {
        this.FillGridViewCell(e);
      }
    }

    /// <summary>
    /// A null or empty array leaves the grid's columns as they were and sets rtColumns to null.
    /// </summary>
    protected virtual void CreateGridviewColumns(DataGridViewColumn[] gridColumns)
    {
      this.rtColumns = null;
      if (null == gridColumns || 0 >= gridColumns.Length)
      {
        return;
      }
      this.GridView.Columns.Clear();
      this.GridView.Columns.AddRange(gridColumns);

      this.rtColumns = gridColumns;
    }

    private void HideColumnHeader()
    {
      this.GridView.ColumnHeadersVisible = false;
    }

    /// <summary>
    /// At construction the list is still empty, so the row count is zero. The column count is
    /// synced to the columns that were just created.
    /// </summary>
    private void InitData()
    {
      if (dataCollection == null || dataCollection.Count == 0)
      {
        this.GridView.RowCount = 0;
      }
      else
      {
        this.GridView.RowCount = this.getRowCount();
      }
      this.GridView.ColumnCount = this.GridView.Columns.Count;
      this.GridView.Refresh();
    }
    #region 实现基类函数
    /// <summary>
    /// Column 0 is the expand/collapse icon that GridView_CellContentClick checks for. Column 1
    /// fills the remaining width with the read-only name. rtColumns is also set here, so a later
    /// CreateGridviewColumns call with the same array keeps it.
    /// </summary>
    protected override List<DataGridViewColumn> BuildColumns()
    {
      DataGridViewColumn[] dataGridViewColumns = new DataGridViewColumn[2]
      {
                new DataGridViewImageColumn()
                {
                    Name = "iconColumn",
                    SortMode = DataGridViewColumnSortMode.Automatic,
                    Width = 30,
                    Resizable = DataGridViewTriState.False,
                    DefaultCellStyle = {
                     NullValue = (object)null
                    },
                    ToolTipText = "展开/折叠",
                    Frozen = true
                },
                new DataGridViewTextBoxColumn()
                {
                    Name ="nameColumn", 
                    SortMode = DataGridViewColumnSortMode.Automatic, 
                    Width = 300,
                    Resizable = DataGridViewTriState.True,
                    ReadOnly = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                }    
      };
      this.rtColumns = dataGridViewColumns;
      return dataGridViewColumns.ToList<DataGridViewColumn>();
    }
    #endregion
    #region 当前控件独立方法
    /// <summary>
    /// Maps a visible row to its item by walking the list and counting only items that are shown.
    /// Example: [A (expanded), a1, B (collapsed), b1]: row 2 is B and row 3 is null, because b1 is
    /// hidden. Returns null when the row is past the last visible item.
    /// </summary>
    private BeidouStaticInterest GetTrade(int rowIndex)
    {
      int currentRow = -1;
      for (var i = 0; i < dataCollection.Count; i++)
      {
        int expand;
        if (dataCollection[i].ParentID == null)
        {
          currentRow++;
        }
        else if (this.tradeExpanded.TryGetValue(dataCollection[i].ParentID.Value, out expand))
        {
          if (expand == 1)
            currentRow++;
        }
        if (currentRow == rowIndex)
        {
          return dataCollection[i];
        }
      }
      return null;
    }

    protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
    {
      string columnName = null;
      if (this.dataCollection == null || this.dataCollection.Count == 0)
      {
        return;
      }
      BeidouStaticInterest trade = null;
      // The row index is checked against the full list size. Rows past the visible count are still
      // caught because GetTrade returns null for them.
      if (null == rtColumns || e.ColumnIndex < 0 || e.ColumnIndex >= rtColumns.Length || e.RowIndex >= this.dataCollection.Count || e.RowIndex < 0 || null == (trade = this.GetTrade(e.RowIndex)) || string.IsNullOrEmpty(columnName = rtColumns[e.ColumnIndex].Name))
      {
        LogUtil.Info("FillGridViewCell(DataGridViewCellValueEventArgs e) argument error");
        return;
      }
      try
      {
        if (columnName.Equals("nameColumn"))
        {
          // The row's Tag holds the item shown in it.
          this.GridView.Rows[e.RowIndex].Tag = trade;
          e.Value = trade.Name;
        }
        if (columnName.Equals("iconColumn"))
        {
          int expand;
          // Only roots get an icon: a plus while collapsed and a minus while expanded. Children
          // keep the column's null value, so their icon cell stays blank.
          if (trade.ParentID == null && this.tradeExpanded.TryGetValue(trade.ID, out expand))
          {
            if (expand == 0)
              e.Value = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BaiduBeidouTradePlus];
            if (expand == 1)
              e.Value = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.BaiduBeidouTradeMinus];
          }
        }
      }
      catch (Exception ex)
      {
        LogUtil.Fatal(ex.ToString());
      }
    }
    /// <summary>
    /// A click on the icon column of a root row flips its state between 0 and 1. The row count is
    /// then recomputed, so the root's children appear or disappear beneath it.
    /// </summary>
    private void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (this.dataCollection != null && 0 <= e.RowIndex && e.RowIndex < getRowCount() && e.ColumnIndex == 0)
      {
        BeidouStaticInterest trade = GetTrade(e.RowIndex);
        int expand;
        if (trade.ParentID == null && this.tradeExpanded.TryGetValue(trade.ID, out expand))
        {
          if (expand == 0)
            this.tradeExpanded[trade.ID] = 1;
          else
            this.tradeExpanded[trade.ID] = 0;
          this.GridView.RowCount = this.getRowCount();
          this.GridView.Refresh();
        }
      }
    }
    #endregion
    /// <summary>
    /// Disposes the component container this control creates, then hands off to the base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region 组件设计器生成的代码

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }

    #endregion
  }
}
