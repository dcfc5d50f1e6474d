/*
 * Flags for four areas, each a single bit, so areas combine by OR; ALL is 0x0F and None is 0.
 */
namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition
{
    [System.Flags]
    public enum PartitionAreas
    {
        None = 0x00,
        A = 0x0001,
        B = 0x0002,
        C = 0x0004,
        D = 0x0008,
        ALL = A | B | C | D,
        AB = A | B,
        CD = C | D,
        BC = B | C,
        AD = A | D
    }
}
