/*
 * Status values for an online manager, spanning idle, working, waiting, authorizing, cancellation,
 * completion, warnings, failures, timeout and partial finishes.
 */
using System.IO.Compression;

using GarveRel.Beidou;
using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public enum OnlineManagerStatus
    {
        Idle,
        Working,
        WorkCompleted,
        CancelPending,
        Canceled,
        NotNeedWork,
        Waiting,
        Authorizing,
        HasWarning,
        Failed,
        Timeout,
        FinishedWithErrors,
        DownloadChangesFinished
    }
}
