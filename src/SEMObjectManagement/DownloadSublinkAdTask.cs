/*
 * Downloads and imports the sublink ads of a whole account as one step of a larger download job.
 * Start reports progress and runs the base step. It then polls a shared signal until the ad group
 * step is done, because sublinks are keyed by ad group id. ImportFile checks the MD5 of the
 * fetched file, decompresses it and parses its tab-separated rows into sublinks. Those sublinks
 * are grouped by ad group in two maps split by operation type and written to the account in one
 * batch. The shared hasException flag is checked between stages, so a failure elsewhere in the job
 * stops this task early.
 */
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;


namespace GarveRel.SEMObjectManagement
{
    public class DownloadSublinkAdTask : DownloadTaskBase
    {
        public DownloadSublinkAdTask(DownloadAllCondition condition)
            : base(condition)
        {

        }

        public override void Start()
        {
            // Sets both the current and the UI culture on this worker thread, so localized
            // progress messages and culture-sensitive formatting follow the application's chosen
            // culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginSublinkAds_All));
            base.Start();
            // Polls every 500 ms until another task sets AdgroupCompleted. If hasException turns
            // true meanwhile, the method returns without importing or signalling completion.
            while (!DownloadTaskSignal.AdgroupCompleted)
            {
                if (this.hasException)
                {
                    return;
                }
                Thread.Sleep(500);
            }
            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndSublinkAds_All));

            if (this.hasException)
            {
                return;
            }
            ImportFile();
            if (this.hasException)
            {
                return;
            }
            // A cancellation request surfaces here as an exception, so SublinkAdCompleted is set
            // only when the import finished and the job was not cancelled.
            CheckThrowCanceledException();
            DownloadTaskSignal.SublinkAdCompleted = true;
        }
        protected override void ImportFile()
        {
            // A mismatch with the checksum supplied in the condition throws, instead of importing
            // a corrupted or partial file.
            if (!DownloadTaskUtil.CheckFileMD5(this.Condition.Md5, this.fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Creative MD5 value is wrong!");
            }


            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressSublinkAds_All));
            LogUtil.Debug("蹊径 解压");
            // The decompressed path replaces fullNameFile, so everything below reads the extracted
            // file rather than the archive. The path is also exposed through Result.
            this.Result.FullNamePath = DownloadTaskUtil.UncompressFile(fullNameFile, false, System.IO.Path.Combine(filePath, this.Condition.FileExtension));
            this.fullNameFile = this.Result.FullNamePath;

            // If decompression produced no file, nothing is imported and no counts are set.
            if(File.Exists(fullNameFile))
            {
                bool isFirstLine = true;
                string itemString = string.Empty;

                Dictionary<long, List<com.phoenix.v2.SublinkType>> dicSublinks = new Dictionary<long, List<com.phoenix.v2.SublinkType>>();
                Dictionary<long, List<com.phoenix.v2.SublinkType>> dicPausedSublinks = new Dictionary<long, List<com.phoenix.v2.SublinkType>>();

                using (StreamReader sr = new StreamReader(this.fullNameFile, System.Text.Encoding.GetEncoding("GB2312")))
                {
                    // Reading stops at the end of the file or at the first empty line, whichever
                    // comes first.
                    while (!String.IsNullOrEmpty(itemString = sr.ReadLine()))
                    {
                        if (isFirstLine)//skip the first line
                        {
                            isFirstLine = false;
                            continue;
                        }
                        string[] fields = DownloadTaskUtil.ParseCSV(itemString, '\t');
                        // Rows need at least 16 columns, indices 0 to 15. Shorter or unparsable
                        // rows are logged column by column and skipped instead of aborting the
                        // import.
                        if (fields == null || fields.Length < 16)
                        {
                            if (fields == null)
                            {
                                LogUtil.Error("整账户文件格式不正确");
                            }
                            else
                            {
                                LogUtil.Error("整账户文件列数不正确，只有 " + fields.Count() + " 列");
                                foreach (string field in fields)
                                {
                                    LogUtil.Error("分别是： " + field);
                                }
                            }
                            continue;
                        }

                        com.phoenix.v2.SublinkType sublink = new com.phoenix.v2.SublinkType()
                        {
                            adgroupId = DownloadTaskUtil.ConvertString2Long(fields[1]) ?? -1,
                        };

                        // A missing or non-numeric ad group id converts to null and then to -1,
                        // which drops the row. The sublink id below is handled the same way.
                        if (sublink.adgroupId == -1)
                        {
                            continue;
                        }

                        sublink.adgroupIdSpecified = true;
                        sublink.sublinkId = DownloadTaskUtil.ConvertString2Long(fields[2]) ?? -1;
                        if (sublink.sublinkId == -1)
                        {
                            continue;
                        }

                        sublink.sublinkIdSpecified = true;

                        // An unparsable pause value defaults to false and an unparsable status to
                        // -1. Neither drops the row.
                        sublink.pause = DownloadTaskUtil.ConvertString2Bool(fields[3]) ?? false;
                        sublink.pauseSpecified = true;

                        sublink.status = DownloadTaskUtil.ConvertString2Int(fields[4]) ?? -1;
                        sublink.statusSpecified = true;

                        // Column 5 picks the target map: 0 selects dicSublinks and 1 selects
                        // dicPausedSublinks. Any other value, including -1 from a bad cell, skips
                        // the row.
                        int optype = DownloadTaskUtil.ConvertString2Int(fields[5]) ?? -1;
                        sublink.sublinkInfos = new com.phoenix.v2.SublinkInfo[5];
                        // Each of the five infos takes a description and URL pair from consecutive
                        // columns. idx is pre-incremented from 5, so info 0 reads columns 6 and 7,
                        // info 1 reads 8 and 9, and info 4 reads 14 and 15, the last column the
                        // length check guarantees.
                        for (int i = 0, idx = 5; i < 5; i++)
                        {
                            sublink.sublinkInfos[i] = new com.phoenix.v2.SublinkInfo();
                            sublink.sublinkInfos[i].description = DownloadTaskUtil.ConvertString2String(fields[++idx]);
                            sublink.sublinkInfos[i].destinationUrl = DownloadTaskUtil.ConvertString2String(fields[++idx]);
                        }

                        List<com.phoenix.v2.SublinkType> list = null;

                        if (optype == 0)
                        {
                            // Rows for the same ad group share one list, so repeated ad group ids
                            // accumulate instead of overwriting.
                            if (!dicSublinks.TryGetValue(sublink.adgroupId, out list))
                            {
                                list = new List<com.phoenix.v2.SublinkType>();
                                dicSublinks.Add(sublink.adgroupId, list);
                            }
                        }
                        else if (optype == 1)
                        {
                            if (!dicPausedSublinks.TryGetValue(sublink.adgroupId, out list))
                            {
                                list = new List<com.phoenix.v2.SublinkType>();
                                dicPausedSublinks.Add(sublink.adgroupId, list);
                            }
                        }
                        else
                        {
                            continue;
                        }

                        list.Add(sublink);

                        // Checked on every row so that a failure or cancellation in the job stops
                        // a long file early. Returning here writes nothing from this file.
                        if (this.hasException)
                        {
                            return;
                        }
                        CheckThrowCanceledException();
                    }
                }

                LogUtil.Debug("蹊径 解压完成");
                DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateSublinkAds_All));
                LogUtil.Debug("蹊径 更新");
                if (this.hasException)
                {
                    return;
                }


                // Only the optype 0 map gates the write. A file holding only optype 1 rows writes
                // nothing and leaves SublinkAdCount unset.
                if (dicSublinks.Count > 0)
                {
                    var writeCount = 0;
                    var SublinkAdCollection = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.ConvertTotalSublinkAds(dicSublinks, dicPausedSublinks).Cast<SEMObjectBase>();
                    SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, SublinkAdCollection);
                    LogUtil.Debug("蹊径 写入：" + SublinkAdCollection.Count().ToString());
                    writeCount += SublinkAdCollection.Count();
                    // writeCount starts at zero inside this block, so SublinkAdCount is assigned
                    // this file's total rather than added to an earlier value.
                    DownloadTaskManager.Instance.TaskResult.SublinkAdCount = writeCount;
                }
                LogUtil.Debug("蹊径 更新完成");
            }
        }
    }
}
