using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Answer of doLogin: the result code, the UC id and session of the login, whether it is a token user, and the security questions when a further check is asked for.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class DoLoginResponse
    {
        [DataMemberAttribute]
        public int retcode;
        [DataMemberAttribute]
        public long ucid;
        [DataMemberAttribute]
        public string st;
        [DataMemberAttribute]
        public int istoken;
        [DataMemberAttribute]
        public List<VerifyQuestion> questions;
    }
}
