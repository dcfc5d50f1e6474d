/*
 * Drives interactive sign-in and idle-session checks for search-engine users, using static state
 * that every method here shares. Each public entry point resets that state and shows a
 * UserLoginDialog. The dialog's button calls UserLogin_Click, which finds or builds editorUser,
 * runs an optional image-code pre-login and then APILogin, and records the outcome in _loginState.
 * When the dialog returns OK, UserLogin follows up with security questions or SMS as _loginState
 * requires, may download account lists on a background task, and copies the new credentials into
 * matching cached users. Separately, a per-user timestamp table lets CheckLastUseAPITime log a
 * user in again without a dialog once they have been idle past the expiry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;
using com.phoenix.v2;
using System.Threading;

namespace GarveRel.Search.AdManagement.SecurityManager
{
    /// <summary>
    /// All members are static, so an ongoing login flow and its results live in class-wide fields.
    /// Each entry point calls InitData first so that values left by an earlier flow do not carry
    /// into the next one.
    /// </summary>
    public class SecurityManager
    {
        /// <summary>
        /// Used whenever the configured value is missing, not numeric or outside the accepted
        /// range.
        /// </summary>
        private const int DefaultExpirationMinutes = 25;
        /// <summary>
        /// Reads LoginExpirationTime from the test configuration on every access and accepts only
        /// whole numbers from 1 to 24. For example, "10" gives 10, while "0", "30" or "abc" all
        /// give the default of 25.
        /// </summary>
        private static int ExpirationMinutes
        {
            get
            {
                int iTime = 0;
                if (!String.IsNullOrEmpty(TestConfigEngine.Instance.Config.LoginExpirationTime) &&
                int.TryParse(TestConfigEngine.Instance.Config.LoginExpirationTime, out iTime) &&
                iTime > 0 && iTime < 25)
                {
                    return iTime;
                }
                else
                {
                    return DefaultExpirationMinutes;
                }
            }
        }
        /// <summary>
        /// Maps a user ID to the last time API use was recorded for that user. UpdateLastUseAPITime
        /// writes it and CheckLastUseAPITime reads it; nothing in this class removes entries.
        /// </summary>
        private static Dictionary<long, DateTime> userAPIOperatorTime = new Dictionary<long, DateTime>();

        /// <summary>
        /// Returns true when the user is still inside the idle window or has just logged in again
        /// successfully. It returns false for a token user past the window, when the login fails,
        /// and when any exception is thrown. For example, with an expiry of 25 and a last use 30
        /// minutes ago, 30 &gt; 25 starts DoLogin with an empty auth code and session id.
        /// </summary>
        public static bool CheckLastUseAPITime(SEMUserBase user)
        {
            bool ret = true;
            DateTime now = DateTime.Now;
            DateTime lastTime = now;
            TimeSpan timeSpan = new TimeSpan();

            // When no entry exists, timeSpan keeps its zero value, so a user with no recorded time
            // passes without a new login.
            if (userAPIOperatorTime.TryGetValue(user.ID, out lastTime))
            {
                timeSpan = now - lastTime;
            }

            if (timeSpan.TotalMinutes > ExpirationMinutes)
            {
                // Token users are not logged in again here; once past the window the check simply
                // fails.
                if (user.IsTokenUser)
                {
                    return false;
                }
                try
                {
                    // Logs in again with the stored credentials and no image code. On success the
                    // user becomes editorUser, so UpdateUser can copy the new session into cached
                    // users, and UpdateOther refreshes the timestamp, which restarts the window.
                    if (LoginManager.Manager.DoLogin(user,"",""))
                    {
                        editorUser = user;
                        UpdateUser();
                        UpdateOther();
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return ret;
        }

        /// <summary>
        /// A user has a usable level only when UserRoles is non-null and non-empty. ConfirmUser
        /// also treats a -1 among the roles as needing fresh data.
        /// </summary>
        public static bool CheckUseLevel(SEMUserBase user)
        {
            if (user.UserRoles == null || user.UserRoles.Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites any earlier time for this user ID. The static constructor also installs this
        /// method as CommonUtil.UpdateAPIOperatorTime, so other code can report API use.
        /// </summary>
        public static void UpdateLastUseAPITime(SEMUserBase user)
        {
            userAPIOperatorTime[user.ID] = DateTime.Now;
        }

        /// <summary>
        /// Runs once before any static member of this class is first used. It wires the timestamp
        /// update and the KR forbidden check into CommonUtil delegates.
        /// </summary>
        static SecurityManager()
        {
            CommonUtil.UpdateAPIOperatorTime = UpdateLastUseAPITime;
            CommonUtil.CheckKRRequestForbiddened = KRForbiddenUtil.CheckKRRequestForbiddened;
        }

        /// <summary>
        /// Image-code session id, type and data from pre-login. The id is passed to DoLogin
        /// together with the code the user types.
        /// </summary>
        private static string _imgssID = "";
        private static string _imgtype = "";
        private static string _imgdata = "";
        private static VerificationCodeDialog CodeVerifyDialog = null;
        /// <summary>
        /// Security questions carried by a FutherVerifyException; Verify shows them.
        /// </summary>
        private static List<VerifyQuestion> _questions = null;
        /// <summary>
        /// Outcome of the latest login attempt. UserLogin_Click and APILogin set it, and UserLogin
        /// reads it to choose the follow-up step.
        /// </summary>
        private static LoginState _loginState = LoginState.Succeed;
        /// <summary>
        /// The login dialog of the current flow. UserLogin_Click reads the typed name and password
        /// from it, so it must be assigned before the dialog is shown.
        /// </summary>
        private static UserLoginDialog userLoginDialog = null;
        /// <summary>
        /// True when the typed name matched no known user. In that case UserLogin adds a confirm
        /// cache entry instead of updating cached users.
        /// </summary>
        private static bool isAdd = false;
        
        /// <summary>
        /// The user being logged in. It is rebuilt as a new PhoenixUser with the typed password on
        /// every click, and every LoginManager call in this class uses it.
        /// </summary>
        public static SEMUserBase editorUser;

        /// <summary>
        /// Account lists from the latest successful download. They are assigned only in
        /// GetAccountListAction and cleared by InitData and GetUserAccountList.
        /// </summary>
        public static IEnumerable<AccountList> PhoenixAccountsList = null;
        public static IEnumerable<AccountList> BeidouAccountsList = null;
        /// <summary>
        /// Clears the results of any earlier flow before a new dialog is shown. _loginState goes
        /// back to Succeed and the image fields go back to empty.
        /// </summary>
        private static void InitData()
        {
            isAdd = false;
            editorUser = null;
            PhoenixAccountsList = null;
            BeidouAccountsList = null;

            _loginState = LoginState.Succeed;
            _questions = null;
            
            _imgssID = "";
            _imgtype = "";
            _imgdata = "";
        }

        /// <summary>
        /// Login for a new user, and it always requests account lists. Returns false when the
        /// dialog is not closed with OK or when UserLogin fails.
        /// </summary>
        public static bool AddNewUser()
        {
            InitData();
            using (userLoginDialog = new UserLoginDialog(UserLoginDialog.DialogType.NewUserLogin))
            {
                userLoginDialog.UserLogin_Click = UserLogin_Click;
                DialogResult result = userLoginDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    return UserLogin(true);
                }
            }
            return false;
        }

        /// <summary>
        /// Prefills the dialog from the KT current user, falling back to the SEM current user. The
        /// 'as' cast leaves name and password empty when the chosen current user is not a
        /// PhoenixUser.
        /// </summary>
        public static bool KTConfirmUser()
        {
            InitData();
            PhoenixUser user = null;
            if (KTObjectManagementManager.Manager.CurrentUser != null)
            {
                user = KTObjectManagementManager.Manager.CurrentUser as PhoenixUser;
            }
            else if (SEMObjectManagementManager.Manager.CurrentUser != null)
            {
                user = SEMObjectManagementManager.Manager.CurrentUser as PhoenixUser;
            }

            string userName = "";
            string password = "";
            if (user != null)
            {
                userName = user.UserName;
                password = user.Password ;
            }
            using (userLoginDialog = new UserLoginDialog(UserLoginDialog.DialogType.KTLogin,userName,password))
            {
                userLoginDialog.UserLogin_Click = UserLogin_Click;
                DialogResult result = userLoginDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    return UserLogin(true);
                }
            }
            return false;
        }

        /// <summary>
        /// Confirms the given user's account without downloading account lists.
        /// </summary>
        public static bool ConfirmUser(PhoenixUser user)
        {
            InitData();
            using (userLoginDialog = new UserLoginDialog(UserLoginDialog.DialogType.ConfirmAccount, user.UserName))
            {
                userLoginDialog.UserLogin_Click = UserLogin_Click;
                DialogResult result = userLoginDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    return UserLogin(false);
                }
            }
            return false;
        }
        
        /// <summary>
        /// Confirms the SEM current user and returns false at once when there is none. Account
        /// lists are requested only when the roles look unusable. For example, roles {-1} give
        /// needData true, roles {3} give false, and null roles fail CheckUseLevel and give true.
        /// </summary>
        public static bool ConfirmUser()
        {
            InitData();
            SEMUserBase user = SEMObjectManagementManager.Manager.CurrentUser;
            if (user == null)
            {
                return false;
            }
            using (userLoginDialog = new UserLoginDialog(UserLoginDialog.DialogType.ConfirmAccount, user.UserName))
            {
                userLoginDialog.UserLogin_Click = UserLogin_Click;
                DialogResult result = userLoginDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    bool needData = false;
                    if (!CheckUseLevel(user) || user.UserRoles.Contains(-1))
                    {
                        needData = true;
                    }
                    return UserLogin(needData);
                }
            }
            return false;
        }

        /// <summary>
        /// Succeed passes straight through. VerifyQuestion and VerifySms first show their dialog,
        /// and short-circuiting means that dialog appears only in the matching state. Any other
        /// state, such as Failed, WrongPassword or WrongAuthCode, returns false. After that come
        /// the optional list download, then the cache update or add, then UpdateOther.
        /// </summary>
        private static bool UserLogin(bool needData)
        {
            if (_loginState == LoginState.Succeed
                || (_loginState == LoginState.VerifyQuestion && Verify())
                || (_loginState == LoginState.VerifySms && VerifyMobileMessage())
                )
            {
                // When needData is false, short-circuiting skips the download entirely.
                if (!needData || GetAccountList())
                {
                    if (!isAdd)
                    {
                        UpdateUser();
                    }
                    else
                    {
                        AddUser();
                    }
                    UpdateOther();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handler behind the dialog's login button; it hands the resulting _loginState back to the
        /// dialog.
        /// </summary>
        private static LoginState UserLogin_Click()
        {
            string password=null;
            IEnumerable<SEMObjectBase> allUsers;
            {
                string userName = userLoginDialog.UserName;
                password = userLoginDialog.Password;
                // A forbidden name stops here, before any network call.
                if (!ValidUserPassword(userName))
                {
                    _loginState = LoginState.Failed;
                    return _loginState;
                }

                // Looks up the typed name, ignoring case, first among Phoenix users, then among
                // Google users, then in the KT current user. The first match supplies the roles
                // and the token flag.
                allUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Phoenix);
                // The 'as PhoenixUser' cast turns a match of another type into null, which sends
                // the search on to the Google users.
                editorUser = allUsers.FirstOrDefault(u => u.Name.Equals(userName, StringComparison.OrdinalIgnoreCase)) as PhoenixUser;
                if (editorUser == null)
                {
                    allUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Google);
                    editorUser = allUsers.FirstOrDefault(u => u.Name.Equals(userName, StringComparison.OrdinalIgnoreCase)) as SEMUserBase;
                }
                if (editorUser == null)
                {
                    if (KTObjectManagementManager.Manager.CurrentUser != null
                        && KTObjectManagementManager.Manager.CurrentUser.Name.Equals(userName, StringComparison.OrdinalIgnoreCase))
                    {
                        editorUser = KTObjectManagementManager.Manager.CurrentUser as PhoenixUser;
                    }
                }
                if (editorUser != null)
                {
                    // A new PhoenixUser is built even for a found user, so the typed password is
                    // used while the cached object stays untouched. UpdateUser changes the caches
                    // only after a success.
                    editorUser = new PhoenixUser(editorUser.Name, password, editorUser.UserRoles,editorUser.IsTokenUser);
                    isAdd = false;
                }
                else
                {
                    // An unknown name becomes a new user, and isAdd routes the later success path
                    // to AddUser.
                    editorUser = new PhoenixUser(userName, password);
                    isAdd = true;
                }
            }
            bool needCodeVerify = false;
            try
            {
                // CheckPreLogin reports whether an image code is needed and stores its image. An
                // exception here ends the attempt as Failed after showing an error box.
                needCodeVerify = CheckPreLogin(out _imgtype, out _imgdata);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                SageMessageBox.Show(e.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _loginState = LoginState.Failed;
                return _loginState;
            }
            // With an image code, VerificationCodeDialog calls APILogin with the typed code.
            // Without one, APILogin runs once with an empty code.
            if (needCodeVerify)
            {
                PreLogin();
            }
            else
            {
                APILogin("");
            }
            return _loginState;
        }

        /// <summary>
        /// Also passed to VerificationCodeDialog. It returns LoginManager's answer and replaces the
        /// image fields only when that answer is true and the code object is non-null. On false the
        /// out values come back empty, but the fields keep the earlier image.
        /// </summary>
        private static bool CheckPreLogin(out string imgtype, out string imgdata)
        {
            imgtype = "";
            imgdata = "";
            AuthCode a = new AuthCode();
            bool ret = LoginManager.Manager.PreLogin(editorUser, ref a);
            if (ret && a != null)
            {
                imgtype = a.imgtype;
                imgdata = a.imgdata;
                _imgtype = a.imgtype;
                _imgdata = a.imgdata;
                _imgssID = a.imgssid;
            }
            return ret;
        }
        /// <summary>
        /// Closing the code dialog without OK marks the attempt Failed. Otherwise _loginState keeps
        /// whatever APILogin last set.
        /// </summary>
        private static void PreLogin()
        {
            using (CodeVerifyDialog = new VerificationCodeDialog(_imgtype, _imgdata, CheckPreLogin, APILogin))
            {
                DialogResult result = CodeVerifyDialog.ShowDialog();
                if (result != DialogResult.OK)
                {
                    _loginState = LoginState.Failed;
                }
            }
        }
        /// <summary>
        /// Turns each DoLogin outcome into a LoginState. True gives Succeed. False records a
        /// failure, then gives Failed if the name is now forbidden and WrongPassword if not. SMS
        /// and question exceptions give their verify states, a blocked login gives Failed, and any
        /// other exception gives Failed after an error box.
        /// </summary>
        private static LoginState APILogin(string authCodeInput)
        {
            try
            {
                if (!LoginManager.Manager.DoLogin(editorUser, authCodeInput, _imgssID))
                {
                    // Every failed password adds a record. Once PasswordForbidden stops reporting
                    // Pass for the name, the user is shown the forbidden-name message instead of
                    // the wrong-password one.
                    PasswordForbidden.AddRecord(editorUser.UserName);
                    if (PasswordForbidden.GetUserPasswordState(editorUser.UserName) != UserPasswordState.Pass)
                    {
                        SageMessageBox.Show(SR.Forbiddend_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _loginState = LoginState.Failed;
                    }
                    else
                    {
                        SageMessageBox.Show(SR.Invalid_User_Name_Password, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _loginState = LoginState.WrongPassword;
                    }
                }
                else
                {
                    _loginState = LoginState.Succeed;
                }
            }
            catch (SmsException e)
            {
                ExceptionHandler.LogError(e);
                _loginState = LoginState.VerifySms;
            }
            catch (FutherVerifyException e)
            {
                ExceptionHandler.LogError(e);
                _questions = e.questions;
                // A question challenge with no questions cannot be answered, so it is reported as
                // a service error.
                if (_questions == null || _questions.Count == 0)
                {
                    SageMessageBox.Show(SR.Security_Error_Service, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _loginState = LoginState.Failed;
                }
                else
                {
                    _loginState = LoginState.VerifyQuestion;
                }
            }
            catch (LoginBlockedException e)
            {
                ExceptionHandler.LogError(e);
                SageMessageBox.Show(e.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _loginState = LoginState.Failed;
            }
            catch (AuthCodeException e)
            {
                ExceptionHandler.LogError(e);
                // With no typed code this is shown as a service error and gives Failed. With a
                // typed code it gives WrongAuthCode and no message box.
                if (string.IsNullOrEmpty(authCodeInput))
                {
                    SageMessageBox.Show(SR.Security_Error_Service, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _loginState = LoginState.Failed;
                }
                else
                {
                    _loginState = LoginState.WrongAuthCode;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                SageMessageBox.Show(e.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _loginState = LoginState.Failed;
            }
            return _loginState;
        }

        /// <summary>
        /// Checks the failure records for the name. Each of the two forbidden states blocks with
        /// its own message, and any other state passes.
        /// </summary>
        private static bool ValidUserPassword(string userName)
        {
            UserPasswordState userPasswordState = PasswordForbidden.GetUserPasswordState(userName);
            if (userPasswordState == UserPasswordState.Forbiddend)
            {
                SageMessageBox.Show(SR.Forbiddend_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (userPasswordState == UserPasswordState.ForbiddendWithoutNet)
            {
                SageMessageBox.Show(SR.ForbiddendWithoutNet_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the questions; the dialog calls VeryfyQuestion for each answer, and only an OK
        /// result counts as verified.
        /// </summary>
        private static bool Verify()
        {
            using (VerifyQuestionDialog dlg = new VerifyQuestionDialog(_questions, VeryfyQuestion))
            {
                DialogResult result = dlg.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An exception becomes VerifyResult.Other with an error count of zero and the exception
        /// text, so the dialog gets a result instead of an exception.
        /// </summary>
        private static VerifyResult VeryfyQuestion(string answer, int qid, out int errTimes, out string errMsg)
        {
            try
            {
                return LoginManager.Manager.VerifyQuestion(editorUser, answer, qid, out errTimes, out errMsg);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                errTimes = 0;
                errMsg = e.Message;
                return VerifyResult.Other;
            }
        }

        /// <summary>
        /// Same pattern as Verify: the dialog gets the SMS check and send callbacks, and only OK
        /// counts as verified.
        /// </summary>
        private static bool VerifyMobileMessage()
        {
            using (VerifyMobileMessageDialog dlg = new VerifyMobileMessageDialog(VerifySms, SendSms))
            {
                DialogResult result = dlg.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// As with VeryfyQuestion, an exception is turned into VerifyResult.Other with the
        /// exception text.
        /// </summary>
        private static VerifyResult VerifySms(string code, out int errTimes, out string errMsg)
        {
            try
            {
                return LoginManager.Manager.VerifySms(editorUser, code, out errTimes, out errMsg);
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                errTimes = 0;
                errMsg = e.Message;
                return VerifyResult.Other;
            }
        }

        /// <summary>
        /// Returns LoginManager's result directly; unlike the verify callbacks, it does not catch
        /// exceptions.
        /// </summary>
        private static bool SendSms(string mobile)
        {
            return LoginManager.Manager.SendSms(editorUser, mobile);
        }

        /// <summary>
        /// Overload used after login and on retry; it never requests the WM list.
        /// </summary>
        private static bool GetAccountList()
        {
            return GetAccountList(false);
        }

        /// <summary>
        /// Clears both lists first, so they stay null when the download fails.
        /// </summary>
        public static bool GetUserAccountList(bool needGetWMList)
        {
            PhoenixAccountsList = null;
            BeidouAccountsList = null;
            return GetAccountList(needGetWMList);
        }

        /// <summary>
        /// Runs the download on TaskRunner and blocks until the action signals. Result codes are: 0
        /// for success; 1 and -1 for an error box and false; 2 for a network error that offers a
        /// retry; 3 for false with no message.
        /// </summary>
        private static bool GetAccountList(bool needGetWMList)
        {
            int result = 0;
            string message = "";
            AutoResetEvent autoEventLoadUsers = new AutoResetEvent(false);
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.InitDownloadAccountList);
                TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                // Adds a progress task with weight 0.1 and ends it straight away.
                var tscTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                TaskRunner.TaskRunnerInstance.EndProgressTask(tscTask);
                result = GetAccountListAction(out message,needGetWMList);
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                // Setting the event is the action's last step. WaitOne below holds the caller
                // until then, so result and message are read only after the action has written
                // them.
                autoEventLoadUsers.Set();
            }
            , true, true, true);
            autoEventLoadUsers.WaitOne();
            if (result == 1 || result == -1)
            {
                SageMessageBox.Show(message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (result == 2)
            {
                // The retry recurses through the parameterless overload, so it never asks for the
                // WM list, even if the first call did.
                if (DialogResult.Yes == SageMessageBox.Show(message + "\n是否重试？", SR.MessageBox_Caption_Error, MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                {
                    return GetAccountList();
                }
                return false;
            }
            else if (result == 3)
            {
                return false;
            }
            return result == 0;
        }

        /// <summary>
        /// Calls CheckUserPwd and, when it returns true, stores the roles, the token flag and both
        /// lists. A false return changes nothing and still yields 0, which counts as success.
        /// </summary>
        private static int GetAccountListAction(out string message,bool needGetWMList)
        {
            message = "";
            try
            {
                IEnumerable<AccountList> phoenixAccountsList=null;
                IEnumerable<AccountList> beidouAccountsList=null;
                bool isTokenUser = false;
                int[] userRoles = null;
                if (LoginManager.CheckUserPwd(editorUser,ref isTokenUser,out userRoles,out phoenixAccountsList,out beidouAccountsList,needGetWMList))
                {
                    // These writes happen inside a ChangedMapDisabler scope, as the cache copies
                    // in UpdateUser do.
                    using (new ChangedMapDisabler())
                    {
                        editorUser.UserRoles = userRoles;
                        editorUser.IsTokenUser = isTokenUser;
                        PhoenixAccountsList = phoenixAccountsList;
                        BeidouAccountsList = beidouAccountsList;
                    }
                    _loginState = LoginState.Succeed;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);

                message = e.Message;
                // Blocked and further-verify errors during the list fetch give code 1, logged with
                // a note about this stage.
                if (e is LoginBlockedException || e is FutherVerifyException)
                {
                    System.Diagnostics.Debug.WriteLine("密保问题正确，获取账户列表时，账户密码报错。。");
                    Shared.LogUtil.Error("密保问题正确，获取账户列表时，账户密码报错。。--zk");
                    return 1;
                }
                else if (e is System.Net.Sockets.SocketException || e is System.Net.WebException || e is InvalidOperationException)
                {
                    return 2;
                }
                else if (message.Contains("cancel"))
                {
                    return 3;
                }
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// For a newly added user, adds a confirm cache entry under the user's ID.
        /// </summary>
        static void AddUser()
        {
            if (editorUser != null)
            {
                AccountConfirmManagement.AddConfirmCacheItme(editorUser.ID);
            }
        }

        /// <summary>
        /// When the SEM current user compares equal to editorUser, pushes changed roles and the
        /// token flag through UpdateObject, and marks the current account as confirmed. It then
        /// copies password, UcID and SessionID to every Phoenix and Google user with the same name,
        /// ignoring case, and to the KT current user if its name matches.
        /// </summary>
        static void UpdateUser()
        {
            SEMUserBase sageEditorCurrentUser = SEMObjectManagementManager.Manager.CurrentUser;
            if (sageEditorCurrentUser != null && sageEditorCurrentUser.CompareTo(editorUser) == 0)
            {
                // Arrays are compared by reference here, so any distinct array counts as a change;
                // empty or null roles are never pushed.
                if (editorUser.UserRoles != null && editorUser.UserRoles.Length > 0 && editorUser.UserRoles != sageEditorCurrentUser.UserRoles)
                {
                    SEMObjectManagementManager.Manager.UpdateObject(sageEditorCurrentUser, "UserRoles", editorUser.UserRoles);
                }
                if (editorUser.IsTokenUser != sageEditorCurrentUser.IsTokenUser)
                {
                    SEMObjectManagementManager.Manager.UpdateObject(sageEditorCurrentUser, "IsTokenUser", editorUser.IsTokenUser);
                }
            }
            // The copies below run inside a ChangedMapDisabler scope, unlike the UpdateObject
            // calls above.
            using (new ChangedMapDisabler())
            {
                if (sageEditorCurrentUser != null && sageEditorCurrentUser.CompareTo(editorUser) == 0
                    && SEMObjectManagementManager.Manager.CurrentAccount != null)
                {
                    AccountConfirmManagement.AddConfirmCacheItme(SEMObjectManagementManager.Manager.CurrentAccount.AccountId);
                }

                var allUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Phoenix);
                var users = allUsers.Where(u => u.Name.Equals(editorUser.UserName, StringComparison.OrdinalIgnoreCase));
                foreach (var user in users)
                {
                    // 上次登录成功的用户的密码，鉴定用
                    ((SEMUserBase)user).Password = editorUser.Password;
                    ((SEMUserBase)user).UcID = editorUser.UcID;
                    ((SEMUserBase)user).SessionID = editorUser.SessionID;
                }

                allUsers = SEMObjectManagementManager.Manager.GetAllUsers(SearchEngineType.Google);
                users = allUsers.Where(u => u.Name.Equals(editorUser.UserName, StringComparison.OrdinalIgnoreCase));
                foreach (var user in users)
                {
                    // 上次登录成功的用户的密码，鉴定用
                    ((SEMUserBase)user).Password = editorUser.Password;
                    ((SEMUserBase)user).UcID = editorUser.UcID;
                    ((SEMUserBase)user).SessionID = editorUser.SessionID;
                }

                if (KTObjectManagementManager.Manager.CurrentUser != null
                    && KTObjectManagementManager.Manager.CurrentUser.Name.Equals(editorUser.UserName, StringComparison.OrdinalIgnoreCase))
                {
                    KTObjectManagementManager.Manager.CurrentUser.Password = editorUser.Password;
                    KTObjectManagementManager.Manager.CurrentUser.UcID = editorUser.UcID;
                    KTObjectManagementManager.Manager.CurrentUser.SessionID = editorUser.SessionID;
                }
            }
        }

        /// <summary>
        /// Clears the failure records for the name, restarts the idle window through
        /// UpdateLastUseAPITime, and records the user as the most recent user for feedback.
        /// </summary>
        static void UpdateOther()
        {
            PasswordForbidden.ClearRecord(editorUser.UserName);
            if (editorUser != null)
            {
                UpdateLastUseAPITime(editorUser);
                FeedbackManagement.Instance.RecentUsedUser = editorUser;
            }
        }
    }
}
