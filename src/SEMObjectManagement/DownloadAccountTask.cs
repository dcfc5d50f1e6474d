/*
 * Downloads the account data file, checks and unpacks it, reads the tab-separated rows that belong
 * to the current account, and folds the result into the task's account object. Start drives the
 * sequence. base.Start fetches the file. ImportFile then verifies the MD5, uncompresses the file
 * and parses rows into PhoenixAccount objects. HandleImportedAccount copies the first parsed
 * account into the task's account and passes it to SEMObjectManagementManager. Progress is
 * reported by adding to the shared DownloadTaskManager.Instance.CompletedLength and raising
 * OnProcessChanged against a total of 100. DownloadTaskSignal.AccountCompleted is set either when
 * campaigns are already loaded or after every step finishes without hasException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.OptionConfig;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using EditorControlLib;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.MobilePhoenix;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadAccountTask : DownloadTaskBase
    {
        public DownloadAccountTask(DownloadAllCondition condition)
            : base(condition)
        {
        }

        /// <summary>
        /// On the normal path this method adds 2 before the download and 2 after it, and ImportFile
        /// and HandleImportedAccount add 4 each, so a full run raises CompletedLength by 12; for
        /// example, starting from 30 it ends at 42.
        /// </summary>
        public override void Start()
        {
            // Both culture values are set on the worker thread so that the SR strings used in the
            // progress messages come out in the culture chosen by CultureChanger.
            System.Threading.Thread.CurrentThread.CurrentCulture 
                = System.Threading.Thread.CurrentThread.CurrentUICulture
                = CultureChanger.CurrentCultureInfo;

            // When DownloadTaskManager already holds campaigns, the account download is skipped
            // entirely: progress jumps by 6 with the end message, and AccountCompleted is
            // signalled at once.
            if (DownloadTaskManager.Instance.Campaigns != null)
            {
                DownloadTaskManager.Instance.CompletedLength += 6;
                DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndAccounts_All));
                DownloadTaskSignal.AccountCompleted = true;
                return;
            }

            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginAccounts_All));
            
            base.Start();
            // If hasException is set after the download, the method returns without the end
            // message and without signalling AccountCompleted.
            if (hasException) return;

            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndAccounts_All));
            ImportFile();
            if (hasException) return;

            // The cancellation check runs last, just before the completion flag is set.
            CheckThrowCanceledException();
            // 处理完成
            DownloadTaskSignal.AccountCompleted = true;
        }

        /// <summary>
        /// The first row is a header and is skipped. Because the loop condition treats an empty
        /// line like end of file, reading also stops at the first blank line.
        /// </summary>
        protected override void ImportFile()
        {
            // A checksum mismatch throws before any progress is added or anything is unpacked.
            if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Account MD5 value is wrong!");
            }

            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressAccounts_All));
            // 解压压缩包
            LogUtil.Debug("账户 解压");
            DateTime currentDownloadTime;
            // The extracted file's path replaces fullNameFile, so the existence check and the
            // reader below open the unpacked file rather than the archive. If that file does not
            // exist, nothing is imported and HandleImportedAccount is not called.
            Result.FullNamePath = DownloadTaskUtil.UncompressFile(fullNameFile, Path.Combine(filePath, Condition.FileExtension), out currentDownloadTime);
            fullNameFile = Result.FullNamePath;
            if (File.Exists(fullNameFile))
            {
                bool isFirstLine = true;
                string line = string.Empty;
                List<PhoenixAccount> accountList = new List<PhoenixAccount>();
                using (StreamReader sr = new StreamReader(fullNameFile, 
                    Encoding.GetEncoding("GB2312")))
                {
                    // 逐行处理账户信息
                    while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                    {
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                            continue;
                        }
                        string[] values = DownloadTaskUtil.ParseCSV(line, '\t');
                        // Rows with fewer than 12 columns are logged column by column and skipped.
                        // Columns 8 to 10 are never read, but column 11 must still exist.
                        if (null == values || values.Count() < 12)
                        {
                            if (null == values)
                            {
                                LogUtil.Error("整账户文件格式不正确");
                            }
                            else
                            {
                                LogUtil.Error("整账户文件列数不正确，只有 " + values.Count() + " 列");
                                foreach (string tmpValue in values)
                                {
                                    LogUtil.Error("分别是： " + tmpValue);
                                }
                            }
                            continue;
                        }
                        // Falls back to the user's ID when no account is set. The name is copied
                        // only when an account is set.
                        PhoenixAccount account = new PhoenixAccount(user as PhoenixUser, 
                            this.account == null ? user.ID : this.account.ID);
                        if (this.account != null) account.Name = this.account.Name;
                        // Only rows whose first column parses to the target ID are kept. An
                        // unparsable ID becomes -1, so such rows match nothing unless the target
                        // ID is itself -1. For example, with target ID 12345 the row "12345\t..."
                        // is kept and "67890\t..." is dropped.
                        if (account.AccountId == (DownloadTaskUtil.ConvertString2Long(values[0]) ?? -1))
                        {
                            account.Balance = DownloadTaskUtil.ConvertString2Double(values[1]);
                            account.Cost = DownloadTaskUtil.ConvertString2Double(values[2]);
                            account.Payment = DownloadTaskUtil.ConvertString2Double(values[3]);
                            account.BudgetType = DownloadTaskUtil.ConvertString2Int(values[4]).Value;
                            // 如果是星历账户，则这里需要重分配
                            if (2 == account.BudgetType)
                            {
                                account.WeeklyBudget = DownloadTaskUtil.ConvertString2DoubleArray(values[11]);
                                LogUtil.Debug("Week Budget: " + account.WeeklyBudget.ToString());
                            }
                            account.Budget = DownloadTaskUtil.ConvertString2Double(values[5]);
                            // Column 6 holds integer region values, which are converted to local
                            // region codes; column 7 becomes the excluded IP list.
                            account.RegionTarget = PhoenixUtility.ConvertServerApiValue2CodeV2(DownloadTaskUtil.ConvertString2IntArray(values[6]));
                            account.ExcludeIp = DownloadTaskUtil.ConvertString2StrArray(values[7]);

                            // merge in mobile info
                            MobileWhiteListCache<MobileWhiteListEntity> cache = MobileWhiteListCache<MobileWhiteListEntity>.CreateInstance(
                                FileCacheLocation.MobileWhiteListPath);
                            MobileWhiteListEntity entity = null;

                            // When the cache cannot be created or has no entry for this account,
                            // the three mobile fields keep their defaults.
                            if (null != cache
                                && cache.GetMobileWhiteListFromCache(account, out entity))
                            {
                                account.IsOnlyMobileAccount = entity.IsOnlyMobileAccount;
                                account.IsSpecialBidPriceAccount = entity.IsSpecialBidPriceAccount;
                                account.MinSpecialBidPriceRatio = entity.MinSpecialBidPriceRatio;
                            }

                            accountList.Add(account);
                            // Returning here leaves accountList unprocessed, so
                            // HandleImportedAccount is never reached.
                            if (hasException) return;
                            CheckThrowCanceledException();
                        }
                    }

                    LogUtil.Debug("账户 解压完成");

                    // This call runs while the reader is still open, and subclasses can replace
                    // it, as the KT variant does.
                    HandleImportedAccount(accountList);
                }
            }
        }

        /// <summary>
        /// Only the first parsed account is used. With an empty list, only the progress step and
        /// the logs happen.
        /// </summary>
        protected virtual void HandleImportedAccount(List<PhoenixAccount> accountList)
        {
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateAccounts_All));
            LogUtil.Debug("账户 更新");

            if (hasException) return;

            // 标记本地账户信息同步状态为已同步
            // 原因是：如果用户不点击保存按钮，则会有提示账户信息未保存的信息提示，所以需要标记账户信息已同步
            if (accountList.Count > 0)
            {
                SEMAccountBase dbAccount = accountList.FirstOrDefault();
                // Change notifications for the online change service are suppressed around both
                // the copy and the updates. The ChangedMapDisabler scope covers only the CopyTo
                // call, so the two UpdateObject calls run outside it.
                using (ChangeNotificationDisabler changeNotificationDisabler =
                    new ChangeNotificationDisabler(SEMOnlineManager.PhoenixOnlineManager.ChangeService))
                {
                    if (null != dbAccount)
                    {
                        using (ChangedMapDisabler changedMapDisabler = new ChangedMapDisabler())
                        {
                            dbAccount.CopyTo(account);
                        }
                        SEMObjectManagementManager.Manager.UpdateObject(account, null, null);
                        // The second call sets LocalStatus to SEMObjectStatus.Default after the
                        // full update, which is the step that marks the account as synced.
                        SEMObjectManagementManager.Manager.UpdateObject(account, "LocalStatus", SEMObjectStatus.Default);
                    }
                }
            }

            LogUtil.Debug("账户 更新完成");
        }
    }
}
