/*
 * Represents one web request that fetches attributes for a group of words under a given account.
 * TryDoOnlineWork sends the words and attribute type to OnlineService.GetKRGAttributeByWord. A
 * non-null reply is appended to WordsAttrs and reported as success, and a null reply as failure.
 * WordsAttrs starts empty and nothing here clears it, so each successful run adds to it.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.PhoenixManagementObjects.KT;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 查询关键词属性的任务。
    /// </summary>
    class QueryKwAttrsTask : WebTaskBase
    {
        private List<string> _words;
        private int _attributeType;

        private SEMAccountBase _account;    // 当前账户

        public QueryKwAttrsTask(SEMAccountBase account, List<string> words, int attributeType)
        {
            _account = account;
            // The list is stored as the same reference that was passed in.
            _words = words;

            WordsAttrs = new List<KeywordAttr>();
            _attributeType = attributeType;
        }

        public List<KeywordAttr> WordsAttrs { get; private set; }

        protected override bool TryDoOnlineWork()
        {
            KeywordAttr[] kwAttrs = OnlineService.GetKRGAttributeByWord(_account, _words.ToArray(), _attributeType);

            if(kwAttrs != null)
            {
                WordsAttrs.AddRange(kwAttrs);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
