/*
 * Gives the full paths of the cache subfolders, each built once from LocationInstance.PathCache
 * when the class is first used. The paths do not follow later changes to PathCache, and nothing
 * here creates the folders.
 */
using System.IO;
using GarveRel.LocationManagement;

namespace GarveRel.Shared
{
    /// <summary>
    /// Folders of the on-disk caches, each a subfolder of the program's cache folder.
    /// </summary>
    public static class FileCacheLocation
    {
        public static readonly string MobileWhiteListPath = Path.Combine(LocationInstance.PathCache, "MobileWhiteList");

        public static readonly string BeidouMobileWhiteListPath = Path.Combine(LocationInstance.PathCache, "BeidouMobileWhiteList");

        public static readonly string BeidouAccountListPath = Path.Combine(LocationInstance.PathCache, "BeidouAccountList");

        public static readonly string BeidouAdMakerPath = Path.Combine(LocationInstance.PathCache, "BeidouAdMaker");

        public static readonly string KRIndustryTreePath = Path.Combine(LocationInstance.PathCache, "KRIndustryTree");

        public static readonly string KRIndustryKeywordPath = Path.Combine(LocationInstance.PathCache, "KRIndustryKeyword");
    }
}
