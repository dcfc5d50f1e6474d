/*
 * Imports source keyword categories into the current user's category library, matching first-level
 * categories by exact name. Unmatched categories are created along with their second-level
 * categories. For matched ones, each second-level category is either added under the library
 * category or has its keywords merged into the library's second-level category of the same name.
 * Keywords from every path go into one list, which is filtered for over-long entries and written
 * in a single bulk insert after the category inserts. Each write is skipped once the shared import
 * result reports cancellation, and the static `mark` flag limits the over-cap prompt to at most
 * once per run.
 */
namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    using GarveRel.PhoenixManagementObjects.KT;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjectManagement.KT;
    using GarveRel.SEMObjectManagement.KT.Monitor;
    using GarveRel.SEMObjectManagement.KT.Service;
    using GarveRel.SEMObjects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class BulkImportService
    {
        /// <summary>
        /// Holds the user's answer to the over-cap prompt across `Merge` calls: 0 means not yet
        /// asked, 1 means truncation was accepted, and 2 means it was declined. `Import` resets it
        /// to 0 near its end.
        /// </summary>
        private static int mark;

        /// <summary>
        /// A null source list returns before any progress is reported. The cancellation flag is
        /// checked only before each database write; the in-memory reparenting and merging steps
        /// still run after a cancel.
        /// </summary>
        public static void Import(IEnumerable<KTCategory> sourceCategoryList)
        {
            if (sourceCategoryList == null)
            {
                return;
            }
            List<KTCategory> categoriesForInsert = new List<KTCategory>();
            List<KTSecondCategory> insertedSecondCategories = new List<KTSecondCategory>();
            List<KTLocalKeyword> insertedKeywords = new List<KTLocalKeyword>();
            List<KTCategory> destCategoriesInLib = new List<KTCategory>();
            List<KTCategory> firstCategoriesOfLib = new List<KTCategory>();
            List<KTSecondCategory> secondCategoriesOfLib = new List<KTSecondCategory>();
            Dictionary<string, KTCategory> categories = null;
            ALLKTCategory categoriesForCurrentUser = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
            // When several library categories share a name, only the first one is kept in the
            // table.
            BuildCategoryTableByName(categoriesForCurrentUser, out categories);
            foreach (KTCategory sourceCategory in sourceCategoryList)
            {
                // First-level names are compared exactly, without trimming, unlike the
                // second-level lookups, which trim the incoming name.
                if (!categories.ContainsKey(sourceCategory.Name))
                {
                    sourceCategory.Status = CategoryStatus.Add;
                    categoriesForInsert.Add(sourceCategory);
                }
                else
                {
                    destCategoriesInLib.Add(sourceCategory);
                    firstCategoriesOfLib.Add(categories[sourceCategory.Name]);
                }
            }
            Monitor.MonitorInstance.ReportProgress(10);
            if (firstCategoriesOfLib.Count > 0)
            {
                // This runs before the merge loop, which reads the children of these library
                // categories to find existing second-level categories and their keywords.
                KTDataService.KeywordServiceInstance.LoadKeywordsForCategory(firstCategoriesOfLib);
            }
            Monitor.MonitorInstance.ReportProgress(30);
            foreach (KTCategory matchedCategory in destCategoriesInLib)
            {
                foreach (SEMObjectBase child in matchedCategory.Children)
                {
                    KTSecondCategory item = child as KTSecondCategory;
                    if (item != null)
                    {
                        // For example, an incoming "Shoes " matches a library child named "Shoes",
                        // because only the incoming name is trimmed.
                        if (!HasExistSecondCategory(item.Name, categories[matchedCategory.Name]))
                        {
                            // A new second-level category under an existing library category takes
                            // that library category's ID as its parent.
                            item.ParentID = categories[matchedCategory.Name].ID;
                            item.Status = CategoryStatus.Add;
                            insertedSecondCategories.Add(item);
                            secondCategoriesOfLib.Add(item);
                        }
                        else
                        {
                            Merge(item, GetSecondCategoryByName(item.Name, categories[matchedCategory.Name]), ref insertedKeywords);
                        }
                    }
                }
            }
            Monitor.MonitorInstance.ReportProgress(70);
            if (!ImportTaskResult.Instance.IsCancel)
            {
                KTDataService.CategoryServiceInstance.CreateCategories(categoriesForCurrentUser, categoriesForInsert.Cast<SEMCategoryBase>());
            }
            // This loop must come after `CreateCategories`, so that each `ParentID` takes whatever
            // ID the new category holds once that call returns.
            foreach (KTCategory newCategory in categoriesForInsert)
            {
                foreach (SEMObjectBase child in newCategory.Children)
                {
                    KTSecondCategory secondCategory = child as KTSecondCategory;
                    secondCategory.ParentID = newCategory.ID;
                    secondCategory.Status = CategoryStatus.Add;
                    insertedSecondCategories.Add(secondCategory);
                }
            }
            if (!ImportTaskResult.Instance.IsCancel)
            {
                KTDataService.CategoryServiceInstance.BulkInsertSecondCategories(insertedSecondCategories);
            }
            // New second-level categories under existing library categories are also attached to
            // their cached parent. This lets later lookups through the cache see them without
            // reloading.
            foreach (KTSecondCategory addedSecondCategory in secondCategoriesOfLib)
            {
                SEMCategoryBase parentCategory = KTCategoryCache.Instance.Get(addedSecondCategory.ParentID);
                parentCategory.Children.Add(addedSecondCategory);
            }
            Monitor.MonitorInstance.ReportProgress(85);
            foreach (KTSecondCategory insertedSecondCategory in insertedSecondCategories)
            {
                // Passing null as the library category gives a library count of 0, so every
                // keyword surviving the duplicate filter is queued with this second-level
                // category's own ID as its parent.
                Merge(insertedSecondCategory, null, ref insertedKeywords);
                // The children are cleared only after their keywords have been queued in
                // `insertedKeywords`. That list still holds the keyword objects for the bulk
                // insert.
                insertedSecondCategory.Children.Clear();
            }
            IEnumerable<KTLocalKeyword> keywordsToInsert = KTObjectUtil.FilterTooLongKeywords(insertedKeywords);
            if (!ImportTaskResult.Instance.IsCancel)
            {
                KTDataService.KeywordServiceInstance.BulkInsertKeywords(keywordsToInsert);
            }
            Monitor.MonitorInstance.ReportProgress(95);
            ImportTaskResult.Instance.ImportedKeywordCount = keywordsToInsert.Count<KTLocalKeyword>();
            // For example, 120 queued keywords with 115 left after the length filter record 5
            // failures.
            ImportTaskResult.Instance.FailedLontKeywordCount = insertedKeywords.Count - keywordsToInsert.Count<KTLocalKeyword>();
            // The reset lets the next import ask the over-cap question again.
            mark = 0;
            // The category shown afterwards is chosen in this order: the parent of the first
            // inserted keyword, then the first new second-level category, then the first new
            // first-level category.
            if (keywordsToInsert.Count<KTLocalKeyword>() > 0)
            {
                ImportTaskResult.Instance.CurrentCategory = keywordsToInsert.ElementAt<KTLocalKeyword>(0).Parent as SEMCategoryBase;
            }
            else if (insertedSecondCategories.Count > 0)
            {
                ImportTaskResult.Instance.CurrentCategory = insertedSecondCategories[0];
            }
            else if (categoriesForInsert.Count > 0)
            {
                ImportTaskResult.Instance.CurrentCategory = categoriesForInsert[0];
            }
            Monitor.MonitorInstance.ReportProgress(100);
            Monitor.MonitorInstance.ReportMessage(SR.KT_Import_Data_Succeed, string.Empty);
        }

        /// <summary>
        /// Only children that are `KTCategory` are indexed. Other child types are ignored.
        /// </summary>
        private static void BuildCategoryTableByName(ALLKTCategory allCats, out Dictionary<string, KTCategory> categories)
        {
            categories = new Dictionary<string, KTCategory>();
            foreach (SEMObjectBase child in allCats.Children)
            {
                KTCategory category = child as KTCategory;
                if ((category != null) && !categories.ContainsKey(category.Name))
                {
                    categories.Add(category.Name, category);
                }
            }
        }

        /// <summary>
        /// Any child type counts as a match, not only second-level categories. The comparison is
        /// case-sensitive, and only the incoming name is trimmed.
        /// </summary>
        private static bool HasExistSecondCategory(string secCatName, KTCategory category)
        {
            foreach (SEMObjectBase child in category.Children)
            {
                if (child.Name.Equals(secCatName.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Queues incoming keywords that are not already in the library category, setting each
        /// one's parent. A null library category means the keywords belong to `needMergeCategory`
        /// itself.
        /// </summary>
        private static void Merge(KTSecondCategory needMergeCategory, KTSecondCategory secondCategoryOfLib, ref List<KTLocalKeyword> insertKeywordList)
        {
            int libraryKeywordCount = (secondCategoryOfLib == null) ? 0 : secondCategoryOfLib.Children.Count;
            // MaxKeywordsOfSecondCategory (5000) is the per-subcategory keyword cap; a library
            // subcategory already at or above it receives nothing from this merge.
            if (libraryKeywordCount < KTObjectValidation.MaxKeywordsOfSecondCategory)
            {
                IEnumerable<KTLocalKeyword> incomingKeywords = needMergeCategory.Children.Cast<KTLocalKeyword>();
                IEnumerable<KTLocalKeyword> newKeywords = KTObjectUtil.FilterDuplicateKeyword(secondCategoryOfLib, incomingKeywords);
                if ((newKeywords != null) && (newKeywords.Count<KTLocalKeyword>() > 0))
                {
                    // For example, a library category holding 4990 keywords that receives 20 new
                    // ones reaches 5010. It can then take only the first 10, and only if the user
                    // agrees.
                    if ((libraryKeywordCount + newKeywords.Count<KTLocalKeyword>()) > KTObjectValidation.MaxKeywordsOfSecondCategory)
                    {
                        // Once the user has answered, the prompt is not shown again. A "No" answer
                        // makes every later overflowing merge in this run add nothing, while a
                        // "Yes" answer truncates each of them silently.
                        if (mark != 0)
                        {
                            if (mark == 2)
                            {
                                return;
                            }
                        }
                        else if (DialogResult.Yes == SageMessageBox.Show(string.Format(SR.KT_Max_Keywords_In_Category_Info, KTObjectValidation.MaxKeywordsOfSecondCategory - libraryKeywordCount), SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            mark = 1;
                        }
                        else
                        {
                            mark = 2;
                            return;
                        }
                        // Keywords are taken in the order the duplicate filter returns them, up to
                        // the remaining room under the cap.
                        for (int i = 0; i < (KTObjectValidation.MaxKeywordsOfSecondCategory - libraryKeywordCount); i++)
                        {
                            KTLocalKeyword item = newKeywords.ElementAt<KTLocalKeyword>(i);
                            if (secondCategoryOfLib != null)
                            {
                                item.ParentID = secondCategoryOfLib.ID;
                            }
                            else
                            {
                                item.ParentID = needMergeCategory.ID;
                            }
                            insertKeywordList.Add(item);
                        }
                    }
                    else
                    {
                        foreach (KTLocalKeyword keyword in newKeywords)
                        {
                            if (secondCategoryOfLib != null)
                            {
                                keyword.ParentID = secondCategoryOfLib.ID;
                            }
                            else
                            {
                                keyword.ParentID = needMergeCategory.ID;
                            }
                            insertKeywordList.Add(keyword);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first child whose name equals the trimmed name. If that child is not a
        /// `KTSecondCategory`, the `as` cast yields null, and `Merge` then treats it as having no
        /// library category.
        /// </summary>
        private static KTSecondCategory GetSecondCategoryByName(string name, KTCategory category)
        {
            foreach (SEMObjectBase child in category.Children)
            {
                if (child.Name.Equals(name.Trim()))
                {
                    return (child as KTSecondCategory);
                }
            }
            return null;
        }
    }
}
