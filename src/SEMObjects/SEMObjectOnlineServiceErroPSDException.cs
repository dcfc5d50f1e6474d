using System;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Thrown by an online service when the server refuses the account's password.
    /// </summary>
    [Serializable]
    public class SEMObjectOnlineServiceErroPSDException : SEMObjectOnlineServiceException
    {
        public SEMObjectOnlineServiceErroPSDException(string message)
            : base(message)
        {
        }

        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
