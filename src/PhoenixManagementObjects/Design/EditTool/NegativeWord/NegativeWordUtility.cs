/*
 * Helpers for batch-editing negative and exact negative keywords over SEMObjectNegativeWordEntity
 * items. They find the words common to every entity ignoring case, strip those to get each
 * entity's remainder, and write the new lists. New lists are either one shared sorted array or
 * each entity's remainder merged with the given words. The two word kinds follow the same path
 * through separate properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design.Utils;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.NegativeWord
{
    public static class NegativeWordUtility
    {
        public static HashSet<string> GetCommonNegativeWords(List<SEMObjectNegativeWordEntity> entities)
        {
            //排序确保 Where Match， 使速度提升
            var collection = entities.OrderBy(e => e.OriginalNegativeWords.Length).Select(e => e.OriginalNegativeWords);

            // The set is case-insensitive, so "Shoe" and "shoe" count as the same common word.
            HashSet<string> commonWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            collection.GetCommonDataCollection(commonWords);

            return commonWords;
        }

        public static HashSet<string> GetCommonExactNegativeWords(List<SEMObjectNegativeWordEntity> entities)
        {
            //排序确保 Where Match， 使速度提升
            var collection = entities.OrderBy(e => e.OriginalExactNegativeWords.Length).Select(e => e.OriginalExactNegativeWords);

            HashSet<string> commonWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            collection.GetCommonDataCollection(commonWords);

            return commonWords;
        }
        
        public static string[] GetRemainingWords(string[] originalWords, HashSet<string> commonWords)
        {
            // A null or empty common set returns the original array instance itself, not a copy.
            if (commonWords == null || commonWords.Count == 0)
            {
                return originalWords;
            }

            return originalWords.GetRemainingDataCollection(commonWords).ToArray();
        }

        public static string[] GetUnionWords(string[] remainingWords, IEnumerable<string> commonWords)
        {
            if (commonWords == null || commonWords.Count() == 0)
            {
                return remainingWords;
            }

            // Union is case-sensitive, so case variants survive it; after sorting, the
            // case-insensitive Distinct keeps whichever spelling comes first.
            return remainingWords.Union(commonWords).OrderBy(w => w).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }
        
        public static void SetNewNegativeWords(List<SEMObjectNegativeWordEntity> entities, IEnumerable<string> words, bool isReplaceAll)
        {
            if (isReplaceAll)
            {
                // Sorted once, and the same array instance is handed to every entity.
                var newWords = words.OrderBy(w => w).ToArray();
                foreach (var entity in entities)
                {
                    entity.SetNewNegativeWordsArray(newWords);
                }
            }
            else
            {
                // Merge mode reads each entity's Remaining lists, so the matching SetRemaining
                // method must already have run on every entity.
                foreach (var entity in entities)
                {
                    entity.UnoinNewNegativeWords(words);
                }
            }
        }

        public static void SetNewExactNegativeWords(List<SEMObjectNegativeWordEntity> entities, IEnumerable<string> words, bool isReplaceAll)
        {
            if (isReplaceAll)
            {
                var newWords = words.OrderBy(w => w).ToArray();
                foreach (var entity in entities)
                {
                    entity.SetNewExactNegativeWordsArray(newWords);
                }
            }
            else
            {
                foreach (var entity in entities)
                {
                    entity.UnoinNewExactNegativeWords(words);
                }
            }
        }
    }
}
