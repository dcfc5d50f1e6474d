/*
 * Adds keywords to a second-level category and records the outcome in ImportTaskResult. It loads
 * the category's existing keywords first, then computes the duplicate-filtered and length-filtered
 * sets. It creates the keywords and derives the added count from the change in child count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public class KeywordImportService
    {
        /// <summary>
        /// 导入关键词到指定的计划组下
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="keywords"></param>
        public static void Import(SEMCategoryBase parent, IEnumerable<KTLocalKeyword> keywords)
        {
            // Existing keywords must be loaded first so duplicate filtering and the old child
            // count include them.
            if (!parent.HasLoaded())
            {
                KTDataService.KeywordServiceInstance.LoadKeywordsForCategory(parent as KTSecondCategory);
            }
            var filteredKeywords = KTObjectUtil.FilterDuplicateKeyword(parent, keywords);
            var noToLongKeywds = KTObjectUtil.FilterTooLongKeywords(filteredKeywords);

            // Added count is the change in children, e.g. 10 before and 13 after gives 3.
            int old = parent.Children.Count;
            KTDataService.KeywordServiceInstance.CreateKeywords(parent, keywords);

            int current = parent.Children.Count;

            ImportTaskResult.Instance.ImportedKeywordCount = current - old;
            // Too-long count is the unique keywords minus those within length, e.g. 8 unique and 6
            // short enough gives 2.
            ImportTaskResult.Instance.FailedLontKeywordCount = filteredKeywords.Count() - noToLongKeywds.Count();

            // Recorded so RefreshUI knows which category to redraw.
            ImportTaskResult.Instance.CurrentCategory = parent ;
        }
    }
}
