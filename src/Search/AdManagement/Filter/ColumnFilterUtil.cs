/*
 * Maps filter condition definitions to lookup keys and positions, and derives the UI control,
 * operator, value list or numeric conditions for a filtered column. Two static dictionaries are
 * filled in a fixed order: the general filter conditions, then sublink conditions, then FolderName
 * and CampaignDevice. A running counter gives each entry its position in that order. The static
 * constructor fills them on first use, and Init subscribes to culture changes so they are rebuilt.
 * Every lookup method reads these shared fields, while CreateColumnFilterControl and
 * BuildNumericCondition work from a single condition passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Filter
{
    internal class ColumnFilterUtil
    {
        /// <summary>
        /// Keyed by each condition's Name, so two conditions in either collection with the same
        /// Name make Add throw ArgumentException during a build.
        /// </summary>
        private static Dictionary<string, PhoenixConditionObject> phoenixConditionsNameDic;
        /// <summary>
        /// Holds each condition's position in build order, compared with the condition type's own
        /// equality; reverse lookup by position is a linear scan in GetPhoenixConditionObject(int).
        /// </summary>
        private static Dictionary<PhoenixConditionObject, int> phoenixConditionsIndexDic;

        /// <summary>
        /// Runs once before the first access to the class, so lookups work even if Init is never
        /// called; only culture changes trigger later rebuilds.
        /// </summary>
        static ColumnFilterUtil()
        {
            BuildPhoenixConditionDic();
        }

        /// <summary>
        /// Removes one subscription; calling Subscribe twice leaves two handlers and makes every
        /// culture change rebuild twice.
        /// </summary>
        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Rebuilding re-reads Name from every condition, so name keys follow whatever Name returns
        /// after the culture switch.
        /// </summary>
        private static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            BuildPhoenixConditionDic();
        }

        /// <summary>
        /// Only subscribes to culture changes; the dictionaries already exist from the static
        /// constructor, so no rebuild happens here.
        /// </summary>
        public static void Init()
        {
            SubscribeCultureChangedEvent();
        }

        private static void BuildPhoenixConditionDic()
        {
            // Both fields are replaced with new dictionaries before filling, so a lookup made
            // while a rebuild is running can miss entries not yet added.
            phoenixConditionsNameDic = new Dictionary<string, PhoenixConditionObject>();
            phoenixConditionsIndexDic = new Dictionary<PhoenixConditionObject, int>();
            // One counter runs across both collections and the extras. With 10 filter conditions
            // and 3 sublink conditions, sublinks get 10 to 12, FolderName 13 and CampaignDevice
            // 14.
            int index = 0;

            foreach (PhoenixConditionObject phoenixCondition in FilterHelper.FilterObjects.FilterConditionCollection.Collection)
            {
                phoenixConditionsNameDic.Add(phoenixCondition.Name, phoenixCondition);
                phoenixConditionsIndexDic.Add(phoenixCondition, index);
                index++;
            }

            foreach (PhoenixConditionObject phoenixCondition in FilterHelper.FilterObjects.SublinkConditionCollection.Collection)
            {
                phoenixConditionsNameDic.Add(phoenixCondition.Name, phoenixCondition);
                phoenixConditionsIndexDic.Add(phoenixCondition, index);
                index++;
            }

            //Add Extra Items
            phoenixConditionsNameDic.Add(PhoenixConditionObject.FolderName.Name, PhoenixConditionObject.FolderName);
            phoenixConditionsIndexDic.Add(PhoenixConditionObject.FolderName, index);
            index++;

            phoenixConditionsNameDic.Add(PhoenixConditionObject.CampaignDevice.Name, PhoenixConditionObject.CampaignDevice);
            // CampaignDevice takes the last position; nothing is added after it, so the counter is
            // not advanced again.
            phoenixConditionsIndexDic.Add(PhoenixConditionObject.CampaignDevice, index);
        }

        /// <summary>
        /// Uses the indexer, so an unknown tag throws KeyNotFoundException instead of returning
        /// null.
        /// </summary>
        public static PhoenixConditionObject GetPhoenixConditionObject(string columnTag)
        {
            PhoenixConditionObject condition = phoenixConditionsNameDic[columnTag];
            return condition;
        }

        /// <summary>
        /// Positions are unique within a build, so the first match is the only one. Returns null
        /// when no condition has this position, for example a negative number or one past
        /// CampaignDevice.
        /// </summary>
        public static PhoenixConditionObject GetPhoenixConditionObject(int index)
        {
            PhoenixConditionObject condition = null;

            foreach (var item in phoenixConditionsIndexDic)
            {
                if (item.Value == index)
                {
                    condition = item.Key;
                    break;
                }
            }

            return condition;
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a condition not added during the last build,
        /// so -1 is not what callers receive for an unknown condition.
        /// </summary>
        public static int GetPhoenixConditionIndex(PhoenixConditionObject phoenixCondtion)
        {
            int index = -1;
            index = phoenixConditionsIndexDic[phoenixCondtion];
            return index;
        }

        /// <summary>
        /// Picks the control class from the condition's value type. Text and Url, and any type not
        /// listed, get a text control; numeric types split into double, percent and whole-number
        /// controls. The index and existing conditions are passed through unchanged to the
        /// control's constructor.
        /// </summary>
        public static ColunmnFilterControlBase CreateColumnFilterControl(PhoenixConditionObject phoenixCondtion, int index, IEnumerable<ConditionObject> existColumnConditions)
        {
            ValueObjectType type = phoenixCondtion.ValueObject.ValueType;
            switch (type)
            {
                case ValueObjectType.Text:
                case ValueObjectType.Url:
                    return new ColumnFilterTextControl(phoenixCondtion, index, existColumnConditions);

                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.KeywordStatus:
                case ValueObjectType.AdStatus:
                case ValueObjectType.MatchType:
                case ValueObjectType.SublinkAdStatus:
                    return new ColumnFilterEnumControl(phoenixCondtion, index, existColumnConditions);
                case ValueObjectType.ShowProbType:
                case ValueObjectType.Paused:
                case ValueObjectType.CampaignDevice:
                    return new ColumnFilterRadioControl(phoenixCondtion, index, existColumnConditions);

                case ValueObjectType.KeywordQuality:
                    return new ColumnFilterPCQualityControl(phoenixCondtion, index, existColumnConditions);
                case ValueObjectType.KeywordMobileQuality:
                    return new ColumnFilterMobileQualityControl(phoenixCondtion, index, existColumnConditions);
                case ValueObjectType.Currency:
                case ValueObjectType.OneDecimal:
                case ValueObjectType.Float2:
                case ValueObjectType.ThreeDecimals:
                case ValueObjectType.FourDecimals:
                case ValueObjectType.Rate:
                case ValueObjectType.Competitiveness:
                    return new ColumnFilterDoubleControl(phoenixCondtion, index, existColumnConditions);

                case ValueObjectType.Percent:
                    return new ColumnFilterPercentControl(phoenixCondtion, index, existColumnConditions);

                case ValueObjectType.Int:
                case ValueObjectType.Long:
                case ValueObjectType.Rank:
                case ValueObjectType.Count:
                    return new ColumnFilterNumberControl(phoenixCondtion, index, existColumnConditions);

                default:
                    return new ColumnFilterTextControl(phoenixCondtion, index, existColumnConditions);
            }
        }

        /// <summary>
        /// Searches the operator list matching the condition's operator type and returns the first
        /// entry whose Value, cast to FilterComparer, equals the requested comparer. Returns null
        /// when no entry matches or when the operator type is none of the three handled.
        /// </summary>
        public static ObjectBase GetOperatorByFilterComparer(PhoenixConditionObject phoenixCondition, FilterComparer filterComparer)
        {
            switch (phoenixCondition.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    return FilterHelper.FilterObjects.OperatorType.ListProperty.FirstOrDefault(oper =>
                    {
                        return (FilterComparer)oper.Value == filterComparer;
                    });

                case OperatorType.NumericProperty:
                    return FilterHelper.FilterObjects.OperatorType.NumericProperty.FirstOrDefault(oper =>
                    {
                        return (FilterComparer)oper.Value == filterComparer;
                    });

                case OperatorType.TextProperty:
                    return FilterHelper.FilterObjects.OperatorType.TextProperty.FirstOrDefault(oper =>
                    {
                        return (FilterComparer)oper.Value == filterComparer;
                    });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only enum-like value types have a fixed list of choices; Text, Url, Percent and the
        /// numeric types fall to default and return null.
        /// </summary>
        public static IEnumerable<ObjectBase> GetCollectionByValueType(ValueObjectType type)
        {
            switch (type)
            {
                case ValueObjectType.EditingStatus:
                    return FilterHelper.FilterObjects.ValueType.EditingStatus;
                case ValueObjectType.ValidationStatus:
                    return FilterHelper.FilterObjects.ValueType.ValidationStatus;
                case ValueObjectType.ShowProbType:
                    return FilterHelper.FilterObjects.ValueType.ShowProbType;
                case ValueObjectType.MatchType:
                    return FilterHelper.FilterObjects.ValueType.MatchType;
                case ValueObjectType.Paused:
                    return FilterHelper.FilterObjects.ValueType.Paused;
                case ValueObjectType.CampaignStatus:
                    return FilterHelper.FilterObjects.ValueType.CampaignStatus;
                case ValueObjectType.AdGroupStatus:
                    return FilterHelper.FilterObjects.ValueType.AdGroupStatus;
                case ValueObjectType.KeywordStatus:
                    return FilterHelper.FilterObjects.ValueType.KeywordStatus;
                case ValueObjectType.AdStatus:
                    return FilterHelper.FilterObjects.ValueType.AdStatus;
                case ValueObjectType.KeywordQuality:
                    return FilterHelper.FilterObjects.ValueType.KeywordQuality;
                case ValueObjectType.KeywordMobileQuality:
                    return FilterHelper.FilterObjects.ValueType.KeywordMobileQuality;
                case ValueObjectType.SublinkAdStatus:
                    return FilterHelper.FilterObjects.ValueType.SublinkAdStatus;
                case ValueObjectType.CampaignDevice:
                    return FilterHelper.FilterObjects.ValueType.CampaignDevice;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Turns a min/max pair into conditions on the condition's field. Min 5 and max 5 give one
        /// Equal condition. Min 1 and max 10 give BiggerEqual 1 and LessEqual 10. Min only gives
        /// BiggerEqual, and both null give an empty list.
        /// </summary>
        public static IEnumerable<ConditionObject> BuildNumericCondition(PhoenixConditionObject phoenixCondition, object minValue, object maxValue)
        {
            List<ConditionObject> condidionList = new List<ConditionObject>();
            // Compares the ToString results, not the values, so an int 5 and a double 5.0 both
            // give "5" and count as equal.
            if (minValue != null && maxValue != null && minValue.ToString() == maxValue.ToString())
            {
                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = phoenixCondition.ValueObject.ValueType,
                    PropertyName = phoenixCondition.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = minValue,
                };
                condidionList.Add(condition);
                // Returning here keeps an equal pair from also producing the two range conditions.
                return condidionList;
            }
            
            // Each bound is checked separately, so a missing bound leaves that side of the range
            // open.
            if (minValue != null)
            {
                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = phoenixCondition.ValueObject.ValueType,
                    PropertyName = phoenixCondition.FieldObject.Value,
                    Operator = FilterComparer.BiggerEqual,
                    Value = minValue,
                };
                condidionList.Add(condition);

            }

            if (maxValue != null)
            {
                ConditionObject condition = new ConditionObject()
                {
                    ValueObjectType = phoenixCondition.ValueObject.ValueType,
                    PropertyName = phoenixCondition.FieldObject.Value,
                    Operator = FilterComparer.LessEqual,
                    Value = maxValue,
                };
                condidionList.Add(condition);
            }
            return condidionList;
        }
    }
}
