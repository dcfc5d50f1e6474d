using System.Collections.Generic;
using System.ComponentModel;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition
{
    /// <summary>
    /// Where values lie against the partition lines of the two-dimension chart, and the names of
    /// the partition types. The horizontal partition value splits the X axis (a vertical line),
    /// the vertical one the Y axis: A is top right, B top left, C bottom left, D bottom right; with
    /// one line only, the halves BC / AD (left / right) or AB / CD (top / bottom). A value on a
    /// line counts to the right or top side.
    /// </summary>
    public static class PartitionUtils
    {
        public static PartitionAreas GetPointLocatedArea(double horValue, double verValue,
                                                         bool hasHorPartition, double horPartitionValue,
                                                         bool hasVerPartition, double verPartitionValue)
        {
            bool right = horValue >= horPartitionValue;
            bool top = verValue >= verPartitionValue;
            if (hasHorPartition && hasVerPartition)
            {
                if (top)
                {
                    return right ? PartitionAreas.A : PartitionAreas.B;
                }
                return right ? PartitionAreas.D : PartitionAreas.C;
            }
            if (hasHorPartition)
            {
                return right ? PartitionAreas.AD : PartitionAreas.BC;
            }
            if (hasVerPartition)
            {
                return top ? PartitionAreas.AB : PartitionAreas.CD;
            }
            return PartitionAreas.ALL;
        }

        /// <summary>
        /// True when there are keywords, a current partition, and all the keywords lie in one
        /// area, which is returned.
        /// </summary>
        public static bool TryGetKeywordsLocatedArea(IEnumerable<DotDataItem> items, out PartitionAreas area)
        {
            area = PartitionAreas.None;
            double horPartitionValue, verPartitionValue;
            bool hasHor = PartitionManager.Manager.TryGetCurrentHorPartition(out horPartitionValue);
            bool hasVer = PartitionManager.Manager.TryGetCurrentVerPartition(out verPartitionValue);
            if (items == null || (!hasHor && !hasVer))
            {
                return false;
            }
            bool any = false;
            foreach (DotDataItem item in items)
            {
                PartitionAreas itemArea = GetPointLocatedArea(item.HorValue, item.VerValue,
                    hasHor, horPartitionValue, hasVer, verPartitionValue);
                if (!any)
                {
                    area = itemArea;
                    any = true;
                }
                else if (itemArea != area)
                {
                    area = PartitionAreas.None;
                    return false;
                }
            }
            return any;
        }

        /// <summary>
        /// The partition type's name in the current UI language.
        /// </summary>
        public static string GetPartitionTypeName(PartitionType type)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PartitionUtils));
            return resources.GetString("PartitionType." + type) ?? type.ToString();
        }
    }
}
