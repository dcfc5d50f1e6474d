/*
 * Loads keywords for the current user's categories in batches. Each Load call picks unloaded
 * categories from the smallest pending count up until the limit is reached, loads them, and then
 * marks the whole set Partial or Completed.
 */
namespace GarveRel.SEMObjectManagement.KT.Service
{
    using GarveRel.PhoenixManagementObjects.KT;
    using GarveRel.SEMObjects;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ProgressiveLoadService : ILoadService
    {
        /// <summary>
        /// Keyword count budget per Load call. The batch may overshoot it by up to one category's
        /// count.
        /// </summary>
        private int limit = 100000;

        public long Load()
        {
            ALLKTCategory categoriesForUser = KTObjectManagementManager.Manager.GetCategoriesForUser(KTObjectManagementManager.Manager.CurrentUser);
            if (categoriesForUser.HasLoaded())
            {
                return 0L;
            }
            // Sorted ascending by pending count, so small categories are taken first and more of
            // them fit under the limit.
            IOrderedEnumerable<KTCategory> notLoadCategories = this.GetNotLoadCategories(categoriesForUser);
            long selectedCount = 0L;
            List<KTCategory> categoriesToLoad = new List<KTCategory>();
            // With limit 100000 and pending counts 30000, 40000, 50000, all three are taken: the
            // total is 70000 before the third, 120000 after it.
            for (int i = 0; (this.limit > selectedCount) && (notLoadCategories.Count<KTCategory>() > i); i++)
            {
                KTCategory category = notLoadCategories.ElementAt<KTCategory>(i);
                selectedCount += category.NotLoadKwTotCount;
                categoriesToLoad.Add(category);
            }
            long loadedCount = KTDataService.KeywordServiceInstance.LoadKeywordsForCategory(categoriesToLoad);
            // Decided by the set's pending count read after the load, not by the return value.
            if (categoriesForUser.NotLoadKwTotCount > 0L)
            {
                categoriesForUser.LoadStatus = LoadStatus.Partial;
                return loadedCount;
            }
            categoriesForUser.LoadStatus = LoadStatus.Completed;
            return loadedCount;
        }

        public IOrderedEnumerable<KTCategory> GetNotLoadCategories(ALLKTCategory allCat)
        {
            // Only children that report not yet loaded are kept.
            Func<KTCategory, bool> predicate = c => !c.HasLoaded();
            Func<KTCategory, long> notLoadedCount = c => c.NotLoadKwTotCount;
            return allCat.Children.Cast<KTCategory>().Where<KTCategory>(predicate).OrderBy<KTCategory, long>(notLoadedCount);
        }

        public int Limit
        {
            get
            {
                return this.limit;
            }
            set
            {
                this.limit = value;
            }
        }
    }
}
