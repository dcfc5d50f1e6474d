using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Request of verifySms: the code received and the login's UC id and session.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class VerifySmsRequest
    {
        [DataMemberAttribute]
        public string code;
        [DataMemberAttribute]
        public long ucid;
        [DataMemberAttribute]
        public string st;

        public VerifySmsRequest(string code, long ucid, string st)
        {
            this.code = code;
            this.ucid = ucid;
            this.st = st;
        }
    }
}
