namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The src of a validation code request (EosValidateCodeRequest): 0 when no particular
    /// request asks for it, 1 for account information.
    /// </summary>
    public enum EosValidateCodeType
    {
        DEFAULT = 0,
        ACCOUNT_UNSUPPORT = 1
    }
}
