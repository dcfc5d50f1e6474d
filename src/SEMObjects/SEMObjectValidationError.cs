using GarveRel.SEMObjects;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Definition of Error messages returned by validation workflow.
    /// </summary>
    public class SEMObjectValidationError : SEMObjectValidationResult
    {
        /// <summary>
        /// Validation result type.
        /// </summary>
        public override ValidationResultType ResultType
        {
            // Fixed per class, so code reading a mixed list of results can pick out errors by
            // ResultType. The message-only constructor passes null for the component and the
            // property name, so an error need not name either.
            get { return ValidationResultType.ValidationError; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SEMObjectValidationError()
        {
        }

        /// <summary>
        /// Constructor that takes a specific error message
        /// </summary>
        /// <param name="message">The error message</param>
        public SEMObjectValidationError(string message)
            : this(message, null, null)
        {
        }

        /// <summary>
        /// Constructor that takes a specific error message
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="semComponent">The SEM component being validated.</param>
        /// <param name="propertyName">The specific property being validated.</param>
        public SEMObjectValidationError(string message, SEMObjectComponent semComponent)
            : this(message, semComponent, null)
        {
        }

        public SEMObjectValidationError(string message, SEMObjectComponent semComponent, string propertyName)
            : base(message, semComponent, propertyName)
        {
        }
    }
}
