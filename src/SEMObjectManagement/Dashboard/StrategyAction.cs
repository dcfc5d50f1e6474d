using System;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// The strategy hooks of a download run: how to find out that the run was canceled, and how
    /// long to wait between polls for a report.
    /// </summary>
    public class StrategyAction
    {
        /// <summary>
        /// Throws CanceledException when the run was canceled.
        /// </summary>
        public Action CheckCanceledException { get; set; }

        /// <summary>
        /// The next poll wait in milliseconds, from the seed wait and the last wait (0 or less on
        /// the first poll).
        /// </summary>
        public Func<int, int, int> GetWaitTime { get; set; }

        /// <summary>
        /// Runs the cancel check, when one is set.
        /// </summary>
        public void OnCheckCanceledException()
        {
            Action check = CheckCanceledException;
            if (check != null)
            {
                check();
            }
        }
    }
}
