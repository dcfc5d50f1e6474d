/*
 * Works out text edits for a word list box when several words are added or removed at once, and
 * returns whether anything changes. Adding yields only the text to append to the box, while
 * removing yields the whole new text. Both use Environment.NewLine as the line separator and
 * compare words exactly, without trimming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// "词表"TextBox中文本内容处理辅助类。
    /// 封装了删除多个词、增加多个词所引起的文本内容输入框中的文本处理。
    /// </summary>
    public static class ContentTextProcessor
    {
        /// <summary>
        /// 查询添加多个词时实际需要追加的文本。
        /// </summary>
        /// <param name="addingWords">将要添加的词。</param>
        /// <param name="existentWords">已经存在的词。</param>
        /// <param name="rawText">用户原始的文本。</param>
        /// <param name="needAppendedText">需要添加的文本。</param>
        /// <returns>结果表示是否需要追加。</returns>
        public static bool QueryNeededTextWhenAddingMultiWords(IEnumerable<string> addingWords,
            HashSet<string> existentWords, string rawText, out string needAppendedText)
        {
            // This is a deferred filter. Words repeated within addingWords are not collapsed, so
            // every copy gets appended.
            IEnumerable<string> actuallyAddingWords = addingWords.Where(w => !existentWords.Contains(w));

            if (actuallyAddingWords == null || actuallyAddingWords.Count() == 0)
            {
                needAppendedText = string.Empty;
                return false;
            }
            else
            {
                StringBuilder sb = new StringBuilder();

                // A leading line break is added only when the existing text is non-empty and does
                // not already end with one, so the first new word starts its own line. For
                // example, rawText "a", adding a, b, c with {a} existing gives a newline, b, a
                // newline, c.
                if (!string.IsNullOrEmpty(rawText) && !rawText.EndsWith(Environment.NewLine))
                {
                    sb.Append(Environment.NewLine);
                }
                sb.Append(string.Join(Environment.NewLine, actuallyAddingWords.ToArray()));
                needAppendedText = sb.ToString();
                return true;
            }
        }

        public static bool QueryResultTextWhenRemovingMultiWords(IEnumerable<string> removingWords, HashSet<string> existentWords, string rawText, out string resultText)
        {
            // False is returned and nothing changes when no removing word is in existentWords,
            // which includes an empty removingWords.
            if (removingWords.All(w => !existentWords.Contains(w)))
            {
                resultText = string.Empty;
                return false;
            }
            else
            {
                HashSet<string> removingWordsSet = new HashSet<string>(removingWords);

                // StringSplitOptions.None keeps blank lines. A line is dropped only when it equals
                // a removing word exactly, whether or not that word was in existentWords; lines a,
                // b, blank, c with b removed give a, blank, c.
                string[] editedLines = rawText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).
                    Where(w => !removingWordsSet.Contains(w)).ToArray();

                // 重做文本。
                resultText = string.Join(Environment.NewLine, editedLines);

                return true;
            }
        }
    }
}
