using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public sealed partial class SEMObjectManagementManager
    {
        /// <summary>
        /// Whether the user holds an outer role: one of its role levels is of RoleType.Outer in the
        /// role map. A user with no roles holds none.
        /// </summary>
        public bool IsOuterRole(SEMUserBase user)
        {
            if (user == null || user.UserRoles == null)
            {
                return false;
            }
            foreach (int level in user.UserRoles)
            {
                if (PhoenixRoleMapEngine.Instance.GetRoleTypeByLevel(level) == GarveRel.PhoenixManagementObjects.RoleType.Outer)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
