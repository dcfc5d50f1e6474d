/*
 * Turns one quick-search text into filter conditions for Beidou grids. Set stores a filter in the
 * collection inherited from FilterServiceBase and raises the filter-set notification.
 * GetFilterName and GetAllConditonObject later read only the first filter that the collection
 * returns. GetQueryFilter picks the column to match from the object type being shown, so the same
 * query string searches whichever name or URL column fits that grid. Building a dialog and running
 * an explicit search do nothing for this filter type.
 */
namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    using System.Collections.Generic;
    using System.Linq;
    using GarveRel.SEMObjects;
    using GarveRel.Search.AdManagement.Filter;
    using GarveRel.Beidou.Design.FilterObjects;

    public class QuickFilterService : FilterServiceBase
    {
        public QuickFilterService() : base(FilterType.QuickFilter) { }

        public override void Set(Filter filter)
        {
            // Set appends the filter rather than replacing it, but the readers below use only the
            // first filter that GetAllFilters returns.
            _collection.Add(filter);
            this.OnFilterSet(false);
        }

        public override Dictionary<string, Filter> GetFilterName(SEMObjectType objectType)
        {
            // An empty collection gives null rather than an empty dictionary, so callers must
            // check for null. The key is the quick-search label followed by the filter's name.
            var filter = _collection.GetAllFilters().FirstOrDefault();
            if (filter == null)
                return null;
            var name = AdManagement.SR.FilterItem_QuickSearch + filter.Name;
            return new Dictionary<string, Filter>() { { name, filter } };
        }

        public override void BuildDlg(object[] args) { }

        public override void Search(object[] args) { }

        protected override List<ConditionObject> GetAllConditonObject(SEMObjectType type)
        {
            var conds = new List<ConditionObject>();
            // If the collection is empty, or its first filter is not a QuickFilter, the result is
            // an empty condition list.
            var query = _collection.GetAllFilters().FirstOrDefault() as QuickFilter;
            if (query == null)
                return conds;
            conds.Add(GetQueryFilter(type, query.QueryString));
            return conds;
        }

        private ConditionObject GetQueryFilter(SEMObjectType filterType, string queryString)
        {
            string queryField = null;
            switch (filterType)
            {
                case SEMObjectType.Campaign:
                    queryField = BeidouFieldObject.CampaignName.Value; break;
                case SEMObjectType.AdGroup:
                    queryField = BeidouFieldObject.AdGroupName.Value; break;
                case SEMObjectType.Ad:
                // Ads and keywords are matched with AnyText against the combined BeidouAd
                // property, not against one named column.
                case SEMObjectType.BeidouKeyword:
                    return new ConditionObject()
                    {
                        ValueObjectType = ValueObjectType.AnyText,
                        PropertyName = "BeidouAd",
                        Operator = FilterComparer.MiddleLike,
                        Value = queryString
                    };
                case SEMObjectType.SiteAdd:
                    queryField = BeidouFieldObject.SiteURL.Value; break;
                case SEMObjectType.SiteDel:
                    queryField = BeidouFieldObject.ExcludeSiteURL.Value; break;
                case SEMObjectType.Trade:
                    queryField = BeidouFieldObject.TradeName.Value; break;
                case SEMObjectType.QTWord:
                    queryField = BeidouFieldObject.QTWordName.Value; break;
                case SEMObjectType.DisplaySite:
                    queryField = BeidouFieldObject.DisplaySiteName.Value; break;
                case SEMObjectType.QtWordDel:
                    queryField = BeidouFieldObject.ExcludeQTName.Value; break;
                case SEMObjectType.ExcludeIp:
                    queryField = BeidouFieldObject.ExcludeIP.Value; break;
                case SEMObjectType.Interest:
                    queryField = BeidouFieldObject.InterestName.Value; break;
                case SEMObjectType.ExcludeInterest:
                    queryField = BeidouFieldObject.ExcludeInterestName.Value; break;
                case SEMObjectType.ExcludePeople:
                    queryField = BeidouFieldObject.ExcludePeopleName.Value; break;
            }
            // An object type with no case above leaves queryField null, so the returned condition
            // has a null PropertyName.
            return new ConditionObject()
            {
                ValueObjectType = ValueObjectType.Text,
                PropertyName = queryField,
                Operator = FilterComparer.MiddleLike,
                Value = queryString
            };
        }

        public override void RemoveFilter(SEMObjectType type, bool isNotify)
        {
            // The type argument is ignored: the whole quick filter is cleared, and isNotify is
            // passed on to ClearFilter.
            this.ClearFilter(isNotify);
        }
    }
}
