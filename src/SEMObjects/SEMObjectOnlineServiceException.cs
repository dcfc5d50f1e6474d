/*
 * Signals a failure from an online service and can carry a map from each failed SEM object to its
 * error message. The two constructors that take a dictionary set that map, and the other three
 * leave it null.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;


namespace GarveRel.SEMObjects
{
    [Serializable()]
    public class SEMObjectOnlineServiceException : ApplicationException
    {
        public SEMObjectOnlineServiceException()
        {
        }

        public SEMObjectOnlineServiceException(string message)
            : base(message)
        {
        }

        public SEMObjectOnlineServiceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public SEMObjectOnlineServiceException(Dictionary<SEMObjectBase, string> failedObjects, string message, Exception inner)
            : base(message, inner)
        {
            // Keeps the reference that was passed in, so later changes to that dictionary show
            // here.
            FailedObjectMessages = failedObjects;
        }

        /// <summary>
        /// Chains to the three-argument constructor with a null inner exception.
        /// </summary>
        public SEMObjectOnlineServiceException(Dictionary<SEMObjectBase, string> failedObjects, string message)
            : this(failedObjects, message, null)
        {
        }

        /// <summary>
        /// The public setter lets callers replace or fill the map after construction.
        /// </summary>
        public Dictionary<SEMObjectBase, string> FailedObjectMessages { get; set; }

        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
