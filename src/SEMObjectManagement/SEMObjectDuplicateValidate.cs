/*
 * Checks that a changed SEM object has a name and that no sibling of the same kind under its
 * parent shares that name. The Validate overloads wrap their TryValidate counterparts and throw a
 * SEMObjectValidationException carrying the collected results when validation fails. TryValidate
 * uses the parent's ChildrenDuplicateHelper when there is one. Otherwise it scans the sibling list
 * chosen by GetChildrenByType and compares names case-insensitively under the current culture.
 * GetErrorMessage and GetPropertyName turn the object's detail type into the message and the
 * property reported in each error. The property-level TryValidate always succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 这是真正的业务逻辑
    /// </summary>
    internal class SEMObjectDuplicateValidate : ISEMObjectValidation
    {
        #region 构造函数

        public SEMObjectDuplicateValidate()
        {
        }

        #endregion

        #region 接口方法

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="semComponent"></param>
        public void Validate(SEMObjectComponent semComponent)
        {
            // When TryValidate fails for an object without a parent, resultList is still null and
            // is passed on as null.
            IEnumerable<SEMObjectValidationResult> resultList;
            if (!TryValidate(semComponent, out resultList))
                throw new SEMObjectValidationException(resultList, null, null);
        }

        /// <summary>
        /// 验证特定的属性
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void Validate(SEMObjectComponent semComponent, string propertyName, object propertyValue)
        {
            IEnumerable<SEMObjectValidationResult> resultList;
            // The property-level TryValidate always returns true, so this overload never throws.
            if (!TryValidate(semComponent, propertyName, propertyValue, out resultList))
                throw new SEMObjectValidationException(resultList, null, null);
        }

        /// <summary>
        /// 尝试验证
        /// </summary>
        /// <param name="semComponent"></param>
        /// <returns></returns>
        public bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // Result stays null on success; it is set only when errors are returned.
            result = null;

            var resultList = new List<SEMObjectValidationResult>();

            // 验证名称不能为空
            var sO = semComponent as SEMObjectBase;

            // Outside the Phoenix editor an object with an empty name fails here with an error entry.
            if ((!SEMObjectServicesContainer.IsPhoenixEditor && sO != null && string.IsNullOrEmpty(sO.Name)))
            {
                // Returns at once, so an unnamed object is never checked for duplicates.
                resultList.Add(new SEMObjectValidationError("名称不能为空", semComponent, GetPropertyName(sO.ObjectDetailType)));
                result = resultList;
                return false;
            }

            // Only added or edited objects are checked. An Unchanged, RemoveComplete or
            // server-Deleted object returns true even if its name collides.
            if (sO != null && sO.LocalStatus != SEMObjectStatus.Unchanged && sO.LocalStatus != SEMObjectStatus.RemoveComplete && sO.ServerStatus != SEMObjectServerStatus.Deleted)
            {
                // 获取父物件
                var parent = sO.Parent;
                // An object with no parent has no siblings to compare with and is reported as
                // invalid, with a null result.
                if (parent == null)
                {
                    return false;
                }
                var name = sO.Name;

                // When the parent supplies a helper, it alone decides whether this object is a
                // duplicate, and the sibling scan below is skipped.
                var validateHelper = parent.ChildrenDuplicateHelper;
                if (validateHelper != null)
                {
                    if (validateHelper.HasDuplicate(sO))
                    {
                        resultList.Add(new SEMObjectValidationError(GetErrorMessage(sO.ObjectDetailType), semComponent, GetPropertyName(sO.ObjectDetailType)));
                    }
                }
                else
                {
                    // The sibling list is chosen by the coarser ObjectType, while the message and
                    // property come from ObjectDetailType.
                    foreach (var son in GetChildrenByType(parent, sO.ObjectType))
                    {
                        // This skips removed or deleted siblings, the object itself (matched by
                        // ID) and siblings without a name. For example, "Shoes" against "shoes"
                        // counts as a duplicate.
                        if (son.LocalStatus != SEMObjectStatus.RemoveComplete && son.ServerStatus != SEMObjectServerStatus.Deleted && son.ID != sO.ID && son.Name != null &&
                            son.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            resultList.Add(new SEMObjectValidationError(GetErrorMessage(sO.ObjectDetailType), semComponent, GetPropertyName(sO.ObjectDetailType)));
                            // Stops at the first match, so at most one error entry is added
                            // however many siblings collide.
                            break;
                        }
                    }
                }
            }

            if (resultList.Count > 0)
            {
                result = resultList;
                return false;
            }

            return true;
        }
    
        /// <summary>
        /// Each case casts the parent to the concrete type that owns that list, so a parent of
        /// another type makes the cast throw. Types not listed fall through to the parent's general
        /// Children.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetChildrenByType(SEMObjectBase parent, SEMObjectType objType)
        {
            switch (objType)
            {
                case SEMObjectType.OrderItem:
                    return ((SEMAdGroupBase)parent).Keywords.Cast<SEMObjectBase>();
                case SEMObjectType.Ad:
                    return ((SEMAdGroupBase)parent).Ads.Cast<SEMObjectBase>();
                case SEMObjectType.Folder:
                    return ((SEMAccountBase)parent).Folders.Cast<SEMObjectBase>();

                // 以下是星图的类型
                case SEMObjectType.QtWordDel:
                    return ((BeidouAdGroup)parent).AdGroupExWordTarget.Cast<SEMObjectBase>();
                case SEMObjectType.ExcludeIp:
                    return ((BeidouAdGroup)parent).AdGroupExcludeIp.Cast<SEMObjectBase>();
                case SEMObjectType.ExcludePeople:
                    return ((BeidouAdGroup)parent).AdgroupExcludePeople.Cast<SEMObjectBase>();
                case SEMObjectType.QTWord:
                    // QT targets are only compared when the ad group's target type is Query;
                    // otherwise the empty list means they are never flagged.
                    if (((BeidouAdGroup)parent).AdGroupTargetType == AdgroupTargetInfoType.Query)
                    {
                        return ((BeidouAdGroup)parent).AdGroupQTTarget.Cast<SEMObjectBase>();
                    }
                    else
                    {
                        // Returning an empty list instead of null lets the caller's foreach run
                        // zero times.
                        return new List<SEMObjectBase>();
                    }
                case SEMObjectType.SiteAdd:
                    // Site targets are only compared for a Custom range on a campaign for all devices;
                    // under any other setting there are no siblings to compare with.
                    if (((BeidouAdGroup)parent).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)parent).CampDevice == DeviceType.All)
                    {
                        return ((BeidouAdGroup)parent).AdgroupSite.Cast<SEMObjectBase>();
                    }
                    else
                    {
                        return new List<SEMObjectBase>();
                    }
                case SEMObjectType.SiteDel:
                    return ((BeidouAdGroup)parent).AdgroupExcludeSite.Cast<SEMObjectBase>();
            }

            // Reached for every type without a case above, for example campaigns and ad groups,
            // which are compared against all the parent's children.
            return parent.Children;
        }
        #endregion

        #region 尚未实现的方法

        /// <summary>
        /// 验证特定的属性
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            // Property-level checks never fail: the result is null and the return value is always
            // true.
            result = null;

            return true;
        }
        #endregion

        /// <summary>
        /// 根据类型获得错误信息
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        private string GetErrorMessage(SEMObjectDetailType objectType)
        {
            // Detail types not listed below get an empty message while still producing an error
            // entry.
            string errorMessage = string.Empty;
            switch (objectType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    errorMessage = SR.PhoenixCampaignDuplicateValidationError;
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    errorMessage = SR.PhoenixAdGroupDuplicateValidationError;
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    errorMessage = SR.BeidouAdGroupDuplicateValidationError;
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    errorMessage = SR.PhoenixKeyowrdDuplicateValidationError;
                    break;
                case SEMObjectDetailType.PhoenixFolder:
                    errorMessage = SR.PhoenixFolderDuplicateValidationError;
                    break;
                case SEMObjectDetailType.BeidouExcludeWord:
                    // Excluded words, IPs and audiences use fixed messages written inline, unlike
                    // the resource strings used for the other types.
                    errorMessage = "单个添加时不能添加该推广组内本地已有的排除关键词";
                    break;
                case SEMObjectDetailType.BeidouQTWord:
                    errorMessage = SR.BeidouQTDuplicateValidationError;
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:
                    errorMessage = "此网站同该推广组另一网站完全相同";
                    break;
                case SEMObjectDetailType.BeidouWordAd:
                    errorMessage = "此创意同该推广组另一创意完全相同";
                    break;
                case SEMObjectDetailType.BeidouExcludeIp:
                    errorMessage = "单个添加时不能添加该推广组内本地已有的IP地址";
                    break;
                case SEMObjectDetailType.BeidouExcludePeople:
                    errorMessage = "单个添加时不能添加该推广组内本地已有的人群";
                    break;
            }
            return errorMessage;
        }

        private string GetPropertyName(SEMObjectDetailType objectType)
        {
            // Names the property an error points at. Keywords report "Keyword", site targets
            // report "URL", and every other type falls back to "Name".
            string propertyName = string.Empty;
            switch (objectType)
            {
                case SEMObjectDetailType.PhoenixKeyword:
                    propertyName = "Keyword";
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:
                    propertyName = "URL";
                    break;
                default:
                    propertyName = "Name";
                    break;
            }

            return propertyName;
        }
    }
}
