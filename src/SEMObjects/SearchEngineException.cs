using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// exceptions dealing with invalid parameters. Each error message that generates this exception is identified by a unique
    /// error code of type SearchEngineError.
    /// </summary>
    [Serializable]
    public class SearchEngineException : ApplicationException
    {
        public SearchEngineException()
        {
            this.errors = new Dictionary<SearchEngineError, List<SearchEngineErrorObject>>();
        }

        // This constructor is used to deserialize values.
        public SearchEngineException(SerializationInfo info, StreamingContext context) : base(info,context) {
            this.errors = (Dictionary<SearchEngineError, List<SearchEngineErrorObject>>)info.GetValue("Errors", typeof(Dictionary<SearchEngineError, List<SearchEngineErrorObject>>));
        }

        // dictionary of SearchEngineError and error objects
        private Dictionary<SearchEngineError, List<SearchEngineErrorObject>> errors;
        public Dictionary<SearchEngineError, List<SearchEngineErrorObject>> Errors
        {
            get { return errors; }
            // Replacing the dictionary makes later AddError and AddErrors calls write into the new
            // one.
            set { errors = value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddError(SearchEngineError error, SearchEngineErrorObject obj)
        {
            List<SearchEngineErrorObject> objects;
            // The whole method runs under the lock on this instance, so the lookup and the list
            // append are serialized with other writers.
            if (!errors.TryGetValue(error, out objects))
            {
                objects = new List<SearchEngineErrorObject>();
                errors.Add(error, objects);
            }

            // A null object still registers the error code with an empty list, so IsEmpty turns
            // false.
            if (obj != null)
            {
                objects.Add(obj);
            }
        }

        /// <summary>
        /// Merges the given codes into this exception and appends their objects to any list already
        /// held for the same code.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddErrors(Dictionary<SearchEngineError, List<SearchEngineErrorObject>> errorsDict)
        {
            List<SearchEngineErrorObject> errorObjects;
            foreach (var error in errorsDict.Keys)
            {

                // Runs under the same lock as AddError, so a code is added at most once.
                if (!errors.TryGetValue(error, out errorObjects))
                {
                    errorObjects = new List<SearchEngineErrorObject>();
                    errors.Add(error, errorObjects);
                }

                foreach (SearchEngineErrorObject errorObject in errorsDict[error])
                {
                    // Null objects are skipped, but their code is still registered even if its
                    // list ends up empty.
                    if (errorObject != null)
                    {
                        errorObjects.Add(errorObject);
                    }
                }
            }
        }

        /// <summary>
        /// Counts error codes, not objects, so a code with no objects still makes this non-empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return errors.Count == 0; }
        }
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
            serInfo.AddValue("Errors", errors);
        }
    }
}
