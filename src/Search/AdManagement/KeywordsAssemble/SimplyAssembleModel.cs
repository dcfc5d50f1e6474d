/*
 * Holds left, middle and right word sets for core plus extension assembly, and produces every
 * concatenation in that order through AssembleWordsUtility. Each Assign method clears its set and
 * refills it with trimmed, non-blank input, duplicates removed, keeping the same HashSet object.
 * Empty sets are skipped, so any two non-empty sets are enough: left {a}, an empty middle and
 * right {x, y} give ax and ay. With fewer than two non-empty sets the count is 0 and the word list
 * is null.
 */
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 核心+扩展组词的Model。
    /// </summary>
    public class SimplyAssembleModel : AssembleModelBase
    {
        private HashSet<string> _leftWords = new HashSet<string>();
        private HashSet<string> _middleWords = new HashSet<string>();
        private HashSet<string> _rightWords = new HashSet<string>();

        public bool IsAllEmpty()
        {
            return _leftWords.Count == 0 && _middleWords.Count == 0 && _rightWords.Count == 0;
        }

        public HashSet<string> LeftWords { get { return _leftWords; } }
        public HashSet<string> MiddleWords { get { return _middleWords; } }
        public HashSet<string> RightWords { get { return _rightWords; } }

        public void AssignLeftWords(IEnumerable<string> rowWords)
        {
            _leftWords.Clear();
            _leftWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rowWords));
        }

        public void AssignMiddleWords(IEnumerable<string> rowWords)
        {
            _middleWords.Clear();
            _middleWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rowWords));
        }

        public void AssignRightWords(IEnumerable<string> rowWords)
        {
            _rightWords.Clear();
            _rightWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rowWords));
        }

        public override int GetAssembledWordsCount()
        {
            // Sizes 2, 1 and 3 give 6 words, and an empty set is left out of the product.
            return AssembleWordsUtility.GetSetsAssembleWordsCount(new HashSet<string>[] { _leftWords, _middleWords, _rightWords });
        }

        public override IEnumerable<string> GetAssembleWords()
        {
            return AssembleWordsUtility.GetSetsAssembleWords(new HashSet<string>[] { _leftWords, _middleWords, _rightWords });
        }
    }
}
