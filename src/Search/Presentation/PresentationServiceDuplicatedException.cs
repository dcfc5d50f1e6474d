/*
 * Defines an application exception with the usual constructors for no message, a message, or a
 * message with an inner exception, each forwarding to ApplicationException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace GarveRel.Search.Presentation {
    [Serializable]
    [ComVisible(true)]
    public class PresentationServiceDuplicatedException : ApplicationException {
        public PresentationServiceDuplicatedException() { }

        public PresentationServiceDuplicatedException(string message)
            : base(message) {
        }
        public PresentationServiceDuplicatedException(string message, Exception inner)
            : base(message, inner) {
        }
        /// <summary>
        /// Used when an instance is deserialized; the state is restored by the base class.
        /// </summary>
        protected PresentationServiceDuplicatedException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }

  
 
}
