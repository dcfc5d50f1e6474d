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
        private static int mark;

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
            BuildCategoryTableByName(categoriesForCurrentUser, out categories);
            foreach (KTCategory category2 in sourceCategoryList)
            {
                // Source categories whose name is not in the library are created whole; the others
                // are merged subcategory by subcategory.
                if (!categories.ContainsKey(category2.Name))
                {
                    category2.Status = CategoryStatus.Add;
                    categoriesForInsert.Add(category2);
                }
                else
                {
                    destCategoriesInLib.Add(category2);
                    firstCategoriesOfLib.Add(categories[category2.Name]);
                }
            }
            Monitor.MonitorInstance.ReportProgress(10);
            if (firstCategoriesOfLib.Count > 0)
            {
                // Keywords of matched library categories are loaded first so that Merge can filter
                // duplicates and count existing keywords against the cap.
                KTDataService.KeywordServiceInstance.LoadKeywordsForCategory(firstCategoriesOfLib);
            }
            Monitor.MonitorInstance.ReportProgress(30);
            foreach (KTCategory category3 in destCategoriesInLib)
            {
                foreach (SEMObjectBase base2 in category3.Children)
                {
                    KTSecondCategory item = base2 as KTSecondCategory;
                    if (item != null)
                    {
                        // Subcategory names are compared after trimming the incoming name, while
                        // library names are compared as stored.
                        if (!HasExistSecondCategory(item.Name, categories[category3.Name]))
                        {
                            item.ParentID = categories[category3.Name].ID;
                            item.Status = CategoryStatus.Add;
                            insertedSecondCategories.Add(item);
                            secondCategoriesOfLib.Add(item);
                        }
                        else
                        {
                            Merge(item, GetSecondCategoryByName(item.Name, categories[category3.Name]), ref insertedKeywords);
                        }
                    }
                }
            }
            Monitor.MonitorInstance.ReportProgress(70);
            // Cancellation skips only the store calls; the in-memory linking and result counters
            // below still run.
            if (!ImportTaskResult.Instance.IsCancel)
            {
                KTDataService.CategoryServiceInstance.CreateCategories(categoriesForCurrentUser, categoriesForInsert.Cast<SEMCategoryBase>());
            }
            foreach (KTCategory category4 in categoriesForInsert)
            {
                foreach (SEMObjectBase base3 in category4.Children)
                {
                    KTSecondCategory category5 = base3 as KTSecondCategory;
                    // The cast assumes every child of a new category is a KTSecondCategory; any
                    // other child type would give null here and throw.
                    category5.ParentID = category4.ID;
                    category5.Status = CategoryStatus.Add;
                    insertedSecondCategories.Add(category5);
                }
            }
            if (!ImportTaskResult.Instance.IsCancel)
            {
                // Runs after CreateCategories so that new top-level categories already have the
                // IDs assigned to their subcategories' ParentID.
                KTDataService.CategoryServiceInstance.BulkInsertSecondCategories(insertedSecondCategories);
            }
            // Only subcategories added under existing library categories are attached to the
            // cached parent; subcategories of new categories keep their place under their own
            // parent.
            foreach (KTSecondCategory category6 in secondCategoriesOfLib)
            {
                SEMCategoryBase base4 = KTCategoryCache.Instance.Get(category6.ParentID);
                base4.Children.Add(category6);
            }
            Monitor.MonitorInstance.ReportProgress(85);
            foreach (KTSecondCategory category7 in insertedSecondCategories)
            {
                // Passing null as the library subcategory counts it as empty, so the cap is
                // measured only against the incoming keywords and the new subcategory's own ID
                // becomes the parent.
                Merge(category7, null, ref insertedKeywords);
                // Children are cleared after their keywords are queued, so the keywords are stored
                // only through the bulk keyword insert.
                category7.Children.Clear();
            }
            IEnumerable<KTLocalKeyword> src = KTObjectUtil.FilterTooLongKeywords(insertedKeywords);
            if (!ImportTaskResult.Instance.IsCancel)
            {
                KTDataService.KeywordServiceInstance.BulkInsertKeywords(src);
            }
            Monitor.MonitorInstance.ReportProgress(95);
            ImportTaskResult.Instance.ImportedKeywordCount = src.Count<KTLocalKeyword>();
            // Keywords dropped by the length filter are counted as failed; keywords cut by the cap
            // or by duplicate filtering are not counted here.
            ImportTaskResult.Instance.FailedLontKeywordCount = insertedKeywords.Count - src.Count<KTLocalKeyword>();
            // Reset so the next import asks the user again about the keyword cap.
            mark = 0;
            if (src.Count<KTLocalKeyword>() > 0)
            {
                // The category to show after import is the parent of the first stored keyword, or
                // else the first new subcategory, or else the first new category.
                ImportTaskResult.Instance.CurrentCategory = src.ElementAt<KTLocalKeyword>(0).Parent as SEMCategoryBase;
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

        private static void BuildCategoryTableByName(ALLKTCategory allCats, out Dictionary<string, KTCategory> categories)
        {
            categories = new Dictionary<string, KTCategory>();
            foreach (SEMObjectBase base2 in allCats.Children)
            {
                KTCategory category = base2 as KTCategory;
                if ((category != null) && !categories.ContainsKey(category.Name))
                {
                    categories.Add(category.Name, category);
                }
            }
        }

        private static bool HasExistSecondCategory(string secCatName, KTCategory category)
        {
            foreach (SEMObjectBase base2 in category.Children)
            {
                if (base2.Name.Equals(secCatName.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        private static void Merge(KTSecondCategory needMergeCategory, KTSecondCategory secondCategoryOfLib, ref List<KTLocalKeyword> insertKeywordList)
        {
            int num = (secondCategoryOfLib == null) ? 0 : secondCategoryOfLib.Children.Count;
            // 0x1388 is 5000, the per-subcategory keyword cap; a library subcategory already at or
            // above it receives nothing from this merge.
            if (num < 0x1388)
            {
                IEnumerable<KTLocalKeyword> enumerable = needMergeCategory.Children.Cast<KTLocalKeyword>();
                IEnumerable<KTLocalKeyword> enumerable2 = KTObjectUtil.FilterDuplicateKeyword(secondCategoryOfLib, enumerable);
                if ((enumerable2 != null) && (enumerable2.Count<KTLocalKeyword>() > 0))
                {
                    // Example: a library subcategory holding 4990 keywords and 30 new
                    // non-duplicates exceeds the cap, so only the first 10 are taken after the
                    // user agrees.
                    if ((num + enumerable2.Count<KTLocalKeyword>()) > 0x1388)
                    {
                        // The static mark remembers the user's answer for the rest of the import:
                        // 0 means not asked yet, 1 means truncate, 2 means skip every over-cap
                        // subcategory without asking again.
                        if (mark != 0)
                        {
                            if (mark == 2)
                            {
                                return;
                            }
                        }
                        else if (DialogResult.Yes == SageMessageBox.Show(string.Format(SR.KT_Max_Keywords_In_Category_Info, 0x1388 - num), SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            mark = 1;
                        }
                        else
                        {
                            mark = 2;
                            return;
                        }
                        for (int i = 0; i < (0x1388 - num); i++)
                        {
                            // ElementAt on the filtered sequence may enumerate it again for each
                            // index.
                            KTLocalKeyword item = enumerable2.ElementAt<KTLocalKeyword>(i);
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
                        foreach (KTLocalKeyword keyword2 in enumerable2)
                        {
                            if (secondCategoryOfLib != null)
                            {
                                keyword2.ParentID = secondCategoryOfLib.ID;
                            }
                            else
                            {
                                keyword2.ParentID = needMergeCategory.ID;
                            }
                            insertKeywordList.Add(keyword2);
                        }
                    }
                }
            }
        }

        private static KTSecondCategory GetSecondCategoryByName(string name, KTCategory category)
        {
            foreach (SEMObjectBase base2 in category.Children)
            {
                if (base2.Name.Equals(name.Trim()))
                {
                    return (base2 as KTSecondCategory);
                }
            }
            return null;
        }
    }
}
