using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Request of verifyQuestion: the login's UC id and session, the question id and the answer.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class VerifyQuestionRequest
    {
        [DataMemberAttribute]
        public long ucid;
        [DataMemberAttribute]
        public string st;
        [DataMemberAttribute]
        public int qid;
        [DataMemberAttribute]
        public string answer;

        public VerifyQuestionRequest(long ucid, string st, int qid, string answer)
        {
            this.ucid = ucid;
            this.st = st;
            this.qid = qid;
            this.answer = answer;
        }
    }
}
