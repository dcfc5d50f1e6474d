/*
 * Unit level of the Beidou bid report tree; it only reports BeidouFCUnit as its ObjectDetailType
 * and reuses BeidouFCBase's constructors.
 */
using System.Xml.Serialization;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 北斗竞价单元层次
    /// </summary>
    public class BeidouFCUnit : BeidouFCBase
    {
        public override BeidouFCObjectDetailType ObjectDetailType
        {
            get
            {
                return BeidouFCObjectDetailType.BeidouFCUnit;
            }
        }

        public BeidouFCUnit() : base() { }
        public BeidouFCUnit(long id, string name) : base(id, name) { }
    }
}
