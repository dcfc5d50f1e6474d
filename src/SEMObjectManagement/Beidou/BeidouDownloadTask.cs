/*
 * Imports one downloaded whole-account archive. Start reports progress around the base download,
 * then ImportFile unpacks the archive into tab-separated text files and sends each file, by name
 * suffix, to a Process method that turns its rows into SEM objects and stores them under the
 * account. The site-to-trade file and the group file are parsed before the rest, because they fill
 * SiteTradeId and ignoreAdGroupIds, which later processors read. ProcessCreative queues image
 * URLs, which ImportFile then fetches as a bounded set of asynchronous transfers tracked through
 * count and DownloadImageCompleted, before saving the local paths. Most stages also raise the
 * shared progress value on BeidouDownloadTaskManager.Instance.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Beidou;
using GarveRel.Beidou.Interest;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Proxy;

#endregion

namespace GarveRel.SEMObjectManagement.Beidou
{
    using Beidou = GarveRel.Beidou.Entity;

    /// <summary>
    /// The lists, map and counters below are filled during ImportFile, and nothing in the class
    /// clears them, so a second ImportFile on the same instance would still see the entries from
    /// the first run.
    /// </summary>
    public class BeidouDownloadTask : BeidouDownloadTaskBase
    {
        /// <summary>
        /// Progress step added by Start twice and by each Process method except ProcessUnionSite,
        /// on the scale whose reports pass HUNDRED as the total.
        /// </summary>
        private const int COMPLETED_LENGTH = 2;
        /// <summary>
        /// Completions counted since DownloadImageCompleted last moved CompletedLength. The
        /// callback multiplies it by imageLength to see when a whole point has built up, then
        /// resets it to 0.
        /// </summary>
        private int imageFlag;
        /// <summary>
        /// Completions since the last text-only progress report. Every 50 completions the callback
        /// re-sends the n/total message and resets this to 0.
        /// </summary>
        private int imageCount;
        /// <summary>
        /// Finished download attempts, successful or not. This supplies the n part of the n/total
        /// progress message.
        /// </summary>
        private int downloadCount;
        /// <summary>
        /// Progress points that each finished image is worth. ImportFile sets it so that all the
        /// images together fill the span up to 90.
        /// </summary>
        private double imageLength;
        /// <summary>
        /// Transfers started but not yet finished. The initial 20 is replaced by 0 before the first
        /// download. DownloadImage raises it after starting a transfer and DownloadImageCompleted
        /// lowers it, while ImportFile polls it both to limit how many transfers run at once and to
        /// wait for the last ones.
        /// </summary>
        private int count = 20;
        /// <summary>
        /// Images queued by ProcessCreative. ImportFile reads this list only after every text file
        /// has been processed.
        /// </summary>
        private List<AdImageURL> adImageURLList = new List<AdImageURL>();
        /// <summary>
        /// Images whose transfer ended without error or cancellation. Completion callbacks add to
        /// it under a lock on the list itself, and ImportFile converts and saves it at the end.
        /// </summary>
        private List<AdImageURL> adImageURLCompletedList = new List<AdImageURL>();
        /// <summary>
        /// Maps a site URL to its trade id. ProcessUnionSite fills it and ProcessAdgroup reads it
        /// to set BeidouSite.TradeId. Keys use the default case-sensitive comparer, and Add throws
        /// if a URL is repeated.
        /// </summary>
        private Dictionary<string, long> SiteTradeId = new Dictionary<string, long>();
        /// <summary>
        /// Ids of groups with pair type 5, filled by ProcessAdgroup. Creative, excluded-word,
        /// people, site-price, trade-price and interest rows whose parent is in this list are
        /// skipped, so the group file has to be processed before those files.
        /// </summary>
        private List<long> ignoreAdGroupIds = new List<long>();

        public BeidouDownloadTask(BeidouDownloadAllCondition condition)
            : base(condition)
        {
        }

        

        /// <summary>
        /// Sets this thread's culture and UI culture first, so resource strings and
        /// culture-dependent formatting on this thread follow CultureChanger.CurrentCultureInfo. It
        /// then places a 2-point progress report before and after base.Start. If hasException is
        /// set afterwards, the import is skipped. Otherwise ImportFile runs, followed by one last
        /// cancellation check.
        /// </summary>
        public override void Start()
        {
            Thread.CurrentThread.CurrentCulture =
            Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.BeginCampaigns_All));
            base.Start();
            BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.EndCampaigns_All));
            if (hasException) return;
            ImportFile();
            if (hasException) return;
            CheckThrowCanceledException();
        }

        /// <summary>
        /// Adds 4 progress points, then unpacks the archive at fullNameFile into filePath. The same
        /// call also writes the manager's downloadTime, which later becomes LastDownloadDate on the
        /// account and on each campaign. A null file list stops the import with an exception.
        /// </summary>
        protected override void ImportFile()
        {
            BeidouDownloadTaskManager.Instance.CompletedLength += 4;
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UnPressCampaigns_All));
            LogUtil.Debug("开始 解压");
            List<string> txtFiles = DownloadTaskUtil.UncompressBeidouFile(fullNameFile, filePath, out BeidouDownloadTaskManager.Instance.downloadTime);
            if (txtFiles == null) throw new Exception("下载的文件为空！");
            // Sorts by full path with the default string comparer, which uses the culture set in
            // Start, so the main loop below always visits the files in the same order.
            txtFiles = txtFiles.OrderBy(x => x).ToList();

            #region 先解析网站行业关系文件
           //解析网站行业关系
            string txtUnionSiteFile = txtFiles.Where(name => name.ToLower().EndsWith("unionsite.txt")).FirstOrDefault();
            // The union-site file is read first because ProcessAdgroup looks up site URLs in
            // SiteTradeId. Only the first matching file is used. If no such file exists, the map
            // stays empty and every site target falls back to trade id 1.
            if (!string.IsNullOrEmpty(txtUnionSiteFile))
            {
                List<string[]> results = new List<string[]>();
                if (File.Exists(fullNameFile))
                {
                    bool firstLine = true;
                    string oneRecord = string.Empty;
                    using (StreamReader reader = new StreamReader(txtUnionSiteFile, Encoding.GetEncoding("UTF-8")))
                    {
                        // Reading stops at end of file or at the first empty line, so a blank line
                        // in the middle of a file drops every row after it. The first line holds
                        // column names and is skipped, and every other line is split on tabs.
                        while (!string.IsNullOrEmpty(oneRecord = reader.ReadLine()))
                        {
                            //第一行略过，都是列名
                            if (firstLine)
                            {
                                firstLine = false;
                                continue;
                            }

                            string[] result = DownloadTaskUtil.ParseBeidouCSV(oneRecord, "\t");
                            results.Add(result);
                        }
                    }
                    ProcessUnionSite(results);
                }
            }
            #endregion
            #region 先解析账户文件 至少需要读入推广组
            // The group file has to be handled before the main loop. It fills ignoreAdGroupIds,
            // and if it were read later, rows belonging to pair-type-5 groups in the creative,
            // people, price and interest files would get through.
            if (txtFiles.Exists(x => x.ToLower().EndsWith("group.txt")))
            {
                string txtGroupFile = txtFiles.First(x => x.ToLower().EndsWith("group.txt"));

                List<string[]> results = new List<string[]>();
                if (File.Exists(txtGroupFile))
                {
                    bool firstLine = true;
                    string oneRecord = string.Empty;
                    using (StreamReader reader = new StreamReader(txtGroupFile, Encoding.GetEncoding("UTF-8")))
                    {
                        while (!string.IsNullOrEmpty(oneRecord = reader.ReadLine()))
                        {
                            //第一行略过，都是列名
                            if (firstLine)
                            {
                                firstLine = false;
                                continue;
                            }

                            string[] result = DownloadTaskUtil.ParseBeidouCSV(oneRecord, "\t");
                            results.Add(result);
                        }
                    }
                    ProcessAdgroup(results);
                }
            }
            #endregion

            // Every file is read again here, including the two already handled. The union-site and
            // group files match none of the suffixes below, so their rows are dropped. The tests
            // are case-insensitive suffix checks tried in the order written. Short suffixes such
            // as kt.txt, rt.txt, vt.txt and it.txt match any name that ends in those characters,
            // and a file that matches nothing is read and ignored.
            foreach (string txtPath in txtFiles)
            {
                List<string[]> results = new List<string[]>();
                if (File.Exists(fullNameFile))
                {

                    bool firstLine = true;
                    string oneRecord = string.Empty;
                    using (StreamReader reader = new StreamReader(txtPath, Encoding.GetEncoding("UTF-8")))
                    {
                        while (!string.IsNullOrEmpty(oneRecord = reader.ReadLine()))
                        {
                            //第一行略过，都是列名
                            if (firstLine)
                            {
                                firstLine = false;
                                continue;
                            }

                            string[] result = DownloadTaskUtil.ParseBeidouCSV(oneRecord, "\t");
                            results.Add(result);
                        }
                    }
                    // Each processor gets all the rows of one file at once and saves only after
                    // parsing them, so the objects from one file are created in a single batch.
                    if (txtPath.ToLower().EndsWith("account.txt"))
                    {
                        ProcessAccount(results);
                    }                  
                    else if (txtPath.ToLower().EndsWith("ad.txt"))
                    {
                        ProcessCreative(results);
                    }
                    else if (txtPath.ToLower().EndsWith("campaign.txt"))
                    {
                        ProcessCampaign(results);
                    }
                    else if (txtPath.ToLower().EndsWith("kt.txt"))
                    {
                        ProcessQT(results);
                    }
                    else if (txtPath.ToLower().EndsWith("rt.txt"))
                    {
                        ProcessRT(results);
                    }
                    else if (txtPath.ToLower().EndsWith("siteprice.txt"))
                    {
                        ProcessSitePrice(results);
                    }
                    else if (txtPath.ToLower().EndsWith("tradeprice.txt"))
                    {
                        ProcessTradePrice(results);
                    }                  
                    else if (txtPath.ToLower().EndsWith("vt.txt"))
                    {
                        ProcessVT(results);
                    }
                    else if (txtPath.ToLower().EndsWith("it.txt"))
                    {
                        ProcessIT(results);
                    }
                    else if (txtPath.ToLower().EndsWith("excludekeyword.txt"))
                    {
                        ProcessExcludeQT(results);
                    }
                }
            }

            #region 下载图片

            // This runs after every file has been processed, so adImageURLList holds every queued
            // creative. The starting message appears only when NeedDownloadImage is set. Images
            // can be queued even when it is not, because ProcessCreative queues URLs containing
            // '?' either way.
            if (adImageURLList.Count > 0)
            {
                if (this.Condition.NeedDownloadImage)
                {
                    string imageProcessTip = string.Format("正在下载图片...   0/{0}", adImageURLList.Count);
                    BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, imageProcessTip));
                }
                // count must be 0 before the first DownloadImage. If it kept its initial 20, the
                // drain loop below would wait for a value that never returns to zero.
                count = 0;
                // Spreads the points left below 90 across the images. For example, at 40 with 200
                // images each completion is worth (90 − 40) / 200 = 0.25, so every fourth
                // completion adds one point. At 0, or at 90 and above, imageLength is 0 and the
                // downloads never move the bar.
                if (BeidouDownloadTaskManager.Instance.CompletedLength > 0 && BeidouDownloadTaskManager.Instance.CompletedLength < 90)
                {
                    imageLength = (double)(90 - BeidouDownloadTaskManager.Instance.CompletedLength) / adImageURLList.Count;
                }
                else
                    imageLength = 0;

                // Resets the callback counters so this batch starts from zero.
                imageFlag = 0;
                imageCount = 0;
                downloadCount = 0;
                // Each URL starts one asynchronous transfer. Before starting one, the loop sleeps
                // in 20 ms steps while more than 20 are in flight, and it checks hasException and
                // cancellation on every pass so that a slow network can still be stopped.
                foreach (AdImageURL url in adImageURLList)
                {
                    if (hasException) return;
                    CheckThrowCanceledException();
                    while (count > 20)
                    {
                        if (hasException) return;
                        CheckThrowCanceledException();
                        Thread.Sleep(20);
                    }
                    DownloadImage(url);
                }
                // Waits until every started transfer has reported back. DownloadImageCompleted
                // lowers count for each one, so the loop ends at 0, unless the error flag or a
                // cancellation ends it first.
                while (count > 0)
                {
                    if (hasException) return;
                    CheckThrowCanceledException();
                    Thread.Sleep(50);
                }
                // Only successful transfers are saved. Each entry becomes creative type →
                // (creative id → (relative local path, URL parameters)). NativeUri already
                // includes the extension and any _n suffix chosen by DownloadImage, and UrlParam
                // stays null unless the online URL contained '?'.
                if (adImageURLCompletedList.Count > 0)
                {
                    List<KeyValuePair<Beidou.BeidouCreativeType, KeyValuePair<long, KeyValuePair<string, string>>>> lstCraetiveAllTypeImageUrl = new List<KeyValuePair<Beidou.BeidouCreativeType, KeyValuePair<long, KeyValuePair<string, string>>>>(Array.ConvertAll(adImageURLCompletedList.ToArray(), v =>
                    {
                        var creativeType = new KeyValuePair<Beidou.BeidouCreativeType, KeyValuePair<long, KeyValuePair<string, string>>>(v.AdType, new KeyValuePair<long, KeyValuePair<string, string>>(v.Id, new KeyValuePair<string, string>(v.NativeUri, v.UrlParam)));
                        return creativeType;
                    }));
                    SEMObjectManagementManager.Manager.UpdateAllAccountCreativeImageURL(account, lstCraetiveAllTypeImageUrl);
                }
            }
            #endregion
        }

        /// <summary>
        /// Download each image
        /// </summary>
        /// <param name="para">Image information</param>
        private void DownloadImage(object para)
        {
            // A null argument, or one that is not an AdImageURL, does nothing.
            AdImageURL url = para as AdImageURL;
            if (url == null) return;
            // The extension is taken from the last '.' in the full online URL, before
            // ParseUrlAndParam removes any query, so 'a/b.jpg' gives '.jpg'. Flash creatives get
            // '.swf' whatever the URL says.
            String extName = url.OnlineUrl.Substring(url.OnlineUrl.LastIndexOf('.'));
            if (url.AdType == Beidou.BeidouCreativeType.Flash)//flash
                extName = ".swf";
            // NativeUri is the extensionless account/…/creative path built by ProcessCreative, and
            // the file is placed under PathBeidouImage.
            String nativeUrl = url.NativeUri + extName;
            String localFile = Path.Combine(LocationInstance.PathBeidouImage, nativeUrl);
            var intTemp = 0;
            // A file left by an earlier download is deleted first. If that delete fails, each pass
            // of the loop tries the delete again on the current name and then moves to the next
            // suffixed name. The loop therefore ends on the first name, from _1 upward, that has
            // no file. Even a successful retry still moves to _1. The chosen name stays in
            // nativeUrl for the NativeUri assignment below.
            if (File.Exists(localFile))
            {
                try
                {
                    File.Delete(localFile);
                }
                catch
                {
                    LogUtil.Error("DownloadImage:图片删除失败!");
                    intTemp = 0;
                    while (File.Exists(localFile))
                    {
                        try
                        {
                            File.Delete(localFile);
                        }
                        catch
                        {
                            LogUtil.Error("DownloadImage:图片删除失败!");
                        }
                        ++intTemp;
                        nativeUrl = url.NativeUri + "_" + intTemp + extName;
                        localFile = Path.Combine(LocationManagement.LocationInstance.PathBeidouImage, nativeUrl);
                    }
                }
            }
            else
            {
                // This is needed only when no file exists, because an existing file means its
                // directory exists too. CreateDirectory builds every missing level of the
                // account/…/group path.
                string directory = Path.GetDirectoryName(localFile);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }

            // Checked again just before the transfer starts, so an error or cancellation raised
            // while the local file was prepared stops this image before it is counted.
            if (hasException) return;
            CheckThrowCanceledException();
            using (BeidouWebClient wc = new BeidouWebClient())
            {
                wc.Timeout = 50;
                // Completion goes to DownloadImageCompleted, which gets this AdImageURL back as
                // e.UserState.
                wc.DownloadFileCompleted += DownloadImageCompleted;
                // NativeUri is overwritten with the final relative file name, extension and suffix
                // included, because the completed list saves exactly this value.
                url.NativeUri = nativeUrl;
                // Moves any query into UrlParam, so the Uri below points at the URL without its
                // query.
                ParseUrlAndParam(url);
                wc.DownloadFileAsyncWithTimeout(new Uri(url.OnlineUrl), localFile, url);
                // Counted only after the transfer has started. ImportFile's throttle loop and
                // drain loop both read this counter.
                Interlocked.Increment(ref count);
            }
        }
        /// <summary>
        /// 图片下载完成时，后续创意入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadImageCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Completion events can arrive on other threads, so the shared counters use
            // Interlocked and the completed list is locked. The in-flight count drops for every
            // completion, failed or not, which lets the drain loop in ImportFile finish.
            Interlocked.Decrement(ref count);
            Interlocked.Increment(ref downloadCount);
           
            // Failed or cancelled transfers are left out of adImageURLCompletedList, and therefore
            // out of the final image URL update.
            if (e.Error == null && !e.Cancelled)
            {
                lock (adImageURLCompletedList)
                {
                    adImageURLCompletedList.Add(e.UserState as AdImageURL);
                }
            }
            // With NeedDownloadImage off, the only URLs queued are those containing '?', and no
            // progress is shown while they download.
            if (!this.Condition.NeedDownloadImage)
                return;
            if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
            {
                string imageProcessTip = string.Format("正在下载图片...   {0}/{1}", downloadCount, adImageURLList.Count);
                Interlocked.Increment(ref imageFlag);
                // Progress moves in whole points. Once imageFlag × imageLength reaches 1, its
                // truncated value is added and imageFlag resets. For example, with imageLength 0.3
                // the fourth completion gives 1.2, adds 1, and the 0.2 is dropped by the reset.
                // The test is repeated inside the lock because another callback may have just
                // reset imageFlag.
                if (imageFlag * imageLength >= 1)
                {
                    lock (BeidouDownloadTaskManager.Instance)
                    {
                        if (imageFlag * imageLength >= 1)
                        {
                            BeidouDownloadTaskManager.Instance.CompletedLength += (long)(imageFlag * imageLength);
                            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, imageProcessTip));
                            imageFlag = 0;
                        }
                    }   
                }
                // Apart from the bar, every 50th completion re-sends the message so the n/total
                // count stays current even when imageLength is 0.
                Interlocked.Increment(ref imageCount);
                if (imageCount >= 50)
                {
                    lock (BeidouDownloadTaskManager.Instance)
                    {
                        if (imageCount >= 50)
                        {
                            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, imageProcessTip));
                            imageCount = 0;
                        }
                    }
                   
                }
            }
        }



       
        /// <summary>
        /// Turns a schedule such as '{1|9|18},{2|9|18}' into ScheduleType entries holding weekDay,
        /// startTime and endTime. It returns null for an empty or '-' string, and for seven entries
        /// that each run from 0 to 24. For example, '{1|9|18}' gives one entry (1, 9, 18), which is
        /// passed through BeidouUtility.ExceptScheduleArray. A piece that does not split into
        /// exactly three cells is still added as a default ScheduleType. A cell that fails to parse
        /// leaves its field at the default and does not affect the all-day test.
        /// </summary>
        public ScheduleType[] GetBeidouSchedule(string scheduleString)
        {
            if (string.IsNullOrEmpty(scheduleString) || scheduleString.Equals("-"))
            {
                return null;
            }
            List<ScheduleType> lstSchedule = new List<ScheduleType>();
            string[] scheduleArray = scheduleString.Replace("{", "").Replace("}", "").Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            bool allDay = true;
            // allDay can hold only when there are exactly seven pieces, and each parsed start must
            // be 0 and each parsed end 24.
            allDay &= scheduleArray.Length == 7;
            foreach (string schedule in scheduleArray)
            {
                ScheduleType st = new ScheduleType();
                string[] cells = schedule.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                if (cells.Count() == 3)
                {
                    int value;
                    if (int.TryParse(cells[0], out value))
                    {
                        st.weekDay = value;
                    }
                    value = 0;
                    if (int.TryParse(cells[1], out value))
                    {
                        st.startTime = value;
                        allDay &= value == 0;
                    }
                    value = 0;
                    if (int.TryParse(cells[2], out value))
                    {
                        st.endTime = value;
                        allDay &= value == 24;
                    }
                }
                lstSchedule.Add(st);
            }
            if (allDay)
            {
                return null;
            }
            return BeidouUtility.ExceptScheduleArray(lstSchedule.ToArray());
        }

        

        #region 文件数据解析入库

        /// <summary>
        /// 处理campaign
        /// </summary>
        /// <param name="results"></param>
        private void ProcessCampaign(List<string[]> results)
        {
            // Builds one campaign per row and saves them all under the account in a single call.
            // Columns are 0 id, 1 name, 2 budget, 3 state, 4 start, 5 end and 6 schedule. Rows
            // with 11 or more columns also carry device settings in columns 7 to 10.
            List<Beidou.BeidouCampaign> campaigns = new List<Beidou.BeidouCampaign>();
            
                foreach (string[] para in results)
                {
                    // Null or short rows are logged and skipped instead of stopping the import.
                    // Most processors below follow the same check-and-log pattern.
                    if (para == null || para.Count() < 7)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para)LogUtil.Error("分别是： " +s); }
                        continue;
                    }
                    Beidou.BeidouCampaign campaign = new Beidou.BeidouCampaign();
                    // An id that does not convert becomes -1, and that row is dropped.
                    campaign.ID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (campaign.ID == -1)
                    {
                        continue;
                    }
                    campaign.Name = DownloadTaskUtil.ConvertString2String(para[1]);
                    campaign.Budget = DownloadTaskUtil.ConvertString2Double(para[2]);
                    var planState = DownloadTaskUtil.ConvertString2Int(para[3]);
                    // State 1 means paused (Pause plus PowerOff). States 0, 2, 3, 4 and 5 map to
                    // PowerOff, Delete, Normal, BudgetNoEnough and Ended. Any other value, or a
                    // missing one, leaves Status at the entity's default.
                    if (planState.HasValue)
                    {
                        if (planState == 1)
                        {
                            campaign.Pause = true;
                            campaign.Status = (short)SEMCampaignStatusTypes.PowerOff;
                        }
                        else
                            switch (planState.Value)
                            {
                                case 0:
                                    campaign.Status = (short)SEMCampaignStatusTypes.PowerOff;
                                    break;
                                case 4:
                                    campaign.Status = (short)SEMCampaignStatusTypes.BudgetNoEnough;
                                    break;
                                case 3:
                                    campaign.Status = (short)SEMCampaignStatusTypes.Normal;
                                    break;
                                case 2:
                                    campaign.Status = (short)SEMCampaignStatusTypes.Delete;
                                    break;
                                case 5:
                                    campaign.Status = (short)SEMCampaignStatusTypes.Ended;
                                    break;
                            }
                    }
                    campaign.StartTime = DownloadTaskUtil.Beidou_ConvertString2DateTime(para[4]);
                    campaign.EndTime = DownloadTaskUtil.Beidou_ConvertString2DateTime(para[5]);
                    campaign.Schedule = GetBeidouSchedule(para[6]);
                    if (para.Count() >= 11)
                    {
                        int intDevice = DownloadTaskUtil.ConvertString2Int(para[7]) ?? 0;
                        // A device value of 0 or a missing value gives All. Any other number gives
                        // OnlyM.
                        campaign.Device = intDevice == 0 ? Beidou.DeviceType.All : Beidou.DeviceType.OnlyM;
                        // The file gives a percentage, so 150 becomes a ratio of 1.5. A ratio of 0
                        // is stored as 1.
                        double ratio = DownloadTaskUtil.ConvertString2Double(para[8]) / 100;
                        campaign.MobilePriceRatio = ratio == 0 ? 1 : ratio;
                        int eboolMobileDevice = DownloadTaskUtil.ConvertString2Int(para[9]) ?? 0;
                        campaign.MobileDevice = (Beidou.MobileDevices)(Int16)eboolMobileDevice;
                        long[] intMobileSystem = DownloadTaskUtil.ConvertString2LongArray_Beidou(para[10]);
                        if (intMobileSystem != null)
                        {
                            // Each mobile-system value is turned into its base-2 logarithm,
                            // truncated, so 1 → 0, 2 → 1, 8 → 3 and 12 → 3.
                            campaign.MobileOS = Array.ConvertAll(intMobileSystem, v =>
                                {
                                    return (long)Math.Log(v, 2);
                                });
                        }
                    }

                    // downloadTime was set by UncompressBeidouFile in ImportFile, so the campaigns
                    // and the account get the same download date.
                    campaign.LastDownloadDate = BeidouDownloadTaskManager.Instance.downloadTime;
                    campaign.LocalStatus = SEMObjectStatus.Normal;
                    // Without an account, the parent id is -1.
                    campaign.ParentID = this.account != null? account.ID: -1;
                    campaigns.Add(campaign);                    
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("计划 解压完成");
            // Adds the 2-point step under CompletedObjectLock, and only while the total is below
            // 100, so the parsing stages do not keep pushing the bar past full.
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            } 
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            LogUtil.Debug("计划 更新");
            // Checked once more so that nothing from this file is saved if the flag was set while
            // parsing.
            if (hasException) return;
                if (campaigns.Count > 0)
                {
                    SEMObjectBase parent = account;
                    IEnumerable<SEMObjectBase> objs = campaigns.Cast<SEMObjectBase>();
                    // All campaigns are created in one call with the account as parent. The count
                    // is then recorded in TaskResult for the summary.
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(parent, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.CampaignsCount = objs.Count();
                }
                LogUtil.Debug("计划 更新完成");
        }

        /// <summary>
        /// 处理Adgroup
        /// </summary>
        /// <param name="results"></param>
        private void ProcessAdgroup(List<string[]> results)
        {
            // Parses the group file into groups plus their child rows (excluded IPs, site targets,
            // trade targets and excluded sites), and saves each kind in its own call. It also
            // fills ignoreAdGroupIds, which later processors rely on.
            List<Beidou.BeidouAdGroup> adgroups = new List<Beidou.BeidouAdGroup>();
            List<Beidou.BeidouExcludeSite> excludesites = new List<Beidou.BeidouExcludeSite>();
            List<Beidou.BeidouSite> sites = new List<Beidou.BeidouSite>();
            List<Beidou.BeidouTrade> trades = new List<Beidou.BeidouTrade>();
            List<Beidou.BeidouExcludeIp> excludeips = new List<Beidou.BeidouExcludeIp>();

            
                foreach (string[] para in results)
                {
                    // Columns up to index 17 are read below with no further length checks, so any
                    // row shorter than 18 columns that gets past this test would throw.
                    if (para == null || para.Count() < CaprtureVersion.ADGROUP_COLUMN_COUNT_V08)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para)LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouAdGroup adgroup = new Beidou.BeidouAdGroup();
                    adgroup.ID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (adgroup.ID == -1)
                    {
                        continue;
                    }
                    // A missing pair type defaults to 3 (no targeting), not to 5, so it is never ignored.
                    int pairType = DownloadTaskUtil.ConvertString2Int(para[9]) ?? 3;
                    //如果物料id为5，表示物料是短暂存在的，其相关的关键词，新词，匹配推广对应的关键词都不应该入库
                    if (pairType == 5)
                    {
                        // Pair type 5 is checked before anything else is read. The id is
                        // remembered and the whole row is skipped, including its sites, trades,
                        // excluded sites and excluded IPs.
                        ignoreAdGroupIds.Add(adgroup.ID);
                        continue;
                    }
                    adgroup.Name = DownloadTaskUtil.ConvertString2String(para[1]);
                    adgroup.ParentID = DownloadTaskUtil.ConvertString2Long(para[2]) ?? -1;
                    adgroup.DisplayType = (Beidou.AdgroupDisplayTypes)(Int16)(DownloadTaskUtil.ConvertString2Int(para[3]) ?? 0);
                    adgroup.ServerDisplayType = adgroup.DisplayType;
                    // The price in the file is divided by 100, so 250 becomes 2.5.
                    adgroup.Price = DownloadTaskUtil.ConvertString2Double(para[4]) / 100;
                    // State 1 means paused. Any other state is stored as 8 minus the file value,
                    // so 3 becomes 5 and 0 becomes 8. A missing state leaves Status at its
                    // default.
                    var planState = DownloadTaskUtil.ConvertString2Int(para[5]);
                    if (planState.HasValue)
                    {
                        if (planState == 1)
                        {
                            adgroup.Pause = true;
                            adgroup.Status = (Int32)SEMAdGroupStatusTypes.PowerOff;
                        }
                        else adgroup.Status = 8 - planState.Value;
                    }
                    adgroup.TargetRangeType = (Beidou.AdgroupTargetRangeType)(DownloadTaskUtil.ConvertString2Int(para[6]) ?? 0);
                    
                    #region pairType修改，同时需要注意600和700的修复，比如推广内容层面是否是与关键词搭配层面
                    //根据万户文件 规则，如果id为1则为与推广内容层面，如果id为2则为与关键词搭配层面

                    if (pairType == 1)
                    {
                        adgroup.AdGroupTargetType = Beidou.AdgroupTargetInfoType.Retargeting;
                    }
                    else if (pairType == 2)
                    {
                        adgroup.AdGroupTargetType = Beidou.AdgroupTargetInfoType.Query;
                    }
                    else if (pairType == 3)
                    {
                        adgroup.AdGroupTargetType = Beidou.AdgroupTargetInfoType.None;
                    }
                    else if (pairType == 4)
                    {
                        adgroup.AdGroupTargetType = Beidou.AdgroupTargetInfoType.Visiting;
                    }
                    #endregion

                    // Region targets come from column 11. Excluded IPs come from column 13 and
                    // become child rows whose parent is this group's id.
                    adgroup.RegionTarget = DownloadTaskUtil.ConvertString2IntArray_Beidou(para[11]);
                    //排除IP
                    string[] excludeip = DownloadTaskUtil.ConvertString2StrArray_Beidou(para[13]);
                    if (excludeip != null)
                    {
                        foreach (string ip in excludeip)
                        {
                            Beidou.BeidouExcludeIp i = new Beidou.BeidouExcludeIp();
                            i.Name = ip;
                            i.ParentID = adgroup.ID;
                            i.LocalStatus = SEMObjectStatus.Normal;
                            excludeips.Add(i);
                        }
                    }
                    // Column 14 holds one alive-days value whose meaning depends on pair type. It
                    // is stored as QTAliveDays for type 2 and as AliveDays for type 1, and ignored
                    // for other types.
                    if (pairType == 2)
                    {
                        adgroup.QTAliveDays = DownloadTaskUtil.ConvertString2Int(para[14]);
                    }
                    else if (pairType == 1)
                    {
                        adgroup.AliveDays = DownloadTaskUtil.ConvertString2Int(para[14]);
                    }

                    // Values 1, 2 and 3 are rewritten to the fixed codes below before conversion.
                    // Any other value, including the default 0, is passed on unchanged.
                    var excludeGenderType = DownloadTaskUtil.ConvertString2Int(para[15]) ?? 0;

                    //兼容2.5旧版规定，否则界面显示会报错
                    if (excludeGenderType == 1)
                    {
                        excludeGenderType = 0x18;    //女，千万别轻易修改，不然到 API 就挂了
                    }
                    if (excludeGenderType == 2)
                    {
                        excludeGenderType = 0x14;
                    }
                    if (excludeGenderType == 3)
                    {
                        excludeGenderType = 0x10;
                    }


                    adgroup.ExcludeGenderType = BeidouUtility.ToAdgroupExcludeGenderTypes((Beidou.APIAdgroupGenderTypes)(Int16)excludeGenderType);

                    // The query type in column 16 is read only for pair type 2. A missing value
                    // becomes 7.
                    if (pairType == 2)
                    {
                        adgroup.AdGroupQueryType = BeidouUtility.QueryInfoTypeConvert(DownloadTaskUtil.ConvertString2Int(para[16]) ?? 7);
                    }


                    int interestType = DownloadTaskUtil.ConvertString2Int(para[17]) ?? 0;
                    // Only 1 means interest targeting is set. Anything else, including a missing
                    // value, is All (no interest targeting).
                    if (interestType == 1)
                    {
                        adgroup.AdGroupInterestType = Beidou.AdgroupInterestInfoType.Custom;
                    }
                    else
                    {
                        adgroup.AdGroupInterestType = Beidou.AdgroupInterestInfoType.All;
                    }
                    adgroup.LocalStatus = SEMObjectStatus.Normal;

                    //添加网站定向
                    string[] sitetargets = DownloadTaskUtil.ConvertString2StrArray_Beidou(para[7]);
                    if (sitetargets != null)
                    {
                        
                        foreach (string sitetarget in sitetargets)
                        {
                            Beidou.BeidouSite site = new Beidou.BeidouSite();
                            site.URL = sitetarget;
                            site.ParentID = adgroup.ID;
                            site.LocalStatus = SEMObjectStatus.Normal;
                            long tradeid = -1;
                            // Site targets take their trade from the union-site map. A URL that is
                            // not in the map gets trade id 1, and so does every URL when that file
                            // was missing.
                            if (SiteTradeId.TryGetValue(sitetarget, out tradeid))
                            {
                                site.TradeId = tradeid;
                            }
                            else
                            {
                                site.TradeId = 1;
                            }
                            sites.Add(site);
                        }
                    }

                    //添加行业定向
                    int[] tradetargets = DownloadTaskUtil.ConvertString2IntArray_Beidou(para[8]);
                    if (tradetargets != null)
                    {

                        #region 对于设置了静态行业的结构行业应该做如下处理
                        /* 1.入库一个beidoutrade对象（tradeid 已入库的beidoustaticdict中的tradeId） 2.获取该tradeid 的父行业 3.如果父行业是一级行业，获取该一级行业下静态行业中有没有子行业 如果有
                        取得一级行业的子行业，向beidoutrade库里新增对象，否则不做操作。 3.如果父行业是二级行业，取得父行业id 再向beidoutrade库里新增一个父行业对象*/

                        #endregion
                        foreach (int tradetarget in tradetargets)
                        {
                            // Only trade ids found in StaticTradeDict are stored, and unknown ids
                            // are dropped without a log entry. A known top-level trade (no
                            // ParentID) also adds a row for each of its children in
                            // StaticTradeList, without a duplicate test. A known second-level
                            // trade adds its parent once per group, with the Any test keeping the
                            // parent from being added twice. For example, targeting children 12
                            // and 13 of parent 1 stores 12, then 1, then 13.
                            Beidou.BeidouStaticTrade bs = null;
                            if (BeidouTradeEngine.Instance.StaticTradeDict.TryGetValue(tradetarget, out bs)
                                && bs != null)
                            {
                                Beidou.BeidouTrade trade = new Beidou.BeidouTrade();
                                trade.TradeID = tradetarget;
                                trade.ParentID = adgroup.ID;
                                trade.LocalStatus = SEMObjectStatus.Normal;
                                trades.Add(trade);

                                Beidou.BeidouStaticTrade bsParent = null;

                                if (!bs.ParentID.HasValue)
                                {
                                    var lstChild = BeidouTradeEngine.Instance.StaticTradeList.Where(x => x.ParentID == bs.ID).ToList();
                                    if (lstChild != null)
                                    {
                                        //可能一级行业不存在这样的情况
                                        foreach (var x in lstChild)
                                        {
                                            var childTrade = new Beidou.BeidouTrade();
                                            childTrade.TradeID = x.ID;
                                            childTrade.ParentID = adgroup.ID;
                                            childTrade.LocalStatus = SEMObjectStatus.Normal;
                                            trades.Add(childTrade);
                                        }
                                    }
                                }
                                else if (BeidouTradeEngine.Instance.StaticTradeDict.TryGetValue(bs.ParentID.Value, out bsParent) && bsParent != null)
                                {
                                    if (!trades.Any(x => x.TradeID == bsParent.ID && x.ParentID == adgroup.ID))
                                    {
                                        var parentTrade = new Beidou.BeidouTrade();
                                        parentTrade.TradeID = bsParent.ID;
                                        parentTrade.ParentID = adgroup.ID;
                                        parentTrade.LocalStatus = SEMObjectStatus.Normal;
                                        trades.Add(parentTrade);
                                    }
                                }
                            }                          
                        }
                    }
                  
                    //排除网站
                    string[] excludedSiteUrls = DownloadTaskUtil.ConvertString2StrArray_Beidou(para[12]);
                    if (excludedSiteUrls != null)
                    {
                        foreach (string excludedSiteUrl in excludedSiteUrls)
                        {
                            Beidou.BeidouExcludeSite excludedSite = new Beidou.BeidouExcludeSite();
                            excludedSite.ParentID = adgroup.ID;
                            excludedSite.URL = excludedSiteUrl;
                            excludedSite.LocalStatus = SEMObjectStatus.Normal;
                            excludesites.Add(excludedSite);
                        }
                    }
                    // The group is added to its list after its children. If the error flag is set,
                    // the method returns here before anything from this file is saved.
                    adgroups.Add(adgroup);
                    if (hasException) return;
                    CheckThrowCanceledException();
                }             
            LogUtil.Debug("推广组 解压完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            { 
            if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
            {
                BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
            }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                // Groups are saved first, then excluded sites, site targets, trades and excluded
                // IPs. Each kind gets its own TaskResult count, and every kind is created with the
                // account as parent argument.
                if (adgroups.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = adgroups.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.AdgroupCount = objs.Count();
                }
                if (excludesites.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = excludesites.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.ExcludeSiteCount = objs.Count();
                }
                if (sites.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = sites.Cast<SEMObjectBase>();                    
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.SiteCount = objs.Count();
                }
                if (trades.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = trades.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.TradeCount = objs.Count();
                }
                if (excludeips.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = excludeips.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.ExcludeIpCount = objs.Count();
                }
                LogUtil.Debug("推广组 更新完成");
            
        }

        /// <summary>
        /// 处理创意
        /// </summary>
        /// <param name="results"></param>
        private void ProcessCreative(List<string[]> results)
        {
            // Parses ad rows into word and image creatives, queues image URLs for ImportFile, and
            // saves word creatives before image creatives. Columns are 0 id, 1 group, 2 (used only
            // in the local image path), 3 state, 4 type, 5 title, 6 and 7 link and show URL, 8 and
            // 9 descriptions, 10 image URL, 11 and 12 size, and 13 and 14 mobile URLs when
            // present.
            List<Beidou.BeidouCreative> adim = new List<Beidou.BeidouCreative>();
            List<Beidou.BeidouCreative> adtitle = new List<Beidou.BeidouCreative>();
               
                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 13)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para)LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    // A row whose type does not convert is skipped without a log entry.
                    int? creativeType = DownloadTaskUtil.ConvertString2Int(para[4]);
                    if (creativeType.HasValue)
                    {
                        Beidou.BeidouCreativeType type = (Beidou.BeidouCreativeType)creativeType.Value;
                        Beidou.BeidouCreative creative = null;
                        // Only plain-text (word) creatives become word creatives. Every other type is
                        // handled as an image creative.
                        if (type == Beidou.BeidouCreativeType.Word)
                        {
                            creative = new Beidou.BeidouWordCreative();
                        }
                        else
                        {
                            creative = new Beidou.BeidouImageCreative();
                        }
                        creative.ID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                        if (creative.ID == -1)
                            continue;
                        creative.ParentID = DownloadTaskUtil.ConvertString2Long(para[1]) ?? -1;
                        //如果是关键词或推广组暂时存在的id则忽略
                        if (ignoreAdGroupIds.Contains(creative.ParentID)) continue;
                        // State 1 means paused, 0 is PowerOff, 3 is UnApproved and 4 is Approved.
                        // State 2 drops the row entirely. Any other state, or a missing one,
                        // leaves Status at its default.
                        var adState = DownloadTaskUtil.ConvertString2Int(para[3]);
                        if (adState.HasValue)
                        {
                            if (adState == 1)
                            {
                                creative.Pause = true;
                                creative.Status = (Int32)SEMCreativeStatusTypes.PowerOff;
                            }
                            else if (adState.Value == 0)
                            {
                                creative.Status = (Int32)SEMCreativeStatusTypes.PowerOff;
                            }
                            else if (adState.Value == 3)
                            {
                                creative.Status = (Int32)SEMCreativeStatusTypes.UnApproved;
                            }
                            else if (adState.Value == 4)
                            {
                                creative.Status = (Int32)SEMCreativeStatusTypes.Approved;
                            }
                            else if (adState.Value == 2)
                            {
                                continue;                           
                            }
                        }
                        creative.AdType = type;
                        creative.Title = DownloadTaskUtil.ConvertString2String_Beidou_Null(para[5]);
                        creative.LinkUrl = DownloadTaskUtil.ConvertString2String(para[6]);
                        creative.ShowUrl = DownloadTaskUtil.ConvertString2String(para[7]);
                        // Mobile URLs are read only from rows with at least 15 columns. Shorter
                        // rows leave them unset.
                        if (para.Length >= 15)
                        {
                            creative.MobileLinkUrl = DownloadTaskUtil.ConvertString2String_Beidou(para[13]);
                            creative.MobileShowUrl = DownloadTaskUtil.ConvertString2String_Beidou(para[14]);
                        }
                        creative.Description1 = DownloadTaskUtil.ConvertString2String_Beidou(para[8]);
                        creative.Description2 = DownloadTaskUtil.ConvertString2String_Beidou(para[9]);
                        creative.ImageOnlineURL = DownloadTaskUtil.ConvertString2String_Beidou(para[10]);
                        creative.Width = DownloadTaskUtil.ConvertString2Int(para[11]) ?? 0;
                        creative.Height = DownloadTaskUtil.ConvertString2Int(para[12]) ?? 0;
                        creative.LocalStatus = SEMObjectStatus.Normal;
                        creative.ImageStatus = Beidou.BeidouCreativeImageStatus.Original;
                        // Word and image creatives go into separate lists so that each kind is
                        // saved and counted on its own.
                        if (type == Beidou.BeidouCreativeType.Word)
                        {
                            adtitle.Add(creative);
                        }
                        else
                        {
                            adim.Add(creative);
                        }
                        // Any creative with an image URL is queued when NeedDownloadImage is set,
                        // word creatives included. With it off, only URLs containing '?' are
                        // queued, so parameter-style flash files are fetched either way.
                        if (!string.IsNullOrEmpty(creative.ImageOnlineURL))
                        {
                            if (Condition.NeedDownloadImage || isParamFlash(creative.ImageOnlineURL))
                            {
                                // The local path is account/column 2/group/creative, without an
                                // extension. DownloadImage appends the extension.
                                AdImageURL url = new AdImageURL() { Id = creative.ID, OnlineUrl = creative.ImageOnlineURL, NativeUri = Path.Combine(account.ID.ToString(), para[2], creative.ParentID.ToString(), creative.ID.ToString()), AdType = type };
                                adImageURLList.Add(url);
                            }
                        }
                        if (hasException) return;
                        CheckThrowCanceledException();
                    }
                }
            LogUtil.Info("需要下载的图片或flash数量为:" + adImageURLList.Count);
            LogUtil.Debug("创意 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (adtitle.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = adtitle.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.WordCreativeCount = objs.Count();
                }
                if (adim.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = adim.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.ImageCreativeCount = objs.Count();
                }
                LogUtil.Debug("创意 更新完成");
            
        }

        /// <summary>
        /// 处理推广词
        /// </summary>
        /// <param name="results"></param>
        private void ProcessQT(List<string[]> results)
        {
            // Parses keyword rows: 0 id, 1 group, 3 name, 4 display status, and an optional match
            // model in column 5. Rows whose id does not convert are dropped.
            List<Beidou.BeidouQTWord> qts = new List<Beidou.BeidouQTWord>();
            
                foreach (string[] para in results)
                {
                    // Rows need 5 columns. Column 5, the match model, is read only when present.
                    if (para == null || para.Count() < 5)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouQTWord qt = new Beidou.BeidouQTWord();
                    qt.ID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (qt.ID == -1)
                        continue;
                    qt.ParentID = DownloadTaskUtil.ConvertString2Long(para[1]) ?? -1;
                    qt.Name = DownloadTaskUtil.ConvertString2String(para[3]);
                    qt.DisplayStatus = DownloadTaskUtil.ConvertString2Int(para[4]);
                    qt.LocalStatus = SEMObjectStatus.Normal;
                    var mm = para.Length > 5 ? DownloadTaskUtil.ConvertString2Int(para[5]) : (int?)null;
                    // A match model of 0 or a missing one gives Standard. Any other value gives
                    // Advanced.
                    qt.MatchModel = mm.HasValue ? mm.Value == 0 ? Beidou.MatchingModel.Standard : Beidou.MatchingModel.Advanced : Beidou.MatchingModel.Standard;
                    qts.Add(qt);
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("QT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (qts.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = qts.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.QTCount = objs.Count();
                }
                LogUtil.Debug("qt 更新完成");
            
        }

        /// <summary>
        /// 处理否词
        /// </summary>
        /// <param name="results"></param>
        private void ProcessExcludeQT(List<string[]> results)
        {
            // Parses excluded-word rows: 0 group, 1 position, 3 word. Only position 0 is stored.
            // Rows with another position, or one that does not parse (becoming -1), are dropped,
            // as are rows from ignored groups.
            List<Beidou.BeidouExcludeWord> qts = new List<Beidou.BeidouExcludeWord>();
            
                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 4)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouExcludeWord qt = new Beidou.BeidouExcludeWord();
                    qt.ParentID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    int position = DownloadTaskUtil.ConvertString2Int(para[1]) ?? -1;
                    if (ignoreAdGroupIds.Contains(qt.ParentID))
                        continue;
                    if (position == 0)
                    {
                        qt.Name = DownloadTaskUtil.ConvertString2String(para[3]);
                        qt.LocalStatus = SEMObjectStatus.Normal;
                        qts.Add(qt);
                        // The error and cancellation checks run only for rows that are kept.
                        if (hasException) return;
                        CheckThrowCanceledException();
                    }
                }
            LogUtil.Debug("ExcludeQT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
            if (qts.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = qts.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.ExcludeQTCount = objs.Count();
                }
                LogUtil.Debug("ExcludeQT 更新完成");
            
        }

        /// <summary>
        /// 处理批量匹配选词
        /// </summary>
        /// <param name="results"></param>
        private void ProcessRT(List<string[]> results)
        {
            // Parses relation rows linking a group, given in column 0 and required, to a plan and
            // unit in columns 3 to 6. The relation type is in column 2 and defaults to 0. A
            // missing plan id becomes -1, while FcUnitID receives the converter result with no
            // default. No count is written to TaskResult for these rows.
            List<Beidou.BeidouRTRelation> rts = new List<Beidou.BeidouRTRelation>();
            
                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 7)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouRTRelation rt = new Beidou.BeidouRTRelation();
                    rt.ParentID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (rt.ParentID == -1)
                        continue;
                    rt.RelationType = (DownloadTaskUtil.ConvertString2Int(para[2]) ?? 0);
                    rt.FcPlanID = DownloadTaskUtil.ConvertString2Long(para[3]) ?? -1;
                    rt.FcPlanName = DownloadTaskUtil.ConvertString2String_Beidou_Null(para[4]);
                    rt.FcUnitID = DownloadTaskUtil.ConvertString2Long(para[5]);
                    rt.FcUnitName = DownloadTaskUtil.ConvertString2String_Beidou_Null(para[6]);
                    rt.LocalStatus = SEMObjectStatus.Normal;
                    rts.Add(rt);
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("RT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (rts.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = rts.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                }
                LogUtil.Debug("RT 更新完成");
            
        }

        /// <summary>
        /// 处理人群
        /// </summary>
        /// <param name="results"></param>
        private void ProcessVT(List<string[]> results)
        {
            // Splits people rows by column 1. A value of 0, or a missing value, makes a targeted
            // audience, and anything else makes an excluded one. Both kinds read the id from
            // column 0, the group from 2, the name from 4 and alive days from 5. Rows with a bad
            // id or an ignored group are dropped, and only the excluded count goes to TaskResult.
            List<Beidou.BeidouPeople> peoples = new List<Beidou.BeidouPeople>();
            List<Beidou.BeidouExcludePeople> excludepeoples = new List<Beidou.BeidouExcludePeople>();

                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 6)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    int? vttype = DownloadTaskUtil.ConvertString2Int(para[1]);
                    if ((vttype ?? 0) == 0)
                    {
                        Beidou.BeidouPeople people = new Beidou.BeidouPeople();
                        people.PeopleID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                        if (people.PeopleID == -1) continue;
                        people.ParentID = DownloadTaskUtil.ConvertString2Long(para[2]) ?? -1;
                        if (ignoreAdGroupIds.Contains(people.ParentID))
                            continue;
                        people.Name = DownloadTaskUtil.ConvertString2String(para[4]);
                        people.AliveDays = DownloadTaskUtil.ConvertString2Int(para[5]);
                        people.LocalStatus = SEMObjectStatus.Normal;
                        peoples.Add(people);
                    }
                    else
                    {
                        Beidou.BeidouExcludePeople people = new Beidou.BeidouExcludePeople();
                        people.PeopleID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                        if (people.PeopleID == -1)
                            continue;
                        people.ParentID = DownloadTaskUtil.ConvertString2Long(para[2]) ?? -1;
                        if (ignoreAdGroupIds.Contains(people.ParentID))
                            continue;
                        people.Name = DownloadTaskUtil.ConvertString2String(para[4]);
                        people.AliveDays = DownloadTaskUtil.ConvertString2Int(para[5]);
                        people.LocalStatus = SEMObjectStatus.Normal;
                        excludepeoples.Add(people);
                    }
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("VT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (peoples.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = peoples.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                }
                if (excludepeoples.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = excludepeoples.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                    BeidouDownloadTaskManager.Instance.TaskResult.ExcludePeopleCount = objs.Count();
                }
                LogUtil.Debug("VT 更新完成");
            
        }

        /// <summary>
        /// 处理网站价格
        /// </summary>
        /// <param name="results"></param>
        private void ProcessSitePrice(List<string[]> results)
        {
            // Reads site prices (0 URL, 1 group, 3 price) and passes them to
            // UpdateSiteTradePriceInAllAccountDownload instead of the create call. It runs in the
            // main loop, after ProcessAdgroup has already handled the group file's site targets.
            List<Beidou.BeidouSite> sites = new List<Beidou.BeidouSite>();
            
                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 4)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouSite site = new Beidou.BeidouSite();
                    site.URL = DownloadTaskUtil.ConvertString2String(para[0]);
                    site.ParentID = DownloadTaskUtil.ConvertString2Long(para[1]) ?? -1;
                    if (ignoreAdGroupIds.Contains(site.ParentID))
                        continue;
                    site.Price = DownloadTaskUtil.ConvertString2Double(para[3]);
                    site.LocalStatus = SEMObjectStatus.Normal;
                    sites.Add(site);
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("SITE 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (sites.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = sites.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.UpdateSiteTradePriceInAllAccountDownload(account, objs);
                }
                LogUtil.Debug("SITE 更新完成");
            
        }

        /// <summary>
        /// 处理行业价格
        /// </summary>
        /// <param name="results"></param>
        private void ProcessTradePrice(List<string[]> results)
        {
            // Reads trade prices (0 trade id, 2 group, 4 price) and sends them through the same
            // price-update call as site prices. A trade id that does not convert is kept as -1
            // rather than skipped.
            List<Beidou.BeidouTrade> trades = new List<Beidou.BeidouTrade>();
            
                foreach (string[] para in results)
                {
                    if (para == null || para.Count() < 5)
                    {
                        if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                        else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                        continue;
                    }
                    Beidou.BeidouTrade trade = new Beidou.BeidouTrade();
                    trade.TradeID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    trade.ParentID = DownloadTaskUtil.ConvertString2Long(para[2]) ?? -1;
                    if (ignoreAdGroupIds.Contains(trade.ParentID))
                        continue;
                    trade.Price = DownloadTaskUtil.ConvertString2Double(para[4]);
                    trade.LocalStatus = SEMObjectStatus.Normal;
                    trades.Add(trade);
                    if (hasException) return;
                    CheckThrowCanceledException();
                }
            LogUtil.Debug("TRADE 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                if (trades.Count > 0)
                {
                    IEnumerable<SEMObjectBase> objs = trades.Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.UpdateSiteTradePriceInAllAccountDownload(account, objs); 
                }
                LogUtil.Debug("TRADE 更新完成");
            
        }

        /// <summary>
        /// 处理帐户属性
        /// </summary>
        /// <param name="results"></param>
        private void ProcessAccount(List<string[]> results)
        {
            // Updates the existing account object from the first data row only: column 1 is the
            // name and column 2 the balance, and the download date comes from the archive. An
            // empty file makes results[0] throw.
            string[] result = results[0];
            // Unlike the other processors, a null or short row here throws, which stops the whole
            // import.
            if (result == null || result.Count() < 3)
            {
                if (result == null) { LogUtil.Error("整账户文件格式不正确"); }
                else { LogUtil.Error("整账户文件列数不正确，只有 " + result.Count() + " 列"); foreach (string s in result) LogUtil.Error("分别是： " + s); }
                throw new Exception("账户文件解析错误！");
            }
                // The balance line needs account to be a BeidouAccount, because with any other
                // type the as-cast gives null and the assignment throws. The account is also
                // marked LocalNew and its validation errors are cleared before the UpdateObject
                // calls below.
                using (new ChangedMapDisabler())
                {
                    account.Name = DownloadTaskUtil.ConvertString2String(result[1]);
                    account.LastDownloadDate = BeidouDownloadTaskManager.Instance.downloadTime;
                    (account as Beidou.BeidouAccount).Balance = DownloadTaskUtil.ConvertString2Double(result[2]);
                    account.ValidationErrors = new List<SEMObjectValidationResult>();
                    account.LocalState = SEMObjectStates.LocalNew;   //设置状态为尚未入库的状态
                }
                if (hasException) return;
                CheckThrowCanceledException();

            LogUtil.Debug("ACOUNT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
                // Both updates run inside one ChangeNotificationDisabler built from the
                // ISEMObjectChangeService in the general service container. The first is a full
                // update of the account, and the second sets LocalStatus to Normal.
                using (new GarveRel.SEMObjects.ChangeNotificationDisabler((ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService))))
                {
                    SEMObjectManagementManager.Manager.UpdateObject(account, null, null); //更新账户本身属性
                    SEMObjectManagementManager.Manager.UpdateObject(account, "LocalStatus", SEMObjectStatus.Normal);//更新账户本身属性
                }
                LogUtil.Debug("ACOUNT 更新完成");
            
        }


       

        /// <summary>
        /// 处理兴趣点
        /// </summary>
        /// <param name="results"></param>
        private void ProcessIT(List<string[]> results)
        {
            // Parses interest rows (0 interest id, 1 group, 3 name, 4 type flag, 5 interest type)
            // into interests or excluded interests, and expands each through
            // BeidouInterestEngine's static tree. A column 4 value of 1 means excluded, and 0 or
            // missing means included.
            List<Beidou.BeidouInterest> interests = new List<Beidou.BeidouInterest>();
            List<Beidou.BeidouExcludeInterest> excludeinterests = new List<Beidou.BeidouExcludeInterest>();

            foreach (string[] para in results)
            {
                if (para == null || para.Count() < 6)
                {
                    if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                    else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }
                    continue;
                }
                int? itType = DownloadTaskUtil.ConvertString2Int(para[4]);

                if (itType.GetValueOrDefault() == 1)
                {
                    Beidou.BeidouExcludeInterest obj = new Beidou.BeidouExcludeInterest();
                    // Rows with an id that does not convert, or with an ignored group, are dropped
                    // before anything is added.
                    obj.InterestID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (obj.InterestID == -1)
                        continue;
                    obj.ParentID = DownloadTaskUtil.ConvertString2Long(para[1]) ?? -1;
                    if (ignoreAdGroupIds.Contains(obj.ParentID))
                        continue;
                    obj.Name = DownloadTaskUtil.ConvertString2String(para[3]);
                    // InterestType reads .Value directly, so a non-numeric column 5 throws
                    // InvalidOperationException and ends the import instead of skipping the row.
                    obj.InterestType = (Beidou.BeidouInterestType)DownloadTaskUtil.ConvertString2Int(para[5]).Value;
                    obj.LocalStatus = SEMObjectStatus.Normal;
                    excludeinterests.Add(obj);

                    // Expansion follows the trade handling in ProcessAdgroup. An id with a known
                    // parent adds that parent once per group, and a top-level id adds all of its
                    // children from StaticInterestDict. Ids missing from the dictionary are still
                    // kept but are not expanded. For example, excluding child 21 of parent 2
                    // stores 21 and 2.
                    Beidou.BeidouStaticInterest objInterest = null;
                    if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(obj.InterestID, out objInterest))
                    {
                        var pid = objInterest.ParentID;
                        if (pid.HasValue)
                        {
                            Beidou.BeidouStaticInterest bsParent = null;
                            if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(objInterest.ParentID.Value, out bsParent)
                                && bsParent != null)
                            {
                                // The Any test looks only at excluded interests collected so far
                                // from this file, so a parent appears once per group even when
                                // several of its children are listed.
                                if (!excludeinterests.Any(x => x.InterestID == bsParent.ID && x.ParentID == obj.ParentID))
                                {
                                    var excludeInterest = new Beidou.BeidouExcludeInterest();
                                    excludeInterest.InterestID = bsParent.ID;
                                    excludeInterest.ParentID = obj.ParentID;
                                    excludeInterest.LocalStatus = SEMObjectStatus.Normal;
                                    excludeinterests.Add(excludeInterest);
                                }
                            }
                        }
                        else //如果是一级兴趣点，则需要把子行业都添加进去
                        {
                            // Children are added without the duplicate test used for parents.
                            var lstTemp = BeidouInterestEngine.Instance.StaticInterestDict.Values.Where(x => x.ParentID == objInterest.ID).ToList();
                            foreach (var v in lstTemp)
                            {
                                var item = new Beidou.BeidouExcludeInterest();
                                item.InterestID = v.ID;
                                item.ParentID = obj.ParentID;
                                item.LocalStatus = SEMObjectStatus.Normal;
                                excludeinterests.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    Beidou.BeidouInterest obj = new Beidou.BeidouInterest();
                    obj.InterestID = DownloadTaskUtil.ConvertString2Long(para[0]) ?? -1;
                    if (obj.InterestID == -1)
                        continue;
                    obj.ParentID = DownloadTaskUtil.ConvertString2Long(para[1]) ?? -1;
                    if (ignoreAdGroupIds.Contains(obj.ParentID))
                        continue;
                    obj.Name = DownloadTaskUtil.ConvertString2String(para[3]);
                    obj.InterestType = (Beidou.BeidouInterestType)DownloadTaskUtil.ConvertString2Int(para[5]).Value;
                    obj.LocalStatus = SEMObjectStatus.Normal;
                    interests.Add(obj);


                    Beidou.BeidouStaticInterest objInterest = null;
                    if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(obj.InterestID, out objInterest))
                    {
                        var pid = objInterest.ParentID;
                        if (pid.HasValue)
                        {
                            Beidou.BeidouStaticInterest bsParent = null;
                            if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(objInterest.ParentID.Value, out bsParent)
                                && bsParent != null)
                            {
                                if (!interests.Any(x => x.InterestID == bsParent.ID && x.ParentID == obj.ParentID))
                                {
                                    var Interest = new Beidou.BeidouInterest();
                                    Interest.InterestID = bsParent.ID;
                                    Interest.ParentID = obj.ParentID;
                                    Interest.LocalStatus = SEMObjectStatus.Normal;
                                    interests.Add(Interest);
                                }
                            }
                        }
                        else //如果是一级兴趣点，则需要把子行业都添加进去
                        {
                            var lstTemp = BeidouInterestEngine.Instance.StaticInterestDict.Values.Where(x => x.ParentID == objInterest.ID).ToList();
                            foreach (var v in lstTemp)
                            {
                                var item = new Beidou.BeidouInterest();
                                item.InterestID = v.ID;
                                item.ParentID = obj.ParentID;
                                item.LocalStatus = SEMObjectStatus.Normal;
                                interests.Add(item);

                            }
                        }
                    }
                }
                if (hasException) return;
                CheckThrowCanceledException();
            }
            LogUtil.Debug("IT 读取完成");
            lock (BeidouDownloadTaskManager.Instance.CompletedObjectLock)
            {
                if (BeidouDownloadTaskManager.Instance.CompletedLength < 100)
                {
                    BeidouDownloadTaskManager.Instance.CompletedLength += COMPLETED_LENGTH;
                }
            }
            BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)BeidouDownloadTaskManager.Instance.CompletedLength, HUNDRED, SR.UpdateCampaigns_All));
            if (hasException) return;
            if (interests.Count > 0)
            {
                // Each list is saved under the account and its count written to TaskResult.
                IEnumerable<SEMObjectBase> objs = interests.Cast<SEMObjectBase>(); SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                BeidouDownloadTaskManager.Instance.TaskResult.InterestCount = interests.Count();
            }
            if (excludeinterests.Count > 0)
            {
                IEnumerable<SEMObjectBase> objs = excludeinterests.Cast<SEMObjectBase>(); SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, objs);
                BeidouDownloadTaskManager.Instance.TaskResult.ExcludeInterestCount = excludeinterests.Count();
            }
            LogUtil.Debug("IT 更新完成");
        }

        /// <summary>
        /// 处理网站和行业关系
        /// </summary>
        /// <param name="results"></param>
        private void ProcessUnionSite(List<string[]> results)
        {
            // Fills SiteTradeId from rows of 0 URL plus trade ids in columns 2 and 3. Column 3
            // wins unless it is 0: '12' and '34' give 34, while '12' and '0' give 12. long.Parse
            // throws on a non-numeric id and Dictionary.Add throws on a repeated URL, and either
            // exception leaves ImportFile. This processor adds no progress points.
            foreach (string[] para in results)
            {
                if (para == null || para.Count() < 4)
                {
                    if (para == null) { LogUtil.Error("整账户文件格式不正确"); }
                    else { LogUtil.Error("整账户文件列数不正确，只有 " + para.Count() + " 列"); foreach (string s in para) LogUtil.Error("分别是： " + s); }                    
                    continue;
                }
                //兼容旧接口查不到行业的情况
                var site = new Beidou.BeidouSite();
               site.URL= para[0];
               site.TradeId = long.Parse(para[3])==0?long.Parse(para[2]):long.Parse(para[3]);
               SiteTradeId.Add(site.URL, site.TradeId);

                if (hasException) return;
                CheckThrowCanceledException();
            }
            LogUtil.Debug("网站行业关系 读取完成");
        }

        #region Help判断flash方法
        /// <summary>
        /// 判断是否是参数性flash类型
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool isParamFlash(String url)
        {
            // A URL counts as parameter-style when it contains '?' anywhere. ProcessCreative uses
            // this to queue such URLs even when image download is off.
            if (String.IsNullOrEmpty(url))
                return false;
            int idx = url.LastIndexOf('?');
            if (idx == -1)
                return false;
            return true;
        }
        /// <summary>
        /// 若到达IFrame或参数型Flash类型的URL，构建出原始类型URL与param
        /// </summary>
        /// <param name="url"></param>
        /// <param name="onlineUrl"></param>
        /// <param name="urlParam"></param>
        /// <returns></returns>
        private bool isParamFlash(String url, out String onlineUrl, out String urlParam)
        {
            // Splits at the last '?', so 'a/b.swf?x=1' gives 'a/b.swf' and 'x=1'. A trailing '?'
            // gives the URL without it, an empty parameter and a warning. Without any '?', both
            // outputs stay empty and the method returns false.
            onlineUrl = string.Empty;
            urlParam = string.Empty;
            if (String.IsNullOrEmpty(url))
                return false;
            var idx = url.LastIndexOf('?');
            if (idx == -1)
            {//只判断？
                return false;
            }
            onlineUrl = url.Substring(0, idx);
            if (url.Length - 1 > idx)
            {
                urlParam = url.Substring(idx + 1, url.Length - 1 - idx);
            }
            else
            {
                LogUtil.Warn("存在？后不带参数的flash url.");
            }
            return true;
        }
        private void ParseUrlAndParam(AdImageURL adurl)
        {
            // Rewrites OnlineUrl and UrlParam only for URLs containing '?'. Other URLs keep
            // UrlParam null.
            if (adurl == null)
                return;
            String imageUrl = string.Empty;
            String urlParam = string.Empty;
            if (isParamFlash(adurl.OnlineUrl, out imageUrl, out urlParam))
            {
                adurl.OnlineUrl = imageUrl;
                adurl.UrlParam = urlParam;
            }
        }
        #endregion

        #region help class
        /// <summary>
        /// Work item for one image, passed from ProcessCreative to DownloadImage, then to its
        /// completion callback and finally to the save. NativeUri starts as the extensionless
        /// account/…/creative path and DownloadImage replaces it with the final file name.
        /// OnlineUrl loses its query in ParseUrlAndParam.
        /// </summary>
        private class AdImageURL
        {
            public long Id;
            public string OnlineUrl;
            public string NativeUri;
            public string UrlParam { get; set; }
            public Beidou.BeidouCreativeType AdType;
        }
        #endregion

        #endregion
    }
}
