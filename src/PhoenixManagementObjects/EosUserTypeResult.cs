/*
 * Wraps a user type response, passing its status to EosResult and reading userregtype.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosUserTypeResult : EosResult
    {
        public EosUSerType UserType { get; set; }

        public EosUserTypeResult(EosUserTypeRes eosResponse)
            : base(eosResponse.status)
        {
            // A userregtype of 0 means a new account; any other value means an old account.
            if (eosResponse.userregtype == 0)
                this.UserType = EosUSerType.NewAccount;
            else
                this.UserType = EosUSerType.OldAccount;
        }
    }
}
