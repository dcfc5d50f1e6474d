/*
 * Decides whether read-write split restrictions apply to a user and which operations they disable.
 * An outer-role user is exempt. For anyone else, the user's online rights decide whether a target
 * role is held, and only then are the offline rights read and filtered down to the known
 * restricted operation names. The role and operation lists are static, built lazily on first use,
 * and shared by all callers.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using System;

namespace GarveRel.SEMObjectManagement.OperationValidation
{
    public class RWSplitUtil
    {
        private static List<string> m_targetUserRoles = null;

        private static List<string> m_disabledOperations = null;

        /// <summary>
        /// 先直接检查用户是否为审核账号，如果是则不检查
        /// 再通过在线离线权限获取差异权限
        /// </summary>
        public static bool CheckRWSplit(SEMUserBase user, SEMAccountBase account, out List<string> disableOps)
        {
            disableOps = null;
            if (m_targetUserRoles == null)
            {
                InitTargetUserRoles();
            }

            if (SEMObjectManagementManager.Manager.IsOuterRole(user))
            {
                return false;
            }
            bool isTargetUser = false;
            try
            {
                List<string> onOptions = PhoenixOnlineService.OnlineService.GetUserAuth(user, account, true);
                if (IsTargetUser(onOptions))
                {
                    isTargetUser = true;
                    // Offline rights are fetched only after a target role is found, so
                    // isTargetUser is already true if this call throws.
                    List<string> offOptions = PhoenixOnlineService.OnlineService.GetUserAuth(user, account, false);
                    if (m_disabledOperations == null)
                    {
                        InitDisabledOperations();
                    }
                    disableOps = GetDisabledOperation(offOptions);
                    // True only when at least one known disabled operation appears. disableOps stays
                    // null for a user who is not a target user.
                    return disableOps.Count > 0;
                }
                return false;
            }
            catch (Exception ex)
            {
                Shared.LogUtil.Error(ex.Message);
                // Only a user known to hold a target role gets every restricted operation
                // disabled when the offline rights cannot be read; other users keep them.
                if (!isTargetUser)
                {
                    return false;
                }
                if (m_disabledOperations == null)
                {
                    InitDisabledOperations();
                }
                // A copy is handed out so callers cannot alter the shared static list.
                disableOps = new List<string>(m_disabledOperations);
                return true;
            }
        }

        private static bool IsTargetUser(List<string> roles)
        {
            if (roles != null)
            {
                foreach (var role in roles)
                {
                    if (m_targetUserRoles.Contains(role))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps matches in the order of the offline list, including any repeats. A null list
        /// yields an empty list, which makes CheckRWSplit return false.
        /// </summary>
        private static List<string> GetDisabledOperation(List<string> roles)
        {
            var dOps = new List<string>();
            if (roles != null)
            {
                foreach (var role in roles)
                {
                    if (m_disabledOperations.Contains(role))
                    {
                        dOps.Add(role);
                    }
                }
            }
            return dOps;
        }

        private static void InitTargetUserRoles()
        {
            m_targetUserRoles = new List<string>();
            m_targetUserRoles.Add("second_direct_admin");
            m_targetUserRoles.Add("second_branch_admin");
            m_targetUserRoles.Add("second_agent");
            m_targetUserRoles.Add("second_area_agent");
            m_targetUserRoles.Add("second_noright_agent");
        }

        private static void InitDisabledOperations()
        {
            m_disabledOperations = new List<string>();
            // These names must equal the constants in the delete and pause validators, which look
            // them up with Contains.
            m_disabledOperations.Add("rwsplit_delete");
            m_disabledOperations.Add("rwsplit_pause");
        }
    }
}
