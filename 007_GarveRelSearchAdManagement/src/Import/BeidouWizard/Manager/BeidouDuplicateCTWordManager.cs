using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	/// <summary>
	/// No overrides: duplicate keys and update keys come entirely from the base class.
	/// </summary>
	public class BeidouDuplicateCTWordManager : DuplicateManagerBase
	{
		public BeidouDuplicateCTWordManager()
		{
		}
	}
}
