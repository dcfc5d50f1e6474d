using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Answer of preLogin: whether a captcha must be entered, and the captcha.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class PreLoginResponse
    {
        [DataMemberAttribute]
        public bool needAuthCode;
        [DataMemberAttribute]
        public AuthCode authCode;
    }
}
