using System;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Thrown when a report cannot be produced for the condition it was asked for (for example a
    /// date range the platform refuses), as opposed to a failed or cancelled request.
    /// </summary>
    [Serializable]
    public class ImpossibleException : ApplicationException
    {
        /// <summary>
        /// The condition that could not be served.
        /// </summary>
        public DetailWorkCondition Condition { get; private set; }

        public ImpossibleException(string message, DetailWorkCondition condition)
            : base(message)
        {
            Condition = condition;
        }

        /// <summary>
        /// The condition is not serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
