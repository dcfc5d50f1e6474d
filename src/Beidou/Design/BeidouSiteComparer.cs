/*
 * Compares BeidouSite values by URL alone with ordinal string equality; a null site and one with a
 * null URL count as equal.
 */
using System.Collections.Generic;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design
{
    public class BeidouSiteComparer : IEqualityComparer<BeidouSite>
    {
        #region IEqualityComparer<BeidouSite> 成员

        public bool Equals(BeidouSite x, BeidouSite y)
        {
            if (x == null || x.URL == null)
            {
                return y == null || y.URL == null;
            }
            return y != null && x.URL == y.URL;
        }

        public int GetHashCode(BeidouSite obj)
        {
            if (obj == null || obj.URL == null)
            {
                // Both null cases hash to 0, matching Equals.
                return 0;
            }
            return obj.URL.GetHashCode();
        }

        #endregion
    }
}
