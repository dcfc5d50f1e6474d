/*
 * Declares three exception types that only pass a message to Exception and add nothing else, so
 * callers tell the cases apart by type; all three are Serializable.
 */
using System;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// 帐号已被冻结
    /// </summary>
    [Serializable]
    public class LoginBlockedException : Exception
    {
        public LoginBlockedException(string message) : base(message) { }
    }

    /// <summary>
    /// 安全验证失败 
    /// </summary>
    [Serializable]
    public class AuthCodeException : Exception
    {
        public AuthCodeException(string message) : base(message) { }
    }

    [Serializable]
    public class SmsException : Exception
    {
        public SmsException(string message) : base(message) { }
    }
}
