using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Definition of Exception for API Validator
    /// </summary>
    [Serializable, ComVisible(true)]
    public class SEMObjectValidationException : ApplicationException
    {

        /// <summary>
        /// Validation errors.
        /// </summary>
        public IEnumerable<SEMObjectValidationResult> ValidationErrors { get; private set; }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SEMObjectValidationException()
        { }

        /// <summary>
        /// Constructor that takes an error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public SEMObjectValidationException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor that takes a specifc error message and an inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public SEMObjectValidationException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Constructor for Error Validation Exception.
        /// </summary>
        /// <param name="validationErrors">Top level validation errors</param>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public SEMObjectValidationException(IEnumerable<SEMObjectValidationResult> validationErrors, string message, Exception inner)
            : base(message, inner)
        {
            // Keeps the given sequence as passed, null included. A lazily built sequence is
            // enumerated again on each read. The element type is the shared base, so warnings may
            // sit in this list beside errors. The other constructors leave this property null.
            ValidationErrors = validationErrors;
        }

        // Constructor is protected for serialized.
        /// <summary>
        /// Constructor for Serialization.
        /// </summary>
        /// <param name="info">Any info context.</param>
        /// <param name="context">Any streaming context.</param>
        protected SEMObjectValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Get the object data for serialization.
        /// </summary>
        /// <param name="serInfo">Any additional serialized info.</param>
        /// <param name="streamContext">Any additional streaming context.</param>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            // Only the base exception state is written here, and the serialization constructor
            // reads nothing more. So ValidationErrors is not carried across serialization and is
            // null on the deserialized copy.
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
