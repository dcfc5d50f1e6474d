using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Progress events for a multi-step process.
    /// </summary>
    public interface IReportStepable
    {
        /// <summary>
        /// Raised when a process starts.
        /// </summary>
        event EventHandler<ProgressStartedArgs> ProcessStarted;
        // Raised when process is changed
        event EventHandler<ProgressChangedArgs> ProcessChanged;
        // Raised when process is ended
        event EventHandler<ProgressEndedArgs> ProcessEnded;
        // Raised when process is failed
        event EventHandler<ProgressFailedArgs> ProcessFailed;
    }
}
