/*
 * Plain data point for the two-dimensional analysis: a name, horizontal and vertical values, a
 * selection flag, the linked object and an expression value.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// 二维数据分析方法中坐标数据点
    /// </summary>
    public sealed class DotDataItem
    {
        public string Name { get; set; }

        public double HorValue { get; set; }

        public double VerValue { get; set; }

        public bool IsSelected { get; set; }

        public SEMObjectBase Obj { get; set; }

        public double Expression { get; set; }
        }
}
