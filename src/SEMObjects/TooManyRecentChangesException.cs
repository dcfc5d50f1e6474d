/*
 * Serializable exception built from a message alone; it carries no other data.
 */
using System;

namespace GarveRel.SEMObjects
{
    [Serializable]
    public class TooManyRecentChangesException : Exception
    {
        public TooManyRecentChangesException(string message) : base(message) { }
    }
}
