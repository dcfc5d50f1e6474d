/*
 * Business layer over DALDataService.KTKeywordService that keeps the in-memory category tree in
 * step with the KT keyword table. Writes go to the database first and then update Children and
 * Parent on the affected categories and keywords. Reads either use keywords already loaded into a
 * category or load them from the database, and query results are swapped for cached instances when
 * the owning category is loaded. Creation filters out duplicates and over-long names and caps a
 * second category's keyword count, while bulk insertion writes in fixed-size batches and resolves
 * each parent through KTCategoryCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    public class KeywordService : ServiceBase
    {
        /// <summary>
        /// 批量插入关键词的每批处理的关键词数量上限，防止数据库连接中断
        /// </summary>
        private const int BATCH_MAX_KEYWORDS = 50000;

        #region Update

        public void UpdateKeyword(KTLocalKeyword keyword)
        {
            DALDataService.KTKeywordService.UpdateKeyword(keyword);
        }

        public void UpdateKeyword(IEnumerable<KTLocalKeyword> keywords)
        {
            DALDataService.KTKeywordService.UpdateKeyword(keywords);
        }
        #endregion

        #region Create

        public void CreateKeywords(SEMCategoryBase parent, IEnumerable<KTLocalKeyword> keywords)
        {
            // Duplicates against the parent are removed before length filtering; if nothing
            // survives either filter, nothing is written.
            IEnumerable<KTLocalKeyword> filteredKeywords = KTObjectUtil.FilterDuplicateKeyword(parent, keywords);
            IEnumerable<KTLocalKeyword> filteredByLengthKeywords = KTObjectUtil.FilterTooLongKeywords(filteredKeywords);
            if (null == filteredByLengthKeywords || filteredByLengthKeywords.Count() == 0)
            {
                return;
            }
            // The parent is cast with as, so a parent that is not a KTSecondCategory is passed as
            // null. The result picks the branch: 2 stops with nothing written, 0 writes all
            // filtered keywords, and 1 writes only a leading part; any other value writes nothing.
            int validationInfo = KTObjectValidation.ValidateKeywordsCountOfSecondCategoy(filteredByLengthKeywords.Count(), parent as KTSecondCategory);
            if (validationInfo == 2)
            {
                return;
            }
            if (validationInfo == 0)
            {
                #region 当前创意组没有超过关键词数量上限，新增的关键词数量不会超过上限
                // The database insert runs first, so Children and Parent are changed only after
                // the write returns.
                DALDataService.KTKeywordService.CreateKeywords(parent, filteredByLengthKeywords);
                parent.Children.AddRange(filteredByLengthKeywords.Cast<SEMObjectBase>());
                foreach (KTLocalKeyword item in filteredByLengthKeywords)
                {                    
                    item.Parent = parent;                    
                }
                #endregion
            }
            if (validationInfo == 1)
            {
                #region 当前创意组没有超过关键词数量上限，新增的关键词数量超过上限，保留前5000-当前数量个关键词
                // Example: with 4,800 children already under the parent and 300 new keywords, Take
                // keeps the first 200; the child count is read once, before any keywords are
                // added.
                IEnumerable<KTLocalKeyword> takingKeywords = filteredByLengthKeywords.Take(5000 - parent.Children.Count);
                DALDataService.KTKeywordService.CreateKeywords(parent, takingKeywords);
                parent.Children.AddRange(takingKeywords.Cast<SEMObjectBase>());
                foreach (KTLocalKeyword item in takingKeywords)
                {
                    item.Parent = parent;
                }
                #endregion
            }

        }


        public void CreateKeywords(SEMCategoryBase parent, string[] keywords)
        {
            // A null array returns at once; otherwise each string becomes a keyword and the list
            // goes through the filtering overload above.
            if (null == keywords)
            {
                return;
            }
            List<KTLocalKeyword> kwList = new List<KTLocalKeyword>();
            foreach (string keyword in keywords)
            {
                kwList.Add(KTObjectUtil.CreateKTKeyword(keyword));
            }
            CreateKeywords(parent, kwList);
        }


        #endregion

        public void DeleteKeywords(IEnumerable<KTLocalKeyword> keywords)
        {
            // Rows are deleted first, then each keyword detaches itself from its parent in memory.
            DALDataService.KTKeywordService.DeleteKeywords(keywords);
            foreach (KTLocalKeyword item in keywords)
            {                
                item.RemoveFromParent(); 
            }
        }



        public SEMKTObjectCollection<KTLocalKeyword> GetAllKeywords()
        {
            return DALDataService.KTKeywordService.GetAllKeywords();
        }

        public SEMKTObjectCollection<SEMLocalKeywordBase> QueryKeywords(string queryStr, SEMCategoryBase category)
        {
            SEMKTObjectCollection<SEMLocalKeywordBase> result = new SEMKTObjectCollection<SEMLocalKeywordBase>();
            // A null or empty query returns every keyword of the category through GetAllKeywords,
            // loading them if needed.
            if (string.IsNullOrEmpty(queryStr))
            {
                return GetAllKeywords(category);
            }
            if (category.HasLoaded())
            {
                // For a loaded category, matching is an in-memory, case-sensitive substring test
                // on Name.
                result.AddRange(category.GetKeywords().Where(kw => kw.Name.Contains(queryStr)).Cast<SEMLocalKeywordBase>());
            }
            else
            {
                SEMKTObjectCollection<SEMLocalKeywordBase> qryRes = DALDataService.KTKeywordService.QueryKeywords(queryStr, category);
                foreach (SEMLocalKeywordBase kw in qryRes)
                {
                    // Each database hit is resolved against the cache. If its category is loaded,
                    // the cached keyword object is returned instead, and a hit missing from that
                    // category is dropped; otherwise the fresh object is attached to the category
                    // and returned.
                    SEMCategoryBase cat = KTCategoryCache.Instance.Get(kw.ParentID);
                    if (cat.HasLoaded())
                    {
                        SEMLocalKeywordBase cachedKeyword = GetLocalKeywordById(cat, kw.ID);
                        if (null != cachedKeyword)
                        {
                            result.Add(GetLocalKeywordById(cat,kw.ID));
                        }
                    }
                    else
                    {
                        kw.Parent = cat;
                        result.Add(kw);
                    }
                }
            }
            return result;
        }

        #region Get

        public long GetKeywordsTotalCount()
        {
            return DALDataService.KTKeywordService.GetKeywordsTotalCount();
        }

        public SEMKTObjectCollection<SEMLocalKeywordBase> GetAllKeywords(SEMCategoryBase category)
        {
            // Returns null for a null category. Only KTCategory and KTSecondCategory trigger a
            // load; other types return whatever GetKeywords yields.
            if (null == category)
            {
                return null;
            }
            if (!category.HasLoaded())
            {
                if (category.ObjectDetailType == SEMObjectDetailType.KTCategory)
                {
                    List<KTCategory> categoryList = new List<KTCategory>();
                    categoryList.Add(category as KTCategory);
                    LoadKeywordsForCategory(categoryList);
                }
                else if (category.ObjectDetailType == SEMObjectDetailType.KTSecondCategory)
                {
                    LoadKeywordsForCategory(category as KTSecondCategory);
                }
            }
            return category.GetKeywords();
        }

        public int LoadKeywordsForCategory(IEnumerable<KTCategory> categories)
        {
            return DALDataService.KTKeywordService.LoadKeywordsForCategory(categories);
        }

        public int LoadKeywordsForCategory(KTSecondCategory secondCategory)
        {
            return DALDataService.KTKeywordService.LoadKeywordsForSecondCategory(secondCategory);
        }

        #endregion

        #region 关键词属性统计记录相关
        public void InsertKeywordAttrUpdateDetails(long userID, DateTime time, int kwCount)
        {
            DALDataService.KTKeywordService.InsertKeywordAttrUpdateDetails(userID, time, kwCount);
        }

        public long GetTotalUpdatedKeywordAttrCount(long userID)
        {
            return DALDataService.KTKeywordService.GetTotalUpdatedKeywordAttrCount(userID);
        }

        public void ClearHistoryKeywordAttrDetails(long userID)
        {
            DALDataService.KTKeywordService.ClearHistoryKeywordAttrDetails(userID);
        }
        #endregion

        public void BulkInsertKeywords(IEnumerable<KTLocalKeyword>keywords)
        {
            List<KTLocalKeyword> kwList = new List<KTLocalKeyword>();
            for (int i = 0; i < keywords.Count(); ++i)
            {
                kwList.Add(keywords.ElementAt(i));
                // Example: 120,000 keywords are written as two batches of 50,000 inside the loop
                // and a final batch of 20,000 after it.
                if (kwList.Count == BATCH_MAX_KEYWORDS)
                {
                    DALDataService.KTKeywordService.BulkInsertKeywords(kwList);
                    kwList.Clear();
                }
            }
            if (kwList.Count > 0)
            {
                DALDataService.KTKeywordService.BulkInsertKeywords(kwList);
            }
            foreach (KTLocalKeyword kw in keywords)
            {
                // Parents are attached only after all batches are written. A keyword whose
                // ParentID is not in KTCategoryCache therefore throws here with its rows already
                // inserted, and keywords earlier in the sequence stay attached.
                SEMCategoryBase parent = KTCategoryCache.Instance.Get(kw.ParentID);
                if (parent == null)
                {
                    throw new Exception(string.Format("关键词{0}没有父目录", kw.Name));
                }
                parent.Children.Add(kw);
                kw.Parent = parent;
            }            
        }

        private SEMLocalKeywordBase GetLocalKeywordById(SEMCategoryBase category, long id)
        {
            // Linear scan of the category's keywords; returns null when no ID matches.
            foreach (SEMLocalKeywordBase item in category.GetKeywords())
            {
                if (item.ID == id)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
