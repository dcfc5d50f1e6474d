/*
 * Wraps a validation code response. The status goes to EosResult, and the status, token and vcode
 * bytes of the nested response are copied into an EosValidationCode. The nested Status is kept
 * separately from the outer one.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosValidationCode
    {
        public EosValidationCode(VcodeResponse response)
        {
            this.Status = response.status;
            this.Token = response.token;
            this.VCode = response.vcode;
        }

        public int Status { get; set; }
        public string Token { get; set; }
        public byte[] VCode { get; set; }
    }

    public class EosValidationCodeResult : EosResult
    {
        public EosValidationCode ValidationCode { get; set; }

        public EosValidationCodeResult(EosValidateCodeRes eosResponse)
            : base(eosResponse.status)
        {
            this.ValidationCode = new EosValidationCode(eosResponse.response);
        }
    }
}
