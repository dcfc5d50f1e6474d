using System;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Builds the text keys used to decide whether two ad groups are duplicates: the same name
    /// in the same campaign.
    /// </summary>
    public class DuplicatePhoenixAdGroupManager : DuplicateManagerBase
    {
        public override string ComparableString(SEMObjectBase a)
        {
            PhoenixAdGroup adGroup = (PhoenixAdGroup)a;
            // Names are compared without case; each field ends with a newline so neighbouring
            // fields cannot run together into the same key.
            return PhoenixObjectUtils.GetTrimLowerString(adGroup.Parent.Name)
                + Environment.NewLine + PhoenixObjectUtils.GetTrimLowerString(adGroup.Name)
                + Environment.NewLine;
        }

        /// <summary>
        /// The duplicate key plus the bid and the paused state, so two ad groups that differ only
        /// in those count as the same ad group that needs updating.
        /// </summary>
        public override string UpdatebleString(SEMObjectBase a)
        {
            PhoenixAdGroup adGroup = (PhoenixAdGroup)a;
            return this.ComparableString(a)
                + PhoenixObjectUtils.GetAdGroupPrice(adGroup.MaxPrice) + Environment.NewLine
                + PhoenixObjectUtils.GetPaused(adGroup.Pause);
        }
    }
}
