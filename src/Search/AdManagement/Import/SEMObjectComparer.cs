using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Import
{
    /// <summary>
    /// Treats two objects as the same parent when they have the same detail type and ID, even
    /// when they are different instances; the hash is the one SEMObjectBase itself uses.
    /// </summary>
    public class SEMObjectComparer : IEqualityComparer<SEMObjectBase>
    {
        public bool Equals(SEMObjectBase x, SEMObjectBase y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.ObjectDetailType == y.ObjectDetailType && x.ID == y.ID;
        }

        public int GetHashCode(SEMObjectBase obj)
        {
            return obj == null ? 0 : SEMObjectBase.GetSEMObjectHashCode(obj.ID, obj.ObjectDetailType);
        }
    }
}
