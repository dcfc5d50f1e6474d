/*
 * Helpers for the AO ribbon: they read an update count from the current AO idea manager, format a
 * button caption from a package name and count, and return the fixed package order and two command
 * ids.
 */
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.AO;
using System.ComponentModel.Design;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    class AORibbonUtil
    {
        public static int GetUpdatedCount(AOPackageType packageType)
        {
            AOIdeaManager ideaManager = AOIdeaEngine.Instance.CurrentAOIdeaManager;
            // Returns 0 when no idea manager is current or it has no package of that type.
            if (ideaManager == null)
                return 0;
            AOPackage package = ideaManager.GetAOPackage(packageType);
            if (package == null)
                return 0;
            return package.UpdatedCount;
        }

        public static string GetAORibbonButtonText(string pkgName, int updatedCount)
        {
            // A count of 0 or less shows the bare name; a count of 3 gives the name followed by
            // "(3)".
            if (updatedCount <= 0)
                return pkgName;
            return string.Format("{0}({1})", pkgName, updatedCount);
        }

        public static AOPackageType[] GetOrderOfPackages() 
        {
            // A new array is built on each call, so callers may change it freely.
            return new AOPackageType[] 
            {
                AOPackageType.RegionPackage,
                AOPackageType.TimePackage,
                AOPackageType.CreativePackage,
                AOPackageType.IdeaPackage,
                AOPackageType.CoreWords
            };
        }

        public static CommandID[] GetTop2PackageCommandIds()
        {
            return new CommandID[]
            {
                SEMObjectDesignUtils.ADD_WORDS,
                SEMObjectDesignUtils.COREWORDS
            };
        }
    }
}
