/*
 * Loads the current user's category tree and then hands keyword loading to ProgressiveLoadService.
 * It keeps the same guards as the full loader: an exception when there is no user, and 0 when the
 * root is not Initial. Categories from GetAllCategories2 are attached to the root and the category
 * cache is filled before the progress level closes. No LoadStatus is set here. The result is
 * whatever ProgressiveLoadService.Load returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    public class PartialLoadService : ILoadService
    {
        public long Load()
        {
            if (KTObjectManagementManager.Manager.CurrentUser == null)
            {
                throw new Exception("当前用户为空");
            }

            ALLKTCategory allCategory = KTObjectManagementManager.Manager.GetCategoriesForUser(KTObjectManagementManager.Manager.CurrentUser);
            if (allCategory.LoadStatus != LoadStatus.Initial)
            {
                return 0;
            }

            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            //首先，加载类目
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Loading_Categories);
            var categories = KTDataService.CategoryServiceInstance.GetAllCategories2();
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Load_Category_Succeed);

            
            #region 构建目录树
            // Only top-level categories are linked to the root, and no keywords are attached to
            // second-level categories here.
            allCategory.Children.AddRange(categories.Cast<SEMObjectBase>());
            foreach (var category in categories)
            {
                category.Parent = allCategory;
            }
            #endregion

            
            BuildCategoryCache(categories);

            //其次，拉取关键词
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Loading_Keywords);
            ProgressiveLoadService service = new ProgressiveLoadService();
            // The 0.5 slice and the success message are reported when the service is only
            // constructed, before any keyword is fetched.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.5));
            TaskRunner.TaskRunnerInstance.ReportMessage(this, SR.KT_Load_Keywords_Succeed);

            // The level is closed before service.Load runs, so that call's work falls outside this
            // nested progress level.
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();

            return service.Load();
        }

        /// <summary>
        /// Caches each top-level category and its direct children, two levels deep, just as the
        /// full loader does.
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
