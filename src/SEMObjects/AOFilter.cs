/*
 * Carries the display criteria that AOIdeaBase.IsSatisfiedForDisplay and IsAOIdeaItemForShow
 * receive: a package type that defaults to ExpandBusiness, an optional object list, an optional
 * detail type and an optional ID.
 */
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public class AOFilter 
    {
        private AOPackageType packageType = AOPackageType.ExpandBusiness;

        public SEMObjectBase Parent { get; set; }

        public AOPackageType PackageType { get { return packageType; } set { packageType = value; } }

        //不选择ID则为空
        public List<SEMObjectBase> SelectedObjects { get; set; }

        public SEMObjectDetailType? ObjectDetailType { get; set; }

        public int? SpecificID { get; set; }
    }
}
