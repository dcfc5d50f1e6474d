using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// Word list helpers of the search-term report's keyword and negative word panels.
    /// </summary>
    public static class STReportUtil
    {
        /// <summary>
        /// The trimmed, non-empty, distinct lines of the box go to words; returns their number.
        /// </summary>
        public static int GetValidInputLine(string[] lines, ref List<string> words)
        {
            words = (lines ?? new string[0]).Select(x => x.Trim()).Where(x => x.Length > 0).Distinct().ToList();
            return words.Count;
        }

        /// <summary>
        /// The target's word list after adding the picked words: its existing words (lowercased by the
        /// caller; null for none) followed by the picked words it lacks (compared lowercased). The list is
        /// stored under keyID in validWords, savedNum is set to the number of words added, and the length
        /// of the list is returned.
        /// </summary>
        public static int GetValidNegativeWords(List<string> existWords, List<string> inputWords, ref Dictionary<long, List<string>> validWords, long keyID, ref int savedNum)
        {
            List<string> words = existWords == null ? new List<string>() : new List<string>(existWords);
            HashSet<string> present = new HashSet<string>(words);
            int added = 0;
            foreach (string word in inputWords ?? new List<string>())
            {
                if (present.Add(word.ToLower()))
                {
                    words.Add(word);
                    added++;
                }
            }
            validWords[keyID] = words;
            savedNum = added;
            return words.Count;
        }
    }
}
