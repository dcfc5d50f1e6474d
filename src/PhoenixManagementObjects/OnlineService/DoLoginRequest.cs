using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Request of doLogin: the password, the captcha typed in and the captcha's session id.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class DoLoginRequest
    {
        [DataMemberAttribute]
        public string password;
        [DataMemberAttribute]
        public string authCode;
        [DataMemberAttribute]
        public string imgssid;

        public DoLoginRequest(string password, string authCode, string imgssid)
        {
            this.password = password;
            this.authCode = authCode;
            this.imgssid = imgssid;
        }
    }
}
