/*
 * Serializable data-contract record pairing a numeric question id with its question text.
 */
using System;
using System.Runtime.Serialization;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    [Serializable]
    [DataContractAttribute]
    public class VerifyQuestion
    {
        [DataMemberAttribute]
        public int qid;
        [DataMemberAttribute]
        public string questionstr;
    }
}
