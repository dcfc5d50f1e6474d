/*
 * Downloads an account's campaigns from the online service for keyword work, and relays progress
 * and cancel requests between the download manager and the Monitor. GetCampaigns clears the static
 * AllCampaigns dictionary and listens to download progress only while the download runs. Before
 * downloading it tests the connection, and afterwards it returns a copy of whatever AllCampaigns
 * then holds. Because that dictionary is static, every instance reads and clears the same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Shared;
using System.Threading;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.KT.Monitor;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    public class OnlineDataService
    {
        /// <summary>
        /// SEM帐号
        /// </summary>
        private SEMAccountBase account;

        public OnlineDataService(SEMAccountBase account)
        {
            this.account = account;

            // Each instance subscribes on construction, so a Monitor cancel reaches every instance
            // created so far.
            Monitor.Monitor.MonitorInstance.Cancel += this.OnCancel;
        }

        /// <summary>
        /// 获取SEM访问对象
        /// </summary>
        public ISEMOnlineService OnlineService
        {
            get
            {
                return KTObjectManagementManager.Manager.OnlineService;
            }
        }


        /// <summary>
        /// This dictionary is static, so it is shared by all instances and accounts, and each
        /// GetCampaigns call empties it before downloading.
        /// </summary>
        public static Dictionary<long, SEMObjectBase> AllCampaigns = new Dictionary<long, SEMObjectBase>();

        /// <summary>
        /// 获取某个SEM帐号下的所有推广组
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllCampaigns(bool includeKeywords)
        {
            return GetCampaigns(null, includeKeywords);
        }
        public IEnumerable<SEMObjectBase> GetKeywords(SEMObjectBase parent)
        {
            // Keywords are fetched through PhoenixOnlineService directly, not through the
            // OnlineService property.
            return PhoenixOnlineService.OnlineService.GetChildObjects(account, parent, SEMObjectDetailType.PhoenixKeyword);
        }

        /// <summary>
        /// 根据广告组获取广告计划
        /// 如果广告组为空则获取所有的广告计划
        /// </summary>
        public IEnumerable<SEMObjectBase> GetCampaigns(IEnumerable<SEMCampaignBase> camps, bool includeKeywords)
        {
            // Clearing first keeps entries from an earlier call out of this call's result.
            ClearOnlineData();
            try
            {
                try
                {
                    // The handler is attached inside the try and removed in the finally, so it is
                    // detached whether the download succeeds or throws.
                    DownloadTaskManager.Instance.ProcessChanged += this.OnProgressChanged;
                    OnlineService.TestConnection();
                    DownloadTaskManager.Instance.DownLoadAccountForKT(account, camps, includeKeywords);
                }
                catch (FailedException ex)
                {
                    // Failures are logged at Info level, other exceptions at Error, and both are
                    // rethrown with their original stack.
                    LogUtil.Info(ex.Message);
                    throw;
                }
                catch (Exception ex)
                {
                    LogUtil.Error(ex.Message);
                    throw;
                }
            }
            finally
            {
                DownloadTaskManager.Instance.ProcessChanged -= this.OnProgressChanged;
            }

            // Values are copied into a new list, so a later Clear does not empty the sequence
            // already returned.
            var campaigns = new List<SEMObjectBase>();
            foreach (var camp in AllCampaigns.Values)
            {
                campaigns.Add(camp);
            }

            return campaigns;
        }

        public SEMObjectBase GetCampaign(SEMObjectBase camp)
        {
            var list = new List<SEMCampaignBase>();
            list.Add(camp as SEMCampaignBase);
            var range = GetCampaigns(list, true);
            // An empty download returns the campaign that was passed in. Otherwise the first
            // dictionary entry is returned, in enumeration order.
            if (range != null && range.Count() > 0)
            {
                return range.ElementAt(0);
            }
            else
            {
                return camp;
            }
        }

        public void ClearOnlineData()
        {
            OnlineDataService.AllCampaigns.Clear();
        }


        private void OnProgressChanged(object sender, ProgressChangedArgs e)
        {
            // Only progress and message are forwarded; the third argument is always empty.
            Monitor.Monitor.MonitorInstance.ReportProgress(e.CurrentProgress, e.Message, string.Empty);
        }

        public void OnCancel()
        {
            OnlineService.Cancel();
            DownloadTaskManager.Instance.Cancel();
        }
    }
}
