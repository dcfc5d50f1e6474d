using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    /// <summary>
    /// The keyword tool's categories: read from and written to the current user's KT database,
    /// and kept in step in the category tree and KTCategoryCache.
    /// </summary>
    public class CategoryService : ServiceBase
    {
        /// <summary>
        /// All first-level categories, each with its second-level categories, for the full load
        /// (which then links every keyword).
        /// </summary>
        public SEMKTObjectCollection<SEMCategoryBase> GetAllCategories()
        {
            return DALDataService.KTCategoryService.GetAllCategories(false);
        }

        /// <summary>
        /// As GetAllCategories, with each category's count of stored keywords in
        /// NotLoadKwTotCount, for the partial load (which loads the keywords category by category).
        /// </summary>
        public SEMKTObjectCollection<SEMCategoryBase> GetAllCategories2()
        {
            return DALDataService.KTCategoryService.GetAllCategories(true);
        }

        /// <summary>
        /// Stores the new category under parent (the root or a first-level category) and puts it
        /// into the tree and the cache.
        /// </summary>
        public void CreateCategory(SEMCategoryBase parent, SEMCategoryBase category)
        {
            if (category is KTSecondCategory)
            {
                category.ParentID = parent.ID;
            }
            DALDataService.KTCategoryService.Insert(new SEMCategoryBase[] { category });
            Attach(parent, category);
        }

        /// <summary>
        /// Stores new first-level categories under the root parent and puts them into the tree and
        /// the cache; their second-level categories are stored by BulkInsertSecondCategories.
        /// </summary>
        public void CreateCategories(SEMCategoryBase parent, IEnumerable<SEMCategoryBase> categories)
        {
            List<SEMCategoryBase> list = categories.ToList();
            DALDataService.KTCategoryService.Insert(list);
            foreach (SEMCategoryBase category in list)
            {
                Attach(parent, category);
            }
        }

        /// <summary>
        /// Stores new second-level categories under the first-level categories their ParentID names
        /// and caches them; linking them into the tree is left to the caller.
        /// </summary>
        public void BulkInsertSecondCategories(IEnumerable<KTSecondCategory> secondCategories)
        {
            List<KTSecondCategory> list = secondCategories.ToList();
            DALDataService.KTCategoryService.Insert(list.Cast<SEMCategoryBase>());
            foreach (KTSecondCategory category in list)
            {
                KTCategoryCache.Instance.Add(category);
            }
        }

        public void UpdateCategory(SEMCategoryBase category)
        {
            DALDataService.KTCategoryService.UpdateName(category);
        }

        /// <summary>
        /// Moves a second-level category with its keywords under another first-level category.
        /// </summary>
        public void MoveCategory(KTSecondCategory category, KTCategory to)
        {
            DALDataService.KTCategoryService.UpdateParent(category, to.ID);
            category.RemoveFromParent();
            category.Parent = to;
            to.Children.Add(category);
        }

        /// <summary>
        /// Deletes the category with everything under it, from the database, the tree and the
        /// cache.
        /// </summary>
        public void DeleteCategory(SEMCategoryBase category)
        {
            DALDataService.KTCategoryService.Delete(category);
            foreach (SEMCategoryBase child in category.Children.OfType<SEMCategoryBase>().ToList())
            {
                KTCategoryCache.Instance.Remove(child);
            }
            KTCategoryCache.Instance.Remove(category);
            category.RemoveFromParent();
        }

        private static void Attach(SEMCategoryBase parent, SEMCategoryBase category)
        {
            category.Parent = parent;
            if (!parent.Children.Contains(category))
            {
                parent.Children.Add(category);
            }
            KTCategoryCache.Instance.Add(category);
        }
    }
}
