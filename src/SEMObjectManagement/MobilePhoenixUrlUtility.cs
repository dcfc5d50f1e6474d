/*
 * Writes URL values onto keywords one at a time, pairing the nth keyword with the nth value. Each
 * property name is first mapped through the keyword property-update helper before the object
 * manager writes it.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 用于处理移动下URL相关操作
    /// </summary>
    public static class MobilePhoenixUrlUtility
    {
        /// <summary>
        /// 批量更新关键词的到访URL
        /// </summary>
        /// <param name="needUpdateKeywords"></param>
        /// <param name="urlPropertyName"></param>
        /// <param name="urlValues"></param>
        public static void UpdateKeywordsUrl(IEnumerable<SEMObjectBase> needUpdateKeywords,
            string urlPropertyName, IEnumerable<string> urlValues)
        {
            PhoenixKeywordPropertyUpdate updateObj = new PhoenixKeywordPropertyUpdate();
            SEMObjectBase transformSemObj;
            var urlItor = urlValues.GetEnumerator();
            string transformPropertyName;
            foreach (PhoenixOrderItem keyword in needUpdateKeywords)
            {
                // Pairing stops when the values run out. Extra keywords stay unchanged, and extra
                // values are ignored.
                if (urlItor.MoveNext())
                {
                    // The property name is translated for each keyword, and the translated name is
                    // the one passed to UpdateObject.
                    updateObj.TryTransformPropertyName(keyword, out transformSemObj, urlPropertyName,
                        out transformPropertyName);
                    SEMObjectManagementManager.Manager.UpdateObject(keyword, transformPropertyName, urlItor.Current);
                }
            }
        }
    }
}
