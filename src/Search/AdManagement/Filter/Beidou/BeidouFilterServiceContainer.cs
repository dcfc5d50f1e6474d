/*
 * Groups the advanced, column and quick filter services behind two lazily created shared
 * containers. GetContainer picks one container for exclusion-type objects and the other for
 * everything else. Listener registration and the current object type are passed on to every
 * service. BuildFilter sets the current type and then asks each service to add its part to one AND
 * expression. Clear only drops the static references, so the next access builds new containers
 * with new services, and handlers have to be added again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using GarveRel.SEMObjectManagement;
namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class BeidouFilterServiceContainer
    {
        #region 属性、构造函数

        /// <summary>
        /// One lock guards the lazy creation of both containers.
        /// </summary>
        static object syncObj = new object();
        static BeidouFilterServiceContainer instance = null;
        static BeidouFilterServiceContainer excludeInstance = null;
        List<FilterServiceBase> serviceList;
        event Action<bool> filterItemChanged;
        SEMObjectType currentType;

        /// <summary>
        /// BuildFilter visits the services in this order, and GetService expects exactly one
        /// service per FilterType.
        /// </summary>
        private BeidouFilterServiceContainer()
        {
            serviceList = new List<FilterServiceBase>();
            serviceList.Add(new AdvancedFilterService(this));
            serviceList.Add(new ColumnFilterService());
            serviceList.Add(new QuickFilterService());
        }

        public static BeidouFilterServiceContainer Intance
        { 
            get
            {
                // Creation happens under the lock, so concurrent first reads share a single
                // instance.
                lock(syncObj)
                {
                    if (instance == null)
                    {
                        instance = new BeidouFilterServiceContainer();
                    }
                }
                return instance;
            } 
        }

        public static BeidouFilterServiceContainer ExcludeContainer
        {
            get
            {
                lock (syncObj)
                {
                    if (excludeInstance == null)
                    {
                        excludeInstance = new BeidouFilterServiceContainer();
                    }
                }
                return excludeInstance;
            }
        }

        public static void Clear()
        {
            excludeInstance = null;
            instance = null;
        }

        /// <summary>
        /// The listed exclusion types share ExcludeContainer; every other type, including any not
        /// listed, uses the main instance.
        /// </summary>
        public static BeidouFilterServiceContainer GetContainer(SEMObjectType type)
        {
            switch (type)
            {
                case SEMObjectType.ExcludePeople:
                case SEMObjectType.Beidou_ExcludePlatformWordPackage:
                case SEMObjectType.RegionPkgs:
                case SEMObjectType.Beidou_ExcludeMobilePlatformWordPackage:
                case SEMObjectType.Beidou_ExcludeMobileCrowd:
                    return BeidouFilterServiceContainer.ExcludeContainer;
                default:
                    return BeidouFilterServiceContainer.Intance;
            }
        }

        public event Action<bool> FilterItemChanged
        {
            // The handler is kept here for the container's own clear notifications and is also
            // added to each service, so it fires for both service-level and container-level
            // changes.
            add
            {
                filterItemChanged += value;
                serviceList.ForEach(x => x.FilterItemChanged += value);
            }
            remove
            {
                filterItemChanged -= value;
                serviceList.ForEach(x => x.FilterItemChanged -= value);
            }
        }
    
        private SEMObjectType CurrentType
        {
            get { return currentType; }
            set 
            {
                currentType = value;
                // Setting the type here updates every service, so they all work on the same object
                // type.
                serviceList.ForEach(x => x.CurrentType = value);
            }
        }
        #endregion

        #region Property

        public AdvancedFilterService AdvancedService
        {
            get
            {
                return GetService(FilterType.AdvancedFilter) as AdvancedFilterService;
            }
        }

        public QuickFilterService QuickService
        {
            get
            {
                return GetService(FilterType.QuickFilter) as QuickFilterService;
            }
        }

        public ColumnFilterService ColumnService
        {
            get
            {
                return GetService(FilterType.ColumnFilter) as ColumnFilterService;
            }
        }

        #endregion

        public FilterServiceBase GetService(FilterType type)
        {
            return serviceList.FirstOrDefault(x => x.FilterServiceType == type);
        }

        public void SetFilter(FilterType type, Filter filter)
        {
            var service = GetService(type);
            // Throws NullReferenceException if no service has the requested type.
            service.Set(filter);
        }

        #region Select count
        public int CollectFilterItemNumber()
        {
            // CurrentType changes only in BuildFilter, so the column count follows the type of the
            // most recent build, or the enum default before any build.
            return AdvancedService.ItemsCount + QuickService.ItemsCount + ColumnService.Count(CurrentType);
        }
        #endregion

        public bool HasFilter(SEMObjectType type)
        {
            return serviceList.Any(x => x.HasFilter(type));
        }

        public void ClearSEMObjectTypeFilter(SEMObjectType type,bool isNotify)
        {
            // Services are cleared with their own notification off, so listeners get at most one
            // event, raised here with false and only when isNotify is set.
            serviceList.ForEach(x => x.RemoveFilter(type, false));
            if (isNotify && filterItemChanged != null)
            {
                filterItemChanged(false);
            }
        }

        public void ClearSEMObjectTypeFilter(bool isNotify)
        {
            // Uses the type recorded by the most recent BuildFilter call.
            ClearSEMObjectTypeFilter(currentType, isNotify);
        }

        public void ClearFilter(bool isNotify)
        {
            serviceList.ForEach(x => x.ClearFilter(false));
            if (isNotify && filterItemChanged != null)
            {
                filterItemChanged(false);
            }
        }

        public FilterExpression BuildFilter(SEMObjectType type)
        {
            this.CurrentType = type;
            var expression = new FilterExpression(FilterLogicalOperator.And);
            // When no service has a filter for this type, the empty AND expression is returned and
            // no service is initialised.
            if (!HasFilter(type)) return expression;

            foreach (var service in serviceList)
            {
                // InitBuild runs just before each service's GetExpression; the expression is
                // passed by ref, so a service may add to it or replace it.
                service.InitBuild();
                service.GetExpression(type, ref expression);
            }
            return expression;
        }
    }
}
