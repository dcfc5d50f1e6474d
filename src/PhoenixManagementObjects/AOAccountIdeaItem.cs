/*
 * Defines the account-level idea item; its type pair matches the one AOAccountIdea reports, so the
 * idea and its items are classified alike.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Account-level idea item; both type overrides report Account.
    /// </summary>
    [Serializable]
    public class AOAccountIdeaItem : AOIdeaItemBase
    {
        /// <summary>
        /// Passes the id straight to the AOIdeaItemBase constructor and adds no state of its own.
        /// </summary>
        public AOAccountIdeaItem(long id) : base(id) { }

        #region Override Methods

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.Account; }
        }

        #endregion
    }
}
