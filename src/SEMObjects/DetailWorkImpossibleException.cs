/*
 * An ImpossibleException for a single detail work, carrying the work item's name alongside the
 * message and condition handed to the base.
 */
using System;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    [Serializable]
    public sealed class DetailWorkImpossibleException : ImpossibleException
    {
        public string WorkItemName { get; private set; }

        public DetailWorkImpossibleException(string message, string workItemName, DetailWorkCondition condition)
            : base(message, condition)
        {
            this.WorkItemName = workItemName;
        }

        /// <summary>
        /// Only defers to the base, so WorkItemName is not written to the serialized data here.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
