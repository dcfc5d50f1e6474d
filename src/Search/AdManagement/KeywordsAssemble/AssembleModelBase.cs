using System.Collections.Generic;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 组词Model的基类: 每种组词方式给出组词后的词及其数量。
    /// </summary>
    public abstract class AssembleModelBase
    {
        /// <summary>
        /// 获得组词后的数量。
        /// </summary>
        public abstract int GetAssembledWordsCount();

        /// <summary>
        /// 获得组词后的词。
        /// </summary>
        public abstract IEnumerable<string> GetAssembleWords();
    }
}
