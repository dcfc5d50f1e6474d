/*
 * Sets up the columns a bulk delete of Beidou site entries reads, mapping each template header to
 * a BeidouSiteProperty name. The constructor fills both dictionaries at once, so
 * GetNeedColumnsWithParent and GetColumnLength can choose between the full set with campaign and
 * ad group and the set without them.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouDeleteSiteAddManager : DeleteManagerBase
	{
		public BeidouDeleteSiteAddManager()
		{
			CreateNeedColumns();
		}

		/// <summary>
		/// Returns the dictionary itself, not a copy, so a caller that edits it changes the
		/// manager's columns.
		/// </summary>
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
			// Price is part of the delete template but does not identify the site; NameColumn is
			// the URL.
			NeedColumns.Add("推广计划", BeidouSiteProperty.CampaignName.ToString());
			NeedColumns.Add("推广组", BeidouSiteProperty.AdGroupName.ToString());
			NeedColumns.Add("网站主域", BeidouSiteProperty.URL.ToString());
			NeedColumns.Add("出价", BeidouSiteProperty.Price.ToString());
			// Without parents only the last two columns remain, so GetColumnLength returns 4 or 2.
			this.NeedColumnExcludeParent = new Dictionary<string, string>();
			NeedColumnExcludeParent.Add("网站主域", BeidouSiteProperty.URL.ToString());
			NeedColumnExcludeParent.Add("出价", BeidouSiteProperty.Price.ToString());
			this.NameColumn = BeidouSiteProperty.URL.ToString();
		}
	}
}
