/*
 * Holds small string helpers: one trims a single pair of enclosing quote or bracket marks, and one
 * builds a default file name from the current user and today's date.
 */
using System;

using System.Text.RegularExpressions;

using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
   public class TextUtil
    {
        /// <summary>
        /// Only a word that both opens and closes with a matching pair is changed; for example,
        /// "abc" or [abc] becomes abc, while [abc is returned unchanged because the pattern fails
        /// to match.
        /// </summary>
        public static string RemoveMatchPattern(string word)
        {
            if (word.StartsWith("\""))
            {
                word = Regex.Replace(word, "^\"(.*)\"$", @"$1");
            }

            else if (word.StartsWith("“"))
            {
                word = Regex.Replace(word, "^“(.*)”$", @"$1");
            }
            else if (word.StartsWith("["))
            {
                word = Regex.Replace(word, "^[[](.*)[]]$", @"$1");
            }
            else if (word.StartsWith("【"))
            {
                word = Regex.Replace(word, @"^[【](.*)[】]$", @"$1");
            }
            return word;
        }
        public static string GetDefaultFileName()
        {
            string account = ((SEMObjectBase)KTObjectManagementManager.Manager.CurrentUser).Name;

            // The date is local time, formatted as eight digits in year, month, day order.
            return account + "_" + DateTime.Now.Date.ToString("yyyyMMdd");
        }
    }
}
