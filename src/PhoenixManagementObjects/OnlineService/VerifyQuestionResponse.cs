using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Answer of verifyQuestion: result code, message and count of wrong answers.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class VerifyQuestionResponse
    {
        [DataMemberAttribute]
        public int retcode;
        [DataMemberAttribute]
        public string retmsg;
        [DataMemberAttribute]
        public int errortime;
    }
}
