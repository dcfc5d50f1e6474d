/*
 * Builds duplicate-check strings for excluded sites from the campaign name, ad group name and URL.
 * Each part goes through GetTrimLowerString and is followed by a newline, and absent parents
 * contribute nothing. A site with no parent yields just its URL line.
 */
using System;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouDuplicateSiteDelManager : DuplicateManagerBase
	{
		public override string ComparableString(SEMObjectBase a)
		{
			BeidouExcludeSite site = (BeidouExcludeSite) a;
			string grandpaName = null, dadName = null;
			if (site.Parent != null)
			{
				dadName = BeidouObjectUtils.GetTrimLowerString(site.Parent.Name) + Environment.NewLine;
				if (site.Parent.Parent != null)
					grandpaName = BeidouObjectUtils.GetTrimLowerString(site.Parent.Parent.Name) + Environment.NewLine;
			}
			return grandpaName + dadName + BeidouObjectUtils.GetTrimLowerString(site.URL) + Environment.NewLine;
		}

		public override string UpdatebleString(SEMObjectBase a)
		{
			BeidouExcludeSite site = (BeidouExcludeSite) a;

			// No field beyond the key is compared on update, so the update string is the duplicate
			// key itself.
			return ComparableString(a);
		}
	}
}
