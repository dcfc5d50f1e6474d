/*
 * Sends ad group creations and updates to the group web service in batches of at most
 * _batchMaxNumber, converting each BeidouAdGroup into a wire object first. Each public method
 * walks its input in consecutive index ranges and converts every range with ToAPIObject or
 * ToAPIObjectForUpdateAdditional. It then calls the proxy and records per-object errors in a
 * dictionary, along with a message string joined by "\r\n". A failed batch does not stop later
 * batches. The collected errors are raised together as one exception after the loop. The proxy and
 * its auth header are built once in the constructor and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;

namespace GarveRel.Beidou.OnlineService
{
    public class AdgroupServiceEncap
    {
        /// <summary>
        /// Upper bound on objects per service call; the constructor replaces zero or negative
        /// values with 100.
        /// </summary>
        private int _batchMaxNumber = 100;
        private int _timeout;
        private BeidouUser _user;
        private BeidouAccount _account;

        private GarveRel.Beidou.OnlineService.Proxy.GroupService adGroupService;

        public AdgroupServiceEncap(int timeOut, BeidouUser user, BeidouAccount account, int batchMaxNumber)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber <= 0 ? 100 : batchMaxNumber;
            adGroupService = GetService();
        }

        /// <summary>
        /// Throws ArgumentException when no user is set, since the auth header is derived from the
        /// user and account.
        /// </summary>
        private GroupService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            return new GroupService() { AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account), Timeout = _timeout };
        }

        /// <summary>
        /// Creates the groups batch by batch and returns the ids the service assigned, keeping only
        /// positive ones. If any object failed, it throws SEMObjectOnlineServiceCreateException
        /// instead. That exception carries the per-object errors and the ids that were added, so
        /// callers can tell partial success from failure.
        /// </summary>
        public virtual IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            //force conversion from IEnumerable to BeidouAdGroup[]
            var allUnits = objects.Cast<BeidouAdGroup>().ToList();
            //Make a duplicate of all the SEMObjectBase
            List<SEMObjectBase> allObjects = new List<SEMObjectBase>(objects);

            Dictionary<SEMObjectBase, string> error = new Dictionary<SEMObjectBase, string>(allObjects.Count);
            StringBuilder returnErrorInfo = new StringBuilder(1024);

            var addedIds = new List<long>(allObjects.Count);

            int end;
            // Each pass covers [idx, end). With 250 objects and a batch size of 100, the calls
            // cover 0-99, 100-199 and 200-249.
            for (int idx = 0; idx < allUnits.Count; idx = end)
            {
                end = Math.Min(idx + _batchMaxNumber, allUnits.Count);

                try
                {
                    var unitList = allUnits.GetRange(idx, end - idx);
                    if (unitList == null || unitList.Count == 0)
                    {
                        LogUtil.Info("startIdx:" + idx + " end:" + end + " allUnits.Count:" + allUnits.Count);
                    }

                    // No original and no update lists are passed, so every group is converted as
                    // new. Its price is sent when present, and its gender exclusion is set unless
                    // the mapped status is 2.
                    var adgroupType = unitList.Select(x => ToAPIObject(x, null, null, null)).ToArray();

                    //made the call here
                    CommonUtil.DoProcedureCall(() => adGroupService.addGroup(ref adgroupType));

                    // idx and the batch size let ErrorUtil map positions reported in the response
                    // header back to objects in allObjects.
                    ErrorUtil.CollectErrorMessage(adGroupService.ResHeaderValue, error, returnErrorInfo, allObjects, idx, _batchMaxNumber);

                    long[] objectIds = null;
                    if (adgroupType != null)
                    {
                        objectIds = adgroupType.Select(x=>x.groupId).ToArray();
                        ErrorUtil.AnalyzeCreateObjectsResults(objectIds, error, returnErrorInfo, allObjects, idx);
                    }

                    //collect addedId
                    if (objectIds != null)
                    {
                        // Ids of zero or less are dropped, so addedIds holds only groups that
                        // received a positive id.
                        addedIds.AddRange(objectIds.Where(c => c > 0));
                    }
                }
                catch (System.Web.Services.Protocols.SoapHeaderException wsException)
                {
                    ExceptionHandler.LogError(wsException);

                    // The SOAP fault code name is parsed as an integer error code, and the same
                    // message is attached to every object in the failed batch.
                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));

                    //probably the user doesn't have the proper authority
                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    // Records whether the last input item is null before the exception itself is
                    // logged.
                    LogUtil.Info(allUnits[allUnits.Count - 1] == null ? "Test: [allUnits.Count - 1] == NULL" : "Test: [allUnits.Count - 1] != NULL");
                    ExceptionHandler.LogError(e);

                    // -1 is passed as the code for failures that are not SOAP header faults, with
                    // the exception message as the text.
                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));

                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }

            if (error.Count > 0)
            {
                // Every appended message starts with "\r\n", so removing the first two characters
                // drops the leading separator.
                returnErrorInfo.Remove(0, 2);
                throw new SEMObjectOnlineServiceCreateException(error, addedIds, returnErrorInfo.ToString(), null);
            }

            return addedIds;
        }

        /// <summary>
        /// Updates the groups batch by batch. When originalObjects is non-empty it is read at the
        /// same index as objects, so it must line up with them and be at least as long. When it is
        /// null or empty, every group is converted as having no original. The two out lists come
        /// back holding the groups whose region targets or excluded IPs differ from their
        /// originals.
        /// </summary>
        public virtual void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects,
        out List<BeidouAdGroup> regionUpdateList, out List<BeidouAdGroup> ipUpdateList)
        {
            List<SEMObjectBase> allObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> error = new Dictionary<SEMObjectBase, string>(allObjects.Count);
            StringBuilder returnErrorInfo = new StringBuilder(1024);
            List<GroupType> groupTypes = new List<GroupType>(allObjects.Count);
            regionUpdateList = new List<BeidouAdGroup>();
            ipUpdateList = new List<BeidouAdGroup>();

            int end;
            for (int idx = 0; idx < allObjects.Count; idx = end)
            {
                // groupTypes is reused across batches, so it is cleared before each batch's
                // conversions are added.
                groupTypes.Clear();

                end = Math.Min(idx + _batchMaxNumber, allObjects.Count);

                for (int i = idx; i < end; i++)
                {
                    BeidouAdGroup newObject = allObjects[i] as BeidouAdGroup;
                    BeidouAdGroup original = null;
                    if (originalObjects == null || originalObjects.Count == 0)
                    {
                        original = null;
                    }
                    else
                    {
                        original = originalObjects[i] as BeidouAdGroup;
                    }

                    // Conversion runs outside the try block, so an exception thrown while
                    // converting leaves the method rather than being recorded per object.
                    GroupType groupType = ToAPIObject(newObject, original, regionUpdateList, ipUpdateList);
                    groupTypes.Add(groupType);
                }

                try
                {
                    GroupType[] adgroups = groupTypes.ToArray();
                    //made the call here
                    CommonUtil.DoProcedureCall(() => adGroupService.updateGroup(ref adgroups));

                    ErrorUtil.CollectErrorMessage(adGroupService.ResHeaderValue, error, returnErrorInfo, allObjects, idx, _batchMaxNumber);
                }
                catch (System.Web.Services.Protocols.SoapHeaderException wsException)
                {
                    ExceptionHandler.LogError(wsException);

                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));

                    //probably the user doesn't have the proper authority
                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));

                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
            // Here the throw depends on whether any message text was collected, while
            // CreateObjects checks the error dictionary.
            if (returnErrorInfo.Length > 0)
            {
                returnErrorInfo.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(error, returnErrorInfo.ToString(), null);
            }
        }

        /// <summary>
        /// Maps one group to a GroupType, comparing it with originalItem so unchanged price and
        /// gender are not sent as new values. Groups are added to the update lists only when those
        /// lists are non-null.
        /// </summary>
        private GroupType ToAPIObject(BeidouAdGroup newItem, BeidouAdGroup originalItem,
            List<BeidouAdGroup> regionUpdateList, List<BeidouAdGroup> ipUpdateList)
        {
            GroupType groupType = new GroupType();

            groupType.groupId = newItem.ID;
            groupType.groupIdSpecified = true;

            groupType.campaignId = newItem.CampaignId;
            groupType.campaignIdSpecified = true;

            // A model status below 6 becomes 0; higher values become 8 minus the status, so 6
            // gives 2, 7 gives 1 and 8 gives 0.
            groupType.status = newItem.Status < 6 ? 0 : 8 - newItem.Status;
            groupType.statusSpecified = true;

            // A price equal to that of a saved original (ID 0 or above) is sent as -1 rather than
            // omitted. A missing price leaves the field unspecified. Otherwise the price is
            // multiplied by 100 and rounded, so 1.5 becomes 150.
            if (originalItem != null && originalItem.ID >= 0 && newItem.Price == originalItem.Price)
            {
                groupType.price = -1;
                groupType.priceSpecified = true;
            }
            else if (!newItem.Price.HasValue)
            {
                groupType.priceSpecified = false;
            }
            else
            {
                groupType.price = (int)(Math.Round(newItem.Price.Value * 100));
                groupType.priceSpecified = true;
            }

            groupType.type = (short)newItem.DisplayType;

            groupType.typeSpecified = true;
            //分组级别的状态，仅当有效时判断
            if (groupType.status != 2)
            {
                // This block runs only when the mapped status is not 2. A missing original, or one
                // with ID below 0, always queues the group. Otherwise the group is queued only
                // when its region set differs, compared without regard to order.
                if (regionUpdateList != null && (originalItem == null || originalItem.ID < 0 || !ObjectListUtility.CompareArrayWithOutOrder(originalItem.RegionTarget, newItem.RegionTarget)))
                {
                    regionUpdateList.Add(newItem);
                }

                // Excluded IPs are compared in order, with the third argument set to true. The
                // group is queued when they differ or when there is no saved original.
                if (ipUpdateList != null && (originalItem == null || originalItem.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(originalItem.ExcludeIp, newItem.ExcludeIp, true)))
                {
                    ipUpdateList.Add(newItem);
                }

                // The name is sent whenever the status check passes, whether or not it changed.
                groupType.groupName = newItem.Name;
                //性别
                if (originalItem == null || originalItem.ID < 0 || newItem.ExcludeGenderType != originalItem.ExcludeGenderType)
                {
                    // Gender exclusion is sent only for groups without a saved original or when it
                    // differs from the original's value.
                    groupType.excludeGender = (short)BeidouUtility.ToAPIAdgroupGenderTypes(newItem.ExcludeGenderType);
                    groupType.excludeGenderSpecified = true;
                }
            }

            return groupType;
        }

        /// <summary>
        /// Uses the same batching, index alignment and error handling as UpdateObjects, but sends
        /// AdditionalGroupType objects through updateAdditionalGroup. That call takes the array
        /// without ref, so the local array is not replaced by the call.
        /// </summary>
        public virtual void UpdateAdditionalObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects,
       out List<BeidouAdGroup> regionUpdateList, out List<BeidouAdGroup> ipUpdateList)
        {
            List<SEMObjectBase> allObjects = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> error = new Dictionary<SEMObjectBase, string>(allObjects.Count);
            StringBuilder returnErrorInfo = new StringBuilder(1024);

            List<AdditionalGroupType> groupTypes = new List<AdditionalGroupType>(allObjects.Count);
            regionUpdateList = new List<BeidouAdGroup>();
            ipUpdateList = new List<BeidouAdGroup>();

            int end;
            for (int idx = 0; idx < allObjects.Count; idx = end)
            {
                groupTypes.Clear();

                end = Math.Min(idx + _batchMaxNumber, allObjects.Count);

                for (int i = idx; i < end; i++)
                {
                    BeidouAdGroup newObject = allObjects[i] as BeidouAdGroup;
                    BeidouAdGroup original = null;
                    if (originalObjects == null || originalObjects.Count == 0)
                    {
                        original = null;
                    }
                    else
                    {
                        original = originalObjects[i] as BeidouAdGroup;
                    }

                    AdditionalGroupType groupType = ToAPIObjectForUpdateAdditional(newObject, original, regionUpdateList, ipUpdateList);
                    groupTypes.Add(groupType);
                }

                try
                {
                    AdditionalGroupType[] adgroups = groupTypes.ToArray();
                    //made the call here
                    CommonUtil.DoProcedureCall(() => adGroupService.updateAdditionalGroup(adgroups));

                    ErrorUtil.CollectErrorMessage(adGroupService.ResHeaderValue, error, returnErrorInfo, allObjects, idx, _batchMaxNumber);
                }
                catch (System.Web.Services.Protocols.SoapHeaderException wsException)
                {
                    ExceptionHandler.LogError(wsException);

                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));

                    //probably the user doesn't have the proper authority
                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(int.Parse(wsException.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.LogError(e);

                    returnErrorInfo.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));

                    foreach (SEMObjectBase unit in allObjects.GetRange(idx, end - idx))
                    {
                        error.Add(unit, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }
            }
            if (returnErrorInfo.Length > 0)
            {
                returnErrorInfo.Remove(0, 2);
                throw new SEMObjectOnlineServiceException(error, returnErrorInfo.ToString(), null);
            }
        }

        /// <summary>
        /// Builds the additional-settings object along two paths. With no original, only the group
        /// id and whichever interest, target-type and range fields apply are set. With an original,
        /// status, price, type, name and gender follow ToAPIObject's rules. Target type, site range
        /// and interest are then sent only when their change flags are set.
        /// </summary>
        private AdditionalGroupType ToAPIObjectForUpdateAdditional(BeidouAdGroup newItem, BeidouAdGroup originalItem,
            List<BeidouAdGroup> regionUpdateList, List<BeidouAdGroup> ipUpdateList)
        {
            AdditionalGroupType groupType = new AdditionalGroupType();
            // A null original here arises whenever originalObjects was null or empty, or the
            // element at that index was not a BeidouAdGroup.
            if (originalItem == null)
            {
                groupType.groupId = newItem.ID;

                if (newItem.AdGroupInterestType == AdgroupInterestInfoType.All)
                {
                    // This is inside the All check, so the value it sends is always false.
                    groupType.isItEnabled = newItem.AdGroupInterestType == AdgroupInterestInfoType.Custom;
                    groupType.isItEnabledSpecified = true;
                }

                // Query maps to 2, Retargeting to 1 and Visiting to 4; on this path None sends no
                // target type at all.
                if (newItem.AdGroupTargetType != AdgroupTargetInfoType.None)
                {
                    switch (newItem.AdGroupTargetType)
                    {
                        case AdgroupTargetInfoType.Query:
                            groupType.targetType = 2;
                            groupType.targetTypeSpecified = true;
                            break;
                        case AdgroupTargetInfoType.Retargeting:
                            groupType.targetType = 1;
                            groupType.targetTypeSpecified = true;
                            break;
                        case AdgroupTargetInfoType.Visiting:
                            groupType.targetType = 4;
                            groupType.targetTypeSpecified = true;
                            break;
                        default: break;
                    }
                }

                // Only a Custom range sends isAllSite; any other range leaves it unset.
                if (newItem.TargetRangeType == AdgroupTargetRangeType.Custom)
                {
                    groupType.isAllSite = false;
                    groupType.isAllSiteSpecified = true;
                }
            }
            else
            {
                groupType.groupId = newItem.ID;

                // Same status mapping as ToAPIObject: 6 gives 2, 7 gives 1, and anything under 6
                // gives 0.
                groupType.status = newItem.Status < 6 ? 0 : 8 - newItem.Status;
                groupType.statusSpecified = true;

                if (originalItem != null && originalItem.ID >= 0 && newItem.Price == originalItem.Price)
                {
                    groupType.price = -1;
                    groupType.priceSpecified = true;
                }
                else if (!newItem.Price.HasValue)
                {
                    groupType.priceSpecified = false;
                }
                else
                {
                    groupType.price = (int)(Math.Round(newItem.Price.Value * 100));
                    groupType.priceSpecified = true;
                }

                groupType.type = (short)newItem.DisplayType;

                groupType.typeSpecified = true;
                //分组级别的状态，仅当有效时判断
                if (groupType.status != 2)
                {
                    if (regionUpdateList != null && (originalItem == null || originalItem.ID < 0 || !ObjectListUtility.CompareArrayWithOutOrder(originalItem.RegionTarget, newItem.RegionTarget)))
                    {
                        regionUpdateList.Add(newItem);
                    }

                    if (ipUpdateList != null && (originalItem == null || originalItem.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(originalItem.ExcludeIp, newItem.ExcludeIp, true)))
                    {
                        ipUpdateList.Add(newItem);
                    }

                    groupType.groupName = newItem.Name;
                    //性别
                    if (originalItem == null || originalItem.ID < 0 || newItem.ExcludeGenderType != originalItem.ExcludeGenderType)
                    {
                        groupType.excludeGender = (short)BeidouUtility.ToAPIAdgroupGenderTypes(newItem.ExcludeGenderType);
                        groupType.excludeGenderSpecified = true;
                    }

                    // Target type is sent only when ChangedTarget is set. Unlike the path without
                    // an original, None is sent explicitly as 3.
                    if (newItem.ChangedTarget)
                    {
                        switch (newItem.AdGroupTargetType)
                        {
                            case AdgroupTargetInfoType.Query:
                                groupType.targetType = 2;
                                groupType.targetTypeSpecified = true;
                                break;
                            case AdgroupTargetInfoType.Retargeting:
                                groupType.targetType = 1;
                                groupType.targetTypeSpecified = true;
                                break;
                            case AdgroupTargetInfoType.Visiting:
                                groupType.targetType = 4;
                                groupType.targetTypeSpecified = true;
                                break;
                            case AdgroupTargetInfoType.None:
                                groupType.targetType = 3;
                                groupType.targetTypeSpecified = true;
                                break;
                            default: break;
                        }
                    }

                    if (newItem.ChangedRange)
                    {
                        // isAllSite is true only for an All range, and it is sent only when
                        // ChangedRange is set.
                        groupType.isAllSite = newItem.TargetRangeType == AdgroupTargetRangeType.All;
                        groupType.isAllSiteSpecified = true;
                    }

                    if (newItem.InterestTypeChanged)
                    {
                        // isItEnabled is true only for a Custom interest type, and it is sent only
                        // when InterestTypeChanged is set.
                        groupType.isItEnabled = newItem.AdGroupInterestType == AdgroupInterestInfoType.Custom;
                        groupType.isItEnabledSpecified = true;
                    }
                }
            }
            return groupType;
        }
    }
}
