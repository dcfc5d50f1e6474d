using GarveRel.PhoenixManagementObjects.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The condition lists of the Phoenix filter dialogs: which conditions each object type
    /// offers, all conditions in display order, and the conditions over any text field. Built
    /// once, by FilterHelper.
    /// </summary>
    public class FilterObjects
    {
        public FilterObjects()
        {
            this.ConditionType = new PhoenixConditionType();
            this.FilterConditionCollection = new PhoenixConditionCollectionManager();
            this.AnyTextFieldConditionCollection = new PhoenixAnyTextFieldConditionCollectionManager();
        }

        public PhoenixConditionType ConditionType { get; private set; }

        public PhoenixConditionCollectionManager FilterConditionCollection { get; private set; }

        public PhoenixAnyTextFieldConditionCollectionManager AnyTextFieldConditionCollection { get; private set; }
    }
}
