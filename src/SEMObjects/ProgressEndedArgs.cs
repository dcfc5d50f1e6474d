/*
 * End-of-progress data fixed at 100 of 100, holding the result as an object and, in two
 * subclasses, also in its typed form.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class ProgressEndedArgs : ProgressEventArgs
    {
        public Object Result { get; private set; }

        public ProgressEndedArgs(Object result, string message)
            : base(DefMaximum, DefMaximum, message)
        {
            this.Result = result;
        }
    }

    public class WorkgroupEndedArgs : ProgressEndedArgs
    {
        public ReportResultGroup ActualResult { get; private set; }

        public WorkgroupEndedArgs(ReportResultGroup result, string message)
            : base(result, message)
        {
            // Holds the same instance as Result, typed so handlers need no cast.
            this.ActualResult = result;
        }
    }

    public class DetailWorkEndedArgs : ProgressEndedArgs
    {
        public ReportResult ActualResult { get; private set; }

        public DetailWorkEndedArgs(ReportResult result, string message)
            : base(result, message)
        {
            this.ActualResult = result;
        }
    }
}
