/*
 * Filters and labels ad-group-level suggestions. DisplayText fills the ID's template with the item
 * count. IsSatisfiedForDisplay keeps the items that pass the base filter. For ID 108 it keeps only
 * those whose ad group is paused or has no pause flag, and for ID 302 it keeps all of them. It
 * then returns a CopyTo copy holding the kept items.
 */
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOUnitIdea : AOIdeaBase
    {
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        public override SEMObjectType ObjectType
        {
            get { return SEMObjectType.AdGroup; }
        }

        public override string DisplayText
        {
            get
            {
                return string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(this.ID), this.DataItems.Count);
            }
        }

        public override bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea)
        {
            idea = null;
            // No items, or a filter aimed at another detail type, gives false with idea left null.
            if (this.DataItems == null || this.DataItems.Count == 0)
            {
                return false;
            }
            if (filter.ObjectDetailType.HasValue && filter.ObjectDetailType != SEMObjectDetailType.Unknown && filter.ObjectDetailType != SEMObjectDetailType.PhoenixAdGroup)
            {
                return false;
            }
            List<AOIdeaItemBase> filteredItems = new List<AOIdeaItemBase>();
            foreach (var item in this.DataItems)
            {
                bool needShow = IsAOIdeaItemForShow(filter, item);
                if (needShow)
                {
                    var target = item.Target; //AdGroup
                    // Only IDs 108 and 302 add items; any other ID ends with an empty list and
                    // false.
                    if (this.ID == 108 && NeedModifyPause(target as PhoenixAdGroup, item))
                    {
                        
                        filteredItems.Add(item);
                    }
                    if (this.ID == 302)
                    {
                        filteredItems.Add(item);
                    }
                }
            }
            if (filteredItems.Count == 0)
            {
                return false;
            }
            idea = CopyTo(new AOUnitIdea());
            idea.DataItems.AddRange(filteredItems);
            return true;
        }

        /// <summary>
        /// Same rule as the campaign version: a paused ad group, or one with an unset flag, counts
        /// as needing a change.
        /// </summary>
        private bool NeedModifyPause(PhoenixAdGroup source, AOIdeaItemBase item)
        {
            if(!source.Pause.HasValue)
                return true;
            return source.Pause.Value;
        }
    }
}
