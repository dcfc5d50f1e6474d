/*
 * Builds string keys for comparing ad groups. ComparableString identifies a group by its campaign
 * and group names, each passed through GetTrimLowerString and ended with a newline.
 * UpdatebleString appends the group's settings to that key, so two groups with the same names but
 * different settings give different update keys.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouDuplicateAdGroupManager : DuplicateManagerBase
    {
        public override string ComparableString(SEMObjectBase a)
        {
            // The cast throws InvalidCastException for any object that is not a BeidouAdGroup.
            BeidouAdGroup curAddGroup = (BeidouAdGroup)a;
            if (curAddGroup.Parent != null)
            {
                // The newline after each name keeps the names from running together: campaign "ab"
                // with group "c" gives a different key from campaign "a" with group "bc".
                return BeidouObjectUtils.GetTrimLowerString(curAddGroup.Parent.Name) + System.Environment.NewLine
                    + BeidouObjectUtils.GetTrimLowerString(curAddGroup.Name) + System.Environment.NewLine;
            }
            else
            {
                return BeidouObjectUtils.GetTrimLowerString(curAddGroup.Name) + System.Environment.NewLine;
            }
        }

        public override string UpdatebleString(SEMObjectBase a)
        {
            BeidouAdGroup curAddGroup = (BeidouAdGroup)a;
            // The settings are concatenated with no separators after the newline-ended name part.
            return ComparableString(a) + curAddGroup.DisplayType + curAddGroup.TargetRangeType + curAddGroup.AdGroupTargetType + curAddGroup.Price + BeidouObjectUtils.GetPaused(curAddGroup.Pause);
        }
    }
}
