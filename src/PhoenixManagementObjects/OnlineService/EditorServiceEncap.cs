/*
 * Wraps the editor web service for three jobs: fetching a user's account lists, estimating keyword
 * bids in batches, and reading a user's roles. Every service call goes through
 * CommonUtil.DoFunctionCall, after which the shared proxy's ResHeaderValue is checked for
 * failures. Long operations poll TaskRunner's cancel flag between calls and report progress
 * through it. All calls share the single proxy made by GetService, so settings such as
 * AuthHeaderValue.target and Timeout changed by one method carry into later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjects;

using GarveRel.PhoenixManagementObjects.Estimate;
using com.phoenix.v2;
namespace GarveRel.PhoenixManagementObjects.OnlineService {
    public class EditorServiceEncap {
        private const double Max_CproPrice = 999.99;
        private const double Min_CproPrice = 0.01;

        private int _timeout;
        private SEMUserBase _user;
        private PhoenixAccount _account;
        private com.phoenix.v2.EditorService service;
        private int _batchMaxNumber;

        public EditorServiceEncap(int timeOut, SEMUserBase user, PhoenixAccount account, int batchMaxNumber) {
            // Timeout is fixed at 100000 ms here and GetService copies it into the proxy.
            this._timeout = 100000;//当前接口设置100秒超时
            this._user = user;
            this._account = account;
            this._batchMaxNumber = batchMaxNumber;

            this.service = GetService();
        }
        public EditorServiceEncap(int timeOut, SEMUserBase user) :
            this(timeOut, user, null, 0) { }

        #region 账户Service

        /// <summary>
        /// roles must be non-empty, otherwise it throws. When needBeidou is set and a role matches
        /// one of the three listed names, accBeidoulist is filled by paging getOuterInfos.
        /// Otherwise it becomes a copy of the sub-account array. The return value is the
        /// sub-account array, or null.
        /// </summary>
        public IEnumerable<com.phoenix.v2.AccountList> GetAccountList(SEMUserBase user, out string[] roles, out bool isTokenUser, out List<com.phoenix.v2.AccountList> accBeidoulist,bool needBeidou) {

            accBeidoulist = new List<com.phoenix.v2.AccountList>();
            string[] troles = null;
            bool isTokenSpecified = false;
            bool isToken = false;


            isTokenUser = false;
            CheckAndThrowCancelException();
            com.phoenix.v2.AccountList[] accountArr = CommonUtil.DoFunctionCall<com.phoenix.v2.AccountList[]>(() => { return service.getSubAccountList(out troles, out isToken, out isTokenSpecified); });
            CheckAndThrowCancelException();
            // isToken is only used when the service marked it as specified; otherwise isTokenUser
            // stays false.
            if (isTokenSpecified) {
                isTokenUser = isToken;
            }
            ErrorUtil.CheckResponseHeader(this.service.ResHeaderValue);
            roles = troles;
            if (roles == null || roles.Length == 0) {
                throw new Exception("用户名密码无效！");
            }


            ///如果判断用户是大网，则需要从新写一份到Beidou中，保证大网和北斗的sem是各自独立的
            bool isBeiDou = false;
            if (needBeidou) {
                for (int i = 0; i < roles.Length; i++) {
                    // Role names are compared upper-cased, so "beidou_pm" matches too. The outer
                    // break means only the first matching role triggers paging.
                    if (roles[i].ToUpper() == "BEIDOU_WANGMENG" || roles[i].ToUpper() == "BEIDOU_PM" || roles[i].ToUpper() == "MCC_CUSTMER_DR_API") {
                        isBeiDou = true;
                        com.phoenix.v2.AccountList[] toArrBei;
                        // Pages of 500 with offset j = 0, 500, 1000, ... continue until a page
                        // comes back null or empty, so the final request always returns nothing.
                        for (int j = 0; ; j += 500) {
                            CheckAndThrowCancelException();
                            toArrBei = CommonUtil.DoFunctionCall<com.phoenix.v2.AccountList[]>(() => { return service.getOuterInfos(500, j); }, 1);
                            CheckAndThrowCancelException();
                            if (toArrBei != null) {
                                accBeidoulist.AddRange(toArrBei);
                            }

                            // The first six pages (j 0 to 2500) each add 0.05 progress, pages up
                            // to j 19500 add 0.02, and later pages add none.
                            if (j < 3000) {
                                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.05));
                            } else if (j < 20000) {
                                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.02));
                            } 

                            ErrorUtil.CheckResponseHeader(this.service.ResHeaderValue);
                            if (toArrBei == null || toArrBei.Length == 0) {
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            if (!isBeiDou) {
                ErrorUtil.CheckResponseHeader(this.service.ResHeaderValue);
                accBeidoulist = accountArr != null ? accountArr.ToList() : new List<com.phoenix.v2.AccountList>();
            }



            if (accountArr == null) return null;

            return accountArr; //返回原来的对象
        }

        /// <summary>
        /// Throws a plain Exception with message "cancel", which callers see like any other
        /// failure.
        /// </summary>
        private void CheckAndThrowCancelException() {
            if (TaskRunner.TaskRunnerInstance.IsCancelPending) {
                throw new Exception("cancel");
            }
        }


        #endregion



        #region MyRegion


        /// <summary>
        /// Each keyword gets its own request copy with match type, price and, when given, the
        /// region targets. Prices outside 0.01 to 999.99 inclusive are never sent and get a failure
        /// result at the end. The remaining keywords are sent in batches of _batchMaxNumber, and
        /// each result is written back to the keyword's phoenixEstimateResult.
        /// </summary>
        public void EstimateKeyword(IEnumerable<PhoenixEstimateKeyword> keywords, string[] regionTargets) {
            List<com.phoenix.v2.EstimateKeyword> estimateKeywords = new List<com.phoenix.v2.EstimateKeyword>(keywords.Count());
            List<PhoenixEstimateKeyword> failedBidRangeKeywords = new List<PhoenixEstimateKeyword>();
            List<PhoenixEstimateKeyword> trueEstimateKeywords = new List<PhoenixEstimateKeyword>();
            foreach (PhoenixEstimateKeyword item in keywords) {
                EstimateKeyword estimateKeyword = new EstimateKeyword();
                estimateKeyword.keyword = item.Keyword;

                estimateKeyword.matchType = item.NativeKeyword.matchType;
                estimateKeyword.price = item.KeywordPrice;
                //区域定向属性处理
                if (regionTargets != null && 0 < regionTargets.Length) {
                    var regionTargetPramArr = BuildRegionTargets(regionTargets);
                    if (regionTargetPramArr != null && 0 < regionTargetPramArr.Length) {
                        estimateKeyword.regionTarget = regionTargetPramArr;
                    }
                }
                //写出价格范围判断。如果不满足。放到最后返回一个结果。否则，设置到请求上去。
                if (Min_CproPrice <= estimateKeyword.price && Max_CproPrice >= estimateKeyword.price) {
                    // estimateKeywords and trueEstimateKeywords grow together, so the same index
                    // in both refers to the same keyword and the GetRange calls below stay
                    // aligned.
                    estimateKeywords.Add(estimateKeyword);
                    trueEstimateKeywords.Add(item);
                } else {
                    failedBidRangeKeywords.Add(item);
                }

            }

            List<com.phoenix.v2.EstimateKeyword> clonedEstimateKeywords = new List<com.phoenix.v2.EstimateKeyword>(estimateKeywords);
            List<PhoenixEstimateKeyword> totalFailedKeywords = new List<PhoenixEstimateKeyword>();

            int startIndex = 0, length = 0;
            int totalRequestNumber = clonedEstimateKeywords.Count();
            while (startIndex < totalRequestNumber) {
                // Cancelling stops before the next batch; keywords in unsent batches keep whatever
                // result they had.
                if (TaskRunner.TaskRunnerInstance.IsCancelPending) {
                    break;
                }

                // For example, 250 valid keywords with a batch size of 100 are sent as 100, 100
                // and 50.
                length = Math.Min(totalRequestNumber - startIndex, this._batchMaxNumber);

                List<com.phoenix.v2.EstimateKeyword> batchedEstimateKeywords = clonedEstimateKeywords.GetRange(startIndex, length);
                List<PhoenixEstimateKeyword> batchedPhoenixEstimates = trueEstimateKeywords.GetRange(startIndex, length);
                try {
                    var estimateResultArr =
                        CommonUtil.DoFunctionCall<com.phoenix.v2.EstimateResult[]>(
                            () => { return service.estimateKeyword(batchedEstimateKeywords.ToArray()); });

                    if (ErrorUtil.HasResponseError(service.ResHeaderValue)) {

                        totalFailedKeywords = ErrorUtil.BuildFailedEstimateKeyword(batchedPhoenixEstimates, service.ResHeaderValue.failures);
                    }
                    else {
                        totalFailedKeywords = new List<PhoenixEstimateKeyword>(0);
                    }
                    // Results are dequeued in order for keywords not listed as failed, so the
                    // reply is read as holding one result per successful keyword in request order.
                    if (estimateResultArr != null && 0 < estimateResultArr.Count()) {
                        Queue<EstimateResult> estimateResultQueue = new Queue<EstimateResult>(estimateResultArr);

                        foreach (PhoenixEstimateKeyword item in batchedPhoenixEstimates) {
                            if (false == totalFailedKeywords.Contains(item)) {
                                var estimateResult = estimateResultQueue.Dequeue();
                                item.phoenixEstimateResult
                                    = new PhoenixEstimateResult(estimateResult);
                            }
                        }
                    }
                }
                catch (Exception e) {
                    ExceptionHandler.LogError(e);
                    // A thrown call marks the whole batch with one shared failure result carrying
                    // the exception message.
                    PhoenixEstimateResult fail = new PhoenixEstimateResult(e.Message);
                    foreach (var item in batchedPhoenixEstimates) {
                        item.phoenixEstimateResult = fail;
                        totalFailedKeywords.Add(item);
                    }
                    if (failedBidRangeKeywords != null && 0 < failedBidRangeKeywords.Count()) {
                        foreach (var item in failedBidRangeKeywords) {
                            item.phoenixEstimateResult = new PhoenixEstimateResult(e.Message);
                            if (false == totalFailedKeywords.Contains(item)) {
                                totalFailedKeywords.Add(item);
                            }
                        }
                    }
                }
                finally {
                    // In finally so the loop advances even after an exception.
                    startIndex += length;
                }
            }

            // These keywords get the standard failure result here even when the catch block gave
            // them an exception message earlier.
            if (failedBidRangeKeywords != null && 0 < failedBidRangeKeywords.Count()) {
                foreach (var item in failedBidRangeKeywords) {
                    item.phoenixEstimateResult = ErrorUtil.BuildFailedPhoenixEstimateResult();
                    totalFailedKeywords.Add(item);

                }
            }
        }

        /// <summary>
        /// Codes are converted to API values and then parsed; non-numeric entries are skipped, so
        /// ["1","x","3"] gives [1, 3]. An empty result leaves the keyword's regionTarget unset.
        /// </summary>
        private int[] BuildRegionTargets(string[] regionTargets) {
            regionTargets = PhoenixUtility.ConvertCode2ApiValue(regionTargets);
            if (regionTargets == null || regionTargets.Length == 0) {
                return null;
            }

            List<int> regionTargetList = new List<int>();
            int val;
            foreach (string item in regionTargets) {
                val = 0;
                if (int.TryParse(item, out val)) {
                    regionTargetList.Add(val);
                }
            }
            return regionTargetList.ToArray();
        }
        #endregion

        /// <summary>
        /// The first call targets the user's name, later calls the account's name, so the account
        /// must be set for later calls. The 10000 ms timeout stays on the shared proxy afterwards.
        /// A null role array gives an empty list.
        /// </summary>
        public List<string> GetUserAuth(bool isFirstCall) {
            if (isFirstCall) {
                service.AuthHeaderValue.target = _user.UserName;
            }
            else {
                service.AuthHeaderValue.target = _account.Name;
            }

            service.Timeout = 10000;
            var roleArr = CommonUtil.DoFunctionCall<string[]>(() => { return service.getUserAuth(); }, 1);
            ErrorUtil.CheckResponseHeader(this.service.ResHeaderValue);
            List<string> result = new List<string>();
            if (roleArr != null) result.AddRange(roleArr);
            return result;
        }

        #region private
        /// <summary>
        /// Throws ArgumentException without a user; the auth header is built from the user and the
        /// possibly null account.
        /// </summary>
        private com.phoenix.v2.EditorService GetService() {
            if (_user == null) throw new ArgumentException();
            return new com.phoenix.v2.EditorService() {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };
        }
        #endregion
    }
}
