/*
 * Keeps the state behind the assembled word list: the words themselves, one display row per word
 * with an optional PV, the set of words the user selected, and a cache of PV values by word. The
 * cache is filled through AddWordsPV and is not cleared when SetAssembleWordsData sets a new list,
 * so values found earlier are reused. UpdateAssembleWordsData copies cached values into rows that
 * have none, so it must follow both SetAssembleWordsData and any PV download. RemoveSelectedWords
 * needs a list to have been set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 组词中词的选择功能的模型。
    /// </summary>
    public class WordsSelectionModel
    {
        private List<WordDataElement> _assembleWordsData = null;    // 组词列表。DataGridView中的各项。
        private List<string> _assembleWords = null;     // 由组词生成的所有词。

        /// <summary>
        /// 用户选择的词。
        /// </summary>
        public HashSet<string> SelectedWords { get { return _selectedWords; } }

        /// <summary>
        /// 重设用户选择的词。
        /// </summary>
        public void AssignSelectedWords(IEnumerable<string> rowWords)
        {
            // Replaces the selection with the trimmed, non-blank rows, and duplicates collapse in
            // the set.
            _selectedWords.Clear();
            _selectedWords.UnionWith(AssembleWordsUtility.ToAvailableWords(rowWords));
        }

        /// <summary>
        /// 获得组词中尚未选择的词的个数。
        /// </summary>
        public int GetUnSelectedWordsCount()
        {
            return GetUnSelectedWordsCount(_assembleWords);
        }

        /// <summary>
        /// 获得words中尚未选择的词的个数。
        /// </summary>
        private int GetUnSelectedWordsCount(IEnumerable<string> words)
        {
            if(words == null || words.Count() == 0)
            {
                return 0;
            }

            // Every occurrence is counted, so a word listed twice and not selected counts twice.
            return words.Where(w => !_selectedWords.Contains(w)).Count();
        }

        /// <summary>
        /// words中是否有尚未选择的词。
        /// </summary>
        public bool HasNoSelectedWords(IEnumerable<string> words)
        {
            // True when at least one word in words is not selected, and false for an empty
            // sequence.
            return words.Any(w => !_selectedWords.Contains(w));
        }

        /// <summary>
        /// 设置组词词表（用于筛选词、删除词功能）。
        /// 只重置_assembleWordsData和_assembleWords。
        /// </summary>
        public void SetAssembleWordsData(IEnumerable<string> words)
        {
            // Both lists keep input order and duplicates, and every row starts with a null PV. The
            // selection and PV cache are left as they are. words is enumerated twice, once for
            // each list.
            _assembleWords = new List<string>(words);
            _assembleWordsData = new List<WordDataElement>();
            foreach (string s in words)
            {
                WordDataElement e = new WordDataElement(s);
                _assembleWordsData.Add(e);
            }
        }

        /// <summary>
        /// 获得组词数据。
        /// </summary>
        public List<WordDataElement> GetAssembleWordsData()
        {
            // Returns the stored list itself, so the caller and this model both see any change to
            // its rows, including PV updates made here.
            return _assembleWordsData;
        }

        /// <summary>
        /// 更新组词的词数据（主要是PV）。用缓存中的PV填充尚无PV的词。
        /// </summary>
        public void UpdateAssembleWordsData()
        {
            if (_assembleWordsData != null)
            {
                int pv;
                // A row that already has a PV keeps it, even if the cache holds a different value.
                foreach (WordDataElement w in _assembleWordsData)
                {
                    // 尚无PV且缓存中已有时更新。
                    if (!w.PV.HasValue && TryGetPV(w.Keyword, out pv))
                    {
                        w.PV = pv;
                    }
                }
            }
        }

        /// <summary>
        /// 获得组词中尚未查询PV的词。
        /// </summary>
        public IEnumerable<string> GetNonPvWords()
        {
            if(_assembleWords == null)
            {
                return null;
            }

            // The query is deferred and checks the cache when enumerated, so words cached after
            // this call returns are skipped if the result is enumerated later.
            return _assembleWords.Where(w => !_wordsPVCache.ContainsKey(w));
        }

        /// <summary>
        /// 是否有任意组词中尚未查询PV。
        /// </summary>
        public bool HasAnyNonPvWords()
        {
            if (_assembleWords == null)
            {
                return false;
            }

            return _assembleWords.Any(w => !_wordsPVCache.ContainsKey(w));
        }

        /// <summary>
        /// 删除已经选择的词和组词中选词列表数据。
        /// </summary>
        public void RemoveSelectedWords()
        {
            // 重排列表
            _assembleWordsData = _assembleWordsData.Where(w => !_selectedWords.Contains(w.Keyword)).ToList();
            // Every copy of a selected word is removed. The selection is cleared only after both
            // filters, since both read it.
            _assembleWords = _assembleWords.Where(w => !_selectedWords.Contains(w)).ToList();

            // 清单。
            _selectedWords.Clear();
        }

        /// <summary>
        /// 增加词的PV项目。
        /// </summary>
        public void AddWordsPV(string word, int pv)
        {
            // The first value stored for a word is kept, and later values for the same word are
            // ignored.
            if (!_wordsPVCache.ContainsKey(word))
            {
                _wordsPVCache.Add(word, pv);
            }
        }

        /// <summary>
        /// 试图获得词的pv参数。返回是否获得。
        /// </summary>
        public bool TryGetPV(string word, out int pv)
        {
            return _wordsPVCache.TryGetValue(word, out pv);
        }

        /// <summary>
        /// 是否包含词的PV信息。
        /// </summary>
        public bool ContainsPV(string word)
        {
            return _wordsPVCache.ContainsKey(word);
        }

        /// <summary>
        /// Created once and never replaced; members only clear or refill it.
        /// </summary>
        private HashSet<string> _selectedWords = new HashSet<string>();                 // 用户选择的关键词。
        // 查询过的词的PV缓存。
        Dictionary<string, int> _wordsPVCache = new Dictionary<string, int>();

    }
}
