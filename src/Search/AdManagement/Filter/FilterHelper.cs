using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GarveRel.LocationManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The user's Phoenix filter templates (CustomFilter), kept in one file per user in the
    /// general user folder, and the condition, operator and value lists the filter dialogs offer
    /// (FilterObjects).
    /// </summary>
    public static class FilterHelper
    {
        private static FilterStorage customFilter;
        private static FilterObjects filterObjects;

        private static string SavePath
        {
            get { return Path.Combine(LocationUtils.GetGenaralUserFolder(string.Empty), "UserFilter.dat"); }
        }

        /// <summary>
        /// Created empty on first use when nothing was loaded.
        /// </summary>
        public static FilterStorage CustomFilter
        {
            get
            {
                if (customFilter == null)
                {
                    customFilter = CreateDefaultStorage();
                }
                return customFilter;
            }
            set
            {
                customFilter = value;
            }
        }

        public static FilterObjects FilterObjects
        {
            get
            {
                if (filterObjects == null)
                {
                    filterObjects = new FilterObjects();
                }
                return filterObjects;
            }
        }

        /// <summary>
        /// Writes all templates at once, replacing the file.
        /// </summary>
        public static void SaveFilter()
        {
            using (FileStream stream = new FileStream(SavePath, FileMode.Create))
            {
                new BinaryFormatter().Serialize(stream, CustomFilter);
            }
        }

        /// <summary>
        /// Reads the templates back, dropping unsaved changes. A missing or unreadable file gives
        /// empty storage; an unreadable file stays on disk.
        /// </summary>
        public static FilterStorage LoadFilter()
        {
            string path = SavePath;
            if (!File.Exists(path))
            {
                LogUtil.Info("UserFilter.dat is not existed.");
                CustomFilter = CreateDefaultStorage();
                return CustomFilter;
            }
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    FilterStorage storage = new BinaryFormatter().Deserialize(stream) as FilterStorage;
                    CustomFilter = storage ?? CreateDefaultStorage();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                CustomFilter = CreateDefaultStorage();
            }
            return CustomFilter;
        }

        /// <summary>
        /// Duplicate keywords are matched with their match type within the ad group, as the
        /// duplicate-keyword dialog shows by default.
        /// </summary>
        private static FilterStorage CreateDefaultStorage()
        {
            FilterStorage storage = new FilterStorage();
            storage.DuplicateCondition.IsMatchType = true;
            storage.DuplicateCondition.ObjectType = SEMObjectType.AdGroup;
            return storage;
        }
    }
}
