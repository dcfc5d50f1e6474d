/*
 * Holds one node of a static interest tree: its id, name, optional parent id, child list and
 * interest type. Assigning a parent node also copies that node's ID into ParentID.
 */
#pragma warning disable 1591
namespace GarveRel.Beidou.Entity
{
    using System.Collections.Generic;

    /// <summary>
    /// 静态兴趣
    /// </summary>
    public class BeidouStaticInterest
    {
        BeidouStaticInterest parentInterest;
        BeidouInterestType interestType;

        public long ID { get; set; }
        public string Name { get; set; }
        public long? ParentID { get; set; }
        public IList<BeidouStaticInterest> Children { get; set; }
        public BeidouStaticInterest ParentInterest
        {
            get { return parentInterest; }
            set
            {
                parentInterest = value;
                // Assigning null clears only the parent link, so ParentID keeps its last value.
                if (parentInterest != null)
                {
                    ParentID = parentInterest.ID;
                }
            }

        }
        public BeidouInterestType InterestType
        {
            get
            {
                return interestType;
            }
            set
            {
                interestType = value;
            }
        }
    }
}
