/*
 * Caches each account's custom interest groups from the online service, together with the time of
 * each fetch. GetOnlineITGroup stores both under the account ID. NeedDownloadIT reads them back
 * and reports true until a fetch within the last 24 hours has stored a non-null result.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using OAPObjects = GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.Entity;
using System.Linq;
using GarveRel.Beidou.Interest;

namespace GarveRel.Beidou.Manager
{
    public class BeidouInterestManager
    {
        /// <summary>
        /// The field is set when the type initializes, so Manager normally returns it directly.
        /// </summary>
        private static BeidouInterestManager manager = new BeidouInterestManager();
        /// <summary>
        /// Both dictionaries are keyed by account ID. An updateTimeList entry records when the
        /// matching itList entry was last stored.
        /// </summary>
        private Dictionary<long, OAPObjects.CustomInterestType[]> itList = new Dictionary<long, OAPObjects.CustomInterestType[]>();
        private Dictionary<long, DateTime> updateTimeList = new Dictionary<long, DateTime>();

        private BeidouInterestManager() 
        {
        }

        public static BeidouInterestManager Manager
        {
            get
            {
                if (manager == null)
                {
                    manager = new BeidouInterestManager();
                }
                return manager;
            }
        }

        private void getLatestIT(SEMAccountBase account, SEMObjectBase user)
        {
            OAPObjects.InterestType[] its = BeidouOnlineService.OnlineService.GetAllIT(account, user);
            
            List<BeidouStaticInterest> tlist = new List<BeidouStaticInterest>();
            BeidouStaticInterest interest;
            foreach (OAPObjects.InterestType it in its)
            {
                interest = new BeidouStaticInterest();
                interest.ID = it.interestId;
                interest.Name = it.interestName;
                if (it.parentId != 0)
                {
                    interest.ParentID = it.parentId;
                }
                tlist.Add(interest);
            }

            BeidouInterestEngine.Instance.SaveAllInterests(tlist);
        }

        private void GetKR(SEMAccountBase account, SEMObjectBase user)
        {
            BeidouKRRequestKey key = new BeidouKRRequestKey("鲜花", new int[] { 110 }, 7, 30);
            try
            {
                BeidouOnlineService.OnlineService.GetKeywordBySeed(account, user, key);
                account = new BeidouAccount(-1);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        public OAPObjects.CustomInterestType[] GetOnlineITGroup(SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = "";
            // A null account returns null with an empty errorMessage and makes no service call.
            if (account == null) { return null; }
           
            try
            {
                // The result is cached even when it is null, and the timestamp is refreshed. On an
                // exception neither dictionary changes, so an older list and time stay in place.
                itList[account.ID] = BeidouOnlineService.OnlineService.GetAllITGroup(account, user);
                updateTimeList[account.ID] = DateTime.Now;
                return itList[account.ID];
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                ExceptionHandler.LogError(ex);
                // Uses the same trimming as the ad suite lookup: text through "_code" is cut and
                // "_content" is removed.
                if (ex.FailedObjectMessages.Count > 0)
                {
                    string failureMessage = ex.FailedObjectMessages.ElementAt(0).Value;

                    if (failureMessage.Contains("_code"))
                    {
                        int index = failureMessage.IndexOf("_code");
                        failureMessage = failureMessage.Substring(index + 5);
                    }

                    if (failureMessage.Contains("_content"))
                    {
                        failureMessage = failureMessage.Replace("_content", "");
                    }
                    errorMessage = failureMessage;
                }
                else
                {
                    errorMessage = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                errorMessage = ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Returns true when the account was never fetched, when its fetch is more than 24 hours
        /// old, or when the cached list is null. Only a false result comes with plist filled. A
        /// fetch 25 hours ago gives true and a null plist; a fetch 2 hours ago that holds an array
        /// gives false and that array. Exactly 24 hours is not yet stale. A null account throws on
        /// account.ID.
        /// </summary>
        public bool NeedDownloadIT(SEMAccountBase account,
                                    out OAPObjects.CustomInterestType[] plist)
        {
            DateTime lastUpdateTime = DateTime.MinValue;
            plist = null;
            if (!updateTimeList.TryGetValue(account.ID, out lastUpdateTime) || (DateTime.Now - lastUpdateTime).TotalHours > 24)
            {
                return true;
            }

            if (itList.ContainsKey(account.ID))
            {
                plist = itList[account.ID];
            }
            if (plist == null)
            {
                return true;
            }

            return false;
        }
    }
}
