/*
 * Serializable exception whose message always comes from the ReportWorkerConcurrency resource
 * string.
 */
using System;

namespace GarveRel.SEMObjectManagement
{
    [Serializable()]
    public class ReportWorkerConcurrencyException : Exception
    {
        public ReportWorkerConcurrencyException()
            : base(SR.ReportWorkerConcurrency)
        {
        }
    }
}
