/*
 * Exports the current account's database to a portable .beb backup and restores such a backup,
 * replacing the matching user's database on disk. Export copies the database into a temp zip
 * together with two key text files, can encrypt that zip in place, and then wraps it with an info
 * entry named after the account ID into the user-chosen file. Import reverses this: it reads the
 * account ID from the info entry name, unwraps the outer zip, can decrypt, unwraps the inner zip
 * to recover the database and its keys, decrypts the database and moves it into the used-DB
 * folder. If the manager then fails to load the new database, the file is rolled back from a copy
 * taken before the swap. The class is a lazily created singleton, and every file step passes
 * through the shared temp folder.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;

using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// The class of account management.
    /// </summary>
    public class AccountManagement
    {
        #region var
        /// <summary>
        /// Lock object guarding the first creation of the singleton in Instance.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// Lazily created single instance; the constructor is private, so Instance is the only way
        /// to get one.
        /// </summary>
        private static AccountManagement instance;
        /// <summary>
        /// Progress handler passed to CryptoHelp for both encryption and decryption, so crypto
        /// progress appears in the TaskRunner progress display.
        /// </summary>
        private CryptoProgressCallBack callback;

        /// <summary>
        /// Fixed passphrase given to CryptoHelp in EncryptFile and DecryptFile; a backup can be
        /// decrypted only with the same value it was encrypted with.
        /// </summary>
        private const string Password = "BACKUP_FILE_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Suffix of the temporary encrypted copy; EncryptFile renames it back to the source name
        /// once done.
        /// </summary>
        private const string EncryptionFileEstension = ".ae";
        /// <summary>
        /// Suffix appended to the decrypted output written to the temp folder, e.g. "a.db.zip"
        /// becomes "a.db.zip.ad".
        /// </summary>
        private const string DecryptionFileEstension = ".ad";
        /// <summary>
        /// Marks the info entry inside a backup; ReadAccountInfo looks for it, and UncompressFile
        /// skips it.
        /// </summary>
        private const string BackupFileInfoExtension = ".txt";
        private const string BackupFileExtension = ".beb";
        private const string DefalutExtention = "beb";
        private const string FileDialogFilter = "BEB file|*.beb";

        /// <summary>
        /// Entry name for the database key file; UncompressFile matches entries by substring, and
        /// "PHYSICALKEY" does not contain "KEYFILE", so the two key entries never fall into each
        /// other's branch.
        /// </summary>
        private const string KEYFILENAME = "KEYFILE";
        private const string PHYSICALKEYFILENAME = "PHYSICALKEY";

        #endregion

        #region constructor

        private AccountManagement()
        {
            // The min argument is dropped; only the current value and the max are forwarded to
            // TaskRunner.
            this.callback = (min, max, value) =>
            {
                TaskRunner.TaskRunnerInstance.ReportProgress(value, max);
            };              
        }
        #endregion

        #region property

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static AccountManagement Instance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the test inside the lock stops two threads that both saw null from
                // each creating one.
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new AccountManagement();
                        }
                    }
                }

                return instance;
            }
        }

        public SEMObjectBase CurrentAccount
        {
            // Always reads through to the manager, so export and backup naming follow whatever
            // account is current at call time.
            get { return SEMObjectManagementManager.Manager.CurrentAccount; }
        }
        #endregion

        /// <summary>
        /// Export the account.
        /// </summary>
        /// <param name="needEncrypt">Flag indicates whether to encrypt the DB file or not.</param>
        public void ExportAccount(bool needEncrypt)
        {
            // The dialog only picks the target path; the archive is written later by
            // WarpBackupFile.
            var dialog = new SaveFileDialog();
            dialog.OverwritePrompt = true;
            dialog.AddExtension = true;
            dialog.Filter = FileDialogFilter;
            dialog.DefaultExt = DefalutExtention;
            dialog.Title = SR.AccountBackup;
            // Suggested name comes from the current account's name and today's date, so a current
            // account must be set before export.
            dialog.FileName = GetBackupFileName();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var path = dialog.FileName;

                    // Order matters: CompressDBFile returns a temp zip, EncryptFile replaces it in
                    // place under the same name, and WarpBackupFile packs that path into the
                    // target and deletes it.
                    TaskRunner.TaskRunnerInstance.RunAction(() =>
                    {
                        TaskRunner.TaskRunnerInstance.ReportProgress(null, 10);
                        TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.AccountBackupMessage);

                        // Returns the path of a temp zip holding a copy of the database plus the
                        // KEYFILE and PHYSICALKEY entries.
                        var tempPath = CompressDBFile();
                        if (needEncrypt)
                        {
                            EncryptFile(tempPath);
                        }

                        // The outer archive also gets an info entry whose name carries the account
                        // ID that ImportAccount later reads.
                        WarpBackupFile(tempPath, path);
                    }, false, true, true);

                    // The success message is shown once RunAction has returned; any exception
                    // thrown before it is logged and rethrown to the caller.
                    SageMessageBox.Show(
                        SR.AccountBackupSuccess,
                        SR.MessageBox_Caption_Information,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Imports the account.
        /// </summary>
        /// <remarks>
        /// 1.Open dialog to select the backup file.
        /// 2.Uncompress the backup file into temp db file.
        /// 3.If the backup file is encrypted, decrypt it.
        /// 4.If the current account is exsit in the current user, display message box and stop further actions.
        /// 5.Delete its own legacy record in the database if the current account is not exsit.
        /// 6.Switch to the right user and account for the valid backup file.
        /// 7.Refresh the user.
        /// </remarks>
        public bool ImportAccount(bool needDecrypt)
        {
            string fileName;
            string tempPath = String.Empty;
            Exception backactionException = null;
            // Short-circuit order: the user must confirm the warning, then pick a file, and the
            // file must pass the zip check; any failure returns false before anything is read.
            if (DialogResult.No == SageMessageBox.Show(SR.ImportAccountWarning, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                || OpenBackupFile(out fileName) == DialogResult.Cancel
                || !CheckBackupFile(fileName))
            {
                return false;
            }
            try
            {
                // Returns -1 when no info entry exists; when the entry name does not start with a
                // number, long.TryParse leaves 0.
                long backupAccountId = ReadAccountInfo(fileName);
                
                SEMAccountBase account;
                SyncStatus accountNodeSyncStatus;
                // An account that is being synced cannot be replaced, but only when it is the same
                // account as the backup; other synced accounts do not block import.
                if (ServerSycnUtils.IsSyncing(out account, out accountNodeSyncStatus) 
                    && account.AccountId == backupAccountId)
                {
                    SageMessageBox.Show(
                        SR.Cannot_Import_Account(account.Name, accountNodeSyncStatus.ToText()), 
                        SR.MessageBox_Caption_Error, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // When no info entry was found the whole import is skipped and the method falls
                // through to return false.
                if (backupAccountId != -1)
                {
                    using (new WaitCursor())
                    {
                        string key = "", physicalKey = string.Empty;
                        // First pass over the outer .beb: the inner zip is the only entry that is
                        // neither info nor key, so it is extracted to temp and its path returned;
                        // key and physicalKey stay empty here.
                        tempPath = UncompressFile(fileName, false, out key, out physicalKey);

                        // Decryption writes a new file in temp and deletes the extracted inner
                        // zip, so tempPath must be reassigned to the result.
                        if (needDecrypt)
                        {  
                            TaskRunner.TaskRunnerInstance.RunAction(
                                () =>
                                {
                                    TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.ImportAccountMessage);

                                    try
                                    {
                                        // Errors are not rethrown out of the action; they are kept
                                        // in backactionException and reported after RunAction
                                        // returns.
                                        tempPath = DecryptFile(tempPath, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionHandler.LogError(ex);
                                        backactionException = ex;
                                    }
                                }, false, true, true);
                        }

                        // A failed decryption stops the import before any user or database is
                        // touched.
                        if (backactionException != null)
                        {
                            SageMessageBox.Show(
                                  backactionException.Message,
                                  SR.MessageBox_Caption_Error,
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        #region 导入账户之前的检查
                        // ValidationAccount shows its own message and returns false when no user
                        // owns the backup's account, so the block only runs for accounts already
                        // known locally; otherwise the method ends with false.
                        if (SEMObjectManagementManager.Manager.CurrentAccount != null && this.ValidationAccount(backupAccountId))
                        {
                            #region 备份原来的数据库
                            // Copy of the existing database, taken before anything is deleted, so
                            // RecoverDBFile can put it back if the imported file fails to load.
                            string backupFile = BackUpDBFile(SEMObjectManagementManager.Manager.GetUserByAccountId(backupAccountId) as SEMUserBase);
                            #endregion

                            // Drops any cached confirm state for this account so it is rebuilt
                            // from the new data.
                            AccountConfirmManagement.RemoveConfirmCacheItme(backupAccountId);

                            bool isCurrentAccountBackuped = true, isSuccess = true;

                            // Restoring the account that is open right now: the current account
                            // and user are cleared and deleted so their database can be replaced,
                            // and ReOpenAccount selects them again afterwards.
                            if (backupAccountId == SEMObjectManagementManager.Manager.CurrentAccount.ID)
                            {
                                //导入原来的账户，删除原来的账户
                                PerformanceManagement.Instance.NotShowPerformance();

                                // Caches are cleared while CurrentAccount still points at the
                                // account, before it is set to null.
                                SEMObjectManagementManager.Manager.CleanCache(SEMObjectManagementManager.Manager.CurrentAccount);
                                SEMObjectManagementManager.Manager.CurrentAccount = null;
                                SEMObjectManagementManager.Manager.DeleteUser(SEMObjectManagementManager.Manager.CurrentUser);
                                SEMObjectManagementManager.Manager.CurrentUser = null;

                            }
                            else
                            {
                                // Restoring another account: the current selection is kept, and
                                // only the user owning the backed-up account is deleted.
                                isCurrentAccountBackuped = false;
                                //导入的不是原来的账户，如果对应账户不为空，删除对应的账户
                                var oldAccount = SEMObjectManagementManager.Manager.GetUserByAccountId(backupAccountId);
                                if (oldAccount != null)
                                {
                                    SEMObjectManagementManager.Manager.DeleteUser(oldAccount);
                                }
                            }

                            LogUtil.Info("begin uncompress file: " + tempPath.ToString());
                            // Second pass over the inner zip: it yields the database path and the
                            // key values saved at export, then deletes the inner zip.
                            tempPath = UncompressFile(tempPath, true, out key, out physicalKey);
                            // Decrypts the extracted database in place using the key and machine
                            // key stored at export time.
                            SQLiteConnectionPoolManager.DecrptDB(ConnectionManager.GetConnectionString(tempPath), key, physicalKey);
                            LogUtil.Info("temp db Path: " + tempPath.ToString());

                            // Target keeps the file name the database had inside the backup,
                            // placed in the used-DB folder.
                            string dbPath = System.IO.Path.Combine(LocationInstance.PathUsedDB, Path.GetFileName(tempPath));

                            // File.Move throws IOException when dbPath already exists; that is
                            // caught below and its message is shown.
                            File.Move(tempPath, dbPath);
                            LogUtil.Info("end move and begin refreshallusers. DB path: " + dbPath.ToString());

                            // RefreshUser returning false means the new database could not be
                            // loaded; the saved copy is written over dbPath and loaded again.
                            if (!SEMObjectManagementManager.Manager.RefreshUser(dbPath.ToString()))
                            {   //兼容性，如果数据库查询出错的话，尝试把原来的数据库文件
                                isSuccess = false;

                                LogUtil.Info("db invalid, try to recovery previous db");
                                SageMessageBox.Show(SR.Restore_Account_Backup_File_Version_To_Low(Path.GetFileName(fileName)), SR.MessageBox_Caption_Error,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                                // Overwrites the imported database with the copy taken before the
                                // swap.
                                RecoverDBFile(backupFile, dbPath);

                                SEMObjectManagementManager.Manager.RefreshUser(dbPath.ToString());
                            }

                            // Only when the open account was replaced does the selection need
                            // restoring, because it was set to null above.
                            if (isCurrentAccountBackuped)
                            {
                                GarveRel.SEMObjectManagement.Dashboard.DashboardManager.Instance.ClearCache();
                                ReOpenAccount(backupAccountId);

                                // Runs after ReOpenAccount, so it acts on the newly selected
                                // account.
                                SEMObjectManagementManager.Manager.DeletePerformance();//删除掉原来的数据库操作记录文件 
                            }
                            else
                            {
                                //marked as not back up performance info
                                if (CustomerSettingHelper.QuickEditorSettings.ShowPerformance.ContainsKey(backupAccountId))
                                {
                                    CustomerSettingHelper.QuickEditorSettings.ShowPerformance[backupAccountId] = false;
                                }
                            }
                            
                            if (isSuccess)
                            {
                                SageMessageBox.Show(
                                        SR.ImportAccountSuccess,
                                        SR.MessageBox_Caption_Information,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            
                           // True only when the open account was replaced, even if the rollback
                           // path ran; callers can use this to refresh the open view.
                           return isCurrentAccountBackuped;
                        }
                        #endregion
                    }
                }
            }
            catch (FormatException fex)
            {
                // FormatException is treated as a backup from an older version and gets that
                // message.
                ExceptionHandler.LogError(fex);
                SageMessageBox.Show(SR.Restore_Account_Backup_File_Version_To_Low(Path.GetFileName(fileName)), SR.MessageBox_Caption_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException ioException)
            {
                // IO failures such as a locked or already existing file show the system message as
                // is.
                ExceptionHandler.LogError(ioException);
                SageMessageBox.Show(ioException.Message, SR.MessageBox_Caption_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other failure, including decryption errors in the second pass, is shown as
                // an invalid backup file.
                ExceptionHandler.LogError(ex);
                SageMessageBox.Show(SR.Restore_Account_Backup_File_Invalid_File(Path.GetFileName(fileName)), SR.MessageBox_Caption_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after any handled exception, after an unknown account ID, or when
            // ValidationAccount rejects the account.
            return false;
        }

        /// <summary>
        /// Exports the summary.
        /// </summary>
        public void ExportSummary()
        {
            // HTML summary export: the dialog gathers the target path and the source objects, and
            // the engine writes them as UTF-8.
            using (var dialog = new ExportAccountSummaryDialog())
            {
                dialog.SaveFileFilter = ExportUtility.FileFiltersHTMLReport;
                dialog.SaveFilePrefix = SR.File_Prefix_HTML_Report;

                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // Export.

                    bool successful = true;

                    try
                    {
                        // Disposing the engine at the end of using is relied on to flush and close
                        // the writer it was given.
                        using (var export = new ExportHTMLReportEngine(new StreamWriter(dialog.SaveFileFullName, false, Encoding.UTF8), true))
                        {
                            export.ExportObject(dialog.GetExportSource());
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the finish message is suppressed, and the error is both shown
                        // and passed to HandleError.
                        successful = false;
                        SageMessageBox.Show(ex.Message, SR.TitleError,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ExceptionHandler.HandleError(ex);
                    }


                    if (successful)
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Exports the moniter.
        /// </summary>
        public void ExportMonitor()
        {
            // The export itself happens inside the dialog; nothing is read back from it here.
            using (var dialog = new ExportAccountMonitorDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the performance.
        /// </summary>
        public void ExportPerformance()
        {
            using (var dialog = new ExportAccountPerformanceDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the information.
        /// </summary>
        public void ExportInformation()
        {
            using (var dialog = new ExportAccountInformationDialog())
            {
                dialog.ShowDialog();
            }
        }

        #region private methods
        string BackUpDBFile(SEMUserBase user)
        {
            // Uses only the first child account; FirstOrDefault passes null when the user has no
            // accounts.
            var originalPath = SEMObjectManagementManager.Manager.GetDBFullName(user.Children.FirstOrDefault());

            string time = DateTime.Now.ToFileTime().ToString();
            string tempPath = Path.Combine(GetPathTemp(), Path.GetFileName(originalPath) + ".bak." + time);

            File.Copy(originalPath, tempPath);

            return tempPath;
        }

        /// <summary>
        /// Overwrite is allowed because dbPath already holds the imported file being replaced.
        /// </summary>
        void RecoverDBFile(string backupFile, string dbPath)
        {
            File.Copy(backupFile, dbPath, true);
        }

        /// <summary>
        /// Confirms that a local user owns the account; if none does, it shows the not-exist
        /// message and returns false.
        /// </summary>
        private bool ValidationAccount(long accountId)
        {
            if (SEMObjectManagementManager.Manager.GetUserByAccountId(accountId) == null)
            {
                SageMessageBox.Show(SR.ImportNotExistAccount, SR.MessageBox_Caption_Information,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private DialogResult OpenBackupFile(out string fileName)
        {
            var dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.AddExtension = true;
            dialog.CheckFileExists = true;
            dialog.Filter = FileDialogFilter;
            dialog.Title = SR.ImportAccountBackup;

            DialogResult result = dialog.ShowDialog();
            // FileName is read even on Cancel; callers must check the result first, as
            // ImportAccount does.
            fileName = dialog.FileName;

            return result;
        }

        private bool CheckBackupFile(string fileName)
        {
            // Only a structural zip check; it says nothing about whether the zip contains a valid
            // backup.
            if (ZipStorer.CheckIsZipFile(fileName))
            {
                return true;
            }
            else
            {
                SageMessageBox.Show(SR.Restore_Account_Backup_File_Invalid_File(Path.GetFileName(fileName)), SR.MessageBox_Caption_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// Encrypts into path + ".ae", deletes the plain file, then renames the result back to
        /// path, so callers keep using the same path.
        /// </summary>
        private void EncryptFile(string path)
        {
            CryptoHelp.EncryptFile(path, path + EncryptionFileEstension, Password, this.callback);
            File.Delete(path);
            File.Move(path + EncryptionFileEstension, path);
        }

        private string DecryptFile(string path, bool isDeleteSource)
        {
            string currentPath = GetPathTemp();
            // Output always goes to the temp folder, whatever folder the input was in.
            string dest = Path.Combine(currentPath, Path.GetFileName(path) + DecryptionFileEstension);

            try
            {
                // The source is deleted only after decryption succeeds.
                CryptoHelp.DecryptFile(path, dest, Password, this.callback);
                if (isDeleteSource)
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // Any failure is reduced to a generic exception whose message says the backup file
                // is invalid; the original is only logged.
                throw new Exception(SR.Restore_Account_Backup_File_Invalid_File(Path.GetFileName(path)));
            }
            
            return dest;
        }

        private string GetPathTemp()
        {
            // Creates the temp folder if needed before returning it, so callers can write into it
            // straight away.
            LocationUtils.EnsureDirectory(LocationInstance.PathTemp);
            return LocationInstance.PathTemp;
        }

        private void WarpBackupFile(string backFilePath, string destFilePath)
        {
            // Creates the final .beb at the user's path; this overwrites any existing file the
            // dialog already confirmed.
            var zip = ZipStorer.Create(destFilePath, string.Empty);

            //add db file into zip package
            zip.EncodeUTF8 = true;
            // The inner zip is stored under its own file name, so import can find it as the one
            // entry that is neither info nor key.
            zip.AddFile(ZipStorer.Compression.Deflate, backFilePath, Path.GetFileName(backFilePath), string.Empty);

            //add information file into zip package
            var infoStream = new MemoryStream(
                Encoding.UTF8.GetBytes(
                    SR.AccountBackupFileInfomation(
                        DateTime.Now.ToString(), 
                        CurrentAccount.ID.ToString(),
                        CurrentAccount.Name, 
                        Versions.Build)));

            // The info entry is named "<accountId>_<build>.txt" (see GetAccountInfoFileName);
            // ReadAccountInfo later parses the ID from that name.
            zip.AddStream(ZipStorer.Compression.Store, GetAccountInfoFileName(),
                infoStream, DateTime.Now, string.Empty);
            infoStream.Close();

            zip.Close();
            // The temp inner zip is removed once packed, so nothing is left in temp on success.
            File.Delete(backFilePath);
        }

        private string CompressDBFile()
        {
            // Source is the current account's live database, which is copied, never moved.
            string sourceDBFile = GetDBPath();
            string tempDBFile = Path.Combine(GetPathTemp(), Path.GetFileName(sourceDBFile));

            //需要保存数据库加密的key
            string keyfile = Path.Combine(GetPathTemp(), KEYFILENAME);
            // Key saved with the backup so import can decrypt the database via DecrptDB.
            string key = Encrypter.GetSaltKey();
            string keyFile = GenerateTextFile(keyfile, key);

            //需要保存硬件加密key
            string physicalKeyfile = Path.Combine(GetPathTemp(), PHYSICALKEYFILENAME);
            // Machine identifier saved alongside for the same DecrptDB call.
            string physicalkey = Encrypter.GetMID();
            string physicalkeyFile = GenerateTextFile(physicalKeyfile, physicalkey);

            // Works on a copy so the live file is never altered; overwrite clears a copy left from
            // an earlier run.
            File.Copy(sourceDBFile, tempDBFile, true);

            string zipFile = tempDBFile + ".zip";
            var zip = ZipStorer.Create(zipFile, string.Empty);

            //add db file into zip package
            zip.EncodeUTF8 = true;
            zip.AddFile(ZipStorer.Compression.Deflate, tempDBFile, Path.GetFileName(tempDBFile), string.Empty);
            //add db key file into zip package
            zip.AddFile(ZipStorer.Compression.Deflate, keyFile, KEYFILENAME, string.Empty);
            //add physical key file into zip package
            zip.AddFile(ZipStorer.Compression.Deflate, physicalkeyFile, PHYSICALKEYFILENAME, string.Empty);

            zip.Close();
            // Only the zip stays in temp; the copy and both key files are removed once packed.
            File.Delete(tempDBFile);
            File.Delete(keyFile);
            File.Delete(physicalkeyFile);

            return zipFile;
        }

        string GenerateTextFile(string path,string content)
        {
            string filename = path;
            int i = 1;
            // Adds a growing counter until the name is free: "KEYFILE" taken gives "KEYFILE1", and
            // if that is taken too, "KEYFILE12".
            while (File.Exists(filename))
            {
                filename = filename + i++.ToString();
            }

            using (StreamWriter sw = File.CreateText(filename))
            {
                // Written as a single line; UncompressFile keeps the last line it reads, which is
                // this value.
                sw.WriteLine(content);
            }

            return filename;
        }

        private string GetAccountInfoFileName()
        {
            // The ID must come first and be followed by "_", because ReadAccountInfo keeps only
            // the part before the first "_".
            return CurrentAccount.ID.ToString() + "_" + Versions.Build 
                + BackupFileInfoExtension;
        }

        private long ReadAccountInfo(string path)
        {
            long backupAccountId = -1;
            //开始读backup的文件内容

            ZipStorer zip = ZipStorer.Open(path, FileAccess.Read);
            var fentry = zip.ReadCentralDir();
            foreach (ZipStorer.ZipFileEntry fent in fentry)
            {
                string fileName = Path.GetFileName(fent.FilenameInZip);
                if (fileName.EndsWith(BackupFileInfoExtension))
                {
                    string[] accountNames = Path.GetFileNameWithoutExtension(fileName).Split('_');
                    // For an entry named "123_456.txt" the name without extension splits into
                    // "123" and "456", giving 123; the loop stops at the first .txt entry.
                    long.TryParse(accountNames[0], out backupAccountId);
                    break;
                }
            }
            zip.Close();

            return backupAccountId;
        }

        /// <summary>
        /// Extracts a backup zip into temp: key entries are read into the out values and deleted,
        /// and every other non-info entry is treated as the database; if there are several, the
        /// last one's path is returned.
        /// </summary>
        private string UncompressFile(string path, bool isDeleteSource, out string key, out string physicalKey)
        {
            key = "";
            physicalKey = string.Empty;
            string dbPath = string.Empty;

            //开始读backup的文件内容
            ZipStorer zip = ZipStorer.Open(path, FileAccess.Read);
            var fentry = zip.ReadCentralDir();
            foreach (ZipStorer.ZipFileEntry fent in fentry)
            {
                string fileName = Path.GetFileName(fent.FilenameInZip);
                if (!fileName.EndsWith(BackupFileInfoExtension))
                {
                    //链接字符串文件
                    if (fileName.Contains(KEYFILENAME))
                    {
                        var filePath = Path.Combine(GetPathTemp(), fileName);
                        zip.ExtractFile(fent, filePath);
                        using (StreamReader sr = File.OpenText(filePath))
                        {
                            string s = "";
                            while ((s = sr.ReadLine()) != null)
                            {
                                // Keeps overwriting, so the last line of the file becomes the key.
                                key = s;
                            }
                        }
                        File.Delete(filePath);
                    }
                    else if (fileName.Contains(PHYSICALKEYFILENAME))//硬件序列号文件
                    {
                        var filePath = Path.Combine(GetPathTemp(), fileName);
                        zip.ExtractFile(fent, filePath);
                        using (StreamReader sr = File.OpenText(filePath))
                        {
                            string s = "";
                            while ((s = sr.ReadLine()) != null)
                            {
                                physicalKey = s;
                            }
                        }
                        File.Delete(filePath);

                    }
                    else    //db数据文件
                    {
                        // On the outer .beb this branch catches the inner zip, and on the inner
                        // zip it catches the database copy.
                        dbPath = Path.Combine(GetPathTemp(), fileName);
                        zip.ExtractFile(fent, dbPath);
                    }
                }

            }
            zip.Close();
            if (isDeleteSource)
            {
                // Deleted only after the zip is closed, so the file is no longer held open.
                File.Delete(path);
            }

            return dbPath;
        }

        private void ReOpenAccount(long accountId)
        {
            // Searches every user's accounts for the ID and selects the first match; if none
            // matches, the current user and account stay as they were.
            foreach (SEMObjectBase user in SEMObjectManagementManager.Manager.GetAllUsers())
            {
                foreach (SEMObjectBase accout in user.Children)
                {
                    if (accout.ID == accountId)
                    {
                        SEMObjectManagementManager.Manager.CurrentUser = user as SEMUserBase;
                        SEMObjectManagementManager.Manager.CurrentAccount = accout as SEMAccountBase;

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the current DB path.
        /// </summary>
        /// <returns></returns>
        string GetDBPath()
        {
            // Same path logic BackUpDBFile uses, applied to the current account.
            return SEMObjectManagementManager.Manager.GetDBFullName(CurrentAccount);
        }
        #endregion

        #region help methods

        string GetBackupFileName()
        {
            // Date formatted as yyyyMMdd, e.g. a backup made on day 5 of month 3 gives "0305"
            // after the year.
            return SR.BackupFileName(CurrentAccount.Name, DateTime.Now.ToString("yyyyMMdd"), BackupFileExtension);
        }
        #endregion
    }
}
