/*
 * Defines the plan-level idea item, a serializable AOIdeaItemBase whose only behavior is returning
 * the fixed PhoenixCampaign and Campaign type values.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Plan-level idea item; both type overrides report Plan.
    /// </summary>
    [Serializable]
    public class AOPlanIdeaItem : AOIdeaItemBase
    {
        /// <summary>
        /// Passes the id straight to the AOIdeaItemBase constructor and adds no state of its own.
        /// </summary>
        public AOPlanIdeaItem(long id) : base(id) { }

        #region Override Methods

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixCampaign; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Campaign; }
        }

        #endregion
    }
}
