/*
 * Computes and keeps split values that divide a two-axis dot chart, one horizontal and one
 * vertical value for each partition type. CalcIndicatorPartition records the min–max range of each
 * axis and stores the average and median splits. SetCustomPartitionValue stores the custom pair.
 * The TryGetCurrent methods return the split for the selected type only if it lies strictly inside
 * the last computed range. One static instance is shared through Manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;
using GarveRel.Search.AdManagement.EditorChart.ChartUtils;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public class PartitionManager
    {
        /// <summary>
        /// Split value for each partition type; an entry appears only once that type has been
        /// computed or set.
        /// </summary>
        private Dictionary<PartitionType, double?> _dictHorPartition = new Dictionary<PartitionType, double?>();
        private Dictionary<PartitionType, double?> _dictVerPartition = new Dictionary<PartitionType, double?>();
        /// <summary>
        /// Until SwitchPartitionType is called this holds the enum's default value.
        /// </summary>
        private PartitionType _currentPartitionType;
        /// <summary>
        /// Full range of the items from the last calculation; both start at 0 to 0, so every split
        /// is rejected before the first calculation.
        /// </summary>
        private AxisRange _allHorRange = new AxisRange(0, 0);
        private AxisRange _allVerRange = new AxisRange(0, 0);

        public PartitionManager()
        {
            

        }

        public static PartitionManager Manager
        {
            get { return _manager; }
        }
        private static PartitionManager _manager = new PartitionManager();

        public AxisRange AllHorRange
        {
            get
            {
                return _allHorRange;
            }
        }

        public AxisRange AllVerRange
        {
            get
            {
                return _allVerRange;
            }
        }

        private void InitPartitionType()
        {
            _currentPartitionType = PartitionType.Average;
        }

        public PartitionType CurrentPartitionType
        {
            get { return _currentPartitionType; }
        }

        public void SwitchPartitionType(PartitionType partitionType)
        {
            if (partitionType != _currentPartitionType)
            {
                _currentPartitionType = partitionType;
            }
        }

        /// <summary>
        /// Adds the value or replaces the existing one for the type.
        /// </summary>
        private static void SetPartition(Dictionary<PartitionType, double?> dictPartition, PartitionType type, double? value)
        {
            if (dictPartition.ContainsKey(type))
            {
                dictPartition[type] = value;
            }
            else
            {
                dictPartition.Add(type, value);
            }
        }

        /// <summary>
        /// Treats a missing entry and a null entry alike: false with value 0.
        /// </summary>
        private static bool TryGetPartition(Dictionary<PartitionType, double?> dictPartition, PartitionType type, out double value)
        {
            if (
                dictPartition.ContainsKey(type)
                &&
                dictPartition[type] != null
                )
            {
                value = dictPartition[type].Value;
                return true;
            }
            value = 0;
            return false;
        }

        private static bool TryGetAvailablePartitionValue(Dictionary<PartitionType, double?> dictPartition, AxisRange limitRange, PartitionType type, out double value)
        {
            if (TryGetPartition(dictPartition, type, out value))
            {
                // Bounds are exclusive: for a range of 0 to 10, a split of 5 is used but 0 or 10
                // is rejected. This means no split is returned when all items share one value.
                if (value > limitRange.Min + double.Epsilon && value < limitRange.Max - double.Epsilon)
                {
                    return true;
                }
            }
            value = 0;
            return false;
        }

        public bool TryGetCurrentHorPartition(out double value)
        {
            return TryGetAvailablePartitionValue(_dictHorPartition, _allHorRange, CurrentPartitionType, out value);
        }

        public bool TryGetCurrentVerPartition(out double value)
        {
            return TryGetAvailablePartitionValue(_dictVerPartition, _allVerRange, CurrentPartitionType, out value);
        }

        /// <summary>
        /// The axis ranges are refreshed even when there are no items, and they reset to 0 to 0 in
        /// that case. The average and median entries keep their earlier values.
        /// </summary>
        public void CalcIndicatorPartition(IEnumerable<DotDataItem> allItems)
        {
            //计算全范围坐标轴
            this.CalcAllElementAxisRange(allItems);

            //计算分割值

            int itemCount = allItems.Count();
            if (allItems != null && itemCount > 0)
            {
                //平均值-左右
                double avgHorPartition = allItems.Average(x => x.HorValue);
                SetPartition(_dictHorPartition, PartitionType.Average, avgHorPartition);
                //平均值-上下
                double avgVerPartition = allItems.Average(x => x.VerValue);
                SetPartition(_dictVerPartition, PartitionType.Average, avgVerPartition);

                //中位数-左右
                double medianHorPartition = allItems.OrderBy(x => x.HorValue).ElementAt(itemCount / 2).HorValue;
                SetPartition(_dictHorPartition, PartitionType.Median, medianHorPartition);
                //中位数-上下
                double medianVerPartition = allItems.OrderBy(x => x.VerValue).ElementAt(itemCount / 2).VerValue;
                SetPartition(_dictVerPartition, PartitionType.Median, medianVerPartition);
            }
        }

        /// <summary>
        /// Custom values are stored without checking them against the axis ranges; that check
        /// happens when they are read.
        /// </summary>
        public void SetCustomPartitionValue(double horPartitionValue, double verPartitionValue)
        {
            SetPartition(_dictHorPartition, PartitionType.Custom, horPartitionValue);
            SetPartition(_dictVerPartition, PartitionType.Custom, verPartitionValue);
        }

        /// <summary>
        /// Stores the smallest and largest value on each axis so that later split reads can reject
        /// values on or outside the edges.
        /// </summary>
        private void CalcAllElementAxisRange(IEnumerable<DotDataItem> allItems)
        {
            if (allItems.Count() > 0)
            {
                _allHorRange.SetRange(allItems.Min(x => x.HorValue), allItems.Max(x => x.HorValue));
                _allVerRange.SetRange(allItems.Min(x => x.VerValue), allItems.Max(x => x.VerValue));
            }
            else
            {
                _allHorRange.SetRange(0, 0);
                _allVerRange.SetRange(0, 0);
            }
        }
    }
}
