/*
 * Defines the keyword-level idea item; its PhoenixKeyword and OrderItem pair matches what
 * AOKeywordIdea reports, so the idea and its items are classified alike.
 */
using System;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Keyword-level idea item; both type overrides report Keyword.
    /// </summary>
    [Serializable]
    public class AOKeywordIdeaItem : AOIdeaItemBase
    {
        /// <summary>
        /// Passes the id straight to the AOIdeaItemBase constructor and adds no state of its own.
        /// </summary>
        public AOKeywordIdeaItem(long id) : base(id) { }

        #region Override Methods

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixKeyword; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.OrderItem; }
        }

        #endregion
    }
}
