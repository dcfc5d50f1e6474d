/*
 * Prepares a download of recently changed campaign data and produces a URL pair for each object
 * type. Start first checks whether any changed item type needs server data. If so, it gets an
 * account service, sends a request for changes since the manager's start time, and polls until the
 * files are built. It then fetches the file URLs under the returned key. Otherwise it fills five
 * object types with null URL pairs without contacting the server. Progress is reported through the
 * RefreshProgress delegate, and downloadCompelete marks a pass that ran to its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using System.Threading;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadRecentPre
    {
        //上一个文件全部生成之后，需要固定等待的时间
        private const int WaitMilliSecond = 2000;

        SEMUserBase user;
        SEMAccountBase account;

        //如果是空表示下载全账户数据
        IEnumerable<SEMCampaignBase> campaigns;

        //是否包含计划下的文件夹
        bool IsIncludedFolders;

        /// <summary>
        /// Created by InitParameter only when server data is needed; SendRequest, WaitFileBuild and
        /// GetAllFilesPath all depend on it.
        /// </summary>
        IDownloadService downloadService;

        //Dictionary<Key:SEMObjectDetailType, Value:KeyValuePair<SourceUrl,CompressUrl>>
        Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> fileUrls;
        /// <summary>
        /// Filled by GetAllFilesPath, or with null pairs when no server data is needed.
        /// </summary>
        public Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> FileUrlDictionary
        {
            get
            {
                return fileUrls;
            }
            protected set { fileUrls = value; }
        }

	    string fileKey;
	    /// <summary>
	    /// Returned by SendRequest; WaitFileBuild polls with it, and GetAllFilesPath uses it to
	    /// look up the URLs.
	    /// </summary>
	    public string FileKey
	    {
		    get { return fileKey; }
		    protected set { fileKey = value; }
	    }

        /// <summary>
        /// Must be assigned before Start, which invokes it without a null check.
        /// </summary>
        public Action<string> RefreshProgress;
        public bool downloadCompelete;
        /// <summary>
        /// Only set to false inside this class; if it is set from outside, Start returns at its
        /// next check.
        /// </summary>
        public bool hasException;

        public DownloadRecentPre(SEMAccountBase account, SEMUserBase user, IEnumerable<SEMCampaignBase> campaigns, bool isincludeFolders)
        {
            this.account = account;
            this.user = user;
            this.campaigns = campaigns;
            IsIncludedFolders = isincludeFolders;

            downloadCompelete = false;

            hasException = false;
        }

        public void Start()
        {
            // When no server data is needed, the same three progress stages are still reported so
            // the display moves through them.
            if (NeedServerData())
            {
                InitParameter();
                if (hasException)
                    return;
                RefreshProgress(SR.SendRequest_Recent);
                SendRequest();
                if (hasException)
                    return;
                RefreshProgress(SR.WaitFileBuild_Recent);
                WaitFileBuild();
                if (hasException)
                    return;
                RefreshProgress(SR.GetAllFilesPath_Recent);
                GetAllFilesPath();
            }
            else
            {
                RefreshProgress(SR.SendRequest_Recent);
                RefreshProgress(SR.WaitFileBuild_Recent);
                RefreshProgress(SR.GetAllFilesPath_Recent);

                // Every key is present, but no type has a file to read.
                fileUrls = new Dictionary<SEMObjectDetailType, KeyValuePair<string, string>>();
                fileUrls.Add(SEMObjectDetailType.PhoenixCampaign, new KeyValuePair<string, string>(null, null));
                fileUrls.Add(SEMObjectDetailType.PhoenixAdGroup, new KeyValuePair<string, string>(null, null));
                fileUrls.Add(SEMObjectDetailType.PhoenixKeyword, new KeyValuePair<string, string>(null, null));
                fileUrls.Add(SEMObjectDetailType.PhoenixAd, new KeyValuePair<string, string>(null, null));
                fileUrls.Add(SEMObjectDetailType.PhoenixSublinkAd, new KeyValuePair<string, string>(null, null));
            }
            // Skipped by the early returns above, so it marks a full pass.
            downloadCompelete = true;
        }

        bool NeedServerData()
        {
            // The new-creative check returns a count, so any positive value counts as needing
            // data.
            return
                DownloadRecentManager.Instance.changedItems.NeedServerCampaignsData() ||
                DownloadRecentManager.Instance.changedItems.NeedServerAdgroupsData() ||
                DownloadRecentManager.Instance.changedItems.NeedServerKeywordsData() ||
                DownloadRecentManager.Instance.changedItems.NeedServerCreativesData() ||
                DownloadRecentManager.Instance.changedItems.NeedServerNewCreativeData() > 0;
        }

        void InitParameter()
        {
            // The as casts give null if the user or account is not a Phoenix type.
            downloadService = PhoenixOnlineService.GetAccountService(user as PhoenixManagementObjects.PhoenixUser, account as PhoenixManagementObjects.PhoenixAccount);
        }

        void SendRequest()
        {
            if (campaigns == null)
            {
                fileKey = downloadService.SendAllChangedObjectsRequest(
                                DownloadRecentManager.Instance.startTime,
                                null, //Campaign id array, null means all changed campaigns
                                DownloadRecentManager.Instance.changedItems.NeedServerCampaignsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerAdgroupsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerKeywordsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerCreativesData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerNewCreativeData()
                            );
            }
            else
            {
                //被删除的计划不需要下载数据
                var campaignIDs = from x in campaigns
                                  select x.ID;

                // Campaigns that appear in DeletedCampaigns are dropped; if every campaign was
                // deleted, an empty array is sent rather than null.
                var cids = from y in campaignIDs
                           where !DownloadRecentManager.Instance.changedItems.DeletedCampaigns.ContainsKey(y)
                           select y;

               long[] cidArry = cids.ToArray();
                fileKey = downloadService.SendAllChangedObjectsRequest(
                                DownloadRecentManager.Instance.startTime,
                                cidArry, //Campaign id array, null means all changed campaigns
                                DownloadRecentManager.Instance.changedItems.NeedServerCampaignsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerAdgroupsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerKeywordsData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerCreativesData(),
                                DownloadRecentManager.Instance.changedItems.NeedServerNewCreativeData()
                            );
            }
        }

        void WaitFileBuild()
        {
            if (hasException)
                return;
            // The first wait grows with the number of changed items before polling starts.
            int sleepRangeTime = ComputerSleepTime();
            Thread.Sleep(sleepRangeTime);
            bool result = false;
            // Polls with no upper limit and stops early only when hasException is set; the 2000 ms
            // sleep also runs after the successful check.
            while (!result)
            {
                if (hasException)
                    return;
                result = downloadService.IsGenerated(fileKey);
                Thread.Sleep(WaitMilliSecond);
            }
        }

        int ComputerSleepTime()
        {
            int returnValue = 0;
            int changedCount = DownloadRecentManager.Instance.changedItems.GetChangeItemsCount();
            // For example, 200 changes wait 2000 ms, 750 wait 3000 ms, and 20000 wait 6000 ms.
            if (changedCount <= 200)
                returnValue = WaitMilliSecond;
            else if (changedCount <= 1000)
                returnValue = 3000;
            else if (changedCount <= 5000)
                returnValue = 4000;
            else if (changedCount <= 10000)
                returnValue = 5000;
            else
                returnValue = 6000;

            return returnValue;
        }

        public void GetAllFilesPath()
        {
            // Replaces any earlier fileUrls with the service's mapping for fileKey.
            fileUrls = downloadService.GetAllChangeObjectsPath(fileKey);
        }

    }
}
