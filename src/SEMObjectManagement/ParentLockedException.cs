/*
 * Defines a serializable exception type derived from ApplicationException, so callers can catch it
 * by type; each constructor forwards its arguments unchanged to the matching base constructor.
 */
using System;
using System.Security.Cryptography.Xml;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.DataAccess;
using GarveRel.Shared;
using System.Security.Cryptography;

namespace GarveRel.SEMObjectManagement
{
    [Serializable]
    public class ParentLockedException : ApplicationException
    {
        public ParentLockedException()
            : base()
        {
        }

        public ParentLockedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying exception as InnerException so the original cause stays available.
        /// </summary>
        public ParentLockedException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

    }

}
