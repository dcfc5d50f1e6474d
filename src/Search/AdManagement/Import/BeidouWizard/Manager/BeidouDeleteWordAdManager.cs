/*
 * Fixes the headers a Beidou word-creative delete template has to carry and the property each
 * header maps to. CreateNeedColumns runs from the constructor, so both sets are filled before any
 * caller asks for them.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    /// <summary>
    /// The columns a bulk delete of Beidou word creatives reads: the parents (when included),
    /// the title and the desktop links, as for image creatives.
    /// </summary>
    public class BeidouDeleteWordAdManager : DeleteManagerBase
    {
        public BeidouDeleteWordAdManager()
            : base()
        {
            CreateNeedColumns();
        }

        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            // Returns the live dictionary, so changes a caller makes show up in the manager.
            return includeParent ? NeedColumns : NeedColumnExcludeParent;
        }

        public override int GetColumnLength(bool includeParent)
        {
            // Five columns with parents, three without.
            return includeParent ? NeedColumns.Count : NeedColumnExcludeParent.Count;
        }

        public override void CreateNeedColumns()
        {
            NeedColumns = new Dictionary<string, string>();
            NeedColumns.Add("推广计划", BeidouWordCreativeProperty.CampaignName.ToString());
            NeedColumns.Add("推广组", BeidouWordCreativeProperty.AdGroupName.ToString());
            NeedColumns.Add("标题", BeidouWordCreativeProperty.Title.ToString());
            NeedColumns.Add("显示链接", BeidouWordCreativeProperty.ShowUrl.ToString());
            NeedColumns.Add("点击链接", BeidouWordCreativeProperty.LinkUrl.ToString());

            // The same three trailing columns as NeedColumns, in the same order, without campaign
            // and ad group.
            NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("标题", BeidouWordCreativeProperty.Title.ToString());
            NeedColumnExcludeParent.Add("显示链接", BeidouWordCreativeProperty.ShowUrl.ToString());
            NeedColumnExcludeParent.Add("点击链接", BeidouWordCreativeProperty.LinkUrl.ToString());

            NameColumn = BeidouWordCreativeProperty.Title.ToString();
        }
    }
}
