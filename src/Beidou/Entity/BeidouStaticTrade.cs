/*
 * Holds one node of a static trade tree. Assigning a non-null ParentTrade copies its ID into
 * ParentID, while assigning null leaves ParentID unchanged.
 */
#pragma warning disable 1591
namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 静态行业
    /// </summary>
    public class BeidouStaticTrade
    {
        BeidouStaticTrade parentTrade;
        public long ID { get; set; }
        public string Name { get; set; }
        public long? ParentID { get; set; }
        public BeidouStaticTrade ParentTrade
        {
            get { return parentTrade; }
            set
            {
                parentTrade = value;
                if (parentTrade != null)
                {
                    ParentID = parentTrade.ID;
                }
            }

        }
    }
}
