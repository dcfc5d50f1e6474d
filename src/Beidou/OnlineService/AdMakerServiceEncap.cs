/*
 * Fetches one page of mixed ad-maker material suites from the web service and copies them into
 * JSON-shaped objects. The constructor builds the service proxy once from the user, account and
 * timeout, and GetAdList reuses it, so the auth header is fixed when the object is created.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;

namespace GarveRel.Beidou.OnlineService
{
    public class AdMakerServiceEncap
    {
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;

        private EditorAdmakerService admakerService;

        /// <summary>
        /// The proxy is built right away, so a null user makes construction itself throw
        /// ArgumentException.
        /// </summary>
        public AdMakerServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            admakerService = GetService();
        }

        private EditorAdmakerService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            return new EditorAdmakerService() { AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account), Timeout = _timeout };
        }

        public MaterSuiteResultPlus GetAdList(int[] groupTypes, int page, int pageSize)
        {
            int sumpage = 0;
            int count = 0;
            // The total page count and item count come back through out parameters. They are
            // copied into the result only when the list itself is non-null.
            MaterSuiteResult[] result = admakerService.getMixedList(groupTypes, page, pageSize, out sumpage, out count);
            // The response header is checked before the null test, so any service error it carries
            // is handled even when no list came back.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, admakerService.ResHeaderValue, _account);
            if (result == null)
            {
                return null;
            }
            else
            {
                MaterSuiteResultPlus finalResult = new MaterSuiteResultPlus();
                finalResult.count = count;
                finalResult.sumpage = sumpage;
                List<AdTypeForJson> list = new List<AdTypeForJson>();

                foreach (MaterSuiteResult adType in result)
                {
                    AdTypeForJson adTypeForJson = new AdTypeForJson();
                    adTypeForJson.abbUrl = adType.abbUrl;
                    adTypeForJson.amId = adType.amId;
                    adTypeForJson.amName = adType.amName;
                    List<AdSuite> suiteList = new List<AdSuite>();
                    // Each item's suite array is iterated directly, so a null suite on any item
                    // ends the call with an exception rather than an empty suite list.
                    foreach (MaterResult suite in adType.suite)
                    {
                        AdSuite adSuite = new AdSuite();
                        adSuite.height = suite.height;
                        adSuite.width = suite.width;
                        adSuite.url = suite.url;
                        suiteList.Add(adSuite);
                    }
                    adTypeForJson.suite = suiteList;

                    list.Add(adTypeForJson);
                }
                finalResult.list = list;

                return finalResult;
            }
        }
    }
}
