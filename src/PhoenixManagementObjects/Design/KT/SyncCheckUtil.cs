/*
 * Static delegate hooks let other code supply the sync, category-editing and password checks. Each
 * query method returns false when its hook is unset, and otherwise passes on the hook's answer.
 * CheckPassword first asks CheckUserPassword about the current user and calls VerifyPassword only
 * when that check fails.
 */
using System;
using System.Windows.Forms;

using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;


namespace GarveRel.PhoenixManagementObjects.Design.KT
{
 public   class SyncCheckUtil
    {
        public static Func<bool> CategoryEditing;
        public static Func<bool> CanSync;
        public static Func<SEMObjectBase, bool> IsAccountSynced;
        public static Func<PhoenixUser, bool> VerifyPassword;
        public static Func<PhoenixUser, bool> CheckUserPassword;
        public static bool AllowSync()
        {
            return CanSync != null && CanSync();
        }

        public static bool IsSyncedAccount(SEMObjectBase account)
        {
            return IsAccountSynced != null && IsAccountSynced(account);
        }

        public static bool HasCategoryEditing()
        {
            return CategoryEditing != null && CategoryEditing();
        }

        /// <summary>
        /// Returns true when HasRightPassword passes; otherwise the result of VerifyPassword, or
        /// false when that hook is unset.
        /// </summary>
        public static bool CheckPassword()
        {
            bool rtn = true;
            if (!HasRightPassword())
            {
                if (VerifyPassword == null)
                    return false;
                // The current user is cast with as, so a user that is not a PhoenixUser reaches
                // the hook as null.
                bool checkRightPwd = VerifyPassword(KTObjectManagementManager.Manager.CurrentUser as PhoenixUser);   
                if (!checkRightPwd)
                {
                    rtn = false;
                }
            }
            return rtn;
        }

        public static bool HasRightPassword()
        {
            return CheckUserPassword != null && CheckUserPassword(KTObjectManagementManager.Manager.CurrentUser as PhoenixUser);
        }
    }
}
