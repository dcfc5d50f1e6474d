using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Answer of sendSms: the result code.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class SendSmsResponse
    {
        [DataMemberAttribute]
        public int retcode;
    }
}
