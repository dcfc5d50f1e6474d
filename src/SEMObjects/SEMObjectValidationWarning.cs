using GarveRel.SEMObjects;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Definition of Warning messages returned by validation workflow
    /// </summary>
    public class SEMObjectValidationWarning : SEMObjectValidationResult
    {
        /// <summary>
        /// Validation result type.
        /// </summary>
        public override ValidationResultType ResultType
        {
            // Fixed per class, so callers can tell warnings from errors by ResultType alone. The
            // two message-only constructors pass null for both the component and the property
            // name, so a warning need not be tied to either.
            get { return ValidationResultType.ValidationWarning; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SEMObjectValidationWarning()
        {
        }

        /// <summary>
        /// Constructor that takes a specific error message
        /// </summary>
        /// <param name="message">The error message</param>
        public SEMObjectValidationWarning(string message)
            : this(message, null, null)
        {
        }

        /// <summary>
        /// Constructor that takes a specific error message
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="semComponent">The SEM component being validated.</param>
        /// <param name="propertyName">The specific property being validated.</param>
        public SEMObjectValidationWarning(string message, SEMObjectComponent semComponent)
            : this(message, semComponent, null)
        {
        }

        public SEMObjectValidationWarning(string message, SEMObjectComponent semComponent, string propertyName)
            : base(message, semComponent, propertyName)
        {
        }
    }
}
