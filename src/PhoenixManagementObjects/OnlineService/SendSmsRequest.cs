using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Request of sendSms: the mobile number and the login's UC id and session.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class SendSmsRequest
    {
        [DataMemberAttribute]
        public string mobile;
        [DataMemberAttribute]
        public long ucid;
        [DataMemberAttribute]
        public string st;

        public SendSmsRequest(string mobile, long ucid, string st)
        {
            this.mobile = mobile;
            this.ucid = ucid;
            this.st = st;
        }
    }
}
