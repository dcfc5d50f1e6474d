/*
 * Defines the spreadsheet columns used to delete CT words. The constructor builds two
 * header-to-property maps: one with the campaign and ad group columns, and one with only the word
 * column. The two getters pick a map, or its size, depending on whether the template includes
 * parents.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouDeleteCTWordManager : DeleteManagerBase
	{
		public BeidouDeleteCTWordManager()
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
			NeedColumns.Add("推广计划", BeidouCTWordProperty.CampaignName.ToString());
			NeedColumns.Add("推广组", BeidouCTWordProperty.AdgroupName.ToString());
			NeedColumns.Add("主题词", BeidouCTWordProperty.CTWordName.ToString());
			this.NeedColumnExcludeParent = new Dictionary<string, string>();
			NeedColumnExcludeParent.Add("主题词", BeidouCTWordProperty.CTWordName.ToString());
			// NameColumn points at the word property, which is the one column kept in both maps.
			this.NameColumn = BeidouCTWordProperty.CTWordName.ToString();
		}
	}
}
