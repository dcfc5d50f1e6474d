/*
 * Parameterless exception carrying no message, marked serializable.
 */
using System;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    [Serializable]
    class NullPerformanceException : Exception
    {
        public NullPerformanceException()
        {
        }
    }
}
