/*
 * Holds the filter conditions for one filter service in a FilterCollections store and turns them
 * into FilterExpression trees for searching. Subclasses supply Set, GetFilterName, BuildDlg and
 * Search, and this base supplies counting, clearing, removal and expression building.
 * GetExpression reads the conditions for a type and passes each one to GetFilterElements. That
 * method picks one of three analyzers by value kind, and each analyzer yields FilterElements that
 * are joined into a sub-expression. CurrentType is shared state: GetFilterNameWithCurrentType
 * reads it, and so does the any-text path for "BeidouAd" conditions, so it must be set before
 * either runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public abstract class FilterServiceBase
    {
        /// <summary>
        /// Created by both constructors, so from this base it is never null; subclasses read and
        /// change the same store.
        /// </summary>
        protected FilterCollections _collection;
        /// <summary>
        /// Public delegate field invoked by OnFilterSet with a switch-page flag; ClearFilter and
        /// RemoveFilter always pass false.
        /// </summary>
        public Action<bool> FilterItemChanged;
        /// <summary>
        /// Besides choosing names in GetFilterNameWithCurrentType, this value (not the type passed
        /// to GetExpression) decides which fields survive in GetAvailableElements.
        /// </summary>
        public SEMObjectType CurrentType { get; set; }
        public FilterType FilterServiceType { get; set; }

        public int ItemsCount
        {
            get
            {
                return _collection.Count;
            }
        }

        protected FilterServiceBase()
        {
            _collection = new FilterCollections();
        }

        protected FilterServiceBase(FilterType type)
        {
            _collection = new FilterCollections();
            FilterServiceType = type;
        }
        protected void OnFilterSet(bool switchPage)
        {
            // With no subscriber, raising the change notification does nothing.
            if (FilterItemChanged != null)
            {
                FilterItemChanged(switchPage);
            }
        }

        public abstract void Set(Filter filter);

        public Dictionary<string, Filter> GetFilterNameWithCurrentType()
        {
            return GetFilterName(CurrentType);
        }

        public abstract Dictionary<string, Filter> GetFilterName(SEMObjectType objectType);

        public abstract void BuildDlg(params object[] args);

        public abstract void Search(object[] args);

        public virtual void InitBuild()
        { }

        /// <summary>
        /// Searches the filters of every object type, not only CurrentType, and matches names with
        /// case-sensitive string equality.
        /// </summary>
        public virtual bool Exists(string name)
        {
            return _collection.GetAllFilters().Any(x => x.Name.Equals(name));
        }
    
        /// <summary>
        /// The type argument is not consulted: the result is true whenever the store holds any
        /// filter at all.
        /// </summary>
        public virtual bool HasFilter(SEMObjectType type)
        {
            return _collection.Count > 0;
        }

        /// <summary>
        /// isNotify lets callers clear silently, for example while rebuilding state, without
        /// triggering a search or page refresh.
        /// </summary>
        public void ClearFilter(bool isNotify)
        {
            _collection.Clear();
            if (isNotify)
            {
                OnFilterSet(false);
            }
        }

        public virtual void RemoveFilter(SEMObjectType type,bool isNotify)
        {
            _collection.Remove(type);
            if (isNotify)
            {
                OnFilterSet(false);
            }
        }

        public virtual int Count(SEMObjectType? type)
        {
            return _collection.GetFilters(type).Count;
        }

        protected virtual List<ConditionObject> GetAllConditonObject(SEMObjectType type)
        {
            return _collection.GetConditions(type);
        }

        /// <summary>
        /// Each condition becomes its own sub-expression appended to fExpression, which is also
        /// returned. Negated comparisons join their elements with And (none of the values or text
        /// fields), all others with Or (any of them).
        /// </summary>
        public virtual FilterExpression GetExpression(SEMObjectType type, ref FilterExpression fExpression)
        {
            foreach (var condition in GetAllConditonObject(type))
            {
                FilterExpression expression = null;
                if (condition.Operator == FilterComparer.NotEqual || condition.Operator == FilterComparer.NotLike)
                {
                    expression = new FilterExpression(FilterLogicalOperator.And);
                }
                else
                {
                    expression = new FilterExpression(FilterLogicalOperator.Or);
                }

                // Every element of one condition shares the joining operator chosen above. For
                // example, Status NotEqual [1, 2] becomes "not 1 And not 2", while Equal [1, 2]
                // becomes "1 Or 2".
                GetFilterElements(condition).ForEach(expression.AddFilterElement);
                expression.BuildPredictExpression(type);
                expression.CurrentPredictObjectType = type;
                // A sub-expression whose text is empty is not added, so a condition that produced
                // nothing leaves fExpression unchanged.
                if (!string.IsNullOrEmpty(expression.ToString()))
                {
                    fExpression.AddFilterExpression(expression);
                }
            }

            return fExpression;
        }

        protected virtual List<FilterElement> GetFilterElements(ConditionObject condition)
        {
            IEnumerable<FilterElement> elements = null;
            // Dispatches on the kind of value: any-text conditions expand across several text
            // fields, enum-like kinds yield one element per selected value, and numeric or text
            // kinds yield a single element.
            switch (condition.ValueObjectType)
            {
                case ValueObjectType.AnyText:
                    elements = AnalyzeAnyTextCondition(condition);
                    break;
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.Paused:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.CampaignSchedule:
                case ValueObjectType.CampaignDevice:
                case ValueObjectType.CampaignMobileDevice:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.AdGroupTargetRangeType:
                case ValueObjectType.AdGroupTargetType:
                case ValueObjectType.AdGroupDisplayType:
                case ValueObjectType.AdGroupExcludeGenderType:
                case ValueObjectType.AdGroupExcludeGenderType_Advanced:
                case ValueObjectType.AdGroupInterest:
                case ValueObjectType.AdGroupRegion:
                case ValueObjectType.CreativeStatus:
                case ValueObjectType.QTWordDisplayStatus:
                case ValueObjectType.ImageCreativeSize:
                case ValueObjectType.WordCreativeImg:
                case ValueObjectType.DataType:
                case ValueObjectType.Status:
                    elements = AnalyzeEnumCondition(condition);
                    break;
                case ValueObjectType.Int:
                case ValueObjectType.Percent:
                case ValueObjectType.Currency:
                case ValueObjectType.Text:
                    elements = AnalyzeNormalCondition(condition);
                    break;
                default: elements = null;
                    break;
            }

            return elements.ToList();
        }

        /// <summary>
        /// condition.Value is read as a sequence of selected values, and each value becomes its own
        /// element with the same property name and operator.
        /// </summary>
        protected IEnumerable<FilterElement> AnalyzeEnumCondition(ConditionObject condition)
        {
            List<FilterElement> elements = new List<FilterElement>();
            object valueObj;
            foreach (object value in condition.Value as IEnumerable<object>)
            {
                // Status properties keep the raw value object; every other enum-like property has
                // the value parsed to int from its string form, so "3" becomes 3, and a
                // non-numeric string makes int.Parse throw.
                if (BeidouFilterHelper.FilterObjects.IsStatusProperty(condition.PropertyName.ToString()))
                {
                    valueObj = value;
                }
                else
                {
                    valueObj = int.Parse(value.ToString());
                }

                FilterElement element = new FilterElement(condition.PropertyName, valueObj, condition.Operator);
                elements.Add(element);
            }
            return elements;
        }

        /// <summary>
        /// Expands one free-text condition into one element per field in the any-text field
        /// collection. Each element carries the same value and operator, so that GetExpression's Or
        /// join matches text in any of those fields.
        /// </summary>
        protected IEnumerable<FilterElement> AnalyzeAnyTextCondition(ConditionObject condition)
        {
            List<FilterElement> elements = new List<FilterElement>();
            // ToList makes a new list, so the RemoveAll below changes only this local copy and not
            // the shared field collection.
            var conditons = BeidouFilterHelper.FilterObjects.AnyTextFieldConditionCollection.Collection.ToList();
            if (!string.IsNullOrEmpty(condition.PropertyName) && condition.PropertyName.Equals("BeidouAd"))
            {
                // For "BeidouAd" conditions the ad group name and campaign name fields are dropped
                // before elements are built.
                conditons.RemoveAll(x => x.ID == BeidouConditionObject.AdGroupName.ID || 
                    x.ID == BeidouConditionObject.CampaignName.ID);
            }

            foreach (var beidouCondition in conditons)
            {
                FilterElement element = new FilterElement(beidouCondition.FieldObject.Value, condition.Value, condition.Operator);
                elements.Add(element);
            }

            if (!string.IsNullOrEmpty(condition.PropertyName) && condition.PropertyName.Equals("BeidouAd"))
            {
                // For "BeidouAd", the remaining elements are further narrowed to the properties
                // that CurrentType actually has.
                return GetAvailableElements(elements).ToList();
            }
            else
            {
                return elements;
            }
        }

        /// <summary>
        /// Maps CurrentType to that type's list of condition property names, then keeps only the
        /// elements whose PropertyName is in that list, ignoring case. Account maps to an empty
        /// list and unlisted types map to null; both paths return an empty result. For example,
        /// with CurrentType AdGroup, only elements named in AdGroupCondition survive.
        /// </summary>
        private IEnumerable<FilterElement> GetAvailableElements(IEnumerable<FilterElement> elements)
        {
            List<FilterElement> availableElements = new List<FilterElement>();
            IEnumerable<String> propertiesOfCurrentType;
            switch (CurrentType)
            {
                case SEMObjectType.Account:
                    propertiesOfCurrentType = new List<string>();
                    break;
                case SEMObjectType.Campaign:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.CampaignCondition;
                    break;
                case SEMObjectType.AdGroup:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.AdGroupCondition;
                    break;
                case SEMObjectType.Ad:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.WordAdCondition;
                    break;
                case SEMObjectType.ImageAd:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.ImageAdCondition;
                    break;
                case SEMObjectType.QTWord:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.QTWordCondition;
                    break;
                case SEMObjectType.DisplaySite:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.DisplaySiteCondition;
                    break;
                case SEMObjectType.Interest:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.InterestCondition;
                    break;
                case SEMObjectType.Trade:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.TradeCondition;
                    break;
                case SEMObjectType.SiteAdd:
                    propertiesOfCurrentType = BeidouFilterHelper.FilterObjects.ConditionType.SiteCondition;
                    break;
                default:
                    propertiesOfCurrentType = null;
                    break;
            }
            if (propertiesOfCurrentType == null)
            {
                return availableElements;
            }

            foreach (FilterElement element in elements)
            {
                if (propertiesOfCurrentType.Any(con => con.Equals(element.PropertyName, StringComparison.OrdinalIgnoreCase)))
                {
                    availableElements.Add(element);
                }
            }

            return availableElements;
        }

        /// <summary>
        /// Numeric, percent, currency and plain text conditions pass their value through unchanged
        /// as a single element.
        /// </summary>
        protected IEnumerable<FilterElement> AnalyzeNormalCondition(ConditionObject condition)
        {
            return new[] { new FilterElement(condition.PropertyName, condition.Value, condition.Operator) };
        }
    }
}
