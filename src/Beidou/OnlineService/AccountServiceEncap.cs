/*
 * Wraps the account web service proxy for one user and optional account and turns its account info
 * reply into a single BeidouAccount. The proxy is built once in the constructor with the auth
 * header and timeout. GetObjectsByParent makes the service call, and GetObjectsByIds forwards to
 * it, so both return the same one-element result.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.OnlineService.Util;
using GarveRel.Beidou.Entity;
using myProxy = GarveRel.Beidou.OnlineService.Proxy;

namespace GarveRel.Beidou.OnlineService
{
    public class AccountServiceEncap
    {
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;
        private myProxy.AccountService accountService;

        public AccountServiceEncap(int timeOut,BeidouUser user, BeidouAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            accountService = GetAccountService();
        }

        #region IOSAccountService 成员

        /// <summary>
        /// 获得账户基本信息
        /// </summary>
        /// <param name="type">账户类型 Account</param>
        /// <returns>账户基本信息</returns>
        public SEMAccountBase GetAccountInfo(int type)
        {
            return null;
        }


        /// <summary>
        /// A null user throws ArgumentException, so the constructor fails before any service call
        /// can be made.
        /// </summary>
        private myProxy.AccountService GetAccountService()
        {
            if (_user == null)
                throw new ArgumentException();
            myProxy.AccountService accountService = new myProxy.AccountService();
            accountService.AuthHeaderValue = CommonUtil.GetAuthHeader(_user,_account);
            accountService.Timeout = _timeout;
            return accountService;
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <returns>账户信息</returns>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(SEMObjectBase parent)
        {
            // The id comes from the account when one is given and from the user otherwise; the
            // parent argument is not used.
            BeidouAccount nextAccount = new BeidouAccount(_user, (_account==null)?_user.ID:_account.ID);
            if (_account != null) nextAccount.Name = _account.Name;
            nextAccount.LocalStatus = SEMObjectStatus.Original;
            myProxy.AccountInfoType nativeAccount = CommonUtil.DoFunctionCall(() =>
            {
                return accountService.getAccountInfo();
            });
            // A null reply is reported as a wrong username or password, as the message says.
            if (nativeAccount == null) throw new Exception("用户名密码错误");
            nextAccount.NativeObject = nativeAccount;
            // Quota values come from the response header of this same call, so they must be read
            // before the proxy is used again.
            nextAccount.SetQuota(accountService.ResHeaderValue.quota);
            nextAccount.SetRQuota(accountService.ResHeaderValue.rquota);
            if (_account != null) nextAccount.LastDownloadDate = _account.LastDownloadDate;

            // Balance stays null when the reply carries no balance, keeping an absent value apart
            // from a real zero.
            if (nativeAccount.balanceSpecified == true)
                nextAccount.Balance = nativeAccount.balance;
            else
                nextAccount.Balance = null; 

            return new SEMObjectBase[] { nextAccount };
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <returns>账户信息</returns>
        public IEnumerable<SEMObjectBase> GetObjectsByIds(SEMObjectBase parent)
        {
            return GetObjectsByParent(parent);
        }

        #endregion
    }
}
