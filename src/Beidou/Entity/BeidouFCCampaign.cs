/*
 * Campaign level of the Beidou bid report tree; it adds nothing to BeidouFCBase except reporting
 * BeidouFCCampaign as its ObjectDetailType.
 */
using System.Xml.Serialization;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 北斗竞价计划层次
    /// </summary>
    public class BeidouFCCampaign : BeidouFCBase
    {
        public override BeidouFCObjectDetailType ObjectDetailType
        {
            get
            {
                return BeidouFCObjectDetailType.BeidouFCCampaign;
            }
        }

        public BeidouFCCampaign() : base() { }
        public BeidouFCCampaign(long id, string name) : base(id, name) { }
    }
}
