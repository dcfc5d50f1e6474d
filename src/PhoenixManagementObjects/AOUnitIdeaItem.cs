/*
 * An idea item for an ad group, identified by the id passed to the base constructor, that reports
 * the PhoenixAdGroup detail type and the AdGroup object type.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOUnitIdeaItem : AOIdeaItemBase
    {
        public AOUnitIdeaItem(long id) : base(id) { }

        #region Override Methods

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.AdGroup; }
        }

        #endregion
    }
}
