/*
 * Lets the user browse, search, add, delete and open accounts in a grid whose row Tags hold the
 * account objects, with the accounts list kept in step with the rows. Loading fills the grid from
 * every managed user's child accounts. Adding runs the security manager's new-user step, takes one
 * or several accounts for the editor's own engine and, when the other engine lists the same
 * userid, also creates a mirror account there. Deleting clears per-account settings and tabs and,
 * for the current account, closes other forms and resets the current account and user. Opening
 * switches the current account, saves configuration and closes with OK.
 */
using AOSourceObject = GarveRel.PhoenixManagementObjects.Design.AO.AOSourceObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.AdManagement.SecurityManager;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Shared.ConfigManage;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.SEMObjectManagement.Dashboard;

using System.Diagnostics;
using GarveRel.Search.AdManagement;
using GarveRel.PhoenixManagementObjects.Design.Dashboard;
using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using System.Threading;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.PhoenixManagementObjects.Design.AO;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// 账户管理窗体
    /// </summary>
    public partial class AccountManagementDialog : SageForm
    {
        #region Public properties
        /// <summary>
        /// 方舟账户集合
        /// </summary>
        public List<GarveRel.SEMObjects.SEMObjectBase> accounts;
        /// <summary>
        /// 新方舟账户集合
        /// </summary>
        private List<GarveRel.SEMObjects.SEMObjectBase> newAccounts;
        /// <summary>
        /// 配置服务
        /// </summary>
        private IFileConfig configService;
        /// <summary>
        /// 当前方舟账户操作类
        /// </summary>
        private CurrentAccountSection accountSection;
        /// <summary>
        /// 选择账户
        /// </summary>
        public SEMAccountBase Account { get; private set; }
        /// <summary>
        /// 是否需要添加新账户
        /// </summary>
        public bool NeedAddNewAccount { get; set; }
        #endregion Public properties


        #region Fields

        /// <summary>
        /// Border colour shared by both panel paint handlers; each paint creates and disposes its
        /// own pen from it.
        /// </summary>
        Color color = ColorTranslator.FromHtml("#C6C6C6");

        #endregion Fields

        #region Implement Pattern

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountManagementDialog"/> class.
        /// </summary>
        public AccountManagementDialog()
        {
            // Designer controls must exist before the lines below touch quickSearchCtrl.
            InitializeComponent();

            // Centers over the owner passed to ShowDialog rather than on the screen.
            this.StartPosition = FormStartPosition.CenterParent;
            // Each search calls quickSearchCtrl_OnSearch, which filters grid rows by account name.
            quickSearchCtrl.OnSearch = quickSearchCtrl_OnSearch;
            quickSearchCtrl.SetWidth(160);
            quickSearchCtrl.Comment = SR.AccountManagement_QueryAccount;
        }

        /// <summary>
        /// 当窗口被显示时执行操作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid is filled here rather than in the constructor, so it reflects the managed
            // users at the moment the dialog is shown.
            InitData();
            if (NeedAddNewAccount)//若未曾创建过账户，则立即弹出账户创建对话框
            {
                // Making the form visible first means the add flow, whose account chooser is owned
                // by this form, runs over a window already on screen.
                this.Visible = true;
                // Null sender and args are fine because the handler reads neither.
                tsBtnAddAccount_Click(null, null);
            }
        }

        #endregion Implement Pattern



        #region Private/Internal methods
        /// <summary>
        /// 初始化控件和变量
        /// </summary>
        public void InitData()
        {
            // Both lists start empty on each call; AddAccountRow refills accounts in step with the
            // rows it adds.
            accounts = new List<GarveRel.SEMObjects.SEMObjectBase>();
            newAccounts = new List<GarveRel.SEMObjects.SEMObjectBase>();

            // The same configService is saved later when an account is opened or the current
            // account is deleted.
            configService = ConfigService.GetConfigService<IFileConfig>();
            accountSection = configService.GetUserConfig<CurrentAccountSection>();

            // Accounts sit one level down: each user returned here contributes its Children as
            // rows, and the users themselves get no row.
            List<GarveRel.SEMObjects.SEMObjectBase> accountList = SEMObjectManagementManager.Manager.GetAllUsers().ToList();
            foreach (var acc in accountList)
            {
                foreach (var account in acc.Children)
                {
                    AddAccountRow(account);
                }
            }
            // Called directly so the open and delete buttons start in the right enabled state even
            // when adding rows raised no selection change.
            dgvAccounts_SelectionChanged(null, null);
        }

        /// <summary>
        /// 添加账户列
        /// </summary>
        /// <param name="account"></param>
        private void AddAccountRow(SEMObjectBase account)
        {
            // Rows.Add() with no values returns the new row's index, which is used to fetch the
            // row and fill its two cells.
            int index = dgvAccounts.Rows.Add();
            DataGridViewRow item = dgvAccounts.Rows[index];

            item.Cells[0].Value = account.Name;
            // An explicit pattern with invariant culture gives the same timestamp text on every
            // machine, whatever its regional settings.
            item.Cells[1].Value = account.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // The Tag keeps the account object so open, delete and GetIndex can map a row back to
            // its account without looking up names.
            item.Tag = account;
            // accounts must stay in step with the grid: the duplicate checks in GetAccounts and
            // AddAccounts and the removal on delete all use this list.
            accounts.Add(account);
        }

        /// <summary>
        /// 窗口关闭前执行的操作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only defers to the base class; nothing is cleaned up on closing.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 创建账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnAddAccount_Click(object sender, EventArgs e)
        {
            // The rest runs only when the security manager's new-user step reports success; a
            // false result leaves the grid untouched.
            if (SecurityManager.SecurityManager.AddNewUser())
            {
                SEMUserBase phoenixUser;
                SEMUserBase beidouUser;

                using (WaitCursor curosr = new WaitCursor(this))
                {
                    // The user produced by AddNewUser is read back from editorUser, so this must
                    // come after that call succeeds.
                    phoenixUser = SecurityManager.SecurityManager.editorUser;
                    // A Beidou user is built from the same name, password, token flag, roles, UcID
                    // and session, so both engines' users stand for one login and each can own
                    // accounts.
                    beidouUser = new BeidouUser(phoenixUser.UserName, phoenixUser.Password, phoenixUser.IsTokenUser, phoenixUser.UserRoles, phoenixUser.UcID,phoenixUser.SessionID);
                    // Account lists for both engines come from the security manager after
                    // AddNewUser; GetAccounts decides which one is primary.
                    GetAccounts(phoenixUser, beidouUser, SecurityManager.SecurityManager.PhoenixAccountsList, SecurityManager.SecurityManager.BeidouAccountsList);
                }
                // Outside the Phoenix editor the login manager's account list is rebuilt so it
                // sees the accounts just added; the delegate may be unset, hence the null check.
                if (!SEMObjectServicesContainer.IsPhoenixEditor)
                {
                    if(LoginManager.Manager.InitAccountList!=null)
                    LoginManager.Manager.InitAccountList();
                }
            }
        }

        /// <summary>
        /// 获取指定的账户
        /// </summary>
        /// <param name="phoenixUser"></param>
        /// <param name="beidouUser"></param>
        /// <param name="fcAccountList"></param>
        /// <param name="wmAccountList"></param>
        private void GetAccounts(SEMUserBase phoenixUser, SEMUserBase beidouUser, IEnumerable<com.phoenix.v2.AccountList> fcAccountList, IEnumerable<com.phoenix.v2.AccountList> wmAccountList)
        {
            // accountList collects accounts for the editor's own engine and otherAccounts their
            // mirrors on the other engine; both are handed to AddAccounts at the end.
            List<SEMObjectBase> accountList = new List<SEMObjectBase>();
            List<SEMObjectBase> otherAccounts = new List<SEMObjectBase>();
            IEnumerable<com.phoenix.v2.AccountList> accounts;//当前用户关联的账户
            IEnumerable<com.phoenix.v2.AccountList> otherEngineAccountList;//另一个用户的账户

            // The editor's own engine must report at least one account; otherwise the method ends
            // silently with nothing created. The Beidou editor applies the same rule to the other
            // list below.
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                if (fcAccountList == null || fcAccountList.Count() == 0)
                {
                    return;
                }
            }

            if (!SEMObjectServicesContainer.IsPhoenixEditor)
            {
                if (wmAccountList == null || wmAccountList.Count() == 0)
                {
                    return;
                }
            }

            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                // The list named accounts always belongs to the editor's engine. otherEngineAccountList is
                // used only to mirror an account onto the other engine when the same userid
                // appears there.
                accounts = fcAccountList;
                otherEngineAccountList = wmAccountList;
            }
            else
            {
                accounts = wmAccountList;
                otherEngineAccountList = fcAccountList;
            }

            // Any failure inside, including service errors while creating accounts, is logged and
            // shown in a message box, and the method returns without adding grid rows.
            try
            {
                // With more than one account for the login the user chooses which to add; with
                // exactly one it is added directly without a chooser.
                if (accounts.Count() > 1)
                {
                    // The chooser shows the name from the editor's engine user; both users carry
                    // the same UserName given how beidouUser was built.
                    string userName = SEMObjectServicesContainer.IsPhoenixEditor ? phoenixUser.UserName : beidouUser.UserName;
                    // this.accounts is passed so the chooser receives the accounts already in the
                    // grid.
                    using (AdminAccountDialog dialog = new AdminAccountDialog(userName, accounts, this.accounts))
                    {
                        dialog.RefreshAccountList = () =>
                        {
                            // The refresh callback reloads the list with the multi-account prompt
                            // suppressed. It returns the list for the engine the editor runs on.
                            SecurityManager.SecurityManager.GetUserAccountList(true);//忽略多账户命令
                            return SEMObjectServicesContainer.IsPhoenixEditor ? SecurityManager.SecurityManager.PhoenixAccountsList : SecurityManager.SecurityManager.BeidouAccountsList;
                        };
                        // Cancelling or closing the chooser returns early with nothing created.
                        DialogResult result = dialog.ShowDialog(this);
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            using (WaitCursor cursor = new WaitCursor(this))
                            {
                                //为尽量减少ChangedMap改变的次数，禁止账户改变图
                                using (ChangedMapDisabler changedMapDisable = new ChangedMapDisabler())
                                {
                                    //循环逻辑：
                                    //1、bn账户首先通过查询fc列表，添加创建方舟账户
                                    //2、若wm列表中也存在此账户，则一并创建方舟账户
                                    foreach (var account in dialog.SelectAccountList)
                                    {
                                        // Target is overwritten for every selected account, so
                                        // after the loop both users point at the last account
                                        // chosen.
                                        phoenixUser.Target = beidouUser.Target = account.username;

                                        if (SEMObjectServicesContainer.IsPhoenixEditor)//Editor version is Phoenix
                                        {
                                            // Example: a Phoenix editor choosing userid 42 adds
                                            // PhoenixAccount(42); a BeidouAccount(42) is queued
                                            // only if no Beidou account with the new account's ID
                                            // exists and the Beidou list also contains userid 42.
                                            PhoenixAccount phoenixAccount = new PhoenixAccount(account.userid);
                                            phoenixAccount.Name = account.username;
                                            accountList.Add(phoenixAccount);


                                            // GetAccount searches accounts that already exist on
                                            // the other engine, so a mirror is not created a
                                            // second time.
                                            var beidouAccount = GetAccount(phoenixAccount.ID, SearchEngineType.Beidou) as BeidouAccount;
                                            if (beidouAccount == null)
                                            {
                                                if (otherEngineAccountList.Any((x) => (x.userid == account.userid)))
                                                {
                                                    beidouAccount = new BeidouAccount(account.userid);
                                                    beidouAccount.Name = account.username;
                                                    otherAccounts.Add(beidouAccount);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Beidou editor path: the same steps with the engines
                                            // swapped.
                                            BeidouAccount beidouAccount = new BeidouAccount(account.userid);
                                            beidouAccount.Name = account.username;
                                            accountList.Add(beidouAccount);

                                            var phoenixAccount = GetAccount(beidouAccount.ID, SearchEngineType.Phoenix) as PhoenixAccount;
                                            if (phoenixAccount == null)
                                            {
                                                if (otherEngineAccountList.Any((x) => (x.userid == account.userid)))
                                                {
                                                    phoenixAccount = new PhoenixAccount(account.userid);
                                                    phoenixAccount.Name = account.username;
                                                    otherAccounts.Add(phoenixAccount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if (accounts.Count() > 0)
                    {
                        // Duplicates are detected here only for the single-account path, by name
                        // and ignoring case; the multi-account path depends on the ID check in
                        // AddAccounts, which skips rows for accounts already listed.
                        if (this.accounts.Exists((acc) => (acc.Name.Equals(accounts.First().username, StringComparison.OrdinalIgnoreCase))))
                        {
                            // The message names the account and ends the add before anything is
                            // created.
                            SageMessageBox.Show(SR.AccountManagement_AccountHasAdded(accounts.First().username), SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        using (WaitCursor cursor = new WaitCursor(this))
                        {
                            // accounts.First() re-reads the enumerable each time; all uses in this
                            // block refer to the same single entry.
                            beidouUser.Target = phoenixUser.Target = accounts.First().username;

                            if (SEMObjectServicesContainer.IsPhoenixEditor)
                            {
                                PhoenixAccount phoenixAccount = new PhoenixAccount(accounts.First().userid);
                                phoenixAccount.Name = accounts.First().username;
                                accountList.Add(phoenixAccount);

                                var beidouAccount = GetAccount(phoenixAccount.ID, SearchEngineType.Beidou) as BeidouAccount;
                                if (beidouAccount == null)
                                {
                                    //Add current account to default beidou account
                                    if (otherEngineAccountList.Any((x) => (x.userid == accounts.First().userid)))
                                    {
                                        // Here the mirror takes the new account's ID and name
                                        // rather than the list entry's userid and username.
                                        beidouAccount = new BeidouAccount(phoenixAccount.ID);
                                        beidouAccount.Name = phoenixAccount.Name;
                                        otherAccounts.Add(beidouAccount);
                                    }
                                }
                            }
                            else
                            {
                                BeidouAccount beidouAccount = new BeidouAccount(accounts.First().userid);
                                beidouAccount.Name = accounts.First().username;
                                accountList.Add(beidouAccount);

                                var phoenixAccount = GetAccount(beidouAccount.ID, SearchEngineType.Phoenix) as PhoenixAccount;
                                if (phoenixAccount == null)
                                {
                                    //Add current account to default phoenix account
                                    if (otherEngineAccountList.Any((x) => (x.userid == accounts.First().userid)))
                                    {
                                        phoenixAccount = new PhoenixAccount(beidouAccount.ID);
                                        phoenixAccount.Name = beidouAccount.Name;
                                        otherAccounts.Add(phoenixAccount);
                                    }
                                }
                            }
                        }
                    }
                }


                // The editor's engine user always comes first, so AddAccounts creates its accounts
                // before the mirrors and lists only those in the grid.
                if (SEMObjectServicesContainer.IsPhoenixEditor)
                {
                    AddAccounts(phoenixUser, accountList, beidouUser, otherAccounts);
                }
                else
                {
                    AddAccounts(beidouUser, accountList, phoenixUser, otherAccounts);
                }
            }
            catch (SEMObjectOnlineServiceException exp)
            {
                // Service errors are logged first, then their message is trimmed for display.
                ExceptionHandler.LogError(exp);
                string errCoder = exp.Message;
                try
                {
                    // Keeps only the text after the first "_code" marker, which is 5 characters
                    // long, then removes every "_content"; for "x_code123_contentabc" this gives
                    // "123abc", and a message with neither marker is shown unchanged.
                    if (errCoder.Contains("_code"))
                    {
                        int lastIndex;
                        lastIndex = errCoder.IndexOf("_code");
                        errCoder = errCoder.Substring(lastIndex + 5);
                    }
                    if (errCoder.Contains("_content"))
                    {
                        errCoder = errCoder.Replace("_content", "");
                    }
                }
                catch (Exception)
                {
                    // If trimming throws, the raw message is shown instead.
                    errCoder = exp.Message;
                }
                SageMessageBox.Show(errCoder, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception exp)
            {
                // Any other exception shows its raw message.
                ExceptionHandler.LogError(exp);
                SageMessageBox.Show(exp.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// Reloads the lists through InitData, then starts the same add flow as the toolbar button.
        /// </summary>
        public void addAccount()
        {
            InitData();
            tsBtnAddAccount_Click(null, null);
        }

        /// <summary>
        /// Get one user account by account ID and the search engine type of this account .
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private SEMObjectBase GetAccount(long id, SearchEngineType type)
        {
            // Returns the first child whose ID matches among users of the given engine only, or
            // null when none matches; the outer break stops scanning users once one is found.
            SEMObjectBase account = null;
            List<SEMObjectBase> accountList = SEMObjectManagementManager.Manager.GetAllUsers(type).ToList();
            foreach (var user in accountList)
            {
                foreach (var childAccount in user.Children)
                {
                    if (childAccount.ID == id)
                    {
                        account = childAccount;
                        break;
                    }
                }

                if (account != null)
                {
                    break;
                }
            }
            return account;
        }

        /// <summary>
        /// Add account entities to current user and other user.
        /// </summary>
        /// <param name="user">当前登陆用户</param>
        /// <param name="semObjects">需创建的账户</param>
        /// <param name="otherUser">另一个用户</param>
        /// <param name="semOtherObjects">另一个用户的账户</param>
        private void AddAccounts(SEMObjectBase user, IEnumerable<SEMObjectBase> semObjects, SEMObjectBase otherUser, IEnumerable<SEMObjectBase> semOtherObjects)
        {
            // One delegate holds both creations so the same pair can run either on the task runner
            // with progress or directly on the calling thread.
            Action<bool, double> addAccountAction = (needSchedule, totalCount) =>
            {
                SEMObjectManagementManager.Manager.CreateUsers(user, semObjects, needSchedule, totalCount);
                // The other engine's user is processed even when semOtherObjects is empty.
                SEMObjectManagementManager.Manager.CreateUsers(otherUser, semOtherObjects, needSchedule, totalCount);
            };

            // Nothing is created or shown when the primary list is empty, for example after the
            // chooser returns OK with no selection, even if mirrors were collected.
            if (semObjects.Count() > 0)
            {
                // At 20 accounts or more the work moves to the task runner with progress
                // reporting; with 19 or fewer it runs inline with no progress (false, 0.0).
                if (semObjects.Count() >= 20)//帐户数量大于等于20时,添加度量
                {
                    // Starts unsignaled so WaitOne below blocks the calling thread until the
                    // background action finishes.
                    AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
                    TaskRunner.TaskRunnerInstance.RunAction(() =>
                    {
                      try
                      {
                        TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.InitDownloadAccountList);

                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                        TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                        // Inside a nested progress level a 0.1 share is opened and closed at once,
                        // and creation gets 0.8 as its total.
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));  //因为从服务器获取账户列表已经添加度量
                        addAccountAction(true, 0.8);
                        TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                        TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                      }
                      finally
                      {
                        // Signalled in finally so the wait below is released even when creation
                        // throws.
                        autoEventLoadUsers.Set();
                      }
                    },
                    false, true, true);
                    // Blocks until creation ends, so grid rows are added only after the accounts
                    // exist.
                    autoEventLoadUsers.WaitOne();
                }
                else
                {
                    addAccountAction(false, 0.0);
                }

                //清除已选中的行
                ResetGridViewSelectedRows();

                // The selection was cleared just before, so the newly added rows become the
                // selection.
                foreach (var semObject in semObjects)
                {
                    // Accounts whose ID is already listed are skipped, so a repeated add creates
                    // no duplicate rows, confirm-cache entries or newAccounts items.
                    if (!accounts.Exists(acc => acc.ID == semObject.ID))
                    {
                        AddAccountRow_WithSelected(semObject);
                        newAccounts.Add(semObject);

                        // Each new account is registered in the confirm cache and, if present,
                        // removed from the InvalidatePassword collection.
                        AccountConfirmManagement.AddConfirmCacheItme(semObject.AccountId);

                        if (GarveRel.SEMObjectManagement.SEMOnlineManager.InvalidatePassword.Contains(semObject.AccountId))
                        {
                            GarveRel.SEMObjectManagement.SEMOnlineManager.InvalidatePassword.Remove(semObject.AccountId);
                        }
                        // Focus moves to the open button after each added row.
                        btnOpenAccount.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// 清理选中的行
        /// </summary>
        private void ResetGridViewSelectedRows()
        {
            // Rows are deselected from the end, one at a time, until none remain; SelectedRows
            // shrinks as each row is deselected, so stepping through it by index would skip rows.
            if (dgvAccounts.SelectedRows != null)
            {
                while (dgvAccounts.SelectedRows.Count > 0)
                {
                    dgvAccounts.SelectedRows[dgvAccounts.SelectedRows.Count - 1].Selected = false;
                }
            }
        }

        /// <summary>
        /// Same as AddAccountRow except that the new row is also selected; AddAccounts clears the
        /// selection first.
        /// </summary>
        private void AddAccountRow_WithSelected(SEMObjectBase account)
        {
            int index = dgvAccounts.Rows.Add();
            DataGridViewRow item = dgvAccounts.Rows[index];

            item.Cells[0].Value = account.Name;
            item.Cells[1].Value = account.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            item.Tag = account;
            item.Selected = true;
            accounts.Add(account);
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnDeleteAccount_Click(object sender, EventArgs e)
        {

            // Starts as the generic warning and is replaced when a multi-selection includes a
            // synced account.
            string deleteAccountWarningStr = SR.AccountManagement_DeleteAccountWarning;
            int rowIndex = 0;
            // The count is captured once; nothing in the loop changes the selection.
            int selectedRowsCount = dgvAccounts.SelectedRows.Count;
            List<SEMAccountBase> availableAccounts = new List<SEMAccountBase>(selectedRowsCount);
            //判断是否为加锁状态,如果是加锁状态,需弹出提示,并禁用删除操作,直到账户同步完成
            for (int i = 0; i < selectedRowsCount; i++)
            {
                SEMAccountBase account = dgvAccounts.SelectedRows[i].Tag as SEMAccountBase;
                SyncStatus syncStatus;
                // A synced account cannot be deleted: with one row selected the user gets an error
                // and nothing happens; with several, synced ones are left out, the rest stay
                // deletable, and the warning names the last synced account found.
                if (ServerSycnUtils.IsSyncedAccount(account, out syncStatus))
                {
                    if (1 == selectedRowsCount)//单选时
                    {
                        SageMessageBox.Show(SR.Delete_Server_Sync_Account(syncStatus.ToText()), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        deleteAccountWarningStr = SR.AccountManagement_DeleteAccountWarning_Sync(syncStatus.ToText(), account.Name);
                    }
                }
                else
                {
                    availableAccounts.Add(account);//可用账户
                }
            }
            // Nothing is removed unless the user confirms with Yes.
            if (DialogResult.Yes == SageMessageBox.Show(deleteAccountWarningStr, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                foreach (var account in availableAccounts)
                {
                    // Deleting any Phoenix account returns the quick editor to the default view
                    // mode.
                    if (account.SearchEngineID == SearchEngineType.Phoenix)
                    {
                        QuickEditorSourceObject.Instance.CurrentViewMode = SEMViewMode.Default;
                    }

                    // Must run before CurrentAccount is cleared below, because it compares the
                    // account with CurrentAccount to decide whether to clear the dashboard cache.
                    OnAccountDeleted(account);
                    //删除的是当前账户时，需重置当前账户
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null && account.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID)
                    {
                        // Closes every other form except the main window before the current
                        // account is reset.
                        ResetFrom();

                        try
                        {
                            // A failed save only shows an error; the reset goes on.
                            configService.Save(false);
                        }
                        catch
                        {
                            SageMessageBox.Show(SR.Save_Config_Error, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        //清除过滤器
                        FilterManager.Instance.ClearFilter(false);
                        SEMObjectManagementManager.Manager.CurrentAccount = null;
                        SEMObjectManagementManager.Manager.CurrentUser = null;
                        AccountManagementUtils.ResetNotifyIcon(string.Empty);
                        AccountManagementUtils.ResetDashBoard();
                    }
                    // Removed from the list before the user is deleted and its row goes, keeping
                    // the list in step with the grid.
                    accounts.Remove(account);
                    SEMObjectManagementManager.Manager.DeleteUser(account);
                    //删除GridView中的此行数据
                    rowIndex = GetIndex(account);
                    // GetIndex searches only selected rows, so this row must still be selected;
                    // the selection is cleared only after the loop.
                    dgvAccounts.Rows.RemoveAt(rowIndex);
                    //清空缓存
                    AccountConfirmManagement.RemoveConfirmCacheItme(account.AccountId);
                }
                // Clears what is left selected, such as synced accounts that were skipped, before
                // selecting the first row.
                ResetGridViewSelectedRows();
                //删除了当前账户，需选中一列
                if (dgvAccounts.Rows != null && 0 < dgvAccounts.Rows.Count)
                {
                    // Selecting row 0 raises SelectionChanged, which enables open and delete
                    // again; an empty grid leaves both disabled.
                    dgvAccounts.Rows[0].Selected = true;
                }
                if (!SEMObjectServicesContainer.IsPhoenixEditor)
                {
                    if (LoginManager.Manager.InitAccountList != null)
                        LoginManager.Manager.InitAccountList();
                }

                btnOpenAccount.Focus();
            }
        }

        /// <summary>
        /// Raised at the end of OnAccountDeleted for each deleted account, with that account in the
        /// args.
        /// </summary>
        public event EventHandler<CurrentAccountEventArg> AccountDeleted;
        /// <summary>
        /// 账户删除后执行的操作
        /// </summary>
        private void OnAccountDeleted(SEMAccountBase account)
        {
            //清除数据源的数据
            if (CustomerSettingHelper.QuickEditorSettings.MulAccountRankSource != null)//清除本账户相关设置和数据
            {
                // Each settings source is cast to a dictionary keyed by AccountId; a null or
                // differently typed source is left as it is.
                var rankDict = (CustomerSettingHelper.QuickEditorSettings.MulAccountRankSource as Dictionary<long, RankingSourceObject>);
                if (rankDict != null)
                {
                    if (rankDict.ContainsKey(account.AccountId))
                    {
                        rankDict.Remove(account.AccountId);
                    }
                }
            }

            if (CustomerSettingHelper.QuickEditorSettings.MulAccountChartSource != null)//清除本账户相关设置和数据
            {
                var chartDict = (CustomerSettingHelper.QuickEditorSettings.MulAccountChartSource as Dictionary<long, ChartSourceObject>);
                if (chartDict != null)
                {
                    if (chartDict.ContainsKey(account.AccountId))
                    {
                        chartDict.Remove(account.AccountId);
                    }
                }
            }

            if (CustomerSettingHelper.QuickEditorSettings.MulAccountPerfSource != null)//清除本账户相关设置和数据
            {
                var perfDict = (CustomerSettingHelper.QuickEditorSettings.MulAccountPerfSource as Dictionary<long, DashBoardPerfSource>);
                if (perfDict != null)
                {
                    if (perfDict.ContainsKey(account.AccountId))
                    {
                        perfDict.Remove(account.AccountId);
                    }
                }
            }

            //If is current user account, clear cache.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null && SEMObjectManagementManager.Manager.CurrentAccount.AccountId == account.AccountId)
            {
                // Only the current account's dashboard cache is cleared.
                DashboardManager.Instance.ClearCache();
            }

            //Remove AO data.
            if (AOStateManager.Instance.IsAOTabOpen(account.ID))
            {
                // An open AO tab for the account is closed and its saved state dropped, keyed by
                // ID, while the settings above use AccountId.
                AOStateManager.Instance.OnCloseAOTab();
                AOStateManager.Instance.AOTabStateDict.Remove(account.ID);
            }
            // AO engine data and the AO source object are reset on every deletion, whether or not
            // a tab was open.
            AOIdeaEngine.Instance.Remove(account, false);
            AOSourceObject.Instance.Reset();

            //Destroy existed report open tabs when account has been deleted/quited.
            STController.DestroySTController();

            // Subscribers are notified only after all local cleanup for the account.
            if (AccountDeleted != null)
                AccountDeleted(this, new CurrentAccountEventArg(account));
        }

        /// <summary>
        /// 账户删除后重置界面，关闭不必要的窗口
        /// </summary>
        private void ResetFrom()
        {
            try
            {
                // Forms are gathered first and closed afterwards, because closing a form removes
                // it from Application.OpenForms and would break the foreach.
                List<Form> oomToCloseForms = new List<Form>();
                foreach (Form openedForm in Application.OpenForms)
                {
                    // The dialog itself and the main window stay open.
                    if ((openedForm != this) && (openedForm != GetMainForm()))
                    {
                        oomToCloseForms.Add(openedForm);
                    }
                }

                if (oomToCloseForms != null && 0 < oomToCloseForms.Count)
                {
                    foreach (Form openedForm in oomToCloseForms)
                    {
                        openedForm.Hide();
                        openedForm.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error while closing is logged and the deletion carries on.
                LogUtil.Error("删除当前账户时，存在其他窗口，未能及时关闭！" + ex.Message);
            }
        }

        /// <summary>
        /// 获取主窗口
        /// </summary>
        /// <returns></returns>
        private Form GetMainForm()
        {
            // FromHandle gives null when the main window handle is not a control of this
            // application; ResetFrom then exempts only this dialog.
            return Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as Form;
        }

        /// <summary>
        /// 重置看板
        /// </summary>
        private void ResetDashBoard()
        {
            if (Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) is BaiduQuickEditor)
            {
                var item = Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as BaiduQuickEditor;
                item.ResetDashBoard();
            }
        }

        /// <summary>
        /// 获取后台索引
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private int GetIndex(SEMAccountBase account)
        {
            // Compares Tags by reference among selected rows only; the last match wins and 0 is
            // returned when none matches.
            int selectRowCount = dgvAccounts.SelectedRows.Count;
            int rowIndex = 0;
            for (int i = 0; i < selectRowCount; i++)
            {
                if ((SEMAccountBase)dgvAccounts.SelectedRows[i].Tag == account)
                {
                    rowIndex = dgvAccounts.SelectedRows[i].Index;
                }
            }
            return rowIndex;
        }

        /// <summary>
        /// 打开账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenAccount_Click(object sender, EventArgs e)
        {
            using (WaitCursor cursor = new WaitCursor(this))
            {
                // Only the first selected row is read; the button is enabled only while exactly
                // one row is selected.
                SEMAccountBase account = dgvAccounts.SelectedRows[0].Tag as SEMAccountBase;
                // An account that is already current is not reopened, but it still becomes the
                // result.
                if (account != SEMObjectManagementManager.Manager.CurrentAccount)
                {
                    openAccount(account);
                }
                // Callers read Account after the dialog returns OK.
                this.Account = account;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 打开账户
        /// </summary>
        /// <param name="account"></param>
        public void openAccount(SEMAccountBase account)
        {
            // Anything that is not Phoenix is opened as Beidou.
            if (account.SearchEngineID == SearchEngineType.Phoenix)
            {
                AccountManagementUtils.OpenPhoenixAccount(account);
            }
            else
            {
                AccountManagementUtils.OpenBeidouAccount(account);
            }
            // Configuration is saved after each open.
            configService.Save(false);
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives btnCancel DialogResult Cancel, so closing this way returns
            // Cancel.
            Close();
        }

        /// <summary>
        /// 当前选中的行数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAccounts_SelectionChanged(object sender, EventArgs e)
        {
            //界面上的显示操作，不使用WiatCursor
            if (dgvAccounts.SelectedRows.Count > 0)
            {
                // Both buttons follow selection: none selected disables both, one enables both,
                // and two or more leave only delete enabled.
                btnOpenAccount.Enabled = tsBtnDeleteAccount.Enabled = true;
            }
            else
            {
                btnOpenAccount.Enabled = tsBtnDeleteAccount.Enabled = false;
            }

            if (dgvAccounts.SelectedRows.Count > 1)
            {
                btnOpenAccount.Enabled = false;
            }
        }

        /// <summary>
        /// 选中一行时，打开账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // PerformClick raises Click only when the button can be selected, so a
                // double-click while open is disabled does nothing; header clicks with index -1
                // are ignored.
                btnOpenAccount.PerformClick();
            }
        }

        /// <summary>
        /// 账户搜索
        /// </summary>
        /// <param name="s"></param>
        private void quickSearchCtrl_OnSearch(string s)
        {
            // Matching is a case-insensitive substring test on the name column; an empty search
            // text matches every row and so shows them all.
            s = s.ToLower();
            foreach (DataGridViewRow row in dgvAccounts.Rows)
            {
                row.Visible = row.Cells[0].Value.ToString().ToLower().Contains(s);
            }

            // If the first selected row is now hidden the selection is cleared, which disables
            // open and delete through SelectionChanged.
            if (dgvAccounts.SelectedRows.Count != 0 && dgvAccounts.SelectedRows[0].Visible == false)
            {
                dgvAccounts.ClearSelection();
            }
        }

        #endregion Private/Internal methods

        #region Events handlers

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(color))
            {
                // DrawRectangle covers width+1 by height+1 pixels, so one is subtracted to keep
                // the right and bottom edges inside the client area.
                Rectangle border = new Rectangle(panel1.ClientRectangle.Left, panel1.ClientRectangle.Top, panel1.ClientRectangle.Width - 1, panel1.ClientRectangle.Height - 1);
                e.Graphics.DrawRectangle(pen, border);
            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(color))
            {
                // A single line along the top edge; Right is one past the last pixel, hence the
                // minus one.
                e.Graphics.DrawLine(pen, new Point(panel3.ClientRectangle.Left, panel3.ClientRectangle.Top), new Point(panel3.ClientRectangle.Right - 1, panel3.ClientRectangle.Top));
            }
        }

        #endregion Events handlers
    }
}
