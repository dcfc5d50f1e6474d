using System.Collections.Generic;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Manager
{
    /// <summary>
    /// Tells duplicates among Beidou targeting objects about to be copied: two trades are the same
    /// when they name the same trade (TradeID), two interests or excluded interests when they
    /// name the same interest (InterestID), whatever ad group they hang under. Other objects are
    /// the same when they are of the same detail type and id.
    /// </summary>
    public class BeidouSemComparer : IEqualityComparer<SEMObjectBase>
    {
        /// <summary>
        /// detailType is the detail type of the copy; the objects' own types decide what is
        /// compared, so it changes nothing.
        /// </summary>
        public BeidouSemComparer(SEMObjectDetailType detailType)
        {
        }

        public bool Equals(SEMObjectBase x, SEMObjectBase y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return GetKey(x).Equals(GetKey(y));
        }

        public int GetHashCode(SEMObjectBase obj)
        {
            return obj == null ? 0 : GetKey(obj).GetHashCode();
        }

        private static KeyValuePair<string, long> GetKey(SEMObjectBase obj)
        {
            var trade = obj as BeidouTrade;
            if (trade != null)
            {
                return new KeyValuePair<string, long>("Trade", trade.TradeID);
            }
            var interest = obj as BeidouInterest;
            if (interest != null)
            {
                return new KeyValuePair<string, long>("Interest", interest.InterestID);
            }
            var excludeInterest = obj as BeidouExcludeInterest;
            if (excludeInterest != null)
            {
                return new KeyValuePair<string, long>("ExcludeInterest", excludeInterest.InterestID);
            }
            return new KeyValuePair<string, long>(obj.ObjectDetailType.ToString(), obj.ID);
        }
    }
}
