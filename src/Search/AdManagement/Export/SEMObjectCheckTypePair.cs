/*
 * Pairs an object derived from SEMObjectBase with a check value of any type; the constructor only
 * stores both arguments, and both stay settable.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    public class SEMObjectCheckTypePair<TSEMObject, TCheckType>
        where TSEMObject : SEMObjectBase
    {
        public TSEMObject SEMObject { get; set; }

        public TCheckType CheckType { get; set; }

        public SEMObjectCheckTypePair(TSEMObject SEMObject, TCheckType CheckType)
        {
            this.SEMObject = SEMObject;
            this.CheckType = CheckType;
        }
    }
}
