/*
 * Treats the first filter in the shared collection as the advanced filter and turns its saved
 * conditions into the filter elements used for the current SEM object type. BuildDlg opens the
 * advanced filter dialog. The dialog's ExecuteSearch event calls Search with a name and an unnamed
 * flag. Search loads the matching saved conditions, wraps them in a new AdvancedFilter and passes
 * it to Set, which asks the container to clear filters before adding it. GetFilterElements keeps
 * only the elements whose property is allowed for CurrentType and records on the stored filter
 * whether any were kept or dropped; InitBuild resets those two flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// 高级筛选器服务类
    /// </summary>
    public class AdvancedFilterService : FilterServiceBase
    {
        /// <summary>
        /// Container whose clearing calls Set makes before it adds a new advanced filter.
        /// </summary>
        private BeidouFilterServiceContainer _container;

        public AdvancedFilterService(BeidouFilterServiceContainer container)
            : base(FilterType.AdvancedFilter)
        {
            this._container = container;
        }

        #region 变量

        /// <summary>
        /// First entry of the collection cast to AdvancedFilter. It is null when the collection is
        /// empty or the first entry is another filter type. It is looked up again on every access,
        /// so each check below sees the current state.
        /// </summary>
        private AdvancedFilter ThisFilter
        {
            get { return this._collection.GetAllFilters().FirstOrDefault() as AdvancedFilter; }
        }

        #endregion
        #region 方法

        #region 设置筛选器服务
        /// <summary>
        /// 设置筛选器
        /// </summary>
        /// <param name="filter">筛选器</param>
        public override void Set(Filter filter)
        {
            var _filter = filter as AdvancedFilter;
            // Any other filter type is ignored, with nothing added and no OnFilterSet call.
            if (_filter == null)
                return;

            var sameType = false;
            // When the filter names the current object type, only that type's filters are cleared
            // and sameType becomes true for OnFilterSet. With no type or another type, the
            // container's ClearFilter is called instead. Both calls pass false.
            if (_filter.ObjectType.HasValue && _filter.ObjectType.Value == CurrentType)
            {
                sameType = true;
                this._container.ClearSEMObjectTypeFilter(CurrentType, false);
            }
            else
            {
                this._container.ClearFilter(false);
            }

            // Added after the clearing call, so the clearing runs only against the filters stored
            // before this one.
            this._collection.Add(filter);
            OnFilterSet(sameType);
        }

        /// <summary>
        /// 清空筛选器
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <param name="isNotify">是否发送消息</param>
        public override void RemoveFilter(SEMObjectType type, bool isNotify)
        {
            // The type argument is not used here.
            ClearFilter(isNotify);
        }
        #endregion

        /// <summary>
        /// 获取筛选器名称
        /// </summary>
        /// <param name="objectType">筛选器对象</param>
        /// <returns>说明筛选器的字符</returns>
        public override Dictionary<string, Filter> GetFilterName(SEMObjectType objectType)
        {
            string name = String.Empty;

            // Reads the same first entry as ThisFilter and ignores objectType. It returns null,
            // not an empty dictionary, when no advanced filter is stored.
            var advfilter = this._collection.GetAllFilters().FirstOrDefault() as AdvancedFilter;
            if (advfilter == null)
                return null;
            // The label is a template prefix plus the temporary-template text for UnNamedAll, or
            // plus the filter's own name otherwise. Any template type other than UnNamedAll or
            // NamedAll gets the recommended-template prefix.
            if (advfilter.TemplateType == FilterTemplateType.UnNamedAll)
                name = SR.FilterItem_AdvanceTemplate + SR.FilterItem_TempTemplate;
            else if (advfilter.TemplateType == FilterTemplateType.NamedAll)
                name = SR.FilterItem_AdvanceTemplate + advfilter.Name;
            else
                name = SR.FilterItem_RecommendTemplate + advfilter.Name;

            // Always a single entry, keyed by the label built above.
            return new Dictionary<string, Filter>() { { name, advfilter } };
        }
        #region 获取可用的API Element

        /// <summary>
        /// Keeps the elements whose PropertyName appears, ignoring case, in the condition list for
        /// CurrentType. As a side effect it sets HasAvailable on ThisFilter when any element is
        /// kept, and HasUnAvailable when any is dropped, unless isAnyText is set. Example: with
        /// three elements of which two match, two are returned and both flags become true. With
        /// isAnyText, HasUnAvailable is left as it was. The flags are only set to true here;
        /// InitBuild clears them.
        /// </summary>
        private IEnumerable<FilterElement> GetAvailableElement(IEnumerable<FilterElement> elements, bool isAnyText)
        {
            var arr = new List<FilterElement>();
            IEnumerable<string> availableConditions;
            var objectType = CurrentType;
                switch (objectType)
                {
                    // Unknown gets an empty list, so no element matches: the result is empty and
                    // every element counts as unavailable.
                    case SEMObjectType.Unknown:
                        availableConditions = new List<string>();
                        break;
                    case SEMObjectType.Campaign:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.CampaignCondition;
                        break;
                    case SEMObjectType.AdGroup:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.AdGroupCondition;
                        break;
                    case SEMObjectType.WordAd:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.WordAdCondition;
                        break;
                    case SEMObjectType.ImageAd:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.ImageAdCondition;
                        break;
                    case SEMObjectType.QTWord:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.QTWordCondition;
                        break;
                    case SEMObjectType.DisplaySite:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.DisplaySiteCondition;
                        break;
                    case SEMObjectType.Interest:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.InterestCondition;
                        break;
                    case SEMObjectType.Trade:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.TradeCondition;
                        break;
                    case SEMObjectType.SiteAdd:
                        availableConditions = BeidouFilterHelper.FilterObjects.ConditionType.SiteCondition;
                        break;
                    // Types without a case get null, which returns an empty result before the loop
                    // and leaves both flags untouched.
                    default:
                        availableConditions = null;
                        break;
                }

            if (availableConditions == null)
                return arr;

            foreach (var element in elements)
            {
                if (availableConditions.Any(
                    con => con.Equals(element.PropertyName, StringComparison.OrdinalIgnoreCase)))
                {
                    arr.Add(element);
                    if (ThisFilter != null)
                        ThisFilter.HasAvailable = true;
                }
                else
                {
                        // AnyText conditions never mark the filter as having unavailable elements.
                        if (!isAnyText && ThisFilter != null)
                            ThisFilter.HasUnAvailable = true;
                }
            }
            return arr;
        }
        #endregion
        #region 创建筛选器
        /// <summary>
        /// 创建筛选器对话框
        /// </summary>
        /// <param name="args">构造参数</param>
        public override void BuildDlg(Object[] args)
        {
            // 为空时的高级筛选器
            if (args == null)
            {
                // With no arguments, the dialog opens on the stored advanced filter's template, if
                // there is one.
                Begin_AdvancedSearch();
            }
            else if (args.Length == 1)
            {
                // A single argument is taken as a template name. Any other argument count opens
                // nothing.
                Begin_AdvancedSearch(args[0].ToString());
            }
        }
        #region 搜索条件对话框

        /// <summary>
        /// The defaults describe a new unnamed filter. A stored NamedAll filter reopens under its
        /// own name, and a stored UnNamedAll filter reopens as the temporary one. Any other
        /// template type, or no stored filter, keeps the defaults.
        /// </summary>
        private void Begin_AdvancedSearch()
        {
            string name = String.Empty;
            bool isUnnamed = true;
            bool isreused = false;
            if (ThisFilter != null)
                if (ThisFilter.TemplateType == FilterTemplateType.NamedAll)
                {
                    isUnnamed = false;
                    isreused = true;
                    name = ThisFilter.Name;
                }
                else if (ThisFilter.TemplateType == FilterTemplateType.UnNamedAll)
                {
                    isUnnamed = true;
                    isreused = true;
                }
                // The dialog is shown modally and disposed when ShowDialog returns.
                using (var advancedFilterDialog = new BeidouAdvancedFilterDialog(isreused, isUnnamed, name))
                {
                    advancedFilterDialog.UpdateFilterList += advancedFilterDialog_UpdateFilterList;
                    // The dialog's two event values become the two-element array that Search
                    // requires.
                    advancedFilterDialog.ExecuteSearch += (x, y) => Search(new object[] { x, y });
                    advancedFilterDialog.ShowDialog();
                }
        }
        private void Begin_AdvancedSearch(string name)
        {
            string _name = name;
            bool isUnnamed = false;
            bool isreused = true;
            // A null or empty name opens a new unnamed filter; any other name reopens that named
            // template.
            if (string.IsNullOrEmpty(_name))
            {
                isreused = false;

                isUnnamed = true;
            }
                using (var advancedFilterDialog = new BeidouAdvancedFilterDialog(isreused, isUnnamed, _name))
                {
                    advancedFilterDialog.UpdateFilterList += advancedFilterDialog_UpdateFilterList;
                    advancedFilterDialog.ExecuteSearch += (x, y) => Search(new object[] { x, y });
                    advancedFilterDialog.ShowDialog();
                }
        }

        #endregion

        /// <summary>
        /// Relays the filter name the dialog reports through its UpdateFilterList event.
        /// </summary>
        public event Action<string> UpdateEditorGPS;
        void advancedFilterDialog_UpdateFilterList(string filterName)
        {
            // Skipped when nothing is subscribed.
            if (UpdateEditorGPS != null)
                UpdateEditorGPS(filterName);
        }

        #endregion
        #region 搜索服务

        /// <summary>
        /// 搜索
        /// </summary>
        public override void Search(Object[] args)
        {
            // Expects exactly two arguments: a name and a boxed bool that is true for the unnamed
            // filter. Any other count does nothing, and the cast throws if the second argument is
            // not a bool.
            if (args.Length != 2)
                return;

            var name = args[0].ToString();
            var isUnnamed = (bool)args[1];

            var templateType = FilterTemplateType.UnNamedAll;
            IEnumerable<ConditionObject> con = null;
            // An unnamed search loads the temporary conditions and keeps UnNamedAll. The name is
            // still stored on the filter.
            if (isUnnamed)
            {
                    con = BeidouFilterHelper.CustomFilter.GetUnNamedFilter();
            }
            else
            {
                    // A named search loads that template's conditions and marks the filter
                    // NamedAll.
                    con = BeidouFilterHelper.CustomFilter.GetNamedFilterByName(name);
                templateType = FilterTemplateType.NamedAll;
            }

            // A fresh filter is built on each search and handed to Set, which replaces what was
            // stored.
            var _filter = new AdvancedFilter();
            _filter.Name = name;
            _filter.TemplateType = templateType;
            _filter.Conditions = con;
            Set(_filter);
        }
        #endregion
        /// <summary>
        /// 获取给定条件下的所有可用的筛选器
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>可用的筛选元素</returns>
        protected override List<FilterElement> GetFilterElements(ConditionObject condition)
        {
            var by = base.GetFilterElements(condition);
            // The base elements for the condition are narrowed to the current type. An AnyText
            // condition sets isAnyText, so the elements it drops do not raise HasUnAvailable.
            return GetAvailableElement(by, (condition.ValueObjectType == ValueObjectType.AnyText)).ToList();
        }

        /// <summary>
        /// 获取所有条件
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <returns>所有条件</returns>
        protected override List<ConditionObject> GetAllConditonObject(SEMObjectType type)
        {
            // The type argument is ignored. Conditions come from the stored advanced filter, or an
            // empty list when there is none or it has no conditions.
            if (ThisFilter == null || ThisFilter.Conditions == null)
                return new List<ConditionObject>();

            return ThisFilter.Conditions.ToList();
        }
        #region 当SEM对象类型发生改变时，处理方法
        public override void InitBuild()
        {
            if (ThisFilter != null)
            {
                // Clears both availability flags so GetAvailableElement can set them again from
                // scratch.
                ThisFilter.HasAvailable = ThisFilter.HasUnAvailable = false;
            }
        }
        #endregion
        #endregion
    }
}
