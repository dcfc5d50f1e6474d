/*
 * Sends sublink ads to and reads them from the remote API behind IMaterialOnlineService, using one
 * authenticated JSONAPIService built in the constructor. Create, update and delete walk the input
 * in windows of at most _batchMaxNumber items. Each window makes one request through
 * CommonUtil.DoProcedureCall and then reads service.ResHeaderValue for per-item failures; a thrown
 * exception is logged and marks every item of that window as failed. After all windows, the
 * collected failures are raised as one exception. Reads fetch sublinks twice, with getTemp 0 and
 * 1, and merge both lists through CommonUtil.ConvertSublinkAds. Monitoring and activation throw
 * NotSupportedException.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using com.phoenix.v2;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Every request goes through the single service field, and each header check reads
    /// service.ResHeaderValue right after its own request, so a check must stay directly after the
    /// call it belongs to.
    /// </summary>
    public class SublinkServiceEncp : IMaterialOnlineService
    {
        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        /// <summary>
        /// Upper bound on items per request; every loop advances by Math.Min(start +
        /// _batchMaxNumber, count), so the value must be positive for the loops to move forward.
        /// </summary>
        private int _batchMaxNumber;
        private JSONAPIService service;

        public SublinkServiceEncp(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            this._timeout = timeOut;
            this._user = user;
            this._account = account;
            this._batchMaxNumber = batchMaxNumber;
            // The service is built once here, so GetService's null-user check runs at construction
            // and a null user makes the constructor throw ArgumentException.
            this.service = this.GetService();
        }

        /// <summary>
/// 创建新对象
/// </summary>
/// <param name="parent">父对象</param>
/// <param name="objects">创建的所有对象</param>
/// <returns>新创建对象的ID列表</returns>
public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
{
    // objList is the indexed copy that error collection and failure marking use; the window offset
    // start points into it.
    List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
    Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
    StringBuilder sb = new StringBuilder(1024);
    List<long> createdIds = new List<long>(objList.Count);

    int start = 0;
    // Every element must be a PhoenixSublinkAd; any other type makes Cast throw before any request
    // is sent.
    List<PhoenixSublinkAd> sublinkAds = objects.Cast<PhoenixSublinkAd>().ToList();
    while (start < sublinkAds.Count)
    {
        // With 25 ads and a batch size of 10, the windows are [0,10), [10,20) and [20,25).
        var end = Math.Min(start + _batchMaxNumber, sublinkAds.Count);

        try
        {
            SublinkType[] sublinkList = sublinkAds.GetRange(start, end - start).Select(x => x.NativeSublinkAdForAPI).ToArray();

            CommonUtil.DoProcedureCall(() =>
            {
                var response = service.DoRequest<AddSublinkRequest, AddSublinkResponse>("addSublink", new AddSublinkRequest() { sublinkTypes = sublinkList });
                // sublinkList is replaced by the returned list so the id check below sees the
                // server's answer; a null response leaves it null and skips that check.
                sublinkList = response == null ? null : response.sublinkTypes;
            });

            // Check response.header.failures first and collect error messages
            ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, sb, objList, start);

            // For this service, error info is also returned in current response data structure if any.
            long[] ids = null;
            if (sublinkList != null)
            {
                ids = sublinkList.Select(x => x.sublinkId).ToArray();
                // The returned ids go through the same window offset start as the header check, so
                // each result is matched against the objects sent in this batch.
                ErrorUtil.AnalyzeCreateObjectsResults(ids, failedObjects, sb, objList, start);
            }

            // Collect created ids
            if (ids != null)
            {
                // Only positive ids are counted as created.
                createdIds.AddRange(
                    ids.Select(x => x).Where(c => c > 0));
            }
        }
        catch (SoapHeaderException ex)
        {
            ExceptionHandler.LogError(ex);
            // The SOAP fault code name is parsed as an integer error code; a non-numeric name
            // makes int.Parse throw out of this handler and ends the whole call.
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));

            foreach (var item in objList.GetRange(start, end - start))
            {
                failedObjects.Add(item, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.LogError(ex);
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));

            foreach (var item in objList.GetRange(start, end - start))
            {
                failedObjects.Add(item, ErrorUtil.GetErrorMessage(-1, ex.Message));
            }
        }

        // The next window begins where this one ended, including after a failed batch, so later
        // batches are still sent.
        start = end;
    }

    if (failedObjects.Count > 0)
    {
        // Each message was appended with a leading "\r\n"; removing the first two characters drops
        // the one before the first message.
        sb.Remove(0, 2);
        // The exception carries both the failures and the ids created so far, so a caller can tell
        // partial success from total failure.
        throw new SEMObjectOnlineServiceCreateException(failedObjects, createdIds, sb.ToString());
    }
    return createdIds;
}

/// <summary>
/// 更新已有对象
/// </summary>
/// <param name="objects">修改后的对象列表</param>
/// <param name="originalObjects">原始对象列表</param>
public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
{
    // originalObjects is read by the same index as objects, so originalObjects[i] must be the
    // pre-edit state of objList[i], and the list must be at least as long.
    List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
    Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
    StringBuilder sb = new StringBuilder(1024);
    List<SublinkType> sublinkList = new List<SublinkType>(objList.Count);

    int start = 0;
    while (start < objList.Count)
    {
        // The list is reused for each window and emptied here, so each request carries only its
        // own window.
        sublinkList.Clear();
        var end = Math.Min(start + _batchMaxNumber, objList.Count);
        for (int i = start; i < end; i++)
        {
            var originalAd = originalObjects[i] as PhoenixSublinkAd;
            var ad = objList[i] as PhoenixSublinkAd;
            // The outgoing object starts with only the ID; only fields assigned below are sent.
            PhoenixSublinkAd sublink = new PhoenixSublinkAd(ad.ID);

            // ParentID is sent only for an original with a negative (unsaved) ID or when the
            // parent changed.
            if (originalAd.ID < 0 || originalAd.ParentID != ad.ParentID)
            {
                sublink.ParentID = ad.ParentID;
            }

            // Pause is sent unless the original has a non-negative ID and the same Pause value.
            // For example, original ID 5 with unchanged Pause sends nothing, while original ID -1
            // always sends it.
            if ( !(originalAd.ID >= 0 && originalAd.Pause== ad.Pause ) )  
            {
                sublink.Pause = ad.Pause;
            }

            // The five sublink texts and their URLs are always copied, whether changed or not.
            sublink.Sublink1 = ad.Sublink1;
            sublink.Sublink2 = ad.Sublink2;
            sublink.Sublink3 = ad.Sublink3;
            sublink.Sublink4 = ad.Sublink4;
            sublink.Sublink5 = ad.Sublink5;

            sublink.Sublink1URL = ad.Sublink1URL;
            sublink.Sublink2URL = ad.Sublink2URL;
            sublink.Sublink3URL = ad.Sublink3URL;
            sublink.Sublink4URL = ad.Sublink4URL;
            sublink.Sublink5URL = ad.Sublink5URL;

            sublinkList.Add(sublink.NativeSublinkAdForAPI);
        }

        try
        {
            SublinkType[] sublinksTemp = sublinkList.ToArray();

            CommonUtil.DoProcedureCall(() =>
            {
                var response = service.DoRequest<UpdateSublinkRequest, UpdateSublinkResponse>("updateSublink", new UpdateSublinkRequest() { sublinkTypes = sublinksTemp });
                sublinksTemp = response == null ? null : response.sublinkTypes;
            });

            // Check errors
            ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, sb, objList, start);
        }
        catch (SoapHeaderException ex)
        {
            ExceptionHandler.LogError(ex);
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));

            foreach (var obj in objList.GetRange(start, end - start))
            {
                failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.LogError(ex);
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));

            foreach (var obj in objList.GetRange(start, end - start))
            {
                failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
            }
        }

        start = end;
    }

    // Unlike CreateObjects, this throws whenever any message text was collected.
    if (sb.Length > 0)
    {
        sb.Remove(0, 2);
        throw new SEMObjectOnlineServiceException(failedObjects, sb.ToString());
    }
}

/// <summary>
/// 删除对象
/// </summary>
/// <param name="objects">要删除的对象</param>
public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
{
    // Items are deleted by their ID only, one request per window.
    var startIdx = 0;
    List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
    Dictionary<SEMObjectBase, string> failedObjects = new Dictionary<SEMObjectBase, string>(objList.Count);
    StringBuilder sb = new StringBuilder(1024);

    while (startIdx < objList.Count)
    {
        int endIdx = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
        int optResult;
        bool optResultSpecified = false;

        try
        {
            CommonUtil.DoProcedureCall(() =>
            {
                var response =
                    service.DoRequest<DeleteSublinkRequest, DeleteSublinkResponse>("deleteSublink", new DeleteSublinkRequest() { sublinkIds = objList.GetRange(startIdx, endIdx - startIdx).Select(x => x.ID).ToArray() });

                if (response != null)
                {
                    optResult = response.optResult;
                    optResultSpecified = response.optResultSpecified;
                }
            });

            // Check errors
            ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failedObjects, sb, objList, startIdx);
        }
        catch (SoapHeaderException ex)
        {
            ExceptionHandler.LogError(ex);
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));

            foreach (var obj in objList.GetRange(startIdx, endIdx - startIdx))
            {
                failedObjects.Add(obj, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name)));
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.LogError(ex);
            sb.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));

            foreach (var obj in objList.GetRange(startIdx, endIdx - startIdx))
            {
                failedObjects.Add(obj, ErrorUtil.GetErrorMessage(-1, ex.Message));
            }
        }

        startIdx = endIdx;
    }

    // Any collected message text raises one exception listing every failed object.
    if (sb.Length > 0)
    {
        sb.Remove(0, 2);
        throw new SEMObjectOnlineServiceException(failedObjects, sb.ToString());
    }
}

/// <summary>
/// Sublinks are not monitored.
/// </summary>
public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
{
    // Monitors are not offered for sublinks; any call throws.
    throw new NotSupportedException();
}

/// <summary>
/// The service offers no activation of sublinks.
/// </summary>
public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
{
    // The out dictionary is set to an empty one before the throw.
    failedObjects = new Dictionary<SEMObjectBase, string>();
    throw new NotSupportedException();
}

/// <summary>
/// 获取对象的状态
/// </summary>
/// <param name="allItems">所有对象</param>
/// <returns>对象服务器状态</returns>
public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems)
{
    Dictionary<long, string> statusDic = new Dictionary<long, string>();
    // Only items whose LocalStatus is not New are queried; if none remain, an empty dictionary is
    // returned without any request.
    var localCreatedObjects = allItems.Where(item => item.LocalStatus != SEMObjectStatus.New).ToList();
    if (localCreatedObjects == null ||
        localCreatedObjects.Count() == 0)
    {
        return statusDic;
    }

    int start = 0;
    while (start < localCreatedObjects.Count())
    {
        var end = Math.Min(start + _batchMaxNumber, localCreatedObjects.Count());
        long[] ids = new long[end - start];
        int j = 0;
        // This loop advances start itself, so after it start equals end and the outer loop moves
        // to the next window.
        for (; start < end; start++)
        {
            ids[j++] = localCreatedObjects[start].ID;
        }

        var sublinks =
            CommonUtil.DoFunctionCall(() =>
            {
                // getTemp = 0 asks for the non-temporary records only.
                var response = service.DoRequest<GetSublinkBySublinkIdRequest, GetSublinkBySublinkIdResponse>("getSublinkBySublinkId", new GetSublinkBySublinkIdRequest() { sublinkIds = ids, getTemp = 0, getTempSpecified = true });
                if (response != null)
                {
                    return response.sublinkTypes;
                }
                return null;
            });
        // The header is checked after each batch, so a header error can stop later batches.
        ErrorUtil.CheckResponseHeader(service.ResHeaderValue);

        if (sublinks != null)
        {
            foreach (var sublink in sublinks)
            {
                // Status is keyed by sublinkId; Dictionary.Add throws if the same id comes back
                // twice.
                statusDic.Add(sublink.sublinkId, sublink.status.ToString());
            }
        }
    }

    return statusDic;
}

/// <summary>
/// 获取多个对象
/// </summary>
/// <param name="parent">父对象</param>
/// <param name="ids">子对象的ID列表</param>
/// <returns>子对象列表</returns>
public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
{
    var idsList = new List<long>();
    // hasSearchAll is never set to true, so the check below returns an empty array exactly when
    // idsList is empty.
    var hasSearchAll = false;
    var idx = 0;
    // When changedItems is given and ids is null, the sublinks that it marks new or updated are
    // taken; only those of parent are kept below.
    if (changedItems == null)
    {
        // Without changedItems the ids argument is required; new List<long>(null) throws
        // ArgumentNullException.
        idsList = new List<long>(ids);
    }
    else
    {
        idsList = new List<long>(ids ?? changedItems.SublinkAdItems.Where(x => x.Value == SEMObjectServerStatus.New || x.Value == SEMObjectServerStatus.Modified).Select(x => x.Key));
    }
    if (hasSearchAll == false && idsList.Count() == 0)
    {
        return new SEMObjectBase[0];
    }
    var failedObjects = new List<SEMObjectBase>(idsList.Count);

    List<SEMObjectBase> objList = new List<SEMObjectBase>(idsList.Count);

    while (idx < idsList.Count)
    {
        // Here end is inclusive, unlike the other loops. With 25 ids and a batch size of 10: idx 0
        // gives end 9 (10 ids), idx 10 gives end 19, and idx 20 gives end 24 (5 ids).
        int end = Math.Min(idx + _batchMaxNumber, idsList.Count) - 1;

        var sublinks =
            CommonUtil.DoFunctionCall(() =>
            {
                var response = service.DoRequest<GetSublinkBySublinkIdRequest, GetSublinkBySublinkIdResponse>("getSublinkBySublinkId", new GetSublinkBySublinkIdRequest() { sublinkIds = idsList.GetRange(idx, end - idx + 1).ToArray(), getTemp = 0, getTempSpecified = true });
                if (response != null)
                {
                    return response.sublinkTypes;
                }
                return null;
            });
        if (ErrorUtil.HasResponseError(service.ResHeaderValue))
        {
            // Failed objects are looked up among the parent's SublinkAds, so parent must be a
            // PhoenixAdGroup or the cast throws.
            ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixSublinkAd, idx, idsList, failedObjects, service.ResHeaderValue, ((PhoenixAdGroup)parent).SublinkAds.Cast<SEMObjectBase>().ToList());
        }
        ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);

        var sublinksTemp = CommonUtil.DoFunctionCall(() =>
        {
            // The same ids are requested again with getTemp = 1 to get the temporary versions that
            // are merged below.
            var response = service.DoRequest<GetSublinkBySublinkIdRequest, GetSublinkBySublinkIdResponse>("getSublinkBySublinkId", new GetSublinkBySublinkIdRequest() { sublinkIds = idsList.GetRange(idx, end - idx + 1).ToArray(), getTemp = 1, getTempSpecified = true });
            if (response != null)
            {
                return response.sublinkTypes;
            }
            return null;
        });
        if (ErrorUtil.HasResponseError(service.ResHeaderValue))
        {
            // Earlier failures are cleared so that only this second request's failures are
            // reported.
            failedObjects.Clear();
            ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixSublinkAd, idx, idsList, failedObjects, service.ResHeaderValue, ((PhoenixAdGroup)parent).SublinkAds.Cast<SEMObjectBase>().ToList());
        }
        ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);

        // Only the non-temporary records are filtered to sublinks whose adgroupId equals the
        // parent's ID; the temporary list is passed as returned.
        objList.AddRange(CommonUtil.ConvertSublinkAds(parent, sublinks == null ? null : sublinks.Where(x => x.adgroupId == parent.ID).ToArray(), sublinksTemp).Cast<SEMObjectBase>());
        // end was inclusive, so the next window starts at end + 1.
        idx = end + 1;
    }

    if (changedItems != null)
    {
        // Each fetched object takes the server status that changedItems records for its ID;
        // objects without an entry keep their status.
        SEMObjectServerStatus serverStatus = SEMObjectServerStatus.Nothing;
        foreach (var obj in objList)
        {
            if (changedItems.SublinkAdItems.TryGetValue(obj.ID, out serverStatus))
            {
                obj.ServerStatus = serverStatus;
            }
        }
    }
    return objList.Cast<SEMObjectBase>();
}

        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            // ids stays null, so the delegated call falls back to the new and modified sublinks
            // listed in changedItems.
            long[] ids = null;
            var objList = new List<SEMObjectBase>();
            SEMObjectServerStatus objServerStatus = SEMObjectServerStatus.Nothing;

            // A full reload by ad group runs when there is no change list, or when the campaign
            // above the parent is marked Modified; otherwise only changed sublinks are fetched.
            if (changedItems == null || (changedItems.CampaignItems.TryGetValue(parent.Parent.ID, out objServerStatus) && objServerStatus == SEMObjectServerStatus.Modified))
            {

                // Get sublinkIds
                var groupSublinkIdLists = CommonUtil.DoFunctionCall(() =>
                {
                    // Ids are fetched for the ad group twice, with getTemp 0 and 1, and each list
                    // is then resolved to full records with the matching getTemp value.
                    var response = service.DoRequest<GetSublinkIdByAdgroupIdRequest, GetSublinkIdByAdgroupIdResponse>("getSublinkIdByAdgroupId", new GetSublinkIdByAdgroupIdRequest() { adgroupIds = new long[] { parent.ID }, getTemp = 0, getTempSpecified = true });
                    if (response != null)
                    {
                        return response.groupSublinkIds;
                    }
                    return null;
                });
                ErrorUtil.CheckResHeaderAndThrow(objList, service.ResHeaderValue);
                var tempGroupSublinkIdLists = CommonUtil.DoFunctionCall(() =>
                {
                    var response = service.DoRequest<GetSublinkIdByAdgroupIdRequest, GetSublinkIdByAdgroupIdResponse>("getSublinkIdByAdgroupId", new GetSublinkIdByAdgroupIdRequest() { adgroupIds = new long[] { parent.ID }, getTemp = 1, getTempSpecified = true });
                    if (response != null)
                    {
                        return response.groupSublinkIds;
                    }
                    return null;
                });
                ErrorUtil.CheckResHeaderAndThrow(objList, service.ResHeaderValue);

                List<long> sublinkIds = new List<long>();
                // The per-group id arrays are flattened into one list for a single fetch.
                foreach (var groupIds in groupSublinkIdLists)
                {
                    sublinkIds.AddRange(groupIds.sublinkIds);
                }

                List<long> sublinkIdsTemp = new List<long>();
                foreach (var tempGroupIds in tempGroupSublinkIdLists)
                {
                    sublinkIdsTemp.AddRange(tempGroupIds.sublinkIds);
                }
                var sublinks =
                    CommonUtil.DoFunctionCall(() =>
                    {
                        var response = service.DoRequest<GetSublinkBySublinkIdRequest, GetSublinkBySublinkIdResponse>("getSublinkBySublinkId", new GetSublinkBySublinkIdRequest() { sublinkIds = sublinkIds.ToArray(), getTemp = 0, getTempSpecified = true });
                        if (response != null)
                        {
                            return response.sublinkTypes;
                        }
                        return null;
                    });
                ErrorUtil.CheckResHeaderAndThrow(objList, service.ResHeaderValue);

                var sublinksTemp = CommonUtil.DoFunctionCall(() =>
                {
                    var response = service.DoRequest<GetSublinkBySublinkIdRequest, GetSublinkBySublinkIdResponse>("getSublinkBySublinkId", new GetSublinkBySublinkIdRequest() { sublinkIds = sublinkIdsTemp.ToArray(), getTemp = 1, getTempSpecified = true });
                    if (response != null)
                    {
                        return response.sublinkTypes;
                    }
                    return null;
                });
                ErrorUtil.CheckResHeaderAndThrow(objList, service.ResHeaderValue);

                var result = CommonUtil.ConvertSublinkAds(parent, sublinks, sublinksTemp).Cast<SEMObjectBase>();
                // With no change list, or an empty result, the result is returned as it is without
                // setting any server status.
                if (changedItems == null || result == null || result.Count() == 0)
                {
                    return result;
                }
                result.ToList().ForEach(x =>
                {
                    // Every reloaded sublink is marked Modified, because the whole group was
                    // fetched on a campaign change.
                    x.ServerStatus = SEMObjectServerStatus.Modified;
                });
                return result;
            }
            else
            {
                // Falls back to fetching only the sublinks that changedItems marks New or
                // Modified.
                return GetObjectsByIds(changedItems, parent, ids);
            }
        }

        /// <summary>
        /// 获取已经登录的服务
        /// </summary>
        /// <returns>登录的服务</returns>
        private JSONAPIService GetService()
        {
            // The auth header is built from the user, so a null user is rejected before the
            // service is created.
            if (this._user == null)
            {
                throw new ArgumentException();
            }

            // The service is typed NewCreativeService with the configured timeout, and every
            // request it sends carries the auth header built from the user and account.
            return new JSONAPIService(ServiceType.NewCreativeService, this._timeout)
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(this._user, this._account)
            };
        }
    }
}
