/*
 * Supplies the column layout for deleting excluded sites, with headers mapped to excluded-site
 * property names. The constructor builds a full map and a map without the campaign and ad group
 * columns. The two getters choose between the maps on includeParent, so a template without parents
 * is matched by its URL column alone.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouDeleteSiteDelManager : DeleteManagerBase
	{
		public BeidouDeleteSiteDelManager()
		{
			CreateNeedColumns();
		}

		public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
		{
			if (includeParent)
				return this.NeedColumns;
			return this.NeedColumnExcludeParent;
		}

		public override int GetColumnLength(bool includeParent)
		{
			if (includeParent)
				return NeedColumns.Count;
			return NeedColumnExcludeParent.Count;
		}

		public override void CreateNeedColumns()
		{
			this.NeedColumns = new Dictionary<string, string>();
			NeedColumns.Add("推广计划", BeidouExcludeSiteProperty.CampaignName.ToString());
			NeedColumns.Add("推广组", BeidouExcludeSiteProperty.AdGroupName.ToString());
			NeedColumns.Add("网站", BeidouExcludeSiteProperty.URL.ToString());
			this.NeedColumnExcludeParent = new Dictionary<string, string>();
			// The header is 网站 here, matching the read manager for excluded sites, which uses 网站 in both
			// maps.
			NeedColumnExcludeParent.Add("网站", BeidouExcludeSiteProperty.URL.ToString());
			// NameColumn points at the URL property, the only column present in both layouts.
			this.NameColumn = BeidouExcludeSiteProperty.URL.ToString();
		}
	}
}
