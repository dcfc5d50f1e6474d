using System.Collections.Generic;
using System.Linq;

using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// The users in the local stores: created with their accounts, looked up by account, deleted,
    /// read again from a restored store; the user's role; the monitors of deleted objects.
    /// </summary>
    public sealed partial class SEMObjectManagementManager
    {
        #region 用户管理
        /// <summary>
        /// The role of the user: that of its first role level (PhoenixRoleMapEngine). A user with
        /// no roles, or no user, is Inner, as an unknown level is.
        /// </summary>
        public RoleType GetUserType(SEMUserBase user)
        {
            if (user == null || user.UserRoles == null || user.UserRoles.Length == 0)
            {
                return RoleType.Inner;
            }
            return PhoenixRoleMapEngine.Instance.GetRoleTypeByLevel(user.UserRoles[0]);
        }

        /// <summary>
        /// Whether one of the user's role levels is of the Outer role type (PhoenixRoleMapEngine).
        /// </summary>
        public bool IsOuterRole(SEMUserBase user)
        {
            if (user == null || user.UserRoles == null)
            {
                return false;
            }
            return user.UserRoles.Any(level => PhoenixRoleMapEngine.Instance.GetRoleTypeByLevel(level) == RoleType.Outer);
        }

        /// <summary>
        /// The user that owns the account of that id, with its accounts as children; null when no
        /// local store holds the account.
        /// </summary>
        public SEMObjectBase GetUserByAccountId(long accountId)
        {
            using (new ChangeNotificationDisabler(ChangeService))
            {
                return DataServiceFactroy.CreateDataService(null, null).Common.GetUserByAccountId(accountId);
            }
        }

        /// <summary>
        /// The user last opened (as the configuration keeps its account id and user id), in a
        /// sequence; empty when that user's account is no longer stored.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetLastUser(long accountId, long userId)
        {
            using (new ChangeNotificationDisabler(ChangeService))
            {
                return DataServiceFactroy.CreateDataService(null, null).Common.GetLastUser(accountId, userId).ToList();
            }
        }

        public void CreateUsers(SEMObjectBase user, IEnumerable<SEMObjectBase> semObjects)
        {
            CreateUsers(user, semObjects, false, 0.0);
        }

        /// <summary>
        /// Stores the user with each of the accounts in the account's own store. With needSchedule
        /// each account adds its share of totalCount to the running task's progress.
        /// </summary>
        public void CreateUsers(SEMObjectBase user, IEnumerable<SEMObjectBase> semObjects, bool needSchedule, double totalCount)
        {
            if (user == null || semObjects == null)
            {
                return;
            }
            List<SEMObjectBase> accounts = semObjects.Where(o => o is SEMAccountBase).ToList();
            Common common = DataServiceFactroy.CreateDataService(null, null).Common;
            using (new ChangeNotificationDisabler(ChangeService))
            {
                foreach (SEMObjectBase account in accounts)
                {
                    common.CreateUser(user, account);
                    if (needSchedule)
                    {
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(totalCount / accounts.Count));
                    }
                }
            }
        }

        /// <summary>
        /// Removes a user with the stores of its accounts, or one account with its store.
        /// </summary>
        public void DeleteUser(SEMObjectBase semObject)
        {
            DataServiceFactroy.CreateDataService(null, null).Common.DeleteUser(semObject);
        }

        /// <summary>
        /// Reads the users of a store file put in place (a restored backup) and takes the file as
        /// their store; false when the file cannot be read as a store of this version.
        /// </summary>
        public bool RefreshUser(string dbFullName)
        {
            return DataServiceFactroy.CreateDataService(null, null).Common.RefreshUser(dbFullName);
        }
        #endregion

        #region 监控相关
        /// <summary>
        /// Removes the monitors that watch the objects from the store of their account (the
        /// current account when the first object has none).
        /// </summary>
        public void DeleteMonitorsForObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            List<SEMObjectBase> nonNullObjects = semObjects == null ? new List<SEMObjectBase>() : semObjects.Where(o => o != null).ToList();
            if (nonNullObjects.Count == 0)
            {
                return;
            }
            SEMAccountBase account = nonNullObjects[0].GetParentByParentType(SEMObjectType.Account) as SEMAccountBase ?? this.currentAccount;
            if (account == null)
            {
                return;
            }
            DataServiceFactroy.CreateDataService(account, serviceProvider).Delete.DeleteMonitors(nonNullObjects);
        }
        #endregion
    }
}
