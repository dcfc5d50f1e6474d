using System;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	/// <summary>
	/// Duplicate keys for CT words: campaign, ad group and word, trimmed, lowered, each ending in a newline.
	/// </summary>
	public class BeidouDuplicateCTWordManager : DuplicateManagerBase
	{
		public BeidouDuplicateCTWordManager()
		{
		}

		public override string ComparableString(SEMObjectBase a)
		{
			string grandpaName = null, dadName = null;
			if (a.Parent != null)
			{
				dadName = BeidouObjectUtils.GetTrimLowerString(a.Parent.Name) + Environment.NewLine;
				if (a.Parent.Parent != null)
					grandpaName = BeidouObjectUtils.GetTrimLowerString(a.Parent.Parent.Name) + Environment.NewLine;
			}
			return grandpaName + dadName + BeidouObjectUtils.GetTrimLowerString(a.Name) + Environment.NewLine;
		}

		public override string UpdatebleString(SEMObjectBase a)
		{
			// A CT word has no editable field besides its text: updates match on the duplicate key.
			return this.ComparableString(a);
		}
	}
}
