using System;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// One condition of a Phoenix filter: which kind of value it tests, the property (field) it
    /// reads, the comparison, and the value entered.
    /// Saved with the user's filter templates.
    /// </summary>
    [Serializable]
    public sealed class ConditionObject
    {
        public ValueObjectType ValueObjectType { get; set; }

        /// <summary>
        /// The field name; null for conditions over any text field or sublinks.
        /// </summary>
        public string PropertyName { get; set; }

        public FilterComparer Operator { get; set; }

        public object Value { get; set; }
    }
}
