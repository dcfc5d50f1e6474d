/*
 * Start-of-progress data that can also carry child step objects.
 */
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public class ProgressStartedArgs : ProgressEventArgs
    {
        /// <summary>
        /// Null when the chosen constructor takes no children, so handlers must check before
        /// enumerating.
        /// </summary>
        public IEnumerable<IReportStepable> ChildStepObject { get; private set; }

        public ProgressStartedArgs(string message)
            : this(message, null) { }

        public ProgressStartedArgs(int maximumProgress, string message)
            : this(maximumProgress, message, null) { }

        public ProgressStartedArgs(int currentProgress, int maximumProgress, string message)
            : this(currentProgress, maximumProgress, message, null) { }

        public ProgressStartedArgs(string message, IEnumerable<IReportStepable> childStepObject)
            : this(0, DefMaximum, message, childStepObject) { }

        public ProgressStartedArgs(int maximumProgress, string message, IEnumerable<IReportStepable> childStepObject)
            : this(0, maximumProgress, message, childStepObject) { }

        /// <summary>
        /// Every other constructor ends here; missing values default to current 0, maximum 100 and
        /// no children.
        /// </summary>
        public ProgressStartedArgs(int currentProgress, int maximumProgress, string message, IEnumerable<IReportStepable> childStepObject)
            : base(currentProgress, maximumProgress, message)
        {
            this.ChildStepObject = childStepObject;
        }
    }
}
