/*
 * Builds in-memory filters for Phoenix objects. A predicate is first made for one condition, with
 * LocalState handled by its own generator. It is then wrapped by property name: objects on
 * mobile-only campaigns are rejected for certain URL and device filters, performance filters are
 * tested on the object's Performance, and monitor filters on the monitored keyword. Finally it is
 * wrapped in an expression of Func<SEMObjectBase, bool>. The helper class holds the name sets that
 * choose the wrappers, and maps filter-only names to real entity properties.
 */
using GarveRel.DataAccess.FastReflection;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 过滤条件构造器
    /// </summary>
    public class PhoenixFilterExpressionBuilder : FilterExpressionBuilder
    {
        /// <summary>
        /// 根据comparer，属性名以及过滤值构造Predicate。
        /// 我们自己实现的ProprtyValues Filter的构造，内存过滤的实现
        /// </summary>
        /// <param name="comparer"></param>
        /// <param name="propertyName"></param>
        /// <param name="value">过滤的值</param>
        /// <returns></returns>
        protected override Predicate<object> GeneratePredicate(FilterComparer comparer, string propertyName,
            string value)
        {
            // 用于实现没有实体属性的过滤
            // 当前包括：
            // 1）本地状态
            if (PhoenixFilterSpecialPropertyUtility.IsLocalStateProperty(propertyName))
            {
                // LocalState has no matching entity property, so a dedicated generator builds its
                // predicate.
                return FilterPredicateUtility.GenerateLocalStatePredicate(comparer, propertyName, value);
            }

            // 使用默认机制生成实现。
            return FilterPredicateUtility.GenerateSimplePredicate(comparer, propertyName, value);
        }

        /// <summary>
        /// 生成过滤条件定义表达式（在默认实现上增加额外过滤条件）：
        /// 1）忽略只读的M实体且非搜索的过滤条件；
        /// 2）效果数据属性，在对象的Performance上过滤；
        /// 3）监控关键词属性，在监控对象的MonitorObject上过滤。
        /// </summary>
        /// <param name="predicate"></param>
        /// <param name="propertyName">过滤的属性，继承自FilterValuesBase.PropertyName</param>
        /// <param name="objType">对象类型</param>
        /// <returns></returns>
        protected override Expression<Func<SEMObjectBase, bool>> GeneratePredicateExpression(SEMObjectType objType,
            Predicate<object> predicate, String propertyName)
        {
            // 生成最终使用的Predicate
            Predicate<Object> finalPredicate = predicate;

            // 忽略只读的M实体且非搜索的过滤条件
            if (PhoenixFilterSpecialPropertyUtility.IsIgnoreOnlyMProperty(propertyName))
            {
                // The current predicate is copied to a local before it is replaced. Without that,
                // the lambda would capture finalPredicate itself and call itself forever.
                Predicate<object> innerPredicate = finalPredicate;
                // Later wrappers go outside earlier ones, so a property in several sets would be
                // checked as monitor, then performance, then the mobile-only test, then the
                // original predicate.
                finalPredicate = (o) => PredicateIgnoreOnlyM(o, innerPredicate);
            }

            //当属性为Performance属性的时候
            if (PhoenixFilterSpecialPropertyUtility.IsPerformanceProperty(propertyName))
            {
                Predicate<object> innerPredicate = finalPredicate;
                finalPredicate = o =>
                {
                    //如果不能转化为Perfomance对象就直接返回错误
                    SEMObjectSimplePerfBase performanceObj = (o as SEMObjectBase).Performance;
                    // Objects with no performance data fail the filter rather than being tested.
                    if (performanceObj == null)
                    {
                        return false;
                    }
                    return innerPredicate(performanceObj);
                };
            }

            //当SEMOBJECTTYPE为Monitor的时候
            if (objType == SEMObjectType.Monitor && 
                PhoenixFilterSpecialPropertyUtility.IsMonitorKeywordProperty(propertyName))
            {
                Predicate<object> innerPredicate = finalPredicate;
                finalPredicate = o =>
                {
                    // A monitor with no monitored object is excluded. Otherwise the condition is
                    // tested on the keyword it watches.
                    SEMObjectBase keywordObj = (o as PhoenixMonitor).MonitorObject;
                    if (keywordObj == null)
                    {
                        return false;
                    }
                    return innerPredicate(keywordObj);
                };
            }

            // 生成表达式
            var arg = Expression.Parameter(typeof(SEMObjectBase), "o");
            // 使用外部过滤条件变量
            var finalPredicateFilterInvoke = Expression.Invoke(Expression.Field(
                // 创建Closure
                Expression.Constant(new PredicateClosure
                {
                    finalPredicate = finalPredicate
                }),
                // 获取Closure类中finalPredicate字段
                typeof(PredicateClosure).GetField("finalPredicate")),
                // 调用
                arg);

            // 生成Lambda表达式
            Expression<Func<SEMObjectBase, bool>> filterPredicate = Expression
                .Lambda<Func<SEMObjectBase, bool>>(finalPredicateFilterInvoke, arg);

            return filterPredicate;
        }

        /// <summary>
        /// 忽略只读的M实体且非搜索的过滤条件
        /// </summary>
        /// <param name="semObj"></param>
        /// <param name="innerPredicate"></param>
        /// <returns></returns>
        private bool PredicateIgnoreOnlyM(object semObj, Predicate<object> innerPredicate)
        {
            // CampaignDevice is tried first, then Device. An object with neither property is
            // rejected without running the inner predicate.
            object deviceValue;

            //取出推广计划或者设备属性
            if (ReflectionPropertyInfoCache.TryGetValue(semObj, PhoenixFilterSpecialPropertyUtility.CAMPAIGN_DEVICE, out deviceValue) ||
                ReflectionPropertyInfoCache.TryGetValue(semObj, PhoenixFilterSpecialPropertyUtility.DEVICE, out deviceValue))
            {
                // The cast expects the property to hold a DeviceStatus value.
                DeviceStatus device = (DeviceStatus)deviceValue;
                // 如果当前对象设备状态为移动设备，
                // 那么说明它不是搜索端的实体，
                // 由于它是只读的，因此过滤掉
                if (device == DeviceStatus.OnlyM)
                {
                    // For example, a keyword whose campaign device is OnlyM never matches these
                    // filters, whatever its URL value.
                    return false;
                }
                return innerPredicate(semObj);
            }
            return false;
        }

        /// <summary>
        /// 尝试获取实体属性名
        /// </summary>
        /// <param name="objType">sem对象类型</param>
        /// <param name="filterName"></param>
        /// <param name="entityPropertyName"></param>
        /// <returns></returns>
        protected override bool TryGetEntityPropertyName(SEMObjectType objType, string filterName, out string entityPropertyName)
        {
            // Maps a filter-only name, such as KeywordLinkUrl, to the entity property that actually
            // holds the value, such as LinkUrl.
            return PhoenixFilterSpecialPropertyUtility.TryGetEntityPropertyName(objType, filterName, out entityPropertyName);
        }

        /// <summary>
        /// 保存最终过滤条件，供表达式树引用
        /// </summary>
        private sealed class PredicateClosure
        {
            /// <summary>
            /// This is a public instance field so that GetField("finalPredicate"), which by default
            /// finds only public members, can locate it.
            /// </summary>
            public Predicate<object> finalPredicate;
        }
    }

    /// <summary>
    /// 与Phoenix的SEMObject有关的PhoenixFilter特制属性
    /// </summary>
    internal static class PhoenixFilterSpecialPropertyUtility
    {
        /// <summary> 
        /// 特殊的自定义属性名对应的实体属性名之间映射
        /// </summary> 
        private static readonly Dictionary<string, string> s_filterNameToEntityName = 
            new Dictionary<string, string> {
                {PhoenixKeywordProperty.KeywordLinkUrl.ToString(), PhoenixKeywordProperty.LinkUrl.ToString()},
                {PhoenixKeywordProperty.KeywordMobileLinkUrl.ToString(), PhoenixKeywordProperty.MobileLinkUrl.ToString()},
                {PhoenixAdProperty.AdLinkUrl.ToString(), PhoenixAdProperty.LinkUrl.ToString()},
                {PhoenixAdProperty.AdMobileLinkUrl.ToString(), PhoenixAdProperty.MobileLinkUrl.ToString()}
            };

        /// <summary>
        /// Folders use their own map so that a keyword FolderName filter resolves to the folder's
        /// Name property.
        /// </summary>
        private static readonly Dictionary<string, string> s_folderFilterNameToEntityName =
         new Dictionary<string, string>
         {
             {PhoenixKeywordProperty.FolderName.ToString(), PhoenixFolderProperty.Name.ToString()}

         };

        /// <summary>
        /// Folders use only the folder map. So FolderName maps to Name for a folder, while for any
        /// other type FolderName finds no entry and the method returns false.
        /// </summary>
        public static bool TryGetEntityPropertyName(SEMObjectType objType, string filterName, out string entityPropertyName)
        {
            if (objType == SEMObjectType.Folder)
            {
                return s_folderFilterNameToEntityName.TryGetValue(filterName, out entityPropertyName);
            }

            return s_filterNameToEntityName.TryGetValue(filterName, out entityPropertyName);
        }

        // 与IsMonitorKeywordProperty对应的过滤属性
        private static HashSet<String> s_monitorKeywordProerty = new HashSet<String>()
        {
                PhoenixKeywordProperty.LocalStatus.ToString(),
                PhoenixKeywordProperty.Price.ToString()
        };

        /// <summary>
        /// Filters on these names are tested against the object's Performance object instead of the
        /// object itself.
        /// </summary>
        private static HashSet<String> s_allPerformanceProerty = new HashSet<String>()
        {
                PhoenixPerformanceProperty.AvgCPC.ToString(),
                PhoenixPerformanceProperty.AvgCPM.ToString(),
                PhoenixPerformanceProperty.AvgPosition.ToString(),
                PhoenixPerformanceProperty.Clicks.ToString(),
                PhoenixPerformanceProperty.CTR.ToString(),
                PhoenixPerformanceProperty.Cost.ToString(),
                PhoenixPerformanceProperty.Impressions.ToString(),
                PhoenixPerformanceProperty.Conversion.ToString()
        };

/// <summary>
/// 设备属性
/// </summary>
public static readonly string CAMPAIGN_DEVICE = PhoenixKeywordProperty.CampaignDevice.ToString();
/// <summary>
/// PredicateIgnoreOnlyM reads this name and CAMPAIGN_DEVICE through the reflection cache to find an
/// object's device.
/// </summary>
public static readonly string DEVICE = PhoenixCampaignProperty.Device.ToString();

        // 与IsIgnoreOnlyM对应的过滤属性
        private static HashSet<String> s_allIgnoreOnlyMProerty = new HashSet<String>()
        {
                PhoenixKeywordProperty.KeywordLinkUrl.ToString(),
                PhoenixKeywordProperty.MobileLinkUrl.ToString(),
                PhoenixAdProperty.AdLinkUrl.ToString(),
                PhoenixAdProperty.ShowUrl.ToString(),
                PhoenixCampaignProperty.Device.ToString()
        };

        // 与IsLocalState对应的过滤属性
        private static HashSet<String> s_allStateProerty = new HashSet<String>()
        {
                PhoenixKeywordProperty.LocalState.ToString()
        };

        /// <summary>
        /// 是否为监控关键词的详细数据属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsMonitorKeywordProperty(string propertyName)
        {
            return s_monitorKeywordProerty.Contains(propertyName);
        }

        /// <summary>
        /// 判断filter的propertyName是否是关于性能属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsPerformanceProperty(string propertyName)
        {
            return s_allPerformanceProerty.Contains(propertyName);
        }

        /// <summary>
        /// 是否为需要忽略只读M实体的过滤属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsIgnoreOnlyMProperty(string propertyName)
        {
            // The match is an exact string lookup using the default comparer, so the name must
            // match the enum's ToString text exactly, including case.
            return s_allIgnoreOnlyMProerty.Contains(propertyName);
        }

        /// <summary>
        /// 是否为本地状态属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool IsLocalStateProperty(string propertyName)
        {
            return s_allStateProerty.Contains(propertyName);
        }
    }
}
