/*
 * Turns a numeric response status into an EosResStatus, either from a response object or from a
 * raw int. Derived results, such as the landing-page words result, pass their status through.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosResult
    {
        public EosResStatus Status { get; set; }

        public EosResult(EosResponse eosResponse)
            : this(eosResponse.status)
        {
        }

        public EosResult(int status)
        {
            // Codes 0 to 7 each map to their own status. Any other code, such as 9 or -1, is
            // treated as SystemError, the same as code 2.
            switch (status)
            {
                case 0:
                    Status = EosResStatus.OK;
                    break;
                case 1:
                    Status = EosResStatus.BadTaskState;
                    break;
                case 2:
                    Status = EosResStatus.SystemError;
                    break;
                case 3:
                    Status = EosResStatus.ReachTaskCountLimit;
                    break;
                case 4:
                    Status = EosResStatus.ParamError;
                    break;
                case 5:
                    Status = EosResStatus.PartOK;
                    break;
                case 6:
                    Status = EosResStatus.NeedValidationCode;
                    break;
                case 7:
                    Status = EosResStatus.ValidationCodeError;
                    break;
                default:
                    Status = EosResStatus.SystemError;
                    break;
            }
        }
        /// <summary>
        /// Leaves Status at the enum's default value.
        /// </summary>
        public EosResult()
        {
        }

    }
}
