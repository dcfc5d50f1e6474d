using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Thrown by a detail work whose report request was answered with errors.
    /// </summary>
    [Serializable]
    public sealed class DetailWorkFailedException : FailedException
    {
        /// <summary>
        /// Error codes returned for the request.
        /// </summary>
        public List<int> ErrorCodes { get; private set; }

        /// <summary>
        /// Name of the failed detail work, shown to the user.
        /// </summary>
        public string WorkItemName { get; private set; }

        public DetailWorkFailedException(List<int> errorCodes, string message, string workItemName)
            : base(message)
        {
            this.ErrorCodes = errorCodes;
            this.WorkItemName = workItemName;
        }

        /// <summary>
        /// ErrorCodes and WorkItemName are not serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
