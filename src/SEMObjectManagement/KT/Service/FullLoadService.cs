/*
 * Loads the current user's keyword tree in one pass. It fetches every category and every keyword,
 * hangs each keyword under its second-level category, marks the tree Completed and then fills the
 * category cache. Load returns 0 without doing anything when the root's status is not Initial, and
 * throws when there is no current user. Progress is reported inside one nested level in three
 * slices, 0.3, 0.5 and 0.2, which add up to 1.0. The value returned is the number of keywords
 * fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    public class FullLoadService : ILoadService
    {
        public long Load()
        {
            if (KTObjectManagementManager.Manager.CurrentUser == null)
            {
                throw new Exception("当前用户为空");
            }

            // The root is looked up for this user, and its LoadStatus decides whether any loading
            // happens at all.
            ALLKTCategory allCategory = KTObjectManagementManager.Manager.GetCategoriesForUser(KTObjectManagementManager.Manager.CurrentUser);

            // Any status other than Initial means the tree is already built; 0 is returned and
            // nothing is loaded twice.
            if (allCategory.LoadStatus != LoadStatus.Initial)
            {
                return 0;
            }

            //第一步，加载类目
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Loading_Categories);
            var categories = KTDataService.CategoryServiceInstance.GetAllCategories();
            // Each slice is added and ended at once, after its fetch returns. The bar therefore
            // jumps in steps rather than moving during the fetch.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Load_Category_Succeed);

            //第二步，加载关键词
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Loading_Keywords);
            var allKeywords = KTDataService.KeywordServiceInstance.GetAllKeywords();
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.5));
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Load_Keywords_Succeed);


            //第三步，构造目录树
            BuildObjectTree(allCategory, categories, allKeywords);

            //更新目录树的加载状态
            UpdateLoadStatus(allCategory);

            //建立缓存
            BuildCategoryCache(categories);

            // This last 0.2 slice covers tree building, the status update and cache filling, so it
            // is only reported once all three are done.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));


            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();

            // The count covers every keyword fetched, including any whose ParentID matched no
            // second-level category and so was left unattached.
            return allKeywords.Count;
        }

        /// <summary>
        ///关键词和二类类目挂接
        /// </summary>
        /// <param name="allCat"></param>
        /// <param name="cats"></param>
        /// <param name="allKeywords"></param>
        private void BuildObjectTree(
            ALLKTCategory allCat, SEMKTObjectCollection<SEMCategoryBase> cats, SEMKTObjectCollection<KTLocalKeyword> allKeywords)
        {
            // With no categories the root gets no children, yet Load still goes on to mark the
            // root Completed.
            if (cats.Count == 0)
            {
                return;
            }
            //1. 建立类目字典
            Dictionary<long, KTSecondCategory> indexedCategories = new Dictionary<long, KTSecondCategory>();
            //2. 构造二级目录树
            foreach (var cat in cats)
            {
                // Top-level categories point up to the root here. The root's own child list is
                // filled only at the end of this method.
                cat.Parent = allCat;
                foreach (var secCat in cat.Children)
                {
                    KTSecondCategory secKtCat = secCat as KTSecondCategory;
                    // The first child seen with a given ID wins. If two categories both list a
                    // child with ID 7, keywords with ParentID 7 attach only to the first instance.
                    if (!indexedCategories.ContainsKey(secKtCat.ID))
                    {
                        indexedCategories.Add(secKtCat.ID, secKtCat);
                    }
                }
            }

            //3. 将关键词串联到二级类目上
            var groups = from kw in allKeywords
                         group kw by kw.ParentID;

            // Keywords are grouped by ParentID. A group whose key is not an indexed second-level
            // ID is skipped, and its keywords keep no parent.
            foreach (var g in groups)
            {
                if (indexedCategories.ContainsKey(g.Key))
                {
                    // Children are added in bulk and each keyword's Parent is then set, so the
                    // link runs both ways.
                    indexedCategories[g.Key].Children.AddRange(g.Cast<SEMObjectBase>());
                    foreach (var kw in g)
                    {
                        kw.Parent = indexedCategories[g.Key];
                    }
                }
            }

            allCat.Children.AddRange(cats.Cast<SEMObjectBase>());
        }

        /// <summary>
        /// Only category nodes are marked, on two levels: top-level categories and their direct
        /// children. Keyword nodes are not touched.
        /// </summary>
        private void UpdateLoadStatus(ALLKTCategory allCat)
        {
            foreach (var cat in allCat.Children)
            {
                KTCategory ktcat = cat as KTCategory;
                ktcat.LoadStatus = LoadStatus.Completed;
                foreach (var secCat in ktcat.Children)
                {
                    (secCat as KTSecondCategory).LoadStatus = LoadStatus.Completed;
                }
            }

            // The root is marked last, so a failure partway through leaves it Initial.
            allCat.LoadStatus = LoadStatus.Completed;
        }

        /// <summary>
        /// The cache gets each top-level category and its direct children, which are the same two
        /// levels that UpdateLoadStatus marks.
        /// </summary>
        private void BuildCategoryCache(SEMKTObjectCollection<SEMCategoryBase> categories)
        {
            foreach (SEMCategoryBase cat in categories)
            {
                KTCategoryCache.Instance.Add(cat);
                foreach (SEMObjectBase scat in cat.Children)
                {
                    KTCategoryCache.Instance.Add(scat as SEMCategoryBase);
                }
            }
        }
    }
}
