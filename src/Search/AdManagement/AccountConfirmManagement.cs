/*
 * Decides whether a login may go on, using four things: a password state looked up by user name, a
 * shared set of invalidated IDs, two SecurityManager checks, and a cache of IDs confirmed in this
 * process. ConfirmAccount, ConfirmEngineAccount and ConfirmPhoenixUser first reject forbidden
 * names with an error box. They then clear the stored password when the ID is marked invalid or
 * the level check fails, and return true early when the ID is cached and both checks pass.
 * Otherwise they call SecurityManager.ConfirmUser and cache the ID on success. The cache is static
 * and shared; writes take a lock, lookups do not. ConfirmUser(SEMUserBase) and the two Check
 * methods only test stored state and show no message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.Search.AdManagement.SecurityManager;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    public static class AccountConfirmManagement
    {
        /// <summary>
        /// Lock taken only by AddConfirmCacheItme and RemoveConfirmCacheItme; the ContainsKey
        /// lookups in the confirm methods read the cache without it.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Maps a confirmed account or user ID to the local time it was confirmed; only the key's
        /// presence is ever tested, so an entry counts until something removes it.
        /// </summary>
        private static Dictionary<Int64, DateTime> confirmCache = new Dictionary<Int64, DateTime>(4);

        /// <summary>
        /// Confirms SEMObjectManagementManager's current account; returns false with no message
        /// when there is no account or its parent is not a SEMUserBase.
        /// </summary>
        public static bool ConfirmAccount()
        {
            // Applies the chosen culture to this thread before any SR text is shown in a message
            // box.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (account != null && account.Parent is SEMUserBase)
            {
                SEMUserBase user = account.Parent as SEMUserBase;
                UserPasswordState passwordState = PasswordForbidden.GetUserPasswordState(user.Name);
                // Both forbidden states return before the cache is read, so a cached confirmation
                // cannot override them.
                if (passwordState == UserPasswordState.Forbiddend)
                {
                    SageMessageBox.Show(SR.Forbiddend_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (passwordState == UserPasswordState.ForbiddendWithoutNet)
                {
                    //警告客户无网继续操作可能失败
                    SageMessageBox.Show(SR.ForbiddendWithoutNet_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The invalidation mark is consumed here: the cache entry is dropped and the ID
                // leaves the shared set, so the emptied password makes the later confirmation
                // start again from nothing.
                if (SEMOnlineManager.InvalidatePassword.Contains(account.ID))
                {
                    RemoveConfirmCacheItme(account.ID);
                    SEMOnlineManager.InvalidatePassword.Remove(account.ID);
                    user.Password = "";
                    user.HashedPsd = "";
                }

                // A failed level check only clears the password; the same check then fails for a
                // cached ID below, which sends the flow on to SecurityManager.ConfirmUser.
                if (!SecurityManager.SecurityManager.CheckUseLevel(user))
                {
                    user.Password = "";
                    user.HashedPsd = "";
                }

                // Example: ID cached and both checks pass gives true at once, with no confirmation
                // and no AO refresh; if either check fails, the entry and password are cleared and
                // the code falls through.
                if (confirmCache.ContainsKey(account.ID))
                {
                    if (SecurityManager.SecurityManager.CheckUseLevel(user) && SecurityManager.SecurityManager.CheckLastUseAPITime(user))
                    {
                        return true;
                    }
                    else
                    {
                        //用户选择不保存密码，重新确认
                        RemoveConfirmCacheItme(account.ID);
                        user.Password = "";
                        user.HashedPsd = "";
                    }
                }

                // Success caches the ID or refreshes its time, so the next call can take the early
                // return above.
                if (SecurityManager.SecurityManager.ConfirmUser())
                {
                    AddConfirmCacheItme(account.ID);

                    // Only this method asks AORefreshManager for a refresh, and only after a fresh
                    // confirmation, never on a cache hit.
                    if (GarveRel.SEMObjectManagement.AO.AORefreshManager.Instance.NeedRefreshAO(account))
                    {
                        GarveRel.SEMObjectManagement.AO.AORefreshManager.Instance.RefreshAllPackages(account);
                    }

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same sequence as ConfirmAccount, but the account comes from LoginManager and success
        /// triggers no AO refresh.
        /// </summary>
        public static bool ConfirmEngineAccount(SearchEngineType engineType)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // SearchEngineType.Beidou selects the Beidou account; every other value selects the
            // Phoenix account.
            SEMAccountBase account = engineType == SearchEngineType.Beidou ? LoginManager.Manager.CurrentBeidouAccount : LoginManager.Manager.CurrentPhoenixAccount;
            if (account != null && account.Parent is SEMUserBase)
            {
                SEMUserBase user = account.Parent as SEMUserBase;
                UserPasswordState passwordState = PasswordForbidden.GetUserPasswordState(user.Name);
                if (passwordState == UserPasswordState.Forbiddend)
                {
                    SageMessageBox.Show(SR.Forbiddend_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (passwordState == UserPasswordState.ForbiddendWithoutNet)
                {
                    //警告客户无网继续操作可能失败
                    SageMessageBox.Show(SR.ForbiddendWithoutNet_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (SEMOnlineManager.InvalidatePassword.Contains(account.ID))
                {
                    RemoveConfirmCacheItme(account.ID);
                    SEMOnlineManager.InvalidatePassword.Remove(account.ID);
                    user.Password = "";
                    user.HashedPsd = "";
                }

                if (!SecurityManager.SecurityManager.CheckUseLevel(user))
                {
                    user.Password = "";
                    user.HashedPsd = "";
                }

                if (confirmCache.ContainsKey(account.ID))
                {
                    if (SecurityManager.SecurityManager.CheckUseLevel(user) && SecurityManager.SecurityManager.CheckLastUseAPITime(user))
                    {
                        return true;
                    }
                    else
                    {
                        //用户选择不保存密码，重新确认
                        RemoveConfirmCacheItme(account.ID);
                        user.Password = "";
                        user.HashedPsd = "";
                    }
                }

                if (SecurityManager.SecurityManager.ConfirmUser())
                {
                    AddConfirmCacheItme(account.ID);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Records the confirmation time; updating an existing key avoids the exception
        /// Dictionary.Add throws on a duplicate.
        /// </summary>
        internal static void AddConfirmCacheItme(Int64 accountID)
        {
            lock (syncRoot)
            {
                if (confirmCache.ContainsKey(accountID))
                {
                    confirmCache[accountID] = DateTime.Now;
                }
                else
                {
                    confirmCache.Add(accountID, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Removing an ID that is not cached does nothing.
        /// </summary>
        public static void RemoveConfirmCacheItme(Int64 accountID)
        {
            lock (syncRoot)
            {
                if (confirmCache.ContainsKey(accountID))
                {
                    confirmCache.Remove(accountID);
                }
            }
        }

        /// <summary>
        /// 检查用户是否需要密码
        /// </summary>
        internal static bool ConfirmUser(SEMUserBase user)
        {
            // Shows no message: any state other than Pass, or a failed level or last-API check,
            // gives false.
            UserPasswordState passwordState = PasswordForbidden.GetUserPasswordState(user.Name);
            if (passwordState != UserPasswordState.Pass)
            {
                return false;
            }

            if (!SecurityManager.SecurityManager.CheckUseLevel(user) || !SecurityManager.SecurityManager.CheckLastUseAPITime(user))
            {
                return false;
            }

            // When the current account is not a PhoenixAccount, or its parent differs from this
            // user, the cache is not consulted and passing checks give true.
            PhoenixAccount phoenixAccount = SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;

            if (phoenixAccount != null)
            {
                PhoenixUser phoenixUser = phoenixAccount.Parent as PhoenixUser;

                if (phoenixUser != null && phoenixUser.CompareTo(user) == 0)
                {
                    // Removing the cache entry here means the test below then finds no entry, so
                    // an invalidated current user always gets false.
                    if (SEMOnlineManager.InvalidatePassword.Contains(phoenixAccount.ID))
                    {
                        RemoveConfirmCacheItme(phoenixAccount.ID);
                        SEMOnlineManager.InvalidatePassword.Remove(phoenixAccount.ID);
                        user.Password = "";
                        user.HashedPsd = "";
                    }

                    if (!confirmCache.ContainsKey(phoenixAccount.ID))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 确认凤巢账号
        /// </summary>
        public static bool ConfirmPhoenixUser(PhoenixUser user)
        {
            // Works on a PhoenixUser directly and keys the cache by user.ID, not by an account ID
            // as the other confirm methods do.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            UserPasswordState passwordState = PasswordForbidden.GetUserPasswordState(user.Name);
            if (passwordState == UserPasswordState.Forbiddend)
            {
                SageMessageBox.Show(SR.Forbiddend_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (passwordState == UserPasswordState.ForbiddendWithoutNet)
            {
                //警告客户无网继续操作可能失败
                SageMessageBox.Show(SR.ForbiddendWithoutNet_UserName, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!SecurityManager.SecurityManager.CheckUseLevel(user))
            {
                user.Password = "";
                user.HashedPsd = "";
            }

            // Unlike the account methods, the ID stays in InvalidatePassword here until
            // SecurityManager.ConfirmUser(user) succeeds, so a failed or cancelled confirmation
            // leaves it marked for the next call.
            if (SEMOnlineManager.InvalidatePassword.Contains(user.ID))
            {
                RemoveConfirmCacheItme(user.ID);
                user.Password = "";
                user.HashedPsd = "";
            }

            // A cache hit passing both checks returns true; otherwise the entry is dropped and the
            // password cleared before confirming again.
            if (confirmCache.ContainsKey(user.ID))
            {
                if (SecurityManager.SecurityManager.CheckUseLevel(user) && SecurityManager.SecurityManager.CheckLastUseAPITime(user))
                {
                    return true;
                }

                RemoveConfirmCacheItme(user.ID);
                user.Password = "";
                user.HashedPsd = "";
            }

            if (SecurityManager.SecurityManager.ConfirmUser(user))
            {
                // Clears the invalidation mark only after a successful confirmation.
                if (SEMOnlineManager.InvalidatePassword.Contains(user.ID))
                {
                    SEMOnlineManager.InvalidatePassword.Remove(user.ID);
                }
                AddConfirmCacheItme(user.ID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true unless the current user's password is empty, the current account ID is
        /// marked invalid, or the last-API-use check fails; shows no message and does not touch the
        /// cache.
        /// </summary>
        public static bool CheckCurrentUserPassword()
        {
            bool confirm = true;

            // The direct cast expects the current user to be a PhoenixUser and throws
            // InvalidCastException for any other type.
            if (string.IsNullOrEmpty(((PhoenixUser)SEMObjectManagementManager.Manager.CurrentUser).Password)
                || SEMOnlineManager.InvalidatePassword.Contains(SEMObjectManagementManager.Manager.CurrentAccount.ID)
                || !SecurityManager.SecurityManager.CheckLastUseAPITime(SEMObjectManagementManager.Manager.CurrentUser as PhoenixUser))
            {
                confirm = false;
            }
            return confirm;
        }

        /// <summary>
        /// Same three tests as CheckCurrentUserPassword but for a given user and its own ID; a null
        /// user skips them all and gives true.
        /// </summary>
        public static bool CheckKTUserPassword(PhoenixUser user)
        {
            bool confirm = true;

            if (user != null)
            {
                if (string.IsNullOrEmpty(user.Password)
                    || SEMOnlineManager.InvalidatePassword.Contains(user.ID)
                    || !SecurityManager.SecurityManager.CheckLastUseAPITime(user))
                {
                    confirm = false;
                }
            }
            return confirm;
        }
    }
}
