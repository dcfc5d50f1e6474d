/*
 * Runs the word file import dialog and, when the user confirms, logs the number of imported words
 * and computes the text to append to an input box, leaving out words already in existentWords. The
 * log call passes 0 when isSimply is true and 1 otherwise. It returns true only when the dialog is
 * confirmed and at least one new word remains; on every other path needAppendedText is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    public class ImportWordsUtility
    {
        public static bool TryImportWords(HashSet<string> existentWords, string rawText, out string needAppendedText, bool isSimply)
        {
            WordsFileImportForm form = new WordsFileImportForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                // importedWords is enumerated once for the log count and again when filtered
                // below.
                IEnumerable<string> importedWords = form.GetImportWords();
                // 记录日志
                var traceUtils = GarveRel.Shared.TraceManage.TraceUtils.GetInstance();
                if (isSimply)
                    traceUtils.TraceAssembly(0, importedWords.Count());
                else
                    traceUtils.TraceAssembly(1, importedWords.Count());

                HashSet<string> priceWords;

                // 基本词的所有内容。
                priceWords = existentWords;

                // Words already in the given existent words are left out of the appended text.
                if (ContentTextProcessor.QueryNeededTextWhenAddingMultiWords(importedWords, priceWords, rawText, out needAppendedText))
                {
                    return true;
                }
            }

            // Reached when the dialog is cancelled or no new word remains, and the out value is
            // reset to empty in both cases.
            needAppendedText = string.Empty;
            return false;
        }
    }
}
