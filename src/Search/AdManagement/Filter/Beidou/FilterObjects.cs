using GarveRel.Beidou.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// The condition, operator and value lists of the Beidou filter dialogs: which properties
    /// each object type offers, all conditions, those over any text, the operators of each
    /// operator type and the values of each listed value type. Built once, by BeidouFilterHelper.
    /// </summary>
    public class FilterObjects
    {
        public FilterObjects()
        {
            this.ConditionType = new BeidouConditionType();
            this.FilterConditionCollection = new BeidouConditionCollectionManager();
            this.AnyTextFieldConditionCollection = new BeidouAnyTextFieldConditionCollectionManager();
            this.OperatorType = new BeidouOperatorTypeCollection();
            this.ValueType = new BeidouValueTypeCollection();
        }

        public BeidouConditionType ConditionType { get; private set; }

        public BeidouConditionCollectionManager FilterConditionCollection { get; private set; }

        public BeidouAnyTextFieldConditionCollectionManager AnyTextFieldConditionCollection { get; private set; }

        public BeidouOperatorTypeCollection OperatorType { get; private set; }

        public BeidouValueTypeCollection ValueType { get; private set; }

        /// <summary>
        /// Whether the values of a list condition on this property are kept as they are (the
        /// editing status, the pause state and the image size) rather than read as numbers.
        /// </summary>
        public bool IsStatusProperty(string propertyName)
        {
            return propertyName == BeidouFieldObject.EditingStatus.Value
                || propertyName == BeidouFieldObject.Paused.Value
                || propertyName == BeidouFieldObject.ImageCreativeSize.Value
                || propertyName == BeidouFieldObject.AdGroupDisplayType.Value
                || propertyName == BeidouFieldObject.AdGroupExcludeGenderType.Value
                || propertyName == BeidouFieldObject.AdGroupTargetType.Value;
        }
    }
}
