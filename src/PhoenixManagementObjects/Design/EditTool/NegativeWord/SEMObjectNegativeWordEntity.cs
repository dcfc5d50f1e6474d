/*
 * Tracks one SEM object's negative and exact negative keywords through a batch edit. The original
 * lists are captured with null turned into empty arrays. Remaining lists come from stripping the
 * shared words through NegativeWordUtility. New lists are set either directly or by merging the
 * remainder with given words, and the Check methods compare original against new with a
 * case-insensitive comparer. The SetRemaining methods must run before the Unoin methods, and a New
 * list must be set before its Check method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design.Utils;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.NegativeWord
{
    public class SEMObjectNegativeWordEntity
    {
        public string[] OriginalNegativeWords { get; private set; }

        public string[] OriginalExactNegativeWords { get; private set; }

        public string[] RemainingNegativeWords { get; private set; }

        public string[] RemainingExactNegativeWords { get; private set; }

        public string[] NewNegativeWords { get; private set; }

        public string[] NewExactNegativeWords { get; private set; }

        public string Name { get; private set; }

        public SEMObjectBase SEMObject { get; private set; }

        public SEMObjectNegativeWordEntity(SEMObjectBase semObj, string[] originalNegativeWords, string[] originalExactNegativeWords)
        {
            SEMObject = semObj;
            // Name is read once here; later renames of the object are not reflected.
            Name = semObj.Name;
            OriginalNegativeWords = originalNegativeWords ?? new string[0];
            OriginalExactNegativeWords = originalExactNegativeWords ?? new string[0];
        }

        public void SetRemainingNegativeWords(HashSet<string> commonWords)
        {
            RemainingNegativeWords = NegativeWordUtility.GetRemainingWords(OriginalNegativeWords, commonWords);
        }

        public void SetRemainingExactNegativeWords(HashSet<string> commonWords)
        {
            RemainingExactNegativeWords = NegativeWordUtility.GetRemainingWords(OriginalExactNegativeWords, commonWords);
        }

        public void SetNewNegativeWords(IEnumerable<string> newWords)
        {
            // Sorts with the default comparer and does not remove duplicates, unlike the merge
            // path.
            NewNegativeWords = newWords.OrderBy(w => w).ToArray();
        }

        public void SetNewExactNegativeWords(IEnumerable<string> newWords)
        {
            NewExactNegativeWords = newWords.OrderBy(w => w).ToArray();
        }

        public void SetNewNegativeWordsArray(string[] newWords)
        {
            // Keeps the caller's array reference, so on the replace-all path every entity shares
            // one array.
            NewNegativeWords = newWords;
        }

        public void SetNewExactNegativeWordsArray(string[] newWords)
        {
            NewExactNegativeWords = newWords;
        }

        public void UnoinNewNegativeWords(IEnumerable<string> commonWords)
        {
            // Overwrites any value left by SetNewNegativeWords; a null RemainingNegativeWords
            // reaches GetUnionWords unchanged.
            NewNegativeWords = NegativeWordUtility.GetUnionWords(RemainingNegativeWords, commonWords);
        }

        public void UnoinNewExactNegativeWords(IEnumerable<string> commonWords)
        {
            NewExactNegativeWords = NegativeWordUtility.GetUnionWords(RemainingExactNegativeWords, commonWords);
        }

        /// <summary>
        /// 检查否定关键词是否修改过
        /// </summary>
        /// <returns></returns>
        public bool CheckNegativeWordsModified()
        {
            // Passes a case-insensitive comparer, so the comparison treats case variants of a word
            // alike.
            return OriginalNegativeWords.CheckModified<string>(NewNegativeWords, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 检查精确否定关键词是否修改过
        /// </summary>
        /// <returns></returns>
        public bool CheckExactNegativeWordsModified()
        {
            return OriginalExactNegativeWords.CheckModified<string>(NewExactNegativeWords, StringComparer.OrdinalIgnoreCase);
        }
    }
}
