/*
 * Holds the core words and price words for core plus price assembly, and produces their
 * combinations through AssembleWordsUtility, core word first and price word second with no space
 * between. Each Assign method replaces a set's contents with the trimmed, non-blank, deduplicated
 * input while keeping the same HashSet object, so references taken from BaseWords or PriceWrods
 * stay current. If either set is empty, no combination is possible: the count is 0 and the word
 * list is null.
 */
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 核心+多价格组词的Model。
    /// </summary>
    public class PriceWordsAssembleModel : AssembleModelBase
    {
        private HashSet<string> _baseWords = new HashSet<string>();
        private HashSet<string> _priceWords = new HashSet<string>();

        /// <summary>
        /// True only when both sets are empty, though one empty set already gives no combinations.
        /// </summary>
        public bool IsAllEmpty()
        {
            return _baseWords.Count == 0 && _priceWords.Count == 0;
        }

        public HashSet<string> BaseWords { get { return _baseWords; } }
        public HashSet<string> PriceWrods { get { return _priceWords; } }

        public void AssignBaseWords(IEnumerable<string> rawWords)
        {
            _baseWords.Clear();
            _baseWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rawWords));
        }

        public void AssignPriceWords(IEnumerable<string> rawWords)
        {
            _priceWords.Clear();
            _priceWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rawWords));
        }

        /// <summary>
        /// 获得组词后的数量。
        /// </summary>
        public override int GetAssembledWordsCount()
        {
            // Product of the two sizes: 2 core words and 3 price words give 6.
            return AssembleWordsUtility.GetSetsAssembleWordsCount(new HashSet<string>[] { _baseWords, _priceWords });
        }

        public override IEnumerable<string> GetAssembleWords()
        {
            return AssembleWordsUtility.GetSetsAssembleWords(new HashSet<string>[] { _baseWords, _priceWords });
        }
    }
}
