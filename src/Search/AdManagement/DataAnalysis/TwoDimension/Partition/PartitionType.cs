/*
 * Lists three partition choices, numbered 0 to 2: Average, Median, Custom.
 */
namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition
{
    public enum PartitionType
    {
        Average, Median, Custom
    }
}
