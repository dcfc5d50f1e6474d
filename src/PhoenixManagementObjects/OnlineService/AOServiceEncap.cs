/*
 * Wraps a SOAP ProductService proxy for AO requests. The constructor builds one proxy with an auth
 * header from the user and account, and a null user makes construction throw. Each public method
 * forwards its typed request to NewDRAPIRequestUtil.DoRequest. It passes the shared proxy, the
 * account, the fixed service name, the remote operation name as a string, and the retry settings.
 */
using System;
using GarveRel.SEMObjects;
using System.ServiceModel;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.AO.Online;
using System.Threading;
using com.phoenix.v3;
using System.Web.Services.Protocols;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// AO如果需要重试的话,只能重试2次
    /// 因为是异步的请求，第一次请求服务器没有，有可能是还没生成
    /// 再重试一次
    /// 如果还是没有，重试了两次也算了，建议后台继续通过api重试
    /// </summary>
    public class AOServiceEncap
    {
        const int retryTimes = 2;
        const string serviceName = "NikonAPI2DR";
        int _timeout;
        PhoenixUser _user;
        PhoenixAccount _account;
        com.phoenix.v2.ProductService aoService;
        /// <summary>
        /// Read once per instance when the field initializer runs, so a later change to
        /// LoginUtil.IsPhoenix does not reach an existing instance; passed to every DoRequest call
        /// alongside retryTimes.
        /// </summary>
        bool needRetry = LoginUtil.IsPhoenix;

        public AOServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            // Milliseconds: 2 * 60 * 1000 = 120000, a two-minute limit that GetAOService copies
            // into the proxy, so this assignment must come before that call.
            _timeout = 2 * 60 * 1000;
            _user = user;
            _account = account;
            aoService = GetAOService();
        }

        /// <summary>
        /// Builds the single proxy shared by all request methods; a null user throws
        /// ArgumentException before any auth header is built, so construction fails rather than a
        /// later request.
        /// </summary>
        private ProductService GetAOService()
        {
            if (_user == null)
                throw new ArgumentException();
            return new ProductService { AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account), Timeout = _timeout };
        }

        /// <summary>
        /// 账户AO状态
        /// </summary>
        public AoPackageResponse GetAoPackageStatus(AoPackageRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<AoPackageRequest, AoPackageResponse>(aoService, _account, serviceName, "getAoPackageStatus", request, needRetry, retryTimes);
        }

        public AoAbsResponse GetAoAbstract(AoAbsRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<AoAbsRequest, AoAbsResponse>(aoService, _account, serviceName, "getAoAbstract", request, needRetry, retryTimes);
        }

        public AoDetailResponse GetAoDetail(AoDetailRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<AoDetailRequest, AoDetailResponse>(aoService, _account, serviceName, "getAoDetail", request, needRetry, retryTimes);
        }

        public AoDataReigonResponse GetFlashData(AoDataReigonRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<AoDataReigonRequest, AoDataReigonResponse>(aoService, _account, serviceName, "getFlashData", request, needRetry, retryTimes);
        }

        public AddCoreWordResponse AddCoreWord(CoreWordRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<CoreWordRequest, AddCoreWordResponse>(aoService, _account, serviceName, "addCoreWord", request, needRetry, retryTimes);
        }

        public AoResponse DeleteCoreWord(CoreWordRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<CoreWordRequest, AoResponse>(aoService, _account, serviceName, "deleteCoreWord", request, needRetry, retryTimes);
        }

        public AoResponse GenerateCoreWord(AoRequest request)
        {
            return NewDRAPIRequestUtil.DoRequest<AoRequest, AoResponse>(aoService, _account, serviceName, "generateCoreWord", request, needRetry, retryTimes);
        }
    }
}
