/*
 * Prepares a Beidou account download on the server side. It asks the online file service to build
 * an export of the whole account or of chosen campaigns, then polls until the file is generated,
 * fetches the file name and URL, and deletes the matching local objects. Start runs the steps in a
 * fixed order: SendRequest needs the service that InitParameter creates, and WaitFileBuild needs
 * the key that SendRequest stores. While it waits, a second thread posts a progress message every
 * second, and the poll spacing is planned from the last wait recorded for the account in a
 * dictionary on DownloadTaskUtil. Progress accumulates on
 * BeidouDownloadTaskManager.Instance.CompletedLength.
 */
namespace GarveRel.SEMObjectManagement.Beidou
{
    using GarveRel.Beidou.OnlineService;
    using GarveRel.Beidou.OnlineService.Manager;
    using GarveRel.DataAccess;
    using GarveRel.LocationManagement;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using GarveRel.Shared.CultureChanger;
    using SR = GarveRel.SEMObjectManagement.SR;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    public class BeidouDownloadTaskPre
    {
        /// <summary>
        /// Wait-time thresholds in milliseconds: 10 s, 20 s and 60 s. AnalysizeDownloadTime picks a
        /// poll plan by which of them the last wait falls under, and RefreshProcessText switches
        /// from showing seconds to showing minutes above thirdLever.
        /// </summary>
        private const int firstLever = 1 * 10 * 1000;
        private const int secondLever = 2 * 10 * 1000;
        private const int thirdLever = 6 * 10 * 1000;

        /// <summary>
        /// Once the planned phases are used up, the loop polls at this fixed interval until the
        /// file exists. AnalysizeDownloadTime also drops any second phase shorter than this.
        /// </summary>
        private const int WaitMilliSecond = 2 * 1000;//持续下载文件的时间间隔（单位为：毫秒）

        private int firstPhraseWaitMilliSecond;//第一阶段 等待下载文件时间（单位为：毫秒）
        private int firstWaitTimes;//第一阶段 等待次数

        private int secondPhraseWaitMilliSecond;//第二阶段 等待下载时间（单位为：毫秒）
        private int secondWaitTimes;//第二阶段 等待次数

        private int totalMilliSecond;//本次等待下载文件时间（单位为：毫秒）
        private int lastDownloadMilliSecond;//上一次等待下载文件时间（单位为：毫秒）

        /// <summary>
        /// Shared with the progress thread. WaitFileBuild clears it before starting that thread and
        /// sets it on both success and failure, and setting it is what ends RefreshProcessText's
        /// loop.
        /// </summary>
        private bool fileBuildSignal;

        GarveRel.Beidou.OnlineService.AccountFileServiceEncap downloadService;
 
        private string fileKey;

        private SEMUserBase user;
        private SEMAccountBase account;
        private IEnumerable<SEMCampaignBase> campaigns;

        /// <summary>
        /// Invoked between steps, and any exception it throws propagates out of Start and
        /// WaitFileBuild. Start and RefreshProcessText call it without a null check, so it must be
        /// assigned before Start.
        /// </summary>
        public Action CheckThrowCanceledException;

        private static BeidouDownloadTaskPre instance;

        /// <summary>
        /// Each call builds a new task and overwrites the static instance field with it.
        /// </summary>
        public static BeidouDownloadTaskPre CreateInstance(SEMAccountBase account, SEMUserBase user, IEnumerable<SEMCampaignBase> campaigns)
        {
            instance = new BeidouDownloadTaskPre(account, user, campaigns);
            return instance;
        }

        #region 构造函数
        /// <summary>
        /// Starts true and is turned off by ReadLastDownloadTime when the account has no recorded
        /// wait. Once it is false, AnalysizeDownloadTime skips the timed phases.
        /// </summary>
        private bool hasHistoryData = true;
        /// <summary>
        /// 创建一个完整新的账户下载的任务
        /// </summary>
        /// <param name="account">账户对象</param>
        private BeidouDownloadTaskPre(SEMAccountBase account, SEMUserBase user, IEnumerable<SEMCampaignBase> campaigns)
        {

            this.account = account;
            this.user = user;
            this.campaigns = campaigns;

        }

        
        #endregion

   
        #region 前端属性
        /// <summary>
        /// 是指获取到的 文件ZIP的 名称和URL
        /// </summary>
        public KeyValuePair<string, string> FileURL { get; private set; }

        /// <summary>
        /// 是指获取到的 文件ZIP的 唯一识别值
        /// </summary>
        public string FileKey
        {
            get
            {
                return fileKey;
            }
            protected set
            {
                fileKey = value;
            }
        }

        /// <summary>
        /// 获取到的 文件ZIP的 总大小
        /// </summary>
        public long TotalLength { get; set; }
        #endregion 


        public void InitParameter()
        {
            // Must run before SendRequest, WaitFileBuild and GetAllFilesPath, because all of them
            // use this service.
            downloadService = BeidouOnlineService.OnlineService.GetAccountFileService(account,user);
        }


        /// <summary>
        /// 发送下载申请命令：任务下载或单元下载
        /// </summary>
        public void SendRequest()
        {
            // A null campaign list asks the service for every object in the account; otherwise
            // only the listed campaign IDs are requested. The returned key identifies the export
            // for IsGenerated and GetAllObjectsPath.
            if (campaigns == null)
            {
                fileKey = downloadService.SendAllObjectsRequest(null);
            }
            else
            {
                fileKey = downloadService.SendAllObjectsRequest(campaigns.Select(x => x.ID).ToArray());
            }
        }


        /// <summary>
        /// 等待文件创建的过程
        /// </summary>
        public void WaitFileBuild()
        {
            // The wait plan must be computed before the progress thread starts, because
            // RefreshProcessText reads lastDownloadMilliSecond once as the start of its countdown.
            ReadLastDownloadTime(); 
            AnalysizeDownloadTime();
            // Cleared before the thread starts; the thread keeps looping until this is set again.
            fileBuildSignal = false;
            Thread thread = new Thread(RefreshProcessText);
            thread.Start();
            try
            {
                bool canNext = false;
                while (!canNext)
                {
                    // Each pass sleeps first and checks afterwards, so the server is not polled
                    // before the first sleep. Example: a last wait of 15000 ms gives one 9000 ms
                    // sleep, then one 5000 ms sleep, then 2000 ms sleeps until IsGenerated returns
                    // true.
                    if (this.firstWaitTimes > 0)
                    {
                        Thread.Sleep(this.firstPhraseWaitMilliSecond);
                        this.totalMilliSecond += this.firstPhraseWaitMilliSecond;
                        this.firstWaitTimes--;
                    }
                    else if (this.secondWaitTimes > 0)
                    {
                        Thread.Sleep(this.secondPhraseWaitMilliSecond);
                        this.totalMilliSecond += this.secondPhraseWaitMilliSecond;
                        this.secondWaitTimes--;
                    }
                    else
                    {
                        Thread.Sleep(WaitMilliSecond);
                        this.totalMilliSecond += WaitMilliSecond;
                    }
                 
                    canNext = downloadService.IsGenerated(this.fileKey);

                    if (this.CheckThrowCanceledException != null)
                    {
                        this.CheckThrowCanceledException();
                    }
                }
                // totalMilliSecond counts only the sleeps, not the time spent in IsGenerated, and
                // that sum becomes the plan for the next run.
                UpdateLastDownloadTime();
                GetAllFilesPath(2);
                fileBuildSignal = true;
            }
            catch (Exception)
            {
                // Set on failure too, so the progress thread stops before the exception is
                // rethrown.
                fileBuildSignal = true;
                throw;
            }
        }


        /// <summary>
        /// Loads the last full-account wait for this account into lastDownloadMilliSecond, which
        /// stays 0 when nothing is stored.
        /// </summary>
        private void ReadLastDownloadTime()
        {
            //从Dictionary中获取到本次帐户下载所需的时间
            if (DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou != null && DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou.ContainsKey(account.ID))
            {
                this.lastDownloadMilliSecond = DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou[account.ID];
            }
            else
            {
                this.hasHistoryData = false;
            }

            //如果指定了下载单元而不是全部，那么根据全部的数据，按比例计算得到部分下载的数据
            if (this.hasHistoryData && this.campaigns != null && this.account.Children != null && 0 < this.account.Children.Count)
            {
                // Scales the full-account time by the share of campaigns requested. Example: with
                // 40000 ms recorded and 3 of 12 children requested, 40000 × 0.25 = 10000 ms.
                double proportion = (double)this.campaigns.Count() / (double)this.account.Children.Count;
                this.lastDownloadMilliSecond = (int)(this.lastDownloadMilliSecond * proportion);
            }

            LogUtil.Debug("lastDownloadTime is: " + this.lastDownloadMilliSecond.ToString());
        }

        /// <summary>
        /// Stores this run's total wait only for full-account downloads, meaning there is no
        /// campaign list or there are as many campaigns as the account has children. This keeps the
        /// stored values full-account times that ReadLastDownloadTime can scale.
        /// </summary>
        private void UpdateLastDownloadTime()
        {
            //账户下载才需要保存时间
            if (campaigns == null || campaigns.Count() == account.Children.Count)
            {
                //记录下本次的下载时间
                if (DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou == null)
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou = new Dictionary<long, int>();
                    DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou.Add(account.ID, this.totalMilliSecond);
                }
                else if (DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou.ContainsKey(account.ID))
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou[account.ID] = this.totalMilliSecond;
                }
                else
                {
                    DownloadTaskUtil.lastAccountDownloadMilliSecondForBeidou.Add(account.ID, this.totalMilliSecond);
                }
            }

            LogUtil.Debug("currentDownloadTime is: " + this.totalMilliSecond.ToString());

        }

        /// <summary>
        /// Turns the last wait into up to two sleep phases that end about one second before the
        /// file is expected, after which WaitFileBuild polls every 2 s. With no history or a
        /// non-positive time, both phases are skipped and polling starts at 2 s.
        /// </summary>
        private void AnalysizeDownloadTime()
        {
            if (!hasHistoryData || 0 >= this.lastDownloadMilliSecond)
            {
                this.firstWaitTimes = 0;
                this.secondWaitTimes = 0;
                return;
            }
            if (firstLever >= this.lastDownloadMilliSecond)
            {
                this.firstWaitTimes = 1;
                // At or under 10 s there is one sleep of the last time minus one second, but at
                // least 1000 ms. For example, 5000 gives 4000 and 1500 gives 1000.
                this.firstPhraseWaitMilliSecond = Math.Max(1000, this.lastDownloadMilliSecond - 1000);
                this.secondWaitTimes = 0;
                return;
            }
            else if (secondLever >= this.lastDownloadMilliSecond)
            {
                this.firstWaitTimes = 1;
                // Up to 20 s the first sleep is a fixed 9000 ms; a last wait of 15000 then leaves
                // 14000 - 9000 = 5000 for the second phase.
                this.firstPhraseWaitMilliSecond = 9000;
            }
            else if (thirdLever >= this.lastDownloadMilliSecond)
            {
                this.firstWaitTimes = 2;
                // Up to 60 s there are two sleeps of three eighths each. For example, 40000 gives
                // two of 15000, leaving 39000 - 30000 = 9000 for the second phase.
                this.firstPhraseWaitMilliSecond = this.lastDownloadMilliSecond * 3 / 8;
            }
            else if (thirdLever < this.lastDownloadMilliSecond)
            {
                // Over 60 s there is one 60000 ms sleep per whole minute, using integer division.
                // For example, 150000 gives two, leaving 149000 - 120000 = 29000.
                this.firstWaitTimes = this.lastDownloadMilliSecond / thirdLever;
                this.firstPhraseWaitMilliSecond = thirdLever;
            }

            // The second phase fills whatever remains up to one second before the expected time.
            int remainTime = this.lastDownloadMilliSecond - 1000;
            this.secondWaitTimes = 1;
            this.secondPhraseWaitMilliSecond = remainTime - this.firstWaitTimes * this.firstPhraseWaitMilliSecond;
            // A remainder under 2000 ms is dropped. For example, 121000 leaves 120000 - 120000 =
            // 0, so polling starts right after the first phase.
            if (this.secondPhraseWaitMilliSecond < WaitMilliSecond)
            {
                this.secondWaitTimes = 0;
            }
        }

        #region 进度获取线程方法
        /// <summary>
        /// Runs on its own thread. Every second it picks a message and reports it at the current
        /// CompletedLength out of 100, so during the wait the percentage stays fixed and only the
        /// text changes. Any exception, including one from CheckThrowCanceledException, ends the
        /// thread silently.
        /// </summary>
        private void RefreshProcessText()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                int times = 0;
                //最初的等待展示秒数，历史能够获取到则展示剩余的秒数，历史无法获取则轮流展示等待提示
                int waitSecondCountTest = lastDownloadMilliSecond;
                //默认显示
                string message = SR.WaitFileBuild_All;
                while (true)
                {
                    Thread.Sleep(1000);
                    // With history, the text counts down from the planned time. At or under 60 s
                    // it shows seconds, and above that minutes and seconds; for example, 75000
                    // shows 1 and 15.
                    if (0 < waitSecondCountTest)
                    {
                        if (thirdLever >= waitSecondCountTest)
                        { 
                            message = SR.RefreshFileBuild_Second(waitSecondCountTest / 1000);
                        }
                        else
                        {
                            message = SR.RefreshFileBuild_Minute(waitSecondCountTest / thirdLever, waitSecondCountTest % thirdLever / 1000);
                        }
                        waitSecondCountTest -= 1000;
                    }
                    else
                    {
                        // Without history, or once the countdown reaches zero, the text rotates
                        // through three fixed messages.
                        if (times % 3 == 0)
                        {
                            message = SR.RefreshFileBuild_First;
                        }
                        else if (1 == times % 3)
                        {
                            message = SR.RefreshFileBuild_Middle;
                        }
                        else
                        {
                            message = SR.RefreshFileBuild_Last;
                        }
                        times++;
                    }
                    this.CheckThrowCanceledException();

                    // This check comes after the message is built but before reporting, so no
                    // update is posted once the file is ready.
                    if (CheckFileBuild())
                    {
                        break;
                    }
                    BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, message));
                }
            }
            catch (Exception)
            {
            }
        }

        private bool CheckFileBuild()
        {
            bool canNext = true;
            if (!fileBuildSignal)
            {
                canNext = false;
            }
            return canNext;
        }
        #endregion

        /// <summary>
        /// 获得生成文件的名称和URL
        /// </summary>
        public void GetAllFilesPath(int retryTimes)
        {
            // Stores the generated file's name and URL, as the service returns them for the key
            // from SendRequest.
            this.FileURL = downloadService.GetAllObjectsPath(this.fileKey);
        }

        /// <summary>
        /// 删除目录和其中的文件
        /// </summary>
        /// <param name="target_dir"></param>
        private static void DeleteDirectory(string target_dir)
        {
            // Clears each file's attributes before deleting it, since File.Delete fails on
            // read-only files, then recurses into subfolders. This leaves the folder empty for the
            // final non-recursive Directory.Delete.
            string[] files = Directory.GetFiles(target_dir);
            string[] dirs = Directory.GetDirectories(target_dir);
            foreach (string file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string dir in dirs)
            {
                DeleteDirectory(dir);
            }
            Directory.Delete(target_dir, false);
        }

        /// <summary>
        /// For a full-account download, deletes all local objects and both image folders, one named
        /// by the account name and one by the account ID. Folder delete failures are logged and
        /// swallowed. For a campaign list, deletes only those campaigns and leaves the image
        /// folders in place.
        /// </summary>
        public void RemoveLocalObjects()
        {
            //开启单元下本地删除时候，只删除指定数据
            if(campaigns == null)
            {
                SEMObjectManagementManager.Manager.AllAccountDeleteObjects(this.account,null,true);
                string ds = Path.Combine(LocationInstance.PathBeidouImage, account.Name);
                if (Directory.Exists(ds))
                {
                    try
                    {
                        Directory.Delete(ds, true);
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error("删除图片文件夹失败:" + ex.Message);
                    }
                }
                ds = Path.Combine(LocationInstance.PathBeidouImage, account.ID.ToString());
                if (Directory.Exists(ds))
                {
                    try
                    {
                        Directory.Delete(ds, true);
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error("删除图片文件夹失败:" + ex.Message);
                    }
                }
            }
            else
            {
                var castedCampaigns = campaigns.Cast<SEMObjectBase>();
                SEMObjectManagementManager.Manager.AllAccountDeleteObjects(this.account, castedCampaigns, false);
            }
        }


        public void Start()
        {
            // An empty campaign list skips the server entirely: only local deletion runs, through
            // the campaign branch of RemoveLocalObjects, and progress advances by 6 + 18 = 24.
            if (campaigns != null && campaigns.Count() == 0)
            {
                BeidouDownloadTaskManager.Instance.CompletedLength += 6;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.DeleteLocalObject_All));
                RemoveLocalObjects();
                LogUtil.Debug("清除本地数据 完成");
                BeidouDownloadTaskManager.Instance.CompletedLength += 18;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.BeginMonitor_All));
            }
            else
            {

                // Otherwise progress advances by 4 + 4 + 5 + 4 = 17 across the steps. The order is
                // required, since each step uses state that the step before it set.
                BeidouDownloadTaskManager.Instance.CompletedLength += 4;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.InitParameter_All));
                InitParameter();
                this.CheckThrowCanceledException();
                BeidouDownloadTaskManager.Instance.CompletedLength += 4;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.SendRequest_All));
                SendRequest();
                this.CheckThrowCanceledException();
                //等待网站将URL准备完毕
                Thread.Sleep(1000);

                BeidouDownloadTaskManager.Instance.CompletedLength += 5;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.WaitFileBuild_All));
                // Local objects are deleted only after the server file is ready, so if the wait
                // throws, local data is left as it was.
                WaitFileBuild();
                this.CheckThrowCanceledException();

                LogUtil.Debug("清除本地数据");
                BeidouDownloadTaskManager.Instance.CompletedLength += 4;
                BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, 100, SR.DeleteLocalObject_All));
                RemoveLocalObjects();
                this.CheckThrowCanceledException();
                LogUtil.Debug("清除本地数据 完成");
            }
        }
    }
}
