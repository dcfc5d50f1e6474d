/*
 * Filter pairs a set of ConditionObject entries with an ID and an optional object type. Equality
 * and hashing use only the ID. When no name has been set, the display name is computed from the
 * conditions by BeidouColumnFilterUtil.GetFilterName. AdvancedFilter fixes the ID at 1 and derives
 * an AffectStatus from its two availability flags and its template type.
 */
using System.Collections;
using System.Collections.Generic;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class Filter
    {
        private string name = "";

        public Filter()
        {

        }

        public Filter(IEnumerable<ConditionObject> conditions, int id, SEMObjectType type)
        {
            Conditions = conditions;
            ID = id;
            ObjectType = type;
        }

        public IEnumerable<ConditionObject> Conditions { get; set; }

        public int ID { get; set; }

        public virtual string Name
        {
            // A null or empty name falls back to a label built from the first condition,
            // recomputed on every read; assigning an empty string brings the fallback back.
            get { return string.IsNullOrEmpty(name) ? BeidouColumnFilterUtil.GetFilterName(Conditions) : name; }
            set { name = value; }
        }

        public SEMObjectType? ObjectType { get; set; }

        /// <summary>
        /// Because only ID is compared, two filters with different conditions but the same ID are
        /// equal. Every AdvancedFilter has ID 1, so they all compare equal to each other and to any
        /// Filter with ID 1.
        /// </summary>
        public override bool Equals(object obj)
        {
            var filter = obj as Filter;
            if (filter == null)
                return false;

            return filter.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }
    }

    public class AdvancedFilter : Filter
    {
        FilterTemplateType advanceFilterType;

        FilterAffectStatus advanceFilterStatus;

        bool hasAvailable;

        bool hasUnAvailable;
        public AdvancedFilter()
        {
            ID = 1;
        }

        public AdvancedFilter(IEnumerable<ConditionObject> conditions, SEMObjectType type)
            : base(conditions, 1, type)
        {
        }


        public FilterTemplateType TemplateType
        {
            get
            {
                return this.advanceFilterType;
            }
            set { advanceFilterType = value; }
        }

        public FilterAffectStatus AffectStatus
        {
            get
            {
                // Worked cases: with both flags true, the result is Effective only for
                // RecommendAll and PartEffect otherwise. With HasAvailable false, it is Effective
                // only for RecommendKeyword and NotEffect otherwise. With HasAvailable true and
                // HasUnAvailable false, it stays Effective.
                advanceFilterStatus = FilterAffectStatus.Effective;
                if (hasAvailable && hasUnAvailable)
                {
                    if (advanceFilterType == FilterTemplateType.RecommendAll)
                    {
                        advanceFilterStatus = FilterAffectStatus.Effective;
                    }
                    else
                    {
                        advanceFilterStatus = FilterAffectStatus.PartEffect;
                    }
                }
                else if (!hasAvailable)
                {
                    if (advanceFilterType == FilterTemplateType.RecommendKeyword)
                    {
                        advanceFilterStatus = FilterAffectStatus.Effective;
                    }
                    else
                    {
                        advanceFilterStatus = FilterAffectStatus.NotEffect;
                    }
                }
                return advanceFilterStatus;
            }
        }

        public bool HasAvailable
        {
            get
            {
                return hasAvailable;
            }
            set { hasAvailable = value; }
        }

        public bool HasUnAvailable
        {
            get
            {
                return hasUnAvailable;
            }
            set { hasUnAvailable = value; }
        }
    }
}
