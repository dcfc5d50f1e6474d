using GarveRel.PhoenixManagementObjects.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The condition lists of the Phoenix filter dialogs: which conditions each object type
    /// offers, all conditions in display order, the conditions over any text field and over the
    /// sublinks, and the operators and values offered. Built once, by FilterHelper.
    /// </summary>
    public class FilterObjects
    {
        public FilterObjects()
        {
            this.ConditionType = new PhoenixConditionType();
            this.FilterConditionCollection = new PhoenixConditionCollectionManager();
            this.AnyTextFieldConditionCollection = new PhoenixAnyTextFieldConditionCollectionManager();
            this.SublinkConditionCollection = new PhoenixSublinkConditionCollectionManager();
            this.OperatorType = new PhoenixOperatorTypeCollection();
            this.ValueType = new PhoenixValueTypeCollection();
        }

        public PhoenixConditionType ConditionType { get; private set; }

        public PhoenixConditionCollectionManager FilterConditionCollection { get; private set; }

        public PhoenixAnyTextFieldConditionCollectionManager AnyTextFieldConditionCollection { get; private set; }

        public PhoenixSublinkConditionCollectionManager SublinkConditionCollection { get; private set; }

        public PhoenixOperatorTypeCollection OperatorType { get; private set; }

        public PhoenixValueTypeCollection ValueType { get; private set; }

        /// <summary>
        /// Whether the values of a list condition on this property are kept as they are (the
        /// editing status and the pause state) rather than read as numbers.
        /// </summary>
        public bool IsStatusProperty(string propertyName)
        {
            return propertyName == PhoenixFieldObject.EditingStatus.Value
                || propertyName == PhoenixFieldObject.Paused.Value;
        }
    }
}
