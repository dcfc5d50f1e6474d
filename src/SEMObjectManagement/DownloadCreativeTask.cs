/*
 * Imports the creative rows of a whole-account download once the adgroup stage has finished. Start
 * advances the shared progress counter in DownloadTaskManager.Instance and runs the base work. It
 * then polls DownloadTaskSignal.AdgroupCompleted every 500 ms before calling ImportFile.
 * ImportFile verifies the file's MD5, uncompresses it and parses GB2312 tab-separated rows into
 * CreativeType objects grouped by adgroup id. It then hands them to SEMObjectManagementManager for
 * the condition's account. Start sets CreativeCompleted only when no exception flag was raised
 * along the way, so other stages can wait on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using System.IO;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Creative stage of the whole-account download; it can only import after the adgroup stage has
    /// set its signal.
    /// </summary>
    public class DownloadCreativeTask : DownloadTaskBase
    {
        #region 构造
        public DownloadCreativeTask(DownloadAllCondition condition)
            : base(condition) { }
        #endregion

        #region 方法
        public override void Start()
        {
            // Sets both culture and UI culture of this worker thread, so the SR resource strings
            // used in the progress messages resolve in the culture chosen through CultureChanger.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // Each stage adds its share to one progress counter out of 100; here 2 units are added
            // before the base work starts, and listeners get the new total with the begin message.
            DownloadTaskManager.Instance.CompletedLength += 2; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginCreatives_All));

            // The base work runs first; the wait for the adgroup stage only starts after it
            // returns.
            base.Start();
            // Polls every 500 ms. If hasException is raised, Start returns without setting
            // CreativeCompleted; if the adgroup stage never signals and no exception occurs, this
            // loop does not end.
            while (!DownloadTaskSignal.AdgroupCompleted)
            {
                if (base.hasException)
                {
                    return;
                }
                System.Threading.Thread.Sleep(500);
            }

            // Another 2 units once the wait is over, e.g. a counter at 30 becomes 32 and is
            // reported as 32 of 100.
            DownloadTaskManager.Instance.CompletedLength += 2; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndCreativse_All));

            if (base.hasException)
            {
                return;
            }

            // ImportFile throws on an MD5 mismatch; that exception leaves Start without reaching
            // the completion flag.
            ImportFile();
            if (base.hasException)
            {
                return;
            }

            // The delegate is invoked before the flag is set, so if it throws, CreativeCompleted
            // stays false.
            CheckThrowCanceledException.Invoke();
            // Other stages that wait on DownloadTaskSignal see the creative stage as finished from
            // here on.
            DownloadTaskSignal.CreativeCompleted = true;
        }
        #endregion

        #region 导入创意
        /// <summary>
        /// Verifies, uncompresses, parses and writes the creative file. Rows are bucketed by the
        /// flag in column 12 and written only when at least one row has flag 0.
        /// </summary>
        protected override void ImportFile()
        {
            // The MD5 in the condition is compared with the downloaded compressed file, before
            // anything is uncompressed or parsed.
            if (!DownloadTaskUtil.CheckFileMD5(this.Condition.Md5, this.fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Creative MD5 value is wrong!");
            }

            DownloadTaskManager.Instance.CompletedLength += 4; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressCreatives_All));
            LogUtil.Debug("创意 解压");

            // Output goes to a folder named by Condition.FileExtension under filePath; the
            // uncompressed path is stored in Result.FullNamePath.
            this.Result.FullNamePath = DownloadTaskUtil.UncompressFile(this.fullNameFile, false, Path.Combine(this.filePath, this.Condition.FileExtension));

            // From here on fullNameFile names the uncompressed file, not the downloaded archive.
            this.fullNameFile = this.Result.FullNamePath;
            // If the uncompressed file does not exist, nothing is imported and CreativeCount is
            // left unchanged, with no error raised.
            if (File.Exists(this.fullNameFile))
            {
                // True until the first line is read, so the header row is skipped.
                bool headNo = true;
                string rowItem = string.Empty;

                // Rows whose column 12 is 0 go here, keyed by adgroup id.
                var creativeDic = new Dictionary<long, List<CreativeType>>();
                // Rows whose column 12 is 1 go here, keyed by adgroup id.
                var creativeDicTemp = new Dictionary<long, List<CreativeType>>();


                // The file is decoded as GB2312, so Chinese text in titles and descriptions is
                // read correctly.
                using (StreamReader reader = new StreamReader(this.fullNameFile, Encoding.GetEncoding("GB2312")))
                {
                    // Reading stops at end of file and also at the first empty line; any rows
                    // after a blank line are not imported.
                    while (!string.IsNullOrEmpty(rowItem = reader.ReadLine()))
                    {
                        if (headNo)
                        {
                            headNo = false;
                        }
                        else
                        {
                            string[] strList = DownloadTaskUtil.ParseCSV(rowItem, '\t');
                            // Indexes up to 12 are read, so at least 13 columns are needed;
                            // shorter rows are logged field by field and skipped. Column 0 is
                            // never used.
                            if (strList == null || strList.Length < 13)
                            {
                                if (strList == null)
                                {
                                    LogUtil.Error("整账户文件格式不正确");
                                }
                                else
                                {
                                    LogUtil.Error("整账户文件列数不正确，只有 " + strList.Count() + " 列");

                                    foreach (string error in strList)
                                    {
                                        LogUtil.Error("分别是： " + error);
                                    }
                                }
                                continue;
                            }
                            var item = new com.phoenix.v2.CreativeType();

                            #region Properties
                            /// 推广组id
                            item.adgroupId = DownloadTaskUtil.ConvertString2Long(strList[1]) ?? -1;
                            // A missing or unparsable adgroup id becomes -1 and the row is
                            // dropped; otherwise the Specified flag marks the id as present.
                            if (item.adgroupId == -1) { continue; } else { item.adgroupIdSpecified = true; }
                            /// 创意id
                            item.creativeId = DownloadTaskUtil.ConvertString2Long(strList[2]) ?? -1;
                            // Same rule for the creative id: -1 drops the row.
                            if (item.creativeId == -1) { continue; } else { item.creativeIdSpecified = true; }
                            /// 创意标题
                            item.title = DownloadTaskUtil.ConvertString2String(strList[3]);
                            /// 创意描述第一行
                            item.description1 = DownloadTaskUtil.ConvertString2String(strList[4]);
                            /// 创意描述第二行
                            item.description2 = DownloadTaskUtil.ConvertString2String(strList[5]);
                            /// 访问URL
                            item.pcDestinationUrl = DownloadTaskUtil.ConvertString2String(strList[6]);
                            /// 显示URL
                            item.pcDisplayUrl = DownloadTaskUtil.ConvertString2String(strList[7]);
                            /// 移动的访问URL
                            item.mobileDestinationUrl = DownloadTaskUtil.ConvertString2String(strList[8]);

                            item.mobileDisplayUrl = DownloadTaskUtil.ConvertString2String(strList[9]);
                            /// 暂停推广 (0 - 未暂停 1 - 已暂停)
                            item.pause = DownloadTaskUtil.ConvertString2Bool(strList[10]) ?? false;
                            item.pauseSpecified = true;
                            /// 推广状态 (0 - 有效 1 - 待审核 2 - 审核不通过 3 - 超预算下线 4 - 计划下线 5 - 账户下线 6 - 推广组下线 )
                            item.status = DownloadTaskUtil.ConvertString2Int(strList[11]) ?? -1;
                            item.statusSpecified = true;
                            #endregion

                            // Column 12 picks the bucket. For example, a row with adgroup 42 and
                            // flag 1 is appended to creativeDicTemp[42]; any other value,
                            // including an unparsable one (-1), skips the row.
                            var isNew = DownloadTaskUtil.ConvertString2Int(strList[12]) ?? -1;
                            List<CreativeType> creativeList = null;
                            switch (isNew)
                            {
                                case 0:
                                    if (!creativeDic.TryGetValue(item.adgroupId, out creativeList))
                                    {
                                        creativeList = new List<CreativeType>();
                                        creativeDic.Add(item.adgroupId, creativeList);
                                    }
                                    break;
                                case 1:
                                    if (!creativeDicTemp.TryGetValue(item.adgroupId, out creativeList))
                                    {
                                        creativeList = new List<CreativeType>();
                                        creativeDicTemp.Add(item.adgroupId, creativeList);
                                    }
                                    break;
                                default:
                                    // Inside the while loop this continue moves on to the next
                                    // line. It skips the add and the per-row cancellation check.
                                    continue;
                            }

                            // Both cases assign creativeList, so it is non-null here.
                            creativeList.Add(item);

                            // Checked once per row, so an exception raised elsewhere stops the
                            // import before anything is written.
                            if (base.hasException)
                            {
                                return;
                            }
                            CheckThrowCanceledException.Invoke();
                        }
                    }
                    LogUtil.Debug("创意 解压完成");

                    // The 5-unit step is taken under the shared lock and only while the counter is
                    // below 100. The check runs before the add, so 98 becomes 103.
                    lock (DownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        if (DownloadTaskManager.Instance.CompletedLength < 100)
                        {
                            DownloadTaskManager.Instance.CompletedLength += 5;
                        }
                    }
                    // This 4-unit step is outside the lock and has no cap.
                    DownloadTaskManager.Instance.CompletedLength += 4; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateCreatives_All));
                    LogUtil.Debug("创意 更新");
                    if (base.hasException)
                    {
                        return;
                    }


                    // Writing happens only if there is at least one flag-0 row. A file with only
                    // flag-1 rows writes nothing and leaves CreativeCount unset.
                    if (creativeDic.Count > 0)
                    {
                        int count = 0;

                        var subAccount = this.account;

                        // Receives both buckets together.
                        var subAdItems = CommonUtil.ConvertTotalAds(creativeDic, creativeDicTemp);

                        // Cast is deferred, so each Count() below enumerates the sequence again.
                        var subAds = subAdItems.Cast<SEMObjectBase>();

                        SEMObjectManagementManager.Manager.AllAccountCreateObjects(subAccount, subAds);

                        LogUtil.Debug("创意 写入：" + subAds.Count());

                        count += subAds.Count();

                        // count starts at 0 in this call, so CreativeCount is overwritten with the
                        // number written here, not added to.
                        DownloadTaskManager.Instance.TaskResult.CreativeCount = count;
                    }

                    LogUtil.Debug("创意 更新完成");
                }
            }
        }
        #endregion
    }


}
