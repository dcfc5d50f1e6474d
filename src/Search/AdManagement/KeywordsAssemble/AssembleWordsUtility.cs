/*
 * Offers static helpers for keyword assembly. They clean text from input boxes into word lists,
 * count and list every concatenation across several word sets, keep one input box focused, and
 * load a list of price words embedded in the assembly. GetSetsAssembleWordsCount and
 * GetSetsAssembleWords both skip null or empty sets and need at least two non-empty ones. The
 * count is the product of the set sizes, and the listing walks the sets in order, so words of the
 * first set form each prefix. The price word list is read once and kept in a static field for
 * later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.Presentation.EditorControl;
using System.IO;
using System.Reflection;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 组词相关的辅助方法。
    /// </summary>
    public class AssembleWordsUtility
    {
        // 组词最大限制
        public const int MAX_ASSEMBLE_WORDS_COUNT = 5000;
        /// <summary>
        /// Caps how many leading words SetAssembleWords sends for the first PV download.
        /// </summary>
        public const int MAX_START_QUERY_PV_WORDS_COUNT = 500;
        public const int MAX_SELECTED_WORDS_COUNT = 5000;

        // 比例字串的文件路径。
        private const string PRICE_WORDS_FILE_PATH = "GarveRel.Search.AdManagement.KeywordsAssemble.PriceWords.txt";

        // 全部比例词。
        private static string[] s_priceWordsArray;

        #region 设置输入框焦点等
        /// <summary>
        /// 在词输入框列表中，将焦点切换到正确的地方：当前输入框获得焦点时，其他输入框失去焦点。
        /// </summary>
        /// <param name="allListTextBoxes">所有需要切换焦点的输入框</param>
        /// <param name="theListTextBox">当前有焦点的输入框</param>
        public static void SwitchListTextBoxFocus(IEnumerable<ListTextBox> allListTextBoxes, ListTextBox theListTextBox)
        {
            // Nothing happens when the given box is not focused. Otherwise every other box,
            // compared by reference, is set unfocused, so only the given box keeps focus.
            if (theListTextBox.IsTextFocused)   // 新的输入框获得了焦点。其他输入框失去焦点。
            {
                foreach (ListTextBox ltx in allListTextBoxes)
                {
                    if (ltx != theListTextBox)
                    {
                        ltx.IsTextFocused = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获得有效行。
        /// </summary>
        public static List<string> GetAvailableLines(string text)
        {
            string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            List<string> availableLines = new List<string>();

            foreach (string line in lines)
            {
                string trimmedLine = line.Trim();
                // Lines are split only on the full Environment.NewLine sequence, and lines holding
                // only whitespace are dropped after trimming. For example, " a ", a blank line and
                // "b" give "a" and "b".
                if (!string.IsNullOrEmpty(trimmedLine))
                {
                    availableLines.Add(trimmedLine);
                }
            }

            return availableLines;
        }

        /// <summary>
        /// 从TXT字符串中获得有效的词列表。
        /// </summary>
        /// <remarks>
        /// 每行取第1个制表符之前的部分作为词；没有制表符时整行作为词。
        /// </remarks>
        public static List<string> GetAvailableWords(string rawText)
        {
            // 最后这个组合词词表。
            List<string> assembledWords = new List<string>();

            // 以行为单位的词。
            string[] byLine = rawText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            string key;

            foreach (string line in byLine)
            {
                // 找到第1个制表符。（用第1个制表符切分词）
                int firstTabIndex = line.IndexOfAny(new char[] { '\t' });

                // A line such as "shoes" followed by a tab and "120" yields "shoes". A line that
                // starts with a tab yields an empty key, which is skipped below. Duplicate words
                // are kept.
                if (firstTabIndex != -1)
                {
                    key = line.Substring(0, firstTabIndex);                    
                }
                else
                {
                    key = line;
                }
                // Cleaning comes after the tab split, so quotes or brackets in the first column
                // are removed: "[red shoes]" followed by a tab and other text gives "red shoes".
                key = TrimWordText(key);
                if (!string.IsNullOrEmpty(key)) assembledWords.Add(key);
            }
            return assembledWords;
        }

        /// <summary>
        /// 清除词中的引号、括号等符号及两头的空白。
        /// </summary>
        private static string TrimWordText(string word)
        {
            // Each listed mark is removed wherever it occurs, not only at the ends, and
            // surrounding whitespace is trimmed afterwards; "【a】 b" gives "a b".
            return word.Replace("\"", string.Empty).
                Replace("“", string.Empty).Replace("”", string.Empty).
                Replace("【", string.Empty).Replace("】", string.Empty).
                Replace("[", string.Empty).Replace("]", string.Empty).
                Trim();
        }

        /// <summary>
        /// 集合是否有效（非空）。
        /// </summary>
        private static bool IsSetAvailable(HashSet<string> set)
        {
            return set != null && set.Count > 0;
        }

        /// <summary>
        /// True only when at least two sets are non-null and non-empty, since one usable set cannot
        /// form a combined word.
        /// </summary>
        private static bool IsAvailableSetsCountEnough(IEnumerable<HashSet<string>> sets)
        {
            int availableCount = 0;
            foreach (HashSet<string> set in sets)
            {
                availableCount += IsSetAvailable(set) ? 1 : 0;
            }

            return availableCount > 1;
        }

        /// <summary>
        /// 计算将一个“集合的集合”中所可能组合的词个数。
        /// </summary>
        public static int GetSetsAssembleWordsCount(IEnumerable<HashSet<string>> sets)
        {
            // Null and empty sets are left out of the product, so sizes 3, 0 and 5 give 15. With
            // fewer than two usable sets the result is 0.
            if (!IsAvailableSetsCountEnough(sets))
            {
                return 0;
            }

            int count = 1;
            foreach (HashSet<string> set in sets)
            {
                if(IsSetAvailable(set))
                {
                    count *= set.Count;
                }
            }

            return count;
        }

        /// <summary>
        /// 将一个“集合的集合”中所可能组合的词列举出来。中间不需要空格。
        /// 第k个集合的每个词分别接到已组合的词后面，比如S1～S3各有3、3和5个词，则组合词从3到3×3=9，再到9×5=45。
        /// </summary>
        public static IEnumerable<string> GetSetsAssembleWords(IEnumerable<HashSet<string>> sets)
        {
            // Returns null, not an empty list, when fewer than two sets are usable, so callers
            // must check for null.
            if (!IsAvailableSetsCountEnough(sets))
            {
                return null;
            }

            // Only usable sets are kept, so an empty middle set is skipped and the outer sets join
            // directly.
            List<HashSet<string>> setsList = new List<HashSet<string>>();
            foreach (HashSet<string> set in sets)
            {
                if(IsSetAvailable(set))
                {
                    setsList.Add(set);
                }
            }

            if(setsList.Count <= 1)
            {
                throw new Exception();
            }

            List<string> assembleWordsList = new List<string>();

            // Results are not deduplicated: different splits such as "a" + "bc" and "ab" + "c"
            // both yield "abc".
            AssembledWords(setsList, 0, string.Empty, ref assembleWordsList);

            return assembleWordsList;
        }

        /// <summary>
        /// 组合词（递归算法）。
        /// </summary>
        private static void AssembledWords(List<HashSet<string>> setsList, int deep, string AssembledText, ref List<string> assembledWords)
        {
            // 递归停止。（比如1个集合的情况）
            if (deep >= setsList.Count)
            {
                return;
            }

            HashSet<string> set = setsList[deep];

            // The walk is depth-first. Each word of set deep is appended to the prefix and the
            // next set is tried, and only the last set adds finished words. For example, {a, b}
            // then {x, y} give ax, ay, bx, by. Order within a set follows HashSet enumeration.
            if (deep == setsList.Count - 1)  // 最后的词组了。
            {
                foreach (string s in set)
                {
                    assembledWords.Add(AssembledText + s);
                }
            }
            else
            {
                foreach (string s in set)
                {
                    AssembledWords(setsList, deep + 1, AssembledText + s, ref assembledWords);
                }
            }
        }

        /// <summary>
        /// 将框中行整理成有效集合。
        /// </summary>
        public static IEnumerable<string> ToAvailableWords(IEnumerable<string> rowWords)
        {
            // This is a deferred query that trims each row and drops blank ones but keeps
            // duplicates. The models pass it to HashSet.UnionWith, which removes them.
            return rowWords.Select(w => w.Trim()).Where(w => !string.IsNullOrEmpty(w));
        }

        /// <summary>
        /// 获得比例词数组。
        /// </summary>
        public static string[] GetPriceWordsArray()
        {
            // The resource is read and split only on the first call, and later calls return the
            // same array. Entries are not trimmed.
            if (s_priceWordsArray == null)
            {
                string allPriceText = GetPriceFileAllText();
                s_priceWordsArray = allPriceText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }

            return s_priceWordsArray;
        }

        /// <summary>
        /// 获得比例词的全部文本。
        /// </summary>
        private static string GetPriceFileAllText()
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            // PRICE_WORDS_FILE_PATH is the name of a manifest resource in this assembly, not a
            // path on disk.
            using (StreamReader sr = new StreamReader(currentAssembly.GetManifestResourceStream(PRICE_WORDS_FILE_PATH)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
