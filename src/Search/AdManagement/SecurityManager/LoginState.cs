/*
 * Login outcomes numbered implicitly from 0, so Succeed is 0 and is also the default value.
 */
namespace GarveRel.Search.AdManagement.SecurityManager
{
    public enum LoginState
    {
        Succeed, 
        WrongPassword, 
        WrongAuthCode, 
        VerifyQuestion, 
        VerifySms, 
        Failed,
    }
}
