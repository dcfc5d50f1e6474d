/*
 * Wraps the operations of one remote service, named by serviceName, as typed methods on a single
 * ProductService proxy. The constructor builds that proxy once from the user, account and timeout,
 * so every later call shares the same auth header and timeout. Each method sends a request object
 * and an operation name through NewDRAPIRequestUtil.DoRequest. Most methods then wrap the typed
 * response in a result object. Calls that need no input send an empty EosRequest, and the others
 * pass the caller's request on unchanged.
 */
using System;
using GarveRel.PhoenixManagementObjects.AO;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.AO.EOS;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class AOEosServiceEncap
    {
        /// <summary>
        /// Sent with every request; only the operation name changes from method to method.
        /// </summary>
        private const string serviceName = "EosAPI2DR";
        /// <summary>
        /// Read only when the proxy is built, where it becomes the proxy's Timeout.
        /// </summary>
        private int _timeout;
        // 提交请求用的用户信息
        private readonly PhoenixUser _user;
        private readonly PhoenixAccount _account;

        /// <summary>
        /// Created once by the constructor and reused by every operation of this class.
        /// </summary>
        private ProductService aoService;

        /// <summary>
        /// Throws ArgumentException when user is null, because GetAOService runs here; account is
        /// not checked by this class.
        /// </summary>
        public AOEosServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            this._timeout = timeOut;
            _user = user;
            _account = account;            
            aoService = GetAOService();
        }

        /// <summary>
        /// Reads _user, _account and _timeout, which is why the constructor assigns all three
        /// before calling it.
        /// </summary>
        private ProductService GetAOService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            return new ProductService()
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };
        }

        public EosUserTypeResult GetUserType()
        {
            // The user type query takes no parameters, so an empty EosRequest is all that is sent.
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, EosUserTypeRes>(aoService, _account, serviceName,
                "getUserRegType", req);
            return new EosUserTypeResult(response);
        }

        public global::GarveRel.PhoenixManagementObjects.AO.EOS.EosLandPageWordsResult GetLandingPageWords()
        {
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, EosLandingPageRes>(aoService, _account, serviceName,
                "getLandingPageWords", req);
            return new global::GarveRel.PhoenixManagementObjects.AO.EOS.EosLandPageWordsResult(response);
        }

        public EosSecondTradeResult GetRecmTrade(EosRecmTradeRequest eosRequest)
        {
            var response =
                NewDRAPIRequestUtil.DoRequest<EosRecmTradeRequest, EosRecmTradeRes>(aoService, _account, serviceName,
                                                                                    "getRecmTrade", eosRequest);
            return new EosSecondTradeResult(response);
        }

        public EosValidationCodeResult GetValidationCode(EosValidateCodeRequest eosRequest)
        {
            var response =
                NewDRAPIRequestUtil.DoRequest<EosValidateCodeRequest, EosValidateCodeRes>(aoService, _account, serviceName,
                                                                                          "getVcode", eosRequest);            
            return new EosValidationCodeResult(response);
        }

        public EosRecmWordResult GetRecmWord(EosRecmWordRequest eosRequest)
        {
            var response =
                NewDRAPIRequestUtil.DoRequest<EosRecmWordRequest, EosRecmWordRes>(aoService, _account, serviceName,
                                                                                   "getRecmWord", eosRequest);
            return new EosRecmWordResult(response);
        }

        /// <summary>
        /// Shares its response type and result wrapper with GetRecmWord; only the request type and
        /// operation name differ.
        /// </summary>
        public EosRecmWordResult GetRecmMoreWord(EosRecmMoreWordRequest eosRequest)
        {
            var response =
                NewDRAPIRequestUtil.DoRequest<EosRecmMoreWordRequest, EosRecmWordRes>(aoService, _account, serviceName,
                                                                                   "getRecmMoreWord", eosRequest);
            return new EosRecmWordResult(response);
        }

        public EosResult SubmitTaskForSchema(EosSchemaTaskRequest eosRequest)
        {
            var response =
                NewDRAPIRequestUtil.DoRequest<EosSchemaTaskRequest, EosResponse>(aoService, _account, serviceName,
                                                                                 "submitTaskForSchema", eosRequest);
            return new EosResult(response);
        }

        public EosTaskStateResult GetTaskState()
        {
            // Task state is asked for with an empty request, so it depends only on the user and
            // account in the proxy's auth header.
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, TaskState>(aoService, _account, serviceName,
                "getTaskState", req);
            return new EosTaskStateResult(response);
        }

        /// <summary>
        /// Returns the raw response instead of a wrapper result, unlike most methods here;
        /// GetDetailSchema does the same with a different operation name.
        /// </summary>
        public EosSchemaRes GetSchema()
        {
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, EosSchemaRes>(aoService, _account, serviceName,
                "getSchema", req);
            return response;
        }

        public EosSchemaRes GetDetailSchema()
        {
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, EosSchemaRes>(aoService, _account, serviceName,
                "getDetailSchema", req);
            return response;
        }

        /// <summary>
        /// Sends an empty request and wraps the plain EosResponse in EosResult, as
        /// SubmitTaskForSchema does with its own request.
        /// </summary>
        public EosResult FinishTask()
        {
            var req = new EosRequest();
            var response = NewDRAPIRequestUtil.DoRequest<EosRequest, EosResponse>(aoService, _account, serviceName,
                "finishTask", req);
            return new EosResult(response);
        }
    }
}
