/*
 * Caches, per account ID, the people types and the campaign-with-units trees fetched from an
 * online service, together with one shared download time per account. The Need methods tell a
 * caller whether to fetch again. They return true when no time is stored, when the time is more
 * than 24 hours old, or when the cached array is missing or null; otherwise the cached array comes
 * back through the out parameter. The GetOnline methods fetch, store the result and the time, and
 * check the task runner's cancel flag between steps. Service and cancel errors are logged and
 * turned into an error message with a null result.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjects;
using GarveRel.Shared;

#endregion

namespace GarveRel.Beidou.Manager
{
    public class BeidouVTRTManager
    {
        #region 私有变量

        /// <summary>
        /// The instance is created when the type initializes, so the null test in Manager finds it
        /// already set.
        /// </summary>
        private static BeidouVTRTManager manager = new BeidouVTRTManager();

        #endregion

        #region 构造函数

        private BeidouVTRTManager()
        {
        }

        #endregion

        #region 公共属性

        public static BeidouVTRTManager Manager
        {
            get
            {
                if (manager == null)
                {
                    manager = new BeidouVTRTManager();
                }

                return manager;
            }
        }

        #endregion

        #region 成员变量和相应的方法定义

        /// <summary>
        /// One flag for all accounts: it is set after any successful GetOnlineFCCamps and read by
        /// NeedDownloadFCCampsForAll.
        /// </summary>
        private bool DownloadFromAll = false;

        private Dictionary<long, PeopleType[]> peopleList = new Dictionary<long, PeopleType[]>();
        private Dictionary<long, BeidouFCBase[]> fcCampList = new Dictionary<long, BeidouFCBase[]>();
        /// <summary>
        /// Shared by both kinds of download, so fetching people types also refreshes the time that
        /// the campaign checks read, and the reverse.
        /// </summary>
        private Dictionary<long, DateTime> updateTimeList = new Dictionary<long, DateTime>();

        public bool NeedDownloadFCCamps(SEMAccountBase account, out BeidouFCBase[] camps)
        {
            DateTime updateTime = DateTime.MinValue;

            camps = null;

            // An account never downloaded, or last downloaded over 24 hours ago, needs a download;
            // for example, 25 hours gives TotalHours 25 > 24, while exactly 24 hours does not.
            if (!updateTimeList.TryGetValue(account.ID, out updateTime) || (DateTime.Now - updateTime).TotalHours > 24)

            {
                return true;
            }

            if (fcCampList.ContainsKey(account.ID))
            {
                camps = fcCampList[account.ID];
            }

            // Also true when the time is fresh but no campaigns were cached, for example after
            // only people types were fetched for the account.
            if (camps == null)
            {
                return true;
            }
            return false;
        }

        public bool NeedDownloadFCCampsForAll(SEMAccountBase account, out BeidouFCBase[] camps)
        {
            DateTime updateTime = DateTime.MinValue;

            camps = null;

            if (!updateTimeList.TryGetValue(account.ID, out updateTime) || (DateTime.Now - updateTime).TotalHours > 24)

            {
                return true;
            }

            if (fcCampList.ContainsKey(account.ID))
            {
                // Until some account has completed GetOnlineFCCamps, cached campaigns are ignored
                // here, so this keeps returning true.
                if (!DownloadFromAll)
                {
                    camps = null;
                }
                else
                {
                    camps = fcCampList[account.ID];
                }
            }

            if (camps == null)
            {
                return true;
            }
            return false;
        }

        public bool NeedDownloadVT(SEMAccountBase account, out PeopleType[] plist)
        {
            DateTime updateTime = DateTime.MinValue;

            plist = null;

            if (!updateTimeList.TryGetValue(account.ID, out updateTime) || (DateTime.Now - updateTime).TotalHours > 24)
            {
                return true;
            }

            if (peopleList.ContainsKey(account.ID))
            {
                plist = peopleList[account.ID];
            }

            // A null stored for the account also counts as needing a download.
            if (plist == null)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// Downloads people types for the account, replaces its cache entry and time, and returns
        /// the cached array; a null account gives null with an empty message.
        /// </summary>
        public PeopleType[] GetOnlineVT(SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            errorMessage = "";

            if (account == null)
            {
                return null;
            }

            try
            {
                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                {
                    throw new RTDownloadCancelException(CancelMsg);
                }

                peopleList[account.ID] = BeidouOnlineService.OnlineService.GetAllPeople(account, user);
                updateTimeList[account.ID] = DateTime.Now;

                // A cancel noticed after the download still returns null, though the new data and
                // time are already cached.
                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                {
                    throw new RTDownloadCancelException(CancelMsg);
                }
            }
            catch (RTDownloadCancelException e)
            {
                ExceptionHandler.LogError(e);
                errorMessage = e.Message;
                return null;
            }
            catch (SEMObjectOnlineServiceException e)
            {
                ExceptionHandler.LogError(e);

                if (e.FailedObjectMessages.Count > 0)
                {
                    string errorMsg = e.FailedObjectMessages.ElementAt(0).Value;

                    // Keeps the text after the first "_code" (five characters) and drops every
                    // "_content"; for example, "x_code12_contentBad" becomes "12Bad".
                    if (errorMsg.Contains("_code"))
                    {
                        int codeIndex = errorMsg.IndexOf("_code");
                        errorMsg = errorMsg.Substring(codeIndex + 5);
                    }

                    if (errorMsg.Contains("_content"))
                    {
                        errorMsg = errorMsg.Replace("_content", "");
                    }

                    errorMessage = errorMsg;
                }
                else
                {
                    errorMessage = e.Message;
                }


                return null;
            }
            return peopleList[account.ID];
        }

        #region 转换定向类型为树形结构

        /// <summary>
        /// These two overloads map a service campaign or unit to a tree node that keeps its ID and
        /// name.
        /// </summary>
        private BeidouFCBase ConvertFCTypeToFCObject(FCCampaignType campType)
        {
            var fc = new BeidouFCCampaign(campType.campaignId, campType.campaignName);
            return fc;
        }

        private BeidouFCBase ConvertFCTypeToFCObject(FCUnitType unitType)
        {
            var fc = new BeidouFCUnit(unitType.unitId, unitType.unitName);
            return fc;
        }

        /// <summary>
        /// Throws the cancel exception that the callers' catch blocks turn into a null result, with
        /// CancelMsg as the message.
        /// </summary>
        private void CheckAndThrowCancelException()
        {
            if (TaskRunner.TaskRunnerInstance.IsCancelPending)
            {
                throw new RTDownloadCancelException(CancelMsg);
            }
        }

        /// <summary>
        /// Fetches all campaigns, then the units of all of them in one call, builds campaign nodes
        /// with unit children, caches them for the account and sets DownloadFromAll. A null account
        /// or a null campaign array gives null without touching the cache.
        /// </summary>
        public BeidouFCBase[] GetOnlineFCCamps(SEMAccountBase account, SEMObjectBase user, out string errorMessage)
        {
            List<BeidouFCBase> fcs = null;
            errorMessage = "";
            if (account == null)
            {
                return null;
            }

            try
            {
                CheckAndThrowCancelException();

                FCCampaignType[] camps = BeidouOnlineService.OnlineService.GetAllCampaign(account, user);

                CheckAndThrowCancelException();

                if (camps == null)
                {
                    return null;
                }

                fcs = new List<BeidouFCBase>();
                // Progress starts at 10 of 100 and grows by mm for each campaign added to the
                // result.
                double process = 10;
                // Integer division before widening: 3 campaigns give 90 / 3 = 30, but 7 give 12,
                // so progress stops below 100; an empty array gives no progress step.
                double mm = camps.Length == 0 ? 0 : 90 / camps.Length;

                long[] campIds = camps.Select(j => j.campaignId).ToArray();

                CheckAndThrowCancelException();
                FCCampaignUnitType[] campaignUnits = BeidouOnlineService.OnlineService.GetFCUnitByFCCampaignIds(account, user, campIds);

                CheckAndThrowCancelException();
                foreach (var campType in camps)
                {

                    BeidouFCBase fcCamp = ConvertFCTypeToFCObject(campType);

                    FCCampaignUnitType[] caimps = campaignUnits;
                    // Only the first unit entry with a matching campaign ID is used; a campaign
                    // with no entry is left out of the result and does not advance progress.
                    FCCampaignUnitType unitTypeCaimp = caimps.Where(j => j.campaignId == campType.campaignId).FirstOrDefault();

                    if (unitTypeCaimp != null)
                    {
                        FCUnitType[] units = unitTypeCaimp.units;
                        // A campaign whose units array is null or empty is still added, with no
                        // children.
                        if (units != null && units.Length > 0)
                        {
                            foreach (FCUnitType FCUnitType in units)
                            {
                                BeidouFCBase fcUnit = ConvertFCTypeToFCObject(FCUnitType);
                                fcUnit.Parent = fcCamp;
                                fcCamp.Children.Add(fcUnit);
                            }
                        }

                        fcs.Add(fcCamp);
                        process += mm;
                        TaskRunner.TaskRunnerInstance.ReportProgress((int)process, 100);
                    }

                }

                // The cache stores a fresh array from ToArray, and the method returns that stored
                // array.
                if (!fcCampList.ContainsKey(account.ID))
                {
                    fcCampList.Add(account.ID, fcs.ToArray());
                }
                else
                {
                    fcCampList[account.ID] = fcs.ToArray();
                }

                updateTimeList[account.ID] = DateTime.Now;
                DownloadFromAll = true;
            }
            catch (RTDownloadCancelException e)
            {
                ExceptionHandler.LogError(e);
                errorMessage = e.Message;
                return null;
            }
            catch (SEMObjectOnlineServiceException e)
            {
                ExceptionHandler.LogError(e);

                if (e.FailedObjectMessages.Count > 0)
                {
                    string errorMsg = e.FailedObjectMessages.ElementAt(0).Value;

                    // Same message cleanup as in GetOnlineVT: the text after the first "_code" is
                    // kept and every "_content" removed.
                    if (errorMsg.Contains("_code"))
                    {
                        int codeIndex = errorMsg.IndexOf("_code");
                        errorMsg = errorMsg.Substring(codeIndex + 5);
                    }

                    if (errorMsg.Contains("_content"))
                    {
                        errorMsg = errorMsg.Replace("_content", "");
                    }

                    errorMessage = errorMsg;
                }
                else
                {
                    errorMessage = e.Message;
                }


                return null;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                errorMessage = e.Message;
                return null;
            }
            return fcCampList[account.ID];
        }

        #endregion

        /// <summary>
        /// Message for every cancel exception thrown here; it is public and static, so other code
        /// can reassign it.
        /// </summary>
        public static string CancelMsg = "取消下载";

        #endregion
    }
}
