/*
 * Wraps two remote services for the rest of the program, plus two JSON helpers: a generic
 * header/body envelope and a converter that stores DateTime values as millisecond counts.
 * KRGServiceEncap and AccountServiceEncap each build their service client once, in the
 * constructor, from the user, the account and the timeout, and every later call reuses that
 * client. A call runs through CommonUtil.DoFunctionCall or DoProcedureCall, and the client's
 * response header is checked afterwards. AccountServiceEncap turns the server's account record
 * into a single PhoenixAccount on reads. On updates it sends only the fields that changed, then
 * gathers any failure into one SEMObjectOnlineServiceException.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using com.phoenix.v2;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KR.Result;
using System.IO.Compression;
using GarveRel.PhoenixManagementObjects.MobilePhoenix;
using System.Text;
using Newtonsoft.Json;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    //for json envelop
    [System.Runtime.Serialization.DataContract]
    public class JSONEnvelop<T, K>
    {
        /// <summary>
        /// Order 0 and 1 make the header serialize before the body; the private setters leave the
        /// constructor as the only place both are assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public T header { get; private set; }
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public K body { get; private set; }

        public JSONEnvelop(T header, K body)
        {
            this.header = header;
            this.body = body;
        }
    }

    //for json converter
    public class UnixDateTimeConverter : Newtonsoft.Json.Converters.DateTimeConverterBase
    {
        /// <summary>
        /// Accepts only an integer token holding milliseconds; a string, a float or a null token
        /// throws before any conversion.
        /// </summary>
        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            if (reader.TokenType != Newtonsoft.Json.JsonToken.Integer)
                throw new Exception("Wrong Token Type!");

            long timestamp = (long)reader.Value;
            // The base is 1970-01-01 passed through the current time zone's ToLocalTime, and the
            // count is added to it; for example, 86400000 gives that base plus exactly one day.
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(timestamp);
        }

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            long timestamp;
            if (value is DateTime)
                timestamp = (long)((DateTime)value).Subtract(TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds;
            else
                throw new Exception("Expected DateTime Type!");

            writer.WriteValue(timestamp);
        }
    }

    /// <summary>
    /// Runs the seed-word ad group query and maps each returned item onto the program's
    /// AdGroupResult shape.
    /// </summary>
    public class KRGServiceEncap
    {
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private int _timeout;
        /// <summary>
        /// Created once in the constructor, so the auth header and timeout stay fixed for this
        /// wrapper's lifetime.
        /// </summary>
        private KRGService krgService;

        public KRGServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            krgService = GetKRGService();
        }

        /// <summary>
        /// get krg service
        /// </summary>
        /// <returns></returns>
        private KRGService GetKRGService()
        {
            // A null user fails here, before any header is built, but a null account is passed on
            // to CommonUtil.GetAuthHeader as is.
            if (_user == null)
                throw new ArgumentException();
            return new KRGService()
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout,
            };
        }

        /// <summary>
        /// generate getadgroupbyseedword result list
        /// </summary>
        /// <param name="adGroupIDs"></param>
        /// <param name="seedwords"></param>
        /// <param name="sessionid"></param>
        /// <returns></returns>
        public AdGroupResult[] GetKrgResult(long[] adGroupIDs, string[] seedwords, out string sessionid)
        {
            string _sessionId = string.Empty;
                // The session id goes through the local _sessionId because C# does not let an
                // anonymous method capture an out parameter; it is copied to sessionid only after
                // the call returns.
                AutoAdGroupResult[] serviceResults = CommonUtil.DoFunctionCall<AutoAdGroupResult[]>(delegate() 
                    {
                        return krgService.getAdGroupBySeedWords(adGroupIDs, seedwords, out _sessionId); 
                    });
                // The response header is checked before sessionid is assigned and before any
                // result is mapped.
                ErrorUtil.CheckResHeaderAndThrow(_account, krgService.ResHeaderValue);
                var results = new List<AdGroupResult>();
                sessionid = _sessionId;
                // Produces one AdGroupResult per service item, in the same order, copying id,
                // name, new-group flag and keywords.
                foreach (var serviceResult in serviceResults)
                {
                    var adGroupResult = new AdGroupResult();
                    adGroupResult.adgroupID = serviceResult.adgroupId;
                    adGroupResult.adGroupName = serviceResult.adgroupName;
                    adGroupResult.isNewAgroup = serviceResult.isNewAdgroup;
                    adGroupResult.keywords = serviceResult.keywords;
                    results.Add(adGroupResult);
                }
                return results.ToArray();
        }
    }

    public class AccountServiceEncap : IMaterialOnlineService
    {
        private JSONAPIService service;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private int _timeout;

        public AccountServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            // Fails at construction when the user is null, so every method here can assume the
            // service exists.
            service = GetService();
        }

        #region Implement IService

        public SEMAccountBase GetAccountInfo(int type)
        {
            return null;
        }

        /// <summary>
        /// get local service
        /// </summary>
        /// <returns></returns>
        private JSONAPIService GetService()
        {
            if (_user == null)
                throw new ArgumentException();
            return new JSONAPIService(ServiceType.AccountService, _timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account)
            };
        }
        
        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the account info from the server and returns it as a one-element sequence holding
        /// a fresh PhoenixAccount, not the instance this wrapper was built with.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            // The account id falls back to the user's id when no account was given. The name is
            // copied only when an account was given.
            var account = new PhoenixAccount(_user, _account == null ? _user.ID : _account.ID);
            if (this._account != null)
                account.Name = this._account.Name;
            // The new account starts as Unknown; the server call below does not change this
            // status.
            account.LocalStatus = SEMObjectStatus.Unknown;

            AccountInfoType accountInfo = CommonUtil.DoFunctionCall<AccountInfoType>(delegate()
            {
                getAccountInfoRequest request = new getAccountInfoRequest();
                // getAccountInfo is sent with no request data, and a null response yields a null
                // accountInfo.
                request.requestData = null;
                getAccountInfoResponse response = service.DoRequest<getAccountInfoRequest, getAccountInfoResponse>("getAccountInfo", request);
                return response == null ? null : response.accountInfoType;
            });

            bool needSetFailedResponse = false;
            // CheckAccountIPExcludeError can replace accountInfo through ref and reports whether
            // failure handling is needed; only then is the header checked against the new account.
            ErrorUtil.CheckAccountIPExcludeError(service.ResHeaderValue, ref accountInfo, out needSetFailedResponse);
            if (needSetFailedResponse)
            {
                ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { account }, service.ResHeaderValue);
            }
            account.NativeObject = accountInfo;
            // Quota and rquota come from the response header, not from accountInfo, and are read
            // without checking their Specified flags, so an absent value arrives as 0.
            account.SetQuota(service.ResHeaderValue.quota);
            account.SetRQuota(service.ResHeaderValue.rquota);

            #region convert nullable
            // The budget is copied only when its type and value are both present and the type is
            // not 0. For example, type 2 with weeklyBudget 700 sets WeeklyBudget 700 and
            // BudgetType 2, and still copies the daily budget.
            if (accountInfo.budgetTypeSpecified && accountInfo.budgetType != 0d && accountInfo.budgetSpecified)
            {
                if (1d == accountInfo.budgetType)
                {
                    account.Budget = accountInfo.budget;
                    account.BudgetType = 1;
                }
                if (2d == accountInfo.budgetType)
                {
                    account.WeeklyBudget = accountInfo.weeklyBudget;
                    account.BudgetType = 2;
                    account.Budget = accountInfo.budget;
                }
            }
            else
            {
                // An unspecified type, a type of 0 or a missing budget each clear the budget to
                // null with type 0.
                account.Budget = null;
                account.BudgetType = 0;
            }
            account.ExcludeIp = accountInfo.excludeIp;
            account.RegionTarget = PhoenixUtility.ConvertServerApiValue2CodeV2(accountInfo.regionTarget);
            //Reset LastDownloadDate
            if (this._account != null)
                account.LastDownloadDate = this._account.LastDownloadDate;

            // Each Specified flag that is false maps to null rather than to the numeric default,
            // so 0 and absent stay distinct.
            if (accountInfo.balanceSpecified)
            {
                account.Balance = accountInfo.balance;
            }
            else
            {
                account.Balance = null;
            }

            if (accountInfo.costSpecified)
            {
                account.Cost = accountInfo.cost;
            }
            else
            {
                account.Cost = null;
            }

            if (accountInfo.paymentSpecified)
            {
                account.Payment = accountInfo.payment;
            }
            else
            {
                account.Payment = null;
            }
            #endregion

            MobileWhiteListCache<MobileWhiteListEntity> mobileWhiteListCache = MobileWhiteListCache<MobileWhiteListEntity>.CreateInstance(FileCacheLocation.MobileWhiteListPath);
            MobileWhiteListEntity entity = null;
            // The mobile flags are copied only when the cache exists and holds an entry for this
            // account; otherwise they keep the new object's defaults.
            if (mobileWhiteListCache != null && mobileWhiteListCache.GetMobileWhiteListFromCache(account, out entity))
            {
                account.IsOnlyMobileAccount = entity.IsOnlyMobileAccount;
                account.IsSpecialBidPriceAccount = entity.IsSpecialBidPriceAccount;
                account.MinSpecialBidPriceRatio = entity.MinSpecialBidPriceRatio;
            }

            return new[] { account };
        }

        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Accepts exactly one new account and compares it against originalObjects[0], so both
        /// lists must share that order.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            if (objects == null || objects.Count() != 1)
                throw new ArgumentException("Can only update one account at a time");
            
            #region Wrap Object
            var objectList = new List<SEMObjectBase>(objects);
            var failedObjs = new Dictionary<SEMObjectBase, string>(objectList.Count);

            StringBuilder sb = new StringBuilder(1024);
            // The range [0, 1) selects the one object to mark as failed when the call throws.
            int beginIndex = 0, endIndex = 1; //redundancy 1 now

            PhoenixAccount oldAccount = originalObjects[0] as PhoenixAccount;
            PhoenixAccount newAccount = objectList[0] as PhoenixAccount;
            AccountInfoType accountInfo = new AccountInfoType();

            // A negative old ID forces every field to be sent. Otherwise the budget is sent only
            // when its amount or type differs; for example, 100 to 150 with type 1 both times
            // sends type 1 and budget 150.
            if (oldAccount.ID < 0
                || oldAccount.Budget != newAccount.Budget
                 || oldAccount.BudgetType != newAccount.BudgetType)
            {
                if (newAccount.BudgetType == 0)
                {
                    // Type 0 is sent as an explicit zero budget, so clearing the budget is sent to
                    // the server rather than left out.
                    accountInfo.budgetType = 0d;
                    accountInfo.budgetTypeSpecified = true;
                    accountInfo.budget = 0;
                    accountInfo.budgetSpecified = true;
                }
                else if (1 == newAccount.BudgetType)
                {
                    accountInfo.budgetType = 1d;
                    accountInfo.budgetTypeSpecified = true;
                    accountInfo.budget = newAccount.Budget.Value;
                    accountInfo.budgetSpecified = true;
                }
                else
                {
                    accountInfo.budgetType = 2d;
                    accountInfo.budgetTypeSpecified = true;
                    accountInfo.budget = newAccount.Budget.Value;
                    accountInfo.budgetSpecified = true;
                }
            }
            else
            {
                // Clearing both flags leaves the budget fields out of the request, so the server
                // keeps its current values.
                accountInfo.budgetTypeSpecified = false;
                accountInfo.budgetSpecified = false;
            }

            // The region and excluded IP lists are compared with CompareStringArrayWithOrder, with
            // true passed as its third argument; when they are equal and the ID is not negative,
            // neither field is set on the request.
            if (oldAccount.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(oldAccount.RegionTarget, newAccount.RegionTarget, true))
            {
                accountInfo.regionTarget = PhoenixUtility.ConvertCode2ApiValueV2(newAccount.RegionTarget);
            }
            if (oldAccount.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(oldAccount.ExcludeIp, newAccount.ExcludeIp, true))
            {
                accountInfo.excludeIp = CommonUtil.GetUpdateValueDollar(newAccount.ExcludeIp);
            }

            #endregion
            #region Call Out

            try
            {
                CommonUtil.DoProcedureCall(delegate()
                {
                    updateAccountInfoRequest request = new updateAccountInfoRequest();
                    request.accountInfoType = accountInfo;
                    updateAccountInfoResponse response = service.DoRequest<updateAccountInfoRequest, updateAccountInfoResponse>("updateAccountInfo", request);
                    // The response overwrites accountInfo, but nothing after this point reads it.
                    accountInfo = response == null ? null : response.accountInfoType;
                });
                // Errors in the response header are appended to sb and failedObjs, starting at
                // beginIndex in objectList.
                ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjs, sb, objectList, beginIndex);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException ex)
            {
                ExceptionHandler.LogError(ex);
                // The SOAP fault code's name must parse as an integer, because it is used as the
                // error number.
                sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(Int32.Parse(ex.Code.Name), string.Empty));
                foreach (SEMObjectBase obj in objectList.GetRange(beginIndex, endIndex - beginIndex))
                    failedObjs.Add(obj, ErrorUtil.GetErrorMessage(Int32.Parse(ex.Code.Name), string.Empty));
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // Any other exception is reported with code -1 and its own message.
                sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                foreach (SEMObjectBase obj in objectList.GetRange(beginIndex, endIndex - beginIndex))
                    failedObjs.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
            }
            #endregion

            // 如果报错, 则抛出异常
            if (sb.Length > 0)
            {
                // Every message is added with a leading "\r\n", so dropping the first two
                // characters removes only the first separator; for example, "\r\nA\r\nB" becomes
                // "A\r\nB".
                sb.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(failedObjs, sb.ToString(), null);
            }

            // The cached mobile flags are applied to the caller's new account only after the
            // update reports no error.
            MobileWhiteListCache<MobileWhiteListEntity> mobileWhiteListCache = MobileWhiteListCache<MobileWhiteListEntity>.CreateInstance(FileCacheLocation.MobileWhiteListPath);
            MobileWhiteListEntity entity = null;
            if (mobileWhiteListCache != null && mobileWhiteListCache.GetMobileWhiteListFromCache(newAccount, out entity))
            {
                newAccount.IsOnlyMobileAccount = entity.IsOnlyMobileAccount;
                newAccount.IsSpecialBidPriceAccount = entity.IsSpecialBidPriceAccount;
                newAccount.MinSpecialBidPriceRatio = entity.MinSpecialBidPriceRatio;
            }
        }

        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            failedObjects = new Dictionary<SEMObjectBase, string>();
            throw new NotImplementedException();
        }

        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems)
        {
            throw new NotImplementedException();
        }

        #endregion


        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            // Returns the same one-account result as GetObjectsByParent, whatever ids holds.
            return GetObjectsByParent(changedItems, parent);
        }
    }
}
