/*
 * Wraps the product proxy for one user and account. Unlike the sibling wrappers, it sends every
 * request through BeidouNewDRAPIUtil.DoRequest, passing the proxy, the account, the fixed
 * serviceName and a method-name string along with a typed request object. The typed results come
 * back from DoRequest, and this class checks no response header itself. The proxy and account are
 * protected, so derived classes can send further requests the same way.
 */
using System;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService.Util;


namespace GarveRel.Beidou.OnlineService
{
    public class ProductServiceEncap
    {
        #region 字段
        /// <summary>
        /// Sent as the service name on every request in this class, whichever method name follows
        /// it.
        /// </summary>
        private const string serviceName = "KrService";
        int _timeout = 0;
        BeidouUser _user;
        protected BeidouAccount _account;
        protected ProductService productService;
        #endregion

        #region 构造函数
        public ProductServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            productService = GetService();
        }

        ProductService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            ProductService result = new ProductService();
            result.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            result.Timeout = _timeout;
            return result;
        }
        #endregion

        /// <summary>
        /// 获取关键词拓展。
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BeidouKRResult[] GetKRBySeed(BeidouGetKRBySeedRequest request)
        {
            return BeidouNewDRAPIUtil.DoRequest<BeidouGetKRBySeedRequest, BeidouKRResult[]>(this.productService, _account, serviceName, "getKRBySeed", request);
        }

        public FCCampaignUnitTypeForJSON[] GetFCUnitByFCCampaignIds(long[] campIds)
        {
            // The campaign ids are wrapped in a request object because DoRequest takes one typed
            // request; GetFCKeywordByUnitIds does the same with unit ids.
            GetFCUnitByFCCampaignIdsRequest req = new GetFCUnitByFCCampaignIdsRequest();
            req.campaignIds = campIds;
            return BeidouNewDRAPIUtil.DoRequest<GetFCUnitByFCCampaignIdsRequest, FCCampaignUnitTypeForJSON[]>(this.productService, _account, serviceName, "getFCUnitByFCCampaignIds", req);
        }

        public FCKeywordForJSON[] GetFCKeywordByUnitIds(long[] unitIds)
        {
            GetFCKeywordByUnitIdsRequest req = new GetFCKeywordByUnitIdsRequest();
            req.unitIds = unitIds;
            return BeidouNewDRAPIUtil.DoRequest<GetFCKeywordByUnitIdsRequest, FCKeywordForJSON[]>(this.productService, _account, serviceName, "getFCKeywordByUnitIds", req);
        }
    }
}
