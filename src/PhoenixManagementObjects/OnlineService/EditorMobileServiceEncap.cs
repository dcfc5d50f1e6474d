/*
 * Wraps the MobileService client to fetch an account's mobile white-list settings. The constructor
 * stores the timeout, user and account and then builds the client once, so a null user throws
 * ArgumentException at construction. Each query runs through CommonUtil.DoFunctionCall, and
 * ErrorUtil then checks the response header before the result is used. GetMobileWhiteList packs
 * three returned values into a MobileWhiteListEntity, while GetBeidouMobileWhiteList returns a
 * single flag.
 */
using System;

using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.MobilePhoenix;
using com.baidu.editor;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    ///  encapsulation of the mobile white list service
    /// </summary>
    public class EditorMobileServiceEncap
    {
        private int _timeout;
        private SEMUserBase _user;
        private SEMAccountBase _account;
        private MobileService service;

        public EditorMobileServiceEncap(int timeOut, SEMUserBase user, SEMAccountBase account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            // Called after the fields are assigned, because GetService reads _user, _account and
            // _timeout.
            service = GetService();
        }

        private MobileService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            MobileService service = new MobileService()
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };

            return service;
        }

        /// <summary>
        /// Get MobileWhiteList entity of the corresponding account from online service
        /// </summary>
        public MobileWhiteListEntity GetMobileWhiteList(long userid)
        {
            MobileWhiteListEntity entity = new MobileWhiteListEntity();
            bool isMobileWhiteListAccount = false;
            bool isSpecialBidPriceAccount = false;
            // The starting value 0.2 matches the DefaultValue declared on MinSpecialBidPriceRatio,
            // and the out arguments replace these starting values when getMobileInfo runs.
            double minSpecialBidPriceRatio = 0.2;

            isMobileWhiteListAccount = CommonUtil.DoFunctionCall<bool>(
                () =>
                {
                    return service.getMobileInfo(
                        userid, out isSpecialBidPriceAccount, out minSpecialBidPriceRatio);
                },
                1);

            // The header is read only after the call returns, so it reflects the latest request
            // made on this shared client.
            ErrorUtil.CheckResponseHeader(service.ResHeaderValue);

            // construct
            entity.IsOnlyMobileAccount = isMobileWhiteListAccount;
            entity.IsSpecialBidPriceAccount = isSpecialBidPriceAccount;
            entity.MinSpecialBidPriceRatio = minSpecialBidPriceRatio;
            return entity;
        }

        /// <summary>
        /// Check whether the account is whitelist
        /// </summary>
        public bool GetBeidouMobileWhiteList(long userid)
        {
            bool isBeidouMobileWhiteListAccount = false;

            isBeidouMobileWhiteListAccount = CommonUtil.DoFunctionCall<bool>(
                () => service.getBeidouMobileInfo(userid), 1);

            ErrorUtil.CheckResponseHeader(service.ResHeaderValue);
            return isBeidouMobileWhiteListAccount;
        }
    }
}
