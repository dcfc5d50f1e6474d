using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Answer of verifySms: result code, message and count of wrong codes.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class VerifySmsResponse
    {
        [DataMemberAttribute]
        public int retcode;
        [DataMemberAttribute]
        public string retmsg;
        [DataMemberAttribute]
        public int errortime;
    }
}
