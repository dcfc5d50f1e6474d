/*
 * A keyword-level idea whose display text is a template from AOIdeaDisplayMappings filled with a
 * count chosen by idea ID. Whether it is shown is delegated to its IdeaShowStrategy.
 */
using System;
using System.Linq;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOKeywordIdea : AOIdeaBase
    {
        #region Override Methods

        public override string DisplayText
        {
            get
            {
                // IDs 107 and 109 count distinct plan names or unit names among the data items;
                // for example, five keywords spread over two plans give 2.
                if (base.ID == 107)
                    return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), base.DataItems.GroupBy(x => (string)x.Properties["planname"]).Count());
                if (base.ID == 109)
                    return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), base.DataItems.GroupBy(x => (string)x.Properties["unitname"]).Count());
                if (base.ID == 303)
                {
                    // ID 303 chooses template 3031 or 3032 by star type and shows the item count.
                    // Any other star type gives empty text.
                    string startype = base.Properties["startype"];
                    if (startype == "1")
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(3031), base.DataItems.Count);
                    if (startype == "2")
                        return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(3032), base.DataItems.Count);
                    return string.Empty;
                }
                if (base.ID == 301)
                    return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), base.Properties["count"]);
                // Every other ID shows the number of data items.
                return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(base.ID), base.DataItems.Count);
            }
        }

        public override bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea)
        {
            // With no strategy set, the idea is hidden and the out idea is null.
            if (IdeaShowStrategy == null)
            {
                idea = null;
                return false;
            }
            return IdeaShowStrategy.IsSatisfiedForDisplay(this, filter, out idea);
        }

        /// <summary>
        /// to congigure the idea item detail type
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixKeyword; }
        }

        /// <summary>
        /// to configure the idea item type
        /// </summary>
        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.OrderItem; }
        }

        #endregion
    }
}
