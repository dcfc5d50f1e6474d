using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Check-box column filter for a column with a fixed set of values (statuses, match types):
    /// one box for each value the column's value type offers, in that order.
    /// </summary>
    public class ColumnFilterEnumControl : ColumnFilterCommonCheckBoxControl
    {
        public ColumnFilterEnumControl(PhoenixConditionObject phoenixCondition, int phoenixCondtionIndex, IEnumerable<ConditionObject> conditionObject)
            : base(phoenixCondition, phoenixCondtionIndex, conditionObject)
        {
        }

        /// <summary>
        /// Runs from the base constructor, so it reads only the condition, which the base sets
        /// first.
        /// </summary>
        protected override IEnumerable<CheckBox> CreateAllCheckBoxes()
        {
            IEnumerable<ObjectBase> values = ColumnFilterUtil.GetCollectionByValueType(this.phoenixCondition.ValueObject.ValueType);
            if (values == null)
                return null;
            List<CheckBox> boxes = new List<CheckBox>();
            foreach (ObjectBase value in values)
            {
                boxes.Add(new CheckBox()
                {
                    Tag = value.Value,
                    Text = value.Name,
                    AutoSize = true,
                    AccessibleName = value.Name
                });
            }
            return boxes;
        }
    }
}
