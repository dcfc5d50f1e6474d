/*
 * Runs the preparation stage of a whole-account download: it creates the account's download
 * service, asks the server to build the data files and gets a file key, waits until the server
 * reports them generated, then loads the map of per-type file URLs and deletes the matching local
 * objects. Start runs these steps in order, advancing the shared progress counter before each;
 * Start2 does the same without the deletion, and Start with an empty campaign list only deletes
 * local data. The wait is planned from the account's last recorded build time, kept in
 * DownloadTaskUtil, while a second thread counts down in the progress text until fileBuildSignal
 * is set. CreateInstance keeps the newest instance in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 把整账户下载准备工作独立出来，以存入记忆
    /// </summary>
    public class DownloadTaskPre
    {
        //第一阶段：二进制文件生成时间小于10秒
        private const int firstLever = 10000;
        //第二阶段：二进制文件生成时间小于20秒
        private const int secondLever = 20000;
        //第三阶段：二进制文件生成时间大于60秒
        private const int thirdLever = 60000;

        //每次查看文件生成的时间间隔
        private const int WaitMilliSecond = 2000;

        //第一阶段每次等待文件生成的时间
        private int firstPhraseWaitMilliSecond;
        //第一阶段等待文件生成的次数
        private int firstWaitTimes;
        //第二阶段每次可能等待的时间
        private int secondPhraseWaitMilliSecond;
        //第二阶段可能等待的次数
        private int secondWaitTimes;

        //等待服务器二进制文件生成的总时间，由程序运行时间统计不出来
        private int totalMilliSecond;

        //上次整账户下载时间，从本地记忆读取，可能并没有用到
        private int lastDownloadMilliSecond;

        private bool IsIncludedFolders { get; set; }

        //判断二进制文件是否生成结束
        private bool fileBuildSignal;

        private IDownloadService downloadService;
        private string fileKey;
        /// <summary>
        /// Keyed by detail type; DownloadRecentBase compares each pair's Key with the condition's
        /// MD5 and uses its Value as the download URL.
        /// </summary>
        private Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> fileUrls;

        private SEMUserBase user;
        private SEMAccountBase account;
        private IEnumerable<SEMCampaignBase> campaigns;

        /// <summary>
        /// Starts true and is cleared by ReadLastDownloadTime when the account has no recorded
        /// build time; nothing sets it back, and each CreateInstance call makes a new object.
        /// </summary>
        private bool hasHistoryData = true;

        private static DownloadTaskPre instance;
        /// <summary>
        /// Cancellation hook run between steps and during waits; outside WaitFileBuild it is called
        /// without a null check, so it must be assigned before Start, Start2 or ComputeTotalLength.
        /// </summary>
        public Action CheckThrowCanceledException;

        public static DownloadTaskPre CreateInstance(SEMAccountBase account, SEMUserBase user, IEnumerable<SEMCampaignBase> campaigns, bool isincludeFolders)
        {
            instance = new DownloadTaskPre(account, user, campaigns, isincludeFolders);
            return instance;
        }
        
  

        private DownloadTaskPre(SEMAccountBase account, SEMUserBase user, IEnumerable<SEMCampaignBase> campaigns, bool isincludeFolders)
        {

            this.account = account;
            this.user = user;
            this.campaigns = campaigns;
            IsIncludedFolders = isincludeFolders;
        }

        public Dictionary<SEMObjectDetailType, KeyValuePair<string, string>> FileUrlDictionary
        {
            get
            {
                return this.fileUrls;
            }
            protected set
            {
                fileUrls = value;
            }
        }

        public string FileKey
        {
            get
            {
                return this.fileKey;
            }
            protected set
            {
                fileKey = value;
            }
        }

        public long TotalLength { get; set; }
        public void InitParameter()
        {
            // Must run before SendRequest and WaitFileBuild, which both use downloadService; the
            // user and account are handed over through as-casts to the Phoenix types.
            downloadService = PhoenixOnlineService.GetAccountService(this.user as PhoenixUser, this.account as PhoenixAccount);
        }

       public void SendRequest()
        {
            try
            {
              // A null list requests the whole account; otherwise only the listed campaign IDs are
              // requested.
              if (this.campaigns == null)
                {
                    fileKey = downloadService.SendAllObjectsRequest(null);
                }
                else
                {
                    fileKey = downloadService.SendAllObjectsRequest((from x in campaigns
                                                                     select x.ID).ToArray());
                }
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                // For a service error whose message contains this code, a key cached earlier for
                // the same account and campaigns is reused and the method returns without caching
                // again; with no cached key the error is rethrown.
                if (ex.Message.Contains(901162.ToString()))
                {
                    if (!string.IsNullOrEmpty(fileKey = DownloadFileKeyCache.GetCachedFileKey(account, campaigns))) return;
                }

                throw;
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only on success, so each newly issued key is stored for the fallback above.
            DownloadFileKeyCache.AddFileKey(account, campaigns, fileKey);
        }

        /// <summary>
        /// 等待书文件生成，注意同步问题，应该写成异步
        /// </summary>
        public void WaitFileBuild()
        {
            // Both must run before the progress thread starts, because that thread reads
            // lastDownloadMilliSecond as the start of its countdown.
            ReadLastDownloadTime();
            AnalysizeDownloadTime();

            fileBuildSignal = false;
            Thread t = new Thread(RefreshProcessText);
            t.Start();
            try
            {
                bool fileBuilded = false;
                // Runs the cancellation hook, which may throw, during each sleep; it always
                // returns false.
                Func<bool> checkThrowCanceledException = () =>
                {
                    if (CheckThrowCanceledException != null)
                        CheckThrowCanceledException();
                    return false;
                };
                // Sleeps through the planned first-phase waits, then the second-phase wait, then
                // polls every 2000 ms, asking the service after each sleep whether the file is
                // ready; totalMilliSecond sums only the sleep times.
                while (!fileBuilded)
                {
                    if (0 < firstWaitTimes)
                    {
                        ThreadUtils.SleepWithCheck(firstPhraseWaitMilliSecond, checkThrowCanceledException);
                        this.totalMilliSecond += firstPhraseWaitMilliSecond;
                        firstWaitTimes--;
                    }
                    else if (0 < secondWaitTimes)
                    {
                        ThreadUtils.SleepWithCheck(secondPhraseWaitMilliSecond, checkThrowCanceledException);
                        this.totalMilliSecond += secondPhraseWaitMilliSecond;
                        secondWaitTimes--;
                    }
                    else
                    {
                        ThreadUtils.SleepWithCheck(WaitMilliSecond, checkThrowCanceledException);
                        this.totalMilliSecond += WaitMilliSecond;
                    }


                    fileBuilded = downloadService.IsGenerated(fileKey);
                    if (CheckThrowCanceledException != null)
                        CheckThrowCanceledException();
                }

                // Records the summed wait for the next run's plan, then loads the per-type URLs
                // that DownloadRecentBase downloads.
                UpdateLastDownloadTime();
                GetAllFilesPath();
                fileBuildSignal = true;
            }
            catch (Exception)
            {
                // The signal is set on failure too, so the progress thread ends at its next check
                // while the exception propagates.
                fileBuildSignal = true;
                throw;
            }
        }

        private void ReadLastDownloadTime()
        {
            // Reads the account's previous build time; when none exists hasHistoryData is cleared
            // and lastDownloadMilliSecond stays zero.
            if ((null != DownloadTaskUtil.lastAccountDownloadMilliSecond ) && DownloadTaskUtil.lastAccountDownloadMilliSecond.ContainsKey(account.ID))
            {
                lastDownloadMilliSecond = DownloadTaskUtil.lastAccountDownloadMilliSecond[account.ID];
            }
            else
            {
                hasHistoryData = false;
            }

            //考虑1个账户下载情况
            if (hasHistoryData && campaigns != null && account.Children != null && 0 < account.Children.Count)
            {
                // Scales the recorded time by the share of campaigns requested, e.g. 40000 ms with
                // 5 of 20 campaigns gives 10000 ms.
                double rate = campaigns.Count() / (double)account.Children.Count;
                lastDownloadMilliSecond = (int)(lastDownloadMilliSecond * rate);
            }
            LogUtil.Debug("lastDownloadTime is: " + lastDownloadMilliSecond);
        }

        /// <summary>
        /// The time is stored only when the whole account was requested, so a partial run never
        /// overwrites the full-account time; the shared dictionary is created on first use.
        /// </summary>
        private void UpdateLastDownloadTime()
        {
            //考虑1个账户下载情况
            if (null == campaigns || campaigns.Count() == account.Children.Count)
            {
                if (null == DownloadTaskUtil.lastAccountDownloadMilliSecond)
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecond = new Dictionary<long, int>();
                    DownloadTaskUtil.lastAccountDownloadMilliSecond.Add(account.ID, totalMilliSecond);
                }
                else if (DownloadTaskUtil.lastAccountDownloadMilliSecond.ContainsKey(account.ID))
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecond[account.ID] = totalMilliSecond;
                }
                else
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecond.Add(account.ID, totalMilliSecond);
                }
            }
            LogUtil.Debug("currentDownloadTime is: " + totalMilliSecond);
        }

        private void AnalysizeDownloadTime()
        {
            // With no usable history no waits are planned and WaitFileBuild polls every 2000 ms.
            if (!hasHistoryData || 0 >= lastDownloadMilliSecond)
            {
                firstWaitTimes = 0;
                secondWaitTimes = 0;
                return;
            }
            else if (firstLever >= lastDownloadMilliSecond)
            {
                firstWaitTimes = 1;
                // Up to 10000 ms: one wait a second short of the last time, at least 1000 ms; e.g.
                // 8000 gives 7000 and 1500 gives 1000.
                firstPhraseWaitMilliSecond = Math.Max(1000, lastDownloadMilliSecond - 1000);
                secondWaitTimes = 0;
                return;
            }
            else if (secondLever >= lastDownloadMilliSecond)
            {
                firstWaitTimes = 1;
                // Up to 20000 ms: a first wait of 9000 ms, with the remainder planned below.
                firstPhraseWaitMilliSecond = 9000;
            }
            else if (thirdLever >= lastDownloadMilliSecond)
            {
                firstWaitTimes = 2;
                // Up to 60000 ms: two waits of three eighths each, e.g. 40000 gives two of 15000.
                firstPhraseWaitMilliSecond = lastDownloadMilliSecond * 3 / 8;
            }
            else if (thirdLever < lastDownloadMilliSecond)
            {
                // Over 60000 ms: whole minutes as one-minute waits, e.g. 150000 gives two waits of
                // 60000.
                firstWaitTimes = lastDownloadMilliSecond / thirdLever;
                firstPhraseWaitMilliSecond = thirdLever;
            }

            // The second wait fills the plan up to one second short of the last time: 150000 gives
            // 149000 - 120000 = 29000 ms and 15000 gives 14000 - 9000 = 5000; a remainder under
            // 2000 ms, such as 1000 for 11000, is dropped and polling takes over.
            int secondPhraseTime = lastDownloadMilliSecond - WaitMilliSecond / 2;
            secondWaitTimes = 1;
            secondPhraseWaitMilliSecond = secondPhraseTime - firstWaitTimes * firstPhraseWaitMilliSecond;
            if (WaitMilliSecond > secondPhraseWaitMilliSecond)
            {
                secondWaitTimes = 0;
            }
        }

        //在线程WaitFileBuild中调用
        private void RefreshProcessText()
        {
            try
            {
                // The new thread takes the application's culture so the localized SR texts match
                // the interface.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                int index = 0;
                int timeSpan = lastDownloadMilliSecond;
                string currentText = SR.WaitFileBuild_All;
                while (true)
                {
                    System.Threading.Thread.Sleep(1000);
                    // Counts down one second per loop from the planned time: up to 60000 ms shows
                    // seconds, beyond that minutes and seconds, e.g. 125000 shows 2 and 5.
                    if (0 < timeSpan)
                    {
                        if (thirdLever >= timeSpan)
                        {
                            currentText = SR.RefreshFileBuild_Second(timeSpan / 1000);
                        }
                        else
                        {
                            currentText = SR.RefreshFileBuild_Minute(timeSpan / thirdLever, timeSpan % thirdLever / 1000);
                        }
                        timeSpan -= 1000;
                    }
                    else
                    {
                        // After the countdown the text cycles through three messages, one per
                        // second.
                        if (0 == index % 3)
                        {
                            currentText = SR.RefreshFileBuild_First;
                        }
                        else if (1 == index % 3)
                        {
                            currentText = SR.RefreshFileBuild_Middle;
                        }
                        else
                        {
                            currentText = SR.RefreshFileBuild_Last;
                        }
                        index++;
                    }

                    // Any exception here, including one from the cancellation hook, is swallowed
                    // by the catch below and ends the thread.
                    CheckThrowCanceledException();
                    if (CheckFileBuild())
                    {
                        break;
                    }
                    else
                    {
                        // Refreshes the text without moving the shared completed length.
                        DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, currentText));

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private bool CheckFileBuild()
        {
            bool result = true;
            if (!fileBuildSignal)
                result = false;
            return result;
        }

        public void GetAllFilesPath()
        {
            // Can be called again later to reload the map for the same file key.
            fileUrls = downloadService.GetAllObjectsPath(fileKey);
        }

        /// <summary>
        /// //计算博文件的总大小
        /// </summary>
        public void ComputeTotalLength()
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                // Sends one request per URL and adds each Content-Length to TotalLength, which
                // this method does not reset, so repeated calls keep adding.
                foreach (var item in fileUrls)
                {
                    request = (HttpWebRequest)WebRequest.Create(item.Value.Value);
                    response = (HttpWebResponse)request.GetResponse();
                    TotalLength += response.ContentLength;
                    response.Close();
                    CheckThrowCanceledException();
                }
            }
            finally
            {
                // Closes the last response again when a request or the cancellation check throws
                // partway through the loop.
                if (response != null)
                    response.Close();
            }

        }

        public void RemoveLocalObjects()
        {
            // With no campaign list every local object of the account is removed, folders
            // included; otherwise only the listed campaigns, with folders as chosen at creation.
            if (null == campaigns)
            {
                SEMObjectManagementManager.Manager.AllAccountDeleteObjects(account,null,true);
                return;
            }

            IEnumerable<SEMObjectBase> campaignCollection = campaigns.Cast<SEMObjectBase>();
            
            SEMObjectManagementManager.Manager.AllAccountDeleteObjects(account, campaignCollection,IsIncludedFolders);
        }

        public void Start()
        {
            // An empty, non-null list skips the server entirely and only clears local data,
            // advancing progress by 24 in total.
            if (campaigns!=null && campaigns.Count()==0)//删除本地全量数据
            {
                DownloadTaskManager.Instance.CompletedLength += 6;
                DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.DeleteLocalObject_All));
                RemoveLocalObjects();
                LogUtil.Debug("清除本地数据 完成");
                DownloadTaskManager.Instance.CompletedLength += 18;
                DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.BeginMonitor_All));
                return;
            }
            // The normal path advances progress by 4, 4, 5 and 4 and checks for cancellation after
            // each step; local objects are removed only after the file is built.
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.InitParameter_All));
            InitParameter();
            CheckThrowCanceledException();

            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.SendRequest_All));
            SendRequest();
            CheckThrowCanceledException();

            DownloadTaskManager.Instance.CompletedLength += 5;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.WaitFileBuild_All));
            WaitFileBuild();
            CheckThrowCanceledException();

            LogUtil.Debug("清除本地数据");
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.DeleteLocalObject_All));
            RemoveLocalObjects();
            CheckThrowCanceledException();
            LogUtil.Debug("清除本地数据 完成");
        }

        public void Start2()
        {
            // Same sequence as Start's normal path but stops after the build wait, leaving local
            // objects in place and progress advanced by 13.
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.InitParameter_All));
            InitParameter();
            CheckThrowCanceledException();

            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.SendRequest_All));
            SendRequest();
            CheckThrowCanceledException();

            DownloadTaskManager.Instance.CompletedLength += 5;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)(DownloadTaskManager.Instance.CompletedLength), 100, SR.WaitFileBuild_All));
            WaitFileBuild();
            CheckThrowCanceledException();
        }
    }
}
