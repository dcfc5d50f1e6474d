/*
 * Progress event data (message, current and maximum value) plus failed and refreshed variants.
 * Omitted values default to 0 of 100. Failed args always report full progress (100 of 100) and
 * carry the exception's message.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class ProgressEventArgs : EventArgs
    {
        public const int DefMaximum = 100;

        public string Message { get; private set; }
        public int CurrentProgress { get; private set; }
        public int MaximumProgress { get; private set; }

        public ProgressEventArgs(string message)
            : this(0, DefMaximum, message) { }

        public ProgressEventArgs(int maximumProgress, string message)
            : this(0, maximumProgress, message) { }

        public ProgressEventArgs(int currentProgress, int maximumProgress, string message)
        {
            this.Message = message;
            this.CurrentProgress = currentProgress;
            this.MaximumProgress = maximumProgress;
        }
    }

    public class ProgressFailedArgs : ProgressEventArgs
    {
        public Exception Exception { get; private set; }
        public bool IsUserCanceled { get; private set; }

        private ProgressFailedArgs()
            : base(DefMaximum, DefMaximum, String.Empty) { }

        /// <summary>
        /// Overloads are chosen by the argument's static type, so a FailedException held in an
        /// Exception variable goes to the other constructor instead.
        /// </summary>
        public ProgressFailedArgs(FailedException exception)
            : base(DefMaximum, DefMaximum, exception.Message)
        {
            this.Exception = exception;
            this.IsUserCanceled = exception.IsUserCanceled;
        }

        public ProgressFailedArgs(Exception exception)
            : base(DefMaximum, DefMaximum, exception.Message)
        {
            this.Exception = exception;
            // Plain exceptions are never treated as user cancellations.
            this.IsUserCanceled = false;
        }
    }

    public class ProgressRefreshedArgs : ProgressEventArgs
    {
        /// <summary>
        /// Refreshed args report 0 of 0, so they carry a message but no measurable progress.
        /// </summary>
        public ProgressRefreshedArgs(string message)
            : base(0, 0, message) { }
    }
}
