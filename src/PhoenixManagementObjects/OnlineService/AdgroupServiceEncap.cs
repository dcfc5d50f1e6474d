/*
 * Implements the material online service contract for ad groups over one JSONAPIService built at
 * construction. Reads fetch a whole campaign's ad groups when no change set is given or the
 * campaign is new; otherwise they fetch the ids a change set marks. Writes add, update and delete
 * in slices of at most _batchMaxNumber objects. Exceptions are caught per slice, so later slices
 * still run, and failures gather in a per-object dictionary and one joined message, thrown
 * together after the last slice. Creating monitors, activation and status queries throw
 * NotImplementedException.
 */
using System.Linq;
using com.phoenix.v2;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services.Protocols;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class AdgroupServiceEncap : IMaterialOnlineService
    {
        /// <summary>
        /// Read only when GetService builds the proxy.
        /// </summary>
        private int _timeout;
        // 提交请求用的用户信息
        private PhoenixUser _user;
        private PhoenixAccount _account;
        /// <summary>
        /// Slice size for every batched call; the constructor keeps 100 when it is given zero or a
        /// negative value.
        /// </summary>
        private int _batchMaxNumber = 100;

        /// <summary>
        /// Shared by all calls; each method reads its ResHeaderValue right after its own request to
        /// judge that request.
        /// </summary>
        private JSONAPIService service;

        /// <summary>
        /// Throws ArgumentException when user is null, since GetService runs here. Example:
        /// batchMaxNumber 0 keeps the slice at 100, while 50 gives slices of 50.
        /// </summary>
        public AdgroupServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account, int batchMaxNumber)
        {
            this._timeout = timeOut;
            _user = user;
            _account = account;
            _batchMaxNumber = batchMaxNumber <= 0 ? _batchMaxNumber : batchMaxNumber;
            service = GetService();
        }

        #region IOnlineService 成员

        public IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Chooses between two read paths. If changedItems is null, or the change set marks parent
        /// as New in CampaignItems, every ad group of the campaign is fetched in one request.
        /// Otherwise only the ids the change set marks New or Modified are fetched, through
        /// GetObjectsByIds.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent)
        {
            // Left null so that GetObjectsByIds takes its ids from changedItems.
            long[] idToQuery = null;

            SEMObjectServerStatus parentChanged = SEMObjectServerStatus.Nothing;
            if ((null == changedItems) || (changedItems.CampaignItems.TryGetValue(parent.ID, out parentChanged) && parentChanged == SEMObjectServerStatus.New))
            {
                Func<CampaignAdgroup[]> func = () =>
                    {
                        var req = new getAdgroupByCampaignIdRequest() { campaignIds = new long[] { parent.ID } };
                        getAdgroupByCampaignIdResponse res = service.DoRequest<getAdgroupByCampaignIdRequest, getAdgroupByCampaignIdResponse>("getAdgroupByCampaignId", req);
                        return res==null?null:res.campaignAdgroups;
                    };

                CampaignAdgroup[] resCampaignAdgroups = CommonUtil.DoFunctionCall<CampaignAdgroup[]>(func);

                // The header is checked, with parent as the affected object, before any result is
                // converted.
                ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { parent }, service.ResHeaderValue);

                IEnumerable<SEMObjectBase> adGroups = null;

                // The request names a single campaign, so only the first entry of the response is
                // converted.
                if ((null != resCampaignAdgroups) && resCampaignAdgroups.Count() > 0)
                {
                    adGroups = CommonUtil.ConvertAdGroups(parent, resCampaignAdgroups[0].adgroupTypes).Cast<SEMObjectBase>();
                }
                else
                {
                    // A missing or empty result yields an empty array and leaves changedItems
                    // untouched.
                    return new PhoenixAdGroup[] { };
                }

                if (null == changedItems)
                {
                    return adGroups;
                }

                // Ad groups under a campaign that is new are recorded in the change set as New and
                // flagged New themselves.
                foreach (SEMObjectBase obj in adGroups)
                {
                    changedItems.AdgroupItems.Add(obj.ID, SEMObjectServerStatus.New);
                    obj.ServerStatus = SEMObjectServerStatus.New;
                }
                return adGroups;
            }
            return GetObjectsByIds(changedItems, parent, idToQuery);
        }

        /// <summary>
        /// Adds ad groups slice by slice and returns the server ids that are positive. Example with
        /// 250 objects and a slice of 100: i is 0, 100 and 200, end is 100, 200 and 250, so the
        /// last request carries 50 ad groups. allUnits and allObjects hold the same items in the
        /// same order, so i addresses both. Every object must be a PhoenixAdGroup, or the Cast
        /// throws InvalidCastException.
        /// </summary>
        public IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            List<PhoenixAdGroup> allUnits = objects.Cast<PhoenixAdGroup>().ToList();
            List<SEMObjectBase> allObjects = new List<SEMObjectBase>(objects);

            var failed = new Dictionary<SEMObjectBase, string>(allObjects.Count);
            var errMessage = new StringBuilder(1024);

            List<long> newIds = new List<long>(allObjects.Count);
            for (int i = 0; i < allUnits.Count; i += _batchMaxNumber)
            {
                int end = Math.Min(i + _batchMaxNumber, allUnits.Count);

                try
                {
                    List<PhoenixAdGroup> newUnits = allUnits.GetRange(i, end - i);

                    if (newUnits == null || newUnits.Count == 0)
                    {
                        Shared.LogUtil.Info("startIdx:" + i + " end:" + end + " allUnits.Count:" + allUnits.Count);
                    }

                    // Only the native wire objects are sent; inside the closure adgroups is then
                    // replaced by the list the server returns.
                    AdgroupType[] adgroups = newUnits.Select(x => x.NativeAdGroup).ToArray();

                    CommonUtil.DoProcedureCall(() =>
                                               {
                                                   var addAdgroupRequest = new addAdgroupRequest { adgroupTypes = adgroups };
                                                   var response = service.DoRequest<addAdgroupRequest, addAdgroupResponse>("addAdgroup", addAdgroupRequest);
                                                   adgroups = response == null ? null : response.adgroupTypes;
                                               });

                    // Header errors for this slice are collected, with i as the slice's offset
                    // into allObjects, before the returned ids are examined.
                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failed, errMessage, allObjects, i);

                    long[] newIdsBatch = null;
                    if (adgroups != null)
                    {
                        newIdsBatch = adgroups.Select((x => x.adgroupId)).ToArray();

                        ErrorUtil.AnalyzeCreateObjectsResults(newIdsBatch, failed, errMessage, allObjects, i);
                    }

                    if (newIdsBatch != null)
                    {
                        // Non-positive ids are dropped, so newIds can be shorter than the list
                        // that was sent.
                        newIds.AddRange(newIdsBatch.Where(c => c > 0));
                    }
                }
                catch (SoapHeaderException ex)
                {
                    // A SOAP header fault fails the whole slice: the fault code's name is parsed
                    // as a number, and every object in the slice is given the same message.
                    Shared.ExceptionHandler.LogError(ex);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase batchObject in allObjects.GetRange(i, end - i))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    Shared.LogUtil.Info(allUnits[allUnits.Count - 1] == null ? "Test: [allUnits.Count - 1] == NULL" : "Test: [allUnits.Count - 1] != NULL");
                    Shared.ExceptionHandler.LogError(ex);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase batchObject in allObjects.GetRange(i, end - i))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }

            // Any failure throws once all slices have run; the exception carries both the failed
            // objects and the ids that were created.
            if (failed.Count > 0)
            {
                // Drops the first two characters, which the catch blocks fill with a \r\n
                // separator before each message.
                errMessage.Remove(0, 2);
                throw new SEMObjects.SEMObjectOnlineServiceCreateException(failed, newIds, errMessage.ToString(), null);
            }

            return newIds;

        }

        /// <summary>
        /// originalObjects must line up index by index with objects. Each pair becomes a sparse
        /// PhoenixAdGroup that carries only the fields that differ, and an original with a negative
        /// ID sends every field. Example: if only Pause changed, the ad group sent holds the id and
        /// Pause and nothing else that was set.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            List<SEMObjectBase> allProgrammes = new List<SEMObjectBase>(objects);

            var failed = new Dictionary<SEMObjectBase, string>(allProgrammes.Count);
            var errMessage = new StringBuilder(1024);

            var batchAdgroups = new List<AdgroupType>(allProgrammes.Count);

            for (int i = 0; i < allProgrammes.Count; i += _batchMaxNumber)
            {
                // The buffer is reused across slices, so it is emptied before each slice is
                // filled.
                batchAdgroups.Clear();

                int end = Math.Min(i + _batchMaxNumber, allProgrammes.Count);
                for (int j = i; j < end; ++j)
                {
                    var original = originalObjects[j] as PhoenixAdGroup;
                    var changed = allProgrammes[j] as PhoenixAdGroup;

                    // Starting from a new object that holds only the id keeps unchanged fields out
                    // of the request.
                    var programme = new PhoenixAdGroup(changed.ID);

                    if (original.ID < 0 || original.MaxPrice != changed.MaxPrice)
                    {
                        programme.MaxPrice = changed.MaxPrice;
                    }

                    if (original.ID < 0 || original.Pause != changed.Pause)
                    {
                        programme.Pause = changed.Pause;
                    }

                    if (original.ID < 0 || original.Name != changed.Name)
                    {
                        programme.Name = changed.Name;
                    }

                    // Word lists are compared with CompareStringArrayWithOrder; a list that
                    // differs is sent as the value CommonUtil.GetUpdateValueDollar returns for it.
                    if (original.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(original.ExcludeWord, changed.ExcludeWord, true))
                    {
                        programme.ExcludeWord = CommonUtil.GetUpdateValueDollar(changed.ExcludeWord);
                    }

                    if (original.ID < 0 || !ObjectListUtility.CompareStringArrayWithOrder(original.ExactNegativeWord, changed.ExactNegativeWord, true))
                    {
                        programme.ExactNegativeWord = CommonUtil.GetUpdateValueDollar(changed.ExactNegativeWord);
                    }

                    batchAdgroups.Add(programme.NativeAdGroup);
                }

                try
                {
                    AdgroupType[] adgroups = batchAdgroups.ToArray();
                    CommonUtil.DoProcedureCall(() =>
                                               {
                                                   var updateAdgroupRequest = new updateAdgroupRequest { adgroupTypes = adgroups };

                                                   var response = service.DoRequest<updateAdgroupRequest, updateAdgroupResponse>("updateAdgroup", updateAdgroupRequest);
                                                   adgroups = response == null ? null : response.adgroupTypes;
                                               });

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failed, errMessage, allProgrammes, i);
                }
                catch (SoapHeaderException ex)
                {
                    Shared.ExceptionHandler.LogError(ex);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    foreach (SEMObjectBase batchObject in allProgrammes.GetRange(i, end - i))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    Shared.ExceptionHandler.LogError(ex);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
                    foreach (SEMObjectBase batchObject in allProgrammes.GetRange(i, end - i))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(-1, ex.Message));
                    }
                }
            }

            // Unlike CreateObjects, the throw depends on whether any message text was gathered,
            // and the exception carries no id list.
            if (errMessage.Length > 0)
            {
                errMessage.Remove(0, 2);
                throw new SEMObjects.SEMObjectOnlineServiceException(failed, errMessage.ToString(), null);
            }
        }

        /// <summary>
        /// Deletes by id, slice by slice. A slice whose request throws fails as a whole, and errors
        /// are reported only after every slice has been tried.
        /// </summary>
        public void DeleteObjects(IEnumerable<SEMObjectBase> objects)
        {
            int startIdx = 0;
            List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
            Dictionary<SEMObjectBase, string> failed = new Dictionary<SEMObjectBase, string>(objList.Count);
            StringBuilder errMessage = new StringBuilder(1024);

            while (startIdx < objList.Count)
            {
                int end = Math.Min(startIdx + _batchMaxNumber, objList.Count);

                // The closure reads startIdx, which all iterations share, so it has to run before
                // startIdx moves on at the end of the loop; end is a new variable on each pass.
                Action act = () =>
                {
                    var deleteAdgroupRequest = new deleteAdgroupRequest
                                               {
                                                   adgroupIds = objList.GetRange(startIdx, end - startIdx).Select(x => x.ID).ToArray()
                                               };
                    service.DoRequest<deleteAdgroupRequest, deleteAdgroupResponse>("deleteAdgroup", deleteAdgroupRequest);
                };

                try
                {
                    CommonUtil.DoProcedureCall(act);

                    ErrorUtil.CollectErrorMessage(service.ResHeaderValue, failed, errMessage, objList, startIdx);
                }
                catch (SoapHeaderException e)
                {
                    Shared.ExceptionHandler.LogError(e);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                    foreach (SEMObjectBase batchObject in objList.GetRange(startIdx, end - startIdx))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(int.Parse(e.Code.Name), string.Empty));
                    }
                }
                catch (Exception e)
                {
                    Shared.ExceptionHandler.LogError(e);
                    errMessage.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, e.Message));
                    foreach (SEMObjectBase batchObject in objList.GetRange(startIdx, end - startIdx))
                    {
                        failed.Add(batchObject, ErrorUtil.GetErrorMessage(-1, e.Message));
                    }
                }

                // Moving to end keeps slices contiguous: 250 objects with a slice of 100 give the
                // ranges 0-99, 100-199 and 200-249.
                startIdx = end;
            }

            if (errMessage.Length > 0)
            {
                errMessage.Remove(0, 2);
                throw new SEMObjects.SEMObjectOnlineServiceException(failed, errMessage.ToString(), null);
            }
        }

        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            failedObjects = new Dictionary<SEMObjectBase, string>();
            // 推广组不提供激活功能
            throw new NotImplementedException();
        }

        public Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems)
        {
            throw new System.NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Fetches ad groups by id in batches. When changedItems is given and ids is null, the ad
        /// groups that the change set marks new or modified are fetched; only those of parent are
        /// kept.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<long> ids)
        {
            List<long> idsList = new List<long>();
            var addedOnServerSemObjects = false;
            List<SEMObjectBase> addedOnServerObjs = new List<SEMObjectBase>();

            int startIdx = 0;
            // With no change set the caller's ids are used as given.
            if (changedItems == null)
            {
                idsList = new List<long>(ids);
            }
            else
            {
                // A non-null ids list wins over the change set even when changedItems is given.
                idsList = new List<long>(ids ?? changedItems.AdgroupItems.Where(x => x.Value == SEMObjectServerStatus.New || x.Value == SEMObjectServerStatus.Modified).Select(x => x.Key));
            }

            // With no ids, no request is sent and an empty array is returned.
            if (!addedOnServerSemObjects && idsList.Count() == 0)
            {
                return new SEMObjectBase[] { };
            }

            List<SEMObjectBase> failedObjects = new List<SEMObjectBase>(idsList.Count);

            List<SEMObjectBase> totalRetAdGroups = new List<SEMObjectBase>(idsList.Count);
            while (startIdx < idsList.Count)
            {
                // Here end is inclusive, unlike in the write methods: 250 ids with a slice of 100
                // give requests for 0-99, 100-199 and 200-249, each of end - startIdx + 1 ids.
                int end = Math.Min(startIdx + _batchMaxNumber, idsList.Count) - 1;

                // Results are later kept only when their campaignId equals parent.ID, so ids that
                // belong to other campaigns are fetched but not returned; a null response reaches
                // ConvertAdGroups as null.
                AdgroupType[] resAdGroups = CommonUtil.DoFunctionCall<AdgroupType[]>(() =>
                    {
                        var req = new getAdgroupByAdgroupIdRequest() { adgroupIds = idsList.GetRange(startIdx, end - startIdx + 1).ToArray<long>() };
                        getAdgroupByAdgroupIdResponse res = service.DoRequest<getAdgroupByAdgroupIdRequest, getAdgroupByAdgroupIdResponse>("getAdgroupByAdgroupId", req);
                        return res == null ? null : res.adgroupTypes;
                    });


                // On a header error, AppendFailedObjects receives the slice start, the full id
                // list and parent's current children, and it fills failedObjects before the header
                // is checked.
                if (ErrorUtil.HasResponseError(service.ResHeaderValue))
                {
                    ErrorUtil.AppendFailedObjects(SEMObjectDetailType.PhoenixAdGroup, startIdx, idsList,
                        failedObjects, service.ResHeaderValue, parent.Children.ToList<SEMObjectBase>());
                }

                ErrorUtil.CheckResHeaderAndThrow(failedObjects, service.ResHeaderValue);

                // 转化队列
                totalRetAdGroups.AddRange((CommonUtil.ConvertAdGroups(parent, resAdGroups == null ? null : resAdGroups.Where(x => x.campaignId == parent.ID).ToArray()).Cast<SEMObjectBase>()).ToList());

                // Moves one past the inclusive end, so the next slice starts right after this one.
                startIdx = end + 1;
            }

            // Each returned ad group listed in the change set takes its status from it; ad groups
            // not listed there are left as they are.
            if (changedItems != null)
            {
                var status = SEMObjectServerStatus.Nothing;
                foreach (var adgroup in totalRetAdGroups)
                {
                    if (changedItems.AdgroupItems.TryGetValue(adgroup.ID, out status))
                    {
                        adgroup.ServerStatus = status;
                    }
                }

                if (addedOnServerSemObjects)
                {
                    foreach (var obj in addedOnServerObjs)
                    {
                        obj.ServerStatus = SEMObjectServerStatus.New;
                        totalRetAdGroups.Add(obj);
                    }
                }
            }
            return totalRetAdGroups.Cast<SEMObjectBase>();
        }

        #region private functions

        /// <summary>
        /// Needs _user, which the constructor sets before calling this; the auth header and timeout
        /// are fixed into the service once.
        /// </summary>
        private JSONAPIService GetService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            return new JSONAPIService(ServiceType.AdgroupService, _timeout)
                   {
                       AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account)
                   };
        }

        #endregion
    }
}
