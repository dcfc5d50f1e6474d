/*
 * Wraps the account file web service proxy for one user and account. A caller sends a request to
 * get a file id, polls IsGenerated with that id until it returns true, then calls
 * GetAllObjectsPath for the download url and its md5. One proxy, built in the constructor with the
 * auth header and timeout, serves every call. Each public method reads that proxy's ResHeaderValue
 * right after its call, because the next call overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using myAccountService = GarveRel.Beidou.OnlineService.Proxy.AccountFileService;
using myProxy = GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService;

namespace GarveRel.Beidou.OnlineService
{
    public class AccountFileServiceEncap
    {
        /// <summary>
        /// Failure code that IsGenerated treats as retryable; any other failure code goes straight
        /// to the error check.
        /// </summary>
        private const int FILEID_CODE = 9027004;
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;
        private myAccountService accountService;

        public AccountFileServiceEncap(int timeOut, BeidouUser user, BeidouAccount account) 
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            accountService = GetAccountService();
        }

        /// <summary>
        /// Builds the proxy with the auth header from user and account and the configured timeout;
        /// a null user throws ArgumentException, so construction fails before any call.
        /// </summary>
        private myAccountService GetAccountService()
        {
            if (_user == null)
            {
                throw new System.ArgumentException();
            }
            myAccountService accountService = new myAccountService();
            accountService.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            accountService.Timeout = _timeout;
            return accountService;
        }


        /// <summary>
        /// 发起请求，请求账户主要数据
        /// </summary>
        /// <param name="campaignIds">计划id数组，计划为空时传null</param>
        /// <returns>返回任务ID，用于后续获取账户主要数据</returns>
        public string SendAllObjectsRequest(long[] campaignIds)
        {
            string fileId = CommonUtil.DoFunctionCall(() =>
            {
                myProxy.AccountFileRequestType accountFileRequestType = new myProxy.AccountFileRequestType();
                accountFileRequestType.campaignIds = campaignIds;
                // format is set to 1 but formatSpecified is false, so XmlSerializer leaves format
                // out of the request; only the two-argument overload sends one.
                accountFileRequestType.format = 1;
                accountFileRequestType.formatSpecified = false;
                return accountService.getAccountFileId(accountFileRequestType);
            });
            // Must run right after the call, since it inspects the header that call left on the
            // shared proxy.
            ErrorUtil.CheckResHeaderAndThrowDetail(_account, campaignIds, accountService.ResHeaderValue);
            return fileId;
        }

        /// <summary>
        /// 发起请求，请求账户主要数据
        /// </summary>
        /// <param name="campaignIds">计划id数组，计划为空时传null</param>
        /// <param name="format">要求生成的文件格式</param>
        /// <returns>返回任务ID，用于后续获取账户主要数据</returns>
        public string SendAllObjectsRequest(long[] campaignIds, int format)
        {
            string fileId = CommonUtil.DoFunctionCall(() =>
            {
                myProxy.AccountFileRequestType accountFileRequestType = new myProxy.AccountFileRequestType();
                accountFileRequestType.campaignIds = campaignIds;
                accountFileRequestType.format = format;
                // formatSpecified true makes XmlSerializer emit the caller's format.
                accountFileRequestType.formatSpecified = true;
                return accountService.getAccountFileId(accountFileRequestType);
            });
            ErrorUtil.CheckResHeaderAndThrowDetail(_account, campaignIds, accountService.ResHeaderValue);
            return fileId;
        }

        /// <summary>
        /// 下载账户主要数据
        /// </summary>
        /// <param name="fileId">任务id</param>
        /// <returns>账户主要数据保存路径</returns>
        public KeyValuePair<string,string> GetAllObjectsPath(string fileId)
        {
            string md5 = "";
            string url = CommonUtil.DoFunctionCall(() =>
            {
                // md5 is filled through the out parameter inside the lambda, so it holds the
                // service's value once DoFunctionCall returns.
                return accountService.getAccountFileUrl(fileId,out md5);
            });
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, accountService.ResHeaderValue, _account);
            // The key is the md5 and the value is the url, so callers read Value for the download
            // address.
            return new KeyValuePair<string, string>(md5, url);
        }

        /// <summary>
        /// 查询账户主要数据是否生成完毕
        /// </summary>
        /// <param name="fileId">任务id</param>
        /// <returns>任务完成状态</returns>
        public bool IsGenerated(string fileId)
        {
            int retryCount = 3;
            bool retry;
            int state = 0;
            bool specified = false;
            CommonUtil.DoProcedureCall(() =>
            {
                accountService.getAccountFileState(fileId, out state, out specified);
            });
            // Retries only while the latest header carries a FILEID_CODE failure; retryCount 3, 2
            // and 1 give waits of 1500, 3000 and 4500 ms, nine seconds at most before giving up.
            do
            {
                retry = false;
                if (ErrorUtil.HasResponseError(accountService.ResHeaderValue))
                {
                    for (int i = 0; i < accountService.ResHeaderValue.failures.Length; i++)
                    {
                        if (accountService.ResHeaderValue.failures[i].code == FILEID_CODE && retryCount > 0)
                        {
                            retry = true;
                            break;
                        }
                    }
                }
                if (retry == false)
                    break;
                Thread.Sleep((4 - retryCount) * 1500);
                CommonUtil.DoProcedureCall(() => { accountService.getAccountFileState(fileId, out state, out specified); });
                retryCount--;
            } while (retryCount > 0);
            // The header from the last query, including a FILEID_CODE failure still present after
            // three retries, goes through the normal check and may throw.
            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, accountService.ResHeaderValue, _account);
            // True only when the service set the state and it equals 3; any other state, or none,
            // returns false.
            return (specified && state == 3);
        }
    }
}
