using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public sealed partial class SEMObjectManagementManager
    {
        /// <summary>
        /// The kind of user, from the role types of its role levels in the role map: Inner when one
        /// of them is inner (staff), else Agent when one is an agent's, else Outer (the account's
        /// own user, also a user with no roles).
        /// </summary>
        public RoleType GetUserType(SEMUserBase user)
        {
            bool agent = false;
            if (user != null && user.UserRoles != null)
            {
                foreach (int level in user.UserRoles)
                {
                    RoleType type = PhoenixRoleMapEngine.Instance.GetRoleTypeByLevel(level);
                    if (type == RoleType.Inner)
                    {
                        return RoleType.Inner;
                    }
                    agent |= type == RoleType.Agent;
                }
            }
            return agent ? RoleType.Agent : RoleType.Outer;
        }
    }
}
