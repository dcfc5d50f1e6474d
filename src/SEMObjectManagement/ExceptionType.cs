/*
 * Tells whether an error came from the online service, was another exception, or did not occur.
 */
using System;

namespace GarveRel.SEMObjectManagement
{
    public enum ExceptionType
    {
        None,
        OnlineServiceException,
        Exception
    }
}
