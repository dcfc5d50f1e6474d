/*
 * Builds duplicate-check strings for added sites from the campaign name, ad group name and URL.
 * Each part goes through GetTrimLowerString and ends with a newline, and a missing parent adds
 * nothing because concatenating a null string yields empty. The update string also carries the
 * price.
 */
using System;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouDuplicateSiteAddManager : DuplicateManagerBase
	{
		public override string ComparableString(SEMObjectBase a)
		{
			BeidouSite site = (BeidouSite) a;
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
			BeidouSite site = (BeidouSite) a;

			// The price is appended with no separator. A price change alone therefore makes the
			// update strings differ while ComparableString still matches.
			return ComparableString(a) + site.Price;
		}
	}
}
