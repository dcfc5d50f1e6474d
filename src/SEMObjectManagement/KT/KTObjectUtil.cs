/*
 * Static helpers for the three-level local keyword tree of KTCategory, KTSecondCategory and
 * KTLocalKeyword. They build nodes and copy them. They check and filter new keywords against the
 * ones already stored under a category, which they read from KTDataService.KeywordServiceInstance.
 * They drop keywords that are too long. They also convert downloaded campaigns, ad groups and
 * order items into that tree. The filter methods return new collections and leave the input
 * keywords unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
namespace GarveRel.SEMObjectManagement.KT
{
    public class KTObjectUtil
    {

        public static KTLocalKeyword CreateKTKeyword(string keyword)
        {
            KTLocalKeyword kk = new KTLocalKeyword();
            kk.Keyword = keyword;
            return kk;
        }

        public static KTCategory CreateKTCategory(string name)
        {
            KTCategory c = new KTCategory();
            c.Name = name;

            return c;
        }

        public static KTSecondCategory CreateKTSecondCategory(string name)
        {
            KTSecondCategory c = new KTSecondCategory();
            c.Name = name;
            return c;
        }

        /// <summary>
        /// Only these four fields are copied, so ID and Parent stay as the constructor leaves them,
        /// and the copy is not attached to any category.
        /// </summary>
        public static KTLocalKeyword CopyKeyword(KTLocalKeyword source)
        {
            return new KTLocalKeyword
            {
                Keyword = source.Keyword,
                POS = source.POS,
                PV = source.PV,
                PVLastUpdateTime = source.PVLastUpdateTime
            };
        }

        /// <summary>
        /// 验证修改关键词后其他的关键词是否与其冲突
        /// </summary>
        /// <param name="newName">修改后的关键词</param>
        public static bool IsDuplicateKeyword(string newName, KTLocalKeyword keyword)
        {
            // A keyword with no parent has nothing to compare against and counts as unique.
            if (keyword.Parent != null)
            {
                KTSecondCategory adgroup = keyword.Parent as KTSecondCategory;
                foreach (SEMLocalKeywordBase key in KTDataService.KeywordServiceInstance.GetAllKeywords(adgroup))
                {
                    // The keyword itself is skipped by its ID. Both sides are trimmed and compared
                    // case-sensitively, so " abc " matches a stored "abc".
                    if (key.ID != keyword.ID && key.Name.Trim().Equals(newName.Trim()))

                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 过滤在同一分组下的重复词,精确匹配方式
        /// </summary>
        public static IEnumerable<KTLocalKeyword> FilterDuplicateKeyword(SEMCategoryBase parentCategory,IEnumerable<KTLocalKeyword> keywords)
        {
            // Keyed by exact keyword text. The first occurrence wins, and later ones with the same
            // text are dropped.
            Dictionary<string,KTLocalKeyword> unduplicateKeywords = new Dictionary<string, KTLocalKeyword>();

            // A null or empty input yields an empty collection.
            if (keywords == null || keywords.Count() <= 0)
                return unduplicateKeywords.Values;
           
            Array.ForEach(keywords.ToArray(), key =>
             {
                 // Empty keywords are dropped. Text is not trimmed, so "abc" and "abc " are both
                 // kept.
                 if (!string.IsNullOrEmpty(key.Keyword) && !unduplicateKeywords.ContainsKey(key.Keyword))
                     unduplicateKeywords.Add(key.Keyword, key);
             });
            
            //未指定新增的逻辑分组时，逻辑词已经去重
            if (parentCategory == null)
                return unduplicateKeywords.Values;

            // Cast throws InvalidCastException if any stored keyword under the category is not a
            // KTLocalKeyword.
            var oldkeywords = KTDataService.KeywordServiceInstance.GetAllKeywords(parentCategory)
                                            .Cast<KTLocalKeyword>().ToArray();
            
            var newKeywords = unduplicateKeywords.Values.ToArray();

            // The merge below compares with string.CompareTo, so it depends on
            // KTLocalKeywordComparer ordering by Keyword in the same way.
            Array.Sort(oldkeywords,new KTLocalKeywordComparer());
            Array.Sort(newKeywords, new KTLocalKeywordComparer());

            List<KTLocalKeyword> duplicateKeywords = new List<KTLocalKeyword>();

            // Merge walk over the two sorted arrays: advance the side with the smaller keyword,
            // and on a match record the new keyword and advance both. With old [a, c, d] and new
            // [b, c], a<b moves i, then b<c moves j, then c=c records c, and the loop ends.
            for (int i = 0, j = 0; i < oldkeywords.Length && j < newKeywords.Length;)
            {
                if (newKeywords[j].Keyword.CompareTo(oldkeywords[i].Keyword) > 0) i++;
                else if (newKeywords[j].Keyword.CompareTo(oldkeywords[i].Keyword) < 0) j++;
                else
                {
                    duplicateKeywords.Add(newKeywords[j]);
                    ++i;
                    ++j;
                }   
            }
            
            foreach (var dupKeyword in duplicateKeywords)
            {
                // Removed by text, so each recorded match drops exactly one dictionary entry.
                unduplicateKeywords.Remove(dupKeyword.Keyword);
            }
            return unduplicateKeywords.Values;
        }

        public static IEnumerable<KTLocalKeyword> FilterTooLongKeywords(IEnumerable<KTLocalKeyword> keywords)
        {
            List<KTLocalKeyword> validKeyword = new List<KTLocalKeyword>();

            // A null or empty input yields an empty list. Otherwise a keyword is kept only when
            // ValidateKeywordMaxLength returns true.
            if (keywords == null || keywords.Count() <= 0)
                return validKeyword;
            foreach (KTLocalKeyword keyword in keywords)
            {
                
                if (KTObjectValidation.ValidateKeywordMaxLength(keyword.Keyword))
                    validKeyword.Add(keyword);

            }

            return validKeyword;
        }

        /// <summary>
        /// 将已下载的任务转化为任务词的三级结构。存在转换识别失败的情况。
        /// </summary>
        public static IEnumerable<KTCategory> ConvertPhoenixCampaignToKTCategory(IEnumerable<SEMObjectBase> camps)
        {
            // Null or empty input returns null here, not an empty list as the other helpers do.
            if (camps == null || camps.Count() == 0)
                return null;

            List<KTCategory> categories = new List<KTCategory>();

            foreach (SEMObjectBase camp in camps)
            {
                // A campaign with a blank or whitespace-only name is skipped together with all its
                // ad groups. Kept names are used untrimmed.
                if (string.IsNullOrEmpty(camp.Name) || string.IsNullOrEmpty(camp.Name.Trim())) continue;
               
                KTCategory category = KTObjectUtil.CreateKTCategory(camp.Name);
                
                foreach (SEMObjectBase adgroup in camp.Children)
                {
                    // Blank ad groups are skipped the same way, along with their keywords.
                    if (string.IsNullOrEmpty(adgroup.Name) || string.IsNullOrEmpty(adgroup.Name.Trim())) continue;
                    KTSecondCategory secCategory = KTObjectUtil.CreateKTSecondCategory(adgroup.Name);

                    // Each ad group is cast directly to PhoenixAdGroup and throws if it is another
                    // type. An order item that is not a PhoenixOrderItem gives null from the
                    // as-cast, so reading Keyword throws.
                    foreach (SEMOrderItemBase keyword in ((PhoenixAdGroup)adgroup).Keywords)
                    {   
                        var key = (keyword as PhoenixOrderItem).Keyword;
                        // Empty keywords are skipped, but repeated keywords within one ad group
                        // are all kept.
                        if (string.IsNullOrEmpty(key))
                            continue;

                        KTLocalKeyword kk = KTObjectUtil.CreateKTKeyword(key);
                        secCategory.Children.Add(kk);
                    }

                    // Ad groups and campaigns are added even when they end up with no children.
                    category.Children.Add(secCategory);
                }

                categories.Add(category);
            }
            return categories;
        }

        /// <summary>
        /// 将已下载的关键词转化为本地关键词
        /// </summary>
        public static IEnumerable<KTLocalKeyword> ConvertPhoenixKeywordToKTKeyword(IEnumerable<SEMObjectBase> keywords)
        {
            List<KTLocalKeyword> ktkeywords=new List<KTLocalKeyword>();

            // Null input gives an empty list. Empty keyword text is not filtered here, and a
            // non-PhoenixOrderItem element throws when Keyword is read.
            if (keywords != null)
            {
                foreach (SEMObjectBase keyword in keywords)
                {
                    PhoenixOrderItem item = keyword as PhoenixOrderItem;
                    ktkeywords.Add(KTObjectUtil.CreateKTKeyword(item.Keyword));
                }
            }
            return ktkeywords;
        }    
    }
    }
