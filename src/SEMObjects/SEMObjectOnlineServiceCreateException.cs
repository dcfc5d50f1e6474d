using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Thrown by an online service when creating objects failed for some of them: it names the
    /// failed objects with their messages and carries the ids of the objects that were created.
    /// </summary>
    [Serializable]
    public class SEMObjectOnlineServiceCreateException : SEMObjectOnlineServiceException
    {
        public SEMObjectOnlineServiceCreateException(Dictionary<SEMObjectBase, string> failedObjects, IEnumerable<long> successfulIds, string message, Exception inner = null)
            : base(failedObjects, message, inner)
        {
            SuccessfulIds = successfulIds;
        }

        /// <summary>
        /// Ids of the objects the server did create, in the order they were sent; may be null.
        /// </summary>
        public IEnumerable<long> SuccessfulIds { get; private set; }

        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
