using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KR;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Keyword recommendation of the editor: runs a seed-word query for the current account and
    /// keeps its last results, and holds the keywords chosen from the results so far.
    /// </summary>
    public class KRController
    {
        private static readonly KRController controller = new KRController();

        private readonly List<string> dictSelectedKeywords = new List<string>();
        private readonly Dictionary<string, KRUserResult> dicSelectedKeywordKRUserResult = new Dictionary<string, KRUserResult>();

        private KRController()
        {
        }

        public static KRController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// The results of the last successful query; null after any other outcome.
        /// </summary>
        public KRUserResult[] KeywordQueryResult { get; private set; }

        /// <summary>
        /// The region codes the queries are limited to; null queries all regions.
        /// </summary>
        public int[] SearchRegion { get; set; }

        /// <summary>
        /// The keywords chosen so far, in the order chosen.
        /// </summary>
        public List<string> DictSelectedKeywords
        {
            get { return dictSelectedKeywords; }
        }

        /// <summary>
        /// The recommendation result behind each chosen keyword, where it came from one.
        /// </summary>
        public Dictionary<string, KRUserResult> DicSelectedKeywordKRUserResult
        {
            get { return dicSelectedKeywordKRUserResult; }
        }

        /// <summary>
        /// Queries recommendations for the seed words. No words, or a query answered with
        /// nothing, is NoResult; a rejected password is FailedWithErrorPSd, as is having no
        /// current account.
        /// </summary>
        public KRQueryResultType KeywordQuery(string[] queryWords)
        {
            if (queryWords == null || queryWords.Length == 0)
            {
                KeywordQueryResult = null;
                return KRQueryResultType.NoResult;
            }
            KRQueryResultType resultType = KRQueryResultType.Successed;
            KRUserResult[] results = null;
            try
            {
                SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                if (account == null)
                {
                    resultType = KRQueryResultType.FailedWithErrorPSd;
                }
                else
                {
                    KRUserQuery query = KRKeywordDataManager.Instance.CreateKRUserQuery();
                    query.UserSeedFilter.MatchType = KRQueryUtil.KRQueryMatchType;
                    query.UserSeedFilter.MatchTypeSpecified = true;
                    query.UserSeed.Keyword = queryWords;
                    if (SearchRegion != null)
                    {
                        query.UserSeedFilter.SearchRegion = SearchRegion;
                    }
                    results = KRKeywordDataManager.Instance.GetKRUserResults(account, query);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                resultType = ex is SEMObjectOnlineServiceErroPSDException
                    ? KRQueryResultType.FailedWithErrorPSd
                    : KRQueryResultType.Failed;
            }
            if (resultType == KRQueryResultType.Successed && (results == null || results.Length == 0))
            {
                resultType = KRQueryResultType.NoResult;
            }
            KeywordQueryResult = resultType == KRQueryResultType.Successed ? results : null;
            return resultType;
        }

        /// <summary>
        /// The chosen keywords without their match marks ([..] or ".."), blank ones left out and
        /// each word once, for grouping.
        /// </summary>
        public string[] GetSelectParseKeyword(string[] keywords)
        {
            if (keywords == null)
            {
                return new string[0];
            }
            com.phoenix.v2.KeywordTypeMatchType matchType;
            return keywords
                .Select(x => KRUtil.ParseKeyword(x, out matchType))
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct()
                .ToArray();
        }
    }
}
