/*
 * Holds the filter state for the object tree as one shared instance: an advanced template filter,
 * per-column filters stored in ColumnFilterEngine, a quick text search and a recent-download
 * filter. Each setter first clears whichever state it replaces, stores the new state and then
 * raises FilterItemChanged. Has*, Get*String and CollectFilterItemNumber report that state for
 * display. MergeFilter(type) records the current object type, collects the conditions in a fixed
 * order (advanced, column, quick, download), turns each into a FilterExpression and adds them to
 * one root expression. It also records how far the advanced conditions apply to that type. The
 * column display and counting methods read the filters of the type last passed to MergeFilter, so
 * they depend on MergeFilter having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Only instance is reached through the Instance property. Filter state lives in instance
    /// fields, so every caller that goes through Instance sees and changes the same filters.
    /// </summary>
    public class FilterManager
    {
        /// <summary>
        /// Lock object used only by the Instance getter, so that concurrent first calls create a
        /// single FilterManager.
        /// </summary>
        private static object syncObj = new object();
        private static FilterManager instance;

        /// <summary>
        /// Set to true only by SetAdvanceFilter, and only when the template is of a kind below
        /// RecommendAll and object types are given. Every other setter and notifying clear resets
        /// it to false before raising FilterItemChanged, so handlers read it as describing the
        /// latest change.
        /// </summary>
        private bool _isNeedSwitchPage = false;
        /// <summary>
        /// True only while FilterItemChanged runs from SetColumnFilter or ClearSpecialColumnFilter.
        /// Both reset it right after the event, so IsColumnFilter lets handlers tell a column
        /// change apart from the others.
        /// </summary>
        private bool _isColumnFilter = false;

        /// <summary>
        /// Object type of the last MergeFilter call. The column filter methods,
        /// GetColumnFilterNameValue and CollectFilterItemNumber all read it, so their output
        /// follows the most recent merge.
        /// </summary>
        public SEMObjectType _currentType;

        #region 复合过滤检索

        /// <summary>
        /// Rebuilt from scratch by each MergeFilter call. ClearFilter and ClearSEMObjectTypeFilter
        /// set it back to null.
        /// </summary>
        FilterExpression _mergeFilter;

        /// <summary>
        /// Set by AnalyzeCondition for each condition, true only while an AnyText condition is
        /// being expanded. GetAvailableElement checks it so that any-text fields missing from a
        /// type's property list do not mark the advanced filter as partly unavailable.
        /// </summary>
        public bool _isAnyText;

        /// <summary>
        /// Set by GetAvailableElement when at least one advanced element matches the current type's
        /// properties. MergeFilter resets it, and BuildAdvanceFilterStatus reads it.
        /// </summary>
        public bool _hasAvailable;

        /// <summary>
        /// Set by GetAvailableElement when an advanced, non-any-text element names a property the
        /// current type lacks. It is combined with _hasAvailable to choose the advanced filter
        /// status.
        /// </summary>
        public bool _hasUnAvailable;

        #endregion

        #region 高级过滤检索

        /// <summary>
        /// Selects how the advanced filter is labelled, which flag properties are true and how
        /// HasAdvanceFilter decides applicability. ClearAdvanceFilter resets it to None.
        /// </summary>
        FilterTemplateType _advanceFilterType;

        /// <summary>
        /// Computed by BuildAdvanceFilterStatus at the end of MergeFilter and handed out through
        /// GetAdvanceFilterString.
        /// </summary>
        FilterAffectStatus _advanceFilterStatus;

        /// <summary>
        /// Object types the advanced filter is limited to. A null value means no limit for the
        /// cache filter, but it means "applies to nothing" for the recommend templates checked in
        /// HasAdvanceFilter.
        /// </summary>
        IEnumerable<SEMObjectType> _affectSEMObjectType;

        /// <summary>
        /// The advanced filter's conditions. MergeFilter places them first in the condition list so
        /// that they can be told apart by position.
        /// </summary>
        IEnumerable<ConditionObject> _advanceFilter;

        #endregion

        #region 快速过滤检索

        /// <summary>
        /// When true the quick search compares with Equal; otherwise it uses MiddleLike.
        /// </summary>
        bool _isExactQuickQuery;

        /// <summary>
        /// An empty or null value means no quick search is active.
        /// </summary>
        string _quickQueryString;

        #endregion

        #region 常用过滤检索

        /// <summary>
        /// Holds the single condition built by SetDownloadRecentFilter. It is null after
        /// ClearDownloadRecentFilter.
        /// </summary>
        List<ConditionObject> _downloadRecentFilter;

        bool _isDownloadRecentFilter;

        DownloadRecentType _downloadRecentType;

        /// <summary>
        /// Filled lazily by AffectDownRecFilterType with the object types the recent-download
        /// filter can apply to.
        /// </summary>
        public List<SEMObjectType> _affectDownloadRecentFilterType;

        #endregion

        #region 通知相关接口

        /// <summary>
        /// Raised after every setter and every clear called with isNotify true. The clear calls
        /// made inside other setters pass false, so a single change raises the event only once.
        /// </summary>
        public event Action FilterItemChanged;

        /// <summary>
        /// 单例
        /// </summary>
        public static FilterManager Instance
        {
            // Uses double-checked locking. The outer check skips the lock once the instance
            // exists, and the inner check stops a second thread that waited on the lock from
            // creating another instance.
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new FilterManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Forwards culture-change subscription to each static filter helper so their localized
        /// texts can follow the UI culture.
        /// </summary>
        public void SubscribeCultureChangedEvent()
        {
            PhoenixValueObject.SubscribeCultureChangedEvent();
            PhoenixAttributeObject.SubscribeCultureChangedEvent();
            PhoenixFieldObject.SubscribeCultureChangedEvent();
            PhoenixConditionObject.SubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.ValueType.SubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.OperatorType.SubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.FilterConditionCollection.SubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.SublinkConditionCollection.SubscribeCultureChangedEvent();
            ColumnFilterUtil.SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Undoes SubscribeCultureChangedEvent, calling the same helpers in reverse order.
        /// </summary>
        public void UnSubscribeCultureChangedEvent()
        {
            ColumnFilterUtil.UnsubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.FilterConditionCollection.UnsubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.SublinkConditionCollection.UnsubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.OperatorType.UnsubscribeCultureChangedEvent();
            FilterHelper.FilterObjects.ValueType.UnsubscribeCultureChangedEvent();
            PhoenixConditionObject.UnsubscribeCultureChangedEvent();
            PhoenixFieldObject.UnsubscribeCultureChangedEvent();
            PhoenixAttributeObject.UnsubscribeCultureChangedEvent();
            PhoenixValueObject.UnsubscribeCultureChangedEvent();
        }
        #endregion

        #region 参数配置

        /// <summary>
        /// True only for the RecommendKeyword template. IsNotIncludeWildcards and
        /// IsShowKeywordQuality follow the same pattern for their own template types.
        /// </summary>
        public bool IsShowDuplicateKeyword
        {
            get
            {
                if (_advanceFilterType == FilterTemplateType.RecommendKeyword)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsNotIncludeWildcards
        {
            get
            {
                if (_advanceFilterType == FilterTemplateType.RecommendCreative)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsShowKeywordQuality
        {
            get
            {
                if (_advanceFilterType == FilterTemplateType.RecommendQuality)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Used by HasAdvanceFilter so that a cache filter with no type list applies to every
        /// object type.
        /// </summary>
        private bool IsCacheFilter
        {
            get
            {
                if (_advanceFilterType == FilterTemplateType.CacheFilter)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsNeedSwitchPage
        {
            get
            {
                return _isNeedSwitchPage;
            }
        }

        public bool IsColumnFilter
        {
            get
            {
                return _isColumnFilter;
            }
        }

        public bool IsDownloadRecentFilter
        {
            get
            {
                return _isDownloadRecentFilter;
            }
            set
            {
                _isDownloadRecentFilter = value;
            }
        }

        /// <summary>
        /// On first access builds the list of six types: Ad, AdGroup, Campaign, Monitor, OrderItem
        /// and SublinkKeyword. HasDownloadRecentFilter(type) returns false for any type not in this
        /// list, Folder for example.
        /// </summary>
        public List<SEMObjectType> AffectDownRecFilterType
        {
            get
            {
                if (_affectDownloadRecentFilterType == null)
                {
                    _affectDownloadRecentFilterType = new List<SEMObjectType>();
                    _affectDownloadRecentFilterType.Add(SEMObjectType.Ad);
                    _affectDownloadRecentFilterType.Add(SEMObjectType.AdGroup);
                    _affectDownloadRecentFilterType.Add(SEMObjectType.Campaign);
                    _affectDownloadRecentFilterType.Add(SEMObjectType.Monitor);
                    _affectDownloadRecentFilterType.Add(SEMObjectType.OrderItem);
                    _affectDownloadRecentFilterType.Add(SEMObjectType.SublinkKeyword);
                }

                return _affectDownloadRecentFilterType;
            }
        }

        #endregion

        #region 缓存检索

        /// <summary>
        /// Supplies the label of the cache filter when GetAdvanceFilterString runs, so the name is
        /// read at display time rather than stored.
        /// </summary>
        private Func<string> GetCacheFilterName;

        /// <summary>
        /// Turns a cache filter number into an advanced filter of type CacheFilter, holding one
        /// equality condition on the cache filter number property. For example, FilterNumber 3
        /// yields the condition "cachefilternumber = 3". The operator types passed in limit which
        /// object types the filter applies to.
        /// </summary>
        public void SetCacheFilter(Func<string> getCacheFilterName, int FilterNumber, IEnumerable<SEMObjectType> operatorTypes)
        {
            FilterTemplateType templateType = FilterTemplateType.CacheFilter;
            GetCacheFilterName = getCacheFilterName;
            IEnumerable<ConditionObject> conds = new ConditionObject[] { 
                new ConditionObject { 
                    // The property name is the lower-cased enum name. GetAvailableElement adds the
                    // same text to every type's allowed list, so this condition always survives
                    // the availability check.
                    ValueObjectType = ValueObjectType.Int, 
                    PropertyName = SEMObjectCacheFilterPropety.CacheFilterNumber.ToString().ToLower(),
                    Operator = FilterComparer.Equal,
                    Value = FilterNumber
                }
            };
            if (conds.Count() > 0)
            {
                Instance.SetAdvanceFilter(templateType, "", conds, operatorTypes);
            }
        }

        #endregion

        #region 高级检索

        /// <summary>
        /// 设置高级过滤检索状态
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="conditions"></param>
        public void SetAdvanceFilter(FilterTemplateType type, string name, IEnumerable<ConditionObject> conditions)
        {
            // Passing null here selects the collection overload, because SEMObjectType is an enum
            // and cannot take null. With no types, all filters are cleared before the template is
            // applied.
            SetAdvanceFilter(type, name, conditions, null);
        }

        public void SetAdvanceFilter(FilterTemplateType type, string name, IEnumerable<ConditionObject> conditions, SEMObjectType operatorType)
        {
            // Wraps a single object type in a list, so the type-limited clearing path in the
            // collection overload is taken.
            SetAdvanceFilter(type, name, conditions, new List<SEMObjectType> { operatorType });
        }

        /// <summary>
        /// Replaces all current filter state with the given template. Types ordered below
        /// RecommendAll that come with types clear only the first type's filters and request a page
        /// switch. Every other case clears everything. The template fields are assigned after the
        /// clear because the clears reset them.
        /// </summary>
        private void SetAdvanceFilter(FilterTemplateType type, string name, IEnumerable<ConditionObject> conditions, IEnumerable<SEMObjectType> operatorTypes)
        {
            _isNeedSwitchPage = false;

            // Relies on the declared order of FilterTemplateType. Only the first listed type has
            // its column filters removed, while the advanced, quick and download state is reset
            // globally in either branch.
            if (type < FilterTemplateType.RecommendAll && operatorTypes != null && operatorTypes.Count() > 0)
            {
                _isNeedSwitchPage = true;
                ClearSEMObjectTypeFilter(operatorTypes.FirstOrDefault(), false);
            }
            else
            {
                ClearFilter(false);
            }
            _advanceFilterType = type;
            _advanceFilterName = name;
            _advanceFilter = conditions;
            _affectSEMObjectType = operatorTypes;
            //筛选器状态改变，调用委托方法进行通知
            if (FilterItemChanged != null)
                FilterItemChanged();
        }

        /// <summary>
        /// Builds the advanced filter label from the template type. The unnamed temporary template
        /// gets a fixed suffix, the named template and the recommend kinds append
        /// _advanceFilterName, and the cache filter asks the delegate given to SetCacheFilter. The
        /// status out value is the one worked out by the latest MergeFilter.
        /// </summary>
        public string GetAdvanceFilterString(ref FilterAffectStatus status)
        {
            string filterText = string.Empty;
            if (_advanceFilterType == FilterTemplateType.UnNamedAll)
            {
                filterText = SR.FilterItem_AdvanceTemplate + SR.FilterItem_TempTemplate;
            }
            else if (_advanceFilterType == FilterTemplateType.NamedAll)
            {
                filterText = SR.FilterItem_AdvanceTemplate + _advanceFilterName;
            }
            else if (_advanceFilterType == FilterTemplateType.CacheFilter)
            {
                // GetCacheFilterName is assigned only in SetCacheFilter. This branch depends on
                // that call having set the CacheFilter type.
                filterText = GetCacheFilterName();
            }
            else
            {
                filterText = SR.FilterItem_RecommendTemplate + _advanceFilterName;
            }
            status = _advanceFilterStatus;
            return filterText;
        }

        public void SetRecommendTemplateName(string name)
        {
            // Renames only template types ordered between None and NamedAll. Named, unnamed and
            // later types keep their names.
            if (_advanceFilterType != FilterTemplateType.None && _advanceFilterType < FilterTemplateType.NamedAll)
            {
                _advanceFilterName = name;
            }
        }

        /// <summary>
        /// Returns true and the name only for a named template. In every other case name is the
        /// empty string.
        /// </summary>
        public bool TryGetNamedTemplateName(out string name)
        {
            name = "";

            if (_advanceFilterType == FilterTemplateType.NamedAll)
            {
                name = _advanceFilterName;
                return true;
            }

            return false;
        }
        /// <summary>
        /// 当前SEMObject是否存在高级过滤检索
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool HasAdvanceFilter(SEMObjectType type)
        {
            bool hasFilter = false;
            if (IsShowKeywordQuality || IsShowDuplicateKeyword || IsNotIncludeWildcards)
            {
                if (_affectSEMObjectType != null && _affectSEMObjectType.Contains(type))
                {
                    hasFilter = true;
                }
            }
            else if (IsCacheFilter)
            {
                if (_affectSEMObjectType == null || _affectSEMObjectType.Contains(type))
                {
                    hasFilter = true;
                }
            }
            else if (_advanceFilter != null && _advanceFilter.Count() != 0)
            {
                hasFilter = true;
            }
            return hasFilter;
        }

        /// <summary>
        /// 清除高级检索状态
        /// </summary>
        public void ClearAdvanceFilter(bool isNotify)
        {
            _isAnyText = false;
            _hasAvailable = false;
            _hasUnAvailable = false;
            _advanceFilterName = "";
            _advanceFilterType = FilterTemplateType.None;
            _advanceFilterStatus = FilterAffectStatus.Effective;
            _affectSEMObjectType = null;
            _advanceFilter = null;
            //筛选器状态改变，调用委托方法进行通知
            if (isNotify)
            {
                _isNeedSwitchPage = false;
                if (FilterItemChanged != null)
                {
                    FilterItemChanged();
                }
            }
        }

        #endregion

        #region 列筛选器

        /// <summary>
        /// 设置列筛选器的状态
        /// </summary>
        /// <param name="index"></param>
        public void SetColumnFilter(int index, IEnumerable<ConditionObject> conditions)
        {
            if (conditions == null || conditions.Count() == 0)
			{
                ColumnFilterEngine.Instance.RemoveSpecialFilter(_currentType, index);
			}
			else
			{
				ColumnFilterEngine.Instance.AddFilter(_currentType, index, conditions);
			}

            _isNeedSwitchPage = false;
            _isColumnFilter = true;
            //筛选器状态改变，调用委托方法进行通知
            if (FilterItemChanged != null)
                FilterItemChanged();
            // Reset right after the event, so IsColumnFilter reads true only inside handlers of
            // this change.
            _isColumnFilter = false;
        }

        /// <summary>
        /// 获取列筛选器状态字符串
        /// </summary>
        public Dictionary<string, int> GetColumnFilterString()
        {
            Dictionary<string, int> cfd = new Dictionary<string, int>();
            var columnfilter = ColumnFilterEngine.Instance.GetFilterConditionDic(this._currentType);
            // No column filters gives an empty dictionary rather than null.
            if (columnfilter == null || columnfilter.Count() == 0)
                return cfd;

            foreach (var item in columnfilter)
            {
                PhoenixConditionObject columnObject = ColumnFilterUtil.GetPhoenixConditionObject(item.Key);
                ConditionObject condition = item.Value.FirstOrDefault();
                string op = "";
                string value = "";
                // For list columns the value is the comma-joined display names of every known
                // value that the condition's value list contains. Status values are compared
                // through their string form, and other values directly.
                if (columnObject.AttributeObject.OperatorType == OperatorType.ListProperty)
                {
                    var conditionvalue = condition.Value as IEnumerable<object>;
                    var allvalueCollections = ColumnFilterUtil.GetCollectionByValueType(columnObject.ValueObject.ValueType);
                    if (string.IsNullOrEmpty(value))
                    {
                        foreach (ObjectBase cond in allvalueCollections)
                        {
                            if (columnObject.ValueObject.ValueType == ValueObjectType.ObjectStatus)
                            {
                                if (conditionvalue.Contains(cond.Value.ToString()))
                                {
                                    value += cond.Name + SR.ColumnFilter_Signal_Comma;
                                }
                            }
                            else
                            {
                                if (conditionvalue.Contains(cond.Value))
                                {
                                    value += cond.Name + SR.ColumnFilter_Signal_Comma;
                                }
                            }
                        }
                    }
                    // Drops the trailing separator left by the loop above.
                    if (value.EndsWith(SR.ColumnFilter_Signal_Comma))
                    {
                        value = value.Remove(value.Length - 1);
                    }
                }
                else if (columnObject.AttributeObject.OperatorType == OperatorType.NumericProperty)
                {
                    // Percent values are stored as fractions and shown times 100. One condition
                    // shows its operator, for example a single 0.25 becomes the operator name
                    // followed by "25%". Two conditions form a range without an operator, for
                    // example 0.1 and 0.3 become "10%-30%".
                    if (columnObject.ValueObject.ValueType == ValueObjectType.Percent)
                    {
                        value = ((double)condition.Value * 100).ToString() + "%";
                        if (item.Value.Count() == 1)
                            op = ColumnFilterUtil.GetOperatorByFilterComparer(columnObject, condition.Operator).Name + " ";
                        else
                        {
                            ConditionObject secondvalueobj = item.Value.ElementAt(1);
                            value = value + "-" + ((double)secondvalueobj.Value * 100).ToString() + "%";
                        }
                    }
                    else
                    {
                        // Plain numbers follow the same rule: one condition shows "operator
                        // value", and two show "first-second", for example 10 and 50 give "10-50".
                        value = condition.Value.ToString();
                        if (item.Value.Count() == 1)
                            op = ColumnFilterUtil.GetOperatorByFilterComparer(columnObject, condition.Operator).Name + " ";
                        else
                        {
                            ConditionObject secondvalueobj = item.Value.ElementAt(1);
                            value = value + "-" + secondvalueobj.Value.ToString();
                        }
                    }
                }
                else
                {
                    // Text columns show the operator, with each line break in the value replaced
                    // by the comma separator, so a multi-line list reads as one line.
                    op = ColumnFilterUtil.GetOperatorByFilterComparer(columnObject, condition.Operator).Name + " ";
                    value = condition.Value.ToString().Replace("\r\n", SR.ColumnFilter_Signal_Comma);
                }

                // Each key is the column label plus colon, then the operator and the value.
                // Dictionary.Add throws if two columns produce the same text.
                string displayText = GetColumnFilterNameValue(columnObject.Name) + op + value;
                cfd.Add(displayText, item.Key);
            }

            return cfd;
        }

        /// <summary>
        /// 规范列筛选下拉菜单上显示的项目
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetColumnFilterNameValue(string value)
        {
            string newValue = value;
            string sr = null;
            switch (_currentType)
            {
                case SEMObjectType.Campaign:
                    sr = SR.ColumnFilter_SEMObject_Campaign;
                    break;
                case SEMObjectType.AdGroup:
                    sr = SR.ColumnFilter_SEMObject_Adgroup;
                    break;
                case SEMObjectType.Ad:
                    sr = SR.ColumnFilter_SEMObject_Creative;
                    break;
                case SEMObjectType.OrderItem:
                case SEMObjectType.Monitor:
                    sr = SR.ColumnFilter_SEMObject_Keyword;
                    break;
                case SEMObjectType.Folder:
                    sr = SR.ColumnFilter_SEMObject_Folder;
                    break;
                case SEMObjectType.SublinkKeyword:
                    sr = SR.ColumnFilter_SEMObject_Sublink;
                    break;
            }

            if (!string.IsNullOrEmpty(sr) && value.StartsWith(sr, StringComparison.OrdinalIgnoreCase))
            {
                newValue = value.Substring(sr.Length).Trim();
            }
            return newValue + SR.ColumnFilter_Signal_Colon;
        }

        /// <summary>
        /// 当前树对象是否存在列筛选器状态
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool HasColumnFilter(SEMObjectType type)
        {
            bool hasFilter = false;
            var exp = ColumnFilterEngine.Instance.GetFilterConditions(this._currentType);
            if (exp != null && exp.Count() != 0)
            {
                hasFilter = true;
            }
            return hasFilter;
        }

        /// <summary>
        /// 清除特定列的列筛选器状态
        /// 调用此方法的列，在系统中只允许有一个
        /// </summary>
        /// <param name="index"></param>
        public void ClearSpecialColumnFilter(int index)
        {
            ColumnFilterEngine.Instance.RemoveSpecialFilter(_currentType, index);
            _isNeedSwitchPage = false;
            _isColumnFilter = true;
            //筛选器状态改变，调用委托方法进行通知
            if (FilterItemChanged != null)
                FilterItemChanged();
            _isColumnFilter = false;
        }

        #endregion

        #region 最新下载

        /// <summary>
        /// 设置最新下载过滤状态
        /// </summary>
        /// <param name="drt"></param>
        public void SetDownloadRecentFilter(DownloadRecentType drt)
        {
            ClearFilter(false);
            _isDownloadRecentFilter = true;
            _downloadRecentType = drt;
            _downloadRecentFilter = new List<ConditionObject>();
            if (DownloadRecentType.New == drt)
            {
                this._downloadRecentFilter.Add(new ConditionObject
                {
                    ValueObjectType = ValueObjectType.DownloadRecentFilter,
                    PropertyName = PhoenixFieldObject.DownloadRecentFilter.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object> { DownloadRecentUpdatesFilter.New }
                });
            }
            else if (DownloadRecentType.Success == drt)
            {
                this._downloadRecentFilter.Add(new ConditionObject
                {
                    ValueObjectType = ValueObjectType.DownloadRecentFilter,
                    PropertyName = PhoenixFieldObject.DownloadRecentFilter.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object> { DownloadRecentUpdatesFilter.Unmodifiedsuccess}
                });
            }
            else if (DownloadRecentType.Modified == drt)
            {
                this._downloadRecentFilter.Add(new ConditionObject
                {
                    ValueObjectType = ValueObjectType.DownloadRecentFilter,
                    PropertyName = PhoenixFieldObject.DownloadRecentFilter.Value,
                    Operator = FilterComparer.Equal,
                    Value = new List<object> { DownloadRecentUpdatesFilter.Modified }
                });
            }
            
            _isNeedSwitchPage = false;

            //筛选器状态改变，调用委托方法进行通知
            if (FilterItemChanged != null)
            {
                FilterItemChanged();
            }
        }

        /// <summary>
        /// 获取最新下载状态
        /// </summary>
        /// <returns></returns>
        public string GetDownloadRecentFilterString()
        {
            string filterLabel = SR.DownloadRecent_Filter_Label;
            switch (_downloadRecentType)
            {
                case DownloadRecentType.New:
                    filterLabel += SR.DownloadRecent_Filter_Label_Downloaded;
                    break;
                case DownloadRecentType.Success:
                    filterLabel += SR.DownloadRecent_Filter_Label_No_Conflict;
                    break;
                case DownloadRecentType.Modified:
                    filterLabel += SR.DownloadRecent_Filter_Label_Conflict;
                    break;
            }
            return filterLabel;
        }

        /// <summary>
        /// 是否存在最新下载状态
        /// </summary>
        /// <returns></returns>
        public bool HasDownloadRecentFilter()
        {
            return this._isDownloadRecentFilter;
        }

        /// <summary>
        /// 当前结构树是否存在最新下载状态
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool HasDownloadRecentFilter(SEMObjectType type)
        {
            if (!this.AffectDownRecFilterType.Contains(type))
            {
                return false;
            }

            return this._isDownloadRecentFilter;
        }


        /// <summary>
        /// 清除最新下载状态
        /// </summary>
        public void ClearDownloadRecentFilter(bool isNotify)
        {
            _isDownloadRecentFilter = false;
            _downloadRecentFilter = null;
            if (isNotify)
            {
                _isNeedSwitchPage = false;
                //筛选器状态改变，调用委托方法进行通知
                if (FilterItemChanged != null)
                {
                    FilterItemChanged();
                }
            }
        }


        #endregion

        #region 快速检索

        /// <summary>
        /// 设置快速过滤检索状态
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isExactSerch"></param>
        public void SetQuickQueryFilter(string name, bool isExactSerch)
        {
            _quickQueryString = name;
            _isExactQuickQuery = isExactSerch;
            _isNeedSwitchPage = false;

            //筛选器状态改变，调用委托方法进行通知
            if (FilterItemChanged != null)
            {
                FilterItemChanged();
            }
        }

        /// <summary>
        /// Builds the quick-search condition for a type. Ads search every any-text field, sublink
        /// keywords search all ten sublink fields, and the other types search their name field.
        /// Types not listed in the switch get a NameField condition with a null property name.
        /// </summary>
        private ConditionObject GetQueryFilter(SEMObjectType filterType, string queryString, bool isExact)
        {
            if (filterType == SEMObjectType.Ad)
            {
                return new ConditionObject
                {
                    ValueObjectType = ValueObjectType.AnyText,
                    PropertyName = null,
                    Operator = isExact ? FilterComparer.Equal : FilterComparer.MiddleLike,
                    Value = queryString
                };
            }
            else if (filterType == SEMObjectType.SublinkKeyword)
            {
                return new ConditionObject
                {
                    ValueObjectType = ValueObjectType.Sublink,
                    PropertyName = null,
                    Operator = isExact ? FilterComparer.Equal : FilterComparer.MiddleLike,
                    Value = queryString
                };
            }
            else
            {
                string propertyName = null;
                switch (filterType)
                {
                    case SEMObjectType.Campaign:
                        propertyName = PhoenixFieldObject.CampaignName.Value;
                        break;
                    case SEMObjectType.AdGroup:
                        propertyName = PhoenixFieldObject.AdGroupName.Value;
                        break;
                    case SEMObjectType.OrderItem:
                    case SEMObjectType.Monitor:
                        propertyName = PhoenixFieldObject.KeywordName.Value;
                        break;
                    case SEMObjectType.Folder:
                        propertyName = PhoenixFieldObject.FolderName.Value;
                        break;
                }

                return new ConditionObject
                {
                    ValueObjectType = ValueObjectType.NameField,
                    PropertyName = propertyName,
                    Operator = isExact ? FilterComparer.Equal : FilterComparer.MiddleLike,
                    Value = queryString
                };
            }
        }

        /// <summary>
        /// 获取快速检索状态
        /// </summary>
        /// <returns></returns>
        public string GetQuickFilterString()
        {
            if (string.IsNullOrEmpty(_quickQueryString))
            {
                return string.Empty;
            }

            string filterText = SR.FilterItem_QuickSearch + _quickQueryString;
            if (_isExactQuickQuery)
            {
                filterText = SR.FilterItem_ExactQuickSearch + _quickQueryString;
            }
            return filterText;
        }

        /// <summary>
        /// 是否存在快速过滤检索状态
        /// </summary>
        /// <returns></returns>
        public bool HasQuickFilter()
        {
            bool hasFilter = false;
            if (!string.IsNullOrEmpty(_quickQueryString))
            {
                hasFilter = true;
            }
            return hasFilter;
        }

        /// <summary>
        /// 清除快速过滤检索状态
        /// </summary>
        public void ClearQuickFilter(bool isNotify)
        {
            _quickQueryString = "";
            _isExactQuickQuery = false;
            if (isNotify)
            {
                _isNeedSwitchPage = false;

                //筛选器状态改变，调用委托方法进行通知
                if (FilterItemChanged != null)
                {
                    FilterItemChanged();
                }
            }
        }

        #endregion

        #region 通用方法

        /// <summary>
        /// 统计当前筛选器状态条件
        /// </summary>
        /// <returns></returns>
        public int CollectFilterItemNumber()
        {
            int itemNumber = 0;
            if (_advanceFilter != null)
            {
                itemNumber++;
            }

            var columnfilter = ColumnFilterEngine.Instance.GetFilterConditionDic(this._currentType);
            if (columnfilter != null)
            {
                itemNumber = itemNumber + columnfilter.Count();
            }
            if (!string.IsNullOrEmpty(_quickQueryString))
            {
                itemNumber++;
            }
            return itemNumber;
        }

        /// <summary>
        /// 当前树对象类型是否存在检索状态
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool HasFilter(SEMObjectType type)
        {
            bool hasAdvanceFilter = HasAdvanceFilter(type);
            bool hasColumnFilter = HasColumnFilter(type);
            bool hasQuickFilter = HasQuickFilter();
            bool hasDownloadRecentStatus = HasDownloadRecentFilter(type);
            if (!hasAdvanceFilter && !hasQuickFilter && !hasColumnFilter && !hasDownloadRecentStatus)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 清除SEMObject筛选器状态
        /// </summary>
        /// <param name="type"></param>
        public void ClearSEMObjectTypeFilter(SEMObjectType type, bool isNotify)
        {
            _mergeFilter = null;

            ClearAdvanceFilter(false);
            ColumnFilterEngine.Instance.RemoveFilter(type);
            ClearQuickFilter(false);
            ClearDownloadRecentFilter(false);

            if (isNotify)
            {
                _isNeedSwitchPage = false;

                //筛选器状态改变，调用委托方法进行通知
                if (FilterItemChanged != null)
                {
                    FilterItemChanged();
                }
            }
        }

        /// <summary>
        /// Same as ClearSEMObjectTypeFilter except that the column filters of every type are
        /// removed.
        /// </summary>
        public void ClearFilter(bool isNotify)
        {
            _mergeFilter = null;
                
            ClearAdvanceFilter(false);
            ColumnFilterEngine.Instance.RemoveAllFilter();
            ClearQuickFilter(false);
            ClearDownloadRecentFilter(false);
    
            if (isNotify)
            {
                _isNeedSwitchPage = false;

                //筛选器状态改变，调用委托方法进行通知
                if (FilterItemChanged != null)
                {
                    FilterItemChanged();
                }
            }
        }

        #endregion

        #region 过滤检索解析

        /// <summary>
        /// Must run before the column display and count methods, because it sets _currentType for
        /// them. With no active filter it returns an empty Or expression and skips
        /// BuildAdvanceFilterStatus, so the previous advanced status stays in place.
        /// </summary>
        public FilterExpression MergeFilter(SEMObjectType type)
        {
            _currentType = type;
            _mergeFilter = new FilterExpression(FilterLogicalOperator.Or);
            _hasAvailable = false;
            _hasUnAvailable = false;
            if (!HasFilter(_currentType))
            {
                return _mergeFilter;
            }

            int advanceConditionsNumber = 0;
            // The advanced conditions come first in the list, and advanceConditionsNumber says how
            // many there are. It stays 0 when no advanced filter applies to this type.
            List<ConditionObject> conditions = CollectConditions(ref advanceConditionsNumber);

            var index = 0;
            foreach (ConditionObject cond in conditions)
            {
                // The index is incremented before the skip below, so positions still line up with
                // advanceConditionsNumber. For example, with 3 advanced and 2 column conditions,
                // positions 1 to 3 are advanced and 4 to 5 are not.
                index++;
                // Conditions on these two property names are left out of the merged expression.
                if (cond.PropertyName != null && (cond.PropertyName.Equals("JoinCpro") || cond.PropertyName.Equals("CproPrice")))
                {
                    continue;
                }
                FilterExpression expression = AnalyzeCondition(cond, index <= advanceConditionsNumber);
                // Expressions that print as empty, such as advanced conditions whose elements were
                // all filtered out, are not added.
                if (!string.IsNullOrEmpty(expression.ToString()))
                {
                    _mergeFilter.AddFilterExpression(expression);
                }
            }

            // Runs after all conditions are analyzed, because GetAvailableElement sets the flags
            // it reads.
            BuildAdvanceFilterStatus();

            return _mergeFilter;
        }

        /// <summary>
        /// Gathers the active conditions in order: advanced (only when it applies to _currentType),
        /// column, quick, then recent download. The count is returned through the ref parameter and
        /// lets MergeFilter know which positions to check for availability.
        /// </summary>
        private List<ConditionObject> CollectConditions(ref int advanceConditionsNumber)
        {
            List<ConditionObject> conditions = new List<ConditionObject>();
            if (HasAdvanceFilter(_currentType) && _advanceFilter != null)
            {
                advanceConditionsNumber = _advanceFilter.Count();
                conditions.AddRange(_advanceFilter);
            }

            IEnumerable<ConditionObject> columnConditions = ColumnFilterEngine.Instance.GetFilterConditions(_currentType);
            if (columnConditions != null)
            {
                conditions.AddRange(columnConditions);
            }

            if (HasQuickFilter())
            {
                conditions.Add(GetQueryFilter(_currentType, _quickQueryString, _isExactQuickQuery));
            }
            if (this.HasDownloadRecentFilter(this._currentType))
            {
                conditions.AddRange(_downloadRecentFilter);
            }
            return conditions;
        }

        /// <summary>
        /// Turns one condition into an expression of elements according to its value type. Only
        /// advanced conditions are passed through GetAvailableElement, so column, quick and
        /// download conditions are never dropped for the current type.
        /// </summary>
        private FilterExpression AnalyzeCondition(ConditionObject condition, bool isAdvanceCondition)
        {
            // Reset for each condition so that an earlier AnyText condition does not affect how
            // GetAvailableElement judges later ones.
            _isAnyText = false;

            FilterExpression expression;
            // Negated comparisons join their elements with And (none of the values), all others with
            // Or (any of them). A multi-value or multi-field condition expands into several elements
            // under this one expression.
            if (condition.Operator == FilterComparer.NotEqual || condition.Operator == FilterComparer.NotLike)
            {
                expression = new FilterExpression(FilterLogicalOperator.And);
            }
            else
            {
                expression = new FilterExpression(FilterLogicalOperator.Or);
            }

            IEnumerable<FilterElement> elements;
            switch (condition.ValueObjectType)
            {
                case ValueObjectType.AnyText:
                    _isAnyText = true;
                    elements = AnalyzeAnyTextCondition(condition);
                    break;
                case ValueObjectType.ObjectStatus:
                case ValueObjectType.LocationMode:
                case ValueObjectType.CreativeEffectMode:
                case ValueObjectType.SwitchMode:
                case ValueObjectType.DayOfWeek1:
                case ValueObjectType.DayOfWeek2:
                case ValueObjectType.IPThreshold:
                case ValueObjectType.CompeteStatus:
                case ValueObjectType.OneLocation:
                case ValueObjectType.CanPromoted:
                case ValueObjectType.MatchType:
                case ValueObjectType.DevicePrefer:
                case ValueObjectType.PhraseType:
                case ValueObjectType.DownloadRecentFilter:
                case ValueObjectType.Enum:
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.Paused:
                case ValueObjectType.CampaignDevice:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.ShowProbType:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.KeywordStatus:
                case ValueObjectType.KeywordMobileQuality:
                case ValueObjectType.AdStatus:
                case ValueObjectType.SublinkAdStatus:
                    elements = AnalyzeEnumCondition(condition);
                    break;
                case ValueObjectType.NameField:
                case ValueObjectType.Price:
                case ValueObjectType.Bid:
                case ValueObjectType.DateRange:
                case ValueObjectType.CreativeIDField:
                case ValueObjectType.CreativeURLField:
                case ValueObjectType.CreativeStringField:
                case ValueObjectType.RegionField:
                case ValueObjectType.Percent:
                case ValueObjectType.PromoteCost:
                case ValueObjectType.CTR:
                case ValueObjectType.Int:
                case ValueObjectType.StatusMessage:
                case ValueObjectType.SublinkLength:
                case ValueObjectType.Regex:
                case ValueObjectType.Text:
                case ValueObjectType.Currency:
                case ValueObjectType.Cost:
                case ValueObjectType.AvgCPC:
                case ValueObjectType.AvgCPM:
                case ValueObjectType.Clicks:
                case ValueObjectType.Impressions:
                case ValueObjectType.Conversion:
                    elements = AnalyzeNormalCondition(condition);
                    break;
                case ValueObjectType.KeywordQuality:
                    elements = AnalyzeQualityCondition(condition);
                    break;
                case ValueObjectType.Sublink:
                case ValueObjectType.SublinkURL:
                case ValueObjectType.SublinkName:
                    elements = AnalyzeSublinkCondition(condition);
                    break;
                default:
                    elements = null;
                    break;
            }

            if (isAdvanceCondition)
            {
                elements = GetAvailableElement(elements);
            }

            foreach (FilterElement element in elements)
            {
                expression.AddFilterElement(element);
            }
            // The expression is tied to the current object type before BuildPredictExpression uses
            // that type.
            expression.CurrentPredictObjectType = _currentType;
            expression.BuildPredictExpression(this._currentType);

            return expression;
        }

        /// <summary>
        /// Expects condition.Value to be a list of objects and yields one element for each value,
        /// all with the same property and operator. Under the Or operator chosen by
        /// AnalyzeCondition, a list such as {A, B} becomes property = A or property = B.
        /// </summary>
        private IEnumerable<FilterElement> AnalyzeEnumCondition(ConditionObject condition)
        {
            List<FilterElement> conditions = new List<FilterElement>();
            foreach (object value in condition.Value as IEnumerable<object>)
            {
                object element;
                if (FilterHelper.FilterObjects.IsStatusProperty(condition.PropertyName.ToString()))
                {
                    element = value;
                }
                else
                {
                    element = value;
                }
                FilterElement filterElement = new FilterElement(condition.PropertyName, element, condition.Operator);
                conditions.Add(filterElement);
            }
            return conditions;
        }

        /// <summary>
        /// Produces no elements for operators other than Equal or NotEqual. Each value must parse
        /// as an integer, otherwise int.Parse throws.
        /// </summary>
        private IEnumerable<FilterElement> AnalyzeQualityCondition(ConditionObject condition)
        {
            List<FilterElement> conditions = new List<FilterElement>();

            if (condition.Operator != FilterComparer.Equal && condition.Operator != FilterComparer.NotEqual)
            {
                return conditions;
            }

            foreach (object value in condition.Value as IEnumerable<object>)
            {
                int keywordQuality = int.Parse(value.ToString());
                // A value of 12 adds an extra element with 1 ahead of the element with 12, and 21
                // adds one with 2 ahead of 21. Other values produce just their own element.
                if (keywordQuality == 12)
                {
                    int keywordQualityLevel = 1;
                    conditions.Add(new FilterElement(condition.PropertyName, keywordQualityLevel, condition.Operator));
                }
                else if (keywordQuality == 21)
                {
                    int keywordQualityLevel = 2;
                    conditions.Add(new FilterElement(condition.PropertyName, keywordQualityLevel, condition.Operator));
                }

                FilterElement filterElement = new FilterElement(condition.PropertyName, keywordQuality, condition.Operator);
                conditions.Add(filterElement);
            }
            return conditions;
        }

        /// <summary>
        /// Repeats the same value and operator across the sublink fields: the five name fields for
        /// SublinkName, the five URL fields for SublinkURL, or all ten for Sublink. Any other value
        /// type gives an empty list.
        /// </summary>
        private IEnumerable<FilterElement> AnalyzeSublinkCondition(ConditionObject condition)
        {
            List<FilterElement> conditions = new List<FilterElement>();
            string[] sublinkName = new string[] { "Sublink1", "Sublink2", "Sublink3", "Sublink4", "Sublink5" };
            string[] sublinkUrl = new string[] { "Sublink1URL", "Sublink2URL", "Sublink3URL", "Sublink4URL", "Sublink5URL" };

            string[] targetArray = null;
            if (condition.ValueObjectType == ValueObjectType.SublinkName)
            {
                targetArray = sublinkName;
            }
            else if (condition.ValueObjectType == ValueObjectType.SublinkURL)
            {
                targetArray = sublinkUrl;
            }
            else if (condition.ValueObjectType == ValueObjectType.Sublink)
            {
                targetArray = sublinkName.Concat(sublinkUrl).ToArray();
            }

            if (targetArray == null)
            {
                return conditions;
            }

            foreach (var name in targetArray)
            {
                conditions.Add(new FilterElement(name, condition.Value, condition.Operator));
            }
            return conditions;
        }

        /// <summary>
        /// Produces one element for each field in the any-text collection, each using that field's
        /// value as the property, so a single text is searched across all of them.
        /// </summary>
        private IEnumerable<FilterElement> AnalyzeAnyTextCondition(ConditionObject condition)
        {
            List<FilterElement> conditions = new List<FilterElement>();
            foreach (PhoenixConditionObject cond in FilterHelper.FilterObjects.AnyTextFieldConditionCollection.Collection)
            {
                FilterElement element = new FilterElement(cond.FieldObject.Value, condition.Value, condition.Operator);
                conditions.Add(element);
            }
            return conditions;
        }

        private IEnumerable<FilterElement> AnalyzeNormalCondition(ConditionObject condition)
        {
            return new FilterElement[] { 
                   new FilterElement(condition.PropertyName, condition.Value, condition.Operator) 
            };
        }

        /// <summary>
        /// Keeps only the advanced elements whose property belongs to the current type, compared
        /// without regard to case, and records the result in _hasAvailable and _hasUnAvailable. For
        /// example, an advanced condition on a keyword-only property is dropped for Campaign and
        /// sets _hasUnAvailable.
        /// </summary>
        private IEnumerable<FilterElement> GetAvailableElement(IEnumerable<FilterElement> elements)
        {
            List<FilterElement> keeps = new List<FilterElement>();

            IEnumerable<string> properties;
            bool enablePerformanceAvgShowPos = false;
            switch (_currentType)
            {
                // SublinkAd starts from an empty property list, so only performance properties,
                // when shown, and the cache filter number can survive for it.
                case SEMObjectType.SublinkAd:
                    properties = new List<string>();
                    break;
                case SEMObjectType.Campaign:
                    properties = FilterHelper.FilterObjects.ConditionType.CampaignCondition;
                    break;
                case SEMObjectType.AdGroup:
                    properties = FilterHelper.FilterObjects.ConditionType.AdGroupCondition;
                    break;
                case SEMObjectType.OrderItem:
                    enablePerformanceAvgShowPos = true;
                    properties = FilterHelper.FilterObjects.ConditionType.KeywordCondition;
                    break;
                case SEMObjectType.Ad:
                    // Average position applies to ads only when the selected distribution includes
                    // the Search flag.
                    enablePerformanceAvgShowPos = (PerformanceBase.SelectedDistributionType & DistributionTypes.Search) == DistributionTypes.Search;
                    properties = FilterHelper.FilterObjects.ConditionType.AdsCondition;
                    break;
                case SEMObjectType.SublinkKeyword:
                    properties = FilterHelper.FilterObjects.ConditionType.SublinkAdsCondition;
                    break;
                case SEMObjectType.Folder:
                    enablePerformanceAvgShowPos = true;
                    properties = FilterHelper.FilterObjects.ConditionType.FolderCondition;
                    break;
                case SEMObjectType.Monitor:
                    enablePerformanceAvgShowPos = true;
                    properties = FilterHelper.FilterObjects.ConditionType.MonitorCondition;
                    break;
                default:
                    properties = null;
                    break;
            }

            // When performance data is shown, the performance properties are allowed for every
            // type, and average position is added only for the types that enabled it above.
            if (PerformanceBase.ShowPerformance)
            {
                var propertyList = properties.ToList();
                propertyList.AddRange(FilterHelper.FilterObjects.ConditionType.PerformanceCondition);
                if (enablePerformanceAvgShowPos)
                {
                    propertyList.Add(FilterHelper.FilterObjects.ConditionType.AvgPositoinCondition);
                }

                properties = propertyList;
            }


            // The cache filter number is allowed for every type, so a cache filter condition is
            // always kept.
            var propertyList1 = properties.ToList();
            propertyList1.Add(SEMObjectCacheFilterPropety.CacheFilterNumber.ToString().ToLower());
            properties = propertyList1;
            //处理恒真恒不真部分
            using (IEnumerator<FilterElement> iterator = elements.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    FilterElement element = iterator.Current;
                    if (properties.Any(con => con.Equals(element.PropertyName, StringComparison.OrdinalIgnoreCase)))
                    {
                        keeps.Add(element);
                        _hasAvailable = true;
                    }
                    else if (!_isAnyText)
                    {
                        _hasUnAvailable = true;
                    }
                }
            }

            return keeps;
        }

        /// <summary>
        /// Derives the advanced status from the availability flags. Both set gives PartEffect,
        /// except RecommendAll, which stays Effective. Nothing available gives NotEffect, except
        /// RecommendKeyword. Only available elements give Effective.
        /// </summary>
        private void BuildAdvanceFilterStatus()
        {
            _advanceFilterStatus = FilterAffectStatus.Effective;

            if (_hasAvailable && _hasUnAvailable)
            {
                if (_advanceFilterType == FilterTemplateType.RecommendAll)
                {
                    _advanceFilterStatus = FilterAffectStatus.Effective;
                }
                else
                {
                    _advanceFilterStatus = FilterAffectStatus.PartEffect;
                }
            }
            else if (!_hasAvailable)
            {
                if (_advanceFilterType == FilterTemplateType.RecommendKeyword)
                {
                    _advanceFilterStatus = FilterAffectStatus.Effective;
                }
                else
                {
                    _advanceFilterStatus = FilterAffectStatus.NotEffect;
                }
            }
        }

        /// <summary>
        /// Kept next to the template type. ClearAdvanceFilter resets it to the empty string, and
        /// SetRecommendTemplateName changes it only for recommend-kind templates.
        /// </summary>
        private string _advanceFilterName = "";
        #endregion

        #region 高级检索窗口
        /// <summary>
        /// 打开高级检索窗口
        /// </summary>
        public void Begin_AdvancedSearch()
        {
            string templateName = "";
            bool isDrawerFilter = true;
            bool isNamedFilter = false;
            if (_advanceFilterType == FilterTemplateType.NamedAll)//选中已命名的过滤器
            {
                isDrawerFilter = false;
                isNamedFilter = true;
                templateName = this._advanceFilterName;
            }
            else if (_advanceFilterType == FilterTemplateType.UnNamedAll)//选中临时过滤器
            {
                isDrawerFilter = true;
                isNamedFilter = true;
            }
            using (AdvancedFilterDialog dialog = new AdvancedFilterDialog(isNamedFilter, isDrawerFilter, templateName))
            {
                dialog.UpdateFilterList += new Action(advancedFilterDialog_UpdateFilterList);
                dialog.ExecuteSearch += new Action<string, bool>(advancedFilterDialog_ExecuteSearch);
                dialog.ShowDialog();
            }
            // Records a click trace once the dialog has closed, whatever the user did in it.
            TraceUtils.GetInstance().TraceClickActionMain(2032);

        }

        /// <summary>
        /// An empty name opens the dialog in unnamed drawer mode. Otherwise it opens in named mode
        /// on that template.
        /// </summary>
        public void Begin_AdvancedSearch(string name)
        {
            string templateName = name;
            bool isDrawerFilter = false;
            bool isNamedFilter = true;
            if (String.IsNullOrEmpty(templateName))
            {
                isNamedFilter = false;
                isDrawerFilter = true;
            }
            using (AdvancedFilterDialog dialog = new AdvancedFilterDialog(isNamedFilter, isDrawerFilter, templateName))
            {
                dialog.UpdateFilterList += new Action(advancedFilterDialog_UpdateFilterList);
                dialog.ExecuteSearch += new Action<string, bool>(advancedFilterDialog_ExecuteSearch);
                dialog.ShowDialog();
            }
            TraceUtils.GetInstance().TraceClickActionMain(2032);
        }
        /// <summary>
        /// Raised when the dialog reports that its filter list changed. Those changes are forwarded
        /// without touching the current filter state.
        /// </summary>
        public event Action UpdateEditorGPS;

        void advancedFilterDialog_UpdateFilterList()
        {
            if (this.UpdateEditorGPS != null)
            {
                this.UpdateEditorGPS();
            }
        }

        /// <summary>
        /// Applies the dialog's choice as an advanced filter. The temporary filter uses the unnamed
        /// conditions and UnNamedAll, and a named one is looked up by name and uses NamedAll. The
        /// three-argument SetAdvanceFilter clears all other filters before applying.
        /// </summary>
        public void advancedFilterDialog_ExecuteSearch(string newFilterName, bool isUnNamedFilter)
        {
            FilterTemplateType templateType = FilterTemplateType.UnNamedAll;
            IEnumerable<ConditionObject> cond = null;
            if (isUnNamedFilter)//应用临时过滤
            {
                cond = FilterHelper.CustomFilter.GetUnNamedFilter();
            }
            else//应用已经命名的过滤器
            {
                cond = FilterHelper.CustomFilter.GetNamedFilterByName(newFilterName);
                templateType = FilterTemplateType.NamedAll;
            }
            SetAdvanceFilter(templateType, newFilterName, cond);
            TraceUtils.GetInstance().TraceClickActionMain(2104);
        }
        #endregion

    }
}
