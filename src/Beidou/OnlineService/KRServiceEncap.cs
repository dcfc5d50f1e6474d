/*
 * Wraps the keyword-recommendation proxy for one user and account. The constructor builds a
 * KRService that carries the auth header and timeout. Each public method sends a seed request
 * through CommonUtil.DoFunctionCall, checks the response header on that same proxy, and copies the
 * returned proxy types into Beidou entity types. The check reads ResHeaderValue after the call, so
 * it reflects the most recent call on this instance, and a call and its check must stay paired.
 * Every method turns a null reply into an empty array or an empty response instead of returning
 * null.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;

namespace GarveRel.Beidou.OnlineService
{
    public class KRServiceEncap
    {
        #region 字段
        int _timeout = 0;
        BeidouUser _user;
        BeidouAccount _account;
        /// <summary>
        /// Built once in the constructor and reused by every call; each call overwrites its
        /// ResHeaderValue.
        /// </summary>
        KRService krService;
        #endregion

        #region 构造函数
        public KRServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            krService = GetService();
        }

        /// <summary>
        /// Throws ArgumentException when no user is set, so a wrapper cannot be built without one;
        /// the account is passed to the header builder as given.
        /// </summary>
        KRService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            KRService result = new KRService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion

        /// <summary>
        /// 获取关键词拓展。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public BeidouKRResult[] GetKRBySeed(BeidouKRRequestKey key)
        {
            KRResultType[] krTypes = CommonUtil.DoFunctionCall<KRResultType[]>(() =>
            {
                // The second, third, seventh and eighth arguments are fixed at 0, false, null and
                // null for every seed query; only the keyword, regions, target type and alive days
                // come from the key.
                return krService.getKRBySeed(key.keyword, 0, false, key.regionList, BeidouUtility.QueryInfoTypeConvert(key.targetType), key.aliveDays, null, null);
            });
            // Runs before any conversion, so when the check throws, no result array is built.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, krService.ResHeaderValue, _account);

            // A null reply gives a zero-length array, so the loop is skipped and callers get an
            // empty array instead of null.
            BeidouKRResult[] resultArr = new BeidouKRResult[krTypes == null ? 0 : krTypes.Length];
            for (int i = 0; i < resultArr.Length; i++)
            {
                resultArr[i] = new BeidouKRResult() 
                {
                    word = krTypes[i].word,
                    avgShowCnt = krTypes[i].avgShowCnt,
                    uv = krTypes[i].uv,
                    cmpDegree = krTypes[i].cmpDegree
                };
            }

            return resultArr;
        }

        /// <summary>
        /// 获取搜索建议。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string[] GetKRSuggestBySeed(BeidouKRRequestKey key)
        {
            KRSuggestResultType[] arrRet = CommonUtil.DoFunctionCall<KRSuggestResultType[]>(() =>
            {
                return krService.getKRSuggestBySeed(key.keyword, 0, false, key.regionList, BeidouUtility.QueryInfoTypeConvert(key.targetType), key.aliveDays, null, null);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, krService.ResHeaderValue, _account);

            string[] resultArr = new string[arrRet == null ? 0 : arrRet.Length];
            for (int i = 0; i < resultArr.Length; i++)
            {
                // Only the word of each suggestion is kept; the other fields of
                // KRSuggestResultType are not copied.
                resultArr[i] = arrRet[i].word;
            }

            return resultArr;
        }

        /// <summary>
        /// 获取关键词拓扑和搜索建议。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public BeidouKRResponse GetKRAndSuggestBySeed(BeidouKRRequestKey key)
        {
            KRResponse[] arrRet = CommonUtil.DoFunctionCall<KRResponse[]>(() =>
            {
                return krService.getKRAndSuggestBySeed(key.keyword, 0, false, key.regionList, BeidouUtility.QueryInfoTypeConvert(key.targetType), key.aliveDays, null, null);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, krService.ResHeaderValue, _account);

            // Every reply element is converted here, although only the first one is returned
            // below.
            BeidouKRResponse[] resultArr = new BeidouKRResponse[arrRet == null ? 0 : arrRet.Length];
            KRResponse resOne = null;
            BeidouKRResult[] krResults = null;
            string[] rltlkWord = null;
            for (int i = 0; i < resultArr.Length; i++)
            {
                resOne = arrRet[i];
                // Null recommended or related word lists become empty arrays, so the built
                // responses never carry null lists.
                krResults = new BeidouKRResult[resOne.recommWordVos == null ? 0 : resOne.recommWordVos.Length];
                rltlkWord = new string[resOne.relatedWordVos == null ? 0 : resOne.relatedWordVos.Length];

                for (int j = 0; j < krResults.Length; j++)
                {
                    krResults[j] = new BeidouKRResult()
                    {
                        word = resOne.recommWordVos[j].word,
                        avgShowCnt = resOne.recommWordVos[j].avgShowCnt,
                        uv = resOne.recommWordVos[j].uv,
                        cmpDegree = resOne.recommWordVos[j].cmpDegree,
                        kwRoot = resOne.recommWordVos[j].kwRoot,
                        reasonId = resOne.recommWordVos[j].reasonId
                    };
                }

                for (int j = 0; j < rltlkWord.Length; j++)
                {
                    rltlkWord[j] = resOne.relatedWordVos[j].relatedWord;
                }

                resultArr[i] = new BeidouKRResponse()
                {
                    RecommWords = krResults,
                    RelatedWords = rltlkWord
                };
            }

            // Only the first response is returned; for example, with three elements in arrRet, the
            // responses built from elements 1 and 2 are not returned.
            if (resultArr.Length > 0)
            {
                return resultArr[0];
            }

            // With no reply, a response with zero-length arrays is returned, so callers can
            // iterate RecommWords and RelatedWords without a null check.
            return new BeidouKRResponse()
            {
                RecommWords = new BeidouKRResult[0],
                RelatedWords = new string[0]
            };
        }
    }
}
