/*
 * Defines a serializable exception type derived directly from Exception, whose constructors pass a
 * message and an optional inner exception to the base class.
 */
using System;
using System.IO.Compression;
using GarveRel.DataAccess;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    [Serializable]
    public class ReportWorkerStartFailException : Exception
    {
        public ReportWorkerStartFailException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Reuses the inner exception's message as this one's, so innerException must not be null.
        /// </summary>
        public ReportWorkerStartFailException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }

        public ReportWorkerStartFailException(string message)
            : base(message)
        {
        }
    }
}
