using System;
using System.Drawing;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.DataAccess.FastReflection;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Helpers of the account optimization controls; the main form and tab panel set the hooks
    /// (panel location, password confirmation) that the controls call.
    /// </summary>
    public static class AOUtil
    {
        /// <summary>
        /// Set by the main form: where the AO panel is on the screen.
        /// </summary>
        public static Func<Point> collectAOPanelLocation;

        /// <summary>
        /// Set by the main tab panel while it is open: asks the user to confirm the account's
        /// password; true once confirmed.
        /// </summary>
        public static Func<bool> VerifyPassword;

        /// <summary>
        /// Whether the account's password is confirmed; false while no panel can ask.
        /// </summary>
        public static bool VerifiedPassword()
        {
            Func<bool> verify = VerifyPassword;
            return verify != null && verify();
        }

        /// <summary>
        /// Reads and writes the object's property of that name.
        /// </summary>
        public static IPropertyAccessor GetPropertyAccessor(object obj, string propertyName)
        {
            return ReflectionPropertyInfoCache.GetPropertyAccessor(obj, propertyName);
        }

        /// <summary>
        /// Whether the editor runs in Chinese.
        /// </summary>
        public static bool IsChineseVersion()
        {
            return CultureChanger.CurrentCultureInfo.Name.Equals("zh-CN");
        }

        /// <summary>
        /// Whether the signed-in user holds an internal (inner) role.
        /// </summary>
        public static bool IsInternalCustomer()
        {
            SEMUserBase user = SEMObjectManagementManager.Manager.CurrentUser;
            if (user == null || user.UserRoles == null)
            {
                return false;
            }
            foreach (int level in user.UserRoles)
            {
                if (PhoenixRoleMapEngine.Instance.GetRoleTypeByLevel(level) == GarveRel.PhoenixManagementObjects.RoleType.Inner)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
