/*
 * Holds two compile-time limits, 20 and 100; const values are built into each caller when it is
 * compiled.
 */
using System;

namespace GarveRel.PhoenixManagementObjects.Estimate
{
    public static class EstimateConstants
    {
        public const Int32 MaximumEstimateNumber = 20;
        public const Int32 MaximumEditNumber = 100;
    }
}
