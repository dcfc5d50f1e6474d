/*
 * Static helpers that link Beidou filter descriptors to the shared lookup tables in
 * BeidouFilterHelper.FilterObjects, and that turn user input into ConditionObject lists.
 * Conditions are found by ID. Operators are found by the attribute's operator type and the
 * comparer, and option lists by ValueObjectType. BuildNumericCondition turns a min/max pair into
 * either one equality condition or up to two bound conditions. GetFilterName reads the first
 * condition of a list back into a display label. The culture-change subscribe and unsubscribe
 * methods share one static handler, so they should be called in matching pairs.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Beidou.Entity;
using GarveRel.DataAccess;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using GarveRel.Shared.Extension;
using System;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement;
using System.Text;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    internal class BeidouColumnFilterUtil
    {
        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        public static void SubscribeCultureChangedEvent()
        {
            // Each call adds another registration of the same handler, so subscribing repeatedly
            // without unsubscribing makes the handler run once per subscription.
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {


        }

        #region Init

        public static void Init()
        {
        }

        #endregion

        public static BeidouConditionObject GetConditionObject(int index)
        {
            // Returns null when no condition in the shared collection has this ID; if several
            // share it, the first in collection order wins.
            var obj = BeidouFilterHelper.FilterObjects.FilterConditionCollection.Collection.FirstOrDefault(x => x.ID == index);
            return obj;
        }

        public static int GetConditionIndex(BeidouConditionObject condtion)
        {
            // The index is just the condition's ID, so this is the inverse of GetConditionObject;
            // a null condition throws NullReferenceException.
            var index = condtion.ID;
            return index;
        }

        public static ObjectBase GetOperatorByFilterComparer(BeidouConditionObject condition, FilterComparer filterComparer)
        {
            // The attribute's operator type selects which operator list to search. Each entry's
            // Value is cast to FilterComparer and compared, and the first match is returned. The
            // result is null when nothing matches or when the type has no list.
            switch (condition.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.ListProperty.FirstOrDefault(oper => (FilterComparer)oper.Value == filterComparer);
                case OperatorType.NumericProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.NumericProperty.FirstOrDefault(oper => (FilterComparer)oper.Value == filterComparer);
                case OperatorType.TextProperty:
                    return BeidouFilterHelper.FilterObjects.OperatorType.TextProperty.FirstOrDefault(oper => (FilterComparer)oper.Value == filterComparer);
                default:
                    return null;
            }
        }

        public static IEnumerable<ObjectBase> GetCollectionByValueType(ValueObjectType type)
        {
            // Maps each value type to its prebuilt option list; types without a list give null, so
            // callers must check. ImageCreativeSize maps to the extended size list, not a list of
            // the same name.
            switch (type)
            {
                case ValueObjectType.CreativeStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.CreativeStatus;
                case ValueObjectType.AdGroupDisplayType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupDisplayType;
                case ValueObjectType.AdGroupExcludeGenderType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupExcludeGenderType;
                case ValueObjectType.AdGroupTargetRangeType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupTargetRangeType;
                case ValueObjectType.AdGroupTargetType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupTargetType;
                case ValueObjectType.EditingStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.EditingStatus;
                case ValueObjectType.ValidationStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.ValidationStatus;
                case ValueObjectType.Paused:
                    return BeidouFilterHelper.FilterObjects.ValueType.Paused;
                case ValueObjectType.CampaignStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.CampaignStatus;
                case ValueObjectType.AdGroupStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupStatus;
                case ValueObjectType.QTWordDisplayStatus:
                    return BeidouFilterHelper.FilterObjects.ValueType.QTWordDisplayStatus;
                case ValueObjectType.ImageCreativeSize:
                    return BeidouFilterHelper.FilterObjects.ValueType.ExtendImageCreativeSize;
                case ValueObjectType.CampaignSchedule:
                    return BeidouFilterHelper.FilterObjects.ValueType.CampaignSchedule;
                case ValueObjectType.CampaignDevice:
                    return BeidouFilterHelper.FilterObjects.ValueType.CampaignDevice;
                case ValueObjectType.CampaignMobileDevice:
                    return BeidouFilterHelper.FilterObjects.ValueType.CampaignMobileDevice;
                case ValueObjectType.AdGroupRegion:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdgroupRegion;
                case ValueObjectType.AdGroupInterest:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdgroupInterest;
                case ValueObjectType.WordCreativeImg:
                    return BeidouFilterHelper.FilterObjects.ValueType.WordCreativeImg;
                default:
                    return null;
            }
        }

        public static List<KeyValuePair<ObjectBase, List<ObjectBase>>> GetKVListByValueType(ValueObjectType type)
        {
            // Only AdGroupTargetType has a key/value list that pairs a parent option with its
            // child options; every other type returns null.
            switch (type)
            {
                case ValueObjectType.AdGroupTargetType:
                    return BeidouFilterHelper.FilterObjects.ValueType.AdGroupTargetTypeKVList;
                default:
                    return null;
            }
        }

        public static IEnumerable<ConditionObject> BuildNumericCondition(BeidouConditionObject condition, object minValue,
           object maxValue)
        {
            var collect = new List<ConditionObject>();
            // Bounds are compared by their string form, so a boxed 10 and "10" count as equal.
            // Example: min 10 and max 10 give a single condition "Equal 10" instead of a range.
            if (minValue != null && maxValue != null && minValue.ToString() == maxValue.ToString())
            {
                var conditionObject = new ConditionObject
                {
                    ValueObjectType = condition.ValueObject.ValueType,
                    PropertyName = condition.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = minValue
                };
                collect.Add(conditionObject);
                return collect;
            }

            // Otherwise each bound that is present adds its own condition. Min 10 with max null
            // gives only "BiggerEqual 10". Min 10 with max 20 gives "BiggerEqual 10" followed by
            // "LessEqual 20". Both null yield an empty list.
            if (minValue != null)
            {
                var conditionObject = new ConditionObject
                {
                    ValueObjectType = condition.ValueObject.ValueType,
                    PropertyName = condition.FieldObject.Value,
                    Operator = FilterComparer.BiggerEqual,
                    Value = minValue
                };
                collect.Add(conditionObject);
            }
            if (maxValue != null)
            {
                var conditionObject = new ConditionObject
               {
                   ValueObjectType = condition.ValueObject.ValueType,
                   PropertyName = condition.FieldObject.Value,
                   Operator = FilterComparer.LessEqual,
                   Value = maxValue
               };
                collect.Add(conditionObject);
            }

            return collect;
        }

        public static string GetFilterName(IEnumerable<ConditionObject> elements)
        {
            // Only the first condition is read, and its Value must be a List<object>; anything
            // else produces an empty name.
            if (elements == null)
                return string.Empty;

            var element = elements.FirstOrDefault();
            if (element == null)
                return string.Empty;

            var objType = element.ValueObjectType;
            var conditionList = element.Value as List<object>;
            if (conditionList == null)
                return string.Empty;

            StringBuilder itemName = new StringBuilder();
            StringBuilder childName = new StringBuilder();
            // Value types other than the three handled below fall through and leave an empty
            // string.
            switch (objType)
            {
                case ValueObjectType.AdGroupTargetType:
                    childName.Append("(");
                    itemName.Append("行为：");
                    foreach (var condition in conditionList)
                    {
                        var value = condition.ToString();
                        // Entries containing '-' are split into parts, and empty parts are
                        // dropped. Each part that resolves to a target query type is replaced by
                        // that type's display text. Every part is then added to the bracketed
                        // child list with a trailing separator, so "a-b" adds two items.
                        if (value.Contains("-"))
                        {
                            var valueArray = value.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                            if (valueArray != null && valueArray.Length > 0)
                            {
                                valueArray.ToList().ForEach(x =>
                                    {
                                        var newType = BeidouObjectUtils.GetTargetQueryInfoType(x);
                                        if (newType.HasValue)
                                            x = BeidouObjectUtils.GetTargetQueryInfoType(newType.Value);
                                        childName.Append(x).Append("、");
                                    });
                            }
                        }
                        else
                        {
                            // Entries without '-' are read as English target-type names,
                            // translated to display text and followed by a comma.
                            var targetInfoType = BeidouObjectUtils.GetTargetInfoTypeFromTypeName_En(value);
                            itemName.Append(BeidouObjectUtils.GetTargetInfoType(targetInfoType)).Append(",");
                        }
                    }

                    // childName starts with "(", so a length above 1 means at least one query part
                    // was added. The last separator is swapped for ")", and the group is appended
                    // after the query type's display text.
                    if (childName.Length > 1)
                    {
                        childName.Remove(childName.Length - 1, 1);
                        childName.Append(")");
                        itemName.Append(BeidouObjectUtils.GetTargetInfoType(AdgroupTargetInfoType.Query))
                            .Append(childName.ToString()).Append(",");
                    }
                    // Drops the single trailing character left after the last appended item.
                    itemName.Remove(itemName.Length - 1, 1);
                    // For target types the exact-match suffix depends on the Equal operator,
                    // whereas display types below use the PreciseMatch flag.
                    if (element.Operator == FilterComparer.Equal)
                    {
                        itemName.Append(",精确匹配");
                    }
                    break;
                case ValueObjectType.CampaignSchedule:
                    itemName.Append("投放日程：");
                    var schedule = conditionList.FirstOrDefault();
                    // Only the first value is used: a string form of "1" passes true to the
                    // schedule text lookup, and anything else passes false.
                    if (schedule != null)
                        itemName.Append(BeidouObjectUtils.GetScheduleDisplayText(schedule.ToString().Equals("1")));
                    break;
                case ValueObjectType.AdGroupDisplayType:
                    itemName.Append("展现类型：");
                    // The display-type options come from the same map that
                    // GetCollectionByValueType uses.
                    var values = GetCollectionByValueType(BeidouConditionObject.AdGroupDisplayType.ValueObject.ValueType);
                    foreach (var item in conditionList)
                    {
                        var value = item.ToString();
                        // A value containing ", " is treated as a combined list. Each option whose
                        // Value string appears among its parts adds its Name, in option-list order
                        // rather than input order.
                        if (value.Contains(", "))
                        {
                            var valueArray = value.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var val in values)
                            {
                                if (valueArray.Contains(val.Value.ToString()))
                                {
                                    itemName.Append(val.Name).Append(",");
                                }
                            }
                        }
                        else
                        {
                            // A single value instead checks each option against the whole
                            // condition list; the break then ends the outer loop, so later entries
                            // are not examined one by one.
                            foreach (var val in values)
                            {
                                if (conditionList.Contains(val.Value.ToString()))
                                {
                                    itemName.Append(val.Name).Append(SR.ColumnFilter_Signal_Comma);
                                }
                            }
                            break;
                        }
                    }
                    // Removes the separator after the last name appended.
                    itemName.Remove(itemName.Length - 1, 1);
                    if (element.PreciseMatch)
                    {
                        itemName.Append(",精确匹配");
                    }
                    break;
            }

            return itemName.ToString();
        }
    }
}
